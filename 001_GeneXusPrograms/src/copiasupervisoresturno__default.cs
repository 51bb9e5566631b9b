using System;
using GeneXus.Data;
using GeneXus.Data.NTier;

namespace GeneXus.Programs
{
	/// <summary>
	/// Cursor definitions used to copy supervisor assignments into the staff attribute tables;
	/// cursor numbers here are the indexes into def used by getCursors and getResults.
	/// </summary>
	public class copiasupervisoresturno__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
	{
		private static GeneXus.Data.NTier.ADO.CursorDef[] def;
		public GeneXus.Data.NTier.ICursor[] getCursors( )
		{
			// The definitions are built lazily on the first call and then shared by every instance
			// through the static field.
			cursorDefinitions();
			return new GeneXus.Data.NTier.ADO.Cursor[] {
				 new GeneXus.Data.NTier.ADO.UpdateCursor(def[0])
				,new GeneXus.Data.NTier.ADO.ForEachCursor(def[1])
				,new GeneXus.Data.NTier.ADO.UpdateCursor(def[2])
				,new GeneXus.Data.NTier.ADO.ForEachCursor(def[3])
				,new GeneXus.Data.NTier.ADO.ForEachCursor(def[4])
				,new GeneXus.Data.NTier.ADO.UpdateCursor(def[5])
			};
		}

		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 Object[] prmP00XZ2;
				 prmP00XZ2 = new Object[] {
				new GeneXus.Data.ADO.ParDef("@FunAId",GXType.Int16,4,0) ,
				new GeneXus.Data.ADO.ParDef("@FunATipo",GXType.Char,2,0) ,
				new GeneXus.Data.ADO.ParDef("@FunALongit",GXType.Int16,4,0) ,
				new GeneXus.Data.ADO.ParDef("@FunADescri",GXType.Char,50,0) ,
				new GeneXus.Data.ADO.ParDef("@FunATabla",GXType.Char,1,0) ,
				new GeneXus.Data.ADO.ParDef("@FunACod",GXType.Char,1,0)
				} ;
				 Object[] prmP00XZ3;
				 prmP00XZ3 = new Object[] {
				} ;
				 Object[] prmP00XZ4;
				 prmP00XZ4 = new Object[] {
				new GeneXus.Data.ADO.ParDef("@FunAId",GXType.Int16,4,0) ,
				new GeneXus.Data.ADO.ParDef("@AtrCCod",GXType.Char,200,0) ,
				new GeneXus.Data.ADO.ParDef("@AtrCDes",GXType.Char,50,0){Nullable=true}
				} ;
				 Object[] prmP00XZ5;
				 prmP00XZ5 = new Object[] {
				new GeneXus.Data.ADO.ParDef("@AV11FunIdSupervis",GXType.Int32,9,0)
				} ;
				 Object[] prmP00XZ6;
				 prmP00XZ6 = new Object[] {
				} ;
				 Object[] prmP00XZ7;
				 prmP00XZ7 = new Object[] {
				new GeneXus.Data.ADO.ParDef("@FunId",GXType.Int32,9,0) ,
				new GeneXus.Data.ADO.ParDef("@FunAL",GXType.Int16,4,0) ,
				new GeneXus.Data.ADO.ParDef("@FunAId",GXType.Int16,4,0) ,
				new GeneXus.Data.ADO.ParDef("@FunAValor",GXType.Char,200,0)
				} ;
				// Columns left out of the INSERT parameters get fixed defaults: zero for numbers,
				// empty text for characters, and 1753-01-01 for FunAValF.
				def= new GeneXus.Data.NTier.ADO.CursorDef[] {
					new GeneXus.Data.NTier.ADO.CursorDef("P00XZ2", "INSERT INTO [FunAtrib]([FunAId], [FunATipo], [FunALongit], [FunADescri], [FunATabla], [FunACod], [FunADecima], [FunAClasif], [FunAAyuda], [FunAMayusc], [FunAObliga], [FunAValida], [FunAValIni], [FunAMantFu]) VALUES(@FunAId, @FunATipo, @FunALongit, @FunADescri, @FunATabla, @FunACod, convert(int, 0), '', '', '', '', '', '', '')", GxErrorMask.GX_NOMASK,prmP00XZ2)
					,new GeneXus.Data.NTier.ADO.CursorDef("P00XZ3", "SELECT [SaGHId], [FunId] FROM [Supervis] WITH (NOLOCK) ORDER BY [FunId], [SaGHId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00XZ3 , 100,GxCacheFrequency.OFF,true,false )
					,new GeneXus.Data.NTier.ADO.CursorDef("P00XZ4", "INSERT INTO [FunAtrCo]([FunAId], [AtrCCod], [AtrCDes]) VALUES(@FunAId, @AtrCCod, @AtrCDes)", GxErrorMask.GX_NOMASK,prmP00XZ4)
					,new GeneXus.Data.NTier.ADO.CursorDef("P00XZ5", "SELECT [FunId] FROM [Funciona] WITH (NOLOCK) WHERE [FunId] = @AV11FunIdSupervis ORDER BY [FunId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00XZ5 , 1,GxCacheFrequency.OFF,true,true )
					,new GeneXus.Data.NTier.ADO.CursorDef("P00XZ6", "SELECT [GHId], [FunId] FROM [Funciona] WITH (NOLOCK) WHERE Not ([GHId] = '') ORDER BY [FunId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00XZ6 , 100,GxCacheFrequency.OFF,true,false )
					,new GeneXus.Data.NTier.ADO.CursorDef("P00XZ7", "INSERT INTO [FunAtrVa]([FunId], [FunAL], [FunAId], [FunAValor], [FunAValF], [FunAValN]) VALUES(@FunId, @FunAL, @FunAId, @FunAValor, convert( DATETIME, '17530101', 112 ), convert(int, 0))", GxErrorMask.GX_NOMASK,prmP00XZ7)
				};
			}
		}

		public void getResults( int cursor ,
                                 IFieldGetter rslt ,
                                 Object[] buf )
		{
			// Only the SELECT cursors (1, 3 and 4) return rows; the INSERT cursors have nothing to
			// read back.
			switch ( cursor )
			{
				// Supervis rows come out ordered by FunId then SaGHId, so rows for the same staff
				// member arrive together.
				case 1 :
					((string[]) buf[0])[0] = rslt.getString(1, 10);
					((int[]) buf[1])[0] = rslt.getInt(2);
					return;
				case 3 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					return;
				// Only rows with a non-empty GHId are returned; the null flag for GHId is read
				// right after its value.
				case 4 :
					((string[]) buf[0])[0] = rslt.getString(1, 10);
					((bool[]) buf[1])[0] = rslt.wasNull(1);
					((int[]) buf[2])[0] = rslt.getInt(2);
					return;
			}
		}
		void GeneXus.Data.NTier.IDataStoreHelper.setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
		{
			base.setParameters(cursor, stmt, parms);
		}

	}

}
