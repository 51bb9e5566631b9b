/*
 * Builds rows for other tables from a two-column equivalence table of specialty ids, loaded from
 * the text file "Especialidades SCARH_SIPS.txt". executePrivate loads the table, then walks two
 * cursors. For each row whose specialty id appears in the table, it writes a mapped row through a
 * second cursor. S111 (specialty lookup) and S121 (tag-to-id lookup) pass their results back
 * through shared fields: AV9Esta and AV20SipsEspId for S111, AV18SipsCamId for S121. initialize
 * must run before executePrivate, because it allocates the table, the cursor buffers and the data
 * store provider; cleanup commits the data stores at the end.
 */
using GeneXus.Application;
using GeneXus.Cryptography;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Programs;
using GeneXus.Reorg;
using GeneXus.Utils;
using System;
using System.Data;
using System.Threading;
namespace GeneXus.Programs {
   public class pconvespecialidades : GXProcedure
   {
      /// <summary>
      /// Builds its own context and loads the data stores; IsMain is set to true, so cleanup also
      /// closes the connections.
      /// </summary>
      public pconvespecialidades( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Shares the caller's context; IsMain is false, so cleanup commits but leaves the caller's
      /// connections open.
      /// </summary>
      public pconvespecialidades( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( )
      {
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Runs a fresh instance on a thread pool thread with the current culture propagated. The new
      /// instance takes its submit settings from this context and is initialized before queuing.
      /// </summary>
      public void executeSubmit( )
      {
         pconvespecialidades objpconvespecialidades;
         objpconvespecialidades = new pconvespecialidades();
         objpconvespecialidades.context.SetSubmitInitialConfig(context);
         objpconvespecialidades.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback(executePrivateCatch)), objpconvespecialidades);
      }

      /// <summary>
      /// A failure on the background thread is written to the event log under "Design" and then
      /// rethrown.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((pconvespecialidades)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         GX_I = 1;
         while ( GX_I <= 5000 )
         {
            GX_J = 1;
            while ( GX_J <= 2 )
            {
               AV23VecEquivalencias[GX_I-1][GX_J-1] = 0;
               GX_J = (int)(GX_J+1);
            }
            GX_I = (int)(GX_I+1);
         }
         // AV11Indice counts the rows loaded, and S111 searches only that many. The file must have
         // at most 5000 lines, the table's row count.
         AV11Indice = 0;
         AV24File.Source = "Especialidades SCARH_SIPS.txt";
         AV25Lineas = AV24File.ReadAllLines("Windows-1252");
         AV29GXV1 = 1;
         while ( AV29GXV1 <= AV25Lineas.Count )
         {
            AV12Linea = AV25Lineas.GetString(AV29GXV1);
            // Each line is parsed from position 1. The first campotxt call advances the position
            // past the first ";"-separated field, so the second call reads the next field.
            AV14puntero = 1;
            AV11Indice = (int)(AV11Indice+1);
            // campotxt takes the position as a ref int, so the short AV14puntero is copied through
            // GXt_int1 and back.
            GXt_int1 = AV14puntero;
            new campotxt(context ).execute(  AV12Linea, ref  GXt_int1,  ";",  ".", out  AV8auxcar, out  AV22Tipo) ;
            AV14puntero = (short)(GXt_int1);
            // Column 0 holds the source specialty id and column 1 the mapped one. For example, the
            // line "12;345" stores [12, 345].
            AV23VecEquivalencias[AV11Indice-1][0] = (long)(NumberUtil.Val( AV8auxcar, "."));
            GXt_int1 = AV14puntero;
            new campotxt(context ).execute(  AV12Linea, ref  GXt_int1,  ";",  ".", out  AV8auxcar, out  AV22Tipo) ;
            AV14puntero = (short)(GXt_int1);
            AV23VecEquivalencias[AV11Indice-1][1] = (long)(NumberUtil.Val( AV8auxcar, "."));
            AV29GXV1 = (int)(AV29GXV1+1);
         }
         AV24File.Close();
         /* Using cursor P00YQ2 */
         pr_default.execute(0);
         while ( (pr_default.getStatus(0) != 101) )
         {
            A214ScrConId = P00YQ2_A214ScrConId[0];
            A1234ScrCamCant = P00YQ2_A1234ScrCamCant[0];
            A1235ScrCamImpo = P00YQ2_A1235ScrCamImpo[0];
            A215ScrFunId = P00YQ2_A215ScrFunId[0];
            A108ScrEspId = P00YQ2_A108ScrEspId[0];
            AV17ScrEspId = A108ScrEspId;
            /* Execute user subroutine: 'BUSCARESPECIALIDAD' */
            S111 ();
            if ( returnInSub )
            {
               pr_default.close(0);
               cleanup();
               if (true) return;
            }
            // The trimmed quantity tag is resolved to an id by S121. A row is written only when
            // the specialty is mapped and that id is positive.
            AV19SipsCamTag = StringUtil.Trim( A1234ScrCamCant);
            AV16ScrCamId = AV19SipsCamTag;
            /* Execute user subroutine: 'BUSCARIDCAMPONOTA' */
            S121 ();
            if ( returnInSub )
            {
               pr_default.close(0);
               cleanup();
               if (true) return;
            }
            if ( ( AV9Esta == 1 ) && ( AV18SipsCamId > 0 ) )
            {
               A1939SipsConId = A214ScrConId;
               A1901SipsEspId = AV20SipsEspId;
               AV16ScrCamId = StringUtil.Trim( A1234ScrCamCant);
               /* Execute user subroutine: 'BUSCARIDCAMPONOTA' */
               S121 ();
               if ( returnInSub )
               {
                  cleanup();
                  if (true) return;
               }
               // The quantity tag's id and the amount tag's id become the two field values of the
               // written row, each resolved by its own S121 call.
               A1941SipsCamCan = AV18SipsCamId;
               AV16ScrCamId = StringUtil.Trim( A1235ScrCamImpo);
               /* Execute user subroutine: 'BUSCARIDCAMPONOTA' */
               S121 ();
               if ( returnInSub )
               {
                  cleanup();
                  if (true) return;
               }
               A1942SipsCamImp = AV18SipsCamId;
               A1984SipsFunId = A215ScrFunId;
               /* Using cursor P00YQ3 */
               pr_default.execute(1, new Object[] {A1939SipsConId, A1901SipsEspId, A1900SipsCodCar, A1940SipsFunAid, A1941SipsCamCan, A1942SipsCamImp, A1984SipsFunId});
               pr_default.close(1);
               // Marks the "SipsPara" entries of the smart cache as changed after the write.
               dsDefault.SmartCacheProvider.SetUpdated("SipsPara");
               if ( (pr_default.getStatus(1) == 1) )
               {
                  context.Gx_err = 1;
                  Gx_emsg = context.GetMessage( "GXM_noupdate", "");
               }
               else
               {
                  context.Gx_err = 0;
                  Gx_emsg = "";
               }
            }
            pr_default.readNext(0);
         }
         pr_default.close(0);
         /* Using cursor P00YQ4 */
         pr_default.execute(2);
         while ( (pr_default.getStatus(2) != 101) )
         {
            A36FunId = P00YQ4_A36FunId[0];
            A1727ScrEsp1Id = P00YQ4_A1727ScrEsp1Id[0];
            A1728ScrRel1Id = P00YQ4_A1728ScrRel1Id[0];
            AV17ScrEspId = A1727ScrEsp1Id;
            AV21SipsRelId = A1728ScrRel1Id;
            /* Execute user subroutine: 'BUSCARESPECIALIDAD' */
            S111 ();
            if ( returnInSub )
            {
               pr_default.close(2);
               cleanup();
               if (true) return;
            }
            if ( AV9Esta == 1 )
            {
               // A36FunId and A210RefAuxId are saved here because A210RefAuxId is cleared for the
               // write; both are restored afterwards.
               W36FunId = A36FunId;
               W210RefAuxId = A210RefAuxId;
               A1901SipsEspId = AV20SipsEspId;
               A1921SipsRelId = AV21SipsRelId;
               // False marks the relation id as non-null in the write.
               n1921SipsRelId = false;
               A210RefAuxId = "";
               /* Using cursor P00YQ5 */
               pr_default.execute(3, new Object[] {A36FunId, A1901SipsEspId, A210RefAuxId, n1921SipsRelId, A1921SipsRelId});
               pr_default.close(3);
               dsDefault.SmartCacheProvider.SetUpdated("SipsFun1");
               if ( (pr_default.getStatus(3) == 1) )
               {
                  context.Gx_err = 1;
                  Gx_emsg = context.GetMessage( "GXM_noupdate", "");
               }
               else
               {
                  context.Gx_err = 0;
                  Gx_emsg = "";
               }
               A36FunId = W36FunId;
               A210RefAuxId = W210RefAuxId;
            }
            pr_default.readNext(2);
         }
         pr_default.close(2);
         cleanup();
      }

      /// <summary>
      /// Linear search of the first AV11Indice rows; the first row whose column 0 equals
      /// AV17ScrEspId wins. With rows [12, 345] and [12, 400], id 12 maps to 345. If nothing
      /// matches, AV9Esta stays 0 and AV20SipsEspId keeps its previous value.
      /// </summary>
      protected void S111( )
      {
         /* 'BUSCARESPECIALIDAD' Routine */
         returnInSub = false;
         AV9Esta = 0;
         AV10i = 1;
         while ( AV10i <= AV11Indice )
         {
            if ( AV23VecEquivalencias[AV10i-1][0] == AV17ScrEspId )
            {
               AV20SipsEspId = (int)(AV23VecEquivalencias[AV10i-1][1]);
               AV9Esta = 1;
               if (true) break;
            }
            AV10i = (int)(AV10i+1);
         }
      }

      /// <summary>
      /// Looks up AV16ScrCamId through cursor 4. Every returned row overwrites AV18SipsCamId, so
      /// the last row's id is kept, and 0 means no row matched.
      /// </summary>
      protected void S121( )
      {
         /* 'BUSCARIDCAMPONOTA' Routine */
         returnInSub = false;
         AV18SipsCamId = 0;
         /* Using cursor P00YQ6 */
         pr_default.execute(4, new Object[] {AV16ScrCamId});
         while ( (pr_default.getStatus(4) != 101) )
         {
            A1945SipsCamTag = P00YQ6_A1945SipsCamTag[0];
            A1912SipsCamId = P00YQ6_A1912SipsCamId[0];
            AV18SipsCamId = A1912SipsCamId;
            pr_default.readNext(4);
         }
         pr_default.close(4);
      }

      public override void cleanup( )
      {
         // Commits the work done on pr_default before cursors and connections are closed.
         context.CommitDataStores("pconvespecialidades",pr_default);
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         // The equivalence table has 5000 rows of two longs each, all starting at zero.
         AV23VecEquivalencias = new long[5000][] ;
         GX_I = 0 ;
         while ( GX_I < 5000 )
         {
            AV23VecEquivalencias[GX_I] = new long[2];
            GX_I = (int)(GX_I+1);
         }
         GX_I = 1 ;
         AV24File = new GxFile(context.GetPhysicalPath( ));
         AV25Lineas = new GxSimpleCollection<string>();
         AV12Linea = "";
         AV8auxcar = "";
         AV22Tipo = "";
         scmdbuf = "";
         P00YQ2_A214ScrConId = new short[1] ;
         P00YQ2_A1234ScrCamCant = new string[] {""} ;
         P00YQ2_A1235ScrCamImpo = new string[] {""} ;
         P00YQ2_A215ScrFunId = new int[1] ;
         P00YQ2_A108ScrEspId = new int[1] ;
         A1234ScrCamCant = "";
         A1235ScrCamImpo = "";
         AV19SipsCamTag = "";
         AV16ScrCamId = "";
         Gx_emsg = "";
         P00YQ4_A36FunId = new int[1] ;
         P00YQ4_A1727ScrEsp1Id = new int[1] ;
         P00YQ4_A1728ScrRel1Id = new short[1] ;
         W210RefAuxId = "";
         A210RefAuxId = "";
         P00YQ6_A1945SipsCamTag = new string[] {""} ;
         P00YQ6_A1912SipsCamId = new long[1] ;
         A1945SipsCamTag = "";
         // Each inner array holds the output buffers for the cursor with the same index as in the
         // execute calls. Cursors 1 and 3 return no columns, so their buffers are empty.
         pr_default = new DataStoreProvider(context, new pconvespecialidades__default(),
            new Object[][] {
                new Object[] {
               P00YQ2_A214ScrConId, P00YQ2_A1234ScrCamCant, P00YQ2_A1235ScrCamImpo, P00YQ2_A215ScrFunId, P00YQ2_A108ScrEspId
               }
               , new Object[] {
               }
               , new Object[] {
               P00YQ4_A36FunId, P00YQ4_A1727ScrEsp1Id, P00YQ4_A1728ScrRel1Id
               }
               , new Object[] {
               }
               , new Object[] {
               P00YQ6_A1945SipsCamTag, P00YQ6_A1912SipsCamId
               }
            }
         );
         // Starts with no error, so Gx_err reflects only the writes made by this run.
         context.Gx_err = 0;
      }

      private short AV14puntero ;
      private short A214ScrConId ;
      /// <summary>
      /// Set to 1 by S111 when the current specialty id is found in the equivalence table, and to 0
      /// otherwise.
      /// </summary>
      private short AV9Esta ;
      private short A1939SipsConId ;
      private short A1940SipsFunAid ;
      private short A1728ScrRel1Id ;
      private short AV21SipsRelId ;
      private short A1921SipsRelId ;
      private int GX_I ;
      private int GX_J ;
      /// <summary>
      /// Count of rows loaded into AV23VecEquivalencias, and the upper bound of S111's search.
      /// </summary>
      private int AV11Indice ;
      private int AV29GXV1 ;
      private int GXt_int1 ;
      private int A215ScrFunId ;
      private int A108ScrEspId ;
      private int AV17ScrEspId ;
      private int GX_INS281 ;
      private int A1901SipsEspId ;
      private int AV20SipsEspId ;
      private int A1984SipsFunId ;
      private int A1900SipsCodCar ;
      private int A36FunId ;
      private int A1727ScrEsp1Id ;
      private int GX_INS278 ;
      private int W36FunId ;
      private int AV10i ;
      /// <summary>
      /// Rows of [source specialty id, mapped specialty id] read from the text file.
      /// </summary>
      private long[][] AV23VecEquivalencias ;
      /// <summary>
      /// Output of S121: the id found for the current tag, or 0 when none was found.
      /// </summary>
      private long AV18SipsCamId ;
      private long A1941SipsCamCan ;
      private long A1942SipsCamImp ;
      private long A1912SipsCamId ;
      private string AV12Linea ;
      private string AV8auxcar ;
      private string AV22Tipo ;
      private string scmdbuf ;
      private string A1234ScrCamCant ;
      private string A1235ScrCamImpo ;
      private string AV19SipsCamTag ;
      private string AV16ScrCamId ;
      private string Gx_emsg ;
      private string W210RefAuxId ;
      private string A210RefAuxId ;
      private string A1945SipsCamTag ;
      /// <summary>
      /// Cleared at the start of S111 and S121; executePrivate checks it after each call and stops
      /// the run when it is set.
      /// </summary>
      private bool returnInSub ;
      private bool n1921SipsRelId ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER ;
      private GeneXus.Data.IGxDataStore dsMaster ;
      private GeneXus.Data.IGxDataStore dsDefault ;
      /// <summary>
      /// Runs all five cursors of this procedure, addressed by index 0 to 4.
      /// </summary>
      private IDataStoreProvider pr_default ;
      private short[] P00YQ2_A214ScrConId ;
      private string[] P00YQ2_A1234ScrCamCant ;
      private string[] P00YQ2_A1235ScrCamImpo ;
      private int[] P00YQ2_A215ScrFunId ;
      private int[] P00YQ2_A108ScrEspId ;
      private int[] P00YQ4_A36FunId ;
      private int[] P00YQ4_A1727ScrEsp1Id ;
      private short[] P00YQ4_A1728ScrRel1Id ;
      private string[] P00YQ6_A1945SipsCamTag ;
      private long[] P00YQ6_A1912SipsCamId ;
      private GxSimpleCollection<string> AV25Lineas ;
      private GxFile AV24File ;
   }

}
