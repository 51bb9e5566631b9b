/*
 * Fills the Campos table from a semicolon-separated text file in the application path, one row per
 * non-empty line. executePrivate first builds the file path; when the file is missing, it shows a
 * message popup and stops. Otherwise it runs cursor 0 once, then uses campotxt to split each line
 * into ten columns and inserts them with cursor 1. A duplicate key does not stop the run: a
 * message is queued and the next line is processed. Every path through executePrivate reaches
 * cleanup, which commits all changes together.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Encryption;
using GeneXus.Data;
using GeneXus.Data.NTier;
namespace GeneXus.Programs
{
	/// <summary>
	/// Reloads the Campos table from CAMPOS.TXT in the application path. Lines whose first field
	/// is an id from 801 to 900 are skipped: that range holds the attribute fields that
	/// pactualizoetiquetas makes.
	/// </summary>
	public class prescamtxt : GXProcedure
	{
		/// <summary>
		/// Standalone entry point: it creates its own context and data stores, and IsMain makes
		/// cleanup close the connections.
		/// </summary>
		public prescamtxt( )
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
		/// Entry point for calls from another program: it uses the caller's context, and IsMain
		/// stays false so the caller's connections stay open.
		/// </summary>
		public prescamtxt( IGxContext context )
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
		/// Queues executePrivate on a thread-pool thread for a freshly initialized instance that
		/// carries the caller's submit configuration; this method returns at once.
		/// </summary>
		public void executeSubmit( )
		{
			prescamtxt objprescamtxt;
			objprescamtxt = new prescamtxt();
			objprescamtxt.context.SetSubmitInitialConfig(context);
			objprescamtxt.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), (Object)(objprescamtxt) );
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((prescamtxt)stateInfo).executePrivate();
			}
			catch ( Exception ex )
			{
				// Background failures are logged under "Design" before being rethrown.
				GXUtil.SaveToEventLog("Design", ex);
				throw ;
			}
		}

		void executePrivate( )
		{
			GXt_char1 = AV8archivo;
			new GeneXus.Programs.getpathapplication(context ).execute( out  GXt_char1) ;
			// The file name is appended without a separator, so the path from getpathapplication
			// must end with one for the file to be found.
			AV8archivo = GXt_char1 + "CAMPOS.TXT";
			AV17file.Source = AV8archivo;
			if ( ! AV17file.Exists() )
			{
				// A GX_SESSION_ID cookie is created when none exists, because its decrypted value
				// is the key that encrypts the popup link below.
				if ( StringUtil.StrCmp(StringUtil.RTrim( context.GetCookie( "GX_SESSION_ID")), "")==0 )
				{
					gxcookieaux = (short)(context.SetCookie("GX_SESSION_ID", Encrypt64( Crypto.GetEncryptionKey( ), Crypto.GetServerKey( )), "", DateTime.MinValue, "", (short)(context.GetHttpSecure( ))));
				}
				GXKey = Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
				// The link carries the URL-encoded message and an empty second parameter, followed
				// by a six-character checksum, all encrypted with that key.
				GXEncryptionTmp = "showmsg.aspx"+GXUtil.UrlEncode(StringUtil.RTrim("Archivo CAMPOS.TXT no existe")) + "," + GXUtil.UrlEncode(StringUtil.RTrim(""));
				context.PopUp(formatLink("showmsg.aspx") + "?" + UriEncrypt64( GXEncryptionTmp+Crypto.CheckSum( GXEncryptionTmp, 6), GXKey), new Object[] {});
				// The missing-file path still goes through cleanup, so the commit there runs with
				// no changes made.
				this.cleanup();
				if (true) return;
			}
			else
			{
				// Cursor 0 runs once, with no parameters, before any line is parsed; the Campos
				// smart-cache entry is then marked updated so that cached reads are not reused.
				pr_default.execute(0);
				pr_default.close(0);
				dsDefault.SmartCacheProvider.SetUpdated("Campos") ;
				// Columns are split on ";" and numbers are parsed with "." as the decimal point;
				// every campotxt call below uses these two values.
				AV14sepCampos = ";";
				AV15sepDecimal = ".";
				AV18lineas = AV17file.ReadAllLines("Windows-1252");
				AV22GXV1 = 1;
				while ( AV22GXV1 <= AV18lineas.Count )
				{
					// AV12puntero is reset to 1 for each line so that parsing starts at the line's
					// first column.
					AV10linea = AV18lineas.GetString(AV22GXV1);
					AV12puntero = 1;
					// Only a line that is exactly empty is skipped; a line of spaces still goes to
					// campotxt.
					if ( StringUtil.StrCmp(AV10linea, "") != 0 )
					{
						GXt_int2 = AV12puntero;
						// The first column is read once here for the range test and becomes CamId
						// when the line is kept: a line starting 850 is skipped, and one starting
						// 12 becomes CamId 12.
						new campotxt(context ).execute(  AV10linea,  ref  GXt_int2,  AV14sepCampos,  AV15sepDecimal, out  AV9campo, out  AV16tipo) ;
						AV12puntero = (short)(GXt_int2);
						// Lines whose id is from 801 to 900 (attribute fields) are skipped, and
						// nothing is reported.
						if ( ! ( (NumberUtil.Val( AV9campo, ".")>=Convert.ToDecimal(801)) && (NumberUtil.Val( AV9campo, ".")<=Convert.ToDecimal(900)) ) )
						{
							// The nine columns after CamId follow in the fixed order CamDes,
							// CamGrupo, CamOrden, CamTabla, CamAtribut, CamSumar, CamTipo,
							// CamText, CamPLEdici. Each campotxt call advances AV12puntero by ref,
							// so this order must match the file. Text columns are trimmed and
							// numeric ones are cast to short.
							A105CamId = (short)(NumberUtil.Val( AV9campo, "."));
							GXt_int2 = AV12puntero;
							new campotxt(context ).execute(  AV10linea,  ref  GXt_int2,  AV14sepCampos,  AV15sepDecimal, out  AV9campo, out  AV16tipo) ;
							AV12puntero = (short)(GXt_int2);
							A524CamDes = StringUtil.Trim( AV9campo);
							GXt_int2 = AV12puntero;
							new campotxt(context ).execute(  AV10linea,  ref  GXt_int2,  AV14sepCampos,  AV15sepDecimal, out  AV9campo, out  AV16tipo) ;
							AV12puntero = (short)(GXt_int2);
							A525CamGrupo = (short)(NumberUtil.Val( AV9campo, "."));
							GXt_int2 = AV12puntero;
							new campotxt(context ).execute(  AV10linea,  ref  GXt_int2,  AV14sepCampos,  AV15sepDecimal, out  AV9campo, out  AV16tipo) ;
							AV12puntero = (short)(GXt_int2);
							A526CamOrden = (short)(NumberUtil.Val( AV9campo, "."));
							GXt_int2 = AV12puntero;
							new campotxt(context ).execute(  AV10linea,  ref  GXt_int2,  AV14sepCampos,  AV15sepDecimal, out  AV9campo, out  AV16tipo) ;
							AV12puntero = (short)(GXt_int2);
							A527CamTabla = StringUtil.Trim( AV9campo);
							GXt_int2 = AV12puntero;
							new campotxt(context ).execute(  AV10linea,  ref  GXt_int2,  AV14sepCampos,  AV15sepDecimal, out  AV9campo, out  AV16tipo) ;
							AV12puntero = (short)(GXt_int2);
							A528CamAtribut = StringUtil.Trim( AV9campo);
							GXt_int2 = AV12puntero;
							new campotxt(context ).execute(  AV10linea,  ref  GXt_int2,  AV14sepCampos,  AV15sepDecimal, out  AV9campo, out  AV16tipo) ;
							AV12puntero = (short)(GXt_int2);
							A529CamSumar = StringUtil.Trim( AV9campo);
							GXt_int2 = AV12puntero;
							new campotxt(context ).execute(  AV10linea,  ref  GXt_int2,  AV14sepCampos,  AV15sepDecimal, out  AV9campo, out  AV16tipo) ;
							AV12puntero = (short)(GXt_int2);
							A530CamTipo = StringUtil.Trim( AV9campo);
							GXt_int2 = AV12puntero;
							new campotxt(context ).execute(  AV10linea,  ref  GXt_int2,  AV14sepCampos,  AV15sepDecimal, out  AV9campo, out  AV16tipo) ;
							AV12puntero = (short)(GXt_int2);
							A531CamText = StringUtil.Trim( AV9campo);
							GXt_int2 = AV12puntero;
							new campotxt(context ).execute(  AV10linea,  ref  GXt_int2,  AV14sepCampos,  AV15sepDecimal, out  AV9campo, out  AV16tipo) ;
							AV12puntero = (short)(GXt_int2);
							A532CamPLEdici = StringUtil.Trim( AV9campo);
							/*
								INSERT RECORD ON TABLE Campos

							*/
							pr_default.execute(1, new Object[] {A105CamId, A524CamDes, A525CamGrupo, A526CamOrden, A527CamTabla, A528CamAtribut, A529CamSumar, A530CamTipo, A531CamText, A532CamPLEdici});
							// The status is read after the insert's close; status 1 marks a
							// duplicate CamId.
							pr_default.close(1);
							dsDefault.SmartCacheProvider.SetUpdated("Campos") ;
							// A duplicate sets Gx_err and queues a message naming the id, such as
							// "Campo con clave repetida 12", and the loop moves on to the next
							// line; otherwise the error state is cleared.
							if ( (pr_default.getStatus(1) == 1) )
							{
								context.Gx_err = 1;
								Gx_emsg = (string)(context.GetMessage( "GXM_noupdate", ""));
								GX_msglist.addItem("Campo con clave repetida " + StringUtil.Trim( StringUtil.Str( (decimal)(A105CamId), 10, 0)));
							}
							else
							{
								context.Gx_err = 0;
								Gx_emsg = "";
							}
						}
					}
					// The index also advances for skipped and empty lines, so each line is visited
					// once.
					AV22GXV1 = (int)(AV22GXV1+1);
				}
				this.cleanup();
			}
		}

		/// <summary>
		/// Commits the changes made through pr_default under the program name before closing
		/// cursors; connections are closed only in the standalone instance.
		/// </summary>
		public override void cleanup( )
		{
			context.CommitDataStores( "prescamtxt",pr_default);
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
		/// Resets working fields and builds the provider for cursors 0 and 1, neither of which has
		/// result buffers here.
		/// </summary>
		public override void initialize( )
		{
			AV8archivo = "";
			GXt_char1 = "";
			AV17file = new GxFile(context.GetPhysicalPath());
			GXKey = "";
			GXEncryptionTmp = "";
			AV14sepCampos = "";
			AV15sepDecimal = "";
			AV18lineas = new GxSimpleCollection<String>();
			AV10linea = "";
			AV9campo = "";
			AV16tipo = "";
			A524CamDes = "";
			A527CamTabla = "";
			A528CamAtribut = "";
			A529CamSumar = "";
			A530CamTipo = "";
			A531CamText = "";
			A532CamPLEdici = "";
			Gx_emsg = "";
			pr_default = new DataStoreProvider(context, new prescamtxt__default(),
				new Object[][ ] {
					new Object[] {
					}
					, new Object[] {
					}
				}
			);
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private short gxcookieaux ;
		/// <summary>
		/// Position inside the current line, carried between campotxt calls.
		/// </summary>
		private short AV12puntero ;
		private short A105CamId ;
		private short A525CamGrupo ;
		private short A526CamOrden ;
		/// <summary>
		/// 1-based index into AV18lineas.
		/// </summary>
		private int AV22GXV1 ;
		private int GX_INS177 ;
		private int GXt_int2 ;
		private String AV8archivo ;
		private String GXt_char1 ;
		private String GXKey ;
		private String GXEncryptionTmp ;
		private String AV14sepCampos ;
		private String AV15sepDecimal ;
		private String AV10linea ;
		private String AV9campo ;
		private String AV16tipo ;
		private String A524CamDes ;
		private String A527CamTabla ;
		private String A529CamSumar ;
		private String A530CamTipo ;
		private String A531CamText ;
		private String A532CamPLEdici ;
		private String Gx_emsg ;
		private String A528CamAtribut ;
		private IDataStoreProvider pr_default ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private GxSimpleCollection<String> AV18lineas ;
		private GxFile AV17file ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
	}

}
