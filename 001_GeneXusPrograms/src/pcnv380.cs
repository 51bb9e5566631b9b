/*
 * Applies a schema conversion step to the Default data store: it adds the nullable smallint column
 * TLNoAcCant to table TIPLIQUI, sets it to 0 in every row, and then hands the version number 38 to
 * ppargns and 10.08 to pactversion. Callers go through execute, which copies the ref argument into
 * AV8Cfversion, resets state in initialize and runs executePrivate, or through executeSubmit,
 * which does the same on a fresh instance queued to the thread pool. The parameterless constructor
 * builds its own context and marks the instance as main, so cleanup closes connections only in
 * that case.
 */
using System ;
using System.Threading ;
using GeneXus.Application ;
using GeneXus.Utils ;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO ;
using GeneXus.Data.ADO ;
using GeneXus.Procedure ;
namespace GeneXus.Programs
{
	public class pcnv380 : GXProcedure
	{
		public pcnv380( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			this.IsMain = true;
			context.SetDefaultTheme("Gente");
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public pcnv380( IGxContext context )
		{
			this.context = context;
			this.IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( ref decimal aP0_Cfversion )
		{
			this.AV8Cfversion = aP0_Cfversion;
			initialize();
			executePrivate();
			aP0_Cfversion=this.AV8Cfversion;
		}

		public decimal executeUdp( )
		{
			this.execute(ref aP0_Cfversion);
			return AV8Cfversion ;
		}

		public void executeSubmit( ref decimal aP0_Cfversion )
		{
			pcnv380 objpcnv380;
			objpcnv380 = new pcnv380();
			objpcnv380.AV8Cfversion = aP0_Cfversion;
			objpcnv380.context.SetSubmitInitialConfig(context);
			objpcnv380.initialize();
			// The queued worker runs executePrivateCatch, which writes any exception to the event
			// log under "Design" and rethrows it.
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnv380);
			aP0_Cfversion=this.AV8Cfversion;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcnv380)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// The ALTER must run before the UPDATE, which refers to the new column; the UPDATE
			// then leaves existing rows holding 0 instead of null.
			cmdBuffer="  ALTER TABLE [TIPLIQUI] ADD [TLNoAcCant] smallint null ";
			// Each statement gets its own command that is built, executed and dropped in turn, so
			// RGZ holds only one statement at a time.
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0, true ,false , null );
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cmdBuffer="  UPDATE [TIPLIQUI] SET [TLNoAcCant] = 0 ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0, true ,false , null );
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// The caller's incoming value is overwritten here, and after the ppargns call this
			// field is what execute copies back into the caller's argument.
			AV8Cfversion = 38;
			// These temporaries exist because ppargns takes every argument by ref, and literals
			// cannot be passed that way.
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8Cfversion) ;
			AV10CfversionPrograma = (decimal)(10.08);
			new pactversion(context ).execute( ref  AV10CfversionPrograma) ;
			cleanup();
		}

		public override void cleanup( )
		{
			this.CloseOpenCursors();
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
			cmdBuffer="";
			GXt_char1 = "";
			GXt_char2 = "";
			context.Gx_err = 0;
		}

		private short GXt_int3 ;
		private decimal AV8Cfversion ;
		private decimal AV10CfversionPrograma ;
		private string cmdBuffer ;
		private string GXt_char1 ;
		private string GXt_char2 ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private decimal aP0_Cfversion ;
		private GxCommand RGZ ;
	}

}
