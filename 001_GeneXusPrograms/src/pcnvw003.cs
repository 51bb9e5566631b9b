/*
 * Creates the Progreso table on the Default data store, then records a web version value of 3
 * through ppargns under the keys VARIOS and VERGENWEB. A caller either runs it in place with
 * execute, which copies the version in and back out, or queues a fresh instance on the thread pool
 * with executeSubmit. Both paths call initialize before executePrivate, which ends with cleanup.
 */
using GeneXus.Application;
using GeneXus.Cryptography;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Data.NTier.Reports;
using GeneXus.Data.Rest;
using GeneXus.Http;
using GeneXus.Http.Client;
using GeneXus.Http.Server;
using GeneXus.Messaging;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Programs;
using GeneXus.Reorg;
using GeneXus.Resources;
using GeneXus.Security;
using GeneXus.Services;
using GeneXus.Utils;
using GeneXus.WebControls;
using GeneXus.WebSecurity;
using GeneXus.WebServices;
using GeneXus.Xml;
using System;
using System.Threading;

namespace GeneXus.Programs {
	public class pcnvw003 : GXProcedure {
		/// <summary>
		/// Standalone constructor: it builds its own context and loads its data stores, so IsMain
		/// is true and cleanup later closes those connections.
		/// </summary>
		public pcnvw003( )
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
		/// Constructor for running inside a caller's context; IsMain is false, so cleanup leaves
		/// the shared connections open for the caller.
		/// </summary>
		public pcnvw003( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( ref decimal aP0_VersionWEB )
		{
			this.AV8VersionWEB = aP0_VersionWEB;
			initialize();
			executePrivate();
			aP0_VersionWEB=this.AV8VersionWEB;
		}

		public decimal executeUdp( )
		{
			// Passes the aP0_VersionWEB field rather than a caller value; the input does not
			// matter, because executePrivate overwrites the version with 3 before it is returned.
			execute(ref aP0_VersionWEB);
			return AV8VersionWEB ;
		}

		public void executeSubmit( ref decimal aP0_VersionWEB )
		{
			pcnvw003 objpcnvw003;
			objpcnvw003 = new pcnvw003();
			objpcnvw003.AV8VersionWEB = aP0_VersionWEB;
			objpcnvw003.context.SetSubmitInitialConfig(context);
			objpcnvw003.initialize();
			// The worker instance runs on a thread-pool thread with its own context, so the value
			// copied back on the next line is this instance's AV8VersionWEB, not anything the
			// worker computes.
			ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnvw003);
			aP0_VersionWEB=this.AV8VersionWEB;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnvw003)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			cmdBuffer = "  CREATE TABLE [Progreso] ( [PrgId]  INT NOT NULL,[PrgProceso] CHAR(20) NOT NULL,[PrgEstado]  SMALLINT NOT NULL,[PrgModific] DATETIME NOT NULL,[PrgMsg] CHAR(200) NOT NULL,[PrgCancela] BIT NOT NULL,[PrgRetorno] SMALLINT NOT NULL,[PrgSalida]  CHAR(1000) NOT NULL,PRIMARY KEY ( [PrgId] )) " ;
			// The DDL runs as a one-off command against the Default data store's database, and the
			// command object is dropped right after it executes.
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* Update VersionWEB */
			AV8VersionWEB = 3 ;
			GXt_char1 = "VARIOS" ;
			GXt_char2 = "VERGENWEB" ;
			GXt_int3 = 0 ;
			// Hands the fixed keys, index 0 and the version 3 to ppargns by reference; what gets
			// stored is decided there.
			new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8VersionWEB) ;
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
		private decimal AV8VersionWEB ;
		private string cmdBuffer ;
		private string GXt_char1 ;
		private string GXt_char2 ;
		private decimal aP0_VersionWEB ;
		private IGxDataStore dsTELLAVIO_SIPS;
		private IGxDataStore dsTELLAVIO_MASTER;
		private IGxDataStore dsMaster;
		private IGxDataStore dsDefault;
		private GxCommand RGZ ;
	}

}
