/*
 * Three procedures share one shape: a constructor picks or creates a context, execute copies the
 * arguments into fields, initialize prepares state, executePrivate does the work and calls
 * cleanup, and the fields are copied back to the arguments. plgversips reads one integer from
 * SipsVersion for a (SipsId, SipsClave) pair, or writes it by trying an UPDATE and falling back to
 * an INSERT. Its helper class plgversips__tellavio_sips supplies the three SQL cursors, indexed 0
 * to 2. pcreasipssaico fills %carpetaDatos% in a SQL script, runs the script on Master and then
 * tests a connection. pmanuclave turns a type, an application id and a number into a string passed
 * through pencryp64, and back again through pdecryp64.
 */
using System;
using System.Data;
using System.Threading;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Reorg;
using GeneXus.Utils;
namespace GeneXus.Programs {
	/// <summary>
	/// Reads or upserts a single integer in SipsVersion, keyed by (SipsId, SipsClave), inside the
	/// TELLAVIO_SIPS database.
	/// </summary>
	public class plgversips : GXProcedure
	{
		/// <summary>
		/// Standalone use: builds its own context and data stores and sets IsMain, so cleanup also
		/// closes the connections.
		/// </summary>
		public plgversips( )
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
		/// Nested use: shares the caller's context and its open data stores, and IsMain is false,
		/// so cleanup leaves the caller's connections open.
		/// </summary>
		public plgversips( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// All seven parameters are ref. executePrivate changes only SipsValor, and only when
		/// Opcion is 1 and a matching row exists, so the other arguments come back as they went in.
		/// </summary>
		public void execute( ref string aP0_usuarioBD ,
							 ref string aP1_contraseniaBD ,
							 ref string aP2_servidor ,
							 ref short aP3_Opcion ,
							 ref short aP4_SipsId ,
							 ref string aP5_SipsClave ,
							 ref int aP6_SipsValor )
		{
			this.AV19usuarioBD = aP0_usuarioBD;
			this.AV12contraseniaBD = aP1_contraseniaBD;
			this.AV15servidor = aP2_servidor;
			this.AV13Opcion = aP3_Opcion;
			this.AV17SipsId = aP4_SipsId;
			this.AV16SipsClave = aP5_SipsClave;
			this.AV18SipsValor = aP6_SipsValor;
			initialize();
			executePrivate();
			aP0_usuarioBD=this.AV19usuarioBD;
			aP1_contraseniaBD=this.AV12contraseniaBD;
			aP2_servidor=this.AV15servidor;
			aP3_Opcion=this.AV13Opcion;
			aP4_SipsId=this.AV17SipsId;
			aP5_SipsClave=this.AV16SipsClave;
			aP6_SipsValor=this.AV18SipsValor;
		}

		/// <summary>
		/// Same run as execute, but the SipsValor result is given as the return value and not
		/// through a seventh parameter.
		/// </summary>
		public int executeUdp( ref string aP0_usuarioBD ,
							   ref string aP1_contraseniaBD ,
							   ref string aP2_servidor ,
							   ref short aP3_Opcion ,
							   ref short aP4_SipsId ,
							   ref string aP5_SipsClave )
		{
			this.AV19usuarioBD = aP0_usuarioBD;
			this.AV12contraseniaBD = aP1_contraseniaBD;
			this.AV15servidor = aP2_servidor;
			this.AV13Opcion = aP3_Opcion;
			this.AV17SipsId = aP4_SipsId;
			this.AV16SipsClave = aP5_SipsClave;
			this.AV18SipsValor = aP6_SipsValor;
			initialize();
			executePrivate();
			aP0_usuarioBD=this.AV19usuarioBD;
			aP1_contraseniaBD=this.AV12contraseniaBD;
			aP2_servidor=this.AV15servidor;
			aP3_Opcion=this.AV13Opcion;
			aP4_SipsId=this.AV17SipsId;
			aP5_SipsClave=this.AV16SipsClave;
			aP6_SipsValor=this.AV18SipsValor;
			return AV18SipsValor ;
		}

		/// <summary>
		/// Runs a new instance on a thread-pool thread and returns at once. The ref arguments
		/// receive this instance's fields, not the result of the background run.
		/// </summary>
		public void executeSubmit( ref string aP0_usuarioBD ,
								   ref string aP1_contraseniaBD ,
								   ref string aP2_servidor ,
								   ref short aP3_Opcion ,
								   ref short aP4_SipsId ,
								   ref string aP5_SipsClave ,
								   ref int aP6_SipsValor )
		{
			plgversips objplgversips;
			objplgversips = new plgversips();
			objplgversips.AV19usuarioBD = aP0_usuarioBD;
			objplgversips.AV12contraseniaBD = aP1_contraseniaBD;
			objplgversips.AV15servidor = aP2_servidor;
			objplgversips.AV13Opcion = aP3_Opcion;
			objplgversips.AV17SipsId = aP4_SipsId;
			objplgversips.AV16SipsClave = aP5_SipsClave;
			objplgversips.AV18SipsValor = aP6_SipsValor;
			// Copies the caller's context settings into the new instance's context before
			// initialize builds its data-store provider.
			objplgversips.context.SetSubmitInitialConfig(context);
			objplgversips.initialize();
			ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new WaitCallback(executePrivateCatch)), objplgversips );
			aP0_usuarioBD=this.AV19usuarioBD;
			aP1_contraseniaBD=this.AV12contraseniaBD;
			aP2_servidor=this.AV15servidor;
			aP3_Opcion=this.AV13Opcion;
			aP4_SipsId=this.AV17SipsId;
			aP5_SipsClave=this.AV16SipsClave;
			aP6_SipsValor=this.AV18SipsValor;
		}

		/// <summary>
		/// Thread-pool entry for executeSubmit: it writes the exception to the event log under
		/// "Design" and then rethrows it.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((plgversips)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Only Opcion 1 reads. Every other value, including 0 and negatives, takes the write
			// path.
			if ( AV13Opcion == 1 )
			{
				GXt_int1 = AV14Ret;
				// Asks for the column list of SIPSVERSION with the caller's credentials. The int
				// result is narrowed with Convert.ToInt16, which throws OverflowException outside
				// the short range.
				AV8A_VariosSQL.listacamposdetabla( AV19usuarioBD, AV12contraseniaBD, AV15servidor, "TELLAVIO_SIPS", "SIPSVERSION", out  AV11Columnas, out  GXt_int1, out  AV9RetMsg) ;
				AV14Ret = Convert.ToInt16(GXt_int1);
				if ( StringUtil.StrCmp(StringUtil.RTrim( AV11Columnas), "") == 0 )
				{
					// An empty list, after right-trimming, gives a result of 0, and the table is
					// not queried.
					AV18SipsValor = 0;
				}
				else
				{
					/* Using cursor P00YV2 */
					pr_tellavio_sips.execute(0, new Object[] {AV17SipsId, AV16SipsClave});
					// Status 101 means no row. The loop breaks after the first row, so it acts as
					// "take first match". With no match, SipsValor keeps the value the caller
					// passed in.
					while ( (pr_tellavio_sips.getStatus(0) != 101) )
					{
						// Copies the row out of the one-element buffers that getResults filled.
						// The null flags are recorded, but the value is used whatever they hold.
						A1985SipsClave = P00YV2_A1985SipsClave[0];
						n1985SipsClave = P00YV2_n1985SipsClave[0];
						A1920SipsId = P00YV2_A1920SipsId[0];
						A1986SipsValor = P00YV2_A1986SipsValor[0];
						n1986SipsValor = P00YV2_n1986SipsValor[0];
						AV18SipsValor = A1986SipsValor;
						/* Exiting from a For First loop. */
						if (true) break;
					}
					pr_tellavio_sips.close(0);
				}
			}
			else
			{
				// Flag that tells whether the UPDATE matched a row; 0 means an INSERT is still
				// needed.
				AV23GXLvl19 = 0;
				/* Optimized UPDATE. */
				/* Using cursor P00YV3 */
				n1986SipsValor = false;
				// A false null flag sends SipsValor as a real value and not as NULL in the UPDATE.
				pr_tellavio_sips.execute(1, new Object[] {n1986SipsValor, AV18SipsValor, AV17SipsId, AV16SipsClave});
				/* End optimized UPDATE. */
				if ( (pr_tellavio_sips.getStatus(1) != 101) )
				{
					// Any status other than 101 after the UPDATE is taken as a row having been
					// matched.
					AV23GXLvl19 = 1;
				}
				pr_tellavio_sips.close(1);
				// Marks SIPSVERSION as changed for the smart cache, so later cached reads of the
				// table are not served stale.
				dsTELLAVIO_SIPS.SmartCacheProvider.SetUpdated("SIPSVERSION") ;
				// Upsert step. Example: SipsId 3, clave "K", valor 7. If (3,"K") exists, the
				// UPDATE sets it to 7 and nothing is inserted; if not, the UPDATE returns 101 and
				// (3,"K",7) is inserted.
				if ( AV23GXLvl19 == 0 )
				{
					/*
						INSERT RECORD ON TABLE SIPSVERSION

					*/
					A1920SipsId = AV17SipsId;
					A1985SipsClave = AV16SipsClave;
					n1985SipsClave = false;
					A1986SipsValor = AV18SipsValor;
					n1986SipsValor = false;
					/* Using cursor P00YV4 */
					pr_tellavio_sips.execute(2, new Object[] {A1920SipsId, n1985SipsClave, A1985SipsClave, n1986SipsValor, A1986SipsValor});
					pr_tellavio_sips.close(2);
					dsTELLAVIO_SIPS.SmartCacheProvider.SetUpdated("SIPSVERSION") ;
					// Status 1 from the INSERT sets Gx_err to 1 with the GXM_noupdate message; any
					// other status clears both.
					if ( pr_tellavio_sips.getStatus(2) == 1 )
					{
						context.Gx_err = 1;
						Gx_emsg = (String)(context.GetMessage( "GXM_noupdate", ""));
					}
					else
					{
						context.Gx_err = 0;
						Gx_emsg = "";
					}
				}
			}
			// Reached on every path, so the commit in cleanup covers the UPDATE or INSERT as well
			// as the read.
			cleanup();
		}

		public override void cleanup( )
		{
			// Commits the pending writes under the procedure's name before the cursors and
			// connections are closed.
			this.context.CommitDataStores( "plgversips",pr_default);
			CloseOpenCursors();
			// A nested instance must not close connections its caller still uses.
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
		/// The five arrays are the output slots for cursor 0. Their order must match the buf
		/// indices in getResults (clave, clave-null, id, valor, valor-null). Cursors 1 and 2 return
		/// no rows, so their buffer lists are empty.
		/// </summary>
		public override void initialize( )
		{
			AV8A_VariosSQL = new SdtA_VariosSQL(context);
			AV11Columnas = "";
			AV9RetMsg = "";
			scmdbuf = "";
			P00YV2_A1985SipsClave = new string[] {""} ;
			P00YV2_n1985SipsClave = new bool[] {false} ;
			P00YV2_A1920SipsId = new short[1] ;
			P00YV2_A1986SipsValor = new int[1] ;
			P00YV2_n1986SipsValor = new bool[] {false} ;
			A1985SipsClave = "";
			Gx_emsg = "";
			pr_tellavio_sips = new DataStoreProvider(context, new plgversips__tellavio_sips(),
				new Object[][] {
				new Object[] {
				P00YV2_A1985SipsClave, P00YV2_n1985SipsClave, P00YV2_A1920SipsId, P00YV2_A1986SipsValor, P00YV2_n1986SipsValor
				}
				, new Object[] {
				}
				, new Object[] {
				}
				}
			);
			context.Gx_err = 0;
		}

		private short AV13Opcion ;
		private short AV17SipsId ;
		private short AV14Ret ;
		private short A1920SipsId ;
		private short AV23GXLvl19 ;
		private int AV18SipsValor ;
		private int GXt_int1 ;
		private int A1986SipsValor ;
		private int GX_INS283 ;
		private string AV19usuarioBD ;
		private string AV12contraseniaBD ;
		private string AV15servidor ;
		private string AV16SipsClave ;
		private string AV11Columnas ;
		private string AV9RetMsg ;
		private string scmdbuf ;
		private string A1985SipsClave ;
		private string Gx_emsg ;
		private bool n1985SipsClave ;
		private bool n1986SipsValor ;
		private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS ;
		private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER ;
		private GeneXus.Data.IGxDataStore dsMaster ;
		private GeneXus.Data.IGxDataStore dsDefault ;
		private string aP0_usuarioBD ;
		private string aP1_contraseniaBD ;
		private string aP2_servidor ;
		private short aP3_Opcion ;
		private short aP4_SipsId ;
		private string aP5_SipsClave ;
		private int aP6_SipsValor ;
		/// <summary>
		/// Runs the helper's cursors by index: 0 SELECT, 1 UPDATE, 2 INSERT.
		/// </summary>
		private IDataStoreProvider pr_tellavio_sips ;
		/// <summary>
		/// One-element buffers, since the read uses only the first matching row.
		/// </summary>
		private string[] P00YV2_A1985SipsClave ;
		private bool[] P00YV2_n1985SipsClave ;
		private short[] P00YV2_A1920SipsId ;
		private int[] P00YV2_A1986SipsValor ;
		private bool[] P00YV2_n1986SipsValor ;
		private IDataStoreProvider pr_default ;
		private SdtA_VariosSQL AV8A_VariosSQL ;
	}

	/// <summary>
	/// Cursor table for TELLAVIO_SIPS. The array positions returned by getCursors are the indices
	/// that plgversips passes to execute, getStatus and close.
	/// </summary>
	public class plgversips__tellavio_sips : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			new ForEachCursor(def[0])
			,new UpdateCursor(def[1])
			,new UpdateCursor(def[2])
			};
		}

		/// <summary>
		/// Static, so every instance shares one definition array, built on the first getCursors
		/// call and reused afterwards.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 // The SELECT reads WITH (NOLOCK), so it can see uncommitted rows. SipsClave is
				 // bound as Char(20), and SipsValor is bound as a nullable Int32 in both the
				 // UPDATE and the INSERT.
				 def = new CursorDef[] {
					new CursorDef("P00YV2", "SELECT [SipsClave], [SipsId], [SipsValor] FROM [TELLAVIO_SIPS]..[SipsVersion] WITH (NOLOCK) WHERE ([SipsId] = @AV17SipsId) AND ([SipsClave] = @AV16SipsClave) ORDER BY [SipsId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,new Object[] {new ParDef("@AV17SipsId",GXType.Int16,4,0) ,new ParDef("@AV16SipsClave",GXType.Char,20,0)}, 1, GxCacheFrequency.OFF ,false, true)
					,new CursorDef("P00YV3", "UPDATE [TELLAVIO_SIPS]..[SipsVersion] SET [SipsValor]=@SipsValor  WHERE ([SipsId] = @AV17SipsId) AND ([SipsClave] = @AV16SipsClave)", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, new Object[] {new ParDef("@SipsValor", GXType.Int32,5,0){Nullable=true} ,new ParDef("@AV17SipsId",GXType.Int16,4,0) ,new ParDef("@AV16SipsClave",GXType.Char,20,0)})
					,new CursorDef("P00YV4", "INSERT INTO [TELLAVIO_SIPS]..[SipsVersion]([SipsId], [SipsClave], [SipsValor]) VALUES(@SipsId, @SipsClave, @SipsValor)", GxErrorMask.GX_NOMASK,new Object[] {new ParDef("@SipsId",GXType.Int16,4,0) ,new ParDef("@SipsClave",GXType.Char,20,0){Nullable=true} ,new ParDef("@SipsValor",GXType.Int32,5,0){Nullable=true} })
				 };
			}
		}

		/// <summary>
		/// Only cursor 0 returns rows. Columns 1 to 3 are SipsClave (read at length 20), SipsId and
		/// SipsValor, and each null flag is taken right after its column.
		/// </summary>
		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
			switch ( cursor )
			{
					case 0 :
					((string[]) buf[0])[0] = rslt.getString(1, 20);
					((bool[]) buf[1])[0] = rslt.wasNull(1);
					((short[]) buf[2])[0] = rslt.getShort(2);
					((int[]) buf[3])[0] = rslt.getInt(3);
					((bool[]) buf[4])[0] = rslt.wasNull(3);
					return;
			}
		}

		/// <summary>
		/// Must match the store name that plgversips resolves into dsTELLAVIO_SIPS.
		/// </summary>
		public override string getDataStoreName( )
		{
			return "TELLAVIO_SIPS";
		}

	}

	/// <summary>
	/// Builds a temporary copy of CreaTellavioSips.sql with %carpetaDatos% replaced by the data
	/// folder, runs it against Master, and then checks that TELLAVIO_SIPS accepts a connection.
	/// </summary>
	public class pcreasipssaico : GXProcedure
	{
		/// <summary>
		/// Standalone constructor: creates the context and data stores and sets IsMain, so cleanup
		/// closes connections.
		/// </summary>
		public pcreasipssaico( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Reuses the caller's context; cleanup will leave its connections open.
		/// </summary>
		public pcreasipssaico( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		/// <summary>
		/// ret starts at 0 and comes back as the connection result from executePrivate.
		/// </summary>
		public void execute( string aP0_usuarioBD ,
							 string aP1_contraseniaBD ,
							 string aP2_servidor ,
							 out short aP3_ret )
		{
			this.AV26usuarioBD = aP0_usuarioBD;
			this.AV18contraseniaBD = aP1_contraseniaBD;
			this.AV25servidor = aP2_servidor;
			this.AV24ret = 0 ;
			initialize();
			executePrivate();
			aP3_ret=this.AV24ret;
		}

		public short executeUdp( string aP0_usuarioBD ,
								 string aP1_contraseniaBD ,
								 string aP2_servidor )
		{
			// The private field aP3_ret serves as the out target; the same value is returned
			// through AV24ret.
			execute(aP0_usuarioBD, aP1_contraseniaBD, aP2_servidor, out aP3_ret);
			return AV24ret ;
		}

		/// <summary>
		/// Queues a new instance on the thread pool and returns at once. aP3_ret gets this
		/// instance's ret of 0, not the background result.
		/// </summary>
		public void executeSubmit( string aP0_usuarioBD ,
								   string aP1_contraseniaBD ,
								   string aP2_servidor ,
								   out short aP3_ret )
		{
			pcreasipssaico objpcreasipssaico;
			objpcreasipssaico = new pcreasipssaico();
			objpcreasipssaico.AV26usuarioBD = aP0_usuarioBD;
			objpcreasipssaico.AV18contraseniaBD = aP1_contraseniaBD;
			objpcreasipssaico.AV25servidor = aP2_servidor;
			objpcreasipssaico.AV24ret = 0 ;
			objpcreasipssaico.context.SetSubmitInitialConfig(context);
			objpcreasipssaico.initialize();
			ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new WaitCallback(executePrivateCatch)), objpcreasipssaico );
			aP3_ret=this.AV24ret;
		}

		/// <summary>
		/// Logs any exception from the background run to the event log and rethrows it.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcreasipssaico)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			new getglobal(context ).execute( out  AV10SDTGlobal) ;
			// carpetaDatos from the user preferences is the text that replaces %carpetaDatos% in
			// the script.
			new pemplpreferencias(context ).execute( ref  AV15carpetaCliente, ref  AV17carpetaServidor, ref  AV16carpetaDatos) ;
			AV14base = AV10SDTGlobal.gxTpr_Base;
			GXt_char1 = AV13ArchTemporal;
			// Gets a temporary file path built from the name CreaTellavioSips and the extension
			// sql; the filled script is written there.
			new creaarchivotmppath(context ).execute( "CreaTellavioSips", "sql", out  GXt_char1) ;
			AV13ArchTemporal = GXt_char1;
			GXt_char1 = AV11ArchOriginal;
			new getpathapplication(context ).execute( out  GXt_char1) ;
			// Plain concatenation, so the application path must already end with a separator to
			// name a file inside that folder.
			AV11ArchOriginal = GXt_char1+"CreaTellavioSips.sql";
			AV19FileOriginal.Source = AV11ArchOriginal;
			// Reads the script as Windows-1252 text, one collection item per line.
			AV9Lineas = AV19FileOriginal.ReadAllLines("Windows-1252");
			AV31GXV1 = 1;
			// The collection is 1-based, so the counter runs from 1 to Count. Example: with
			// carpetaDatos "D:\Datos", the line "FILENAME='%carpetaDatos%\s.mdf'" becomes
			// "FILENAME='D:\Datos\s.mdf'"; StringReplace replaces every occurrence in the line.
			while ( AV31GXV1 <= AV9Lineas.Count )
			{
				AV21Linea = AV9Lineas.GetString(AV31GXV1);
				if ( ( GeneXus.Utils.StringUtil.StringSearch( AV21Linea, "%carpetaDatos%", 1) > 0 ) )
				{
					AV21Linea = StringUtil.StringReplace( AV21Linea, "%carpetaDatos%", AV16carpetaDatos);
				}
				// Called once per line with the same temporary path, in script order.
				new vgrabatxt(context ).execute( AV13ArchTemporal, AV21Linea) ;
				AV31GXV1 = (int)(AV31GXV1+1);
			}
			AV8file.Close();
			// The script's own return code is replaced by the connection result on the following
			// lines, so ret reports only whether TELLAVIO_SIPS can be reached.
			new pejecutascript(context ).execute( "Master", AV13ArchTemporal, "N", AV12ArchSalida, out  AV24ret) ;
			GXt_int2 = AV24ret;
			// Tries to open TELLAVIO_SIPS with the caller's credentials; a result of 0 means the
			// connection succeeded.
			AV27A_VariosSQL.conecta( AV26usuarioBD, AV18contraseniaBD, AV25servidor, "TELLAVIO_SIPS", out  GXt_int2, out  AV28RetMsg) ;
			AV24ret = Convert.ToInt16(GXt_int2);
			// The temporary script is deleted only on success; on failure it stays on disk and an
			// error message is queued.
			if ( AV24ret == 0 )
			{
				AV20FileTemporal.Source = AV13ArchTemporal;
				AV20FileTemporal.Delete();
			}
			else
			{
				GX_msglist.addItem("Error al conectarse al la base de datos \'TELLAVIO_SIPS\'");
			}
			cleanup();
		}

		/// <summary>
		/// No data-store commit here, unlike plgversips; only the connections are closed, and only
		/// for a standalone instance.
		/// </summary>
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
			AV10SDTGlobal = new SdtsdtGlobal(context);
			AV15carpetaCliente = "";
			AV17carpetaServidor = "";
			AV16carpetaDatos = "";
			AV14base = "";
			AV13ArchTemporal = "";
			AV11ArchOriginal = "";
			GXt_char1 = "";
			AV19FileOriginal = new GxFile(context.GetPhysicalPath());
			AV9Lineas = new GxSimpleCollection<string>();
			AV21Linea = "";
			AV8file = new GxFile(context.GetPhysicalPath());
			AV12ArchSalida = "";
			AV27A_VariosSQL = new SdtA_VariosSQL(context);
			AV28RetMsg = "";
			AV20FileTemporal = new GxFile(context.GetPhysicalPath());
			context.Gx_err = 0;
		}

		private short AV24ret ;
		private int AV31GXV1 ;
		private int GXt_int2 ;
		private string AV26usuarioBD ;
		private string AV18contraseniaBD ;
		private string AV25servidor ;
		private string AV15carpetaCliente ;
		private string AV17carpetaServidor ;
		private string AV16carpetaDatos ;
		private string AV14base ;
		private string AV13ArchTemporal ;
		private string AV11ArchOriginal ;
		private string GXt_char1 ;
		private string AV21Linea ;
		private string AV12ArchSalida ;
		private string AV28RetMsg ;
		private short aP3_ret ;
		private GeneXus.Utils.GxSimpleCollection<string> AV9Lineas ;
		private GxFile AV19FileOriginal ;
		private GxFile AV8file ;
		private GxFile AV20FileTemporal ;
		private SdtsdtGlobal AV10SDTGlobal ;
		private SdtA_VariosSQL AV27A_VariosSQL ;
	}

	/// <summary>
	/// Builds or takes apart a key string. Mode "A" packs tipo, AplId and Numero and encodes the
	/// result with pencryp64; mode "D" decodes with pdecryp64 and splits the text back into those
	/// fields.
	/// </summary>
	public class pmanuclave : GXProcedure
	{
		public pmanuclave( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pmanuclave( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		/// <summary>
		/// modo is input only; the other four are ref, because either mode may write them.
		/// </summary>
		public void execute( string aP0_modo ,
							 ref string aP1_tipo ,
							 ref string aP2_AplId ,
							 ref short aP3_Numero ,
							 ref string aP4_UClave )
		{
			this.AV14modo = aP0_modo;
			this.AV9tipo = aP1_tipo;
			this.AV10AplId = aP2_AplId;
			this.AV8Numero = aP3_Numero;
			this.AV11UClave = aP4_UClave;
			initialize();
			executePrivate();
			aP1_tipo=this.AV9tipo;
			aP2_AplId=this.AV10AplId;
			aP3_Numero=this.AV8Numero;
			aP4_UClave=this.AV11UClave;
		}

		/// <summary>
		/// Same run as execute, with UClave given as the return value.
		/// </summary>
		public string executeUdp( string aP0_modo ,
								  ref string aP1_tipo ,
								  ref string aP2_AplId ,
								  ref short aP3_Numero )
		{
			this.AV14modo = aP0_modo;
			this.AV9tipo = aP1_tipo;
			this.AV10AplId = aP2_AplId;
			this.AV8Numero = aP3_Numero;
			this.AV11UClave = aP4_UClave;
			initialize();
			executePrivate();
			aP1_tipo=this.AV9tipo;
			aP2_AplId=this.AV10AplId;
			aP3_Numero=this.AV8Numero;
			aP4_UClave=this.AV11UClave;
			return AV11UClave ;
		}

		/// <summary>
		/// Runs a new instance on the thread pool and returns at once; the ref arguments receive
		/// this instance's fields, not the background result.
		/// </summary>
		public void executeSubmit( string aP0_modo ,
								   ref string aP1_tipo ,
								   ref string aP2_AplId ,
								   ref short aP3_Numero ,
								   ref string aP4_UClave )
		{
			pmanuclave objpmanuclave;
			objpmanuclave = new pmanuclave();
			objpmanuclave.AV14modo = aP0_modo;
			objpmanuclave.AV9tipo = aP1_tipo;
			objpmanuclave.AV10AplId = aP2_AplId;
			objpmanuclave.AV8Numero = aP3_Numero;
			objpmanuclave.AV11UClave = aP4_UClave;
			objpmanuclave.context.SetSubmitInitialConfig(context);
			objpmanuclave.initialize();
			ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new WaitCallback(executePrivateCatch)), objpmanuclave );
			aP1_tipo=this.AV9tipo;
			aP2_AplId=this.AV10AplId;
			aP3_Numero=this.AV8Numero;
			aP4_UClave=this.AV11UClave;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pmanuclave)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Any modo other than "A" or "D" leaves every argument unchanged. In mode "A", a tipo
			// other than NU, AP or UA leaves UClave as passed in.
			if ( StringUtil.StrCmp(AV14modo, "A") == 0 )
			{
				if ( StringUtil.StrCmp(AV9tipo, "NU") == 0 )
				{
					AV11UClave = "NU";
					GXt_char1 = AV11UClave;
					new pencryp64(context ).execute( AV11UClave, out  GXt_char1) ;
					AV11UClave = GXt_char1;
				}
				else
				{
					if ( StringUtil.StrCmp(AV9tipo, "AP") == 0 )
					{
						// Before encoding, the text is "AP" followed by AplId padded on the right
						// with spaces to 10 characters.
						AV11UClave = "AP"+StringUtil.PadR( AV10AplId, 10, " ");
						GXt_char1 = AV11UClave;
						new pencryp64(context ).execute( AV11UClave, out  GXt_char1) ;
						AV11UClave = GXt_char1;
					}
					else
					{
						if ( StringUtil.StrCmp(AV9tipo, "UA") == 0 )
						{
							// Example: AplId "VENTAS" and Numero 7 give "UA" + "VENTAS    " + "
							// 7", 16 characters, which matches the positions that mode "D" reads
							// back.
							AV11UClave = "UA"+StringUtil.PadR( AV10AplId, 10, " ")+StringUtil.PadL( StringUtil.Str( (decimal)(AV8Numero), 4, 0), 4, " ");
							GXt_char1 = AV11UClave;
							new pencryp64(context ).execute( AV11UClave, out  GXt_char1) ;
							AV11UClave = GXt_char1;
						}
					}
				}
			}
			else
			{
				if ( StringUtil.StrCmp(AV14modo, "D") == 0 )
				{
					GXt_char1 = AV12UClaveAux;
					new pdecryp64(context ).execute( AV11UClave, out  GXt_char1) ;
					AV12UClaveAux = GXt_char1;
					// Substring is 1-based: characters 1 to 2 are tipo, 3 to 12 are AplId
					// (trailing pad spaces kept) and 13 to 16 are Numero.
					AV9tipo = StringUtil.Substring( AV12UClaveAux, 1, 2);
					AV10AplId = StringUtil.Substring( AV12UClaveAux, 3, 10);
					// The text of the number is parsed with "." as the decimal point and then cast
					// to short.
					AV8Numero = (short)(NumberUtil.Val( StringUtil.Substring( AV12UClaveAux, 13, 4), "."));
				}
			}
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
		/// Resets only the work strings; the argument fields are set by the caller before this
		/// runs.
		/// </summary>
		public override void initialize( )
		{
			AV12UClaveAux = "";
			GXt_char1 = "";
			context.Gx_err = 0;
		}

		private short AV8Numero ;
		private string AV14modo ;
		private string AV9tipo ;
		private string AV10AplId ;
		private string AV11UClave ;
		private string AV12UClaveAux ;
		private string GXt_char1 ;
		private string aP1_tipo ;
		private string aP2_AplId ;
		private short aP3_Numero ;
		private string aP4_UClave ;
	}

}
