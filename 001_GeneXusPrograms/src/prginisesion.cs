/*
 * Starts a licensed application session by claiming one of a fixed number of user slots. It first
 * loads the license through prglgap, then rejects or warns based on the expiry date. Next it scans
 * the slots through prglgua, taking the first inactive one, or else the slot idle longest once its
 * inactivity time has passed. S111 marks the chosen slot active and stores a new identifier for
 * it. Results return through the out parameters: the identifier, a return code (0 success, 1 all
 * slots busy, 2 no license, 3 expired) and a message.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
using System.Threading;
namespace GeneXus.Programs
{
	public class prginisesion : GXProcedure
	{
		/// <summary>
		/// Standalone entry: it creates its own context and data stores, so IsMain is true and
		/// cleanup will close the connections.
		/// </summary>
		public prginisesion( )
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
		/// Nested call: it shares the caller's context, so cleanup leaves that context's
		/// connections open.
		/// </summary>
		public prginisesion( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// Copies the inputs into fields, resets the outputs, then runs synchronously; the out
		/// values are whatever executePrivate left in the fields.
		/// </summary>
		public void execute( string aP0_AplId ,
                           string aP1_Usuario ,
                           string aP2_Pc ,
                           string aP3_Empresa ,
                           out string aP4_Identificador ,
                           out short aP5_retorno ,
                           out string aP6_MsgError )
		{
			this.AV9AplId = aP0_AplId;
			this.AV28Usuario = aP1_Usuario;
			this.AV29Pc = aP2_Pc;
			this.AV30Empresa = aP3_Empresa;
			this.AV15Identificador = "" ;
			this.AV18retorno = 0 ;
			this.AV33MsgError = "" ;
			initialize();
			executePrivate();
			aP4_Identificador=this.AV15Identificador;
			aP5_retorno=this.AV18retorno;
			aP6_MsgError=this.AV33MsgError;
		}

		/// <summary>
		/// Same as execute, but the error message is the return value instead of an out parameter;
		/// empty means no message was set.
		/// </summary>
		public string executeUdp( string aP0_AplId ,
                                  string aP1_Usuario ,
                                  string aP2_Pc ,
                                  string aP3_Empresa ,
                                  out string aP4_Identificador ,
                                  out short aP5_retorno )
		{
			execute(aP0_AplId, aP1_Usuario, aP2_Pc, aP3_Empresa, out aP4_Identificador, out aP5_retorno, out aP6_MsgError);
			return AV33MsgError ;
		}

		/// <summary>
		/// Runs a new, self-contained instance on a thread-pool worker with the culture propagated.
		/// The out values here come from this instance's fields, so they do not reflect the queued
		/// run.
		/// </summary>
		public void executeSubmit( string aP0_AplId ,
                                 string aP1_Usuario ,
                                 string aP2_Pc ,
                                 string aP3_Empresa ,
                                 out string aP4_Identificador ,
                                 out short aP5_retorno ,
                                 out string aP6_MsgError )
		{
			prginisesion objprginisesion;
			objprginisesion = new prginisesion();
			objprginisesion.AV9AplId = aP0_AplId;
			objprginisesion.AV28Usuario = aP1_Usuario;
			objprginisesion.AV29Pc = aP2_Pc;
			objprginisesion.AV30Empresa = aP3_Empresa;
			objprginisesion.AV15Identificador = "" ;
			objprginisesion.AV18retorno = 0 ;
			objprginisesion.AV33MsgError = "" ;
			objprginisesion.context.SetSubmitInitialConfig(context);
			objprginisesion.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objprginisesion);
			aP4_Identificador=this.AV15Identificador;
			aP5_retorno=this.AV18retorno;
			aP6_MsgError=this.AV33MsgError;
		}

		/// <summary>
		/// Thread-pool callback: logs any exception to the event log under "Design" and then
		/// rethrows it.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((prginisesion)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Reads the license with mode "L". CantUsuAct plus CantUsuAdi gives the slot count,
			// FechaTope the expiry date and tiempoMinAct the idle minutes.
			new prglgap(context ).execute(  "L", ref  AV9AplId, ref  AV20CantUsuAct, ref  AV21CantUsuAdi, ref  AV32tiempoMinAct, ref  AV34FechaTope, ref  AV38Adicionales, ref  AV35Modulos ) ;
			AV18retorno = 0 ;
			AV33MsgError = "" ;
			AV10CantUsuMax = (int)(AV20CantUsuAct+AV21CantUsuAdi) ;
			// Zero slots means the license was never activated, so the code returns 2.
			if ( AV10CantUsuMax == 0 )
			{
				AV33MsgError = "Falta activar la licencia de uso. Por favor comuníquese con Tellavio." ;
				AV18retorno = 2 ;
				cleanup();
				return  ;
			}
			// Dates are compared without their time. Past expiry there is a 15-day grace period
			// with only a warning: for an expiry on the 10th, it warns through the 25th and fails
			// with code 3 from the 26th.
			if ( DateTimeUtil.ResetTime( DateTimeUtil.ServerDate( context, pr_default) ) > DateTimeUtil.ResetTime( AV34FechaTope ) )
			{
				if ( DateTimeUtil.ResetTime( DateTimeUtil.ServerDate( context, pr_default) ) <= DateTimeUtil.ResetTime( DateTimeUtil.DAdd( AV34FechaTope ,(decimal)(15)) ) )
				{
					GX_msglist.addItem("Aviso: La licencia de uso expiró el "+context.localUtil.DToC( AV34FechaTope, 2, "/")+". Comuníquese con Tellavio para renovarla.");
				}
				else
				{
					AV33MsgError = "La licencia ha expirado." ;
					AV18retorno = 3 ;
					cleanup();
					return  ;
				}
			}
			else if ( DateTimeUtil.DDiff( AV34FechaTope, DateTimeUtil.ServerDate( context, pr_default)) <= 15 )
			{
				GX_msglist.addItem("Aviso: La licencia de uso expira el "+context.localUtil.DToC( AV34FechaTope, 2, "/")+". Comuníquese con Tellavio para renovarla.");
			}
			// Slots are numbered 1 to CantUsuMax and read one by one with mode "L".
			AV22hayLibre = "N" ;
			AV23i = 1 ;
			while ( AV23i <= AV10CantUsuMax )
			{
				new prglgua(context ).execute(  "L",  AV9AplId,  AV23i, ref  AV26Diferenciador, ref  AV8Activo, ref  AV13FecIniAct, ref  AV25FecUltAct, ref  AV19UsuarioAux, ref  AV17PcAux, ref  AV12EmpresaAux) ;
				// The first inactive slot wins: S111 claims it and the scan stops.
				if ( AV8Activo == 0 )
				{
					AV22hayLibre = "S" ;
					AV24Numero = AV23i ;
					S111();
					if ( returnInSub )
					{
						cleanup();
						return  ;
					}
					break;
				}
				else
				{
					// Among active slots, keeps the one with the oldest last activity. MinValue
					// means none is kept yet, so the first active slot seeds it.
					if ( AV14FecUltActAux > AV25FecUltAct || DateTime.MinValue == AV14FecUltActAux )
					{
						AV16NumeroAux = AV23i ;
						AV14FecUltActAux = AV25FecUltAct ;
						AV11DiferenciadorAux = AV26Diferenciador ;
					}
				}
				AV23i = (short)(AV23i+1) ;
			}
			// Logged at level 10 under the program name set in initialize.
			Gx_msg = "&Identificador: "+StringUtil.Trim( AV15Identificador)+" - &hayLibre: "+AV22hayLibre ;
			new GeneXus.Core.genexus.common.SdtLog(context ).write( Gx_msg,  AV42Pgmname,  (short)(10)) ;
			// A free slot was already claimed, so nothing more is needed.
			if ( StringUtil.StrCmp(AV22hayLibre, "S") == 0 )
			{
				cleanup();
				return  ;
			}
			AV27fecAuxT = DateTimeUtil.ServerNow( context, pr_default) ;
			// Idle limit in seconds, so 30 minutes gives 1800. The oldest slot is reclaimed only
			// if now is past its last activity plus that time, for example last activity at 10:00
			// and now 10:31.
			AV31segTiempoMinAct = (long)(AV32tiempoMinAct*60) ;
			AV14FecUltActAux = DateTimeUtil.TAdd( AV14FecUltActAux, (int)(AV31segTiempoMinAct)) ;
			if ( AV27fecAuxT > AV14FecUltActAux )
			{
				AV24Numero = AV16NumeroAux ;
				AV26Diferenciador = AV11DiferenciadorAux ;
				S111();
				if ( returnInSub )
				{
					cleanup();
					return  ;
				}
			}
			else
			{
				// Every slot is in use and none has been idle long enough, so the code returns 1.
				AV33MsgError = "Se ha excedido la cantidad máxima de licencias";
				AV18retorno = 1 ;
			}
			Gx_msg = "&Identificador: "+StringUtil.Trim( AV15Identificador)+" -  &fecAuxT: "+context.localUtil.Format( AV27fecAuxT, "99/99/99 99:99")+" - &FecUltActAux: "+context.localUtil.Format( AV14FecUltActAux, "99/99/99 99:99")+" - &retorno: " ;
			Gx_msg = Gx_msg+"&MsgError "+AV33MsgError ;
			new GeneXus.Core.genexus.common.SdtLog(context ).write( Gx_msg,  AV42Pgmname,  (short)(10)) ;
			cleanup();
		}

		/// <summary>
		/// Claims slot AV24Numero using the AV26Diferenciador value read for it, and saves the slot
		/// with mode "G" along with the caller's user, PC and company.
		/// </summary>
		protected void S111( )
		{
			returnInSub = false;
			AV8Activo = 1 ;
			// Bumps the differentiator so the new identifier differs from the slot's previous one.
			// It wraps from 9999 to 0; otherwise it counts up, so 41 becomes 42.
			if ( AV26Diferenciador >= 9999 )
			{
				AV26Diferenciador = 0 ;
			}
			else
			{
				AV26Diferenciador = (short)(AV26Diferenciador+1) ;
			}
			// The identifier is built from the slot number and the differentiator; start time and
			// last activity are both set to the server's current time.
			new prgcompident(context ).execute(  AV24Numero,  AV26Diferenciador, out  AV15Identificador) ;
			AV13FecIniAct = DateTimeUtil.ServerNow( context, pr_default) ;
			AV25FecUltAct = AV13FecIniAct ;
			new prglgua(context ).execute(  "G",  AV9AplId,  AV24Numero, ref  AV26Diferenciador, ref  AV8Activo, ref  AV13FecIniAct, ref  AV25FecUltAct, ref  AV28Usuario, ref  AV29Pc, ref  AV30Empresa) ;
			new prglgnu(context ).execute(  "L", ref  AV36NomUsuario) ;
			// When a user name is set, it is compared with the VARIOS/TITULAR value from pparlc
			// and passed to ppargc when they differ. The temporaries are reloaded before each call
			// because they go by ref; both calls receive VARIOS, TITULAR, 0 in that order.
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV36NomUsuario)) )
			{
				GXt_char1 = "VARIOS" ;
				GXt_char2 = "TITULAR" ;
				GXt_int3 = 0 ;
				new pparlc(context ).execute(  ref GXt_char1, ref GXt_char2, ref  GXt_int3, ref  AV37titular) ;
				if ( StringUtil.StrCmp(AV37titular, AV36NomUsuario) != 0 )
				{
					GXt_char2 = "VARIOS" ;
					GXt_char1 = "TITULAR" ;
					GXt_int3 = 0 ;
					new ppargc(context ).execute(  ref GXt_char2, ref GXt_char1, ref  GXt_int3, ref  AV36NomUsuario) ;
				}
			}
		}

		/// <summary>
		/// Called on every exit path: it closes connections only for a standalone instance, then
		/// ends through ExitApp.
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
		/// Resets all working fields and builds pr_default, whose helper has no cursors; here it
		/// serves only the server date and time calls.
		/// </summary>
		public override void initialize( )
		{
			AV15Identificador = "" ;
			AV33MsgError = "" ;
			AV34FechaTope = DateTime.MinValue;
			AV38Adicionales = "" ;
			AV35Modulos = "" ;
			AV22hayLibre = "" ;
			AV13FecIniAct = (DateTime)(DateTime.MinValue) ;
			AV25FecUltAct = (DateTime)(DateTime.MinValue) ;
			AV19UsuarioAux = "" ;
			AV17PcAux = "" ;
			AV12EmpresaAux = "" ;
			AV14FecUltActAux = (DateTime)(DateTime.MinValue) ;
			Gx_msg = "" ;
			AV42Pgmname = "" ;
			AV27fecAuxT = (DateTime)(DateTime.MinValue) ;
			AV36NomUsuario = "" ;
			AV37titular = "" ;
			GXt_char2 = "" ;
			GXt_char1 = "" ;
			pr_default = new DataStoreProvider(context, new prginisesion__default(),
				new Object[][] {
				}
			);
			AV42Pgmname = "PRgIniSesion" ;
			AV42Pgmname = "PRgIniSesion" ;
			context.Gx_err = 0 ;
		}

		private short AV18retorno ;
		private short AV20CantUsuAct ;
		private short AV21CantUsuAdi ;
		private short AV32tiempoMinAct ;
		private short AV23i ;
		private short AV26Diferenciador ;
		private short AV8Activo ;
		private short AV24Numero ;
		private short AV16NumeroAux ;
		private short AV11DiferenciadorAux ;
		private short GXt_int3 ;
		private int AV10CantUsuMax ;
		private long AV31segTiempoMinAct ;
		private String AV9AplId ;
		private String AV28Usuario ;
		private String AV29Pc ;
		private String AV30Empresa ;
		private String AV15Identificador ;
		private String AV33MsgError ;
		private String AV38Adicionales ;
		private String AV35Modulos ;
		private String AV22hayLibre ;
		private String AV19UsuarioAux ;
		private String AV17PcAux ;
		private String AV12EmpresaAux ;
		private String Gx_msg ;
		private String AV42Pgmname ;
		private String AV36NomUsuario ;
		private String AV37titular ;
		private String GXt_char2 ;
		private String GXt_char1 ;
		private DateTime AV13FecIniAct ;
		private DateTime AV25FecUltAct ;
		private DateTime AV14FecUltActAux ;
		private DateTime AV27fecAuxT ;
		private DateTime AV34FechaTope ;
		private bool returnInSub ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private String aP4_Identificador ;
		private short aP5_retorno ;
		private String aP6_MsgError ;
		private IDataStoreProvider pr_default ;
	}

	/// <summary>
	/// Defines no cursors, so getResults has nothing to read.
	/// </summary>
	public class prginisesion__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors()
		{
			cursorDefinitions();
			return new Cursor[] {
			};
		}

		private static CursorDef[] def;
		private void cursorDefinitions()
		{
			if ( def == null )
			{
				def= new CursorDef[] {
				};
			}
		}

		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
		}

	}

}
