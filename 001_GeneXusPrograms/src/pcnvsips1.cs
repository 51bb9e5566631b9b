/*
 * Builds one SQL Server script and runs it as a single call through SdtA_VariosSQL, using
 * connection values read from the global settings object. The script switches to the configured
 * database, creates the SIPS tables and their indexes, changes columns on REFAUXIL, CARGOS and
 * FUNCIONA, and updates one TAREAS row. The user name and password pass through pdecryp64 before
 * use, while the database and server names are used as read. After the script call, psips1eini
 * runs and cleanup follows. initialize must run before executePrivate because it creates the SDT
 * objects that executePrivate fills and calls.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs {
	public class pcnvsips1 : GXProcedure {
		/// <summary>
		/// Creates its own context and loads the data stores. IsMain is set so that cleanup closes
		/// this context's connections.
		/// </summary>
		public pcnvsips1( ) {
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Uses the caller's context. With IsMain false, cleanup leaves the caller's connections
		/// open.
		/// </summary>
		public pcnvsips1( IGxContext context ) {
			this.context = context;
			IsMain = false;
		}

		/// <summary>
		/// Runs the whole procedure synchronously on the calling thread.
		/// </summary>
		public void execute( )
		{
			initialize();
			executePrivate();
		}

		/// <summary>
		/// Runs the work on a thread-pool thread with a fresh instance. That instance has its own
		/// context, which copies the submit configuration from this one, and it is initialized here
		/// so the worker only has to call executePrivate.
		/// </summary>
		public void executeSubmit( )
		{
			pcnvsips1 objpcnvsips1;
			objpcnvsips1 = new pcnvsips1();
			objpcnvsips1.context.SetSubmitInitialConfig(context);
			objpcnvsips1.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnvsips1);
		}

		/// <summary>
		/// Thread-pool entry point, where stateInfo is the instance queued by executeSubmit. Any
		/// exception is logged under "Design" and then rethrown.
		/// </summary>
		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnvsips1)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			new getglobal(context ).execute( out  AV8SDTGlobal) ;
			// GXt_char1 is a scratch holder for out arguments: each result lands in it first and
			// is then copied into its own field.
			GXt_char1 = AV15usuarioBD;
			new pdecryp64(context ).execute(  AV8SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
			AV15usuarioBD = GXt_char1;
			GXt_char1 = AV11contraseniaBD;
			new pdecryp64(context ).execute(  AV8SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
			AV11contraseniaBD = GXt_char1;
			AV9base = AV8SDTGlobal.gxTpr_Base;
			AV13servidor = AV8SDTGlobal.gxTpr_Servidor;
			// Doubling every closing bracket keeps the database name inside the bracketed
			// identifier, so "a]b" becomes "USE [a]]b]". A null base is treated as empty.
			AV17SQL = "USE [" + StringUtil.Trim( AV9base ?? "").Replace("]", "]]") + "]";
			// Statements are separated only by line breaks, with no semicolons or batch
			// separators, because the whole text is sent in one execsql call.
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE TABLE [SIPSINST] ([SipsInsCod] smallint NOT null , [SipsInsDes] char(80) null, PRIMARY KEY([SipsInsCod]))";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE TABLE [SIPSCARG] ([SipsCodCar] int NOT null , [SipsCarDes] char(80) null, [SipsCarGrE] char(60) null , [SipsCarEsp] char(60) null , [SipsCarFun] char(60) null, PRIMARY KEY([SipsCodCar]))";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE TABLE [SIPSCAMP] ([SipsCamId] decimal( 10) NOT null , [SipsCamDes] char(100) null , [SipsCamTip] char(1) null , [SipsCamTag] char(80) null , [SipsConten] char(1) null , [SipsInstit] char(60) null , [SipsRelaci] char(20) null , [SipsFuncio] char(20) null , PRIMARY KEY([SipsCamId]))";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE TABLE [SIPSCAM1] ([SipsCamId] decimal( 10) NOT null , [SipsIdVal] smallint NOT null , [SipsValDes] decimal( 10) null , [SipsValHas] decimal( 10) null , PRIMARY KEY([SipsCamId], [SipsIdVal]))";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE TABLE [SIPSCAM2] ([SipsCamId] decimal( 10) NOT null , [SipsIdCar] smallint NOT null , [SipsDesdeC] int null , [SipsHastaC] int null , PRIMARY KEY([SipsCamId],[SipsIdCar]))";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSCA2] ON [SIPSCAM2] ([SipsDesdeC])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSCA3] ON [SIPSCAM2] ([SipsHastaC])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE TABLE [SIPSCAM3] ([SipsCamId] decimal( 10) NOT null , [SipsIdEsp] smallint NOT null , [SipsDesdeE] int null , [SipsHastaE] int null , PRIMARY KEY([SipsCamId],[SipsIdEsp]))";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSCA9] ON [SIPSCAM3] ([SipsDesdeE])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSC10] ON [SIPSCAM3] ([SipsHastaE])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE TABLE [SIPSGRES] ([SipsGrEId] smallint NOT null , [SipsGrEDes] char(50) null , PRIMARY KEY([SipsGrEId]))";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE TABLE [SIPSESPE] ([SipsEspId] int NOT null , [SipsEspDes] char(120) null , [SipsGrEId] smallint null , [FuncId] smallint null , PRIMARY KEY([SipsEspId]))";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSES1] ON [SIPSESPE] ([SipsGrEId])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE TABLE [SIPSRELA] ([SipsRelId] smallint NOT null , [SipsRelDes] char(20) null , PRIMARY KEY([SipsRelId]))";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE TABLE [SIPSFUNE] ([FunId] int NOT null , [SipsEspId] int NOT null , [SipsRelId] smallint null , [RefAuxId] char(15) null , PRIMARY KEY([FunId], [SipsEspId]))";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSFU1] ON [SIPSFUNE] ([RefAuxId])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSFU3] ON [SIPSFUNE] ([SipsEspId])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSFU5] ON [SIPSFUNE] ([SipsRelId])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			// This statement and the ones that follow alter tables outside the SIPS set, so they
			// depend on REFAUXIL, CARGOS, FUNCIONA and TAREAS already existing in the target
			// database.
			AV17SQL = AV17SQL + "ALTER TABLE [REFAUXIL] ALTER COLUMN [REFAUXDESC] char(80)";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE TABLE [SIPSDATO] ([FunId] int NOT null , [SipsEspId] int NOT null , [SipsCamId] decimal(10) NOT null , [SipsCamVal] money null , [SipsCamEnt] smallint null , [SipsCamDec] smallint null , PRIMARY KEY([FunId], [SipsEspId], [SipsCamId]))";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSDA1] ON [SIPSDATO] ([SipsCamId])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE TABLE [SIPSPARA] ([SipsConId] smallint NOT null , [SipsEspId] int NOT null , [SipsCodCar] int NOT null , [SipsFunAid] smallint NOT null , [SipsFunAVa] char(200) null , [SipsCamCan] decimal( 10) null , [SipsCamImp] decimal(10) null , [SipsFunId] int null , PRIMARY KEY([SipsConId], [SipsEspId], [SipsCodCar], [SipsFunAid]))";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSPA1] ON [SIPSPARA] ([SipsFunId] ,[SipsEspId])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSPA2] ON [SIPSPARA] ([SipsCamCan])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSPA3] ON [SIPSPARA] ([SipsCamImp])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSPA4] ON [SIPSPARA] ([SipsFunAid])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ISIPSPA6] ON [SIPSPARA] ([SipsCodCar])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			// Dropping and re-adding SipsCodCar leaves the column as a nullable int with no values
			// in existing rows. ICARGO19 is created only after the ADD, because the index needs
			// the new column.
			AV17SQL = AV17SQL + "ALTER TABLE [CARGOS] DROP COLUMN [SipsCodCar]";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "ALTER TABLE [CARGOS] ADD [SipsCodCar] int null";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "CREATE NONCLUSTERED INDEX [ICARGO19] ON [CARGOS] ([SipsCodCar])";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			AV17SQL = AV17SQL + "ALTER TABLE [FUNCIONA] ADD [SipsFunAc] smallint null";
			AV17SQL = AV17SQL + StringUtil.NewLine();
			// This is the last statement, so no line break follows it.
			AV17SQL = AV17SQL + "UPDATE [TAREAS] SET [TarDescrip] = 'SCARH/SIPS' where [TarCodigo] = 16";
			// The int holder GXt_int2 receives execsql's numeric result, which is then narrowed to
			// short in AV19retN.
			GXt_int2 = AV19retN;
			// Receives the user, password, server and script, and returns a number and a message.
			AV20A_VariosSQL.execsql( AV15usuarioBD, AV11contraseniaBD, AV13servidor, AV17SQL, out  GXt_int2, out  AV18retMsg) ;
			AV19retN = System.Convert.ToInt16(GXt_int2);
			// Runs next, once the script call has returned.
			new psips1eini(context ).execute();
			cleanup();
		}

		/// <summary>
		/// Closes this context's connections only when the instance was created as the main
		/// program, and then exits.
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
		/// Resets every field and creates the SDT instances on the current context. Setting Gx_err
		/// to zero starts the run with no error recorded.
		/// </summary>
		public override void initialize( )
		{
			AV8SDTGlobal = new SdtsdtGlobal(context);
			AV15usuarioBD = "";
			AV11contraseniaBD = "";
			GXt_char1 = "";
			AV9base = "";
			AV13servidor = "";
			AV17SQL = "";
			AV20A_VariosSQL = new SdtA_VariosSQL(context);
			AV18retMsg = "";
			context.Gx_err = 0;
		}

		private short AV19retN ;
		private int GXt_int2 ;
		private string AV15usuarioBD ;
		private string AV11contraseniaBD ;
		private string GXt_char1 ;
		private string AV9base ;
		private string AV13servidor ;
		private string AV17SQL ;
		private string AV18retMsg ;
		private SdtsdtGlobal AV8SDTGlobal ;
		private SdtA_VariosSQL AV20A_VariosSQL ;
	}

}
