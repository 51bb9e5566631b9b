/*
 * Reads connection settings through getglobal and decodes the database user and password with
 * pdecryp64. It then runs DDL and data loading through the SdtA_VariosSQL and SdtA_VariosEmpresa
 * objects instead of the context's data stores. The out value is 0 when the table was created and
 * filled, and 1 when either step failed, in which case a message with the text returned by the
 * failing step is added to GX_msglist. Each step reports through a numeric code, where 0 means
 * success, and an accompanying message string.
 */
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
	/// Creates table E in TELLAVIO_MASTER through a direct SQL connection and, on success, loads the
	/// companies into E and records master version 2.
	/// </summary>
	public class pcvsm02 : GXProcedure
	{
		public pcvsm02( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcvsm02( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out short aP0_retorno )
		{
			// retorno starts at 0 and is set to 1 only on the failure paths.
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
			pcvsm02 objpcvsm02;
			objpcvsm02 = new pcvsm02();
			objpcvsm02.AV15retorno = 0 ;
			objpcvsm02.context.SetSubmitInitialConfig(context);
			objpcvsm02.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpcvsm02);
			aP0_retorno=this.AV15retorno;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcvsm02)stateInfo).executePrivate();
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
			// pdecryp64 writes into the GXt_char1 temporary, which is then copied to the field,
			// and the same temporary is reused for the password.
			new pdecryp64(context ).execute(  AV16sdtglobal.gxTpr_Usuariobd, out  GXt_char1) ;
			AV14usuarioBD = GXt_char1;
			GXt_char1 = AV9ContraseniaBD;
			new pdecryp64(context ).execute(  AV16sdtglobal.gxTpr_Contraseniabd, out  GXt_char1) ;
			AV9ContraseniaBD = GXt_char1;
			AV13sql = "CREATE TABLE [TELLAVIO_MASTER].dbo.[E] ([AplId] char(3) NOT null , [EBase] char(30) NOT null , [ENombre] char(50) null , [EVersion] smallmoney null , PRIMARY KEY([AplId], [EBase]))" ;
			GXt_int2 = AV10ret;
			// execsql reports an int code through GXt_int2. Convert.ToInt16 then narrows it to
			// short and throws an OverflowException if the code is outside the short range.
			AV17A_VariosSQL.execsql(  AV14usuarioBD,  AV9ContraseniaBD,  AV12servidor,  AV13sql, out  GXt_int2, out  AV11retMsg) ;
			AV10ret = Convert.ToInt16(GXt_int2);
			if ( AV10ret != 0 )
			{
				GX_msglist.addItem("Error al crear la tabla E en TELLAVIO_MASTER. "+AV11retMsg);
				AV15retorno = 1 ;
			}
			else
			{
				GXt_int2 = AV10ret;
				// GXt_int2 is seeded from AV10ret, which is 0 on this branch, because the
				// parameter is passed by ref.
				AV18A_VariosEmpresa.cargaempresasentablae(  AV14usuarioBD,  AV9ContraseniaBD,  AV12servidor, ref  GXt_int2, ref  AV11retMsg) ;
				// The result of cargaempresasentablae is stored in AV10ret; a nonzero value returns 1.
				AV10ret = Convert.ToInt16(GXt_int2);
				if ( AV10ret != 0 )
				{
					GX_msglist.addItem("Error al cargar las empresas en la tabla E de TELLAVIO_MASTER. "+AV11retMsg);
					AV15retorno = 1 ;
					// E is dropped again so that a later call can run the whole step.
					AV13sql = "DROP TABLE [TELLAVIO_MASTER].dbo.[E]" ;
					// This reuses GXt_int2 and AV11retMsg, and the drop's own result does not
					// change retorno, which is already 1.
					AV17A_VariosSQL.execsql(  AV14usuarioBD,  AV9ContraseniaBD,  AV12servidor,  AV13sql, out  GXt_int2, out  AV11retMsg) ;
				}
				else
				{
					// The version is passed by ref together with the key "G" and the text
					// "Version".
					AV8version = 2m ;
					GXt_char1 = "Version";
					// Master version 2 is written only after the companies are loaded.
					new lgversaicomaster(context ).execute( "G", ref  GXt_char1, ref  AV8version) ;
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
			AV16sdtglobal = new SdtsdtGlobal(context);
			AV12servidor = "" ;
			AV14usuarioBD = "" ;
			AV9ContraseniaBD = "" ;
			AV13sql = "" ;
			AV17A_VariosSQL = new SdtA_VariosSQL(context);
			AV11retMsg = "" ;
			GXt_char1 = "" ;
			AV18A_VariosEmpresa = new SdtA_VariosEmpresa(context);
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
		private SdtA_VariosEmpresa AV18A_VariosEmpresa ;
	}

}
