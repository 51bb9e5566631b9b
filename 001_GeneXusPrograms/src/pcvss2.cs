/*
 * Updates the schema in TELLAVIO_SIPS through SQL statements run by SdtA_VariosSQL.execsql with
 * the credentials and server passed in. It creates SIPSVERSION first, and only when that succeeds
 * does it drop and recreate SIPSINFO. If recreating SIPSINFO fails, it drops SIPSVERSION again; if
 * it succeeds, plgversips is called to write the version row. Every statement reports an int
 * status and a message, and a status other than 0 counts as failure.
 */
using System;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Programs;
using GeneXus.Application;
using GeneXus.Metadata;
namespace GeneXus.Programs {
	/// <summary>
	/// Creates the SIPSVERSION table in TELLAVIO_SIPS, rebuilds SIPSINFO and records the schema
	/// version. Output retorno is 1 when SIPSVERSION or SIPSINFO cannot be created; otherwise it keeps the
	/// value passed in.
	/// </summary>
	public class pcvss2 : GXProcedure {
		short AV12retorno ;
		short AV10ret ;
		short GXt_int2 ;
		short GXt_int3 ;
		int GXt_int1 ;
		int GXt_int5 ;
		string AV15usuarioBD ;
		string AV8contraseniaBD ;
		string AV13servidor ;
		string AV14Sql ;
		string AV11retMsg ;
		string GXt_char4 ;
		string aP0_usuarioBD ;
		string aP1_contraseniaBD ;
		string aP2_servidor ;
		short aP3_retorno ;
		SdtA_VariosSQL AV16A_VariosSQL ;
		public pcvss2( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcvss2( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( ref string aP0_usuarioBD ,
							 ref string aP1_contraseniaBD ,
							 ref string aP2_servidor ,
							 ref short aP3_retorno )
		{
			this.AV15usuarioBD = aP0_usuarioBD;
			this.AV8contraseniaBD = aP1_contraseniaBD;
			this.AV13servidor = aP2_servidor;
			// The incoming retorno is kept as it is unless a failure sets it to 1.
			this.AV12retorno = aP3_retorno;
			initialize();
			executePrivate();
			aP0_usuarioBD=this.AV15usuarioBD;
			aP1_contraseniaBD=this.AV8contraseniaBD;
			aP2_servidor=this.AV13servidor;
			aP3_retorno=this.AV12retorno;
		}

		public short executeUdp( ref string aP0_usuarioBD ,
								 ref string aP1_contraseniaBD ,
								 ref string aP2_servidor )
		{
			// The private field aP3_retorno supplies the starting retorno, which is 0 on a new
			// instance.
			execute(ref aP0_usuarioBD, ref aP1_contraseniaBD, ref aP2_servidor, ref aP3_retorno);
			return AV12retorno ;
		}

		public void executeSubmit( ref string aP0_usuarioBD ,
								   ref string aP1_contraseniaBD ,
								   ref string aP2_servidor ,
								   ref short aP3_retorno )
		{
			pcvss2 objpcvss2;
			// The background run gets its own copies of the arguments; the values copied back
			// below come from this instance and are unchanged.
			objpcvss2 = new pcvss2();
			objpcvss2.AV15usuarioBD = aP0_usuarioBD;
			objpcvss2.AV8contraseniaBD = aP1_contraseniaBD;
			objpcvss2.AV13servidor = aP2_servidor;
			objpcvss2.AV12retorno = aP3_retorno;
			objpcvss2.context.SetSubmitInitialConfig(context);
			objpcvss2.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objpcvss2);
			aP0_usuarioBD=this.AV15usuarioBD;
			aP1_contraseniaBD=this.AV8contraseniaBD;
			aP2_servidor=this.AV13servidor;
			aP3_retorno=this.AV12retorno;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcvss2)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			AV14Sql = "CREATE TABLE [TELLAVIO_SIPS].dbo.[SIPSVERSION] ([SipsId] smallint NOT null, [SipsClave] char(20), [SipsValor] smallint null, PRIMARY KEY([SipsId]))" ;
			GXt_int1 = (int)(AV10ret) ;
			AV16A_VariosSQL.execsql(AV15usuarioBD, AV8contraseniaBD, AV13servidor, AV14Sql, out  GXt_int1, out  AV11retMsg) ;
			// Convert.ToInt16 throws OverflowException if execsql reports a status outside the
			// short range.
			AV10ret = Convert.ToInt16(GXt_int1) ;
			if ( AV10ret != 0 )
			{
				GX_msglist.addItem("Error al crear la tabla SIPSVERSION en TELLAVIO_SIPS. "+AV11retMsg);
				AV12retorno = 1 ;
			}
			else
			{
				// The drop's status is not checked, so a missing SIPSINFO does not stop the run;
				// the create below overwrites AV10ret.
				AV14Sql = "DROP TABLE [TELLAVIO_SIPS].dbo.[SIPSINFO]" ;
				GXt_int1 = (int)(AV10ret) ;
				AV16A_VariosSQL.execsql(AV15usuarioBD, AV8contraseniaBD, AV13servidor, AV14Sql, out  GXt_int1, out  AV11retMsg) ;
				AV10ret = Convert.ToInt16(GXt_int1) ;
				// The key leads with year and month, then RUT and id, so rows group per month. The
				// result of the version write is not checked.
				AV14Sql = "CREATE TABLE [TELLAVIO_SIPS].dbo.[SIPSINFO] ([InfIdSips] decimal( 10) NOT null , [InfSMes] smallint NOT null , [InfSAnio] smallint NOT null , [InfSRut] char(14) NOT null , [InfSConId] smallint null , [InfSEspId] int null , [InfSCodCar] int null , [InfSFunId] int null , [InfSFunCI] char(15) null , [InfSFunNom] char(35) null , [InfSFunApe] char(35) null , [InfSCamCan] decimal( 10) null , [InfSValCan] money null , [InfSCamImp] decimal( 10) null , [InfSValImp] money null , [InfSRefId] char(15) null , [InfSCamTip] char(1) null , [InfSGenera] char(1) null , [InfSFecIng] datetime NULL , [InfSAc_Co] smallint NULL , [InfSConten] char(1) null ,\t[InfSRelId] smallint NULL , [InfSImae] smallint null , PRIMARY KEY([InfSAnio], [InfSMes], [InfSRut], [InfIdSips]))" ;
				GXt_int1 = (int)(AV10ret) ;
				AV16A_VariosSQL.execsql(AV15usuarioBD, AV8contraseniaBD, AV13servidor, AV14Sql, out  GXt_int1, out  AV11retMsg) ;
				AV10ret = Convert.ToInt16(GXt_int1) ;
				if ( AV10ret != 0 )
				{
					GX_msglist.addItem("Error al crear la tabla SIPSINFO en TELLAVIO_SIPS. "+AV11retMsg);
					AV12retorno = 1 ;
					// SIPSVERSION is removed again so that a later call can run the whole conversion.
					AV14Sql = "DROP TABLE [TELLAVIO_SIPS].dbo.[SIPSVERSION]" ;
					// The status of this drop is ignored; retorno is already 1 and the message
					// from the failed create has already been added.
					AV16A_VariosSQL.execsql(AV15usuarioBD, AV8contraseniaBD, AV13servidor, AV14Sql, out  GXt_int1, out  AV11retMsg) ;
				}
				else
				{
					GXt_int2 = 2 ;
					GXt_int3 = 1 ;
					GXt_char4 = "VERSION" ;
					GXt_int5 = 2 ;
					// All arguments are passed by ref, so any change plgversips makes to the user,
					// password or server is copied back out by execute.
					new plgversips(context ).execute( ref  AV15usuarioBD, ref  AV8contraseniaBD, ref  AV13servidor, ref  GXt_int2, ref  GXt_int3, ref  GXt_char4, ref  GXt_int5) ;
				}
			}
			cleanup();
		}

		public override void cleanup( )
		{
			// CloseOpenCursors has no body, because this procedure opens no cursors.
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
			AV14Sql = "" ;
			// The SQL helper is created here, so initialize must run before executePrivate.
			AV16A_VariosSQL = new SdtA_VariosSQL(context);
			AV11retMsg = "" ;
			GXt_char4 = "" ;
			context.Gx_err = 0 ;
		}

	}

}
