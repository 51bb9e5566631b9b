/*
 * Brings the stored configuration version up to 36. Two UPDATE statements rewrite the CamDes text
 * of the Campos rows with CamId 100 and 159, and the Default store's smart cache marks Campos as
 * changed after each one. The value 36 then goes to ppargns under the keys VARIOS and VERGEN, and
 * 10.03 goes to pactversion. pcnv360__default holds the SQL as cursors 0 and 1, which pr_default
 * runs by index. The procedure runs inline through execute, or executeSubmit queues a fresh copy
 * on the thread pool.
 */
#pragma warning disable 8600, 8602, 8603, 1574, 168
using System;
using System.Web;
using System.Threading;
using System.Data.Common;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Search;
using GeneXus.Encryption;
using GeneXus.Http.Client;
using System.Security.Cryptography;
using GxClasses.Web.Middleware;
namespace GeneXus.Programs
{
	public class pcnv360 : GXProcedure
	{
		/// <summary>
		/// Standalone entry: builds its own context, loads the data stores and sets IsMain, so
		/// cleanup closes the connections this instance opened.
		/// </summary>
		public pcnv360( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = this.context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = this.context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = this.context.GetDataStore("Master");
			dsDefault = this.context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Nested entry: reuses the caller's context, so IsMain stays false and cleanup leaves the
		/// caller's connections open.
		/// </summary>
		public pcnv360( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// The incoming value is stored, but executePrivate overwrites it with 36, so on normal
		/// completion the ref argument comes back as 36.
		/// </summary>
		public void execute( ref decimal aP0_Cfversion )
		{
			this.AV11Cfversion = aP0_Cfversion;
			initialize();
			executePrivate();
			aP0_Cfversion=this.AV11Cfversion;
		}

		/// <summary>
		/// Passes the private aP0_Cfversion field as the argument, so the input is whatever that
		/// field holds; the result is still the 36 set by executePrivate.
		/// </summary>
		public decimal executeUdp( )
		{
			execute(ref aP0_Cfversion);
			return AV11Cfversion;
		}

		/// <summary>
		/// Builds a new standalone instance and queues it on a pool thread; the ref argument is set
		/// from this instance's field, not from the queued copy, which finishes later.
		/// </summary>
		public void executeSubmit( ref decimal aP0_Cfversion )
		{
			pcnv360 objpcnv360;
			objpcnv360 = new pcnv360();
			objpcnv360.AV11Cfversion = aP0_Cfversion;
			objpcnv360.context.SetSubmitInitialConfig(context);
			objpcnv360.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnv360);
			aP0_Cfversion=this.AV11Cfversion;
		}

		/// <summary>
		/// Work-item entry for executeSubmit: an exception is written to the event log under
		/// "Design" and then rethrown.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcnv360)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* Optimized UPDATE. */
			/* Using cursor P00N72 */
			pr_default.execute(0);
			pr_default.close(0);
			// Marks Campos as updated in the Default store's smart cache right after the statement
			// runs.
			dsDefault.SmartCacheProvider.SetUpdated("Campos") ;
			/* End optimized UPDATE. */
			/* Optimized UPDATE. */
			/* Using cursor P00N73 */
			pr_default.execute(1);
			pr_default.close(1);
			dsDefault.SmartCacheProvider.SetUpdated("Campos") ;
			/* End optimized UPDATE. */
			AV11Cfversion = 36;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			// The GXt_ temporaries are passed because ppargns takes ref parameters; they are set
			// just before the call.
			new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV11Cfversion) ;
			AV12CfversionPrograma = 10.03m;
			new pactversion(context ).execute( ref  AV12CfversionPrograma) ;
			cleanup();
		}

		public override void cleanup( )
		{
			// Commits the updates made through pr_default before any connection is closed.
			context.CommitDataStores( "pcnv360",pr_default);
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
			GXt_char1 = "";
			GXt_char2 = "";
			// One empty buffer array per cursor, because neither UPDATE returns columns.
			pr_default = new DataStoreProvider(context, new pcnv360__default(),
				new Object[][] {
				new Object[] {
				},
				new Object[] {
				}
			});
			context.Gx_err = 0;
		}

		private short GXt_int3 ;
		private decimal AV11Cfversion ;
		private decimal AV12CfversionPrograma ;
		private string GXt_char1 ;
		private string GXt_char2 ;
		private IGxDataStore dsTELLAVIO_SIPS;
		private IGxDataStore dsTELLAVIO_MASTER;
		private IGxDataStore dsMaster;
		private IGxDataStore dsDefault;
		private decimal aP0_Cfversion ;
		private IDataStoreProvider pr_default ;
	}

	public class pcnv360__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// Static, so the definitions are built on the first getCursors call and then reused by
		/// every instance.
		/// </summary>
		private static CursorDef[] def;
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			// Array order fixes the indices used by pr_default.execute: 0 is P00N72, 1 is P00N73.
			return new Cursor[]{
			 new UpdateCursor(def[0]),new UpdateCursor(def[1])};
		}

		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 Object[] prmP00N72;
				 prmP00N72 = new Object[] {
				};
				 Object[] prmP00N73;
				 prmP00N73 = new Object[] {
				};
				def= new CursorDef[] {
					new CursorDef("P00N72", "UPDATE [Campos] SET [CamDes]='Correlativo cargo'  WHERE [CamId] = 100", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00N72)
					,new CursorDef("P00N73", "UPDATE [Campos] SET [CamDes]='Acumul laboral'  WHERE [CamId] = 159", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00N73)
				};
			}
		}

		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			// No case is handled because both cursors are UPDATEs with no result columns to read.
			switch ( cursor )
			{

			}
		}

	}

}
