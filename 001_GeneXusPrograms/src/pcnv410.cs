/*
 * Changes the schema of the Default data store and then records version numbers. It adds the
 * nullable char(15) column ConRefId to CONCEPT and builds the nonclustered index ICONCE23 over it;
 * the column must exist before the index statement, which refers to it. It then passes 41 to
 * ppargns with the keys "VARIOS" and "VERGEN" and 1.013 to pactversion. The ref parameter returns
 * the version value as it stands after ppargns, which receives it by reference.
 */
namespace GeneXus.Programs {
   using System;
   using System.Threading;
   using GeneXus.Application;
   using GeneXus.Utils;
   using GeneXus.Data;
   using GeneXus.Data.ADO;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   using GeneXus.XML;
   using GeneXus.Search;
   using GeneXus.Encryption;
   using GeneXus.Http.Client;
   public class pcnv410 : GXProcedure
   {
      short GXt_int3 ;
      decimal AV8CfVersion ;
      decimal AV10CfversionPrograma ;
      String cmdBuffer ;
      String GXt_char1 ;
      String GXt_char2 ;
      IGxDataStore dsTELLAVIO_SIPS;
      IGxDataStore dsTELLAVIO_MASTER;
      IGxDataStore dsMaster;
      IGxDataStore dsDefault;
      decimal aP0_CfVersion ;
      /// <summary>
      /// One command object serves both statements; each is dropped after it runs, before the next
      /// one is built.
      /// </summary>
      GxCommand RGZ ;
      public pcnv410( )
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

      public pcnv410( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( ref decimal aP0_CfVersion )
      {
         this.AV8CfVersion = aP0_CfVersion;
         initialize();
         executePrivate();
         aP0_CfVersion=this.AV8CfVersion;
      }

      /// <summary>
      /// Passes the aP0_CfVersion field, which nothing here assigns, so its input is the default
      /// zero; the value returned is the one left after executePrivate.
      /// </summary>
      public decimal executeUdp( )
      {
         execute(ref aP0_CfVersion);
         return AV8CfVersion ;
      }

      public void executeSubmit( ref decimal aP0_CfVersion )
      {
         pcnv410 objpcnv410;
         objpcnv410 = new pcnv410();
         objpcnv410.AV8CfVersion = aP0_CfVersion;
         objpcnv410.context.SetSubmitInitialConfig(context);
         objpcnv410.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)),objpcnv410);
         aP0_CfVersion=this.AV8CfVersion;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((pcnv410)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         cmdBuffer="  ALTER TABLE [CONCEPT] ADD [ConRefId] char(15) null ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         cmdBuffer="  CREATE NONCLUSTERED INDEX [ICONCE23] ON [CONCEPT] ([ConRefId]) ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         // Overwrites the version the caller passed in, so that input value is never used.
         AV8CfVersion = 41;
         GXt_char1 = "VARIOS";
         GXt_char2 = "VERGEN";
         GXt_int3 = 0;
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
         AV10CfversionPrograma = 1.013m;
         new pactversion(context ).execute( ref  AV10CfversionPrograma) ;
         cleanup();
      }

      public override void cleanup( )
      {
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
         cmdBuffer = "";
         GXt_char1 = "";
         GXt_char2 = "";
         context.Gx_err = 0;
      }

   }

}
