/*
 * Runs a one-off database conversion on the Default data store and then records which conversion
 * and program level are installed. executePrivate adds a nullable SMALLINT column ExpXCorrel to
 * Concept. It then writes version 49 through ppargns under the keys VARIOS and VERGEN, and stores
 * program version 10.58 through pactversion. execute copies the ref version in, runs everything on
 * the current thread and copies it back out. executeSubmit runs a fresh instance on the thread
 * pool instead.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Resources;
using GeneXus.Procedure;
using GeneXus.XML;
using System.Xml.Serialization;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs {
	public class pcnv490 : GXProcedure {
		public pcnv490( )
		{
			context = new GxContext(  );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = (IGxDataStore)(this.context.GetDataStore("TELLAVIO_SIPS"));
			dsTELLAVIO_MASTER = (IGxDataStore)(this.context.GetDataStore("TELLAVIO_MASTER"));
			dsMaster = (IGxDataStore)(this.context.GetDataStore("Master"));
			dsDefault = (IGxDataStore)(this.context.GetDataStore("Default"));
			// Only an instance built this way closes the context's connections in cleanup; an
			// instance built with a caller's context leaves them open for that caller.
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcnv490( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = (IGxDataStore)(context.GetDataStore("TELLAVIO_SIPS"));
			dsTELLAVIO_MASTER = (IGxDataStore)(context.GetDataStore("TELLAVIO_MASTER"));
			dsMaster = (IGxDataStore)(context.GetDataStore("Master"));
			dsDefault = (IGxDataStore)(context.GetDataStore("Default"));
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
			// Passes the aP0_CfVersion field, which nothing here assigns, so the run starts from
			// its default of 0; the result is read back from AV8CfVersion.
			execute(ref aP0_CfVersion);
			return AV8CfVersion ;
		}

		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pcnv490 objpcnv490;
			objpcnv490 = new pcnv490();
			objpcnv490.AV8CfVersion = aP0_CfVersion;
			objpcnv490.context.SetSubmitInitialConfig(context);
			objpcnv490.initialize();
			// The queued instance gets its own new context, seeded from this one, and does all the
			// work; this call returns without waiting for it.
			ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),(Object)(objpcnv490));
			// This copies this instance's own field back, not the queued instance's, so the caller
			// does not receive the 49 written by the background run.
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnv490)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// Background failures are written to the event log under "Design" before they are
				// rethrown on the pool thread.
				GXUtil.SaveToEventLog("Design", e);
				throw ;
			}
		}

		void executePrivate( )
		{
			cmdBuffer="  ALTER TABLE [Concept] ADD [ExpXCorrel] SMALLINT    NULL ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			// No error handler is passed to this command (null argument), so any error is governed
			// only by this mask, which includes the object-exists flag.
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// Set after the DDL step, so the stored version reflects a conversion that has already
			// been attempted.
			AV8CfVersion = 49;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new GeneXus.Programs.ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
			AV10CfversionPrograma = 10.58m;
			new GeneXus.Programs.pactversion(context ).execute( ref  AV10CfversionPrograma) ;
			// cleanup runs inside executePrivate, so by the time execute copies the version back,
			// the cursors are closed and ExitApp has already been called.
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

		private short GXt_int3 ;
		private decimal AV8CfVersion ;
		private decimal AV10CfversionPrograma ;
		private string cmdBuffer ;
		private string GXt_char1 ;
		private string GXt_char2 ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private decimal aP0_CfVersion ;
		private GxCommand RGZ ;
	}

}
