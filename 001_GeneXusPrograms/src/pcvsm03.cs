using GeneXus.Application;
using GeneXus.Data.ADO;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Core.genexus.common;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Search;
using System;
using GeneXus.Programs;
namespace GeneXus.Programs
{
	/// <summary>
	/// Master step 3: widens U.UData in TELLAVIO_MASTER to the 500 characters that lgversaicomaster and
	/// prglgnu write, and records master version 3 on success.
	/// </summary>
	public class pcvsm03 : GXProcedure
	{
		public pcvsm03( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcvsm03( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out short aP0_retorno )
		{
			this.AV15retorno = 0 ;
			initialize();
			executePrivate();
			aP0_retorno=this.AV15retorno;
		}

		public short executeUdp( )
		{
			execute(out aP0_retorno);
			return AV15retorno ;
		}

		public void executeSubmit( out short aP0_retorno )
		{
			pcvsm03 objpcvsm03;
			objpcvsm03 = new pcvsm03();
			objpcvsm03.AV15retorno = 0 ;
			objpcvsm03.context.SetSubmitInitialConfig(context);
			objpcvsm03.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpcvsm03);
			aP0_retorno=this.AV15retorno;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcvsm03)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		private void executePrivate( )
		{
			new getglobal(context ).execute( out  AV16sdtglobal) ;
			AV15retorno = 0 ;
			AV12servidor = AV16sdtglobal.gxTpr_Servidor;
			GXt_char1 = AV14usuarioBD;
			new pdecryp64(context ).execute(  AV16sdtglobal.gxTpr_Usuariobd, out  GXt_char1) ;
			AV14usuarioBD = GXt_char1;
			GXt_char1 = AV9ContraseniaBD;
			new pdecryp64(context ).execute(  AV16sdtglobal.gxTpr_Contraseniabd, out  GXt_char1) ;
			AV9ContraseniaBD = GXt_char1;
			// Versions and licence records are written to UData as up to 500 characters.
			AV13sql = "ALTER TABLE [TELLAVIO_MASTER].dbo.[U] ALTER COLUMN [UData] char(500) NULL" ;
			GXt_int2 = AV10ret;
			AV17A_VariosSQL.execsql(  AV14usuarioBD,  AV9ContraseniaBD,  AV12servidor,  AV13sql, out  GXt_int2, out  AV11retMsg) ;
			AV10ret = Convert.ToInt16(GXt_int2);
			if ( AV10ret != 0 )
			{
				GX_msglist.addItem("Error al modificar la tabla U en TELLAVIO_MASTER. "+AV11retMsg);
				AV15retorno = 1 ;
			}
			else
			{
				AV8version = 3m ;
				GXt_char1 = "Version";
				new lgversaicomaster(context ).execute( "G", ref  GXt_char1, ref  AV8version) ;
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
			AV16sdtglobal = new SdtsdtGlobal(context);
			AV12servidor = "" ;
			AV14usuarioBD = "" ;
			AV9ContraseniaBD = "" ;
			AV13sql = "" ;
			AV17A_VariosSQL = new SdtA_VariosSQL(context);
			AV11retMsg = "" ;
			GXt_char1 = "" ;
			context.Gx_err = 0;
		}

		private short AV15retorno ;
		private short AV10ret ;
		private int GXt_int2 ;
		private decimal AV8version ;
		private string AV12servidor ;
		private string AV14usuarioBD ;
		private string AV9ContraseniaBD ;
		private string AV13sql ;
		private string AV11retMsg ;
		private string GXt_char1 ;
		private short aP0_retorno ;
		private SdtsdtGlobal AV16sdtglobal ;
		private SdtA_VariosSQL AV17A_VariosSQL ;
	}

}
