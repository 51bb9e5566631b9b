/*
 * Resolves the client, server and data folder paths that the caller receives through its three ref
 * arguments, and overwrites whatever values were passed in. leegenteini reads the three folders
 * from the keys carpetacli, carpetaser and carpetadat. The client and server folders fall back to
 * the temp folder from gettemp, or to "c:" when that folder is empty. The data folder has no
 * fallback and is returned exactly as read. The global settings are loaded first through
 * getglobal, and their Base value is copied into a field.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Resources;
using GeneXus.Procedure;
using GeneXus.XML;
using System.Xml.Serialization;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs {
	public class pemplpreferencias : GXProcedure {
		public pemplpreferencias( )
		{
			context = new GxContext(  );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pemplpreferencias( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( ref string aP0_carpetaCliente ,
							 ref string aP1_carpetaServidor ,
							 ref string aP2_carpetaDatos )
		{
			this.AV8carpetaCliente = aP0_carpetaCliente;
			this.AV9carpetaServidor = aP1_carpetaServidor;
			this.AV10carpetaDatos = aP2_carpetaDatos;
			initialize();
			executePrivate();
			aP0_carpetaCliente=this.AV8carpetaCliente;
			aP1_carpetaServidor=this.AV9carpetaServidor;
			aP2_carpetaDatos=this.AV10carpetaDatos;
		}

		/// <summary>
		/// Uses the aP2_carpetaDatos field as the third argument and returns the data folder, while
		/// the first two folders still reach the caller through its ref arguments.
		/// </summary>
		public string executeUdp( ref string aP0_carpetaCliente ,
								  ref string aP1_carpetaServidor )
		{
			execute(ref aP0_carpetaCliente, ref aP1_carpetaServidor, ref aP2_carpetaDatos);
			return AV10carpetaDatos ;
		}

		public void executeSubmit( ref string aP0_carpetaCliente ,
								   ref string aP1_carpetaServidor ,
								   ref string aP2_carpetaDatos )
		{
			pemplpreferencias objpemplpreferencias;
			objpemplpreferencias = new pemplpreferencias();
			objpemplpreferencias.AV8carpetaCliente = aP0_carpetaCliente;
			objpemplpreferencias.AV9carpetaServidor = aP1_carpetaServidor;
			objpemplpreferencias.AV10carpetaDatos = aP2_carpetaDatos;
			objpemplpreferencias.context.SetSubmitInitialConfig(context);
			objpemplpreferencias.initialize();
			ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),(Object)(objpemplpreferencias));
			// These are this instance's fields, not the queued instance's results, so the caller
			// gets back the values it passed in.
			aP0_carpetaCliente=this.AV8carpetaCliente;
			aP1_carpetaServidor=this.AV9carpetaServidor;
			aP2_carpetaDatos=this.AV10carpetaDatos;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pemplpreferencias)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw ;
			}
		}

		void executePrivate( )
		{
			new GeneXus.Programs.getglobal(context ).execute( out  AV13SDTGlobal) ;
			AV12Base = AV13SDTGlobal.gxTpr_Base;
			// gettemp writes through an out parameter, so the result lands in the temporary
			// GXt_char1 first and is then copied into AV11tmp.
			GXt_char1 = AV11tmp;
			new GeneXus.Programs.gettemp(context ).execute( out  GXt_char1) ;
			AV11tmp = GXt_char1;
			// An empty temp path is replaced before it is used below. For example, gettemp
			// returning "" leaves "c:" as the fallback for the client and server folders.
			if ( StringUtil.StrCmp(AV11tmp, "") == 0 )
			{
				AV11tmp = "c:";
			}
			// Each read overwrites AV14retN, so only the last read's code remains; the fallbacks
			// below look only at whether the returned strings are empty.
			new GeneXus.Programs.leegenteini(context ).execute(  "carpetaser", out  AV9carpetaServidor, out  AV14retN) ;
			new GeneXus.Programs.leegenteini(context ).execute(  "carpetacli", out  AV8carpetaCliente, out  AV14retN) ;
			new GeneXus.Programs.leegenteini(context ).execute(  "carpetadat", out  AV10carpetaDatos, out  AV14retN) ;
			// When carpetacli is missing or empty, the client folder becomes the temp folder; for
			// example, "" with a temp of "c:" gives "c:".
			if ( StringUtil.StrCmp(AV8carpetaCliente, "") == 0 )
			{
				AV8carpetaCliente = AV11tmp;
			}
			if ( StringUtil.StrCmp(AV9carpetaServidor, "") == 0 )
			{
				AV9carpetaServidor = AV11tmp;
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
			// A new global settings object is created before every run, so getglobal always fills
			// a fresh instance.
			AV13SDTGlobal = new SdtsdtGlobal( context);
			AV12Base = "";
			AV11tmp = "";
			GXt_char1 = "";
			context.Gx_err = 0;
		}

		private short AV14retN ;
		private string AV8carpetaCliente ;
		private string AV9carpetaServidor ;
		private string AV10carpetaDatos ;
		private string AV12Base ;
		private string AV11tmp ;
		private string GXt_char1 ;
		private string aP0_carpetaCliente ;
		private string aP1_carpetaServidor ;
		private string aP2_carpetaDatos ;
		private SdtsdtGlobal AV13SDTGlobal ;
	}

}
