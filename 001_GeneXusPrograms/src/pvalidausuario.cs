/*
 * Validates a login and returns a permission string, profile name, profile number and a cancel
 * flag that is "S" when the login fails. The run first loads global settings, runs a one-time
 * schema step (S141) and a version step (S151), and then reads the LDAP and lockout parameters.
 * Without LDAP, S131 checks the user row (lock state, SHA-256 password hashes, failure counter)
 * and then loads the profile. With LDAP, the directory's group names pick the lowest-hierarchy
 * profile through S111, S121 loads that profile, and S131 is the fallback when no group matches.
 * Subroutines share state through instance fields and signal an early stop through returnInSub,
 * after which cleanup commits and closes.
 */
using System;
using System.Data;
using System.Threading;
using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Data.ADO;
using System.Xml.Serialization;
using GeneXus.Data;
using GeneXus.Http.Server;
using GeneXus.Http.Client;
using GeneXus.Procedure;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
using GeneXus.Programs.genexuscryptography;
using GeneXus.Programs;
namespace GeneXus.Programs
{
	public class pvalidausuario : GXProcedure
	{
		/// <summary>
		/// Standalone entry: builds its own context and loads the data stores, and marks itself
		/// main so that cleanup also closes the connections.
		/// </summary>
		public pvalidausuario( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Nested entry: runs on the caller's context, and IsMain false keeps cleanup from closing
		/// the caller's connections.
		/// </summary>
		public pvalidausuario( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// Synchronous entry. The outputs are reset before the run, so a caller sees empty or zero
		/// values when a step stops early; they are copied out on both the normal path and the
		/// error-handler path.
		/// </summary>
		public void execute( string aP0_Usuario ,
		                     string aP1_contrasenia ,
		                     out string aP2_permisos ,
		                     out string aP3_UsuPerfil ,
		                     out short aP4_PrfCorrelativo ,
		                     out string aP5_Cancel )
		{
			this.AV9Usuario = aP0_Usuario;
			this.AV12contrasenia = aP1_contrasenia;
			this.AV20permisos = "" ;
			this.AV18UsuPerfil = "" ;
			this.AV21PrfCorrelativo = 0 ;
			this.AV8Cancel = "" ;
			// initialize must come before executePrivate because it creates pr_default and the
			// cursor buffers that S111, S121 and S131 read.
			initialize();
			try
			{
				executePrivate();
			}
			catch ( ReturnInErrorHandlerException )
			{
				cleanup();
				aP2_permisos=this.AV20permisos;
				aP3_UsuPerfil=this.AV18UsuPerfil;
				aP4_PrfCorrelativo=this.AV21PrfCorrelativo;
				aP5_Cancel=this.AV8Cancel;
				return;
			}
			aP2_permisos=this.AV20permisos;
			aP3_UsuPerfil=this.AV18UsuPerfil;
			aP4_PrfCorrelativo=this.AV21PrfCorrelativo;
			aP5_Cancel=this.AV8Cancel;
		}

		/// <summary>
		/// Same call, but the cancel flag is returned as the result instead of as an out parameter.
		/// </summary>
		public string executeUdp( string aP0_Usuario ,
		                          string aP1_contrasenia ,
		                          out string aP2_permisos ,
		                          out string aP3_UsuPerfil ,
		                          out short aP4_PrfCorrelativo )
		{
			execute(aP0_Usuario, aP1_contrasenia, out aP2_permisos, out aP3_UsuPerfil, out aP4_PrfCorrelativo, out aP5_Cancel);
			return AV8Cancel ;
		}

		/// <summary>
		/// Queues a fresh instance on the thread pool, carrying the caller's submit configuration
		/// and culture, and returns at once. The out values are copied from this instance's fields,
		/// not from the queued one, so they do not carry the background run's result.
		/// </summary>
		public void executeSubmit( string aP0_Usuario ,
		                           string aP1_contrasenia ,
		                           out string aP2_permisos ,
		                           out string aP3_UsuPerfil ,
		                           out short aP4_PrfCorrelativo ,
		                           out string aP5_Cancel )
		{
			pvalidausuario objpvalidausuario;
			objpvalidausuario = new pvalidausuario();
			objpvalidausuario.AV9Usuario = aP0_Usuario;
			objpvalidausuario.AV12contrasenia = aP1_contrasenia;
			objpvalidausuario.AV20permisos = "" ;
			objpvalidausuario.AV18UsuPerfil = "" ;
			objpvalidausuario.AV21PrfCorrelativo = 0 ;
			objpvalidausuario.AV8Cancel = "" ;
			objpvalidausuario.context.SetSubmitInitialConfig(context);
			objpvalidausuario.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpvalidausuario);
			aP2_permisos=this.AV20permisos;
			aP3_UsuPerfil=this.AV18UsuPerfil;
			aP4_PrfCorrelativo=this.AV21PrfCorrelativo;
			aP5_Cancel=this.AV8Cancel;
		}

		/// <summary>
		/// Thread-pool callback: runs the queued instance and logs any exception to the event log
		/// under "Design" before rethrowing it.
		/// </summary>
		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pvalidausuario)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		/// <summary>
		/// Main flow. Each subroutine clears returnInSub on entry and sets it only to stop the run,
		/// so every call is followed by a check that runs cleanup and returns.
		/// </summary>
		void executePrivate( )
		{
			// Loads the global settings record. Its Base value names the company in messages, and
			// its Version is used by S151.
			new GeneXus.Programs.getglobal(context ).execute( out  AV25SDTGlobal) ;
			S141( ) ;
			if ( returnInSub )
			{
				cleanup();
				if (true) return;
			}
			S151( ) ;
			if ( returnInSub )
			{
				cleanup();
				if (true) return;
			}
			// Cancel starts as "N" here, and only S121 and S131 change it to "S". An early return
			// before this line leaves it empty.
			AV8Cancel = "N" ;
			AV20permisos = "" ;
			AV21PrfCorrelativo = 0 ;
			AV22base = AV25SDTGlobal.gxTpr_Base;
			GXt_char1 = "LDAP" ;
			GXt_char2 = "USALDAP" ;
			GXt_int3 = 0 ;
			// Each pparln40 call reads a numeric parameter by group and key into the last
			// argument; a value of 0 for the LDAP flag selects the local user check.
			new GeneXus.Programs.pparln40(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV27UsaLDAP) ;
			GXt_char4 = "Configur" ;
			GXt_char5 = "CANTINTFAL" ;
			GXt_int6 = 0 ;
			// maxIntLog is the number of failures before lockout, and 0 turns lockout off.
			// cantMinDesbloqueo is the number of minutes after which a lock is lifted, and 0 keeps
			// locked users locked.
			new GeneXus.Programs.pparln40(context ).execute( ref  GXt_char4, ref  GXt_char5, ref  GXt_int6, ref  AV43maxIntLog) ;
			GXt_char7 = "Configur" ;
			GXt_char8 = "CANTMINDES" ;
			GXt_int9 = 0 ;
			new GeneXus.Programs.pparln40(context ).execute( ref  GXt_char7, ref  GXt_char8, ref  GXt_int9, ref  AV45cantMinDesbloqueo) ;
			if ( AV27UsaLDAP == 0 )
			{
				S131( ) ;
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
			}
			else
			{
				// The GXt_ temporaries are reused in swapped order, but each one is reset before
				// it is passed by ref, so no value carries over.
				GXt_char8 = "LDAP" ;
				GXt_char7 = "DOMINIO" ;
				GXt_int9 = 0 ;
				new GeneXus.Programs.pparlc(context ).execute( ref  GXt_char8, ref  GXt_char7, ref  GXt_int9, ref  AV39Dominio) ;
				GXt_char5 = "LDAP" ;
				GXt_char4 = "SERVIDOR" ;
				GXt_int6 = 0 ;
				new GeneXus.Programs.pparlc(context ).execute( ref  GXt_char5, ref  GXt_char4, ref  GXt_int6, ref  AV37Host) ;
				GXt_char2 = "LDAP" ;
				GXt_char1 = "PUERTO" ;
				GXt_int3 = 0 ;
				new GeneXus.Programs.pparln90(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV38Puerto) ;
				GXt_char10 = "LDAP" ;
				GXt_char11 = "FILTRODN" ;
				GXt_int12 = 0 ;
				new GeneXus.Programs.pparlv(context ).execute( ref  GXt_char10, ref  GXt_char11, ref  GXt_int12, ref  AV42distinguishedName) ;
				// Queries the directory with the user's own credentials and returns group names;
				// an empty list sends the login to the local check below.
				new GeneXus.Programs.ldap_grupos(context ).execute(  "U",  AV37Host,  AV38Puerto,  AV39Dominio,  AV9Usuario,  AV12contrasenia,  AV40defaultNameContext,  AV42distinguishedName, out  AV30GruposLDAP) ;
				AV19UsuPerfilEnc = "" ;
				// 99 is the starting threshold. S111 keeps only profiles whose hierarchy is lower,
				// so a profile at 99 or above is never chosen.
				AV33PrfJerarquiaAnt = 99 ;
				if ( AV30GruposLDAP.Count > 0 )
				{
					AV31i = 1 ;
					// The index is 1-based, and the first empty group name ends the scan, so any
					// names after it are ignored.
					while ( AV31i <= AV30GruposLDAP.Count )
					{
						if ( StringUtil.StrCmp(AV30GruposLDAP.GetString(AV31i), "") != 0 )
						{
							AV32GrupoTexto = StringUtil.Trim( AV30GruposLDAP.GetString(AV31i));
							S111( ) ;
							if ( returnInSub )
							{
								cleanup();
								if (true) return;
							}
						}
						else
						{
							if (true) break;
						}
						AV31i = (short)(AV31i+1);
					}
					// When any group matched, S121 loads that profile by its key; otherwise the
					// login falls back to the local user and password check.
					if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV19UsuPerfilEnc)) )
					{
						S121( ) ;
						if ( returnInSub )
						{
							cleanup();
							if (true) return;
						}
					}
					else
					{
						S131( ) ;
						if ( returnInSub )
						{
							cleanup();
							if (true) return;
						}
					}
				}
				else
				{
					S131( ) ;
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
			}
			cleanup();
		}

		/// <summary>
		/// For the current group name, scans the Perfiles rows from cursor 0 and keeps the key with
		/// the lowest hierarchy seen so far across all groups. Example: groups mapping to
		/// hierarchies 5 and then 2 leave the second key, and a later 7 does not replace it.
		/// </summary>
		protected void S111( )
		{
			returnInSub = false;
			context.Gx_ope = "Fetch";
			context.Gx_etb = "Perfiles";
			/* Using cursor P000O2 */
			pr_default.execute(0, new Object[] {AV32GrupoTexto});
			// Reads rows until the cursor status becomes 101.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1441PrfGruLDAP = P000O2_A1441PrfGruLDAP[0];
				A1442PrfJerarqu = P000O2_A1442PrfJerarqu[0];
				A5PrfClave = P000O2_A5PrfClave[0];
				if ( A1442PrfJerarqu < AV33PrfJerarquiaAnt )
				{
					AV19UsuPerfilEnc = A5PrfClave;
					AV33PrfJerarquiaAnt = A1442PrfJerarqu;
				}
				pr_default.readNext(0);
			}
			// The cursor is closed so that the next group can reuse index 0.
			pr_default.close(0);
		}

		/// <summary>
		/// Loads the profile chosen from the LDAP groups by its key through cursor 1, using only
		/// the first row.
		/// </summary>
		protected void S121( )
		{
			returnInSub = false;
			AV57GXLvl88 = 0;
			context.Gx_ope = "Fetch";
			context.Gx_etb = "Perfiles";
			/* Using cursor P000O3 */
			pr_default.execute(1, new Object[] {AV19UsuPerfilEnc});
			// A fetch error sets the found flag, so the "profile not valid" message below is not
			// added in that case.
			if ( context.Gx_err != 0 )
			{
				AV57GXLvl88 = 1;
			}
			while ( (pr_default.getStatus(1) != 101) )
			{
				A5PrfClave = P000O3_A5PrfClave[0];
				A1219PrfDatos = P000O3_A1219PrfDatos[0];
				A6PrfCorrela = P000O3_A6PrfCorrela[0];
				AV57GXLvl88 = 1;
				// The stored data is padded to 282 characters and passed through pencriptar in
				// mode "D". Permissions are then the 200 characters from position 83 and the
				// profile name is the 20 from position 3. Unlike in S131, no second data field is
				// appended.
				AV17PrfDatos = StringUtil.PadR( A1219PrfDatos, 282, " ");
				GXt_char11 = AV17PrfDatos;
				new GeneXus.Programs.pencriptar(context ).execute(  AV17PrfDatos,  282,  "D", out  AV11error, out  GXt_char11) ;
				AV17PrfDatos = GXt_char11;
				AV20permisos = StringUtil.Substring( AV17PrfDatos, 83, 200);
				AV18UsuPerfil = StringUtil.Substring( AV17PrfDatos, 3, 20);
				AV21PrfCorrelativo = A6PrfCorrela;
				/* Exit For each command. Update data (if necessary), close cursors & exit. */
				if (true) break;
			}
			pr_default.close(1);
			// When no row is found, a message naming the company is added and Cancel is set to
			// "S". returnInSub stays false, so executePrivate continues to its final cleanup.
			if ( AV57GXLvl88 == 0 )
			{
				GX_msglist.addItem("Perfil no válido en empresa " + AV22base);
				AV8Cancel = "S" ;
			}
		}

		/// <summary>
		/// Local login: looks up the user, applies the lock rules and password checks, writes back
		/// the lock fields and the counter, and then loads and checks the profile.
		/// </summary>
		protected void S131( )
		{
			returnInSub = false;
			// The lookup key is the upper-cased name padded to 20 and passed through pencriptar in
			// mode "E", so names match regardless of case.
			AV23UsuNombreEnc = StringUtil.PadR( StringUtil.Upper( AV9Usuario), 20, " ");
			GXt_char11 = AV23UsuNombreEnc;
			new GeneXus.Programs.pencriptar(context ).execute(  AV23UsuNombreEnc,  20,  "E", out  AV11error, out  GXt_char11) ;
			AV23UsuNombreEnc = GXt_char11;
			AV58GXLvl111 = 0;
			context.Gx_ope = "Fetch";
			context.Gx_etb = "Usuarios";
			/* Using cursor P000O4 */
			pr_default.execute(2, new Object[] {AV23UsuNombreEnc});
			if ( context.Gx_err != 0 )
			{
				AV58GXLvl111 = 1;
			}
			// Only the first row is handled, because every path through the body reaches the
			// update and the break.
			while ( (pr_default.getStatus(2) != 101) )
			{
				A1UsuNombre = P000O4_A1UsuNombre[0];
				A2026UsuBloquea = P000O4_A2026UsuBloquea[0];
				n2026UsuBloquea = P000O4_n2026UsuBloquea[0];
				A2027UsuFecBloq = P000O4_A2027UsuFecBloq[0];
				n2027UsuFecBloq = P000O4_n2027UsuFecBloq[0];
				A1792UsuContErr = P000O4_A1792UsuContErr[0];
				n1792UsuContErr = P000O4_n1792UsuContErr[0];
				A1337UsuDatos = P000O4_A1337UsuDatos[0];
				A3UsuContra = P000O4_A3UsuContra[0];
				n3UsuContra = P000O4_n3UsuContra[0];
				AV58GXLvl111 = 1;
				if ( A2026UsuBloquea )
				{
					// The time since the lock is divided by 60 into whole minutes. The condition
					// reduces to: the limit is not zero and the elapsed time is at least the
					// limit. Example: with a limit of 15 and a lock set 20 minutes ago, the user
					// is unlocked and the counter reset; with a limit of 0, the user stays locked
					// and the login is cancelled.
					AV46MinutosConcurridos = (short)(DateTimeUtil.TDiff(DateTimeUtil.ServerNow( context, pr_default), A2027UsuFecBloq)/ (double)(60));
					if ( ( ( AV46MinutosConcurridos >= AV45cantMinDesbloqueo ) || ( AV45cantMinDesbloqueo == 0 ) ) && ( AV45cantMinDesbloqueo != 0 ) )
					{
						A2026UsuBloquea = false;
						n2026UsuBloquea = false;
						A2027UsuFecBloq = (DateTime)(DateTime.MinValue);
						n2027UsuFecBloq = false;
						A1792UsuContErr = 0;
						n1792UsuContErr = false;
					}
					else
					{
						AV8Cancel = "S" ;
						GX_msglist.addItem("El usuario está bloqueado, no se puede ingresar.");
					}
				}
				// Skipped for a user who is still locked. Such a user still gets the write-back
				// below, with unchanged values.
				if ( StringUtil.StrCmp(AV8Cancel, "S") != 0 )
				{
					// The user data is padded to 72 and passed through pencriptar in mode "D"; the
					// profile name is the 20 characters from position 53.
					AV15UsuDatos = StringUtil.PadR( A1337UsuDatos, 72, " ");
					GXt_char11 = AV15UsuDatos;
					new GeneXus.Programs.pencriptar(context ).execute(  AV15UsuDatos,  72,  "D", out  AV11error, out  GXt_char11) ;
					AV15UsuDatos = GXt_char11;
					AV18UsuPerfil = StringUtil.Substring( AV15UsuDatos, 53, 20);
					// The SHA-256 hash of the password is compared first as typed and then
					// upper-cased, so either form of the stored hash is accepted.
					AV51pwdAVerificar = AV50Hashing.dohash("SHA256", AV12contrasenia);
					if ( StringUtil.StrCmp(AV51pwdAVerificar, A3UsuContra) != 0 )
					{
						AV52pwdAVerificarUpper = AV50Hashing.dohash("SHA256", StringUtil.Upper( AV12contrasenia));
						if ( StringUtil.StrCmp(AV52pwdAVerificarUpper, A3UsuContra) != 0 )
						{
							// Each failure waits for a delay that grows with the stored error
							// count before the counter is updated.
							if ( A1792UsuContErr >= 1 )
							{
								AV29Ret = (short)(GXUtil.Sleep((int)(A1792UsuContErr)));
							}
							// With lockout on, the counter rises until it equals the limit; the
							// user is then locked, stamped with the server time, and the counter
							// is reset. Example with a limit of 3: a stored 2 becomes 3 and locks
							// the user, while a stored 0 becomes 1 and gives the wrong-password
							// message.
							if ( AV43maxIntLog != 0 )
							{
								if ( A1792UsuContErr < AV43maxIntLog )
								{
									A1792UsuContErr = (short)(A1792UsuContErr+1);
									n1792UsuContErr = false;
								}
								if ( A1792UsuContErr == AV43maxIntLog )
								{
									A2026UsuBloquea = true;
									n2026UsuBloquea = false;
									A2027UsuFecBloq = DateTimeUtil.ServerNow( context, pr_default);
									n2027UsuFecBloq = false;
									A1792UsuContErr = 0;
									n1792UsuContErr = false;
									GX_msglist.addItem("Usuario bloqueado, contáctese con un Administrador.");
								}
								else
								{
									GX_msglist.addItem("Usuario o contraseña incorrectos en empresa  " + AV22base);
								}
							}
							else
							{
								// With lockout off, the counter still rises but is capped at 10,
								// and no lock is set.
								if ( A1792UsuContErr < 10 )
								{
									A1792UsuContErr = (short)(A1792UsuContErr+1);
									n1792UsuContErr = false;
								}
								GX_msglist.addItem("Usuario o contraseña incorrectos en empresa  " + AV22base);
							}
							AV8Cancel = "S" ;
						}
						else
						{
							// A matching password while LDAP is configured means the directory
							// path found no profile, so a session note records that the local user
							// was used.
							if ( AV27UsaLDAP == 1 )
							{
								AV53websession.Set("NoUsoLDAP", "No se ha podido establecer la conexión con el LDAP configurado, se ha utilizado el usuario de GENTE.");
							}
							// A successful login clears the failure counter.
							if ( A1792UsuContErr != 0 )
							{
								A1792UsuContErr = 0;
								n1792UsuContErr = false;
							}
						}
					}
					else
					{
						if ( AV27UsaLDAP == 1 )
						{
							AV53websession.Set("NoUsoLDAP", "No se ha podido establecer la conexión con el LDAP configurado, se ha utilizado el usuario de GENTE.");
						}
						if ( A1792UsuContErr != 0 )
						{
							A1792UsuContErr = 0;
							n1792UsuContErr = false;
						}
					}
				}
				// Writes the lock flag, lock time and counter for this user, passing each value
				// with its paired n flag, and then marks the Usuarios cache as changed.
				context.Gx_ope = "Update";
				context.Gx_etb = "Usuarios";
				/* Using cursor P000O5 */
				pr_default.execute(3, new Object[] {n2026UsuBloquea, A2026UsuBloquea, n2027UsuFecBloq, A2027UsuFecBloq, n1792UsuContErr, A1792UsuContErr, A1UsuNombre});
				pr_default.close(3);
				dsDefault.SmartCacheProvider.SetUpdated("Usuarios") ;
				/* Exiting from a for first loop. */
				if (true) break;
			}
			pr_default.close(2);
			// Reached when there is no user row and no fetch error; the login is cancelled with a
			// message.
			if ( AV58GXLvl111 == 0 )
			{
				if ( AV34RetConexion > 0 )
				{
					GX_msglist.addItem(AV28msgError);
				}
				else
				{
					GX_msglist.addItem("Usuario o contraseña incorrectos en empresa " + AV22base);
				}
				AV8Cancel = "S" ;
			}
			// Any cancel so far stops the run here, and the profile is not read.
			if ( StringUtil.StrCmp(AV8Cancel, "S") == 0 )
			{
				returnInSub = true;
				if (true) return;
			}
			// The profile name from the user data, padded to 20 and passed through pencriptar in
			// mode "E", is the Perfiles key for cursor 4.
			AV19UsuPerfilEnc = StringUtil.PadR( AV18UsuPerfil, 20, " ");
			GXt_char11 = AV19UsuPerfilEnc;
			new GeneXus.Programs.pencriptar(context ).execute(  AV19UsuPerfilEnc,  20,  "E", out  AV11error, out  GXt_char11) ;
			AV19UsuPerfilEnc = GXt_char11;
			AV59GXLvl215 = 0;
			context.Gx_ope = "Fetch";
			context.Gx_etb = "Perfiles";
			/* Using cursor P000O6 */
			pr_default.execute(4, new Object[] {AV19UsuPerfilEnc});
			if ( context.Gx_err != 0 )
			{
				AV59GXLvl215 = 1;
			}
			while ( (pr_default.getStatus(4) != 101) )
			{
				A5PrfClave = P000O6_A5PrfClave[0];
				A1219PrfDatos = P000O6_A1219PrfDatos[0];
				A1443PrfDatosF = P000O6_A1443PrfDatosF[0];
				A6PrfCorrela = P000O6_A6PrfCorrela[0];
				AV59GXLvl215 = 1;
				AV17PrfDatos = StringUtil.PadR( A1219PrfDatos, 282, " ");
				GXt_char11 = AV17PrfDatos;
				new GeneXus.Programs.pencriptar(context ).execute(  AV17PrfDatos,  282,  "D", out  AV11error, out  GXt_char11) ;
				AV17PrfDatos = GXt_char11;
				// The second data field is passed through pencriptar with length 2000, and its
				// trimmed result is appended to the 200 permission characters.
				AV35PrfDatosF = A1443PrfDatosF;
				GXt_char11 = AV35PrfDatosF;
				new GeneXus.Programs.pencriptar(context ).execute(  AV35PrfDatosF,  2000,  "D", out  AV11error, out  GXt_char11) ;
				AV35PrfDatosF = GXt_char11;
				// The profile name inside the profile data must equal the one from the user data;
				// otherwise the login is cancelled as an invalid profile.
				if ( StringUtil.StrCmp(AV18UsuPerfil, StringUtil.Substring( AV17PrfDatos, 3, 20)) != 0 )
				{
					GX_msglist.addItem("Perfil inválido en empresa " + AV22base);
					AV8Cancel = "S" ;
					/* Exit For each command. Update data (if necessary), close cursors & exit. */
					if (true) break;
				}
				AV20permisos = StringUtil.Substring( AV17PrfDatos, 83, 200) + StringUtil.Trim( AV35PrfDatosF);
				AV21PrfCorrelativo = A6PrfCorrela;
				/* Exit For each command. Update data (if necessary), close cursors & exit. */
				if (true) break;
			}
			pr_default.close(4);
			if ( AV59GXLvl215 == 0 )
			{
				GX_msglist.addItem("Perfil inválido en empresa " + AV22base);
				AV8Cancel = "S" ;
			}
		}

		/// <summary>
		/// One-time schema step guarded by the parameter VARIOS/USUCONTERR. When that parameter
		/// reads 0, the step adds the UsuContErr column, sets it to 0 on every row, adds ParValorLV
		/// to Parametr, and then stores 1 so that later runs skip this block.
		/// </summary>
		protected void S141( )
		{
			returnInSub = false;
			AV36flagUsuContErr = 0;
			GXt_char11 = "VARIOS" ;
			GXt_char10 = "USUCONTERR" ;
			GXt_int12 = 0 ;
			GXt_decimal13 = AV36flagUsuContErr;
			new GeneXus.Programs.pparlns(context ).execute( ref  GXt_char11, ref  GXt_char10, ref  GXt_int12, ref  GXt_decimal13) ;
			AV36flagUsuContErr = Convert.ToInt16(GXt_decimal13);
			if ( AV36flagUsuContErr == 0 )
			{
				new GeneXus.Core.genexus.common.SdtLog(context).write("CreaUsuContErr", AV60Pgmname, 10);
				context.Gx_etb = "N/A" ;
				cmdBuffer="  ALTER TABLE [Usuarios] ADD [UsuContErr] SMALLINT NULL " ;
				// Each statement runs with S161 as its error handler, which logs any failure.
				RGZ = new GeneXus.Data.ADO.GxCommand(this.dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GeneXus.Data.GxErrorHandler(new GeneXus.Data.ErrorHandler(S161), context.ErrorHandlerInfo));
				RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
				RGZ.ExecuteStmt();
				RGZ.Drop();
				context.Gx_etb = "N/A" ;
				// Must follow the ALTER, because the UPDATE needs the column to exist.
				cmdBuffer="  UPDATE [Usuarios] SET [UsuContErr]=0 " ;
				RGZ = new GeneXus.Data.ADO.GxCommand(this.dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GeneXus.Data.GxErrorHandler(new GeneXus.Data.ErrorHandler(S161), context.ErrorHandlerInfo));
				RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
				RGZ.ExecuteStmt();
				RGZ.Drop();
				context.Gx_etb = "N/A" ;
				cmdBuffer="  ALTER TABLE [Parametr] ADD [ParValorLV] VARCHAR(MAX) NULL; " ;
				RGZ = new GeneXus.Data.ADO.GxCommand(this.dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GeneXus.Data.GxErrorHandler(new GeneXus.Data.ErrorHandler(S161), context.ErrorHandlerInfo));
				RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_NOMASK | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
				RGZ.ExecuteStmt();
				RGZ.Drop();
				AV36flagUsuContErr = 1;
				GXt_char11 = "VARIOS" ;
				GXt_char10 = "USUCONTERR" ;
				GXt_int12 = 0 ;
				GXt_decimal13 = AV36flagUsuContErr;
				// The flag is written last, so if a run stops before this point the block runs
				// again the next time.
				new GeneXus.Programs.ppargns(context ).execute( ref  GXt_char11, ref  GXt_char10, ref  GXt_int12, ref  GXt_decimal13) ;
				AV36flagUsuContErr = Convert.ToInt16(GXt_decimal13);
			}
		}

		/// <summary>
		/// When the global version is above 0 and at most 44, pcnv processes it and the returned
		/// value replaces the version in the record. Example: 44 is processed, while 44.5 and 0 are
		/// not.
		/// </summary>
		protected void S151( )
		{
			returnInSub = false;
			if ( ( AV25SDTGlobal.gxTpr_Version <= Convert.ToDecimal(44) ) && ( AV25SDTGlobal.gxTpr_Version > Convert.ToDecimal(0) ) )
			{
				GXt_decimal13 = AV25SDTGlobal.gxTpr_Version;
				new GeneXus.Programs.pcnv(context ).execute( ref  GXt_decimal13, ref  AV49mal) ;
				AV25SDTGlobal.gxTpr_Version = GXt_decimal13;
			}
		}

		/// <summary>
		/// Error handler for the cursors and for S141's statements. Builds a multi-line message
		/// with the error code, operation, native error and table, taken from the context fields
		/// set before each access, logs it at level 30 and sets Gx_eop to 2.
		/// </summary>
		protected void S161( )
		{
			returnInSub = false;
			Gx_msg = "Error " + StringUtil.Trim( StringUtil.Str( (decimal)(context.Gx_err), 3, 0)) + StringUtil.Chr( 13) ;
			Gx_msg = Gx_msg + " - Operación: " + context.Gx_ope + StringUtil.Chr( 13) ;
			Gx_msg = Gx_msg + " - Error nativo: " + context.Gx_dbt + StringUtil.Chr( 13) ;
			Gx_msg = Gx_msg + " - Tabla: " + context.Gx_etb ;
			new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV60Pgmname, 30);
			context.Gx_eop = 2 ;
		}

		/// <summary>
		/// Commits pending changes (the user update in S131 and the schema step), closes cursors,
		/// closes connections only when this instance owns the context, and then exits. It is
		/// called on every exit path of executePrivate.
		/// </summary>
		public override void cleanup( )
		{
			context.CommitDataStores( "pvalidausuario",pr_default);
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
		/// Must run before executePrivate. It creates the hashing and session objects and binds
		/// each cursor index to its row buffers: 0 group profiles, 1 LDAP profile, 2 user, 3 the
		/// user update with no returned columns, and 4 user profile.
		/// </summary>
		public override void initialize( )
		{
			AV20permisos = "";
			AV18UsuPerfil = "";
			AV8Cancel = "";
			AV25SDTGlobal = new SdtsdtGlobal(context);
			AV22base = "";
			GXt_char8 = "";
			GXt_char7 = "";
			AV39Dominio = "";
			GXt_char5 = "";
			GXt_char4 = "";
			AV37Host = "";
			GXt_char2 = "";
			GXt_char1 = "";
			AV42distinguishedName = "";
			AV40defaultNameContext = "";
			AV30GruposLDAP = new GxSimpleCollection<string>();
			AV19UsuPerfilEnc = "";
			AV32GrupoTexto = "";
			scmdbuf = "";
			P000O2_A1441PrfGruLDAP = new string[] {""} ;
			P000O2_A1442PrfJerarqu = new short[1] ;
			P000O2_A5PrfClave = new string[] {""} ;
			A1441PrfGruLDAP = "";
			A5PrfClave = "";
			P000O3_A5PrfClave = new string[] {""} ;
			P000O3_A1219PrfDatos = new string[] {""} ;
			P000O3_A6PrfCorrela = new short[1] ;
			A1219PrfDatos = "";
			AV17PrfDatos = "";
			AV11error = "";
			AV23UsuNombreEnc = "";
			P000O4_A1UsuNombre = new string[] {""} ;
			P000O4_A2026UsuBloquea = new bool[] {false} ;
			P000O4_n2026UsuBloquea = new bool[] {false} ;
			P000O4_A2027UsuFecBloq = new DateTime[] {DateTime.MinValue} ;
			P000O4_n2027UsuFecBloq = new bool[] {false} ;
			P000O4_A1792UsuContErr = new short[1] ;
			P000O4_n1792UsuContErr = new bool[] {false} ;
			P000O4_A1337UsuDatos = new string[] {""} ;
			P000O4_A3UsuContra = new string[] {""} ;
			P000O4_n3UsuContra = new bool[] {false} ;
			A1UsuNombre = "";
			A2027UsuFecBloq = (DateTime)(DateTime.MinValue);
			A1337UsuDatos = "";
			A3UsuContra = "";
			AV15UsuDatos = "";
			AV51pwdAVerificar = "";
			AV50Hashing = new GeneXus.Programs.genexuscryptography.SdtHashing(context);
			AV52pwdAVerificarUpper = "";
			AV53websession = context.GetSession();
			AV28msgError = "";
			P000O6_A5PrfClave = new string[] {""} ;
			P000O6_A1219PrfDatos = new string[] {""} ;
			P000O6_A1443PrfDatosF = new string[] {""} ;
			P000O6_A6PrfCorrela = new short[1] ;
			A1443PrfDatosF = "";
			AV35PrfDatosF = "";
			AV60Pgmname = "";
			cmdBuffer = "";
			ErrorHandler = new GeneXus.Data.GxErrorHandler();
			GXt_char11 = "";
			GXt_char10 = "";
			AV49mal = "";
			Gx_msg = "";
			pr_default = new DataStoreProvider(context, new pvalidausuario__default(),
				new Object[][] {
					new Object[] {
					P000O2_A1441PrfGruLDAP, P000O2_A1442PrfJerarqu, P000O2_A5PrfClave
					}
					, new Object[] {
					P000O3_A5PrfClave, P000O3_A1219PrfDatos, P000O3_A6PrfCorrela
					}
					, new Object[] {
					P000O4_A1UsuNombre, P000O4_A2026UsuBloquea, P000O4_n2026UsuBloquea, P000O4_A2027UsuFecBloq, P000O4_n2027UsuFecBloq, P000O4_A1792UsuContErr, P000O4_n1792UsuContErr, P000O4_A1337UsuDatos, P000O4_A3UsuContra, P000O4_n3UsuContra
					}
					, new Object[] {
					}
					, new Object[] {
					P000O6_A5PrfClave, P000O6_A1219PrfDatos, P000O6_A1443PrfDatosF, P000O6_A6PrfCorrela
					}
				}
			);
			// Uses the same S161 handler as the statements in S141.
			pr_default.setErrorHandler(new GeneXus.Data.GxErrorHandler(new GeneXus.Data.ErrorHandler(S161), context.ErrorHandlerInfo));
			AV60Pgmname = "PValidaUsuario";
			AV60Pgmname = "PValidaUsuario";
			// Clears the error code so that S121 and S131 see only errors from their own fetches.
			context.Gx_err = 0;
		}

		private short AV21PrfCorrelativo ;
		private short AV27UsaLDAP ;
		private short AV43maxIntLog ;
		private short AV45cantMinDesbloqueo ;
		private short GXt_int9 ;
		private short GXt_int6 ;
		private short GXt_int3 ;
		/// <summary>
		/// Lowest profile hierarchy found so far across the LDAP groups; it starts at 99 in
		/// executePrivate.
		/// </summary>
		private short AV33PrfJerarquiaAnt ;
		private short AV31i ;
		private short A1442PrfJerarqu ;
		private short AV57GXLvl88 ;
		private short A6PrfCorrela ;
		private short AV58GXLvl111 ;
		private short A1792UsuContErr ;
		private short AV46MinutosConcurridos ;
		private short AV29Ret ;
		private short AV34RetConexion ;
		private short AV59GXLvl215 ;
		private short AV36flagUsuContErr ;
		private short GXt_int12 ;
		private int AV38Puerto ;
		private decimal GXt_decimal13 ;
		private string AV9Usuario ;
		private string AV12contrasenia ;
		private string AV20permisos ;
		private string AV18UsuPerfil ;
		private string AV8Cancel ;
		private string AV22base ;
		private string GXt_char8 ;
		private string GXt_char7 ;
		private string AV39Dominio ;
		private string GXt_char5 ;
		private string GXt_char4 ;
		private string AV37Host ;
		private string GXt_char2 ;
		private string GXt_char1 ;
		private string AV40defaultNameContext ;
		private string AV19UsuPerfilEnc ;
		private string AV32GrupoTexto ;
		private string scmdbuf ;
		private string A1441PrfGruLDAP ;
		private string A5PrfClave ;
		private string AV11error ;
		private string AV23UsuNombreEnc ;
		private string A1UsuNombre ;
		private string A1337UsuDatos ;
		private string AV15UsuDatos ;
		private string AV28msgError ;
		private string AV60Pgmname ;
		private string cmdBuffer ;
		private string GXt_char11 ;
		private string GXt_char10 ;
		private string AV49mal ;
		private string Gx_msg ;
		private DateTime A2027UsuFecBloq ;
		/// <summary>
		/// Set by a subroutine to make executePrivate stop and clean up; it is cleared at the start
		/// of every subroutine.
		/// </summary>
		private bool returnInSub ;
		private bool A2026UsuBloquea ;
		/// <summary>
		/// Flags passed with each value to the user update; the code sets each one to false
		/// whenever it assigns the matching value.
		/// </summary>
		private bool n2026UsuBloquea ;
		private bool n2027UsuFecBloq ;
		private bool n1792UsuContErr ;
		private bool n3UsuContra ;
		private string A1219PrfDatos ;
		private string AV17PrfDatos ;
		private string A1443PrfDatosF ;
		private string AV35PrfDatosF ;
		private string AV42distinguishedName ;
		private string A3UsuContra ;
		private string AV51pwdAVerificar ;
		private string AV52pwdAVerificarUpper ;
		private GeneXus.Programs.genexuscryptography.SdtHashing AV50Hashing ;
		private IGxSession AV53websession ;
		private GeneXus.Data.ADO.GxCommand RGZ ;
		private IDataStoreProvider pr_default ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		/// <summary>
		/// Single-element buffers that the cursor fills for each row read; the A fields copy
		/// element 0.
		/// </summary>
		private string[] P000O2_A1441PrfGruLDAP ;
		private short[] P000O2_A1442PrfJerarqu ;
		private string[] P000O2_A5PrfClave ;
		private string[] P000O3_A5PrfClave ;
		private string[] P000O3_A1219PrfDatos ;
		private short[] P000O3_A6PrfCorrela ;
		private string[] P000O4_A1UsuNombre ;
		private bool[] P000O4_A2026UsuBloquea ;
		private bool[] P000O4_n2026UsuBloquea ;
		private DateTime[] P000O4_A2027UsuFecBloq ;
		private bool[] P000O4_n2027UsuFecBloq ;
		private short[] P000O4_A1792UsuContErr ;
		private bool[] P000O4_n1792UsuContErr ;
		private string[] P000O4_A1337UsuDatos ;
		private string[] P000O4_A3UsuContra ;
		private bool[] P000O4_n3UsuContra ;
		private string[] P000O6_A5PrfClave ;
		private string[] P000O6_A1219PrfDatos ;
		private string[] P000O6_A1443PrfDatosF ;
		private short[] P000O6_A6PrfCorrela ;
		private GeneXus.Data.GxErrorHandler ErrorHandler ;
		private string aP2_permisos ;
		private string aP3_UsuPerfil ;
		private short aP4_PrfCorrelativo ;
		private string aP5_Cancel ;
		private GxSimpleCollection<string> AV30GruposLDAP ;
		private SdtsdtGlobal AV25SDTGlobal ;
	}

}
