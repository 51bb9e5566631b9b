using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
using System.Globalization;
namespace GeneXus.Programs
{
	/// <summary>
	/// Seat Numero of an application in table U of TELLAVIO_MASTER, under the key pmanuclave builds for
	/// type "UA": action "L" reads it (a seat never used comes back free: Activo 0, counter 0, empty
	/// dates and texts) and "G" writes it, updating the row or inserting it.
	/// </summary>
	public class prglgua : GXProcedure
	{
		public prglgua( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
		}

		public void execute( string aP0_accion ,
		                     string aP1_AplId ,
		                     short aP2_Numero ,
		                     ref short aP3_Diferenciador ,
		                     ref short aP4_Activo ,
		                     ref DateTime aP5_FecIniAct ,
		                     ref DateTime aP6_FecUltAct ,
		                     ref string aP7_Usuario ,
		                     ref string aP8_Pc ,
		                     ref string aP9_Empresa )
		{
			this.AV8accion = aP0_accion;
			this.AV9AplId = aP1_AplId;
			this.AV10Numero = aP2_Numero;
			this.AV11Diferenciador = aP3_Diferenciador;
			this.AV12Activo = aP4_Activo;
			this.AV13FecIniAct = aP5_FecIniAct;
			this.AV14FecUltAct = aP6_FecUltAct;
			this.AV15Usuario = aP7_Usuario;
			this.AV16Pc = aP8_Pc;
			this.AV17Empresa = aP9_Empresa;
			initialize();
			executePrivate();
			aP3_Diferenciador=this.AV11Diferenciador;
			aP4_Activo=this.AV12Activo;
			aP5_FecIniAct=this.AV13FecIniAct;
			aP6_FecUltAct=this.AV14FecUltAct;
			aP7_Usuario=this.AV15Usuario;
			aP8_Pc=this.AV16Pc;
			aP9_Empresa=this.AV17Empresa;
		}

		void executePrivate( )
		{
			GXt_char1 = "UA";
			new pmanuclave(context ).execute( "A", ref  GXt_char1, ref  AV9AplId, ref  AV10Numero, ref  AV18UClave) ;
			if ( StringUtil.StrCmp(AV8accion, "L") == 0 )
			{
				AV11Diferenciador = 0;
				AV12Activo = 0;
				AV13FecIniAct = DateTime.MinValue;
				AV14FecUltAct = DateTime.MinValue;
				AV15Usuario = "";
				AV16Pc = "";
				AV17Empresa = "";
				/* Using cursor P00LU2 */
				pr_tellavio_master.execute(0, new Object[] {AV18UClave});
				while ( (pr_tellavio_master.getStatus(0) != 101) )
				{
					GXt_char1 = "";
					new pdecryp64(context ).execute(  StringUtil.Trim( P00LU2_A1227UData[0]), out  GXt_char1) ;
					AV19UData = StringUtil.PadR( GXt_char1, 123, " ");
					// Counter in 4, Activo in 1, start and last activity as yyyyMMddHHmmss, user in 20,
					// workstation in 40, company in 30.
					AV11Diferenciador = (short)(NumberUtil.Val( StringUtil.Substring( AV19UData, 1, 4), "."));
					AV12Activo = (short)(NumberUtil.Val( StringUtil.Substring( AV19UData, 5, 1), "."));
					AV13FecIniAct = ToDate( StringUtil.Substring( AV19UData, 6, 14));
					AV14FecUltAct = ToDate( StringUtil.Substring( AV19UData, 20, 14));
					AV15Usuario = StringUtil.Trim( StringUtil.Substring( AV19UData, 34, 20));
					AV16Pc = StringUtil.Trim( StringUtil.Substring( AV19UData, 54, 40));
					AV17Empresa = StringUtil.Trim( StringUtil.Substring( AV19UData, 94, 30));
					/* Exiting from a For First loop. */
					if (true) break;
				}
				pr_tellavio_master.close(0);
			}
			else if ( StringUtil.StrCmp(AV8accion, "G") == 0 )
			{
				AV19UData = StringUtil.Str( (decimal)(AV11Diferenciador), 4, 0) + StringUtil.Str( (decimal)(AV12Activo), 1, 0) + AV13FecIniAct.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + AV14FecUltAct.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + StringUtil.PadR( StringUtil.Substring( AV15Usuario, 1, 20), 20, " ") + StringUtil.PadR( StringUtil.Substring( AV16Pc, 1, 40), 40, " ") + StringUtil.Substring( AV17Empresa, 1, 30);
				GXt_char1 = "";
				new pencryp64(context ).execute(  AV19UData, out  GXt_char1) ;
				AV19UData = GXt_char1;
				/* Using cursor P00LU3 */
				pr_tellavio_master.execute(1, new Object[] {AV19UData, AV18UClave});
				AV20Existe = (short)((pr_tellavio_master.getStatus(1) != 101) ? 1 : 0);
				pr_tellavio_master.close(1);
				dsTELLAVIO_MASTER.SmartCacheProvider.SetUpdated("U") ;
				if ( AV20Existe == 0 )
				{
					/* Using cursor P00LU4 */
					pr_tellavio_master.execute(2, new Object[] {AV18UClave, AV19UData});
					pr_tellavio_master.close(2);
				}
				context.CommitDataStores("prglgua",pr_tellavio_master);
			}
			cleanup();
		}

		static DateTime ToDate( string text )
		{
			DateTime d;
			return DateTime.TryParseExact(text, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
		}

		public override void cleanup( )
		{
			ExitApp();
		}

		public override void initialize( )
		{
			AV18UClave = "";
			AV19UData = "";
			GXt_char1 = "";
			P00LU2_A1227UData = new string[] {""} ;
			pr_tellavio_master = new DataStoreProvider(context, new prglgua__tellavio_master(),
				new Object[][] {
				new Object[] {
				P00LU2_A1227UData
				}
				, new Object[] {
				}
				, new Object[] {
				}
			}
			);
		}

		private short AV10Numero ;
		private short AV11Diferenciador ;
		private short AV12Activo ;
		private short AV20Existe ;
		private string AV8accion ;
		private string AV9AplId ;
		private string AV15Usuario ;
		private string AV16Pc ;
		private string AV17Empresa ;
		private string AV18UClave ;
		private string AV19UData ;
		private string GXt_char1 ;
		private DateTime AV13FecIniAct ;
		private DateTime AV14FecUltAct ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IDataStoreProvider pr_tellavio_master ;
		private string[] P00LU2_A1227UData ;
	}

	public class prglgua__tellavio_master : DataStoreHelperBase, IDataStoreHelper
	{
		private static GeneXus.Data.NTier.ADO.CursorDef[] def;
		public ICursor[] getCursors( )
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
				Object[] prmP00LU2 = new Object[] {
				new GeneXus.Data.ADO.ParDef("@AV18UClave",GXType.Char,50,0)
				} ;
				Object[] prmP00LU3 = new Object[] {
				new GeneXus.Data.ADO.ParDef("@UData",GXType.Char,500,0) ,
				new GeneXus.Data.ADO.ParDef("@AV18UClave",GXType.Char,50,0)
				} ;
				Object[] prmP00LU4 = new Object[] {
				new GeneXus.Data.ADO.ParDef("@UClave",GXType.Char,50,0) ,
				new GeneXus.Data.ADO.ParDef("@UData",GXType.Char,500,0)
				} ;
				def= new GeneXus.Data.NTier.ADO.CursorDef[] {
					new GeneXus.Data.NTier.ADO.CursorDef("P00LU2", "SELECT [UData] FROM [TELLAVIO_MASTER]..[U] WITH (NOLOCK) WHERE [UClave] = @AV18UClave ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00LU2 , 1,GxCacheFrequency.OFF,true,true )
					,new GeneXus.Data.NTier.ADO.CursorDef("P00LU3", "UPDATE [TELLAVIO_MASTER]..[U] SET [UData]=@UData  WHERE [UClave] = @AV18UClave", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00LU3)
					,new GeneXus.Data.NTier.ADO.CursorDef("P00LU4", "INSERT INTO [TELLAVIO_MASTER]..[U]([UClave], [UData]) VALUES(@UClave, @UData)", GxErrorMask.GX_NOMASK,prmP00LU4)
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
