/*
 * Writes a character value into the Parametr row identified by table, parameter and index, as an
 * upsert on the Default data store. executePrivate first runs an UPDATE cursor, and only when that
 * cursor's status equals 101 does it run an INSERT cursor that creates the row with its other
 * columns set to fixed values. It then commits through the context when the commit flag is true
 * and finishes with cleanup. Four helper classes supply cursor definitions per data store; only
 * the Default one defines cursors, and their indices 0 and 1 are the numbers executePrivate passes
 * to pr_default.
 */
using GeneXus.Application;
using GeneXus.Cryptography;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Data.NTier.Reports;
using GeneXus.Data.Rest;
using GeneXus.Http;
using GeneXus.Http.Client;
using GeneXus.Http.Server;
using GeneXus.Messaging;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Programs;
using GeneXus.Reorg;
using GeneXus.Resources;
using GeneXus.Security;
using GeneXus.Services;
using GeneXus.Utils;
using GeneXus.WebControls;
using GeneXus.WebSecurity;
using GeneXus.WebServices;
using GeneXus.Xml;
using System;
using System.IO.Compression;
using System.Security;
using System.Threading;
using System.Web.Security;
using System.Xml.Serialization;

namespace GeneXus.Programs {
	public class ppargccommit : GXProcedure {
		/// <summary>
		/// Standalone constructor; IsMain is true, so cleanup closes the connections this instance
		/// opened.
		/// </summary>
		public ppargccommit( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Constructor for running inside a caller's context; IsMain is false, so cleanup leaves
		/// the connections open.
		/// </summary>
		public ppargccommit( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			return  ;
		}

		/// <summary>
		/// All five arguments are passed by reference and copied back unchanged after the run,
		/// since executePrivate only reads them; aP4_commit decides whether this call commits.
		/// </summary>
		public void execute( ref string aP0_ParTabla ,
							 ref string aP1_ParParamet ,
							 ref short aP2_ParIndice ,
							 ref string aP3_ParValorCa ,
							 ref bool aP4_commit )
		{
			this.A202ParTabla = aP0_ParTabla;
			this.A203ParParamet = aP1_ParParamet;
			this.A204ParIndice = aP2_ParIndice;
			this.AV8ParValorCa = aP3_ParValorCa;
			this.AV9commit = aP4_commit;
			initialize();
			executePrivate();
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValorCa=this.AV8ParValorCa;
			aP4_commit=this.AV9commit;
		}

		public bool executeUdp( ref string aP0_ParTabla ,
								ref string aP1_ParParamet ,
								ref short aP2_ParIndice ,
								ref string aP3_ParValorCa )
		{
			// The commit flag comes from the aP4_commit field, which is false unless set, so by
			// default this entry point leaves the write uncommitted for the caller.
			execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ParValorCa, ref aP4_commit);
			return AV9commit ;
		}

		public void executeSubmit( ref string aP0_ParTabla ,
								   ref string aP1_ParParamet ,
								   ref short aP2_ParIndice ,
								   ref string aP3_ParValorCa ,
								   ref bool aP4_commit )
		{
			ppargccommit objppargccommit;
			objppargccommit = new ppargccommit();
			objppargccommit.A202ParTabla = aP0_ParTabla;
			objppargccommit.A203ParParamet = aP1_ParParamet;
			objppargccommit.A204ParIndice = aP2_ParIndice;
			objppargccommit.AV8ParValorCa = aP3_ParValorCa;
			objppargccommit.AV9commit = aP4_commit;
			objppargccommit.context.SetSubmitInitialConfig(context);
			objppargccommit.initialize();
			// Queues a fresh instance that carries copies of the arguments; the values copied back
			// to the caller afterward are this instance's fields, not results from the worker.
			ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback( executePrivateCatch )),objppargccommit);
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValorCa=this.AV8ParValorCa;
			aP4_commit=this.AV9commit;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((ppargccommit)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// Failures on the background thread are written to the event log under the Design
				// source and then rethrown.
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Flag for whether the UPDATE path took effect: 0 leads to the INSERT below, and 1
			// skips it.
			AV12GXLvl3 = 0;
			/* Optimized UPDATE. */
			/* Using cursor P00WF2 */
			pr_default.execute(0, new Object[] {AV8ParValorCa, A202ParTabla, A203ParParamet, A204ParIndice});
			// For example, with keys (T1, P1, 0), a status of 101 leaves the flag at 0 and the
			// INSERT runs; any other status sets the flag to 1 and no insert follows.
			if ( (pr_default.getStatus(0) != 101) )
			{
				AV12GXLvl3 = 1;
			}
			pr_default.close(0);
			// Marks the Parametr table as updated in the Default store's smart cache, whether or
			// not a row was actually changed.
			dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
			/* End optimized UPDATE. */
			if ( (AV12GXLvl3 == 0) )
			{
				/*
					INSERT RECORD ON TABLE Parametr

				*/
				A453ParValorCa = AV8ParValorCa;
				/* Using cursor P00WF3 */
				pr_default.execute(1, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice, A453ParValorCa});
				pr_default.close(1);
				dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
				// The INSERT status is read after the cursor is closed; status 1 records error 1
				// with the GXM_noupdate message, and any other status clears the error and
				// message.
				if ( (pr_default.getStatus(1) == 1) )
				{
					context.Gx_err = 1;
					Gx_emsg = context.GetMessage( "GXM_noupdate", "");
				}
				else
				{
					context.Gx_err = 0;
					Gx_emsg = "";
				}
			}
			// Commits through the context only when asked; otherwise the update or insert stays
			// uncommitted for the caller.
			if ( AV9commit )
			{
				context.CommitDataStores("ppargccommit",pr_default);
			}
			cleanup();
		}

		public override void cleanup( )
		{
			// CloseOpenCursors has no body because executePrivate closes each cursor right after
			// using it.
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
			A453ParValorCa = "";
			Gx_emsg = "";
			// The three non-default providers get helpers with no cursors and no buffers; only
			// pr_default is used by executePrivate.
			pr_tellavio_sips = new DataStoreProvider(context, new ppargccommit__tellavio_sips(), new Object[][] {});
			pr_tellavio_master = new DataStoreProvider(context, new ppargccommit__tellavio_master(), new Object[][] {});
			pr_master = new DataStoreProvider(context, new ppargccommit__master(), new Object[][] {});
			// One empty buffer per cursor, matching the two cursors in ppargccommit__default;
			// neither cursor returns rows, so nothing is read into them.
			pr_default = new DataStoreProvider(context, new ppargccommit__default(), new Object[][] {
					new Object[] {
					}
					, new Object[] {
					}
				}
			);
			context.Gx_err = 0;
		}

		private short A204ParIndice ;
		private short AV12GXLvl3 ;
		private int GX_INS135 ;
		private string A202ParTabla ;
		private string A203ParParamet ;
		private string AV8ParValorCa ;
		private string A453ParValorCa ;
		private string Gx_emsg ;
		private bool AV9commit ;
		private string aP0_ParTabla ;
		private string aP1_ParParamet ;
		private short aP2_ParIndice ;
		private string aP3_ParValorCa ;
		private bool aP4_commit ;
		private IGxDataStore dsTELLAVIO_SIPS;
		private IGxDataStore dsTELLAVIO_MASTER;
		private IGxDataStore dsMaster;
		private IGxDataStore dsDefault;
		private IDataStoreProvider pr_tellavio_sips ;
		private IDataStoreProvider pr_tellavio_master ;
		private IDataStoreProvider pr_master ;
		private IDataStoreProvider pr_default ;
	}

	/// <summary>
	/// Cursor helper for the TELLAVIO_SIPS store with no cursor definitions, so getCursors returns
	/// an empty array and getResults does nothing.
	/// </summary>
	public class ppargccommit__tellavio_sips : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			};
		}

		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 def = new CursorDef[] {
			   };
			 }
		}

		public override string getDataStoreName( )
		{
			return "TELLAVIO_SIPS";
		}

		 void IDataStoreHelper.setParameters( int cursor ,
											  IFieldSetter stmt ,
											  Object[] parms )
		 {
			setParameters(cursor, stmt, parms);
		 }

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
		}

		private static CursorDef[] def;
	}

	/// <summary>
	/// The same empty helper, for the TELLAVIO_MASTER store.
	/// </summary>
	public class ppargccommit__tellavio_master : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			};
		}

		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 def = new CursorDef[] {
			   };
			 }
		}

		public override string getDataStoreName( )
		{
			return "TELLAVIO_MASTER";
		}

		 void IDataStoreHelper.setParameters( int cursor ,
											  IFieldSetter stmt ,
											  Object[] parms )
		 {
			setParameters(cursor, stmt, parms);
		 }

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
		}

		private static CursorDef[] def;
	}

	/// <summary>
	/// The same empty helper, for the store named MASTER.
	/// </summary>
	public class ppargccommit__master : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			};
		}

		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 def = new CursorDef[] {
			   };
			 }
		}

		public override string getDataStoreName( )
		{
			return "MASTER";
		}

		 void IDataStoreHelper.setParameters( int cursor ,
											  IFieldSetter stmt ,
											  Object[] parms )
		 {
			setParameters(cursor, stmt, parms);
		 }

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
		}

		private static CursorDef[] def;
	}

	/// <summary>
	/// Cursor helper for the Default store, holding the UPDATE and INSERT on Parametr that
	/// executePrivate runs as cursors 0 and 1.
	/// </summary>
	public class ppargccommit__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			  new UpdateCursor(def[0])
			 ,new UpdateCursor(def[1])
			};
		}

		private void cursorDefinitions( )
		{
			// Definitions are built once into the static def array and shared by every instance.
			if ( def == null )
			{
				 Object[] prmP00WF2;
				 // The value is NChar of length 100, table and parameter are NChar of length 10,
				 // and the index is Int16; the parameter order here fixes the order of the
				 // Object[] arguments in executePrivate.
				 prmP00WF2 = new Object[] {
				 new ParDef("@ParValorCa",GXType.NChar,100,0) ,
				 new ParDef("@ParTabla",GXType.NChar,10,0) ,
				 new ParDef("@ParParamet",GXType.NChar,10,0) ,
				 new ParDef("@ParIndice",GXType.Int16,3,0)
				 };
				 Object[] prmP00WF3;
				 prmP00WF3 = new Object[] {
				 new ParDef("@ParTabla",GXType.NChar,10,0) ,
				 new ParDef("@ParParamet",GXType.NChar,10,0) ,
				 new ParDef("@ParIndice",GXType.Int16,3,0) ,
				 new ParDef("@ParValorCa",GXType.NChar,100,0)
				 };
				 // Cursor 0 updates only ParValorCa of the keyed row; cursor 1 inserts a full row,
				 // filling ParValorNu, ParValorFe, ParBinario and ParValorLV with constant values.
				 def= new CursorDef[] {
					 new CursorDef("P00WF2", "UPDATE [Parametr] SET [ParValorCa]=@ParValorCa  WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, prmP00WF2)
					,new CursorDef("P00WF3", "INSERT INTO [Parametr]([ParTabla], [ParParamet], [ParIndice], [ParValorCa], [ParValorNu], [ParValorFe], [ParBinario], [ParValorLV]) VALUES(@ParTabla, @ParParamet, @ParIndice, @ParValorCa, convert(int, 0), convert( DATETIME, '17530101', 112 ), CONVERT(varbinary(1), ''), '')", GxErrorMask.GX_NOMASK, prmP00WF3)
				 };
			 }
		}

		public override string getDataStoreName( )
		{
			return "Default";
		}

		 void IDataStoreHelper.setParameters( int cursor ,
											  IFieldSetter stmt ,
											  Object[] parms )
		 {
			setParameters(cursor, stmt, parms);
		 }

		/// <summary>
		/// Empty because both cursors only write and no result columns are read back.
		/// </summary>
		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
		}

		private static CursorDef[] def;
	}

}
