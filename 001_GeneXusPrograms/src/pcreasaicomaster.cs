/*
 * Prepares the master database by copying the creation script from the application folder into the
 * temp folder, filling in the configured data folder, running the copy and then writing to the new
 * database. Each step can stop the run early with retorno 1, and every return path calls cleanup
 * first. The shared GxFile field first points at the source script and later at the temp copy, so
 * the read, rewrite and delete act only on the copy. initialize must run before executePrivate
 * because it creates the file object, the SDTs and the data store providers.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Programs;
using GeneXus.Application;
using GeneXus.Metadata;
namespace GeneXus.Programs {
	/// <summary>
	/// Builds the TELLAVIO_MASTER database from CreaTellavioMaster.sql in the application path, loads the
	/// company list and inserts one row into R. Output retorno is 0 on success and 1 on any
	/// failure, with a message added to GX_msglist.
	/// </summary>
	public class pcreasaicomaster : GXProcedure {
		public pcreasaicomaster( )
		{
			// This constructor builds its own context and loads the data stores, so IsMain is true
			// and cleanup later closes the connections it opened.
			context = new GxContext();
			DataStoreUtil.LoadDataStores(context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcreasaicomaster( IGxContext context )
		{
			// Reuses the caller's context and its connections, so IsMain is false and cleanup
			// leaves those connections open.
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( out short aP0_retorno )
		{
			this.AV16retorno = 0 ;
			initialize();
			executePrivate();
			aP0_retorno=this.AV16retorno;
		}

		public short executeUdp( )
		{
			// The private field aP0_retorno only receives the out value; the result is returned
			// from AV16retorno.
			execute(out aP0_retorno);
			return AV16retorno ;
		}

		public void executeSubmit( out short aP0_retorno )
		{
			pcreasaicomaster objpcreasaicomaster;
			// The queued run uses a fresh instance with its own context, configured from this one
			// through SetSubmitInitialConfig.
			objpcreasaicomaster = new pcreasaicomaster();
			objpcreasaicomaster.AV16retorno = 0 ;
			objpcreasaicomaster.context.SetSubmitInitialConfig(context);
			objpcreasaicomaster.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objpcreasaicomaster);
			// This copies this instance's retorno, which is still 0 at this point, so the caller
			// never sees the result of the queued run.
			aP0_retorno=this.AV16retorno;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcreasaicomaster)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// The exception is logged and then rethrown on the thread pool thread.
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			new getglobal(context ).execute( out  AV13SdtGlobal) ;
			AV16retorno = 0 ;
			GXt_char1 = AV14archScript ;
			new getpathapplication(context ).execute( out  GXt_char1) ;
			// No separator is added here, so the application path must already end with one;
			// trailing blanks are trimmed first.
			AV14archScript = StringUtil.RTrim( GXt_char1) + "CreaTellavioMaster.sql" ;
			AV18file.Source = AV14archScript;
			if ( ! ( AV18file.Exists() ) )
			{
				GX_msglist.addItem("No puede crear la base de datos \"TELLAVIO_MASTER\" porque falta el archivo \""+AV14archScript+"\"");
				AV16retorno = 1 ;
				cleanup();
				if (true) return;
			}
			// gettemp is called again below to build the copy's path, so the copy goes into the
			// same folder passed to dir. When the first call does not return 1, dir is called a
			// second time with 2.
			new dir(context ).execute(  1,  new gettemp(context).executeUdp( ), out  AV20retN) ;
			if ( ! ( AV20retN == 1 ) )
			{
				new dir(context ).execute(  2,  new gettemp(context).executeUdp( ), out  AV20retN) ;
			}
			GXt_char1 = AV17archTemp ;
			new gettemp(context ).execute( out  GXt_char1) ;
			// A backslash is added between the temp folder and the file name, so a temp path of
			// "C:\Temp  " gives "C:\Temp\CreaTellavioMaster.sql".
			AV17archTemp = StringUtil.RTrim( GXt_char1) + "\\CreaTellavioMaster.sql" ;
			AV18file.Copy(AV17archTemp);
			if ( AV18file.ErrCode != 0 )
			{
				GX_msglist.addItem("No se puede copiar el archivo a \""+AV17archTemp+"\"");
				AV16retorno = 1 ;
				cleanup();
				if (true) return;
			}
			// Only a blank folder value stops the run; the status that leegenteini writes into
			// AV20retN is not checked.
			new leegenteini(context ).execute(  "carpetadat", out  AV19carpetaDatos, out  AV20retN) ;
			if ( String.IsNullOrEmpty(StringUtil.RTrim( AV19carpetaDatos)) )
			{
				GX_msglist.addItem("Falta indicar la carpeta de datos en las Preferencias del mantenimiento de empresas");
				AV16retorno = 1 ;
				cleanup();
				if (true) return;
			}
			AV18file.Source = AV17archTemp;
			// Only the temp copy is rewritten, so the script in the application folder keeps its
			// placeholder and a later run can substitute a different folder. Reading and writing
			// both use Windows-1252.
			AV21lineas = AV18file.ReadAllText("Windows-1252");
			// Every occurrence of the placeholder is replaced, not just the first.
			AV21lineas = StringUtil.StringReplace( AV21lineas, "%carpetaDatos%", AV19carpetaDatos);
			AV18file.WriteAllText(AV21lineas,"Windows-1252");
			// A status of 0 is the only one treated as success; any other value sets retorno to 1.
			new pejecutascript(context ).execute(  "master",  AV17archTemp,  "N",  "", out  AV20retN) ;
			if ( AV20retN == 0 )
			{
				// The database user and password are stored encoded in the global SDT and are
				// decoded before the call; the server name is passed as it is.
				AV15A_VariosEmpresa.cargaempresasentablae(new pdecryp64(context).executeUdp( AV13SdtGlobal.gxTpr_Usuariobd), new pdecryp64(context).executeUdp( AV13SdtGlobal.gxTpr_Contraseniabd), AV13SdtGlobal.gxTpr_Servidor, ref  AV8ret, ref  AV22retMsg) ;
				if ( AV8ret != 0 )
				{
					AV16retorno = 1 ;
					GX_msglist.addItem("Error al cargar la lista de empresas: "+AV22retMsg);
					cleanup();
					if (true) return;
				}
				// The row goes through the Default data store by three-part name, so that store's
				// connection must be able to reach TELLAVIO_MASTER. The string values are inserted
				// verbatim.
				cmdBuffer = "  INSERT INTO TELLAVIO_MASTER..R (RClave,RData) VALUES ('AkDInEPMCHAolskmfosd==','SjdDCKsdhCPSnFiJKe89Dnv9mIF3d3Oi+Eg5xcncSIW6JHYWXlT59dU3d9KGOoYd') " ;
				RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
				// The mask sets which database errors the command tolerates instead of raising
				// them.
				RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
				RGZ.ExecuteStmt() ;
				RGZ.Drop();
				// The insert is committed only after the command has been dropped.
				context.CommitDataStores("pcreasaicomaster",pr_default);
			}
			else
			{
				// On this path no message is added to GX_msglist; the script runner's status is
				// the only sign of failure.
				AV16retorno = 1 ;
			}
			// At this point the file points at the temp copy, so this deletes the copy only. The
			// early returns above skip this step.
			AV18file.Delete();
			cleanup();
		}

		public override void cleanup( )
		{
			// CloseOpenCursors has no body, because this procedure opens no cursors.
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
			AV13SdtGlobal = new SdtsdtGlobal(context);
			AV14archScript = "" ;
			// The file object is rooted at the context's physical path; executePrivate then sets
			// its Source to full paths.
			AV18file = new GxFile( context.GetPhysicalPath());
			AV17archTemp = "" ;
			GXt_char1 = "" ;
			AV19carpetaDatos = "" ;
			AV21lineas = "" ;
			AV15A_VariosEmpresa = new SdtA_VariosEmpresa(context);
			AV22retMsg = "" ;
			cmdBuffer = "" ;
			// Each provider gets a helper whose cursor list is empty; pr_default is the one used
			// for the commit.
			pr_tellavio_sips = new DataStoreProvider(context, new pcreasaicomaster__tellavio_sips(), new Object[][] {});
			pr_tellavio_master = new DataStoreProvider(context, new pcreasaicomaster__tellavio_master(), new Object[][] {});
			pr_master = new DataStoreProvider(context, new pcreasaicomaster__master(), new Object[][] {});
			pr_default = new DataStoreProvider(context, new pcreasaicomaster__default(), new Object[][] {});
			context.Gx_err = 0 ;
		}

		private short AV16retorno ;
		short AV20retN ;
		private int AV8ret ;
		string AV14archScript ;
		string AV17archTemp ;
		string GXt_char1 ;
		string AV19carpetaDatos ;
		string AV21lineas ;
		string AV22retMsg ;
		string cmdBuffer ;
		IGxDataStore dsTELLAVIO_SIPS ;
		IGxDataStore dsTELLAVIO_MASTER ;
		IGxDataStore dsMaster ;
		IGxDataStore dsDefault ;
		GxCommand RGZ ;
		IDataStoreProvider pr_default ;
		/// <summary>
		/// This field is used only as the out target in executeUdp.
		/// </summary>
		private short aP0_retorno ;
		IDataStoreProvider pr_tellavio_sips ;
		IDataStoreProvider pr_tellavio_master ;
		IDataStoreProvider pr_master ;
		GxFile AV18file ;
		SdtA_VariosEmpresa AV15A_VariosEmpresa ;
		SdtsdtGlobal AV13SdtGlobal ;
	}

	/// <summary>
	/// This helper and the three after it define no cursors and differ only in the data store name
	/// they report.
	/// </summary>
	public class pcreasaicomaster__tellavio_sips : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {  };
		}

		/// <summary>
		/// The static def array is shared by every instance and is built only on the first call,
		/// while it is still null.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 def = new CursorDef[] {
				};
			}
		}

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
		}

		public override string getDataStoreName( )
		{
			return "TELLAVIO_SIPS";
		}

		void IDataStoreHelper.setParameters( int a, IFieldSetter b, object[] c )
                        => base.setParameters(a, b, c);
	}

	public class pcreasaicomaster__tellavio_master : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {  };
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 def = new CursorDef[] {
				};
			}
		}

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
		}

		public override string getDataStoreName( )
		{
			return "TELLAVIO_MASTER";
		}

		void IDataStoreHelper.setParameters( int a, IFieldSetter b, object[] c )
                        => base.setParameters(a, b, c);
	}

	public class pcreasaicomaster__master : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {  };
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 def = new CursorDef[] {
				};
			}
		}

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
		}

		public override string getDataStoreName( )
		{
			return "MASTER";
		}

		void IDataStoreHelper.setParameters( int a, IFieldSetter b, object[] c )
                        => base.setParameters(a, b, c);
	}

	public class pcreasaicomaster__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {  };
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 def = new CursorDef[] {
				};
			}
		}

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
		}

		void IDataStoreHelper.setParameters( int a, IFieldSetter b, object[] c )
                        => base.setParameters(a, b, c);
	}

}
