using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs
{
	/// <summary>
	/// Action "L" reads the licence of an application from table U of TELLAVIO_MASTER, under the key
	/// pmanuclave builds for type "AP": seats, additional seats, minutes before an idle seat can be
	/// taken over, expiry date, add-ons and module flags. With no record every value is empty or zero.
	/// </summary>
	public class prglgap : GXProcedure
	{
		public prglgap( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
		}

		public void execute( string aP0_accion ,
		                     ref string aP1_AplId ,
		                     ref short aP2_CantUsuAct ,
		                     ref short aP3_CantUsuAdi ,
		                     ref short aP4_TiempoMinAct ,
		                     ref DateTime aP5_FechaTope ,
		                     ref string aP6_Adicionales ,
		                     ref string aP7_Modulos )
		{
			this.AV8accion = aP0_accion;
			this.AV9AplId = aP1_AplId;
			initialize();
			executePrivate();
			aP1_AplId=this.AV9AplId;
			aP2_CantUsuAct=this.AV10CantUsuAct;
			aP3_CantUsuAdi=this.AV11CantUsuAdi;
			aP4_TiempoMinAct=this.AV12TiempoMinAct;
			aP5_FechaTope=this.AV13FechaTope;
			aP6_Adicionales=this.AV14Adicionales;
			aP7_Modulos=this.AV15Modulos;
		}

		void executePrivate( )
		{
			if ( StringUtil.StrCmp(AV8accion, "L") == 0 )
			{
				GXt_char1 = "AP";
				GXt_int2 = 0;
				new pmanuclave(context ).execute( "A", ref  GXt_char1, ref  AV9AplId, ref  GXt_int2, ref  AV16UClave) ;
				/* Using cursor P00LA2 */
				pr_tellavio_master.execute(0, new Object[] {AV16UClave});
				while ( (pr_tellavio_master.getStatus(0) != 101) )
				{
					GXt_char1 = "";
					new pdecryp64(context ).execute(  StringUtil.Trim( P00LA2_A1227UData[0]), out  GXt_char1) ;
					AV17UData = StringUtil.PadR( GXt_char1, 40, " ");
					// Seats, additional seats and idle minutes in 4 digits each, expiry as yyyymmdd,
					// module flags in 10 characters, then the add-ons.
					AV10CantUsuAct = (short)(NumberUtil.Val( StringUtil.Substring( AV17UData, 1, 4), "."));
					AV11CantUsuAdi = (short)(NumberUtil.Val( StringUtil.Substring( AV17UData, 5, 4), "."));
					AV12TiempoMinAct = (short)(NumberUtil.Val( StringUtil.Substring( AV17UData, 9, 4), "."));
					AV13FechaTope = context.localUtil.YMDToD( (int)(NumberUtil.Val( StringUtil.Substring( AV17UData, 13, 4), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV17UData, 17, 2), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV17UData, 19, 2), ".")));
					AV15Modulos = StringUtil.Trim( StringUtil.Substring( AV17UData, 21, 10));
					AV14Adicionales = StringUtil.Trim( StringUtil.Substring( AV17UData, 31, 100));
					/* Exiting from a For First loop. */
					if (true) break;
				}
				pr_tellavio_master.close(0);
			}
			cleanup();
		}

		public override void cleanup( )
		{
			ExitApp();
		}

		public override void initialize( )
		{
			AV10CantUsuAct = 0;
			AV11CantUsuAdi = 0;
			AV12TiempoMinAct = 0;
			AV13FechaTope = DateTime.MinValue;
			AV14Adicionales = "";
			AV15Modulos = "";
			AV16UClave = "";
			AV17UData = "";
			GXt_char1 = "";
			P00LA2_A1227UData = new string[] {""} ;
			pr_tellavio_master = new DataStoreProvider(context, new prglgap__tellavio_master(),
				new Object[][] {
				new Object[] {
				P00LA2_A1227UData
				}
			}
			);
		}

		private short AV10CantUsuAct ;
		private short AV11CantUsuAdi ;
		private short AV12TiempoMinAct ;
		private short GXt_int2 ;
		private string AV8accion ;
		private string AV9AplId ;
		private string AV14Adicionales ;
		private string AV15Modulos ;
		private string AV16UClave ;
		private string AV17UData ;
		private string GXt_char1 ;
		private DateTime AV13FechaTope ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IDataStoreProvider pr_tellavio_master ;
		private string[] P00LA2_A1227UData ;
	}

	public class prglgap__tellavio_master : DataStoreHelperBase, IDataStoreHelper
	{
		private static GeneXus.Data.NTier.ADO.CursorDef[] def;
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new GeneXus.Data.NTier.ADO.Cursor[] {
				 new GeneXus.Data.NTier.ADO.ForEachCursor(def[0])
			};
		}

		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP00LA2;
				prmP00LA2 = new Object[] {
				new GeneXus.Data.ADO.ParDef("@AV16UClave",GXType.Char,50,0)
				} ;
				def= new GeneXus.Data.NTier.ADO.CursorDef[] {
					new GeneXus.Data.NTier.ADO.CursorDef("P00LA2", "SELECT [UData] FROM [TELLAVIO_MASTER]..[U] WITH (NOLOCK) WHERE [UClave] = @AV16UClave ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00LA2 , 1,GxCacheFrequency.OFF,true,true )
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
					((string[]) buf[0])[0] = rslt.getString(1, 500);
					return;
			}
		}

		public override string getDataStoreName( )
		{
			return "TELLAVIO_MASTER";
		}
	}
}
