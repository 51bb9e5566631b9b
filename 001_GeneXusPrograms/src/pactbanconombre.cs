/*
 * Renames a bank. The caller passes a bank id and a description, and executePrivate runs one
 * parameterized UPDATE on the Bancos table through the cursor the helper class defines. It then
 * marks the Bancos smart cache as updated and commits in cleanup. The helper's getCursors supplies
 * that cursor to the DataStoreProvider built in initialize, so initialize must run before
 * executePrivate. If no row has the given id, the update changes nothing and no error is raised
 * here.
 */
using System;
using System.Web.Security;
using GeneXus;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	public class pactbanconombre : GXProcedure
	{
		public pactbanconombre( )
		{
			// The parameterless constructor creates its own context, so IsMain is true and cleanup
			// closes the connections this instance opened.
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			context.SetDefaultTheme("Gente");
		}

		public pactbanconombre( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( short aP0_BanId ,
							 string aP1_BanDesc )
		{
			this.A61BanId = aP0_BanId;
			this.AV8BanDesc = aP1_BanDesc;
			initialize();
			executePrivate();
		}

		public void executeSubmit( short aP0_BanId ,
								   string aP1_BanDesc )
		{
			pactbanconombre objpactbanconombre;
			objpactbanconombre = new pactbanconombre();
			objpactbanconombre.A61BanId = aP0_BanId;
			objpactbanconombre.AV8BanDesc = aP1_BanDesc;
			// The submitted copy gets its own context seeded from this one's settings, and Submit
			// runs it through executePrivateCatch, so this call can return before the update
			// finishes.
			objpactbanconombre.context.SetSubmitInitialConfig(context);
			objpactbanconombre.initialize();
			Submit( executePrivateCatch,objpactbanconombre);
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pactbanconombre)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* Using cursor P00A42 */
			pr_default.execute(0, new Object[] {AV8BanDesc, A61BanId});
			pr_default.close(0);
			// Flags the Bancos table as changed, so cached results for it are not reused after
			// this update.
			dsDefault.SmartCacheProvider.SetUpdated("Bancos") ;
			cleanup();
		}

		public override void cleanup( )
		{
			context.CommitDataStores("pactbanconombre", pr_default);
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
			A515BanDesc = "";
			pr_default = new DataStoreProvider(context, new pactbanconombre__default(),
				new Object[][] {
				new Object[] {
				}
			}
			);
			context.Gx_err = 0;
		}

		private short A61BanId ;
		private string AV8BanDesc ;
		private string A515BanDesc ;
		private IGxDataStore dsTELLAVIO_SIPS;
		private IGxDataStore dsTELLAVIO_MASTER;
		private IGxDataStore dsMaster;
		private IGxDataStore dsDefault;
		private IDataStoreProvider pr_default ;
	}

	public class pactbanconombre__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				 new UpdateCursor(def[0])
			};
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			// The cursor definition lives in a static field, so it is built once and then shared
			// by every instance.
			if ( def == null )
			{
				Object[] prmP00A42;
				prmP00A42 = new Object[] {
					new ParDef("@BanDesc",GXType.NVarChar,30,0) ,
					new ParDef("@BanId",GXType.Int16,3,0)
				};
				 def = new CursorDef[] {
					new CursorDef("P00A42", "UPDATE [Bancos] SET [BanDesc]=@BanDesc  WHERE [BanId] = @BanId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00A42)
				 };
			}
		}

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
		}
	}

}
