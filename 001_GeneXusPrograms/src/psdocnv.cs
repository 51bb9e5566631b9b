/*
 * Brings a database up to the schema and parameter values this program expects, running each
 * conversion step at most once per stored progress value. Callers use execute, which runs on the
 * calling thread, or executeSubmit, which queues a fresh instance on the thread pool. Both run
 * initialize before executePrivate, and executePrivate ends in cleanup. executePrivate loads the
 * global settings and two credentials, then runs steps gated by their own flags, then SIPS steps
 * gated by the module string, then numbered blocks driven by one counter, VARIOS/CNVSEUDO.
 * Statements go either through GxCommand on the Default store or through execsql with the
 * credentials, server and base name.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs {
   /// <summary>
   /// All working state lives in instance fields, so one instance serves one run: initialize resets
   /// them, and executePrivate reads and writes them across every block. The GXt_ fields are
   /// scratch variables that exist only to be passed by ref or out to other procedures. They are
   /// reused freely between unrelated calls, so none of them holds a value that matters beyond the
   /// call that follows its assignment.
   /// </summary>
   public class psdocnv : GXProcedure
   {
      /// <summary>
      /// Standalone constructor: it builds its own context instead of borrowing one, so this
      /// instance owns the connections it opens and is marked as the main program.
      /// </summary>
      public psdocnv( )
      {
         /* Constructor for console application */
         context = new GxContext( ) ;
         // The data stores have to be loaded into the new context before GetDataStore can resolve
         // any of the four names below. The nested constructor skips this step because the
         // caller's context already carries them.
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         // IsMain decides in cleanup whether CloseConnections runs, so only an instance that
         // created its own context closes the connections.
         IsMain = true ;
         // Only the standalone constructor sets a default theme; the nested constructor leaves the
         // caller's context with whatever theme it already has.
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Constructor used when another procedure calls this one. It shares the caller's context, so
      /// the connections and any work already pending on them belong to the caller.
      /// </summary>
      public psdocnv( IGxContext context )
      {
         this.context = context;
         // With IsMain false, cleanup still commits through the shared context but leaves the
         // connections open for the caller to keep using.
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Synchronous entry point. initialize must come first because it creates pr_default, the SDT
      /// holders and the cursor buffers that executePrivate uses. executePrivate then calls cleanup
      /// itself, so no further call is needed after it returns.
      /// </summary>
      public void execute( )
      {
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Asynchronous entry point. The work runs on a second instance built with the standalone
      /// constructor, so it has its own context and connections, and this instance is left
      /// untouched. The call returns as soon as the work item is queued, and no result or
      /// completion signal comes back to the caller.
      /// </summary>
      public void executeSubmit( )
      {
         psdocnv objpsdocnv;
         objpsdocnv = new psdocnv();
         // Before initialize, the new instance's context takes over the submit configuration from
         // the current context, so settings carried by the caller reach the background run.
         objpsdocnv.context.SetSubmitInitialConfig(context);
         objpsdocnv.initialize();
         // PropagateCulture wraps the callback so the queued work runs with the culture of the
         // submitting thread. The new instance is passed as the state object, and
         // executePrivateCatch casts it back.
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpsdocnv);
      }

      /// <summary>
      /// Thread-pool callback. stateInfo is the instance built in executeSubmit, which has already
      /// been initialized there, so only executePrivate is called here.
      /// </summary>
      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((psdocnv)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // The exception is written to the event log under the "Design" source. A bare throw
            // then rethrows it with its stack trace intact, so it still leaves the work item.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Runs the whole conversion in a fixed order and finishes with cleanup. Each step is guarded
      /// by a stored parameter value read through pparln40. Each step is followed by a ppargn40
      /// call with the same table and key, so a later run that reads the advanced value skips the
      /// step. Nothing here catches exceptions: a failure stops the run before the remaining steps
      /// and before cleanup.
      /// </summary>
      void executePrivate( )
      {
         // getglobal fills AV20SDTGlobal, whose Usuariobd, Contraseniabd, Servidor and Base
         // members feed every execsql call further down. It therefore has to run before any block
         // that uses execsql.
         new getglobal(context).execute(out AV20SDTGlobal);
         // Preloading GXt_char1 has no effect on the result because the parameter is out.
         // pdecryp64's output is what lands in AV21UsuarioBD, and the same pattern fills
         // AV22ContraseniaBD next.
         GXt_char1 = AV21UsuarioBD;
         new pdecryp64(context).execute(AV20SDTGlobal.gxTpr_Usuariobd, out GXt_char1);
         AV21UsuarioBD = GXt_char1;
         GXt_char1 = AV22ContraseniaBD;
         new pdecryp64(context).execute(AV20SDTGlobal.gxTpr_Contraseniabd, out GXt_char1);
         AV22ContraseniaBD = GXt_char1;
         // C# only passes assignable variables by ref, so every literal key and value is first
         // copied into a GXt_ scratch field. The fields are reassigned before each call because
         // the callee receives them by ref and could leave different values in them.
         GXt_char2 = "Conversion";
         GXt_char3 = "SURA1";
         GXt_int4 = 0;
         // Gate for the first one-shot step. The value pparln40 leaves in AV11Sura1 for table
         // Conversion, key SURA1, index 0 decides whether the column change below runs. Only 0
         // triggers it; any other value, such as 1, skips the block.
         new pparln40(context).execute(ref GXt_char2, ref GXt_char3, ref GXt_int4, ref AV11Sura1);
         if ( AV11Sura1 == 0 )
         {
            // Widens MOVIMIEN.MOVDESCREF to char(40). This statement runs over the Default store's
            // connection rather than through execsql, so it does not use the credentials read
            // above.
            cmdBuffer="  ALTER TABLE [MOVIMIEN] ALTER COLUMN [MOVDESCREF] char(40) ";
            // Every direct statement in this method follows the same GxCommand pattern. The
            // command is built on dsDefault.Db with the text in cmdBuffer, the error mask is set,
            // the statement is executed, and then Drop is called. RGZ and cmdBuffer are
            // overwritten for each statement, so no command outlives the next one.
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            // Drop runs right after ExecuteStmt, so the command is released before RGZ is
            // reassigned to the next statement.
            RGZ.Drop();
            GXt_char3 = "Conversion";
            GXt_char2 = "SURA1";
            GXt_int4 = 0;
            GXt_int5 = 1;
            // After the column change, ppargn40 receives Conversion/SURA1/0 with the value 1, the
            // same keys the gate read. The gate's test then fails once that value is read back as
            // 1.
            new ppargn40(context).execute(ref GXt_char3, ref GXt_char2, ref GXt_int4, ref GXt_int5);
         }
         GXt_char1 = "VARIOS";
         GXt_char6 = "ActuCampos";
         GXt_int7 = 0;
         // Same one-shot pattern under VARIOS/ActuCampos: prescamtxt runs only while the stored
         // value reads 0, and the value 1 is handed to ppargn40 afterwards. prescamtxt is also
         // called again inside counter blocks 4, 9 and 22.
         new pparln40(context).execute(ref GXt_char1, ref GXt_char6, ref GXt_int7, ref AV13ActuCampos);
         if ( AV13ActuCampos == 0 )
         {
            new prescamtxt(context).execute();
            GXt_char6 = "VARIOS";
            GXt_char3 = "ActuCampos";
            GXt_int7 = 0;
            GXt_int5 = 1;
            new ppargn40(context).execute(ref GXt_char6, ref GXt_char3, ref GXt_int7, ref GXt_int5);
         }
         GXt_char2 = "VARIOS";
         GXt_char1 = "CNV1010";
         GXt_int4 = 0;
         // One-shot step under VARIOS/CNV1010. Its only work is writing 150 to Configur/CantMaxUI
         // at index 0 and then passing 1 for CNV1010. An installation whose CNV1010 is already
         // non-zero keeps whatever CantMaxUI it holds.
         new pparln40(context).execute(ref GXt_char2, ref GXt_char1, ref GXt_int4, ref AV8CNV1010);
         if ( AV8CNV1010 == 0 )
         {
            GXt_char6 = "Configur";
            GXt_char3 = "CantMaxUI";
            GXt_int7 = 0;
            // This is the value written for CantMaxUI. Because CNV1010 is passed 1 right after,
            // later runs do not write it again.
            GXt_int5 = 150;
            new ppargn40(context).execute(ref GXt_char6, ref GXt_char3, ref GXt_int7, ref GXt_int5);
            GXt_char2 = "VARIOS";
            GXt_char1 = "CNV1010";
            GXt_int4 = 0;
            GXt_int8 = 1;
            new ppargn40(context).execute(ref GXt_char2, ref GXt_char1, ref GXt_int4, ref GXt_int8);
         }
         GXt_char9 = "VARIOS";
         GXt_char10 = "CNV1011";
         GXt_int11 = 0;
         // One-shot step under VARIOS/CNV1011. ppare1 is called for six keys of table Default
         // (CobraPor, PtTipo, Concepto, PtCant, PtCargo, PtPais), one call per key. The flag is
         // passed 1 only after all six calls return.
         new pparln40(context).execute(ref GXt_char9, ref GXt_char10, ref GXt_int11, ref AV9CNV1011);
         if ( AV9CNV1011 == 0 )
         {
            GXt_char10 = "Default";
            GXt_char9 = "CobraPor";
            // ppare1 takes only a table and a key by ref, with no index or value, so each call
            // addresses one whole key of table Default.
            new ppare1(context).execute(ref GXt_char10, ref GXt_char9);
            GXt_char6 = "Default";
            GXt_char3 = "PtTipo";
            new ppare1(context).execute(ref GXt_char6, ref GXt_char3);
            GXt_char2 = "Default";
            GXt_char1 = "Concepto";
            new ppare1(context).execute(ref GXt_char2, ref GXt_char1);
            GXt_char12 = "Default";
            GXt_char13 = "PtCant";
            new ppare1(context).execute(ref GXt_char12, ref GXt_char13);
            GXt_char14 = "Default";
            GXt_char15 = "PtCargo";
            new ppare1(context).execute(ref GXt_char14, ref GXt_char15);
            GXt_char16 = "Default";
            GXt_char17 = "PtPais";
            new ppare1(context).execute(ref GXt_char16, ref GXt_char17);
            GXt_char18 = "VARIOS";
            GXt_char19 = "CNV1011";
            GXt_int11 = 0;
            GXt_int8 = 1;
            new ppargn40(context).execute(ref GXt_char18, ref GXt_char19, ref GXt_int11, ref GXt_int8);
         }
         GXt_char20 = "Gente";
         // prglgap is called with mode "L" and fills the user counts, minimum time, date, extra
         // text and module string by ref. Of these outputs, AV32Modulos decides whether the SIPS
         // steps below run.
         new prglgap(context).execute("L", ref GXt_char20, ref AV29cantUsuAct, ref AV30cantUsuAdi, ref AV33tiempoMinAct, ref AV31fechaTope, ref AV28Adicionales, ref AV32Modulos);
         // Tests the third character of the module string; StringUtil.Substring counts from 1.
         // Example: a module string "NNS..." has S at position 3, so all twelve SIPS checks run. A
         // string "NSN..." skips the whole group, including any SIPS step still pending.
         if ( StringUtil.StrCmp(StringUtil.Substring( AV32Modulos, 3, 1), "S") == 0 )
         {
            GXt_char20 = "Conversion";
            GXt_char19 = "SIPS1";
            GXt_int11 = 0;
            // Twelve SIPS steps follow, each under table Conversion with keys SIPS1 through
            // SIPS12, and each read into its own field. They are separate checks rather than a
            // chain, so any step still at 0 runs even if a later one already reads 1. Within one
            // pass they run in key order.
            new pparln40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV36SIPS1);
            if ( AV36SIPS1 == 0 )
            {
               // The conversion procedure runs before its flag is handed the value 1. A run that
               // stops inside it therefore leaves SIPS1 at 0 and repeats the whole step next time.
               new pcnvsips1(context).execute();
               GXt_char20 = "Conversion";
               GXt_char19 = "SIPS1";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            }
            GXt_char18 = "Conversion";
            GXt_char17 = "SIPS2";
            GXt_int7 = 0;
            new pparln40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int7, ref AV37SIPS2);
            if ( AV37SIPS2 == 0 )
            {
               new pcnvsip2(context).execute();
               GXt_char20 = "Conversion";
               GXt_char19 = "SIPS2";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            }
            GXt_char18 = "Conversion";
            GXt_char17 = "SIPS3";
            GXt_int7 = 0;
            new pparln40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int7, ref AV38SIPS3);
            if ( AV38SIPS3 == 0 )
            {
               new pcnvsip3(context).execute();
               GXt_char20 = "Conversion";
               GXt_char19 = "SIPS3";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            }
            GXt_char18 = "Conversion";
            GXt_char17 = "SIPS4";
            GXt_int7 = 0;
            new pparln40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int7, ref AV39SIPS4);
            if ( AV39SIPS4 == 0 )
            {
               new pcnvsip4(context).execute();
               GXt_char20 = "Conversion";
               GXt_char19 = "SIPS4";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            }
            GXt_char18 = "Conversion";
            GXt_char17 = "SIPS5";
            GXt_int7 = 0;
            new pparln40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int7, ref AV40SIPS5);
            if ( AV40SIPS5 == 0 )
            {
               new pcnvsip5(context).execute();
               GXt_char20 = "Conversion";
               GXt_char19 = "SIPS5";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            }
            GXt_char18 = "Conversion";
            GXt_char17 = "SIPS6";
            GXt_int7 = 0;
            new pparln40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int7, ref AV41SIPS6);
            if ( AV41SIPS6 == 0 )
            {
               new pcnvsip6(context).execute();
               GXt_char20 = "Conversion";
               GXt_char19 = "SIPS6";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            }
            GXt_char18 = "Conversion";
            GXt_char17 = "SIPS7";
            GXt_int7 = 0;
            new pparln40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int7, ref AV42SIPS7);
            if ( AV42SIPS7 == 0 )
            {
               new pcnvsip7(context).execute();
               GXt_char20 = "Conversion";
               GXt_char19 = "SIPS7";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
               // pconvespecialidades runs after the SIPS7 flag has already been handed the value
               // 1. If this call fails, the step is not repeated on the next run, because the gate
               // no longer reads 0.
               new pconvespecialidades(context).execute();
            }
            GXt_char18 = "Conversion";
            GXt_char17 = "SIPS8";
            GXt_int7 = 0;
            new pparln40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int7, ref AV43SIPS8);
            if ( AV43SIPS8 == 0 )
            {
               new pcnvsip8(context).execute();
               GXt_char20 = "Conversion";
               GXt_char19 = "SIPS8";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            }
            GXt_char18 = "Conversion";
            GXt_char17 = "SIPS9";
            GXt_int7 = 0;
            new pparln40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int7, ref AV44SIPS9);
            if ( AV44SIPS9 == 0 )
            {
               new pcnvsip9(context).execute();
               GXt_char20 = "Conversion";
               GXt_char19 = "SIPS9";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            }
            GXt_char18 = "Conversion";
            GXt_char17 = "SIPS10";
            GXt_int7 = 0;
            new pparln40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int7, ref AV45SIPS10);
            if ( AV45SIPS10 == 0 )
            {
               new pcnvsi10(context).execute();
               GXt_char20 = "Conversion";
               GXt_char19 = "SIPS10";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            }
            GXt_char18 = "Conversion";
            GXt_char17 = "SIPS11";
            GXt_int7 = 0;
            new pparln40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int7, ref AV46SIPS11);
            if ( AV46SIPS11 == 0 )
            {
               new pcnvsi11(context).execute();
               // SIPS11 runs two procedures in sequence, pcnvsi11 and then cnvsi11ini, and its
               // flag is passed 1 only after both return.
               new cnvsi11ini(context).execute();
               GXt_char20 = "Conversion";
               GXt_char19 = "SIPS11";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            }
            GXt_char18 = "Conversion";
            GXt_char17 = "SIPS12";
            GXt_int7 = 0;
            new pparln40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int7, ref AV62SIPS12);
            if ( AV62SIPS12 == 0 )
            {
               new pcnvsi12(context).execute();
               GXt_char20 = "Conversion";
               GXt_char19 = "SIPS12";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            }
         }
         // AV14cnvSeudo is zeroed before being passed by ref to pparln40. From here on it drives a
         // single-pass chain: each block runs only when the counter equals its number, then sets
         // the next number and stores it. Because the blocks appear in ascending order, one run
         // walks from the stored value through every later block. For example, a stored 40 runs
         // blocks 40 to 70 and ends with 71.
         AV14cnvSeudo = 0;
         GXt_char20 = "VARIOS";
         GXt_char19 = "CNVSEUDO";
         GXt_int11 = 0;
         new pparln40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         // Block 0 empties ASITRA1 and ASITRA2 and adds an int column to each. It then adds TLId
         // to ASIENTO1 with an index and blanks TLId on every row. The deletes come first, so both
         // tables are empty when their new columns are added.
         if ( AV14cnvSeudo == 0 )
         {
            cmdBuffer="  DELETE FROM [ASITRA1] ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  DELETE FROM [ASITRA2] ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  ALTER TABLE [ASITRA1] ADD [AT1CorLiq] int null ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  ALTER TABLE [ASITRA2] ADD [AT2CorLiq] int null ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  ALTER TABLE [ASIENTO1] ADD [TLId] char(1) null   ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  CREATE NONCLUSTERED INDEX [IASIENT8] ON [ASIENTO1] ([TLId]) ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            // Every ASIENTO1 row gets an empty TLId, so rows that existed before the column was
            // added do not keep NULL.
            cmdBuffer="  UPDATE [ASIENTO1] SET TLId = '' ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            // The counter is assigned before ppargn40 and passed by ref, so the field already
            // reads 1 when the next block's test runs. The same lines close every block up to
            // block 70.
            AV14cnvSeudo = 1;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         // Blocks 1 to 4 each call conversion procedures in turn. A block advances the counter
         // only after its calls return. An exception inside a block leaves the stored value
         // unchanged, and the next run repeats that block from its first statement.
         if ( AV14cnvSeudo == 1 )
         {
            new pcnvplanlicencia(context).execute();
            AV14cnvSeudo = 2;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 2 )
         {
            new pcnvfunmantfun(context).execute();
            AV14cnvSeudo = 3;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 3 )
         {
            new pcnvcontacto(context).execute();
            AV14cnvSeudo = 4;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 4 )
         {
            // Block 4 runs pcnvatrcod and then pcnvsupervisores, stores 5, and only then runs
            // prescamtxt. A failure in prescamtxt here therefore leaves the counter at 5 and does
            // not repeat this block.
            new pcnvatrcod(context).execute();
            new pcnvsupervisores(context).execute();
            AV14cnvSeudo = 5;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
            new prescamtxt(context).execute();
         }
         if ( AV14cnvSeudo == 5 )
         {
            // First use of the second execution path. The batch text starts with USE and the base
            // name from the global settings, then a new line, then the statement. Every execsql
            // call in this method builds its text this way. These statements run against that base
            // through the user and password from pdecryp64 and the server from the global
            // settings, rather than through the Default store.
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [OBRAS] ADD [ObrExonera] smallint null";
            GXt_int21 = AV24retN;
            // execsql returns a status in its out int and a message in AV23retMsg. GXt_int21 is
            // preloaded with AV24retN, but the out parameter overwrites it.
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            // Convert.ToInt16 throws OverflowException when the status is outside the short range
            // of -32768 to 32767. That exception would end the run before the counter is advanced.
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 6;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 6 )
         {
            // One ALTER adds both TLicConIdJ and TLicConIdM. The two indexes that follow each
            // cover one of them, so the columns must exist before the CREATE INDEX statements run.
            cmdBuffer="  ALTER TABLE [TipoLice] ADD [TLicConIdJ] SMALLINT NULL, [TLicConIdM] SMALLINT NULL ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  CREATE NONCLUSTERED INDEX [ITIPOLICE] ON [TipoLice] ([TLicConIdM]) ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  CREATE NONCLUSTERED INDEX [ITIPOLICE1] ON [TipoLice] ([TLicConIdJ]) ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 7;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 7 )
         {
            // Block 7 adds HMHsExtCum as nullable and then sets it to 0 on every HorMarca row, so
            // existing rows read 0 instead of NULL.
            cmdBuffer="  ALTER TABLE [HorMarca] ADD [HMHsExtCum] SMALLINT NULL ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  update [HorMarca] set HMHsExtCum = 0 ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 8;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 8 )
         {
            // Block 8 adds TLicTLId with an index, then fills every TipoLice row with the
            // GENMOVLIQ/TipoLiq parameter read through pparlc.
            cmdBuffer="  ALTER TABLE [TipoLice] ADD [TLicTLId] CHAR(1) NULL ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  CREATE NONCLUSTERED INDEX [ITIPOLICE2] ON [TipoLice] ([TLicTLId]) ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            GXt_char20 = "GENMOVLIQ";
            GXt_char19 = "TipoLiq";
            GXt_int11 = 0;
            new pparlc(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV25TipoLiq);
            // Single quotes in the parameter are doubled before it is placed inside the SQL
            // literal. Example: a stored value a'b becomes the literal 'a''b', which the server
            // reads back as a'b. An empty parameter writes ''.
            AV16sql = "UPDATE TipoLice SET TLicTLId = '" + StringUtil.StrReplace( AV25TipoLiq, "'", "''") + "'";
            cmdBuffer=" "+AV16sql;
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 9;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 9 )
         {
            // Block 9 runs prescamtxt before pactualizoetiquetas; block 33 calls
            // pactualizoetiquetas again later.
            new prescamtxt(context).execute();
            new pactualizoetiquetas(context).execute();
            AV14cnvSeudo = 10;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 10 )
         {
            new cnvdpt(context).execute();
            AV14cnvSeudo = 11;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 11 )
         {
            // Every FunFecVaci later than the floor date in the WHERE is set back to that floor.
            // Rows already at the floor are untouched.
            AV16sql = "UPDATE CargosFu SET FunFecVaci = '1753-01-01' where FunFecVaci > '1753-01-01'";
            cmdBuffer=" "+AV16sql;
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 12;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 12 )
         {
            // Positional insert with no column list, so the 22 values must match TipLiqui's column
            // count and order at the time this block runs. The row's key is '@', which block 13
            // maps to order 90.
            AV16sql = "INSERT INTO TipLiqui VALUES ('@', 'Provisiones', '', '', 0, '', '', 0, 0, '', 0, '', '', '', 'N', 0.00, 'M', 'N', 'N', 'N', 'N', 1)";
            cmdBuffer=" "+AV16sql;
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 13;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 13 )
         {
            // Adding a NOT NULL column with a default makes SQL Server fill every existing row
            // with 0. The named constraint is then dropped so the column keeps no default, and the
            // CASE update below replaces the zeros.
            AV16sql = "ALTER TABLE [TipLiqui] ADD [TLOrden] SMALLINT NOT NULL CONSTRAINT TLOrdenTipLiqui_DEFAULT DEFAULT Convert(INT,0)";
            cmdBuffer=" "+AV16sql;
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV16sql = "ALTER TABLE [TipLiqui] DROP CONSTRAINT TLOrdenTipLiqui_DEFAULT";
            cmdBuffer=" "+AV16sql;
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            // Order values by TLId: N 10, C 20, L 30, A 40, T 70, X 80, @ 90, and anything else
            // 50. Example: the '@' row inserted by block 12 gets 90, and a row with TLId 'Z' gets
            // 50, which places it between A and T.
            AV16sql = "UPDATE [TipLiqui] SET TLOrden = ";
            AV16sql += "CASE WHEN TLId = 'N' THEN 10 ";
            AV16sql += "WHEN TLId = 'C' THEN 20 ";
            AV16sql += "WHEN TLId = 'L' THEN 30 ";
            AV16sql += "WHEN TLId = 'A' THEN 40 ";
            AV16sql += "WHEN TLId = 'T' THEN 70 ";
            AV16sql += "WHEN TLId = 'X' THEN 80 ";
            AV16sql += "WHEN TLId = '@' THEN 90 ";
            AV16sql += "ELSE ";
            AV16sql += "50 END;";
            cmdBuffer=" "+AV16sql;
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 14;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 14 )
         {
            AV16sql = "ALTER TABLE [Concept] ADD [ConDFPL] SMALLINT NULL";
            cmdBuffer=" "+AV16sql;
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 15;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 15 )
         {
            // Creates RevAumen, keyed by RevAumFech and RevAumId. RevAumLi follows; its key
            // extends those same two columns with RevAumCorr. The two tables are created in
            // separate statements, RevAumen first.
            AV16sql = "CREATE TABLE [RevAumen] ( [RevAumFech] DATETIME NOT NULL, [RevAumId] SMALLINT NOT NULL, [RevAumCorL] INT NULL, [RevAumEsta] SMALLINT NULL, [RevAumText] CHAR(500) NULL, PRIMARY KEY ( [RevAumFech], [RevAumId]))";
            cmdBuffer=" "+AV16sql;
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV16sql = "CREATE TABLE [RevAumLi] ( [RevAumFech] DATETIME NOT NULL, [RevAumId] SMALLINT NOT NULL, [RevAumCorr] INT NOT NULL, [RevAumFunI] INT NULL, [RevAumImp] SMALLINT NULL, [RevAumMovI] INT NULL, [RevAumConI] SMALLINT NULL, [RevAumBasI] SMALLINT NULL, [RevAumCarI] SMALLINT NULL, [RevAumCatI] SMALLINT NULL, [RevBasClas] CHAR(3) NULL, [RevAumCCId] CHAR(12) NULL, [RevAumBasA] MONEY NULL, [RevAumActV] MONEY NULL, [RevAumAntV] MONEY NULL, [RevAumEstL] INT NULL, [RevAumErro] CHAR(100) NULL, PRIMARY KEY ([RevAumFech], [RevAumId], [RevAumCorr]))";
            cmdBuffer=" "+AV16sql;
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 16;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 16 )
         {
            AV16sql = "ALTER TABLE [PlanLice] ADD [PLiFecModi] DATETIME NULL";
            cmdBuffer=" "+AV16sql;
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 17;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 17 )
         {
            // Block 17 adds TLicCantDi and PLiCantDia as nullable columns and sets both to 0
            // across their tables, so existing rows do not hold NULL.
            cmdBuffer="  ALTER TABLE [TipoLice] ADD [TLicCantDi] BIT null ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  UPDATE [TipoLice] SET [TLicCantDi] = 0 ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  ALTER TABLE [PlanLice] ADD [PLiCantDia] SMALLINT NULL ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  UPDATE [PlanLice] SET [PLiCantDia] = 0 ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 18;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 18 )
         {
            // Block 18 adds PLiAnioGoz and fills it in two passes whose order matters. First every
            // row receives the PLANLICEN/ANIOHABIL value; then rows with a start date past the
            // floor in the WHERE are overwritten with year(PLiFecInic). Example: with ANIOHABIL
            // read as N, a row whose start date is still the floor keeps N, while a row starting
            // in year Y gets Y.
            cmdBuffer="  ALTER TABLE [PlanLice] ADD [PLiAnioGoz] SMALLINT NULL ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV26anioHabilitado = 0;
            GXt_char20 = "PLANLICEN";
            GXt_char19 = "ANIOHABIL";
            GXt_int11 = 0;
            new pparln40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV26anioHabilitado);
            // The short is concatenated straight into the statement text. An ANIOHABIL of 0
            // therefore yields PLiAnioGoz = 0 on every row before the second pass.
            cmdBuffer=" UPDATE PlanLice SET PLiAnioGoz = "+AV26anioHabilitado;
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  UPDATE PlanLice SET PLiAnioGoz = year(PLiFecInic) WHERE PLiFecInic > '17530101' ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 19;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 19 )
         {
            // Inserts task code 27 positionally into Tareas, then runs cambiatareaplanlice. Block
            // 66 later picks its task code as the current maximum plus one instead of a fixed
            // number.
            cmdBuffer="  INSERT INTO Tareas VALUES (27,'Plan de licencias') ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            new cambiatareaplanlice(context).execute();
            AV14cnvSeudo = 20;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 20 )
         {
            // Block 20 re-declares ConDFPL, the column block 14 added, as SMALLINT NULL.
            cmdBuffer="  ALTER TABLE CONCEPT ALTER COLUMN ConDFPL SMALLINT NULL ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 21;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 21 )
         {
            // Block 21 widens InfCondici to char(400).
            cmdBuffer="  ALTER TABLE INFORME3 ALTER COLUMN InfCondici char(400) ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 22;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 22 )
         {
            // Block 22 adds CroObserva to Cronogra and MarObserva to Marcas, then runs prescamtxt.
            // prescamtxt also runs in the ActuCampos step and in blocks 4 and 9.
            cmdBuffer="  ALTER TABLE [Cronogra] ADD [CroObserva] CHAR(30) NULL ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  ALTER TABLE [Marcas] ADD [MarObserva] CHAR(30) NULL ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            new prescamtxt(context).execute();
            AV14cnvSeudo = 23;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 23 )
         {
            // WITH VALUES makes SQL Server write the default 1 into existing rows even though the
            // column is nullable. The constraint is dropped right after, so new rows get no
            // default for this column.
            cmdBuffer="  ALTER TABLE [TipoLice] ADD [TLicAddAno] BIT NULL CONSTRAINT TLicAddAnoTipoLice_DEFAULT DEFAULT Convert(INT,1) WITH VALUES ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  ALTER TABLE [TipoLice] DROP CONSTRAINT TLicAddAnoTipoLice_DEFAULT ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            // A single ALTER adds three nullable columns to TipoLice, and existing rows get NULL
            // in all three.
            cmdBuffer="  ALTER TABLE [TipoLice] ADD [TLicMaxDia] SMALLINT NULL, [TLicFecHas] DATETIME NULL, [TLicFecDes] DATETIME NULL ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 24;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 24 )
         {
            // Same add-then-drop-default pattern as block 13. Existing CalFer1 rows receive 0 in
            // the NOT NULL bit column, and afterwards the table carries no default constraint for
            // it.
            cmdBuffer="  ALTER TABLE [CalFer1] ADD [CalFerDiaL] BIT NOT NULL CONSTRAINT CalFerDiaLCalFer1_DEFAULT DEFAULT Convert(BIT,0) ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            cmdBuffer="  ALTER TABLE [CalFer1] DROP CONSTRAINT CalFerDiaLCalFer1_DEFAULT ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt() ;
            RGZ.Drop();
            AV14cnvSeudo = 25;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 25 )
         {
            // Block 25 issues seven separate execsql batches, each with its own USE prefix.
            // AV24retN and AV23retMsg are overwritten by each batch, and no status is tested
            // before the next batch runs. Each batch therefore runs regardless of how the previous
            // one ended.
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [REFAUXIL] ALTER COLUMN [REFAUXDESC] char(80)";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [FUNCIONA] ADD [SipsFunAc] smallint null";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [CONCEPT] alter column [ConScarhM] char(7)";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [CONCEPT] ADD [ConImae] smallint null";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [CARGOS] ADD [SIPSCodCar] int null";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [CARGOS] ADD [SIPSEspId] int null";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [CONCEPT] ADD [ConSipsImp] smallmoney null";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 26;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 26 )
         {
            // Block 26 consists of a single procedure call; the counter moves to 27 after it
            // returns.
            new actualizabancoscotiabank(context).execute();
            AV14cnvSeudo = 27;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 27 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Creates CONCEP6 keyed by ConId, ConCamCant and ConCamImp, then indexes the second
            // and third key columns. The indexes run as separate batches after the table batch.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "CREATE TABLE [CONCEP6] ([ConId] smallint NOT null , [ConCamCant] decimal( 10) NOT null , [ConCamImp] decimal( 10) NOT null , [ConCamSign] smallint null , PRIMARY KEY([ConId], [ConCamCant], [ConCamImp]))";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ICONCE25] ON [CONCEP6] ([ConCamCant])";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ICONCE26] ON [CONCEP6] ([ConCamImp])";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 28;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 28 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Bank insert with a fixed id and no column list, so the three values must match the
            // Bancos columns. Blocks 63 and 70 add further banks the same way.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "INSERT INTO Bancos VALUES (107,'SCOTIABANK URUGUAY','')";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 29;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 29 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Block 29 adds InfDispAg to Informe1 with the add-then-drop-default pattern. Block 30
            // then drops that column from Informe1 and adds the same column to Informe. A database
            // that completes both blocks ends with the column only on Informe.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Informe1] ADD [InfDispAg] BIT NOT NULL CONSTRAINT InfDispAgInforme1_DEFAULT DEFAULT Convert(BIT,0)";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Informe1] DROP CONSTRAINT InfDispAgInforme1_DEFAULT";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 30;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 30 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Informe1] DROP COLUMN [InfDispAg]";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Informe] ADD [InfDispAg] BIT NOT NULL CONSTRAINT InfDispAgInforme_DEFAULT DEFAULT Convert(BIT,0)";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Informe] DROP CONSTRAINT InfDispAgInforme_DEFAULT";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 31;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 31 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // ConImpUnit is added as nullable and then set to 'S' only where ConImpCant is 'S';
            // all other rows keep NULL.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Concept] ADD [ConImpUnit] CHAR(1) NULL";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "UPDATE [Concept] SET ConImpUnit = 'S' WHERE ConImpCant = 'S'";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 32;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 32 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Two columns are added to CONCEP6 in one statement, then ConexpFunA gets its own
            // index. The table itself exists from block 27.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [CONCEP6] ADD [ConExpValo] char(200) null , [ConexpFunA] smallint null";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ICONCE28] ON [CONCEP6] ([ConexpFunA])";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 33;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 33 )
         {
            // Block 33 checks whether cursor 0 returns any row. The flag starts false, and the
            // loop sets it on the first row and then breaks, so at most one row is read.
            // copiasupervisoresturno runs only when a row came back, while pactualizoetiquetas
            // runs either way.
            AV27haySupTurno = false;
            /* Using cursor P00SU2 */
            pr_default.execute(0);
            // When getStatus reports 101, the loop ends before any row is taken. Otherwise the
            // first row's values are copied from the one-element buffers that initialize wired to
            // cursor 0.
            while ( (pr_default.getStatus(0) != 101) )
            {
               A36FunId = P00SU2_A36FunId[0];
               A216SaGHId = P00SU2_A216SaGHId[0];
               AV27haySupTurno = true;
               /* Exiting from a For First loop. */
               if (true) break;
            }
            // The cursor is closed whether or not a row was found.
            pr_default.close(0);
            if ( AV27haySupTurno )
            {
               new copiasupervisoresturno(context).execute();
            }
            new pactualizoetiquetas(context).execute();
            AV14cnvSeudo = 34;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 34 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Same add-then-drop-default pattern for CalFer.CalFerDomN; existing rows get 0.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [CalFer] ADD [CalFerDomN] BIT NOT NULL CONSTRAINT CalFerDomNCalFer_DEFAULT DEFAULT Convert(BIT,0)";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [CalFer] DROP CONSTRAINT CalFerDomNCalFer_DEFAULT";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 35;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 35 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Block 35 blanks BanFmt for bank 128. Block 46 later writes a text value into the
            // same column of the same row, so a database passing both blocks ends with that text.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "UPDATE [Bancos] SET BanFmt = '' where BanId = 128";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 36;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 36 )
         {
            new dltfunidinexsupervis(context).execute();
            AV14cnvSeudo = 37;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 37 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Both ALTER COLUMN statements for historia travel in one batch after the USE line, so
            // they share a single status and message.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "alter table historia alter column hmovcant money";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "alter table historia alter column hmovcants money";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 38;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 38 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Each batch here adds a NOT NULL column with a default and drops that default in the
            // same batch. Existing Cargos and Centroco rows get 0.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Cargos] ADD [CarActInac] SMALLINT NOT NULL CONSTRAINT CarActInacCargos_DEFAULT DEFAULT Convert(INT,0)";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Cargos] DROP CONSTRAINT CarActInacCargos_DEFAULT";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Centroco] ADD [CCActInact] SMALLINT NOT NULL CONSTRAINT CCActInactCentroco_DEFAULT DEFAULT Convert(INT,0)";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Centroco] DROP CONSTRAINT CCActInactCentroco_DEFAULT";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 39;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 39 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Obras] ALTER COLUMN [ObrNro] DECIMAL(14,0) NULL";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 40;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 40 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // WFunMenJor is added as CHAR(1) NOT NULL with default '', so existing rows get an
            // empty value. The next batch, built in one expression, drops that default.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [TablaTra] ADD [WFunMenJor] CHAR(1) NOT NULL CONSTRAINT WFunMenJorTablaTra_DEFAULT DEFAULT ''";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base + StringUtil.NewLine( ) + "ALTER TABLE [TablaTra] DROP CONSTRAINT WFunMenJorTablaTra_DEFAULT";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 41;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 41 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Funciona] ALTER COLUMN [FunEmail] CHAR(50) NULL";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 42;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 42 )
         {
            // Block 42 reads the CONFAG/PERMISOS string through pparlc. The string is rebuilt and
            // written back through ppargc only when its sixth character is 'S'. Otherwise the
            // stored string is left as it was, and the counter still advances.
            GXt_char20 = "CONFAG";
            GXt_char19 = "PERMISOS";
            GXt_int11 = 0;
            new pparlc(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV34PermisosAG);
            if ( StringUtil.StrCmp(StringUtil.Substring( AV34PermisosAG, 6, 1), "S") == 0 )
            {
               // Keeps positions 1 to 19, puts 'S' at position 20, and appends what Substring
               // returns from position 21 with length -1. Example: when the sixth character is S
               // and the 20th is N, the 20th becomes S.
               AV34PermisosAG = StringUtil.Substring( AV34PermisosAG, 1, 19) + "S" + StringUtil.Substring( AV34PermisosAG, 21, -1);
               GXt_char20 = "CONFAG";
               GXt_char19 = "PERMISOS";
               GXt_int11 = 0;
               new ppargc(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV34PermisosAG);
            }
            AV14cnvSeudo = 43;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 43 )
         {
            // Block 43 reads LDAP/USALDAP and CONFAG/ACCESOAG. ACCESOAG is set to 2 only when it
            // reads 0 and USALDAP reads 1. With any other pair, such as 0 and 0, or 3 and 1, it is
            // left unchanged.
            GXt_char20 = "LDAP";
            GXt_char19 = "USALDAP";
            GXt_int11 = 0;
            new pparln40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV35UsuarioLDAP);
            GXt_char18 = "CONFAG";
            GXt_char17 = "ACCESOAG";
            GXt_int8 = 0;
            new pparln40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int8, ref AV47AccesoAutogestion);
            if ( 0 == AV47AccesoAutogestion )
            {
               if ( AV35UsuarioLDAP == 1 )
               {
                  GXt_char20 = "CONFAG";
                  GXt_char19 = "ACCESOAG";
                  GXt_int11 = 0;
                  GXt_int8 = 2;
                  new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
               }
            }
            AV14cnvSeudo = 44;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 44 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Adds CanCorrCar to Concept4 and OpeCorrCar to Concept1 as nullable CHAR(1) columns.
            // WITH VALUES fills existing rows with '', and each default is dropped in the batch
            // that follows.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Concept4] ADD [CanCorrCar] CHAR(1) NULL CONSTRAINT CanCorrCarConcept4_DEFAULT DEFAULT '' WITH VALUES";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base + StringUtil.NewLine( ) + "ALTER TABLE [Concept4] DROP CONSTRAINT CanCorrCarConcept4_DEFAULT";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Concept1] ADD [OpeCorrCar] CHAR(1) NULL CONSTRAINT OpeCorrCarConcept1_DEFAULT DEFAULT '' WITH VALUES";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base + StringUtil.NewLine( ) + "ALTER TABLE [Concept1] DROP CONSTRAINT OpeCorrCarConcept1_DEFAULT";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            // Two direct cursor statements follow: cursor 1 for Concept4 and cursor 2 for
            // Concept1. Each n flag is set false just before its statement. initialize gave these
            // cursors no output buffers, so nothing is read back from them.
            n2014CanCorrCar = false;
            pr_default.execute(1);
            pr_default.close(1);
            // Concept4, and then Concept1 below, are each marked as updated in the Default store's
            // smart cache right after the statement that touched them.
            dsDefault.SmartCacheProvider.SetUpdated("Concept4") ;
            n2013OpeCorrCar = false;
            pr_default.execute(2);
            pr_default.close(2);
            dsDefault.SmartCacheProvider.SetUpdated("Concept1") ;
            AV14cnvSeudo = 45;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 45 )
         {
            // Block 45 writes 1 to Liqui/OptimizarACH at index 0, whatever it held before.
            GXt_char20 = "Liqui";
            GXt_char19 = "OptimizarACH";
            GXt_int11 = 0;
            GXt_int8 = 1;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            AV14cnvSeudo = 46;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 46 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "UPDATE [Bancos] SET [BanFmt] = 'Sucursal internet' where BanId = 128";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 47;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 47 )
         {
            // Block 47: if Liqui/EmiPlanilla reads 1, Liqui/Emite_P_R is set to "P"; any other
            // value leaves Emite_P_R alone.
            GXt_char20 = "Liqui";
            GXt_char19 = "EmiPlanilla";
            GXt_int11 = 0;
            new pparln40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV48EmitirPlanilla);
            if ( AV48EmitirPlanilla == 1 )
            {
               GXt_char20 = "Liqui";
               GXt_char19 = "Emite_P_R";
               GXt_int11 = 0;
               GXt_char18 = "P";
               new ppargc(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_char18);
            }
            GXt_char17 = "Asientos";
            GXt_char16 = "TipoExpor";
            GXt_int8 = 0;
            new pparlc(context).execute(ref GXt_char17, ref GXt_char16, ref GXt_int8, ref AV49TipoExport);
            // Asientos/PosCtaAuxN becomes 1 when Asientos/TipoExport matches the literal compared
            // here. It becomes 2 for any other value, including an empty one.
            if ( StringUtil.StrCmp(AV49TipoExport, "Nodum") == 0 )
            {
               GXt_char20 = "Asientos";
               GXt_char19 = "PosCtaAuxN";
               GXt_int11 = 0;
               GXt_int8 = 1;
               new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_int8);
            }
            else
            {
               GXt_char18 = "Asientos";
               GXt_char17 = "PosCtaAuxN";
               GXt_int7 = 0;
               GXt_int5 = 2;
               new ppargn40(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int7, ref GXt_int5);
            }
            AV14cnvSeudo = 48;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 48 )
         {
            // Block 48 writes BPCMenor 13 and BPCIncapac 26 through ppargnd, and a fixed date for
            // FecVigAtMe through ppargf. Block 49 overwrites all three keys. A database that
            // starts at 48 therefore ends with block 49's values: BPCMenor 20 and BPCIncapac 40.
            GXt_char20 = "Configur";
            GXt_char19 = "BPCMenor";
            GXt_int11 = 0;
            GXt_decimal22 = 13;
            new ppargnd(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_decimal22);
            GXt_char18 = "Configur";
            GXt_char17 = "BPCIncapac";
            GXt_int8 = 0;
            GXt_decimal23 = 26;
            new ppargnd(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int8, ref GXt_decimal23);
            // YMDToD builds the date from year, month and day through the context's localUtil. The
            // same field is reused for several date parameters below.
            AV50FecVigDedAtMedica = context.localUtil.YMDToD( 2017, 1, 1);
            GXt_char20 = "Configur";
            GXt_char19 = "FecVigAtMe";
            GXt_int11 = 0;
            new ppargf(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV50FecVigDedAtMedica);
            AV14cnvSeudo = 49;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 49 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Block 49 first changes five Marcas columns, one batch each. It then rewrites the BPC
            // values set in block 48 and stores 14 for IRPFDT at index 1.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Marcas] ALTER COLUMN [marobs2] char(60) null";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Marcas] ALTER COLUMN [MarHIng1Im] SMALLMONEY null";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Marcas] ALTER COLUMN [MarHIng2Im] SMALLMONEY null";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Marcas] ALTER COLUMN [MarHSal1Im] SMALLMONEY null";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Marcas] ALTER COLUMN [MarHSal2Im] SMALLMONEY null";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            GXt_char20 = "Configur";
            GXt_char19 = "BPCMenor";
            GXt_int11 = 0;
            GXt_decimal23 = 20;
            new ppargnd(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_decimal23);
            GXt_char18 = "Configur";
            GXt_char17 = "BPCIncapac";
            GXt_int8 = 0;
            GXt_decimal22 = 40;
            new ppargnd(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int8, ref GXt_decimal22);
            AV50FecVigDedAtMedica = context.localUtil.YMDToD( 2023, 4, 1);
            GXt_char20 = "Configur";
            GXt_char19 = "FecVigAtMe";
            GXt_int11 = 0;
            new ppargf(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV50FecVigDedAtMedica);
            GXt_char18 = "Configur";
            GXt_char17 = "IRPFDT";
            GXt_int8 = 1;
            GXt_decimal23 = 14;
            new ppargnd(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int8, ref GXt_decimal23);
            GXt_char16 = "Configur";
            GXt_char15 = "IRPFDVigen";
            GXt_int7 = 0;
            // IRPFDVigen receives AV50FecVigDedAtMedica, the same date just stored in FecVigAtMe,
            // so both keys end with one value.
            new ppargf(context).execute(ref GXt_char16, ref GXt_char15, ref GXt_int7, ref AV50FecVigDedAtMedica);
            AV14cnvSeudo = 50;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 50 )
         {
            // The date is assigned again because a run that starts at block 50 has not executed
            // block 49 in this pass. Without this line the field would still hold the
            // DateTime.MinValue set by initialize.
            AV50FecVigDedAtMedica = context.localUtil.YMDToD( 2023, 4, 1);
            GXt_char20 = "Configur";
            GXt_char19 = "IRPFEXCRET";
            GXt_int11 = 0;
            // 674400 is stored as IRPFEXCRET at index 0, and the date above as IRPFVIGERE.
            GXt_decimal23 = 674400;
            new ppargnd(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_decimal23);
            GXt_char18 = "Configur";
            GXt_char17 = "IRPFVIGERE";
            GXt_int8 = 0;
            new ppargf(context).execute(ref GXt_char18, ref GXt_char17, ref GXt_int8, ref AV50FecVigDedAtMedica);
            AV14cnvSeudo = 51;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 51 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // The batch drops IRUBROS1 first as an index and then as a constraint. Both lines
            // share one batch, so a single status covers them.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "DROP INDEX IRUBROS1 ON [Rubros]";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [Rubros] DROP CONSTRAINT IRUBROS1";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 52;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 52 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE [CENTROCO] ALTER COLUMN [CCDesc] char(120)";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 53;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 53 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Copies MovUnit into MovUnit2 only where MovUnit is non-zero and MovUnit2 is still 0.
            // Example: MovUnit 5 with MovUnit2 0 becomes 5 and 5; MovUnit 5 with MovUnit2 3 is
            // left alone; any row with MovUnit 0 is left alone.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "UPDATE MOVIMIEN SET [MovUnit2] = [MovUnit] WHERE [MovUnit] <> 0 and [MovUnit2] = 0";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 54;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 54 )
         {
            GXt_char20 = "CONFAG";
            GXt_char19 = "PERMISOS";
            GXt_int11 = 0;
            new pparlc(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV34PermisosAG);
            // Keeps positions 1 to 22, puts 'S' at position 23, and appends at most 6 characters
            // from position 24, so the result is at most 29 characters. Example: a 35-character
            // string loses its last 6 characters, while a 29-character one keeps its length.
            // Unlike block 42, this rewrite does not depend on the existing text.
            AV34PermisosAG = StringUtil.Substring( AV34PermisosAG, 1, 22) + "S" + StringUtil.Substring( AV34PermisosAG, 24, 6);
            GXt_char20 = "CONFAG";
            GXt_char19 = "PERMISOS";
            GXt_int11 = 0;
            new ppargc(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV34PermisosAG);
            AV14cnvSeudo = 55;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 55 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Tries to insert GI_MARCAS/FCIERRE with the latest HLFCH among HISLIQ rows whose
            // HLPENDIENT is 'N'. If execsql returns any non-blank message, the value is written
            // with an UPDATE instead. That UPDATE filters on PARTABLA alone, so every GI_MARCAS
            // row receives the date. With no qualifying HISLIQ rows, MAX yields NULL in both
            // statements.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "INSERT INTO PARAMETR (PARTABLA, PARPARAMET, PARINDICE, PARVALORFE) VALUES('GI_MARCAS', 'FCIERRE', 0, (SELECT MAX(HLFCH) FROM HISLIQ WHERE HLPENDIENT = 'N'))";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV23retMsg)) )
            {
               AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
               AV16sql = AV16sql + StringUtil.NewLine( ) + "UPDATE PARAMETR SET PARVALORFE = (SELECT MAX(HLFCH) FROM HISLIQ WHERE HLPENDIENT = 'N') WHERE PARTABLA = 'GI_MARCAS' ";
               GXt_int21 = AV24retN;
               AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
               AV24retN = Convert.ToInt16(GXt_int21);
            }
            AV14cnvSeudo = 56;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 56 )
         {
            // Block 56 reads three RESPAUTO values with mode "L". It falls back to leegenteini and
            // then saves all three with mode "G" only when N1 and N2 are both 0 and the path is
            // blank. If any of the three is already set, nothing is written.
            new psmplgnshort(context).execute("L", "GENTE", "GENTE", "RESPAUTO", "CPAutoN1", 0, ref AV57N1MesesAntig);
            new psmplgnshort(context).execute("L", "GENTE", "GENTE", "RESPAUTO", "CPAutoN2", 0, ref AV58N2CantCopias);
            new psmplgc(context).execute("L", "GENTE", "GENTE", "RESPAUTO", "CPAutoPath", 0, ref AV59PathRespaldos);
            if ( ( AV57N1MesesAntig == 0 ) && ( AV58N2CantCopias == 0 ) && String.IsNullOrEmpty(StringUtil.RTrim( AV59PathRespaldos)) )
            {
               // When an ini entry is blank, the defaults apply: 12 for CPAutoN1 and 20 for
               // CPAutoN2. Otherwise the text goes through NumberUtil.Val and is cast to short.
               // Example: an entry "6" gives 6, and an entry of only spaces gives 12.
               new leegenteini(context).execute("CPAutoN1", out AV60Aux, out AV24retN);
               AV57N1MesesAntig = 12;
               if ( ! String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV60Aux))) )
               {
                  AV57N1MesesAntig = (short)(NumberUtil.Val( AV60Aux, "."));
               }
               new leegenteini(context).execute("CPAutoN2", out AV60Aux, out AV24retN);
               AV58N2CantCopias = 20;
               if ( ! String.IsNullOrEmpty(StringUtil.RTrim( StringUtil.Trim( AV60Aux))) )
               {
                  AV58N2CantCopias = (short)(NumberUtil.Val( AV60Aux, "."));
               }
               new leegenteini(context).execute("CPAutoPath", out AV59PathRespaldos, out AV24retN);
               // A blank ini path is replaced by the path from getpathapplication followed by
               // respaldoAutomatico and a backslash, so the stored path ends in a separator.
               if ( String.IsNullOrEmpty(StringUtil.RTrim( AV59PathRespaldos)) )
               {
                  GXt_char20 = AV59PathRespaldos;
                  new getpathapplication(context).execute(out GXt_char20);
                  AV59PathRespaldos = GXt_char20 + "respaldoAutomatico\\";
               }
               new psmplgnshort(context).execute("G", "GENTE", "GENTE", "RESPAUTO", "CPAutoN1", 0, ref AV57N1MesesAntig);
               new psmplgnshort(context).execute("G", "GENTE", "GENTE", "RESPAUTO", "CPAutoN2", 0, ref AV58N2CantCopias);
               new psmplgc(context).execute("G", "GENTE", "GENTE", "RESPAUTO", "CPAutoPath", 0, ref AV59PathRespaldos);
            }
            AV14cnvSeudo = 57;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 57 )
         {
            // Block 57 sets Liqui/DetCal to "S" at index 0.
            GXt_char20 = "Liqui";
            GXt_char19 = "DetCal";
            GXt_int11 = 0;
            GXt_char18 = "S";
            new ppargc(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_char18);
            AV14cnvSeudo = 58;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 58 )
         {
            // Block 58 writes five IRPF-CATEG rows at index 3. The keys run from "  2  1" to "  2
            // 5", with their leading spaces kept exactly. Each row carries a description, a value
            // (0.5, 1, 2, 2.25 and 3.25) and the date in AV61ParValorFec.
            AV61ParValorFec = context.localUtil.YMDToD( 2024, 1, 1);
            GXt_char20 = "IRPF-CATEG";
            GXt_char19 = "  2  1";
            GXt_int11 = 3;
            GXt_char18 = "1/2 BPC Anual";
            GXt_decimal23 = 0.5m;
            // pparamgraba takes table, key, index, description, value and date all by ref, so each
            // of the five calls uses its own scratch fields and literals.
            new pparamgraba(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_char18, ref GXt_decimal23, ref AV61ParValorFec);
            GXt_char17 = "IRPF-CATEG";
            GXt_char16 = "  2  2";
            GXt_int8 = 3;
            GXt_char15 = "1 BPC Anual";
            GXt_decimal22 = 1;
            new pparamgraba(context).execute(ref GXt_char17, ref GXt_char16, ref GXt_int8, ref GXt_char15, ref GXt_decimal22, ref AV61ParValorFec);
            GXt_char14 = "IRPF-CATEG";
            GXt_char13 = "  2  3";
            GXt_int7 = 3;
            GXt_char12 = "2 BPC Anuales";
            GXt_decimal24 = 2;
            new pparamgraba(context).execute(ref GXt_char14, ref GXt_char13, ref GXt_int7, ref GXt_char12, ref GXt_decimal24, ref AV61ParValorFec);
            GXt_char10 = "IRPF-CATEG";
            GXt_char9 = "  2  4";
            GXt_int5 = 3;
            GXt_char6 = "1 BPC Anual + 5/4  Adicional";
            GXt_decimal25 = 2.25m;
            new pparamgraba(context).execute(ref GXt_char10, ref GXt_char9, ref GXt_int5, ref GXt_char6, ref GXt_decimal25, ref AV61ParValorFec);
            GXt_char3 = "IRPF-CATEG";
            GXt_char2 = "  2  5";
            GXt_int4 = 3;
            GXt_char1 = "2 BPC Anual + 5/4 Adicional";
            GXt_decimal26 = 3.25m;
            new pparamgraba(context).execute(ref GXt_char3, ref GXt_char2, ref GXt_int4, ref GXt_char1, ref GXt_decimal26, ref AV61ParValorFec);
            // AV61ParValorFec is then reused as the parameter of cursor 3, a statement with no
            // output buffers. Parametr is marked as updated in the smart cache right after.
            AV61ParValorFec = context.localUtil.YMDToD( 2016, 3, 31);
            pr_default.execute(3, new Object[] {AV61ParValorFec});
            pr_default.close(3);
            dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
            AV14cnvSeudo = 59;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 59 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // The batch is guarded by INFORMATION_SCHEMA and only acts when MovFicId has no column
            // default. Inside the guard, NULLs are set to 0 before the default constraint is
            // added. After one pass the check finds a default, so running the batch again changes
            // nothing.
            AV16sql = AV16sql + StringUtil.NewLine( ) + " IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Movimien' AND COLUMN_NAME = 'MovFicId' AND COLUMN_DEFAULT IS NOT NULL)";
            AV16sql = AV16sql + StringUtil.NewLine( ) + " BEGIN";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "UPDATE [Movimien] SET [MovFicId] = 0 where [MovFicId] is null;";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "ALTER TABLE Movimien ADD CONSTRAINT CONS_DF_Movimien_MovFicId DEFAULT (0) FOR MovFicId;";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "END;";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 60;
            GXt_char20 = "VARIOS";
            GXt_char19 = "CNVSEUDO";
            GXt_int11 = 0;
            new ppargn40(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 60 )
         {
            // Block 60 registers 34 AsientExpo entries through ppargccommit, one call each. Each
            // call passes a key, an index running 1 to 34, a description and false. Block 64
            // rewrites the same table with a different index layout, so a database passing both
            // ends with block 64's layout.
            GXt_char20 = "AsientExpo";
            GXt_char19 = "No";
            GXt_int11 = 1;
            GXt_char18 = "No exporta";
            GXt_boolean27 = false;
            // Every argument is passed by ref, so each entry gets its own set of scratch fields,
            // from GXt_char1 up to GXt_char175 across the block.
            new ppargccommit(context).execute(ref GXt_char20, ref GXt_char19, ref GXt_int11, ref GXt_char18, ref GXt_boolean27);
            GXt_char17 = "AsientExpo";
            GXt_char16 = "Alexis";
            GXt_int8 = 2;
            GXt_char15 = "Alexis";
            GXt_boolean28 = false;
            new ppargccommit(context).execute(ref GXt_char17, ref GXt_char16, ref GXt_int8, ref GXt_char15, ref GXt_boolean28);
            GXt_char14 = "AsientExpo";
            GXt_char13 = "Texto";
            GXt_int7 = 3;
            GXt_char12 = "Archivo de texto";
            GXt_boolean29 = false;
            new ppargccommit(context).execute(ref GXt_char14, ref GXt_char13, ref GXt_int7, ref GXt_char12, ref GXt_boolean29);
            GXt_char10 = "AsientExpo";
            GXt_char9 = "Aurora";
            GXt_int5 = 4;
            GXt_char6 = "Aurora";
            GXt_boolean30 = false;
            new ppargccommit(context).execute(ref GXt_char10, ref GXt_char9, ref GXt_int5, ref GXt_char6, ref GXt_boolean30);
            GXt_char3 = "AsientExpo";
            GXt_char2 = "BIT";
            GXt_int4 = 5;
            GXt_char1 = "BIT";
            GXt_boolean31 = false;
            new ppargccommit(context).execute(ref GXt_char3, ref GXt_char2, ref GXt_int4, ref GXt_char1, ref GXt_boolean31);
            GXt_char32 = "AsientExpo";
            GXt_char33 = "CM";
            GXt_int34 = 6;
            GXt_char35 = "CM Net";
            GXt_boolean36 = false;
            new ppargccommit(context).execute(ref GXt_char32, ref GXt_char33, ref GXt_int34, ref GXt_char35, ref GXt_boolean36);
            GXt_char37 = "AsientExpo";
            GXt_char38 = "DHARMA";
            GXt_int39 = 7;
            GXt_char40 = "Dharma";
            GXt_boolean41 = false;
            new ppargccommit(context).execute(ref GXt_char37, ref GXt_char38, ref GXt_int39, ref GXt_char40, ref GXt_boolean41);
            GXt_char42 = "AsientExpo";
            GXt_char43 = "Excel";
            GXt_int44 = 8;
            GXt_char45 = "Excel, OpenOffice";
            GXt_boolean46 = false;
            new ppargccommit(context).execute(ref GXt_char42, ref GXt_char43, ref GXt_int44, ref GXt_char45, ref GXt_boolean46);
            GXt_char47 = "AsientExpo";
            GXt_char48 = "FC";
            GXt_int49 = 9;
            GXt_char50 = "Foso Contable";
            GXt_boolean51 = false;
            new ppargccommit(context).execute(ref GXt_char47, ref GXt_char48, ref GXt_int49, ref GXt_char50, ref GXt_boolean51);
            GXt_char52 = "AsientExpo";
            GXt_char53 = "GCI";
            GXt_int54 = 10;
            GXt_char55 = "GCI v. 72";
            GXt_boolean56 = false;
            new ppargccommit(context).execute(ref GXt_char52, ref GXt_char53, ref GXt_int54, ref GXt_char55, ref GXt_boolean56);
            GXt_char57 = "AsientExpo";
            GXt_char58 = "GCI73";
            GXt_int59 = 11;
            GXt_char60 = "GCI v. 73";
            GXt_boolean61 = false;
            new ppargccommit(context).execute(ref GXt_char57, ref GXt_char58, ref GXt_int59, ref GXt_char60, ref GXt_boolean61);
            GXt_char62 = "AsientExpo";
            GXt_char63 = "GCI017";
            GXt_int64 = 12;
            GXt_char65 = "GCI v. 2017";
            GXt_boolean66 = false;
            new ppargccommit(context).execute(ref GXt_char62, ref GXt_char63, ref GXt_int64, ref GXt_char65, ref GXt_boolean66);
            GXt_char67 = "AsientExpo";
            GXt_char68 = "GCI17B";
            GXt_int69 = 13;
            GXt_char70 = "GCI v. 2017b";
            GXt_boolean71 = false;
            new ppargccommit(context).execute(ref GXt_char67, ref GXt_char68, ref GXt_int69, ref GXt_char70, ref GXt_boolean71);
            GXt_char72 = "AsientExpo";
            GXt_char73 = "GCIV9";
            GXt_int74 = 14;
            GXt_char75 = "GCI v. 9";
            GXt_boolean76 = false;
            new ppargccommit(context).execute(ref GXt_char72, ref GXt_char73, ref GXt_int74, ref GXt_char75, ref GXt_boolean76);
            GXt_char77 = "AsientExpo";
            GXt_char78 = "GCIEXC";
            GXt_int79 = 15;
            GXt_char80 = "GCI Excel";
            GXt_boolean81 = false;
            new ppargccommit(context).execute(ref GXt_char77, ref GXt_char78, ref GXt_int79, ref GXt_char80, ref GXt_boolean81);
            GXt_char82 = "AsientExpo";
            GXt_char83 = "GIA";
            GXt_int84 = 16;
            GXt_char85 = "GIA";
            GXt_boolean86 = false;
            new ppargccommit(context).execute(ref GXt_char82, ref GXt_char83, ref GXt_int84, ref GXt_char85, ref GXt_boolean86);
            GXt_char87 = "AsientExpo";
            GXt_char88 = "GIA2";
            GXt_int89 = 17;
            GXt_char90 = "GIA_V2";
            GXt_boolean91 = false;
            new ppargccommit(context).execute(ref GXt_char87, ref GXt_char88, ref GXt_int89, ref GXt_char90, ref GXt_boolean91);
            GXt_char92 = "AsientExpo";
            GXt_char93 = "KYPRO";
            GXt_int94 = 18;
            GXt_char95 = "Kypro";
            GXt_boolean96 = false;
            new ppargccommit(context).execute(ref GXt_char92, ref GXt_char93, ref GXt_int94, ref GXt_char95, ref GXt_boolean96);
            GXt_char97 = "AsientExpo";
            GXt_char98 = "Magma";
            GXt_int99 = 19;
            GXt_char100 = "Magma ERP";
            GXt_boolean101 = false;
            new ppargccommit(context).execute(ref GXt_char97, ref GXt_char98, ref GXt_int99, ref GXt_char100, ref GXt_boolean101);
            GXt_char102 = "AsientExpo";
            GXt_char103 = "Memory";
            GXt_int104 = 20;
            GXt_char105 = "Memory Conty";
            GXt_boolean106 = false;
            new ppargccommit(context).execute(ref GXt_char102, ref GXt_char103, ref GXt_int104, ref GXt_char105, ref GXt_boolean106);
            GXt_char107 = "AsientExpo";
            GXt_char108 = "Nodum";
            GXt_int109 = 21;
            GXt_char110 = "Nodum";
            GXt_boolean111 = false;
            new ppargccommit(context).execute(ref GXt_char107, ref GXt_char108, ref GXt_int109, ref GXt_char110, ref GXt_boolean111);
            GXt_char112 = "AsientExpo";
            GXt_char113 = "Opus";
            GXt_int114 = 22;
            GXt_char115 = "OPUS";
            GXt_boolean116 = false;
            new ppargccommit(context).execute(ref GXt_char112, ref GXt_char113, ref GXt_int114, ref GXt_char115, ref GXt_boolean116);
            GXt_char117 = "AsientExpo";
            GXt_char118 = "ORACLE";
            GXt_int119 = 23;
            GXt_char120 = "ORACLE";
            GXt_boolean121 = false;
            new ppargccommit(context).execute(ref GXt_char117, ref GXt_char118, ref GXt_int119, ref GXt_char120, ref GXt_boolean121);
            GXt_char122 = "AsientExpo";
            GXt_char123 = "Prothe";
            GXt_int124 = 24;
            GXt_char125 = "Protheus";
            GXt_boolean126 = false;
            new ppargccommit(context).execute(ref GXt_char122, ref GXt_char123, ref GXt_int124, ref GXt_char125, ref GXt_boolean126);
            GXt_char127 = "AsientExpo";
            GXt_char128 = "PSIG";
            GXt_int129 = 25;
            GXt_char130 = "PSIG V5";
            GXt_boolean131 = false;
            new ppargccommit(context).execute(ref GXt_char127, ref GXt_char128, ref GXt_int129, ref GXt_char130, ref GXt_boolean131);
            GXt_char132 = "AsientExpo";
            GXt_char133 = "PSIG_6";
            GXt_int134 = 26;
            GXt_char135 = "PSIG v6";
            GXt_boolean136 = false;
            new ppargccommit(context).execute(ref GXt_char132, ref GXt_char133, ref GXt_int134, ref GXt_char135, ref GXt_boolean136);
            GXt_char137 = "AsientExpo";
            GXt_char138 = "Quipus";
            GXt_int139 = 27;
            GXt_char140 = "Quipus";
            GXt_boolean141 = false;
            new ppargccommit(context).execute(ref GXt_char137, ref GXt_char138, ref GXt_int139, ref GXt_char140, ref GXt_boolean141);
            GXt_char142 = "AsientExpo";
            GXt_char143 = "SAP";
            GXt_int144 = 28;
            GXt_char145 = "SAP v 03";
            GXt_boolean146 = false;
            new ppargccommit(context).execute(ref GXt_char142, ref GXt_char143, ref GXt_int144, ref GXt_char145, ref GXt_boolean146);
            GXt_char147 = "AsientExpo";
            GXt_char148 = "SAP6";
            GXt_int149 = 29;
            GXt_char150 = "SAP v 06";
            GXt_boolean151 = false;
            new ppargccommit(context).execute(ref GXt_char147, ref GXt_char148, ref GXt_int149, ref GXt_char150, ref GXt_boolean151);
            GXt_char152 = "AsientExpo";
            GXt_char153 = "SAP7";
            GXt_int154 = 30;
            GXt_char155 = "SAP v 07";
            GXt_boolean156 = false;
            new ppargccommit(context).execute(ref GXt_char152, ref GXt_char153, ref GXt_int154, ref GXt_char155, ref GXt_boolean156);
            GXt_char157 = "AsientExpo";
            GXt_char158 = "SAP8";
            GXt_int159 = 31;
            GXt_char160 = "SAP v 08";
            GXt_boolean161 = false;
            new ppargccommit(context).execute(ref GXt_char157, ref GXt_char158, ref GXt_int159, ref GXt_char160, ref GXt_boolean161);
            GXt_char162 = "AsientExpo";
            GXt_char163 = "SAP9";
            GXt_int164 = 32;
            GXt_char165 = "SAP v 09";
            GXt_boolean166 = false;
            new ppargccommit(context).execute(ref GXt_char162, ref GXt_char163, ref GXt_int164, ref GXt_char165, ref GXt_boolean166);
            GXt_char167 = "AsientExpo";
            GXt_char168 = "SAP10";
            GXt_int169 = 33;
            GXt_char170 = "SAP v 10";
            GXt_boolean171 = false;
            new ppargccommit(context).execute(ref GXt_char167, ref GXt_char168, ref GXt_int169, ref GXt_char170, ref GXt_boolean171);
            GXt_char172 = "AsientExpo";
            GXt_char173 = "SAPBO";
            GXt_int174 = 34;
            GXt_char175 = "SAP Bussines One";
            GXt_boolean176 = false;
            new ppargccommit(context).execute(ref GXt_char172, ref GXt_char173, ref GXt_int174, ref GXt_char175, ref GXt_boolean176);
            AV14cnvSeudo = 61;
            GXt_char175 = "VARIOS";
            GXt_char173 = "CNVSEUDO";
            GXt_int174 = 0;
            new ppargn40(context).execute(ref GXt_char175, ref GXt_char173, ref GXt_int174, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 61 )
         {
            // Block 61 writes the same five IRPF-CATEG keys as block 58, now at index 4 with a
            // later date. Only the fourth and fifth values differ: 1.83 and 2.83 here, against
            // 2.25 and 3.25 at index 3.
            AV61ParValorFec = context.localUtil.YMDToD( 2025, 1, 1);
            GXt_char175 = "IRPF-CATEG";
            GXt_char173 = "  2  1";
            GXt_int174 = 4;
            GXt_char172 = "1/2 BPC Anual";
            GXt_decimal26 = 0.5m;
            new pparamgraba(context).execute(ref GXt_char175, ref GXt_char173, ref GXt_int174, ref GXt_char172, ref GXt_decimal26, ref AV61ParValorFec);
            GXt_char170 = "IRPF-CATEG";
            GXt_char168 = "  2  2";
            GXt_int169 = 4;
            GXt_char167 = "1 BPC Anual";
            GXt_decimal25 = 1;
            new pparamgraba(context).execute(ref GXt_char170, ref GXt_char168, ref GXt_int169, ref GXt_char167, ref GXt_decimal25, ref AV61ParValorFec);
            GXt_char165 = "IRPF-CATEG";
            GXt_char163 = "  2  3";
            GXt_int164 = 4;
            GXt_char162 = "2 BPC Anuales";
            GXt_decimal24 = 2;
            new pparamgraba(context).execute(ref GXt_char165, ref GXt_char163, ref GXt_int164, ref GXt_char162, ref GXt_decimal24, ref AV61ParValorFec);
            GXt_char160 = "IRPF-CATEG";
            GXt_char158 = "  2  4";
            GXt_int159 = 4;
            GXt_char157 = "1 BPC Anual + 5/6  Adicional";
            GXt_decimal23 = 1.83m;
            new pparamgraba(context).execute(ref GXt_char160, ref GXt_char158, ref GXt_int159, ref GXt_char157, ref GXt_decimal23, ref AV61ParValorFec);
            GXt_char155 = "IRPF-CATEG";
            GXt_char153 = "  2  5";
            GXt_int154 = 4;
            GXt_char152 = "2 BPC Anual + 5/6 Adicional";
            GXt_decimal22 = 2.83m;
            new pparamgraba(context).execute(ref GXt_char155, ref GXt_char153, ref GXt_int154, ref GXt_char152, ref GXt_decimal22, ref AV61ParValorFec);
            AV14cnvSeudo = 62;
            GXt_char175 = "VARIOS";
            GXt_char173 = "CNVSEUDO";
            GXt_int174 = 0;
            new ppargn40(context).execute(ref GXt_char175, ref GXt_char173, ref GXt_int174, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 62 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Block 62 inserts 16 PARAMETR rows for FmtReloj/WebService, indices 1 to 16. Their
            // ParValorCa pieces concatenate in index order into one SDTFormatoReloj XML document.
            // The pieces are cut at fixed points, often inside a tag name: one row ends in
            // FechaDiaHa and the next starts with sta>. No single row is valid XML, so the
            // literals must stay as written, including the padded table name, tabs and newlines.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "INSERT INTO PARAMETR (ParTabla,ParParamet,ParIndice,ParValorCa,ParValorNu,ParValorFe,ParBinario) VALUES";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',1,N'<SDTFormatoReloj xmlns=\"Gente\">";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<Identificacion>WebService</Identificacion>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<Version>0</Version>',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',2,N'";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<TipoArch>1</TipoArch>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<Delimitador />";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<FechaDesde>0</FechaDesde>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<FechaHasta>0</FechaHasta',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',3,N'>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<FechaFormato>0</FechaFormato>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<FechaDiaDesde>1</FechaDiaDesde>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<FechaDiaHasta>2</FechaDiaHa',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',4,N'sta>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<FechaMesDesde>3</FechaMesDesde>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<FechaMesHasta>4</FechaMesHasta>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<FechaAnioDesde>5</Fech',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',5,N'aAnioDesde>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<FechaAnioHasta>8</FechaAnioHasta>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<TipoMarcaDesde>23</TipoMarcaDesde>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<TipoMarcaH',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',6,N'asta>23</TipoMarcaHasta>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<HoraDesde>0</HoraDesde>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<HoraHasta>0</HoraHasta>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<HoraFormato>0</Hor',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',7,N'aFormato>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<HoraHrDesde>9</HoraHrDesde>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<HoraHrHasta>10</HoraHrHasta>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<HoraMinDesde>11</HoraMin',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',8,N'Desde>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<HoraMinHasta>12</HoraMinHasta>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<FuncDesde>13</FuncDesde>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<FuncHasta>22</FuncHasta>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',9,N'FuncFormato>2</FuncFormato>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<SeleccionDesde>0</SeleccionDesde>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<SeleccionHasta>0</SeleccionHasta',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',10,N'>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<SeleccionCodigo />";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<ValidacionDesde>0</ValidacionDesde>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<ValidacionHasta>0</ValidacionHasta',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',11,N'>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<ValidacionCodigo />";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<OrdenFuncionario>0</OrdenFuncionario>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<OrdenFecha>0</OrdenFecha>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<Or',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',12,N'denMarca>0</OrdenMarca>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<OrdenTipoMarca>0</OrdenTipoMarca>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<OrdenSeleccion>0</OrdenSeleccion>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',13,N'<OrdenValidacion>0</OrdenValidacion>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<FechaHoraJuntos>0</FechaHoraJuntos>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t<TipoMarcaCodigos>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t\t',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',14,N'<TipoMarcaCodigosItem>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t\t\t<TipoMarcaCodigo>E</TipoMarcaCodigo>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t\t\t<TipoMarcaES>E</TipoMarcaES>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t\t',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',15,N'</TipoMarcaCodigosItem>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t\t<TipoMarcaCodigosItem>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t\t\t<TipoMarcaCodigo>S</TipoMarcaCodigo>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t\t\t<Tipo',null,current_timestamp,null),";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t (N'FmtReloj  ',N'WebService',16,N'MarcaES>S</TipoMarcaES>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t\t</TipoMarcaCodigosItem>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "\t</TipoMarcaCodigos>";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "</SDTFormatoReloj>        ',null,current_timestamp,null)";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 63;
            GXt_char175 = "VARIOS";
            GXt_char173 = "CNVSEUDO";
            GXt_int174 = 0;
            new ppargn40(context).execute(ref GXt_char175, ref GXt_char173, ref GXt_int174, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 63 )
         {
            // Block 63 trims the base name and writes USE in lower case, unlike the other blocks.
            // The bank insert and the PlanLice index are separate batches.
            AV16sql = "use " + StringUtil.Trim( AV20SDTGlobal.gxTpr_Base);
            AV16sql = AV16sql + StringUtil.NewLine( ) + "insert into bancos values(790, 'PREX', '')";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "use " + StringUtil.Trim( AV20SDTGlobal.gxTpr_Base);
            AV16sql = AV16sql + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [UPLANLICE1] ON [PlanLice] ([FunId], [PLiFecInic])";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 64;
            GXt_char175 = "VARIOS";
            GXt_char173 = "CNVSEUDO";
            GXt_int174 = 0;
            new ppargn40(context).execute(ref GXt_char175, ref GXt_char173, ref GXt_int174, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 64 )
         {
            GXt_char175 = "AsientExpo";
            // ppare2 is called with only the table name before the 35 AsientExpo entries are
            // written. The new indices are 1 and then 5 to 170 in steps of 5, which leaves four
            // free indices between neighbours. A key absent from block 60 takes index 70, so the
            // entries after it move. For example, the entry at index 15 in block 60 now sits at
            // 75.
            new ppare2(context).execute(ref GXt_char175);
            GXt_char173 = "AsientExpo";
            GXt_char172 = "No";
            GXt_int174 = 1;
            GXt_char170 = "No exporta";
            GXt_boolean176 = false;
            new ppargccommit(context).execute(ref GXt_char173, ref GXt_char172, ref GXt_int174, ref GXt_char170, ref GXt_boolean176);
            GXt_char168 = "AsientExpo";
            GXt_char167 = "Alexis";
            GXt_int169 = 5;
            GXt_char165 = "Alexis";
            GXt_boolean171 = false;
            new ppargccommit(context).execute(ref GXt_char168, ref GXt_char167, ref GXt_int169, ref GXt_char165, ref GXt_boolean171);
            GXt_char163 = "AsientExpo";
            GXt_char162 = "Texto";
            GXt_int164 = 10;
            GXt_char160 = "Archivo de texto";
            GXt_boolean166 = false;
            new ppargccommit(context).execute(ref GXt_char163, ref GXt_char162, ref GXt_int164, ref GXt_char160, ref GXt_boolean166);
            GXt_char158 = "AsientExpo";
            GXt_char157 = "Aurora";
            GXt_int159 = 15;
            GXt_char155 = "Aurora";
            GXt_boolean161 = false;
            new ppargccommit(context).execute(ref GXt_char158, ref GXt_char157, ref GXt_int159, ref GXt_char155, ref GXt_boolean161);
            GXt_char153 = "AsientExpo";
            GXt_char152 = "BIT";
            GXt_int154 = 20;
            GXt_char150 = "BIT";
            GXt_boolean156 = false;
            new ppargccommit(context).execute(ref GXt_char153, ref GXt_char152, ref GXt_int154, ref GXt_char150, ref GXt_boolean156);
            GXt_char148 = "AsientExpo";
            GXt_char147 = "CM";
            GXt_int149 = 25;
            GXt_char145 = "CM Net";
            GXt_boolean151 = false;
            new ppargccommit(context).execute(ref GXt_char148, ref GXt_char147, ref GXt_int149, ref GXt_char145, ref GXt_boolean151);
            GXt_char143 = "AsientExpo";
            GXt_char142 = "DHARMA";
            GXt_int144 = 30;
            GXt_char140 = "Dharma";
            GXt_boolean146 = false;
            new ppargccommit(context).execute(ref GXt_char143, ref GXt_char142, ref GXt_int144, ref GXt_char140, ref GXt_boolean146);
            GXt_char138 = "AsientExpo";
            GXt_char137 = "Excel";
            GXt_int139 = 35;
            GXt_char135 = "Excel, OpenOffice";
            GXt_boolean141 = false;
            new ppargccommit(context).execute(ref GXt_char138, ref GXt_char137, ref GXt_int139, ref GXt_char135, ref GXt_boolean141);
            GXt_char133 = "AsientExpo";
            GXt_char132 = "FC";
            GXt_int134 = 40;
            GXt_char130 = "Foso Contable";
            GXt_boolean136 = false;
            new ppargccommit(context).execute(ref GXt_char133, ref GXt_char132, ref GXt_int134, ref GXt_char130, ref GXt_boolean136);
            GXt_char128 = "AsientExpo";
            GXt_char127 = "GCI";
            GXt_int129 = 45;
            GXt_char125 = "GCI v. 72";
            GXt_boolean131 = false;
            new ppargccommit(context).execute(ref GXt_char128, ref GXt_char127, ref GXt_int129, ref GXt_char125, ref GXt_boolean131);
            GXt_char123 = "AsientExpo";
            GXt_char122 = "GCI73";
            GXt_int124 = 50;
            GXt_char120 = "GCI v. 73";
            GXt_boolean126 = false;
            new ppargccommit(context).execute(ref GXt_char123, ref GXt_char122, ref GXt_int124, ref GXt_char120, ref GXt_boolean126);
            GXt_char118 = "AsientExpo";
            GXt_char117 = "GCI017";
            GXt_int119 = 55;
            GXt_char115 = "GCI v. 2017";
            GXt_boolean121 = false;
            new ppargccommit(context).execute(ref GXt_char118, ref GXt_char117, ref GXt_int119, ref GXt_char115, ref GXt_boolean121);
            GXt_char113 = "AsientExpo";
            GXt_char112 = "GCI17B";
            GXt_int114 = 60;
            GXt_char110 = "GCI v. 2017b";
            GXt_boolean116 = false;
            new ppargccommit(context).execute(ref GXt_char113, ref GXt_char112, ref GXt_int114, ref GXt_char110, ref GXt_boolean116);
            GXt_char108 = "AsientExpo";
            GXt_char107 = "GCIV9";
            GXt_int109 = 65;
            GXt_char105 = "GCI v. 9";
            GXt_boolean111 = false;
            new ppargccommit(context).execute(ref GXt_char108, ref GXt_char107, ref GXt_int109, ref GXt_char105, ref GXt_boolean111);
            GXt_char103 = "AsientExpo";
            GXt_char102 = "GCIV43";
            GXt_int104 = 70;
            GXt_char100 = "GCI v. 43";
            GXt_boolean106 = false;
            new ppargccommit(context).execute(ref GXt_char103, ref GXt_char102, ref GXt_int104, ref GXt_char100, ref GXt_boolean106);
            GXt_char98 = "AsientExpo";
            GXt_char97 = "GCIEXC";
            GXt_int99 = 75;
            GXt_char95 = "GCI Excel";
            GXt_boolean101 = false;
            new ppargccommit(context).execute(ref GXt_char98, ref GXt_char97, ref GXt_int99, ref GXt_char95, ref GXt_boolean101);
            GXt_char93 = "AsientExpo";
            GXt_char92 = "GIA";
            GXt_int94 = 80;
            GXt_char90 = "GIA";
            GXt_boolean96 = false;
            new ppargccommit(context).execute(ref GXt_char93, ref GXt_char92, ref GXt_int94, ref GXt_char90, ref GXt_boolean96);
            GXt_char88 = "AsientExpo";
            GXt_char87 = "GIA2";
            GXt_int89 = 85;
            GXt_char85 = "GIA_V2";
            GXt_boolean91 = false;
            new ppargccommit(context).execute(ref GXt_char88, ref GXt_char87, ref GXt_int89, ref GXt_char85, ref GXt_boolean91);
            GXt_char83 = "AsientExpo";
            GXt_char82 = "KYPRO";
            GXt_int84 = 90;
            GXt_char80 = "Kypro";
            GXt_boolean86 = false;
            new ppargccommit(context).execute(ref GXt_char83, ref GXt_char82, ref GXt_int84, ref GXt_char80, ref GXt_boolean86);
            GXt_char78 = "AsientExpo";
            GXt_char77 = "Magma";
            GXt_int79 = 95;
            GXt_char75 = "Magma ERP";
            GXt_boolean81 = false;
            new ppargccommit(context).execute(ref GXt_char78, ref GXt_char77, ref GXt_int79, ref GXt_char75, ref GXt_boolean81);
            GXt_char73 = "AsientExpo";
            GXt_char72 = "Memory";
            GXt_int74 = 100;
            GXt_char70 = "Memory Conty";
            GXt_boolean76 = false;
            new ppargccommit(context).execute(ref GXt_char73, ref GXt_char72, ref GXt_int74, ref GXt_char70, ref GXt_boolean76);
            GXt_char68 = "AsientExpo";
            GXt_char67 = "Nodum";
            GXt_int69 = 105;
            GXt_char65 = "Nodum";
            GXt_boolean71 = false;
            new ppargccommit(context).execute(ref GXt_char68, ref GXt_char67, ref GXt_int69, ref GXt_char65, ref GXt_boolean71);
            GXt_char63 = "AsientExpo";
            GXt_char62 = "Opus";
            GXt_int64 = 110;
            GXt_char60 = "OPUS";
            GXt_boolean66 = false;
            new ppargccommit(context).execute(ref GXt_char63, ref GXt_char62, ref GXt_int64, ref GXt_char60, ref GXt_boolean66);
            GXt_char58 = "AsientExpo";
            GXt_char57 = "ORACLE";
            GXt_int59 = 115;
            GXt_char55 = "ORACLE";
            GXt_boolean61 = false;
            new ppargccommit(context).execute(ref GXt_char58, ref GXt_char57, ref GXt_int59, ref GXt_char55, ref GXt_boolean61);
            GXt_char53 = "AsientExpo";
            GXt_char52 = "Prothe";
            GXt_int54 = 120;
            GXt_char50 = "Protheus";
            GXt_boolean56 = false;
            new ppargccommit(context).execute(ref GXt_char53, ref GXt_char52, ref GXt_int54, ref GXt_char50, ref GXt_boolean56);
            GXt_char48 = "AsientExpo";
            GXt_char47 = "PSIG";
            GXt_int49 = 125;
            GXt_char45 = "PSIG V5";
            GXt_boolean51 = false;
            new ppargccommit(context).execute(ref GXt_char48, ref GXt_char47, ref GXt_int49, ref GXt_char45, ref GXt_boolean51);
            GXt_char43 = "AsientExpo";
            GXt_char42 = "PSIG_6";
            GXt_int44 = 130;
            GXt_char40 = "PSIG v6";
            GXt_boolean46 = false;
            new ppargccommit(context).execute(ref GXt_char43, ref GXt_char42, ref GXt_int44, ref GXt_char40, ref GXt_boolean46);
            GXt_char38 = "AsientExpo";
            GXt_char37 = "Quipus";
            GXt_int39 = 135;
            GXt_char35 = "Quipus";
            GXt_boolean41 = false;
            new ppargccommit(context).execute(ref GXt_char38, ref GXt_char37, ref GXt_int39, ref GXt_char35, ref GXt_boolean41);
            GXt_char33 = "AsientExpo";
            GXt_char32 = "SAP";
            GXt_int34 = 140;
            GXt_char20 = "SAP v 03";
            GXt_boolean36 = false;
            new ppargccommit(context).execute(ref GXt_char33, ref GXt_char32, ref GXt_int34, ref GXt_char20, ref GXt_boolean36);
            GXt_char19 = "AsientExpo";
            GXt_char18 = "SAP6";
            GXt_int11 = 145;
            GXt_char17 = "SAP v 06";
            GXt_boolean31 = false;
            new ppargccommit(context).execute(ref GXt_char19, ref GXt_char18, ref GXt_int11, ref GXt_char17, ref GXt_boolean31);
            GXt_char16 = "AsientExpo";
            GXt_char15 = "SAP7";
            GXt_int8 = 150;
            GXt_char14 = "SAP v 07";
            GXt_boolean30 = false;
            new ppargccommit(context).execute(ref GXt_char16, ref GXt_char15, ref GXt_int8, ref GXt_char14, ref GXt_boolean30);
            GXt_char13 = "AsientExpo";
            GXt_char12 = "SAP8";
            GXt_int7 = 155;
            GXt_char10 = "SAP v 08";
            GXt_boolean29 = false;
            new ppargccommit(context).execute(ref GXt_char13, ref GXt_char12, ref GXt_int7, ref GXt_char10, ref GXt_boolean29);
            GXt_char9 = "AsientExpo";
            GXt_char6 = "SAP9";
            GXt_int5 = 160;
            GXt_char3 = "SAP v 09";
            GXt_boolean28 = false;
            new ppargccommit(context).execute(ref GXt_char9, ref GXt_char6, ref GXt_int5, ref GXt_char3, ref GXt_boolean28);
            GXt_char2 = "AsientExpo";
            GXt_char1 = "SAP10";
            GXt_int4 = 165;
            GXt_char177 = "SAP v 10";
            GXt_boolean27 = false;
            new ppargccommit(context).execute(ref GXt_char2, ref GXt_char1, ref GXt_int4, ref GXt_char177, ref GXt_boolean27);
            GXt_char178 = "AsientExpo";
            GXt_char179 = "SAPBO";
            GXt_int180 = 170;
            GXt_char181 = "SAP Bussines One";
            GXt_boolean182 = false;
            new ppargccommit(context).execute(ref GXt_char178, ref GXt_char179, ref GXt_int180, ref GXt_char181, ref GXt_boolean182);
            AV14cnvSeudo = 65;
            GXt_char181 = "VARIOS";
            GXt_char179 = "CNVSEUDO";
            GXt_int180 = 0;
            new ppargn40(context).execute(ref GXt_char181, ref GXt_char179, ref GXt_int180, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 65 )
         {
            // Block 65 runs contraaghash, then blanks PARVALORCA for the Asientos parameter in the
            // UPDATE at index 2. Block 69 blanks the same key at index 3.
            new contraaghash(context).execute();
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            AV16sql = AV16sql + StringUtil.NewLine( ) + "UPDATE PARAMETR SET PARVALORCA = '' WHERE PARTABLA = 'Asientos' AND PARPARAMET = 'ORACLEPWC' AND PARINDICE = 2";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 66;
            GXt_char181 = "VARIOS";
            GXt_char179 = "CNVSEUDO";
            GXt_int180 = 0;
            new ppargn40(context).execute(ref GXt_char181, ref GXt_char179, ref GXt_int180, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 66 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // The next task code is computed in the batch as the highest TarCodigo plus one, so it
            // follows whatever codes exist, including 27 from block 19. On an empty TAREAS, MAX
            // returns NULL and @i stays NULL.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "Declare @i int;";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "Select @i = max(TarCodigo) + 1 from TAREAS;";
            AV16sql = AV16sql + StringUtil.NewLine( ) + "Insert Into TAREAS ([TarCodigo], [TarDescrip]) Values (@i ,'Marcas. Errores de importación');";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 67;
            GXt_char181 = "VARIOS";
            GXt_char179 = "CNVSEUDO";
            GXt_int180 = 0;
            new ppargn40(context).execute(ref GXt_char181, ref GXt_char179, ref GXt_int180, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 67 )
         {
            // Block 67 copies LDAP/USALDAP into GENTEAG/AUTLDAP: a value of 0 writes 0, and every
            // other value writes 1. GENTEAG/AUTENTRAID is then set to 0 in every case.
            GXt_char181 = "LDAP";
            GXt_char179 = "USALDAP";
            GXt_int180 = 0;
            new pparln40(context).execute(ref GXt_char181, ref GXt_char179, ref GXt_int180, ref AV35UsuarioLDAP);
            if ( AV35UsuarioLDAP == 0 )
            {
               GXt_char181 = "GENTEAG";
               GXt_char179 = "AUTLDAP";
               GXt_int180 = 0;
               GXt_int174 = 0;
               new ppargn40(context).execute(ref GXt_char181, ref GXt_char179, ref GXt_int180, ref GXt_int174);
            }
            else
            {
               GXt_char178 = "GENTEAG";
               GXt_char177 = "AUTLDAP";
               GXt_int169 = 0;
               GXt_int164 = 1;
               new ppargn40(context).execute(ref GXt_char178, ref GXt_char177, ref GXt_int169, ref GXt_int164);
            }
            GXt_char175 = "GENTEAG";
            GXt_char173 = "AUTENTRAID";
            GXt_int159 = 0;
            GXt_int154 = 0;
            new ppargn40(context).execute(ref GXt_char175, ref GXt_char173, ref GXt_int159, ref GXt_int154);
            AV14cnvSeudo = 68;
            GXt_char181 = "VARIOS";
            GXt_char179 = "CNVSEUDO";
            GXt_int180 = 0;
            new ppargn40(context).execute(ref GXt_char181, ref GXt_char179, ref GXt_int180, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 68 )
         {
            // detconversion returns the base level and software level as decimals. pcnv650 runs
            // only when both equal 65. Otherwise, for example with 65 and 66, it is skipped and
            // the counter still moves to 69, so later runs never reach this check again.
            new detconversion(context).execute(out AV63NivelBase, out AV65NivelSoftware, out AV64retN2);
            if ( ( AV63NivelBase == AV65NivelSoftware ) && ( AV63NivelBase == 65 ) )
            {
               new pcnv650(context).execute(ref AV66CfVersion);
            }
            AV14cnvSeudo = 69;
            GXt_char181 = "VARIOS";
            GXt_char179 = "CNVSEUDO";
            GXt_int180 = 0;
            new ppargn40(context).execute(ref GXt_char181, ref GXt_char179, ref GXt_int180, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 69 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // The first batch blanks the index-3 entry of the key block 65 handled at index 2.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "UPDATE PARAMETR SET PARVALORCA = '' WHERE PARTABLA = 'Asientos' AND PARPARAMET = 'ORACLEPWC' AND PARINDICE = 3";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Casts HLFFecFact to Date for rows with HLFEstFact 'F', dropping the time part: a
            // value at 14:30 becomes midnight of the same day.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "UPDATE HISLIQFU SET HLFFecFact = cast(HLFFecFact as Date) WHERE HLFEstFact = 'F'";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 70;
            GXt_char181 = "VARIOS";
            GXt_char179 = "CNVSEUDO";
            GXt_int180 = 0;
            new ppargn40(context).execute(ref GXt_char181, ref GXt_char179, ref GXt_int180, ref AV14cnvSeudo);
         }
         if ( AV14cnvSeudo == 70 )
         {
            AV16sql = "USE " + AV20SDTGlobal.gxTpr_Base;
            // Block 70 is the last. It inserts one bank row and stores 71, a value no block tests,
            // so later runs pass through the chain without work. A new block must test 71, set 72,
            // and come after this one, because the chain is walked once from top to bottom.
            AV16sql = AV16sql + StringUtil.NewLine( ) + "INSERT INTO BANCOS VALUES (917, 'Mi Dinero', '')";
            GXt_int21 = AV24retN;
            AV17A_VariosSQL.execsql(AV21UsuarioBD, AV22ContraseniaBD, AV20SDTGlobal.gxTpr_Servidor, AV16sql, out GXt_int21, out AV23retMsg);
            AV24retN = Convert.ToInt16(GXt_int21);
            AV14cnvSeudo = 71;
            GXt_char181 = "VARIOS";
            GXt_char179 = "CNVSEUDO";
            GXt_int180 = 0;
            new ppargn40(context).execute(ref GXt_char181, ref GXt_char179, ref GXt_int180, ref AV14cnvSeudo);
         }
         // cleanup is reached only when every step above returns normally. There is no
         // try/finally, so an exception skips the commit and the connection handling below.
         cleanup();
      }

      /// <summary>
      /// Final step of every run: commits the data stores for this program's provider, closes
      /// cursors, releases connections when this instance created its own context, and then exits.
      /// </summary>
      public override void cleanup( )
      {
         // The commit comes before CloseConnections, so it runs while the connections are still
         // open.
         context.CommitDataStores("psdocnv",pr_default);
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      /// <summary>
      /// Empty because every cursor opened in executePrivate is closed right after use.
      /// </summary>
      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Resets every field to a neutral value before a run and wires pr_default. It is called from
      /// execute, and from executeSubmit on the new instance. executePrivate relies on the SDT
      /// objects and cursor buffers created here.
      /// </summary>
      public override void initialize( )
      {
         context.Gx_err = 0;
         AV20SDTGlobal = new SdtsdtGlobal(context);
         AV21UsuarioBD = "";
         AV22ContraseniaBD = "";
         cmdBuffer = "";
         AV31fechaTope = DateTime.MinValue;
         AV28Adicionales = "";
         AV32Modulos = "";
         AV16sql = "";
         AV17A_VariosSQL = new SdtA_VariosSQL(context);
         AV23retMsg = "";
         AV25TipoLiq = "";
         scmdbuf = "";
         // One-element buffers for cursor 0's two output columns; block 33 reads index 0 of each
         // after a row is returned.
         P00SU2_A36FunId = new int[1] ;
         P00SU2_A216SaGHId = new string[] {""} ;
         A216SaGHId = "";
         AV34PermisosAG = "";
         AV49TipoExport = "";
         AV50FecVigDedAtMedica = DateTime.MinValue;
         AV59PathRespaldos = "";
         AV60Aux = "";
         AV61ParValorFec = DateTime.MinValue;
         A451ParValorFe = DateTime.MinValue;
         GXt_char172 = "";
         GXt_char170 = "";
         GXt_char168 = "";
         GXt_char167 = "";
         GXt_char165 = "";
         GXt_char163 = "";
         GXt_char162 = "";
         GXt_char160 = "";
         GXt_char158 = "";
         GXt_char157 = "";
         GXt_char155 = "";
         GXt_char153 = "";
         GXt_char152 = "";
         GXt_char150 = "";
         GXt_char148 = "";
         GXt_char147 = "";
         GXt_char145 = "";
         GXt_char143 = "";
         GXt_char142 = "";
         GXt_char140 = "";
         GXt_char138 = "";
         GXt_char137 = "";
         GXt_char135 = "";
         GXt_char133 = "";
         GXt_char132 = "";
         GXt_char130 = "";
         GXt_char128 = "";
         GXt_char127 = "";
         GXt_char125 = "";
         GXt_char123 = "";
         GXt_char122 = "";
         GXt_char120 = "";
         GXt_char118 = "";
         GXt_char117 = "";
         GXt_char115 = "";
         GXt_char113 = "";
         GXt_char112 = "";
         GXt_char110 = "";
         GXt_char108 = "";
         GXt_char107 = "";
         GXt_char105 = "";
         GXt_char103 = "";
         GXt_char102 = "";
         GXt_char100 = "";
         GXt_char98 = "";
         GXt_char97 = "";
         GXt_char95 = "";
         GXt_char93 = "";
         GXt_char92 = "";
         GXt_char90 = "";
         GXt_char88 = "";
         GXt_char87 = "";
         GXt_char85 = "";
         GXt_char83 = "";
         GXt_char82 = "";
         GXt_char80 = "";
         GXt_char78 = "";
         GXt_char77 = "";
         GXt_char75 = "";
         GXt_char73 = "";
         GXt_char72 = "";
         GXt_char70 = "";
         GXt_char68 = "";
         GXt_char67 = "";
         GXt_char65 = "";
         GXt_char63 = "";
         GXt_char62 = "";
         GXt_char60 = "";
         GXt_char58 = "";
         GXt_char57 = "";
         GXt_char55 = "";
         GXt_char53 = "";
         GXt_char52 = "";
         GXt_char50 = "";
         GXt_char48 = "";
         GXt_char47 = "";
         GXt_char45 = "";
         GXt_char43 = "";
         GXt_char42 = "";
         GXt_char40 = "";
         GXt_char38 = "";
         GXt_char37 = "";
         GXt_char35 = "";
         GXt_char33 = "";
         GXt_char32 = "";
         GXt_char20 = "";
         GXt_char19 = "";
         GXt_char18 = "";
         GXt_char17 = "";
         GXt_char16 = "";
         GXt_char15 = "";
         GXt_char14 = "";
         GXt_char13 = "";
         GXt_char12 = "";
         GXt_char10 = "";
         GXt_char9 = "";
         GXt_char6 = "";
         GXt_char3 = "";
         GXt_char2 = "";
         GXt_char1 = "";
         GXt_char178 = "";
         GXt_char177 = "";
         GXt_char175 = "";
         GXt_char173 = "";
         GXt_char181 = "";
         GXt_char179 = "";
         // The provider is built with psdocnv__default and one buffer list per cursor. Cursor 0
         // gets the two P00SU2 arrays, while cursors 1, 2 and 3 get empty lists, so they return no
         // columns to this class.
         pr_default = new DataStoreProvider(context, new psdocnv__default(),
            new Object[][] {
                new Object[] {
               P00SU2_A36FunId, P00SU2_A216SaGHId
               }
               , new Object[] {
               }
               , new Object[] {
               }
               , new Object[] {
               }
            }
         );
      }

      /// <summary>
      /// One-shot flags read for the steps before the counter chain; each gate runs its step only
      /// when its flag reads 0.
      /// </summary>
      private short AV11Sura1 ;
      private short AV13ActuCampos ;
      private short AV8CNV1010 ;
      private short AV9CNV1011 ;
      private short AV29cantUsuAct ;
      private short AV30cantUsuAdi ;
      private short AV33tiempoMinAct ;
      /// <summary>
      /// Flags for the SIPS1 to SIPS12 steps, each read under table Conversion. They are consulted
      /// only when the third module character is S.
      /// </summary>
      private short AV36SIPS1 ;
      private short AV37SIPS2 ;
      private short AV38SIPS3 ;
      private short AV39SIPS4 ;
      private short AV40SIPS5 ;
      private short AV41SIPS6 ;
      private short AV42SIPS7 ;
      private short AV43SIPS8 ;
      private short AV44SIPS9 ;
      private short AV45SIPS10 ;
      private short AV46SIPS11 ;
      private short AV62SIPS12 ;
      /// <summary>
      /// Progress counter for the numbered blocks, stored under VARIOS/CNVSEUDO. After a complete
      /// pass it holds 71.
      /// </summary>
      private short AV14cnvSeudo ;
      /// <summary>
      /// Status from the most recent execsql batch, narrowed to a short; each call overwrites it.
      /// leegenteini in block 56 also writes into it.
      /// </summary>
      private short AV24retN ;
      private short AV26anioHabilitado ;
      private short AV35UsuarioLDAP ;
      private short AV47AccesoAutogestion ;
      private short AV48EmitirPlanilla ;
      private short AV57N1MesesAntig ;
      private short AV58N2CantCopias ;
      private short AV64retN2 ;
      /// <summary>
      /// Scratch fields for ref and out arguments; their values carry no meaning between calls.
      /// </summary>
      private short GXt_int4 ;
      private short GXt_int5 ;
      private short GXt_int7 ;
      private short GXt_int8 ;
      private short GXt_int11 ;
      private short GXt_int34 ;
      private short GXt_int39 ;
      private short GXt_int44 ;
      private short GXt_int49 ;
      private short GXt_int54 ;
      private short GXt_int59 ;
      private short GXt_int64 ;
      private short GXt_int69 ;
      private short GXt_int74 ;
      private short GXt_int79 ;
      private short GXt_int84 ;
      private short GXt_int89 ;
      private short GXt_int94 ;
      private short GXt_int99 ;
      private short GXt_int104 ;
      private short GXt_int109 ;
      private short GXt_int114 ;
      private short GXt_int119 ;
      private short GXt_int124 ;
      private short GXt_int129 ;
      private short GXt_int134 ;
      private short GXt_int139 ;
      private short GXt_int144 ;
      private short GXt_int149 ;
      private short GXt_int154 ;
      private short GXt_int159 ;
      private short GXt_int164 ;
      private short GXt_int169 ;
      private short GXt_int174 ;
      private short GXt_int180 ;
      private int A36FunId ;
      /// <summary>
      /// int receiver for execsql's out status, narrowed into AV24retN right after each call.
      /// </summary>
      private int GXt_int21 ;
      private decimal GXt_decimal22 ;
      private decimal GXt_decimal23 ;
      private decimal GXt_decimal24 ;
      private decimal GXt_decimal25 ;
      private decimal GXt_decimal26 ;
      private decimal AV63NivelBase ;
      private decimal AV65NivelSoftware ;
      private decimal AV66CfVersion ;
      /// <summary>
      /// Data stores resolved by both constructors; the statements in this class go through
      /// dsDefault.
      /// </summary>
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private string A216SaGHId ;
      private string scmdbuf ;
      /// <summary>
      /// Holds the text of the current GxCommand statement. Statements built from AV16sql get a
      /// leading space when copied here.
      /// </summary>
      private string cmdBuffer ;
      private string AV21UsuarioBD ;
      private string AV22ContraseniaBD ;
      private string AV28Adicionales ;
      private string AV32Modulos ;
      /// <summary>
      /// Text of the current statement or batch; each use rebuilds it starting with an assignment.
      /// </summary>
      private string AV16sql ;
      private string AV23retMsg ;
      private string AV25TipoLiq ;
      private string AV34PermisosAG ;
      private string AV49TipoExport ;
      private string AV59PathRespaldos ;
      private string AV60Aux ;
      private string GXt_char1 ;
      private string GXt_char2 ;
      private string GXt_char3 ;
      private string GXt_char6 ;
      private string GXt_char9 ;
      private string GXt_char10 ;
      private string GXt_char12 ;
      private string GXt_char13 ;
      private string GXt_char14 ;
      private string GXt_char15 ;
      private string GXt_char16 ;
      private string GXt_char17 ;
      private string GXt_char18 ;
      private string GXt_char19 ;
      private string GXt_char20 ;
      private string GXt_char32 ;
      private string GXt_char33 ;
      private string GXt_char35 ;
      private string GXt_char37 ;
      private string GXt_char38 ;
      private string GXt_char40 ;
      private string GXt_char42 ;
      private string GXt_char43 ;
      private string GXt_char45 ;
      private string GXt_char47 ;
      private string GXt_char48 ;
      private string GXt_char50 ;
      private string GXt_char52 ;
      private string GXt_char53 ;
      private string GXt_char55 ;
      private string GXt_char57 ;
      private string GXt_char58 ;
      private string GXt_char60 ;
      private string GXt_char62 ;
      private string GXt_char63 ;
      private string GXt_char65 ;
      private string GXt_char67 ;
      private string GXt_char68 ;
      private string GXt_char70 ;
      private string GXt_char72 ;
      private string GXt_char73 ;
      private string GXt_char75 ;
      private string GXt_char77 ;
      private string GXt_char78 ;
      private string GXt_char80 ;
      private string GXt_char82 ;
      private string GXt_char83 ;
      private string GXt_char85 ;
      private string GXt_char87 ;
      private string GXt_char88 ;
      private string GXt_char90 ;
      private string GXt_char92 ;
      private string GXt_char93 ;
      private string GXt_char95 ;
      private string GXt_char97 ;
      private string GXt_char98 ;
      private string GXt_char100 ;
      private string GXt_char102 ;
      private string GXt_char103 ;
      private string GXt_char105 ;
      private string GXt_char107 ;
      private string GXt_char108 ;
      private string GXt_char110 ;
      private string GXt_char112 ;
      private string GXt_char113 ;
      private string GXt_char115 ;
      private string GXt_char117 ;
      private string GXt_char118 ;
      private string GXt_char120 ;
      private string GXt_char122 ;
      private string GXt_char123 ;
      private string GXt_char125 ;
      private string GXt_char127 ;
      private string GXt_char128 ;
      private string GXt_char130 ;
      private string GXt_char132 ;
      private string GXt_char133 ;
      private string GXt_char135 ;
      private string GXt_char137 ;
      private string GXt_char138 ;
      private string GXt_char140 ;
      private string GXt_char142 ;
      private string GXt_char143 ;
      private string GXt_char145 ;
      private string GXt_char147 ;
      private string GXt_char148 ;
      private string GXt_char150 ;
      private string GXt_char152 ;
      private string GXt_char153 ;
      private string GXt_char155 ;
      private string GXt_char157 ;
      private string GXt_char158 ;
      private string GXt_char160 ;
      private string GXt_char162 ;
      private string GXt_char163 ;
      private string GXt_char165 ;
      private string GXt_char167 ;
      private string GXt_char168 ;
      private string GXt_char170 ;
      private string GXt_char172 ;
      private string GXt_char173 ;
      private string GXt_char175 ;
      private string GXt_char177 ;
      private string GXt_char178 ;
      private string GXt_char179 ;
      private string GXt_char181 ;
      private DateTime AV31fechaTope ;
      private DateTime AV50FecVigDedAtMedica ;
      private DateTime AV61ParValorFec ;
      private DateTime A451ParValorFe ;
      /// <summary>
      /// Set in block 33 when cursor 0 returns a row; it decides whether copiasupervisoresturno
      /// runs.
      /// </summary>
      private bool AV27haySupTurno ;
      private bool n2014CanCorrCar ;
      private bool n2013OpeCorrCar ;
      private bool GXt_boolean27 ;
      private bool GXt_boolean28 ;
      private bool GXt_boolean29 ;
      private bool GXt_boolean30 ;
      private bool GXt_boolean31 ;
      private bool GXt_boolean36 ;
      private bool GXt_boolean41 ;
      private bool GXt_boolean46 ;
      private bool GXt_boolean51 ;
      private bool GXt_boolean56 ;
      private bool GXt_boolean61 ;
      private bool GXt_boolean66 ;
      private bool GXt_boolean71 ;
      private bool GXt_boolean76 ;
      private bool GXt_boolean81 ;
      private bool GXt_boolean86 ;
      private bool GXt_boolean91 ;
      private bool GXt_boolean96 ;
      private bool GXt_boolean101 ;
      private bool GXt_boolean106 ;
      private bool GXt_boolean111 ;
      private bool GXt_boolean116 ;
      private bool GXt_boolean121 ;
      private bool GXt_boolean126 ;
      private bool GXt_boolean131 ;
      private bool GXt_boolean136 ;
      private bool GXt_boolean141 ;
      private bool GXt_boolean146 ;
      private bool GXt_boolean151 ;
      private bool GXt_boolean156 ;
      private bool GXt_boolean161 ;
      private bool GXt_boolean166 ;
      private bool GXt_boolean171 ;
      private bool GXt_boolean176 ;
      private bool GXt_boolean182 ;
      /// <summary>
      /// Command for the current direct statement; it is replaced for each statement after the
      /// previous one is dropped.
      /// </summary>
      private GxCommand RGZ ;
      private IDataStoreProvider pr_default ;
      private int[] P00SU2_A36FunId ;
      private string[] P00SU2_A216SaGHId ;
      /// <summary>
      /// Runs batches through execsql with explicit credentials and server. It is created once in
      /// initialize and reused for every batch.
      /// </summary>
      private SdtA_VariosSQL AV17A_VariosSQL ;
      /// <summary>
      /// Global settings filled by getglobal at the start of executePrivate; they supply the
      /// credentials, server and base name for every execsql batch.
      /// </summary>
      private SdtsdtGlobal AV20SDTGlobal ;
   }

}
