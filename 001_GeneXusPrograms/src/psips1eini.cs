/*
 * Loads fixed rows into two lookup tables on the Default data store. It runs four literal INSERTs
 * into SIPSRELA with ids 1 to 4, then nine into SIPSGRES with ids 1 to 9, and sends each statement
 * separately. Callers start it through execute, which runs on the calling thread, or through
 * executeSubmit, which queues the same work on the thread pool. Every insert reuses the cmdBuffer
 * and RGZ fields, and the run ends in cleanup. Running it again sends the same key values again.
 */
namespace GeneXus.Programs {
	public class psips1eini : GeneXus.Procedure.GXProcedure {
		private string cmdBuffer ;
		/// <summary>
		/// Both constructors look up these four data-store handles by name, but only dsDefault is
		/// used by the inserts below.
		/// </summary>
		private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS ;
		private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER ;
		private GeneXus.Data.IGxDataStore dsMaster ;
		private GeneXus.Data.IGxDataStore dsDefault ;
		/// <summary>
		/// Holds one command at a time: it is rebuilt for each INSERT and dropped right after that
		/// statement executes.
		/// </summary>
		private GeneXus.Data.ADO.GxCommand RGZ ;

		/// <summary>
		/// Creates and owns its context, loads the data stores into it and sets IsMain, so cleanup
		/// closes this context's connections when the run ends.
		/// </summary>
		public psips1eini()
		{
			context = new GeneXus.Application.GxContext( ) ;
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Uses a caller's context without calling LoadDataStores. Because IsMain is false, cleanup
		/// leaves that context's connections open for the caller.
		/// </summary>
		public psips1eini( GeneXus.Application.IGxContext context )
		{
			this.context = context;	
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// initialize runs first so that cmdBuffer and context.Gx_err start cleared before any
		/// insert.
		/// </summary>
		public void execute( )
		{
			initialize();
			executePrivate();
		}

		/// <summary>
		/// Work runs on a new instance whose context takes its submit settings from this one, so
		/// the queued run has its own fields. initialize is called here because the callback goes
		/// straight to executePrivate. The method returns once the work is queued, not when the
		/// inserts finish.
		/// </summary>
		public void executeSubmit( )
		{
			psips1eini objpsips1eini;
			objpsips1eini = new psips1eini();
			objpsips1eini.context.SetSubmitInitialConfig(context);
			objpsips1eini.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( GeneXus.Procedure.GXProcedure.PropagateCulture( new System.Threading.WaitCallback( executePrivateCatch ) ), objpsips1eini);
		}

		/// <summary>
		/// stateInfo is the instance queued by executeSubmit.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((psips1eini)stateInfo).executePrivate();
			}
			catch ( System.Exception e )
			{
				// The exception is written to the event log under "Design" and then rethrown
				// unchanged, so logging does not swallow it.
				GeneXus.Utils.GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		/// <summary>
		/// Statements run strictly in order, all SIPSRELA rows first and then all SIPSGRES rows.
		/// Each one is built on dsDefault, executed and dropped before the next is built. cleanup
		/// is the last step.
		/// </summary>
		void executePrivate( )
		{
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSRELA] ([SipsRelId],[SipsRelDes]) VALUES (1,'Titular') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSRELA] ([SipsRelId],[SipsRelDes]) VALUES (2,'Suplente') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSRELA] ([SipsRelId],[SipsRelDes]) VALUES (3,'Suplente fijo') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSRELA] ([SipsRelId],[SipsRelDes]) VALUES (4,'Independiente') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSGRES] ([SipsGrEId],[SipsGrEDes]) VALUES (1,'Especialidades Básicas') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSGRES] ([SipsGrEId],[SipsGrEDes]) VALUES (2,'Especialidades Médicas') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSGRES] ([SipsGrEId],[SipsGrEDes]) VALUES (3,'Especialidades Anestésico - Quirúrgicas') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSGRES] ([SipsGrEId],[SipsGrEDes]) VALUES (4,'Practicantes') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSGRES] ([SipsGrEId],[SipsGrEDes]) VALUES (5,'Lic. en Enfermería') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSGRES] ([SipsGrEId],[SipsGrEDes]) VALUES (6,'Aux. en Enfermería') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSGRES] ([SipsGrEId],[SipsGrEDes]) VALUES (7,'Profesionales no médicos') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSGRES] ([SipsGrEId],[SipsGrEDes]) VALUES (8,'Administración, servicios y oficios') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			/* Using cursor RGZ */
			cmdBuffer="  INSERT INTO [dbo].[SIPSGRES] ([SipsGrEId],[SipsGrEDes]) VALUES (9,'Prof. No de la Salud') ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* End Using cursor RGZ */
			cleanup();
		}

		/// <summary>
		/// Called at the end of executePrivate. It closes any open cursors, releases connections
		/// only for an instance that owns its context, and then calls ExitApp.
		/// </summary>
		public override void cleanup( )
		{
			CloseOpenCursors();
			// A context passed in by a caller stays open, because that caller may still use it.
			if ( IsMain )
			{
				context.CloseConnections();
			}
			ExitApp();
		}

		/// <summary>
		/// Has no body, so this call does nothing.
		/// </summary>
		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Resets the shared command text and the context error code to 0. Both execute and
		/// executeSubmit call this before executePrivate.
		/// </summary>
		public override void initialize( )
		{
			cmdBuffer = "";
			context.Gx_err = 0;
		}

	}

}
