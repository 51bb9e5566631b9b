/*
 * Runs one numbered step, from 1 to 13, of a login and start-up sequence, chosen by the `proceso`
 * argument, and reports failure through the `mal` string ("N" to go on, "S" once a step has
 * failed). execute and executeUdp copy the arguments in, call initialize, then run executePrivate
 * on the calling thread; executeSubmit runs the same work on a thread-pool worker. executePrivate
 * branches on the step number. Most steps pass data to later steps through the web session (the
 * SDTPGente XML, module flags, menu options) and through the global SDT read with getglobal and
 * saved with setglobal. Every branch ends in cleanup.
 */
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Http;
using GeneXus.Mail;
using GeneXus.Metadata;
using GeneXus.Programs;
using GeneXus.Procedure;
using GeneXus.Reorg;
using GeneXus.Reports;
using GeneXus.Storage;
using GeneXus.Utils;
using GeneXus.Webservice.HttpClient;
using GeneXus.WebServices;
using System;
using System.Drawing.Printing;
using System.Net.Http;
using System.Net.Mail;
using System.Threading;
using System.Web.Security;
using System.Xml.Serialization;
namespace GeneXus.Programs
{
   public class pgente : GXProcedure
   {
      /// <summary>
      /// Standalone constructor: builds its own context, loads the data stores and sets the theme.
      /// IsMain is true, so cleanup closes this context's connections.
      /// </summary>
      public pgente( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores(context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Constructor for calls from another program. It shares the caller's context and sets IsMain
      /// to false, so cleanup leaves the caller's connections open.
      /// </summary>
      public pgente( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( short aP0_proceso ,
                           ref string aP1_mal )
      {
         // The flag must be copied in before initialize. initialize does not reset AV13mal, so a
         // failure passed in by the caller stays in force for the guarded steps.
         this.AV29proceso = aP0_proceso;
         this.AV13mal = aP1_mal;
         initialize();
         executePrivate();
         aP1_mal=this.AV13mal;
      }

      public string executeUdp( short aP0_proceso )
      {
         // Uses the private aP1_mal field as the in/out slot and returns the flag as left by
         // executePrivate.
         execute(aP0_proceso, ref aP1_mal);
         return AV13mal ;
      }

      public void executeSubmit( short aP0_proceso ,
                                 ref string aP1_mal )
      {
         // A second instance is built with the parameterless constructor, so it owns its context
         // and closes its connections in cleanup. The inputs are copied onto it before it is
         // queued.
         pgente objpgente;
         objpgente = new pgente();
         objpgente.AV29proceso = aP0_proceso;
         objpgente.AV13mal = aP1_mal;
         objpgente.context.SetSubmitInitialConfig(context);
         objpgente.initialize();
         // The step runs on a thread-pool thread with the culture carried over. The value written
         // back below comes from this instance, so it does not reflect the queued run.
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpgente);
         aP1_mal=this.AV13mal;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((pgente)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Logs the exception under the "Design" source, then rethrows it on the worker thread.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // Step 1 needs no incoming flag. It seeds the global SDT (Educativa 0, Base "master",
         // program version text) and records the client address in the session under "RemoteAddr".
         if ( AV29proceso == 1 )
         {
            AV20SdtGlobal.gxTpr_Educativa = 0;
            AV20SdtGlobal.gxTpr_Base = "master";
            AV20SdtGlobal.gxTpr_Versionprg = "1077";
            new setglobal(context ).execute( ref  AV20SdtGlobal) ;
            AV23WebSession.Set("RemoteAddr", context.GetRemoteAddress());
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0)) + " &SdtGlobal " + AV20SdtGlobal.ToXml(false, true, "", "");
            new GeneXus.Core.genexus.common.SdtLog(context).write("&proceso = 1", AV47Pgmname, 10) ;
         }
         else if ( AV29proceso == 2 )
         {
            // Step 2 reads the server name and database credentials. Only when that read returns 0
            // does it try to connect to the "master" database with them.
            new leeservidor(context ).execute( out  AV30Servidor, out  AV22UsuarioBD, out  AV11ContraseniaBD, out  AV19retN) ;
            if ( AV19retN == 0 )
            {
               // conecta reports its status through an int out parameter. The int temp carries it,
               // and Convert.ToInt16 narrows it back, which throws OverflowException for values
               // outside the short range.
               GXt_int1 = (int)(AV19retN);
               AV8A_VariosSQL.conecta(AV22UsuarioBD, AV11ContraseniaBD, AV30Servidor, "master", out  GXt_int1, out  AV18retMsg) ;
               AV19retN = Convert.ToInt16(GXt_int1);
               if ( AV19retN > 0 )
               {
                  AV13mal = "S";
                  GX_msglist.addItem("No se encontró el servidor '"+AV30Servidor+"' o el usuario/contraseña de conexión son incorrectos.");
               }
            }
            else
            {
               // A nonzero result from leeservidor marks failure without adding a message for the
               // user.
               AV13mal = "S";
            }
            /* Execute user subroutine: S121 */
            S121 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
            // Log text concatenates without a space before "&retN". Str(proceso, 2, 0) gives a
            // 2-wide number, trimmed to "2". "Z9" prints retN in two positions, so retN 3 prints
            // as " 3".
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0)) + "&retN " + context.localUtil.Format( (decimal)(AV19retN), "Z9") + " &mal " + AV13mal;
            new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV47Pgmname, 10) ;
         }
         else if ( AV29proceso == 3 )
         {
            // Step 3 checks for TELLAVIO_MASTER and runs pcreasaicomaster only when existebd
            // returns nonzero; pcvsm then runs against the master base as long as no failure has
            // been flagged.
            if ( StringUtil.StrCmp(AV13mal, "N") == 0 )
            {
               if ( new existebd(context).executeUdp( "TELLAVIO_MASTER") != 0 )
               {
                  new pcreasaicomaster(context ).execute( out  AV19retN) ;
                  if ( AV19retN != 0 )
                  {
                     AV13mal = "S";
                  }
               }
            }
            if ( StringUtil.StrCmp(AV13mal, "N") == 0 )
            {
               new pcvsm(context ).execute( out  AV19retN) ;
               if ( AV19retN != 0 )
               {
                  AV13mal = "S";
               }
            }
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0)) + "&retN " + context.localUtil.Format( (decimal)(AV19retN), "Z9") + " &mal " + AV13mal;
            new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV47Pgmname, 10) ;
         }
         else if ( AV29proceso == 4 )
         {
            // Step 4 decodes the stored database user and password, asks the server for its
            // version and stores it in the global SDT.
            if ( StringUtil.StrCmp(AV13mal, "N") == 0 )
            {
               new getglobal(context ).execute( out  AV20SdtGlobal) ;
               // Each call seeds the shared temp before passing it. pdecryp64 returns the decoded
               // text through it, and that text is then copied to the real variable.
               GXt_char2 = AV22UsuarioBD;
               new pdecryp64(context ).execute(  AV20SdtGlobal.gxTpr_Usuariobd, out  GXt_char2) ;
               AV22UsuarioBD = GXt_char2;
               GXt_char2 = AV11ContraseniaBD;
               new pdecryp64(context ).execute(  AV20SdtGlobal.gxTpr_Contraseniabd, out  GXt_char2) ;
               AV11ContraseniaBD = GXt_char2;
               GXt_int1 = (int)(AV19retN);
               AV8A_VariosSQL.obtieneversionservidor(AV22UsuarioBD, AV11ContraseniaBD, AV20SdtGlobal.gxTpr_Servidor, out  AV32verN, out  GXt_int1, out  AV18retMsg) ;
               AV19retN = Convert.ToInt16(GXt_int1);
               // Str(verN, 8, 4) gives an 8-wide text with four decimals. For example, 15 becomes
               // " 15.0000" (seven characters, padded with one leading space). The retN from this
               // query is not checked.
               AV20SdtGlobal.gxTpr_Versionsqlserver = StringUtil.Str( AV32verN, 8, 4);
               new setglobal(context ).execute( ref  AV20SdtGlobal) ;
            }
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0)) + " &mal " + AV13mal;
            new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV47Pgmname, 10) ;
         }
         else if ( AV29proceso == 5 )
         {
            // Step 5 loads the global SDT even when the flag is already "S", but checks whether
            // the company database exists only when it is "N".
            new getglobal(context ).execute( out  AV20SdtGlobal) ;
            if ( StringUtil.StrCmp(AV13mal, "N") == 0 )
            {
               // Here a nonzero retN from existebd is treated as "company does not exist". It is
               // logged with the client IP to the login log and sets failure. A zero result is
               // recorded in the login audit instead.
               new existebd(context ).execute(  AV20SdtGlobal.gxTpr_Base, out  AV19retN) ;
               if ( AV19retN != 0 )
               {
                  GX_msglist.addItem("Empresa no existe");
                  Gx_msg = "IP: " + context.GetRemoteAddress() + " - Empresa no existe";
                  new pgrabaloglogin(context ).execute(  Gx_msg) ;
                  AV13mal = "S";
               }
               else
               {
                  Gx_msg = "IP: " + context.GetRemoteAddress() + ". Enter Login.";
                  new pgrabaauditorialogin(context ).execute(  Gx_msg) ;
               }
            }
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0)) + "&retN " + context.localUtil.Format( (decimal)(AV19retN), "Z9") + " &mal " + AV13mal;
            new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV47Pgmname, 10) ;
         }
         else if ( AV29proceso == 6 )
         {
            // Step 6 seeds AV24aplicacion with "GEN" before passing it by reference to pparlc for
            // parameter VARIOS/Aplicacion. This check runs whatever the incoming flag is.
            AV24aplicacion = "GEN";
            GXt_char2 = "VARIOS";
            GXt_char3 = "Aplicacion";
            GXt_int4 = 0;
            new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char3, ref  GXt_int4, ref  AV24aplicacion) ;
            // The comparison upper-cases the stored value first, so "gen" or "Gen" passes. Any
            // other value is logged to both login logs and sets failure.
            if ( StringUtil.StrCmp(StringUtil.Upper( AV24aplicacion), "GEN") != 0 )
            {
               GX_msglist.addItem("La empresa no es de GENTE");
               Gx_msg = "IP: " + context.GetRemoteAddress() + " - La empresa no es de GENTE";
               new pgrabaloglogin(context ).execute(  Gx_msg) ;
               new pgrabaauditorialogin(context ).execute(  Gx_msg) ;
               AV13mal = "S";
            }
            if ( StringUtil.StrCmp(AV13mal, "N") == 0 )
            {
               GXt_char3 = "VARIOS";
               GXt_char2 = "ESTADOHU";
               GXt_int4 = 0;
               new pparlc(context ).execute( ref  GXt_char3, ref  GXt_char2, ref  GXt_int4, ref  AV26ConvBD) ;
               // The conversion-state parameter must match "Convirtiendo" exactly (the comparison
               // is case-sensitive). On a match the step fails, and the message tells the user to
               // wait for the other conversion or restore a backup.
               if ( StringUtil.StrCmp(AV26ConvBD, "Convirtiendo") == 0 )
               {
                  GX_msglist.addItem("Hay otro usuario convirtiendo o se interrumpió el proceso de conversión en HUMANO. En el primer caso, espere hasta que termine. En el segundo caso, debe restaurar una copia de respaldo.");
                  AV13mal = "S";
               }
            }
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0)) + "&ConvBD " + AV26ConvBD + " &mal " + AV13mal;
            new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV47Pgmname, 10) ;
         }
         else if ( AV29proceso == 7 )
         {
            if ( StringUtil.StrCmp(AV13mal, "N") == 0 )
            {
               // Step 7 first refreshes the global version from parameter VARIOS/VERGEN and saves
               // it, so it is stored even if the credential check below fails.
               new getglobal(context ).execute( out  AV20SdtGlobal) ;
               GXt_decimal5 = 0;
               GXt_char3 = "VARIOS";
               GXt_char2 = "VERGEN";
               GXt_int4 = 0;
               new pparlns(context ).execute( ref  GXt_char3, ref  GXt_char2, ref  GXt_int4, ref  GXt_decimal5) ;
               AV20SdtGlobal.gxTpr_Version = GXt_decimal5;
               new setglobal(context ).execute( ref  AV20SdtGlobal) ;
               /* Execute user subroutine: S111 */
               S111 ();
               if ( returnInSub )
               {
                  cleanup();
                  return;
               }
               // pvalidausuario returns the permission string, profile key and correlative, and a
               // cancel flag. "S" in that flag means the credentials were rejected.
               new pvalidausuario(context ).execute(  AV21SDTPGente.gxTpr_Usunombre,  AV21SDTPGente.gxTpr_Usucontrasenia, out  AV28Permisos, out  AV14PrfClave, out  AV15PrfCorrelativo, out  AV25Cancel) ;
               if ( StringUtil.StrCmp(AV25Cancel, "S") == 0 )
               {
                  // The rejection message includes the client IP, the trimmed user name and the
                  // company. It goes to both the login log and the login audit.
                  Gx_msg = "IP: " + context.GetRemoteAddress() + " Usuario: " + StringUtil.Trim( AV21SDTPGente.gxTpr_Usunombre) + " - Empresa: " + AV21SDTPGente.gxTpr_Empresa + " - Detalle:  - Datos de acceso incorrectos";
                  new pgrabaloglogin(context ).execute(  Gx_msg) ;
                  new pgrabaauditorialogin(context ).execute(  Gx_msg) ;
                  AV13mal = "S";
               }
               else
               {
                  // On success the user name is stored upper-cased, and the password is stored
                  // only in its pencryp64-encoded form.
                  AV20SdtGlobal.gxTpr_Usunombre = StringUtil.Upper( AV21SDTPGente.gxTpr_Usunombre);
                  GXt_char3 = "";
                  new pencryp64(context ).execute( AV21SDTPGente.gxTpr_Usucontrasenia, out  GXt_char3) ;
                  AV20SdtGlobal.gxTpr_Usucontra = GXt_char3;
                  AV20SdtGlobal.gxTpr_Permisos = AV28Permisos;
                  AV20SdtGlobal.gxTpr_Prfclave = AV14PrfClave;
                  AV20SdtGlobal.gxTpr_Prfcorrelativo = AV15PrfCorrelativo;
                  // AV10CfVersion goes through pleeconfiguracion and then by reference through
                  // pparlns for VARIOS/VERGEN. The value left after both calls is the version
                  // saved.
                  new pleeconfiguracion(context ).execute( ref  AV9CfEmpresa, ref  AV10CfVersion) ;
                  GXt_char3 = "VARIOS";
                  GXt_char2 = "VERGEN";
                  GXt_int4 = 0;
                  new pparlns(context ).execute( ref  GXt_char3, ref  GXt_char2, ref  GXt_int4, ref  AV10CfVersion) ;
                  AV20SdtGlobal.gxTpr_Empresa = AV9CfEmpresa;
                  AV20SdtGlobal.gxTpr_Version = AV10CfVersion;
                  new setglobal(context ).execute( ref  AV20SdtGlobal) ;
               }
            }
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0)) + " &Cancel " + AV25Cancel + " &mal " + AV13mal;
            new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV47Pgmname, 10) ;
         }
         else if ( AV29proceso == 8 )
         {
            if ( StringUtil.StrCmp(AV13mal, "N") == 0 )
            {
               // Step 8 signs in by profile instead of by password. It reads the profile name from
               // the session SDT and looks up the matching profile row.
               new getglobal(context ).execute( out  AV20SdtGlobal) ;
               /* Execute user subroutine: S111 */
               S111 ();
               if ( returnInSub )
               {
                  cleanup();
                  return;
               }
               // The profile is right-padded to 20 characters and then encrypted with pencriptar
               // in mode "E". The encrypted text is the cursor's only parameter, so the padding
               // width must match what pencriptar expects.
               AV31UsuPerfilEnc = StringUtil.PadR( AV21SDTPGente.gxTpr_Perfil, 20, " ");
               GXt_char3 = AV31UsuPerfilEnc;
               new pencriptar(context ).execute(  AV31UsuPerfilEnc,  20, "E", out  AV27error, out  GXt_char3) ;
               AV31UsuPerfilEnc = GXt_char3;
               // Found flag: it stays 0 if the cursor returns no row, which selects the "profile
               // does not exist" branch below.
               AV48GXLvl166 = 0;
               /* Using cursor P00Y82 */
               pr_default.execute(0, new Object[] {AV31UsuPerfilEnc});
               // Status 101 ends the loop. Both paths in the body break, so only the first row
               // returned is used.
               while ( (pr_default.getStatus(0) != 101) )
               {
                  A5PrfClave = P00Y82_A5PrfClave[0];
                  A1219PrfDatos = P00Y82_A1219PrfDatos[0];
                  A1443PrfDatosF = P00Y82_A1443PrfDatosF[0];
                  A6PrfCorrela = P00Y82_A6PrfCorrela[0];
                  AV48GXLvl166 = 1;
                  // PrfDatos is padded to 282 characters before decryption in mode "D", so the
                  // fixed-position reads below always fall inside the text. The extra data is
                  // decrypted with length 2000.
                  AV16PrfDatos = StringUtil.PadR( A1219PrfDatos, 282, " ");
                  GXt_char3 = AV16PrfDatos;
                  new pencriptar(context ).execute(  AV16PrfDatos,  282, "D", out  AV27error, out  GXt_char3) ;
                  AV16PrfDatos = GXt_char3;
                  AV17PrfDatosF = A1443PrfDatosF;
                  GXt_char3 = AV17PrfDatosF;
                  new pencriptar(context ).execute(  AV17PrfDatosF,  2000, "D", out  AV27error, out  GXt_char3) ;
                  AV17PrfDatosF = GXt_char3;
                  // Substring counts from 1 (the module checks elsewhere read the first flag at
                  // position 1). Characters 3 to 22 of the decrypted data must equal the requested
                  // profile. Otherwise the step fails, and because the found flag is already 1,
                  // the "does not exist" message is skipped.
                  if ( StringUtil.StrCmp(AV21SDTPGente.gxTpr_Perfil, StringUtil.Substring( AV16PrfDatos, 3, 20)) != 0 )
                  {
                     GX_msglist.addItem("Perfil inválido en empresa " + AV20SdtGlobal.gxTpr_Base);
                     AV13mal = "S";
                     break;
                  }
                  // Permissions are built from characters 83 to 282 of the decrypted data,
                  // followed by the trimmed decrypted extra data.
                  AV28Permisos = StringUtil.Substring( AV16PrfDatos, 83, 200) + StringUtil.Trim( AV17PrfDatosF);
                  AV15PrfCorrelativo = A6PrfCorrela;
                  break;
               }
               // Closes cursor 0 both after a break and when no row was found.
               pr_default.close(0);
               if ( AV48GXLvl166 == 0 )
               {
                  GX_msglist.addItem("No existe perfil " + AV21SDTPGente.gxTpr_Perfil + " en empresa " + AV20SdtGlobal.gxTpr_Base);
                  Gx_msg = "IP: " + context.GetRemoteAddress() + " - No existe perfil " + AV21SDTPGente.gxTpr_Perfil + " en empresa " + AV20SdtGlobal.gxTpr_Base;
                  new pgrabaloglogin(context ).execute(  Gx_msg) ;
                  new pgrabaauditorialogin(context ).execute(  Gx_msg) ;
                  AV13mal = "S";
               }
               if ( StringUtil.StrCmp(AV13mal, "N") == 0 )
               {
                  // Unlike step 7, the stored user name is taken as is from the SDT's Usuario (not
                  // upper-cased), and the profile key stored is the requested profile name.
                  AV20SdtGlobal.gxTpr_Usunombre = AV21SDTPGente.gxTpr_Usuario;
                  AV20SdtGlobal.gxTpr_Permisos = AV28Permisos;
                  AV20SdtGlobal.gxTpr_Prfclave = AV21SDTPGente.gxTpr_Perfil;
                  AV20SdtGlobal.gxTpr_Prfcorrelativo = AV15PrfCorrelativo;
                  new pleeconfiguracion(context ).execute( ref  AV9CfEmpresa, ref  AV10CfVersion) ;
                  GXt_char3 = "VARIOS";
                  GXt_char2 = "VERGEN";
                  GXt_int4 = 0;
                  new pparlns(context ).execute( ref  GXt_char3, ref  GXt_char2, ref  GXt_int4, ref  AV10CfVersion) ;
                  AV20SdtGlobal.gxTpr_Empresa = AV9CfEmpresa;
                  AV20SdtGlobal.gxTpr_Version = AV10CfVersion;
                  new setglobal(context ).execute( ref  AV20SdtGlobal) ;
               }
            }
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0)) + " &mal " + AV13mal;
            new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV47Pgmname, 10) ;
         }
         else if ( AV29proceso == 9 )
         {
            if ( StringUtil.StrCmp(AV13mal, "N") == 0 )
            {
               new getglobal(context ).execute( out  AV20SdtGlobal) ;
               // The threshold is decimal(96, 0, 0, false, 1), which is 9.6 (96 with one decimal
               // place). Globals with a lower version fail with a message quoting version 960.
               if ( AV20SdtGlobal.gxTpr_Version < new decimal(96, 0, 0, false, 1) )
               {
                  GX_msglist.addItem("Esta versión de Gente no puede utilizar empresas anteriores a versión 960");
                  AV13mal = "S";
               }
               else
               {
                  // The web conversion level from VARIOS/VERGENWEB is seeded with 0 before the
                  // read.
                  AV33VersionWEB = 0;
                  GXt_char3 = "VARIOS";
                  GXt_char2 = "VERGENWEB";
                  GXt_int4 = 0;
                  new pparlns(context ).execute( ref  GXt_char3, ref  GXt_char2, ref  GXt_int4, ref  AV33VersionWEB) ;
                  // These checks run in order and each one tests the value left by the previous
                  // conversion. If every call advances the level by one, a start at 2 runs
                  // conversions 003, 004 and 005 in a single call. A level of 5 or more, or a
                  // non-integer level, runs none of them.
                  if ( AV33VersionWEB == Convert.ToDecimal(0) )
                  {
                     new pcnvw001(context ).execute( ref  AV33VersionWEB) ;
                  }
                  if ( AV33VersionWEB == Convert.ToDecimal(1) )
                  {
                     new pcnvw002(context ).execute( ref  AV33VersionWEB) ;
                  }
                  if ( AV33VersionWEB == Convert.ToDecimal(2) )
                  {
                     new pcnvw003(context ).execute( ref  AV33VersionWEB) ;
                  }
                  if ( AV33VersionWEB == Convert.ToDecimal(3) )
                  {
                     new pcnvw004(context ).execute( ref  AV33VersionWEB) ;
                  }
                  if ( AV33VersionWEB == Convert.ToDecimal(4) )
                  {
                     // pcnvw005 takes a short, so the level is cast to short (dropping any
                     // fraction) and converted back afterwards.
                     GXt_int4 = (short)(AV33VersionWEB);
                     new pcnvw005(context ).execute( ref  GXt_int4) ;
                     AV33VersionWEB = (decimal)(GXt_int4);
                  }
               }
            }
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0)) + " &mal " + AV13mal;
            new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV47Pgmname, 10) ;
         }
         else if ( AV29proceso == 10 )
         {
            if ( StringUtil.StrCmp(AV13mal, "N") == 0 )
            {
               // Step 10 starts a session for the user and workstation against the current base. A
               // nonzero retN shows retMsg to the user and marks failure.
               new getglobal(context ).execute( out  AV20SdtGlobal) ;
               // psdocnv runs before the session is registered.
               new psdocnv(context ).execute() ;
               AV34wrkst = context.GetRemoteAddress();
               new prginisesion(context ).execute( "Gente",  AV20SdtGlobal.gxTpr_Usunombre,  AV34wrkst,  AV20SdtGlobal.gxTpr_Base, out  AV12Identificador, out  AV19retN, out  AV18retMsg) ;
               if ( AV19retN == 0 )
               {
                  AV20SdtGlobal.gxTpr_Identificador = AV12Identificador;
                  GXt_char3 = "Gente";
                  // prglgap in mode "L" fills counters, a date and a module-flag string. The flag
                  // string is kept in the session under "ModulosGENTE" for later steps.
                  new prglgap(context ).execute( "L", ref  GXt_char3, ref  AV35cantUsuAct, ref  AV36cantUsuAdi, ref  AV38tiempoMinAct, ref  AV40fechaTope, ref  AV39Adicionales, ref  AV37Modulos) ;
                  AV23WebSession.Set("ModulosGENTE", AV37Modulos);
                  // Positions 1 to 3 of the module string switch on three features in the global
                  // SDT. For example, "SNS" enables the first and third. These flags are only set
                  // to true here and never cleared.
                  if ( StringUtil.StrCmp(StringUtil.Substring( AV37Modulos, 1, 1), "S") == 0 )
                  {
                     AV20SdtGlobal.gxTpr_Rgfichafuncional = true;
                  }
                  if ( StringUtil.StrCmp(StringUtil.Substring( AV37Modulos, 2, 1), "S") == 0 )
                  {
                     AV20SdtGlobal.gxTpr_Rgevaldesempenio = true;
                  }
                  if ( StringUtil.StrCmp(StringUtil.Substring( AV37Modulos, 3, 1), "S") == 0 )
                  {
                     AV20SdtGlobal.gxTpr_Rgdesccargos = true;
                  }
                  new setglobal(context ).execute( ref  AV20SdtGlobal) ;
               }
               else
               {
                  GX_msglist.addItem(AV18retMsg);
                  AV13mal = "S";
               }
            }
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0)) + " &retN " + context.localUtil.Format( (decimal)(AV19retN), "Z9") + " &mal " + AV13mal;
            new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV47Pgmname, 10) ;
         }
         else if ( AV29proceso == 11 )
         {
            if ( StringUtil.StrCmp(AV13mal, "N") == 0 )
            {
               GXt_char3 = "Gente";
               // Step 11 reloads the module string, then stores two tax-type parameters and the
               // menu options in the session for the pages that follow.
               new prglgap(context ).execute( "L", ref  GXt_char3, ref  AV35cantUsuAct, ref  AV36cantUsuAdi, ref  AV38tiempoMinAct, ref  AV40fechaTope, ref  AV39Adicionales, ref  AV37Modulos) ;
               AV23WebSession.Set("ModulosGENTE", AV37Modulos);
               AV41TipoContribuyenteBancaria = 0;
               AV42TipoContribuyenteConstruccion = 0;
               GXt_char3 = "Configur";
               GXt_char2 = "TipoContri";
               // Both reads use parameter Configur/TipoContri. Only the third argument differs (4,
               // then 6), and it selects which value fills which variable.
               GXt_int4 = 4;
               new pparln40(context ).execute( ref  GXt_char3, ref  GXt_char2, ref  GXt_int4, ref  AV42TipoContribuyenteConstruccion) ;
               GXt_char6 = "Configur";
               GXt_char7 = "TipoContri";
               GXt_int8 = 6;
               new pparln40(context ).execute( ref  GXt_char6, ref  GXt_char7, ref  GXt_int8, ref  AV41TipoContribuyenteBancaria) ;
               // Str(value, 3, 0) gives a 3-wide right-aligned text. For example, 2 is stored as "
               // 2".
               AV23WebSession.Set("TipoContFOCER", StringUtil.Str( (decimal)(AV42TipoContribuyenteConstruccion), 3, 0));
               AV23WebSession.Set("TipoContCB", StringUtil.Str( (decimal)(AV41TipoContribuyenteBancaria), 3, 0));
               // Seeds the menu-option string with nine "S" and one "N" before passing it by
               // reference to the VARIOS/MENU parameter read. Whatever it holds afterwards is
               // stored under "OpcMenu".
               AV43OpcionesMenu = "SSSSSSSSSN";
               GXt_char7 = "VARIOS";
               GXt_char6 = "MENU";
               GXt_int8 = 0;
               new pparlc(context ).execute( ref  GXt_char7, ref  GXt_char6, ref  GXt_int8, ref  AV43OpcionesMenu) ;
               AV23WebSession.Set("OpcMenu", AV43OpcionesMenu);
               new pchecklegajonube(context ).execute(  AV37Modulos) ;
            }
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0)) + " &mal " + AV13mal;
            new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV47Pgmname, 10) ;
         }
         else if ( AV29proceso == 12 )
         {
            // Step 12 reads the server credentials even when the flag is already "S". Its retN is
            // what gets logged when no database creation is attempted below.
            new leeservidor(context ).execute( out  AV30Servidor, out  AV22UsuarioBD, out  AV11ContraseniaBD, out  AV19retN) ;
            if ( StringUtil.StrCmp(AV13mal, "N") == 0 )
            {
               GXt_char7 = "Gente";
               new prglgap(context ).execute( "L", ref  GXt_char7, ref  AV35cantUsuAct, ref  AV36cantUsuAdi, ref  AV38tiempoMinAct, ref  AV40fechaTope, ref  AV39Adicionales, ref  AV37Modulos) ;
               AV23WebSession.Set("ModulosGENTE", AV37Modulos);
               // The SIPS database is created and its info converted only when the third module
               // flag is "S" and existebd reports that TELLAVIO_SIPS is absent.
               if ( StringUtil.StrCmp(StringUtil.Substring( AV37Modulos, 3, 1), "S") == 0 )
               {
                  if ( new existebd(context).executeUdp( "TELLAVIO_SIPS") != 0 )
                  {
                     // Creates the database with the credentials read above. Only if creation
                     // returns 0 does pdetcvsips_info run, taking the same credentials by
                     // reference.
                     new pcreasipssaico(context ).execute(  AV22UsuarioBD,  AV11ContraseniaBD,  AV30Servidor, out  AV19retN) ;
                     if ( AV19retN != 0 )
                     {
                        AV13mal = "S";
                     }
                     else
                     {
                        new pdetcvsips_info(context ).execute( ref  AV22UsuarioBD, ref  AV11ContraseniaBD, ref  AV30Servidor, out  AV19retN) ;
                        if ( AV19retN != 0 )
                        {
                           AV13mal = "S";
                        }
                     }
                  }
               }
            }
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0)) + " &retN " + context.localUtil.Format( (decimal)(AV19retN), "Z9") + " &mal " + AV13mal;
            new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV47Pgmname, 10) ;
         }
         else if ( AV29proceso == 13 )
         {
            // Step 13 ignores the incoming flag. It marks the global SDT as entered from the front
            // app and logs the step number alone.
            new getglobal(context ).execute( out  AV20SdtGlobal) ;
            AV20SdtGlobal.gxTpr_Ingresofrontapp = true;
            new setglobal(context ).execute( ref  AV20SdtGlobal) ;
            Gx_msg = "&proceso " + StringUtil.Trim( StringUtil.Str( (decimal)(AV29proceso), 2, 0));
            new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, AV47Pgmname, 10) ;
         }
         // Step numbers outside 1 to 13 fall through to here and do nothing but clean up.
         cleanup();
      }

      protected void S111( )
      {
         /* 'LEESDTPGENTE' Routine */
         returnInSub = false;
         // Rebuilds AV21SDTPGente from the XML held in the session under "SDTPGente". This
         // requires an earlier S121 or another writer of that key.
         AV21SDTPGente.FromXml(AV23WebSession.Get("SDTPGente"), null, "", "");
      }

      protected void S121( )
      {
         /* 'GRABASDTGENTE' Routine */
         returnInSub = false;
         // Serialises AV21SDTPGente into the session key that S111 reads back.
         AV23WebSession.Set("SDTPGente", AV21SDTPGente.ToXml(false, true, "", ""));
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         // Only an instance that created its own context (IsMain) closes connections, so a context
         // borrowed from a caller stays usable.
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
         // Re-creates the session handle, the SDTs and every working variable. It must run before
         // executePrivate, which is why the execute methods call it after copying their inputs.
         AV20SdtGlobal = new SdtsdtGlobal(context);
         AV23WebSession = context.GetSession();
         Gx_msg = "";
         AV47Pgmname = "";
         AV30Servidor = "";
         AV22UsuarioBD = "";
         AV11ContraseniaBD = "";
         AV8A_VariosSQL = new SdtA_VariosSQL(context);
         AV18retMsg = "";
         AV24aplicacion = "";
         AV26ConvBD = "";
         AV21SDTPGente = new SdtSDTPGente(context);
         AV28Permisos = "";
         AV14PrfClave = "";
         AV25Cancel = "";
         AV9CfEmpresa = "";
         AV31UsuPerfilEnc = "";
         AV27error = "";
         scmdbuf = "";
         // Single-slot buffers that cursor 0 of pr_default fills with each row it fetches.
         // executePrivate reads them at index 0.
         P00Y82_A5PrfClave = new string[] {""} ;
         P00Y82_A1219PrfDatos = new string[] {""} ;
         P00Y82_A1443PrfDatosF = new string[] {""} ;
         P00Y82_A6PrfCorrela = new short[1] ;
         A5PrfClave = "";
         A1219PrfDatos = "";
         A1443PrfDatosF = "";
         AV16PrfDatos = "";
         AV17PrfDatosF = "";
         AV34wrkst = "";
         AV12Identificador = "";
         AV40fechaTope = (DateTime)(DateTime.MinValue);
         AV39Adicionales = "";
         AV37Modulos = "";
         GXt_char3 = "";
         GXt_char2 = "";
         AV43OpcionesMenu = "";
         GXt_char6 = "";
         GXt_char7 = "";
         // The data-store provider is built with pgente__default and the buffer arrays, in the
         // order the loop in step 8 reads them.
         pr_default = new DataStoreProvider(context, new pgente__default(),
            new Object[][] {
                new Object[] {
               P00Y82_A5PrfClave, P00Y82_A1219PrfDatos, P00Y82_A1443PrfDatosF, P00Y82_A6PrfCorrela
               }
            }
         );
         /* GeneXus formulas. */
         AV47Pgmname = "PGente";
         // Program name passed as the source of every log entry.
         AV47Pgmname = "PGente";
         // Clears the context error code before any step runs.
         context.Gx_err = 0;
      }

      /// <summary>
      /// Step number chosen by the caller. executePrivate compares it with 1 to 13.
      /// </summary>
      private short AV29proceso ;
      private short AV19retN ;
      private short AV15PrfCorrelativo ;
      /// <summary>
      /// Set to 1 when the profile cursor in step 8 returns a row.
      /// </summary>
      private short AV48GXLvl166 ;
      private short A6PrfCorrela ;
      private short AV35cantUsuAct ;
      private short AV36cantUsuAdi ;
      private short AV38tiempoMinAct ;
      private short AV41TipoContribuyenteBancaria ;
      private short AV42TipoContribuyenteConstruccion ;
      /// <summary>
      /// Shared temps for by-reference and out arguments. Several steps reuse them, so each call
      /// seeds its temp just before passing it.
      /// </summary>
      private short GXt_int4 ;
      private short GXt_int8 ;
      /// <summary>
      /// Int temp used because the connection and version calls return an int status where retN is
      /// a short.
      /// </summary>
      private int GXt_int1 ;
      private decimal AV32verN ;
      private decimal GXt_decimal5 ;
      private decimal AV10CfVersion ;
      private decimal AV33VersionWEB ;
      /// <summary>
      /// Failure flag shared with the caller: "N" lets guarded steps run, "S" stops them. No step
      /// sets it back to "N".
      /// </summary>
      private string AV13mal ;
      private string Gx_msg ;
      private string AV47Pgmname ;
      private string AV30Servidor ;
      private string AV22UsuarioBD ;
      private string AV11ContraseniaBD ;
      private string AV18retMsg ;
      private string AV24aplicacion ;
      private string AV26ConvBD ;
      private string AV28Permisos ;
      private string AV14PrfClave ;
      private string AV25Cancel ;
      private string AV9CfEmpresa ;
      private string AV31UsuPerfilEnc ;
      private string AV27error ;
      private string scmdbuf ;
      private string A5PrfClave ;
      private string AV34wrkst ;
      private string AV12Identificador ;
      private string AV39Adicionales ;
      private string AV37Modulos ;
      private string GXt_char3 ;
      private string GXt_char2 ;
      private string AV43OpcionesMenu ;
      private string GXt_char6 ;
      private string GXt_char7 ;
      private DateTime AV40fechaTope ;
      /// <summary>
      /// Exit signal checked after the session subroutines. Both subroutines set it to false.
      /// </summary>
      private bool returnInSub ;
      private string A1219PrfDatos ;
      private string A1443PrfDatosF ;
      private string AV16PrfDatos ;
      private string AV17PrfDatosF ;
      private IDataStoreProvider pr_default ;
      private string[] P00Y82_A5PrfClave ;
      private string[] P00Y82_A1219PrfDatos ;
      private string[] P00Y82_A1443PrfDatosF ;
      private short[] P00Y82_A6PrfCorrela ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      /// <summary>
      /// In/out slot used by executeUdp. It exists only so that method has a ref argument to pass.
      /// </summary>
      private string aP1_mal ;
      /// <summary>
      /// Session shared across steps. It carries the SDTPGente XML, the client address, the module
      /// flags, the tax types and the menu options.
      /// </summary>
      private IGxSession AV23WebSession ;
      private SdtA_VariosSQL AV8A_VariosSQL ;
      private SdtsdtGlobal AV20SdtGlobal ;
      /// <summary>
      /// Holds the login data read from the session. Steps 7 and 8 read the user name, password and
      /// profile from it.
      /// </summary>
      private SdtSDTPGente AV21SDTPGente ;
   }

}
