/*
 * Applies a fixed schema change to the Default data store and then records the new configuration
 * version. executePrivate runs five SQL Server statements one after another through the same
 * GxCommand field, and each command is built, executed and dropped before the next one starts. It
 * recreates the TotpFunc table with a unique index and a foreign key to Funciona, and adds a
 * column to Supervi1. It then stores 53 as the numeric value of the VARIOS/VERGEN parameter
 * through ppargns and passes 10.64 to pactversion, both running on this context. The caller's
 * version argument comes back as 53.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;

namespace GeneXus.Programs {
   using System;
	public class pcnv530 : GXProcedure
   {
      public pcnv530( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      public pcnv530( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// The ref argument is copied in and out, but executePrivate overwrites it before reading it,
      /// so whatever the caller passes, it holds 53 afterwards.
      /// </summary>
      public void execute( ref decimal aP0_CfVersion )
      {
         this.AV8CfVersion = aP0_CfVersion;
         initialize();
         executePrivate();
         aP0_CfVersion=this.AV8CfVersion;
      }

      public decimal executeUdp( )
      {
         this.execute(ref aP0_CfVersion);
         return AV8CfVersion ;
      }

      public void executeSubmit( ref decimal aP0_CfVersion )
      {
         pcnv530 objpcnv530;
         objpcnv530 = new pcnv530();
         objpcnv530.AV8CfVersion = aP0_CfVersion;
         objpcnv530.context.SetSubmitInitialConfig(context);
         objpcnv530.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objpcnv530);
         aP0_CfVersion=this.AV8CfVersion;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnv530)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // Dropping an existing TotpFunc first lets the CREATE that follows succeed when the table
         // is already there; any rows it held are lost.
         cmdBuffer = "  IF EXISTS (SELECT 1 FROM sys.tables WHERE name = 'TotpFunc') BEGIN DROP TABLE [TotpFunc] END;\t ";
         RGZ = new GxCommand( dsDefault.Db, cmdBuffer, dsDefault, 0, true , false, null) ;
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // TotpId is an identity column starting at 1 and rising by 1, so inserts into TotpFunc
         // leave it out; TotpFchUpd is the only nullable column.
         cmdBuffer = "  CREATE TABLE [TotpFunc] ([TotpId] INT NOT NULL IDENTITY (1,1), [TotpFunId] INT NOT NULL, [TotpKey] VARCHAR(256) NOT NULL, [TotpFchCre] DATETIME NOT NULL, [TotpFchVen] DATETIME NOT NULL, [TotpFchUpd] DATETIME NULL, PRIMARY KEY ( [TotpId] )) ";
         RGZ = new GxCommand( dsDefault.Db, cmdBuffer, dsDefault, 0, true , false, null) ;
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // Both the index and the foreign key need the table just created, so they must stay after
         // the CREATE. The unique index allows at most one TotpFunc row per TotpFunId, and the
         // foreign key requires that value to exist as a FunId in Funciona.
         cmdBuffer = "  CREATE UNIQUE NONCLUSTERED INDEX [TOTPFUNID] ON [TotpFunc] ([TotpFunId]); ";
         RGZ = new GxCommand( dsDefault.Db, cmdBuffer, dsDefault, 0, true , false, null) ;
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer = "  ALTER TABLE [TotpFunc] ADD CONSTRAINT [ITOTPFUNC1] FOREIGN KEY ( [TotpFunId] ) REFERENCES [Funciona]([FunId]); ";
         RGZ = new GxCommand( dsDefault.Db, cmdBuffer, dsDefault, 0, true , false, null) ;
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer = "  ALTER TABLE [Supervi1] ADD [SupHabNot] SMALLINT NULL; ";
         RGZ = new GxCommand( dsDefault.Db, cmdBuffer, dsDefault, 0, true , false, null) ;
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // The version is stored under table VARIOS, parameter VERGEN, index 0; ppargns updates
         // that Parametr row, or inserts it when no row matches.
         AV8CfVersion = 53m ;
         GXt_char1 = "VARIOS" ;
         GXt_char2 = "VERGEN" ;
         GXt_int3 = 0 ;
         // The GXt_ variables exist because ppargns takes every argument by reference and literals
         // cannot be passed that way. Built with this context, ppargns commits in its own cleanup
         // but leaves the connections open for this procedure.
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
         AV9CfversionPrograma = 10.64m ;
         new pactversion(context ).execute( ref  AV9CfversionPrograma) ;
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
         cmdBuffer = "" ;
         GXt_char1 = "" ;
         GXt_char2 = "" ;
         context.Gx_err = 0 ;
      }

      private short GXt_int3 ;
      private decimal AV8CfVersion ;
      private decimal AV9CfversionPrograma ;
      private string cmdBuffer ;
      private string GXt_char1 ;
      private string GXt_char2 ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER ;
      private GeneXus.Data.IGxDataStore dsMaster ;
      private GeneXus.Data.IGxDataStore dsDefault ;
      private decimal aP0_CfVersion ;
      private GxCommand RGZ ;
   }

}
