/*
 * Three procedures each run one job against the database. paddgrupos reads a semicolon-separated
 * text file from the application path, skips its first line and sends each remaining line's code
 * and description to a data store cursor, then commits in cleanup. pcnvplanlicencia runs a fixed,
 * ordered series of SQL statements one command at a time, and pcnvsi10 sends a single script
 * through an SdtA_VariosSQL object using values from the global settings. In all three, execute
 * calls initialize before executePrivate, and executePrivate ends by calling cleanup.
 * executeSubmit runs a fresh, initialized instance on the thread pool instead.
 */
namespace GeneXus.Programs {
	using System;
	using System.Threading;
	using GeneXus.Application;
	using GeneXus.Data;
	using GeneXus.Data.ADO;
	using GeneXus.Data.NTier;
	using GeneXus.Procedure;
	using GeneXus.Utils;
	public class paddgrupos : GXProcedure
	{
		/// <summary>
		/// Creates its own context and loads the data stores, and sets IsMain so that cleanup
		/// closes the connections when the run ends.
		/// </summary>
		public paddgrupos( )
		{
			context = new GxContext() ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Reuses the caller's context, and IsMain stays false so cleanup leaves the caller's
		/// connections open.
		/// </summary>
		public paddgrupos( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// initialize has to run first, because it creates the file object, the line collection and
		/// pr_default, which executePrivate uses.
		/// </summary>
		public void execute( )
		{
			initialize();
			executePrivate();
		}

		/// <summary>
		/// Copies this context's settings into a new instance and initializes it here, then queues
		/// that instance's executePrivate on the thread pool; the call returns without waiting for
		/// the run to finish.
		/// </summary>
		public void executeSubmit( )
		{
			paddgrupos objpaddgrupos;
			objpaddgrupos = new paddgrupos();
			objpaddgrupos.context.SetSubmitInitialConfig(context);
			objpaddgrupos.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )), objpaddgrupos);
		}

		/// <summary>
		/// Writes any exception to the event log under "Design" and then rethrows it.
		/// </summary>
		void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((paddgrupos)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			AV16primeraLinea = true;
			GXt_char1 = "";
			new getpathapplication(context ).execute( out  GXt_char1) ;
			// The file name is appended with no separator, so the path returned by
			// getpathapplication must already end with one.
			AV18file.Source = GXt_char1+"GruposPTU.txt";
			AV17lineas = AV18file.ReadAllLines("Windows-1252");
			AV21GXV1 = 1;
			while ( AV21GXV1 <= AV17lineas.Count )
			{
				AV9Linea = AV17lineas.GetString(AV21GXV1);
				if ( AV16primeraLinea )
				{
					AV16primeraLinea = false;
				}
				else
				{
					// The pointer starts at 1 for every line and is passed by ref. The second
					// campotxt call therefore starts where the first one left off, and reads the
					// next ";"-delimited field.
					AV11Puntero = 1;
					GXt_int2 = AV11Puntero;
					new campotxt(context ).execute( AV9Linea, ref  GXt_int2, ";", ".", out  AV8auxCar, out  AV14Tipo) ;
					// Convert.ToInt16 throws an OverflowException if the returned pointer goes
					// past the short range.
					AV11Puntero = Convert.ToInt16(GXt_int2);
					// Converts the first field with "." as the decimal separator. The cast to
					// short drops any fraction, so "12.7" is stored as 12.
					AV13GrupoCod = (short)(NumberUtil.Val( AV8auxCar, "."));
					GXt_int2 = AV11Puntero;
					new campotxt(context ).execute( AV9Linea, ref  GXt_int2, ";", ".", out  AV8auxCar, out  AV14Tipo) ;
					AV11Puntero = Convert.ToInt16(GXt_int2);
					// Trims the second field and keeps at most its first 80 characters, so a
					// 100-character description loses its last 20.
					AV15GrupoDsc = StringUtil.Substring( StringUtil.Trim( AV8auxCar), 1, 80);
					A1457GrupoCod = AV13GrupoCod;
					A1472GrupoDsc = AV15GrupoDsc;
					// Runs statement 0 of paddgrupos__default with the group code and description
					// as parameters, then closes it before its status is read.
					pr_default.execute(0, new Object[] {A1457GrupoCod, A1472GrupoDsc});
					pr_default.close(0);
					// Flags GrupoTra as updated in the smart cache. This runs whether or not the
					// statement succeeded.
					dsDefault.SmartCacheProvider.SetUpdated("GrupoTra");
					// A status of 1 sets Gx_err to 1 and loads the GXM_noupdate message. Either
					// way the loop goes on to the next line, so Gx_err only reflects the last line
					// processed.
					if ( (pr_default.getStatus(0) == 1) )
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
				AV21GXV1 = (int)(AV21GXV1+1);
			}
			// Every row is committed together in cleanup, after the whole file has been read.
			cleanup();
		}

		public override void cleanup( )
		{
			// The commit comes before the cursors and connections are closed, and ExitApp ends the
			// procedure last.
			context.CommitDataStores("paddgrupos", pr_default);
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
			// Roots the file object at the physical path; its Source is set later, in
			// executePrivate.
			AV18file = new GxFile(context.GetPhysicalPath());
			GXt_char1 = "";
			AV17lineas = new GxSimpleCollection<string>();
			AV9Linea = "";
			AV8auxCar = "";
			AV14Tipo = "";
			AV15GrupoDsc = "";
			A1472GrupoDsc = "";
			Gx_emsg = "";
			// Binds paddgrupos__default to the context with an empty parameter set for its single
			// cursor.
			pr_default = new DataStoreProvider(context, new paddgrupos__default(),
				new Object[][] {
				new Object[] {
				}
			}
			);
			context.Gx_err = 0;
		}

		private short AV11Puntero ;
		private short AV13GrupoCod ;
		private short A1457GrupoCod ;
		private int AV21GXV1 ;
		private int GXt_int2 ;
		private int GX_INS218 ;
		private string GXt_char1 ;
		private string AV9Linea ;
		private string AV8auxCar ;
		private string AV14Tipo ;
		private string AV15GrupoDsc ;
		private string A1472GrupoDsc ;
		private string Gx_emsg ;
		private bool AV16primeraLinea ;
		private IGxDataStore dsTELLAVIO_SIPS;
		private IGxDataStore dsTELLAVIO_MASTER;
		private IGxDataStore dsMaster;
		private IGxDataStore dsDefault;
		private IDataStoreProvider pr_default;
		private GxSimpleCollection<string> AV17lineas ;
		private GxFile AV18file ;
	}

	/// <summary>
	/// Creates the TipoLice and PlanLice tables, fills TipoLice with three rows, adds indexes and
	/// foreign keys, and adds a CalFer column.
	/// </summary>
	public class pcnvplanlicencia : GXProcedure
	{
		public pcnvplanlicencia( )
		{
			context = new GxContext() ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcnvplanlicencia( IGxContext context )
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

		public void executeSubmit( )
		{
			pcnvplanlicencia objpcnvplanlicencia;
			objpcnvplanlicencia = new pcnvplanlicencia();
			objpcnvplanlicencia.context.SetSubmitInitialConfig(context);
			objpcnvplanlicencia.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )), objpcnvplanlicencia);
		}

		void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcnvplanlicencia)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw;
			}
		}

		/// <summary>
		/// The order matters. The inserts need TipoLice, the indexes and keys need PlanLice, the
		/// key on TLicId needs TipoLice's primary key, and the update needs the new CalFer column.
		/// </summary>
		void executePrivate( )
		{
			AV11sql = "CREATE TABLE [TipoLice] ( [TLicId]     CHAR(8)    NOT NULL, [TLicDes]    CHAR(30)    NULL, [TLicTipo]   CHAR(2)    NULL, [TLicFecFin] CHAR(2)    NULL, [TLicCantMa] SMALLINT    NULL, [TLicPermFu] CHAR(1)    NULL, [TLicPermSu] CHAR(1)    NULL, [TLicReqAce] CHAR(1)    NULL, [TLicFracci] CHAR(1)    NULL, [TLicAbrevi] CHAR(2)    NULL, PRIMARY KEY ( [TLicId] ))";
			// Each statement is prefixed with a space, placed in a new command on the default data
			// store, executed and then dropped, and the same pattern repeats for every step.
			cmdBuffer=" "+AV11sql;
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// Only three TipoLice rows are seeded: ANUAL, ESTUDIO and CERTIFIC. Each id fits the
			// CHAR(8) key.
			AV11sql = "INSERT INTO TipoLice(TLicId,TLicDes,TLicTipo,TLicFecFin,TLicCantMa,TLicPermFu,TLicPermSu,TLicReqAce,TLicFracci,TLicAbrevi) VALUES('ANUAL','Anual','LA','LA',0,'M','M','N','N','A')";
			cmdBuffer=" "+AV11sql;
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			AV11sql = "INSERT INTO TipoLice(TLicId,TLicDes,TLicTipo,TLicFecFin,TLicCantMa,TLicPermFu,TLicPermSu,TLicReqAce,TLicFracci,TLicAbrevi) VALUES('ESTUDIO','Estudio','N','LA',9,'M','M','N','N','E')";
			cmdBuffer=" "+AV11sql;
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			AV11sql = "INSERT INTO TipoLice(TLicId,TLicDes,TLicTipo,TLicFecFin,TLicCantMa,TLicPermFu,TLicPermSu,TLicReqAce,TLicFracci,TLicAbrevi) VALUES('CERTIFIC','Certif.','N','DC',0,'C','M','N','N','C')";
			cmdBuffer=" "+AV11sql;
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// PLiCorrel is an identity that starts at 1 and increases by 1, so inserted rows get
			// 1, 2, 3 and so on without the caller supplying a value.
			AV11sql = "CREATE TABLE [PlanLice] ( [PLiCorrel]  DECIMAL(10)    NOT NULL    IDENTITY ( 1 , 1 ), [FunId]      INT    NULL, [FunAL]      SMALLINT    NULL, [TLicId]     CHAR(8)    NULL, [PLiDias]    INT    NULL, [PLiFecInic] DATETIME    NULL, [PLiFecFin]  DATETIME    NULL, [PLiFecRein] DATETIME    NULL, [PLiEstado]  CHAR(2)    NULL, [PLiAceptad] CHAR(1)    NULL, [PLiObsFun]  CHAR(500)    NULL, [PLiObsSupe] CHAR(500)    NULL, PRIMARY KEY ( [PLiCorrel] ))";
			cmdBuffer=" "+AV11sql;
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cmdBuffer="  CREATE NONCLUSTERED INDEX [IPLANLICENCIA1] ON [PlanLice] ([TLicId]) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cmdBuffer="  CREATE NONCLUSTERED INDEX [IPLANLICENCIA2] ON [PlanLice] ([FunId],[FunAL]) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// Funciona and CargosFu are not created here, so they must already exist with the
			// referenced key columns for these constraints to be added.
			cmdBuffer="  ALTER TABLE [PlanLice] ADD CONSTRAINT [GX_007A0010] FOREIGN KEY ([FunId]) REFERENCES [Funciona]([FunId]) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cmdBuffer="  ALTER TABLE [PlanLice] ADD CONSTRAINT [IPLANLICENCIA2] FOREIGN KEY ([FunId],[FunAL]) REFERENCES [CargosFu]([FunId],[FunAL]) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cmdBuffer="  ALTER TABLE [PlanLice] ADD CONSTRAINT [IPLANLICENCIA1] FOREIGN KEY ([TLicId]) REFERENCES [TipoLice]([TLicId]) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// The new column is nullable, so adding it succeeds on a table that already has rows;
			// the next statement then sets it to 'N' on every existing row.
			cmdBuffer="  ALTER TABLE [CalFer] ADD [CalFerSemI] CHAR(1)    NULL ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cmdBuffer="  update [CalFer] set [CalFerSemI] = 'N' ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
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
			AV11sql = "";
			cmdBuffer = "";
			context.Gx_err = 0;
		}

		private string AV11sql ;
		private string cmdBuffer ;
		private IGxDataStore dsTELLAVIO_SIPS;
		private IGxDataStore dsTELLAVIO_MASTER;
		private IGxDataStore dsMaster;
		private IGxDataStore dsDefault;
		private GeneXus.Data.ADO.GxCommand RGZ ;
	}

	/// <summary>
	/// Fetches no data stores; its only database work goes through SdtA_VariosSQL using values read
	/// from the global settings.
	/// </summary>
	public class pcnvsi10 : GXProcedure
	{
		public pcnvsi10( )
		{
			context = new GxContext() ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcnvsi10( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( )
		{
			initialize();
			executePrivate();
		}

		public void executeSubmit( )
		{
			pcnvsi10 objpcnvsi10;
			objpcnvsi10 = new pcnvsi10();
			objpcnvsi10.context.SetSubmitInitialConfig(context);
			objpcnvsi10.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )), objpcnvsi10);
		}

		void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcnvsi10)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Loads the global settings. The user and password values are each passed through
			// pdecryp64 before they are used.
			new getglobal(context ).execute( out  AV14SDTGlobal) ;
			GXt_char1 = AV9usuarioBD;
			new pdecryp64(context ).execute( AV14SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
			AV9usuarioBD = GXt_char1;
			GXt_char1 = AV10contraseniaBD;
			new pdecryp64(context ).execute( AV14SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
			AV10contraseniaBD = GXt_char1;
			AV11base = AV14SDTGlobal.gxTpr_Base;
			AV12servidor = AV14SDTGlobal.gxTpr_Servidor;
			// Right-trims the database name, treats null as empty, and doubles any "]" so the name
			// stays inside the bracketed identifier; "my]db" becomes "[my]]db]".
			AV15SQL = "USE ["+StringUtil.RTrim( AV14SDTGlobal.gxTpr_Base ?? "").Replace("]", "]]")+"]";
			// The statements are joined with newlines into one batch, so the USE at the top sets
			// the database for the ALTER and CREATE INDEX that follow.
			AV15SQL = AV15SQL+StringUtil.NewLine( )+"ALTER TABLE [CONCEP6] ADD [ConExpValo] char(200) null , [ConexpFunA] smallint null ";
			// The index is on the ConexpFunA column that the preceding ALTER adds, so it must
			// follow that statement in the script.
			AV15SQL = AV15SQL+StringUtil.NewLine( )+"CREATE NONCLUSTERED INDEX [ICONCE28] ON [CONCEP6] ([ConexpFunA]) ";
			GXt_int2 = AV17retN;
			// Passes the user, password, server and script to execsql, which returns a numeric
			// result and a message through out parameters.
			AV16A_VariosSQL.execsql(AV9usuarioBD, AV10contraseniaBD, AV12servidor, AV15SQL, out  GXt_int2, out  AV18retMsg) ;
			AV17retN = Convert.ToInt16(GXt_int2);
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

		/// <summary>
		/// Creates the settings and SQL helper objects and empties the strings before
		/// executePrivate fills them.
		/// </summary>
		public override void initialize( )
		{
			AV14SDTGlobal = new SdtsdtGlobal(context);
			AV9usuarioBD = "";
			AV10contraseniaBD = "";
			GXt_char1 = "";
			AV11base = "";
			AV12servidor = "";
			AV15SQL = "";
			AV16A_VariosSQL = new SdtA_VariosSQL(context);
			AV18retMsg = "";
			context.Gx_err = 0;
		}

		private short AV17retN ;
		private int GXt_int2 ;
		private string AV9usuarioBD ;
		private string AV10contraseniaBD ;
		private string GXt_char1 ;
		private string AV11base ;
		private string AV12servidor ;
		private string AV15SQL ;
		private string AV18retMsg ;
		private SdtsdtGlobal AV14SDTGlobal ;
		private SdtA_VariosSQL AV16A_VariosSQL ;
	}

}
