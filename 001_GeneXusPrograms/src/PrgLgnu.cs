using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using System;
using System.Threading;

namespace GeneXus.Programs {
	public class prglgnu : GeneXus.Procedure.GXProcedure
	{
		public prglgnu( )
		{
			context = new GeneXus.Application.GxContext();
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = this.context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = this.context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = this.context.GetDataStore("Master");
			dsDefault = this.context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public prglgnu( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( string aP0_accion ,
                             ref string aP1_NomUsuario )
		{
			this.AV8accion = aP0_accion;
			this.AV11NomUsuario = aP1_NomUsuario;
			initialize();
			executePrivate();
			aP1_NomUsuario=this.AV11NomUsuario;
		}

		public string executeUdp( string aP0_accion )
		{
			execute(aP0_accion, ref aP1_NomUsuario);
			return AV11NomUsuario ;
		}

		public void executeSubmit( string aP0_accion ,
                                   ref string aP1_NomUsuario )
		{
			prglgnu objprglgnu;
			objprglgnu = new prglgnu();
			objprglgnu.AV8accion = aP0_accion;
			objprglgnu.AV11NomUsuario = aP1_NomUsuario;
			objprglgnu.context.SetSubmitInitialConfig(context);
			objprglgnu.initialize();
			// The work runs on the thread pool, so the ref value handed back is the caller's own
			// value and not the result.
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objprglgnu);
			aP1_NomUsuario=this.AV11NomUsuario;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				 ((prglgnu)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				 GeneXus.Utils.GXUtil.SaveToEventLog("Design", e);
				 throw ;
			}
		}

		/// <summary>
		/// Action "L" reads the encoded user name stored under the key; any other action encodes
		/// NomUsuario and stores it under that key.
		/// </summary>
		private void executePrivate( )
		{
			GXt_char1 = AV9UClave;
			GXt_char2 = "NU";
			GXt_char3 = "";
			GXt_int4 = 0;
			// The storage key comes from pmanuclave using the fixed code "NU"; reading and writing
			// must therefore find the same key.
			new pmanuclave(context ).execute( "A", ref  GXt_char2, ref  GXt_char3, ref  GXt_int4, ref  GXt_char1) ;
			AV9UClave = GXt_char1;
			if ( StringUtil.StrCmp(AV8accion, "L") == 0 )
			{
				AV15GXLvl4 = 0;
				/* Using cursor P001D2 */
				pr_tellavio_master.execute(0, new Object[] {AV9UClave});
				// Only the first row is used, since UClave is compared for equality and the loop
				// breaks after one row.
				while ( (pr_tellavio_master.getStatus(0) != 101) )
				{
					A211UClave = P001D2_A211UClave[0];
					A1227UData = P001D2_A1227UData[0];
					AV15GXLvl4 = 1;
					AV10UData = A1227UData;
					new pmannuudata(context ).execute( "D", ref  AV12version, ref  AV11NomUsuario, ref  AV10UData) ;
					/* Exiting from a For First loop. */
					if (true) break;
				}
				pr_tellavio_master.close(0);
				// When no row exists for the key, the caller gets an empty name instead of the
				// value it passed in.
				if ( AV15GXLvl4 == 0 )
				{
					AV11NomUsuario = "";
				}
			}
			else
			{
				// New data is always encoded as version 1; on read, the version is filled in by
				// pmannuudata from the stored data.
				AV12version = 1;
				new pmannuudata(context ).execute( "A", ref  AV12version, ref  AV11NomUsuario, ref  AV10UData) ;
				AV16GXLvl19 = 0;
				/* Using cursor P001D3 */
				pr_tellavio_master.execute(1, new Object[] {AV10UData, AV9UClave});
				// Try an UPDATE first and INSERT only when no row was affected, so each key keeps
				// a single row.
				if ( (pr_tellavio_master.getStatus(1) != 101) )
				{
					AV16GXLvl19 = 1;
				}
				pr_tellavio_master.close(1);
				// Mark table U as changed so cached reads of TELLAVIO_MASTER do not return the old
				// data.
				dsTELLAVIO_MASTER.SmartCacheProvider.SetUpdated("U") ;
				if ( AV16GXLvl19 == 0 )
				{
					A211UClave = AV9UClave;
					A1227UData = AV10UData;
					/* Using cursor P001D4 */
					pr_tellavio_master.execute(2, new Object[] {A211UClave, A1227UData});
					pr_tellavio_master.close(2);
					dsTELLAVIO_MASTER.SmartCacheProvider.SetUpdated("U") ;
					// Status 1 after the INSERT means a duplicate key; it is reported through
					// Gx_err and the GXM_noupdate message instead of an exception.
					if ( (pr_tellavio_master.getStatus(2) == 1) )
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
			}
			cleanup();
		}

		public override void cleanup( )
		{
			// Commits happen here, after both branches, so the update or insert stays uncommitted
			// until cleanup runs.
			this.context.CommitDataStores("prglgnu",pr_default);
			CloseOpenCursors();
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
			AV9UClave = "" ;
			GXt_char1 = "" ;
			GXt_char2 = "" ;
			GXt_char3 = "" ;
			scmdbuf = "" ;
			P001D2_A211UClave = new string[] {""} ;
			P001D2_A1227UData = new string[] {""} ;
			A211UClave = "" ;
			A1227UData = "" ;
			AV10UData = "" ;
			Gx_emsg = "" ;
			pr_tellavio_master = new GeneXus.Data.NTier.DataStoreProvider(this.context, new prglgnu__tellavio_master(),
				 new Object[][] {
				new Object[] {
				P001D2_A211UClave, P001D2_A1227UData
				}
				, new Object[] {
				}
				, new Object[] {
				}
			}
			);
			context.Gx_err = 0 ;
		}

		private short GXt_int4 ;
		private short AV15GXLvl4 ;
		private short AV12version ;
		private short AV16GXLvl19 ;
		private int GX_INS139 ;
		private string AV8accion ;
		private string AV11NomUsuario ;
		private string AV9UClave ;
		private string GXt_char1 ;
		private string GXt_char2 ;
		private string GXt_char3 ;
		private string scmdbuf ;
		private string A211UClave ;
		private string A1227UData ;
		private string AV10UData ;
		private string Gx_emsg ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private string aP1_NomUsuario ;
		private IDataStoreProvider pr_tellavio_master ;
		private string[] P001D2_A211UClave ;
		private string[] P001D2_A1227UData ;
		private IDataStoreProvider pr_default ;
	}

	public class prglgnu__tellavio_master : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
	{
		private static GeneXus.Data.NTier.ADO.CursorDef[] def;
		public GeneXus.Data.NTier.ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new GeneXus.Data.NTier.ADO.Cursor[] {
				 new GeneXus.Data.NTier.ADO.ForEachCursor(def[0])
				,new GeneXus.Data.NTier.ADO.UpdateCursor(def[1])
				,new GeneXus.Data.NTier.ADO.UpdateCursor(def[2])
			};
		}

		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 Object[] prmP001D2;
				 prmP001D2 = new Object[] {
				new GeneXus.Data.ADO.ParDef("@AV9UClave",GXType.Char,50,0)
				} ;
				 Object[] prmP001D3;
				 prmP001D3 = new Object[] {
				new GeneXus.Data.ADO.ParDef("@UData",GXType.Char,500,0) ,
				new GeneXus.Data.ADO.ParDef("@AV9UClave",GXType.Char,50,0)
				} ;
				 Object[] prmP001D4;
				 prmP001D4 = new Object[] {
				new GeneXus.Data.ADO.ParDef("@UClave",GXType.Char,50,0) ,
				new GeneXus.Data.ADO.ParDef("@UData",GXType.Char,500,0)
				} ;
				// Table U lives in the TELLAVIO_MASTER database and is named with the database
				// prefix; UData holds at most 500 characters and UClave at most 50.
				def= new GeneXus.Data.NTier.ADO.CursorDef[] {
					new GeneXus.Data.NTier.ADO.CursorDef("P001D2", "SELECT [UClave], [UData] FROM [TELLAVIO_MASTER]..[U] WITH (NOLOCK) WHERE [UClave] = @AV9UClave ORDER BY [UClave] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP001D2 , 1,GxCacheFrequency.OFF,true,true )
					,new GeneXus.Data.NTier.ADO.CursorDef("P001D3", "UPDATE [TELLAVIO_MASTER]..[U] SET [UData]=@UData  WHERE [UClave] = @AV9UClave", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP001D3)
					,new GeneXus.Data.NTier.ADO.CursorDef("P001D4", "INSERT INTO [TELLAVIO_MASTER]..[U]([UClave], [UData]) VALUES(@UClave, @UData)", GxErrorMask.GX_NOMASK,prmP001D4)
				};
			}
		}

		public void getResults( int cursor ,
                                 IFieldGetter rslt ,
                                 Object[] buf )
		{
			switch ( cursor )
			{
				case 0 :
					((string[]) buf[0])[0] = rslt.getString(1, 50);
					((string[]) buf[1])[0] = rslt.getString(2, 500);
					return;
			}
		}

		public override string getDataStoreName( )
		{
			return "TELLAVIO_MASTER";
		}

		void GeneXus.Data.NTier.IDataStoreHelper.setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
		{
			base.setParameters(cursor, stmt, parms);
		}

	}

}
