using GeneXus.Application;
using GeneXus.Utils;
using System;
using System.Threading;

namespace GeneXus.Programs {
	public class leegenteini : GeneXus.Procedure.GXProcedure
	{
		public leegenteini( )
		{
			context = new GeneXus.Application.GxContext();
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public leegenteini( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_pclave ,
                             out string aP1_pvalor ,
                             out short aP2_retN )
		{
			this.AV15pclave = aP0_pclave;
			this.AV16pvalor = "" ;
			this.AV8retN = 0 ;
			initialize();
			executePrivate();
			aP1_pvalor=this.AV16pvalor;
			aP2_retN=this.AV8retN;
		}

		public short executeUdp( string aP0_pclave ,
                                 out string aP1_pvalor )
		{
			execute(aP0_pclave, out aP1_pvalor, out aP2_retN);
			return AV8retN ;
		}

		public void executeSubmit( string aP0_pclave ,
                                   out string aP1_pvalor ,
                                   out short aP2_retN )
		{
			leegenteini objleegenteini;
			objleegenteini = new leegenteini();
			objleegenteini.AV15pclave = aP0_pclave;
			objleegenteini.AV16pvalor = "" ;
			objleegenteini.AV8retN = 0 ;
			objleegenteini.context.SetSubmitInitialConfig(context);
			objleegenteini.initialize();
			// The copy runs on the thread pool, so the out values returned here are the initial
			// empty string and zero, not what the copy finds.
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objleegenteini);
			aP1_pvalor=this.AV16pvalor;
			aP2_retN=this.AV8retN;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				 ((leegenteini)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				 GeneXus.Utils.GXUtil.SaveToEventLog("Design", e);
				 throw ;
			}
		}

		private void executePrivate( )
		{
			GXt_char1 = AV10ini;
			new getgenteinipath(context ).execute( out  GXt_char1) ;
			AV10ini = GXt_char1;
			AV8retN = 0 ;
			// Keys are compared in lower case, so matching ignores case; text on each side of the
			// first '=' is trimmed.
			AV17pclaveAux = StringUtil.Lower( AV15pclave) ;
			AV16pvalor = "" ;
			// Return codes: 1 when the INI file is missing, 2 when the key is never found, and
			// otherwise the code from closing the file once the key matches.
			if ( context.FileExists(AV10ini) != 0 )
			{
				AV8retN = (short)(context.FileIOInstance.dfropen(AV10ini, 1024, ",", "\"", ""));
				AV8retN = (short)(context.FileIOInstance.dfrnext());
				while ( AV8retN == 0 )
				{
					GXt_int2 = AV8retN;
					GXt_int2 = (short)(context.FileIOInstance.dfrgtxt(out  AV11Linea, 1024));
					AV8retN = GXt_int2;
					// Only the first '=' splits the line, so "a=b=c" gives key "a" and value
					// "b=c". A line with no '=' becomes a key with an empty value.
					AV12primIgual = (short)(StringUtil.StringSearch( AV11Linea, "=", 1));
					if ( AV12primIgual == 0 )
					{
						AV9clave = StringUtil.Trim( StringUtil.Lower( AV11Linea)) ;
						AV14valor = "" ;
					}
					else
					{
						AV9clave = StringUtil.Trim( StringUtil.Lower( StringUtil.Substring( AV11Linea, 1, AV12primIgual-1))) ;
						AV14valor = StringUtil.Substring( AV11Linea, AV12primIgual+1, StringUtil.Len( AV11Linea)-1) ;
					}
					if ( StringUtil.StrCmp(AV9clave, AV17pclaveAux) == 0 )
					{
						AV16pvalor = StringUtil.Trim( AV14valor) ;
						// Close the reader before the early return so the file handle is not left
						// open.
						AV8retN = (short)(context.FileIOInstance.dfrclose());
						cleanup();
						if (true) return;
					}
					AV8retN = (short)(context.FileIOInstance.dfrnext());
				}
				AV8retN = (short)(context.FileIOInstance.dfrclose());
				// Set after closing so that the not-found result overrides the close status.
				AV8retN = 2;
			}
			else
			{
				AV8retN = 1 ;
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

		protected void CloseOpenCursors()
		{
		}

		public override void initialize( )
		{
			AV16pvalor = "" ;
			AV10ini = "" ;
			GXt_char1 = "" ;
			AV17pclaveAux = "" ;
			AV11Linea = "" ;
			AV9clave = "" ;
			AV14valor = "" ;
			context.Gx_err = 0 ;
		}

		private short AV8retN ;
		private short GXt_int2 ;
		private short AV12primIgual ;
		private string AV15pclave ;
		private string AV16pvalor ;
		private string AV10ini ;
		private string GXt_char1 ;
		private string AV17pclaveAux ;
		private string AV11Linea ;
		private string AV9clave ;
		private string AV14valor ;
		private string aP1_pvalor ;
		private short aP2_retN ;

	}

}
