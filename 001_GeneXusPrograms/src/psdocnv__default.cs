/*
 * Supplies a data store helper with four cursors. The first reads the first Supervis row ordered
 * by FunId and SaGHId. Two updates set CanCorrCar in Concept4 and OpeCorrCar in Concept1 to 'M'
 * where the use code is 'AGN'. The last sets ParValorFe of the IRPF-CATEG parameter at index 1.
 */
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using System;
namespace GeneXus.Programs
{
	public class psdocnv__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors()
		{
			cursorDefinitions();
			return new Cursor[] {
				new ForEachCursor(def[0]) ,
				new UpdateCursor(def[1]) ,
				new UpdateCursor(def[2]) ,
				new UpdateCursor(def[3])};
		}

		/// <summary>
		/// Built once on the first getCursors call and shared by all instances; the array positions
		/// are the cursor numbers that getResults receives.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions()
		{
			if ( def == null )
			{
				Object[] prmP00SU2;
				 prmP00SU2 = new Object[] {
				};
				Object[] prmP00SU3;
				 prmP00SU3 = new Object[] {
				};
				Object[] prmP00SU4;
				 prmP00SU4 = new Object[] {
				};
				Object[] prmP00SU5;
				 prmP00SU5 = new Object[] {
				new ParDef("@ParValorFe",GXType.Date,8,0)
				};
				def= new CursorDef[] {
					new CursorDef("P00SU2", "SELECT TOP 1 [FunId], [SaGHId] FROM [Supervis] WITH (NOLOCK) ORDER BY [FunId], [SaGHId] ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKFOREIGNKEY, false, this,prmP00SU2 , 1,GxCacheFrequency.OFF ,false,true )
					,new CursorDef("P00SU3", "UPDATE [Concept4] SET [CanCorrCar]='M'  WHERE [CanUsar] = 'AGN'", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKFOREIGNKEY,prmP00SU3)
					,new CursorDef("P00SU4", "UPDATE [Concept1] SET [OpeCorrCar]='M'  WHERE [OpeUsar] = 'AGN'", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKFOREIGNKEY,prmP00SU4)
					,new CursorDef("P00SU5", "UPDATE [Parametr] SET [ParValorFe]=@ParValorFe  WHERE ([ParTabla] = 'IRPF-CATEG') AND ([ParIndice] = 1)", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKFOREIGNKEY,prmP00SU5)
				};
			}
		}

		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			switch ( cursor )
			{
				// Only cursor 0 returns data. FunId goes into the first element of buf[0] as an
				// int, and SaGHId into buf[1] as a string read with length 10, so both buffers
				// must be arrays of those types.
				case 0 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					((string[]) buf[1])[0] = rslt.getString(2, 10);
					return;
			}
		}

	}

}
