/*
 * Loads comparison rules between pairs of SIPS fields from a semicolon-separated CSV file and
 * inserts one SIPSRULES row per rule into the database named in the global settings.
 * executePrivate reads the global settings and passes the database user and password through
 * pdecryp64. It then walks the file line by line, using campotxt to split each line into five
 * columns. S111 turns each line's two field tags into ids, taking its input from the
 * AV15SipsCamTag field and leaving its result in AV13SipsCamId. When both ids are found, an INSERT
 * is sent through A_VariosSQL.execsql. initialize must run before executePrivate because it builds
 * the file, the collections and the cursor provider.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.NTier;
namespace GeneXus.Programs
{
	public class cnvsi11ini : GXProcedure
	{
		/// <summary>
		/// Standalone entry point: it makes its own context and data stores and sets IsMain, so
		/// cleanup also closes the connections.
		/// </summary>
		public cnvsi11ini( )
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
		/// Entry point for calls from another program: it shares the caller's context and leaves
		/// IsMain false, so cleanup does not close the caller's connections.
		/// </summary>
		public cnvsi11ini( IGxContext context )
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
		/// Runs the import in the background. A new instance gets the caller's submit configuration
		/// and is initialized here, then executePrivate runs on a thread-pool thread through
		/// executePrivateCatch, so this method returns before the import ends.
		/// </summary>
		public void executeSubmit( )
		{
			cnvsi11ini objcnvsi11ini;
			objcnvsi11ini = new cnvsi11ini();
			objcnvsi11ini.context.SetSubmitInitialConfig(context);
			objcnvsi11ini.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), (Object)(objcnvsi11ini) );
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((cnvsi11ini)stateInfo).executePrivate();
			}
			catch ( Exception ex )
			{
				// Exceptions on the background thread are written to the event log under "Design"
				// and then rethrown.
				GXUtil.SaveToEventLog("Design", ex);
				throw ;
			}
		}

		void executePrivate( )
		{
			new getglobal(context ).execute( out  AV27SDTGlobal) ;
			GXt_char1 = AV31usuarioBD;
			new pdecryp64(context ).execute(  AV27SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
			AV31usuarioBD = GXt_char1;
			GXt_char1 = AV21contraseniaBD;
			new pdecryp64(context ).execute(  AV27SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
			AV21contraseniaBD = GXt_char1;
			AV20base = AV27SDTGlobal.gxTpr_Base;
			AV28servidor = AV27SDTGlobal.gxTpr_Servidor;
			// The name is relative to the base path that the GxFile got in initialize from
			// context.GetPhysicalPath(); its lines are read as Windows-1252.
			AV8file.Source = "Reglas de campos.csv";
			AV10lineas = AV8file.ReadAllLines("Windows-1252");
			AV33nroLinea = 0;
			while ( AV33nroLinea <= AV10lineas.Count )
			{
				AV24puntero = 1;
				AV33nroLinea = (short)(AV33nroLinea+1);
				if ( AV33nroLinea > AV10lineas.Count )
				{
					break;
				}
				else
				{
					AV9Linea = AV10lineas.GetString(AV33nroLinea);
				}
				// campotxt returns the column starting at AV24puntero, and the updated position is
				// copied back, so these five calls read tag 1, tag 2, operator, value and required
				// flag in order. For the line TAG_A;TAG_B;2;10.5;1 they give TAG_A, TAG_B, 2, 10.5
				// and 1.
				GXt_int2 = AV24puntero;
				new campotxt(context ).execute(  AV9Linea,  ref  GXt_int2,  ";",  ",", out  AV19aux, out  AV30tipo) ;
				AV24puntero = (short)(GXt_int2);
				AV11SipsCam1Tag = StringUtil.Trim( AV19aux);
				GXt_int2 = AV24puntero;
				new campotxt(context ).execute(  AV9Linea,  ref  GXt_int2,  ";",  ",", out  AV19aux, out  AV30tipo) ;
				AV24puntero = (short)(GXt_int2);
				AV12SipsCam2Tag = StringUtil.Trim( AV19aux);
				GXt_int2 = AV24puntero;
				new campotxt(context ).execute(  AV9Linea,  ref  GXt_int2,  ";",  ",", out  AV19aux, out  AV30tipo) ;
				AV24puntero = (short)(GXt_int2);
				// Numeric columns are parsed with "." as the decimal point.
				AV16SipsOperador = (short)(NumberUtil.Val( AV19aux, "."));
				GXt_int2 = AV24puntero;
				new campotxt(context ).execute(  AV9Linea,  ref  GXt_int2,  ";",  ",", out  AV19aux, out  AV30tipo) ;
				AV24puntero = (short)(GXt_int2);
				AV17SipsOpValor = NumberUtil.Val( AV19aux, ".");
				GXt_int2 = AV24puntero;
				new campotxt(context ).execute(  AV9Linea,  ref  GXt_int2,  ";",  ",", out  AV19aux, out  AV30tipo) ;
				AV24puntero = (short)(GXt_int2);
				AV34SipsObliga = (short)(NumberUtil.Val( AV19aux, "."));
				// S111 overwrites AV13SipsCamId on each call, so each result is copied out before
				// the next call.
				AV15SipsCamTag = AV11SipsCam1Tag;
				S111 ();
				if ( returnInSub )
				{
					this.cleanup();
					if (true) return;
				}
				AV14sipscamid1 = AV13SipsCamId;
				AV15SipsCamTag = AV12SipsCam2Tag;
				S111 ();
				if ( returnInSub )
				{
					this.cleanup();
					if (true) return;
				}
				AV32SipsCamId2 = AV13SipsCamId;
				// A tag with no matching row leaves an id of 0, and the line is then skipped
				// without any message.
				if ( ( AV14sipscamid1 != 0 ) && ( AV32SipsCamId2 != 0 ) )
				{
					// Closing brackets in the database name are doubled so that the name stays
					// inside the [ ] quoting of the USE statement.
					AV29sql = "USE [" + StringUtil.StrReplace( AV27SDTGlobal.gxTpr_Base, "]", "]]") + "]";
					// With ids 5 and 7 and the example line above, this yields VALUES(5, 7, 2,
					// 10.50, 1): the value is formatted with two decimals and trimmed.
					AV29sql = AV29sql + StringUtil.NewLine( ) + "INSERT INTO SIPSRULES (SipsCamId1, SipsCamId2, SipsOperad, SipsOpValo, SipsObliga) VALUES(" + StringUtil.Trim( StringUtil.Str( (decimal)(AV14sipscamid1), 10, 0)) + ", " + StringUtil.Trim( StringUtil.Str( (decimal)(AV32SipsCamId2), 10, 0)) + ", " + StringUtil.Trim( StringUtil.Str( (decimal)(AV16SipsOperador), 4, 0)) + ", " + StringUtil.Trim( StringUtil.Str( AV17SipsOpValor, 12, 2)) + ", " + StringUtil.Str( (decimal)(AV34SipsObliga), 1, 0) + ")";
					GXt_int2 = AV26retN;
					// The statement runs with the decoded user and password on the configured
					// server; the result code and message are stored in AV26retN and AV25retMsg.
					AV18A_VariosSQL.execsql(AV31usuarioBD, AV21contraseniaBD, AV28servidor, AV29sql, out GXt_int2, out AV25retMsg);
					AV26retN = (short)(GXt_int2);
				}
			}
			AV8file.Close();
			this.cleanup();
		}

		/// <summary>
		/// Looks up the id for the tag in AV15SipsCamTag through cursor 0. AV13SipsCamId starts at
		/// 0 and every returned row overwrites it, so with several matches the last row read wins,
		/// and with none it stays 0. Status 101 ends the read loop.
		/// </summary>
		protected void S111( )
		{
			returnInSub = false;
			AV13SipsCamId = 0;
			/* Using cursor P00ZL2 */
			pr_default.execute(0, new Object[] {AV15SipsCamTag});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1945SipsCamTag = P00ZL2_A1945SipsCamTag[0];
				A1912SipsCamId = P00ZL2_A1912SipsCamId[0];
				AV13SipsCamId = A1912SipsCamId;
				pr_default.readNext(0);
			}
			pr_default.close(0);
		}

		/// <summary>
		/// Closes connections only for the standalone instance and then ends the program; no commit
		/// is made here.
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

		/// <summary>
		/// Resets all working fields and builds the cursor provider. Cursor 0 copies each row's tag
		/// and id into the one-element P00ZL2 arrays that S111 reads.
		/// </summary>
		public override void initialize( )
		{
			AV27SDTGlobal = new SdtsdtGlobal(context);
			AV31usuarioBD = "";
			AV21contraseniaBD = "";
			GXt_char1 = "";
			AV20base = "";
			AV28servidor = "";
			AV8file = new GxFile(context.GetPhysicalPath());
			AV10lineas = new GxSimpleCollection<String>();
			AV9Linea = "";
			AV19aux = "";
			AV30tipo = "";
			AV11SipsCam1Tag = "";
			AV12SipsCam2Tag = "";
			AV15SipsCamTag = "";
			AV29sql = "";
			AV18A_VariosSQL = new SdtA_VariosSQL(context);
			AV25retMsg = "";
			scmdbuf = "";
			P00ZL2_A1945SipsCamTag = new string[] {""} ;
			P00ZL2_A1912SipsCamId = new long[1] ;
			A1945SipsCamTag = "";
			pr_default = new DataStoreProvider(context, new cnvsi11ini__default(),
				new Object[][ ] {
					new Object[] {
					P00ZL2_A1945SipsCamTag, P00ZL2_A1912SipsCamId
					}
				}
			);
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		/// <summary>
		/// 1-based index of the line being processed.
		/// </summary>
		private short AV33nroLinea ;
		private short AV24puntero ;
		private short AV16SipsOperador ;
		private short AV34SipsObliga ;
		private short AV26retN ;
		private int GXt_int2 ;
		private long AV14sipscamid1 ;
		private long AV13SipsCamId ;
		private long AV32SipsCamId2 ;
		private long A1912SipsCamId ;
		private decimal AV17SipsOpValor ;
		private String AV31usuarioBD ;
		private String AV21contraseniaBD ;
		private String GXt_char1 ;
		private String AV20base ;
		private String AV28servidor ;
		private String AV9Linea ;
		private String AV19aux ;
		private String AV30tipo ;
		private String AV11SipsCam1Tag ;
		private String AV12SipsCam2Tag ;
		private String AV15SipsCamTag ;
		private String AV29sql ;
		private String AV25retMsg ;
		private String scmdbuf ;
		private String A1945SipsCamTag ;
		private bool returnInSub ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		private String[] P00ZL2_A1945SipsCamTag ;
		private long[] P00ZL2_A1912SipsCamId ;
		private GxSimpleCollection<String> AV10lineas ;
		private GxFile AV8file ;
		private SdtA_VariosSQL AV18A_VariosSQL ;
		private SdtsdtGlobal AV27SDTGlobal ;
	}

}
