#pragma warning disable 162
using GeneXus;
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;

namespace GeneXus.Programs { 
	public class contraaghash__default : DataStoreHelperBase, IDataStoreHelper {
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				 new ForEachCursor(def[0])
				,new ForEachCursor(def[1])
				,new UpdateCursor(def[2])
				,new UpdateCursor(def[3])
				,new UpdateCursor(def[4])
			};
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
		   if ( def == null )
		   {
			   // This five-slot array is replaced by the full definition list below before the
			   // method returns.
			   def = new CursorDef[5];
				Object[] prmP01382;
				 prmP01382 = new Object[] {
				};
				Object[] prmP01383;
				 prmP01383 = new Object[] {
				new ParDef("FunId",GXType.Int32,6,0)
				};
				Object[] prmP01384;
				 prmP01384 = new Object[] {
				new ParDef("FunId",GXType.Int32,6,0) ,
				new ParDef("PwdAgFun",GXType.NChar,20,0)
				};
				Object[] prmP01385;
				 prmP01385 = new Object[] {
				new ParDef("FunId",GXType.Int32,6,0) ,
				new ParDef("PwdAgFun",GXType.NChar,20,0) ,
				new ParDef("PwdFecha",GXType.DateTime,10,8)
				};
				Object[] prmP01386;
				 prmP01386 = new Object[] {
				new ParDef("FunPwdAg",GXType.NChar,20,0) ,
				new ParDef("FunPwAgBck",GXType.NChar,20,0){Nullable=true} ,
				new ParDef("FunId",GXType.Int32,6,0)
				};
				// The Funciona read has no WHERE clause, so every row is visited; within each
				// FunId, FunSegAg rows come newest PwdFecha first.
				def = new CursorDef[] {
				 new CursorDef("P01382", "SELECT FunId, FunUsaAg, FunPwdAg, FunPwAgBck FROM Funciona ORDER BY FunId ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP01382,100, GxCacheFrequency.OFF ,true,false )
				,new CursorDef("P01383", "SELECT FunId, PwdFecha, PwdAgFun FROM FunSegAg WHERE FunId = :FunId ORDER BY FunId, PwdFecha DESC ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP01383,100, GxCacheFrequency.OFF ,true,false )
				,new CursorDef("P01384", "DELETE FROM FunSegAg  WHERE FunId = :FunId AND PwdAgFun = :PwdAgFun", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP01384)
				,new CursorDef("P01385", "INSERT INTO FunSegAg(FunId, PwdAgFun, PwdFecha) VALUES(:FunId, :PwdAgFun, :PwdFecha)", GxErrorMask.GX_NOMASK,prmP01385)
				,new CursorDef("P01386", "UPDATE Funciona SET FunPwdAg=:FunPwdAg, FunPwAgBck=:FunPwAgBck  WHERE FunId = :FunId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP01386)
			   };
		   }
		}

		public void getResults( int cursor ,
													 IFieldGetter rslt ,
													 Object[] buf )
		{
		   switch ( cursor )
		   {
					// getString with length 20 reads fixed-width values that may carry trailing
					// padding, which the Trim calls in contraaghash remove before hashing.
					case 0 :
						((int[]) buf[0])[0] = rslt.getInt(1);
						((short[]) buf[1])[0] = rslt.getShort(2);
						((String[]) buf[2])[0] = rslt.getString(3, 20);
						((String[]) buf[3])[0] = rslt.getString(4, 20);
						((bool[]) buf[4])[0] = rslt.wasNull(4);
						return;
					// PwdFecha is read through getGXDate, although its insert parameter is
					// declared as DateTime.
					case 1 :
						((int[]) buf[0])[0] = rslt.getInt(1);
						((DateTime[]) buf[1])[0] = rslt.getGXDate(2);
						((String[]) buf[2])[0] = rslt.getString(3, 20);
						return;
		   }
		}

	}

}
