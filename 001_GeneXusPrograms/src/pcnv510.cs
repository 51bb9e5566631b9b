/*
 * Runs one database conversion step. It adds a nullable FicDocSize column to the Ficha1 table on
 * the Default data store. It then records conversion version 51 through ppargns under the keys
 * "VARIOS" and "VERGEN", and program version 10.59 through pactversion. The CfVersion argument is
 * passed by reference and holds 51 when execute returns. The constructors resolve four data
 * stores, but executePrivate uses only Default.
 */
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Db;
using GeneXus.Mail;
using GeneXus.Procedure;
using GeneXus.Resources;
using GeneXus.Security;
using GeneXus.Utils;
using GeneXus.Web.Security;
using System;
using System.Runtime.CompilerServices;
namespace GeneXus.Programs {
	public class pcnv510 : GXProcedure
	{
		public pcnv510( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			// The standalone constructor builds its own context and loads the data stores before
			// looking them up by name.
			dsTELLAVIO_SIPS = (GeneXus.Data.IGxDataStore)context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = (GeneXus.Data.IGxDataStore)context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = (GeneXus.Data.IGxDataStore)context.GetDataStore("Master");
			dsDefault = (GeneXus.Data.IGxDataStore)context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Shares the caller's context and looks up the same four data stores in it.
		/// </summary>
		public pcnv510( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = (GeneXus.Data.IGxDataStore)context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = (GeneXus.Data.IGxDataStore)context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = (GeneXus.Data.IGxDataStore)context.GetDataStore("Master");
			dsDefault = (GeneXus.Data.IGxDataStore)context.GetDataStore("Default");
		}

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
			pcnv510 objpcnv510;
			objpcnv510 = new pcnv510();
			objpcnv510.AV8CfVersion = aP0_CfVersion;
			objpcnv510.context.SetSubmitInitialConfig(context);
			objpcnv510.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objpcnv510);
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnv510)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw ;
			}
		}

		void executePrivate( )
		{
			cmdBuffer="  ALTER TABLE [Ficha1] ADD [FicDocSize] DECIMAL(10) NULL ";
			// No error handler is passed (last argument null), unlike the statements in pcnv580.
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			// The command is dropped right after it runs; RGZ holds only one statement at a time.
			RGZ.Drop();
			// The version is assigned only after the ALTER statement has run, so it is recorded
			// after the schema change.
			AV8CfVersion = 51;
			// ref parameters need assignable variables, so the literal key values are staged in
			// the GXt_ fields before the call.
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new ppargns(context ).execute(  ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
			// The m suffix keeps 10.59 a decimal, which matches the by-reference parameter of
			// pactversion.
			AV9CfversionPrograma = 10.59m;
			new pactversion(context ).execute( ref  AV9CfversionPrograma) ;
			this.cleanup();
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
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private short GXt_int3 ;
		private decimal AV8CfVersion ;
		private decimal AV9CfversionPrograma ;
		private string cmdBuffer ;
		private string GXt_char1 ;
		private string GXt_char2 ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private decimal aP0_CfVersion ;
		private GeneXus.Data.ADO.GxCommand RGZ ;
	}

}
