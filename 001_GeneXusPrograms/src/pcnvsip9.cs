/*
 * Creates the CONCEP6 table and two indexes in the database named in the global settings. The SQL
 * runs through SdtA_VariosSQL with its own server credentials rather than through a data store.
 * The user and password come from the settings after passing through pdecryp64. The result code
 * lands in AV10retN and any message in AV9retMsg.
 */
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data.Formulas;
using System;
using System.Threading;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Reorg;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class pcnvsip9 : GXProcedure
	{
		public pcnvsip9( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcnvsip9( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( )
		{
			initialize();
			executePrivate();
		}

		public void executeSubmit( )
		{
			pcnvsip9 objpcnvsip9;
			objpcnvsip9 = new pcnvsip9();
			objpcnvsip9.context.SetSubmitInitialConfig(context);
			objpcnvsip9.initialize();
			ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)),(Object)(objpcnvsip9));
		}

		void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcnvsip9)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			new getglobal(context).execute( out  AV11SDTGlobal) ;
			GXt_char1 = AV16usuarioBD;
			new pdecryp64(context ).execute(  AV11SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
			AV16usuarioBD = GXt_char1;
			GXt_char1 = AV14contraseniaBD;
			new pdecryp64(context ).execute(  AV11SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
			AV14contraseniaBD = GXt_char1;
			AV13base = AV11SDTGlobal.gxTpr_Base;
			AV15servidor = AV11SDTGlobal.gxTpr_Servidor;
			// Any ] in the database name is doubled so it stays inside the bracketed identifier;
			// for example a]b gives USE [a]]b], and a null name gives USE [].
			AV12sql = "USE [" + (AV11SDTGlobal.gxTpr_Base ?? "").Replace("]", "]]") + "]";
			// All statements go in one batch separated by newlines, so the USE switches database
			// before the CREATE statements run. The primary key covers ConId, ConCamCant and
			// ConCamImp, and the two indexes add lookups on the last two columns on their own.
			AV12sql = AV12sql + StringUtil.NewLine( ) + "CREATE TABLE CONCEP6 ([ConId] smallint NOT null , [ConCamCant] decimal( 10) NOT null , [ConCamImp] decimal( 10) NOT null , [ConCamSign] smallint null , PRIMARY KEY([ConId], [ConCamCant], [ConCamImp])) ";
			AV12sql = AV12sql + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ICONCE25] ON CONCEP6 ([ConCamCant]) ";
			AV12sql = AV12sql + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ICONCE26] ON CONCEP6 ([ConCamImp]) ";
			GXt_int2 = AV10retN;
			AV8A_VariosSQL.execsql(AV16usuarioBD, AV14contraseniaBD, AV15servidor, AV12sql, out GXt_int2, out AV9retMsg);
			// Convert.ToInt16 throws an OverflowException if the returned int falls outside the
			// short range.
			AV10retN = System.Convert.ToInt16(GXt_int2);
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
			AV11SDTGlobal = new SdtsdtGlobal(context);
			AV16usuarioBD = "";
			AV14contraseniaBD = "";
			GXt_char1 = "";
			AV13base = "";
			AV15servidor = "";
			AV12sql = "";
			AV8A_VariosSQL = new SdtA_VariosSQL(context);
			AV9retMsg = "";
			context.Gx_err = 0;
		}

		int GXt_int2 ;
		string AV16usuarioBD ;
		string AV14contraseniaBD ;
		string GXt_char1 ;
		string AV13base ;
		string AV15servidor ;
		string AV12sql ;
		string AV9retMsg ;
		SdtA_VariosSQL AV8A_VariosSQL ;
		short AV10retN ;
		SdtsdtGlobal AV11SDTGlobal ;
	}

}
