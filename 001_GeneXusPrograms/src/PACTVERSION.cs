/*
 * Writes a configuration version number into the Configur row whose CfId is 0 and commits the
 * change. execute copies the caller's decimal into AV8CfVersion, and initialize builds a data
 * store provider over the single cursor in pactversion__default. executePrivate then runs that
 * UPDATE with the value, flags Configur as updated in the default store's smart cache, and calls
 * cleanup. cleanup commits, then closes connections when this instance owns its context. The ref
 * argument comes back with the same value it had on entry.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
	public class pactversion : GXProcedure
	{
		public pactversion( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = this.context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = this.context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = this.context.GetDataStore("Master");
			dsDefault = this.context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pactversion( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// Nothing in executePrivate changes AV8CfVersion, so the ref value is handed back
		/// unchanged.
		/// </summary>
		public void execute( ref decimal aP0_CfVersion )
		{
			this.AV8CfVersion = aP0_CfVersion;
			initialize();
			executePrivate();
			aP0_CfVersion=this.AV8CfVersion;
		}

		public decimal executeUdp( decimal aP0_CfVersion )
		{
			execute(ref aP0_CfVersion);
			return AV8CfVersion ;
		}

		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pactversion objpactversion;
			objpactversion = new pactversion();
			objpactversion.AV8CfVersion = aP0_CfVersion;
			objpactversion.context.SetSubmitInitialConfig(context);
			objpactversion.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpactversion);
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pactversion)stateInfo).executePrivate();
			}
			catch ( Exception e)
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		/// <summary>
		/// Cursor 0 is the UPDATE P00CK2, and its one parameter is AV8CfVersion. Setting Configur
		/// as updated in the smart cache records that this table's data has changed since the cache
		/// was filled.
		/// </summary>
		void executePrivate( )
		{
			/* Using cursor P00CK2 */
			pr_default.execute(0, new Object[] {AV8CfVersion});
			pr_default.close(0);
			dsDefault.SmartCacheProvider.SetUpdated("Configur") ;
			cleanup();
		}

		public override void cleanup( )
		{
			// Commits the pending UPDATE on the data stores before cursors and connections are
			// closed.
			context.CommitDataStores("pactversion",pr_default);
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
			pr_default = new DataStoreProvider(context, new pactversion__default(),
				new Object[][] {
				new Object[] {
			}
			}
			);
			context.Gx_err = 0;
		}

		private decimal AV8CfVersion ;
		private decimal A2CfVersion ;
		private IGxDataStore dsTELLAVIO_SIPS;
		private IGxDataStore dsTELLAVIO_MASTER;
		private IGxDataStore dsMaster;
		private IGxDataStore dsDefault;
		private IDataStoreProvider pr_default ;
	}

	/// <summary>
	/// Supplies the one cursor that executePrivate runs as index 0. getResults has no cases because
	/// an UPDATE returns no rows to read.
	/// </summary>
	public class pactversion__default : GeneXus.Data.NTier.DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			 new UpdateCursor(def[0])
			};
		}

		/// <summary>
		/// def is static and is built on the first call to getCursors, so every instance shares one
		/// definition array.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP00CK2;
				 // CfVersion is declared as a number with 6 digits, 2 of them decimal, so a value
				 // such as 1234.56 fits the declared precision.
				 prmP00CK2 = new Object[] {
				new ParDef("@CfVersion",GXType.Number,6,2)
				} ;
				def= new CursorDef[] {
					new CursorDef("P00CK2", "UPDATE [Configur] SET [CfVersion]=@CfVersion  WHERE [CfId] = 0", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00CK2)
				};
			}
		}

		public void getResults( int cursor ,
                                 IFieldGetter rslt ,
                                 Object[] buf )
		{
				switch ( cursor )
				{
		}
		}

		void IDataStoreHelper.setParameters(int cursor, IFieldSetter stmt, object[] parms) { base.setParameters(cursor, stmt, parms); }
	}

}
