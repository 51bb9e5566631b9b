/*
 * Upgrades a database one schema level at a time. execute copies the level and the cancel flag
 * into fields. executePrivate reads the stored level and a status parameter, stops a second or
 * interrupted run, and marks the status as converting. It then passes the level by reference
 * through a chain of per-level step procedures, runs the follow-up procedures, clears the status
 * and ends with cleanup. The cancel flag comes back as "S" when the run stops at the status or
 * level checks.
 */
namespace GeneXus.Programs {
	using System;
	using System.Threading;
	using GeneXus.Application;
	using GeneXus.Core.genexus.common;
	using GeneXus.Data;
	using GeneXus.Data.NTier;
	using GeneXus.Encryption;
	using GeneXus.Procedure;
	using GeneXus.Utils;

	public class pcnv : GXProcedure
	{
		private short gxcookieaux;
		private short AV15cnvSeudo;
		private short GXt_int3;
		/// <summary>
		/// Level the run works on: first the caller's value, then overwritten by the configuration
		/// read and the VERGEN parameter, then advanced by each conversion step it passes through.
		/// </summary>
		private decimal AV9CfVersion;
		/// <summary>
		/// Flag returned to the caller: empty after a completed or skipped run, "S" when the run
		/// was stopped before converting.
		/// </summary>
		private string AV8cancela;
		/// <summary>
		/// Source name passed to each log write; set in initialize.
		/// </summary>
		private string AV18Pgmname;
		private string AV12ConvBD;
		private string GXKey;
		private string GXEncryptionTmp;
		private string AV13CfEmpresa;
		private string GXt_char4;
		private string GXt_char2;
		private string GXt_char1;
		private string Gx_msg;
		private bool returnInSub;
		private decimal aP0_CfVersion;
		private string aP1_cancela;

		/// <summary>
		/// Standalone entry: it owns a new context, so IsMain is true and cleanup closes its
		/// connections.
		/// </summary>
		public pcnv()
		{
			this.context = new GxContext();
			DataStoreUtil.LoadDataStores(this.context);
			IsMain = true;
			this.context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Used when called from another procedure: it shares the caller's context, and IsMain
		/// false keeps cleanup from closing the caller's connections.
		/// </summary>
		public pcnv(IGxContext context)
		{
			this.context = context;
			IsMain = false;
		}

		/// <summary>
		/// Copies the arguments into fields, runs, and writes the fields back. A
		/// ReturnInErrorHandlerException is handled by cleanup before the same write-back, so the
		/// caller still gets the current level and flag.
		/// </summary>
		public void execute(ref decimal aP0_CfVersion, ref string aP1_cancela)
		{
			this.AV9CfVersion = aP0_CfVersion;
			this.AV8cancela = aP1_cancela;
			initialize();
			try
			{
				executePrivate();
			}
			catch (ReturnInErrorHandlerException)
			{
				cleanup();
				aP0_CfVersion = this.AV9CfVersion;
				aP1_cancela = this.AV8cancela;
				return;
			}
			aP0_CfVersion = this.AV9CfVersion;
			aP1_cancela = this.AV8cancela;
		}

		/// <summary>
		/// Function-style call: passes the aP1_cancela field as the incoming flag, which
		/// executePrivate clears first, and returns the resulting flag.
		/// </summary>
		public string executeUdp(ref decimal aP0_CfVersion)
		{
			execute(ref aP0_CfVersion, ref aP1_cancela);
			return AV8cancela;
		}

		/// <summary>
		/// Runs the conversion on a thread-pool thread with a fresh instance and context. The ref
		/// arguments are then set from this instance's fields, not from the background run's
		/// results.
		/// </summary>
		public void executeSubmit(ref decimal aP0_CfVersion, ref string aP1_cancela)
		{
			pcnv objpcnv = new pcnv();
			objpcnv.AV9CfVersion = aP0_CfVersion;
			objpcnv.AV8cancela = aP1_cancela;
			objpcnv.context.SetSubmitInitialConfig(context);
			objpcnv.initialize();
			ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)), objpcnv);
			aP0_CfVersion = this.AV9CfVersion;
			aP1_cancela = this.AV8cancela;
		}

		/// <summary>
		/// Thread-pool entry point: logs any exception to the event log and rethrows it.
		/// </summary>
		private void executePrivateCatch(object stateInfo)
		{
			try
			{
				((pcnv)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		private void executePrivate()
		{
			// Cleared first, so a run that returns early without being stopped reports an empty
			// flag.
			AV8cancela = "";
			// A zero level means there is nothing to convert; it is logged and the run leaves
			// without touching the status parameter.
			if (AV9CfVersion == 0)
			{
				new SdtLog(context).write("Llamada con version = 0", AV18Pgmname, 15);
				cleanup();
				return;
			}
			new SdtLog(context).write("Llamada con version =  " + StringUtil.Str(AV9CfVersion, 6, 2), AV18Pgmname, 15);
			GXt_char1 = "VARIOS";
			GXt_char2 = "ESTADO";
			GXt_int3 = 0;
			// Reads the ESTADO status. It still holds "Convirtiendo" while another run is active
			// or after a previous run stopped before clearing it.
			new pparlc(context).execute(ref GXt_char1, ref GXt_char2, ref GXt_int3, ref AV12ConvBD);
			if (StringUtil.StrCmp(AV12ConvBD, "Convirtiendo") == 0)
			{
				ShowMessage("Hay otro usuario convirtiendo o se interrumpió el proceso de conversión. En el primer caso, espere hasta que termine. En el segundo caso, debe restaurar una copia de respaldo.");
				AV8cancela = "S";
				cleanup();
				return;
			}
			// The caller's level is replaced by the configured one and then by the VERGEN
			// parameter, which decides where the chain starts.
			new pleeconfiguracion(context).execute(ref AV13CfEmpresa, ref AV9CfVersion);
			GXt_char2 = "VARIOS";
			GXt_char1 = "VERGEN";
			GXt_int3 = 0;
			new pparlns(context).execute(ref GXt_char2, ref GXt_char1, ref GXt_int3, ref AV9CfVersion);
			// Levels below 35 have no conversion step here, so the run stops with the flag set.
			if (AV9CfVersion < 35)
			{
				ShowMessage("Ésta versión de GENTE requiere base de datos nivel 35 o posterior.");
				AV8cancela = "S";
				cleanup();
				return;
			}
			GXt_char2 = "VARIOS";
			GXt_char1 = "ESTADO";
			GXt_int3 = 0;
			GXt_char4 = "Convirtiendo";
			// Marks the status as converting before any step runs. It is cleared only at the end,
			// so an exception from a step leaves the mark and blocks later runs at the check
			// above.
			new ppargc(context).execute(ref GXt_char2, ref GXt_char1, ref GXt_int3, ref GXt_char4);
			// These are separate ifs, not else-if, so a step that leaves the level at the next
			// value triggers the next check in the same pass. For example, at 56 pcnv570 sets the
			// level to 57, so pcnv580 runs next. A level above 65 runs no step.
			if (AV9CfVersion == 35)
			{
				LogConversion("35");
				new pcnv360(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 36)
			{
				LogConversion("36");
				new pcnv370(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 37)
			{
				LogConversion("37");
				new pcnv380(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 38)
			{
				LogConversion("38");
				new pcnv390(context).execute(ref AV9CfVersion);
			}
			// Levels 39 and 40 share one step.
			if (AV9CfVersion == 39 || AV9CfVersion == 40)
			{
				LogConversion("39 o 40");
				new pcnv410(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 41)
			{
				LogConversion("41");
				new pcnv420(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 42)
			{
				LogConversion("42");
				new pcnv430(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 43)
			{
				LogConversion("43");
				new pcnv440(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 44)
			{
				LogConversion("44");
				new pcnv450(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 45)
			{
				LogConversion("45");
				new pcnv460(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 46)
			{
				LogConversion("46");
				new pcnv470(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 47)
			{
				LogConversion("47");
				new pcnv480(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 48)
			{
				LogConversion("48");
				new pcnv490(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 49)
			{
				LogConversion("49");
				new pcnv500(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 50)
			{
				LogConversion("50");
				new pcnv510(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 51)
			{
				LogConversion("51");
				new pcnv520(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 52)
			{
				LogConversion("52");
				new pcnv530(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 53)
			{
				LogConversion("53");
				new pcnv540(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 54)
			{
				LogConversion("54");
				new pcnv550(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 55)
			{
				LogConversion("55");
				new pcnv560(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 56)
			{
				LogConversion("56");
				new pcnv570(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 57)
			{
				LogConversion("57");
				new pcnv580(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 58)
			{
				LogConversion("58");
				new pcnv590(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 59)
			{
				LogConversion("59");
				new pcnv600(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 60)
			{
				LogConversion("60");
				new pcnv610(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 61)
			{
				LogConversion("61");
				new pcnv620(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 62)
			{
				LogConversion("62");
				new pcnv630(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 63)
			{
				LogConversion("63");
				new pcnv640(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 64)
			{
				LogConversion("64");
				new pcnv650(context).execute(ref AV9CfVersion);
			}
			if (AV9CfVersion == 65)
			{
				LogConversion("65");
				new pcnv660(context).execute(ref AV9CfVersion);
			}
			// Runs after the chain whichever steps ran, including none.
			new prescamtxt(context).execute();
			GXt_char4 = "VARIOS";
			GXt_char2 = "CNVSEUDO";
			GXt_int3 = 0;
			// Reads the CNVSEUDO parameter as a number; values above 4 trigger
			// pactualizoetiquetas.
			new pparln40(context).execute(ref GXt_char4, ref GXt_char2, ref GXt_int3, ref AV15cnvSeudo);
			if (AV15cnvSeudo > 4)
			{
				new pactualizoetiquetas(context).execute();
			}
			GXt_char4 = "VARIOS";
			GXt_char2 = "ESTADO";
			GXt_int3 = 0;
			GXt_char1 = "";
			// Clears the converting mark so the next run passes the status check.
			new ppargc(context).execute(ref GXt_char4, ref GXt_char2, ref GXt_int3, ref GXt_char1);
			cleanup();
		}

		/// <summary>
		/// Logs the level a step starts from.
		/// </summary>
		private void LogConversion(string step)
		{
			new SdtLog(context).write("Creando Conversión " + step, AV18Pgmname, 10);
		}

		/// <summary>
		/// Shows a message in a popup of showmsg.aspx. The page name and parameters are URL-encoded
		/// and followed by a checksum. The result is then encrypted with the session key held in
		/// the GX_SESSION_ID cookie. When that cookie is empty, a new one is first created from the
		/// server key, so the decrypt below has a value to work on.
		/// </summary>
		private void ShowMessage(string message)
		{
			if (String.IsNullOrEmpty(StringUtil.RTrim(context.GetCookie("GX_SESSION_ID"))))
			{
				gxcookieaux = context.SetCookie("GX_SESSION_ID", Encrypt64(Crypto.GetEncryptionKey(), Crypto.GetServerKey()), "", DateTime.MinValue, "", context.GetHttpSecure());
			}
			GXKey = Decrypt64(context.GetCookie("GX_SESSION_ID"), Crypto.GetServerKey());
			GXEncryptionTmp = "showmsg.aspx" + GXUtil.UrlEncode(StringUtil.RTrim(message)) + "," + GXUtil.UrlEncode(StringUtil.RTrim(""));
			context.PopUp(formatLink("showmsg.aspx") + "?" + UriEncrypt64(GXEncryptionTmp + Crypto.CheckSum(GXEncryptionTmp, 6), GXKey), new Object[] {});
		}

		/// <summary>
		/// Builds a multi-line error text from the context's error number, operation, native error
		/// and table, logs it, and sets Gx_eop to 2.
		/// </summary>
		protected void S111()
		{
			returnInSub = false;
			Gx_msg = "Error " + StringUtil.Trim(StringUtil.Str((decimal)(context.Gx_err), 3, 0)) + StringUtil.Chr(13);
			Gx_msg = Gx_msg + " - Operación: " + context.Gx_ope + StringUtil.Chr(13);
			Gx_msg = Gx_msg + " - Error nativo: " + context.Gx_dbt + StringUtil.Chr(13);
			Gx_msg = Gx_msg + " - Tabla: " + context.Gx_etb;
			new SdtLog(context).write(Gx_msg, AV18Pgmname, 30);
			context.Gx_eop = 2;
		}

		/// <summary>
		/// Called on each exit path of executePrivate. It closes connections only for a run that
		/// owns its context, then ends the run through ExitApp.
		/// </summary>
		public override void cleanup()
		{
			CloseOpenCursors();
			if (IsMain)
			{
				context.CloseConnections();
			}
			ExitApp();
		}

		protected void CloseOpenCursors()
		{
		}

		/// <summary>
		/// Resets the working strings and the context error number. It must run before
		/// executePrivate because it sets the program name used in log entries.
		/// </summary>
		public override void initialize()
		{
			AV18Pgmname = "";
			AV12ConvBD = "";
			GXKey = "";
			GXEncryptionTmp = "";
			AV13CfEmpresa = "";
			GXt_char4 = "";
			GXt_char2 = "";
			GXt_char1 = "";
			Gx_msg = "";
			AV18Pgmname = "PCnv";
			context.Gx_err = 0;
		}
	}
}
