/*
 * Makes sure the cloud photo and attachment folders exist for the current database. execute stores
 * the module string, initialize resets state, and executePrivate then reads the Nube and
 * Path_Unidad_Legajo settings and the global data. It fills a blank module string from prglgap,
 * builds the folder paths, and creates any missing folder after passing its path to ppargc.
 * executeSubmit runs the same work on a thread pool thread in a separate instance.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	public class pchecklegajonube : GXProcedure
	{
		/// <summary>
		/// Standalone entry point that owns a new context, so IsMain is true and cleanup closes its
		/// connections.
		/// </summary>
		public pchecklegajonube( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente" );
		}

		/// <summary>
		/// Nested call that shares the caller's context, so cleanup leaves the caller's connections
		/// open.
		/// </summary>
		public pchecklegajonube( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_Modulos )
		{
			this.AV17Modulos = aP0_Modulos;
			initialize();
			executePrivate();
		}

		/// <summary>
		/// Returns at once. The copy gets its own context seeded from this one by
		/// SetSubmitInitialConfig, and initialize runs before queuing so executePrivate starts from
		/// reset fields.
		/// </summary>
		public void executeSubmit( string aP0_Modulos )
		{
			pchecklegajonube objpchecklegajonube;
			objpchecklegajonube = new pchecklegajonube();
			objpchecklegajonube.AV17Modulos = aP0_Modulos;
			objpchecklegajonube.context.SetSubmitInitialConfig(context);
			objpchecklegajonube.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),(Object)(objpchecklegajonube));
		}

		/// <summary>
		/// An exception is written to the event log under "Design" and then rethrown on the pool
		/// thread.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pchecklegajonube)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			new leegenteini(context ).execute( "Nube", out  AV18Nube, out  AV20retN) ;
			new leegenteini(context ).execute( "Path_Unidad_Legajo", out  AV19PathLegajoNube, out  AV20retN) ;
			new getglobal(context ).execute( out  AV10SdtGlobal) ;
			AV23ModulosAux = AV17Modulos;
			// A blank or all-space module string is replaced by whatever prglgap writes back
			// through its last ref argument when called with "L".
			if ( String.IsNullOrEmpty(StringUtil.RTrim( AV23ModulosAux)) )
			{
				GXt_char1 = "Gente";
				new prglgap(context ).execute(  "L", ref  GXt_char1, ref  AV12CantUsuAct, ref  AV13CantUsuAdi, ref  AV21TiempoMinAct, ref  AV15FechaTope, ref  AV11Adicionales, ref  AV23ModulosAux) ;
			}
			// The folders are touched only when Nube is "S" in either letter case and both the
			// path setting and the base name are non-blank.
			if ( StringUtil.StrCmp(StringUtil.Upper( AV18Nube), "S") == 0 && ! String.IsNullOrEmpty(StringUtil.RTrim( AV19PathLegajoNube)) && ! String.IsNullOrEmpty(StringUtil.RTrim( AV10SdtGlobal.gxTpr_Base)) )
			{
				AV9ScriptPath = StringUtil.Trim( AV16httpRequest.ScriptPath);
				// Example: path "D:\Leg", ScriptPath "/app/" and base "EMP" give
				// "D:\Leg\app\EMP\Fotos", because the parts are trimmed and joined with no
				// separator added.
				AV9ScriptPath = StringUtil.StringReplace( AV9ScriptPath, "/", "\\");
				AV14carpetaAdjuntos = StringUtil.Trim( AV19PathLegajoNube) + StringUtil.Trim( AV9ScriptPath) + StringUtil.Trim( AV10SdtGlobal.gxTpr_Base) + "\\Fotos";
				AV8Directory.Source = AV14carpetaAdjuntos;
				if ( ! AV8Directory.Exists() )
				{
					GXt_char1 = "funciona";
					GXt_char2 = "RutaFotos";
					GXt_int3 = 0;
					// The temporaries are passed by ref, so they are reloaded with the key values
					// before each call.
					new ppargc(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV14carpetaAdjuntos) ;
					AV8Directory.Create();
				}
				// The attachments folder is handled only when the first character of the module
				// string is "S".
				if ( StringUtil.StrCmp(StringUtil.Substring( AV23ModulosAux, 1, 1), "S") == 0 )
				{
					AV14carpetaAdjuntos = StringUtil.Trim( AV19PathLegajoNube) + StringUtil.Trim( AV9ScriptPath) + StringUtil.Trim( AV10SdtGlobal.gxTpr_Base) + "\\Adjuntos";
					AV8Directory.Source = AV14carpetaAdjuntos;
					if ( ! AV8Directory.Exists() )
					{
						GXt_char2 = "funciona";
						GXt_char1 = "RutaAdjun";
						GXt_int3 = 0;
						new ppargc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV14carpetaAdjuntos) ;
						AV8Directory.Create();
					}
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

		public override void initialize( )
		{
			AV18Nube = "";
			AV19PathLegajoNube = "";
			AV10SdtGlobal = new SdtsdtGlobal(context);
			AV23ModulosAux = "";
			AV15FechaTope = DateTime.MinValue;
			AV11Adicionales = "";
			AV9ScriptPath = "";
			// Its ScriptPath supplies the middle part of both folder paths.
			AV16httpRequest = new GeneXus.Http.Server.GxHttpRequest( context);
			AV14carpetaAdjuntos = "";
			// One directory object serves both folders; its Source is reset before each existence
			// check.
			AV8Directory = new GxDirectory(context.GetPhysicalPath());
			GXt_char2 = "";
			GXt_char1 = "";
			context.Gx_err = 0;
		}

		private short AV20retN ;
		private short AV12CantUsuAct ;
		private short AV13CantUsuAdi ;
		private short AV21TiempoMinAct ;
		private short GXt_int3 ;
		private string AV17Modulos ;
		private string AV18Nube ;
		private string AV23ModulosAux ;
		private string AV11Adicionales ;
		private string AV9ScriptPath ;
		private string GXt_char2 ;
		private string GXt_char1 ;
		private DateTime AV15FechaTope ;
		private string AV19PathLegajoNube ;
		private string AV14carpetaAdjuntos ;
		private GeneXus.Http.Server.GxHttpRequest AV16httpRequest ;
		private GxDirectory AV8Directory ;
		private SdtsdtGlobal AV10SdtGlobal ;
	}
}
