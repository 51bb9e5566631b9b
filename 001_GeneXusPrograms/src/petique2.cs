using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
	/// <summary>
	/// Prints one label: reads the label template, puts each value in place of its key (the key's
	/// width is the field's width; side "D" aligns the value to the right, any other to the left; a
	/// longer value is kept whole) and appends the label to the form file, where labels go one after
	/// another. A missing template prints nothing.
	/// </summary>
	public class petique2 : GXProcedure
	{
		public petique2( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public petique2( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( ref string aP0_InfEtPlantilla ,
		                     ref string aP1_InfEtFormulario ,
		                     ref string[] aP2_CamPlClave ,
		                     ref string[] aP3_CamPlValor ,
		                     ref string[] aP4_CamPlIzqDer )
		{
			this.AV8InfEtPlantilla = aP0_InfEtPlantilla;
			this.AV9InfEtFormulario = aP1_InfEtFormulario;
			this.AV10CamPlClave = aP2_CamPlClave;
			this.AV11CamPlValor = aP3_CamPlValor;
			this.AV12CamPlIzqDer = aP4_CamPlIzqDer;
			initialize();
			executePrivate();
			aP0_InfEtPlantilla=this.AV8InfEtPlantilla;
			aP1_InfEtFormulario=this.AV9InfEtFormulario;
			aP2_CamPlClave=this.AV10CamPlClave;
			aP3_CamPlValor=this.AV11CamPlValor;
			aP4_CamPlIzqDer=this.AV12CamPlIzqDer;
		}

		void executePrivate( )
		{
			AV13file.Source = AV8InfEtPlantilla;
			if ( AV13file.Exists() )
			{
				AV14texto = AV13file.ReadAllText("Windows-1252");
				AV15i = 1;
				while ( AV15i <= AV10CamPlClave.Length )
				{
					AV16clave = AV10CamPlClave[AV15i-1];
					AV17valor = StringUtil.Trim( AV11CamPlValor[AV15i-1]);
					if ( StringUtil.StrCmp(StringUtil.Upper( StringUtil.Trim( AV12CamPlIzqDer[AV15i-1])), "D") == 0 )
					{
						AV17valor = StringUtil.PadL( AV17valor, StringUtil.Len( AV16clave), " ");
					}
					else
					{
						AV17valor = StringUtil.PadR( AV17valor, StringUtil.Len( AV16clave), " ");
					}
					if ( StringUtil.Len( AV16clave) > 0 )
					{
						AV14texto = StringUtil.StringReplace( AV14texto, AV16clave, AV17valor);
					}
					AV15i = (int)(AV15i+1);
				}
				AV18form.Source = AV9InfEtFormulario;
				AV18form.AppendAllText(AV14texto, "Windows-1252");
			}
			this.cleanup();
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
			AV13file = new GxFile(context.GetPhysicalPath());
			AV18form = new GxFile(context.GetPhysicalPath());
			AV14texto = "";
			AV16clave = "";
			AV17valor = "";
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private int AV15i ;
		private string AV8InfEtPlantilla ;
		private string AV9InfEtFormulario ;
		private string AV14texto ;
		private string AV16clave ;
		private string AV17valor ;
		private string[] AV10CamPlClave ;
		private string[] AV11CamPlValor ;
		private string[] AV12CamPlIzqDer ;
		private GxFile AV13file ;
		private GxFile AV18form ;
	}

}
