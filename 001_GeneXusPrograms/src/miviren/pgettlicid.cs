/*
 * Looks up the license type id whose description equals the given text by reading table TipoLice
 * through a single cursor. initialize creates the row buffers and the DataStoreProvider that binds
 * them to cursor 0. executePrivate then opens the cursor, copies each row's values out of those
 * buffers, and closes it. pgettlicid__default supplies the SQL and maps the result columns into
 * the buffers. If no row matches, the returned id is the empty string.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.Web.Security;
namespace GeneXus.Programs.miviren {
	public class pgettlicid : GXProcedure
	{
		string AV8DescLic ;
		string AV9IdLic ;
		string scmdbuf ;
		string A1797TLicDes ;
		string A1796TLicId ;
		bool n1797TLicDes ;
		IGxDataStore dsTELLAVIO_SIPS ;
		IGxDataStore dsTELLAVIO_MASTER ;
		IGxDataStore dsMaster ;
		IGxDataStore dsDefault ;
		IDataStoreProvider pr_default ;
		string[] P016D2_A1797TLicDes ;
		bool[] P016D2_n1797TLicDes ;
		string[] P016D2_A1796TLicId ;
		string aP1_IdLic ;
		public pgettlicid( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pgettlicid( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( string aP0_DescLic ,
		                     out string aP1_IdLic )
		{
			this.AV8DescLic = aP0_DescLic;
			this.AV9IdLic = "" ;
			initialize();
			executePrivate();
			aP1_IdLic=this.AV9IdLic;
		}

		/// <summary>
		/// Function-style wrapper: the out value goes into the aP1_IdLic field, and the result is
		/// returned from AV9IdLic.
		/// </summary>
		public string executeUdp( string aP0_DescLic )
		{
			execute(aP0_DescLic, out aP1_IdLic);
			return AV9IdLic ;
		}

		public void executeSubmit( string aP0_DescLic ,
		                           out string aP1_IdLic )
		{
			pgettlicid objpgettlicid;
			objpgettlicid = new pgettlicid();
			objpgettlicid.AV8DescLic = aP0_DescLic;
			objpgettlicid.AV9IdLic = "" ;
			objpgettlicid.context.SetSubmitInitialConfig(context);
			objpgettlicid.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objpgettlicid);
			aP1_IdLic=this.AV9IdLic;
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pgettlicid)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* Using cursor P016D2 */
			pr_default.execute(0, new Object[] {AV8DescLic});
			// Status 101 ends the loop once the rows run out. Each matching row overwrites
			// AV9IdLic, and rows arrive ordered by TLicId, so the last and highest id wins: ids
			// "0002" and "0007" give "0007".
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1797TLicDes = P016D2_A1797TLicDes[0];
				n1797TLicDes = P016D2_n1797TLicDes[0];
				A1796TLicId = P016D2_A1796TLicId[0];
				AV9IdLic = A1796TLicId;
				pr_default.readNext(0);
			}
			pr_default.close(0);
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			// ExitApp is called whether or not this instance owns its context.
			ExitApp();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			AV9IdLic = "";
			scmdbuf = "";
			// One-element arrays serve as row buffers: getResults writes each fetched row into
			// slot 0, and the loop reads it from there.
			P016D2_A1797TLicDes = new string[] {""} ;
			P016D2_n1797TLicDes = new bool[] {false} ;
			P016D2_A1796TLicId = new string[] {""} ;
			A1797TLicDes = "";
			A1796TLicId = "";
			// The order of buffers here must match the buf indexes used in getResults:
			// description, its null flag, then id.
			pr_default = new DataStoreProvider(context, new pgettlicid__default(),
				new Object[][] {
					new Object[] {
					P016D2_A1797TLicDes, P016D2_n1797TLicDes, P016D2_A1796TLicId
					}
				}
			);
			context.Gx_err = 0;
		}

	}

	public class pgettlicid__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				new ForEachCursor(def[0])
			};
		}

		/// <summary>
		/// Static and built once on first use, so every instance shares the same cursor definition.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 // The WHERE clause tests the whole description for equality, bound as a
				 // 30-character Char parameter, and NOLOCK reads without waiting on row locks.
				 def = new CursorDef[] {
					 new CursorDef("P016D2", "SELECT [TLicDes], [TLicId] FROM [TipoLice] WITH (NOLOCK) WHERE [TLicDes] = @AV8DescLic ORDER BY [TLicId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK, false, this,new Object[] {new ParDef("@AV8DescLic",GXType.Char,30,0)} ,100, GxCacheFrequency.OFF ,false,false )
					};
			}
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
				// Column 1 is read as up to 30 characters together with its null flag, and column
				// 2 as up to 8 characters for the id.
				case 0 :
					((string[]) buf[0])[0] = rslt.getString(1, 30);
					((bool[]) buf[1])[0] = rslt.wasNull(1);
					((string[]) buf[2])[0] = rslt.getString(2, 8);
					return;
			}
		}

	}

}
