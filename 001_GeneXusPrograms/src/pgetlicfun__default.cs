/*
 * Supplies the two read-only queries for employee license lookup. Cursor 0 lists each employee's
 * FunNom1 and FunId ordered by FunId. Cursor 1 lists one employee's license plans that overlap a
 * date window, joined with license type and employee data. getResults copies each fetched row into
 * the caller's buffers and uses the cursor number to pick the column layout.
 */
using System;
using GeneXus.Data;

namespace GeneXus.Programs
{
	public class pgetlicfun__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
	{
		/// <summary>
		/// Static, so the definitions are built on the first getCursors call and reused by later
		/// instances.
		/// </summary>
		private static GeneXus.Data.NTier.ADO.CursorDef[] def;
		public GeneXus.Data.NTier.ICursor[] getCursors()
		{
			cursorDefinitions();
			GeneXus.Data.NTier.ADO.Cursor[] cursors = new GeneXus.Data.NTier.ADO.Cursor[2];
			cursors[0] = new GeneXus.Data.NTier.ADO.ForEachCursor(def[0]);
			cursors[1] = new GeneXus.Data.NTier.ADO.ForEachCursor(def[1]);
			return cursors;
		}

		private void cursorDefinitions()
		{
			if (def == null)
			{
				object[] prmP012S2 = new object[]
				{
				};
				// The order here matches the @ markers in P012S3: employee id, window start,
				// window end.
				object[] prmP012S3 = new object[]
				{
				new GeneXus.Data.ADO.ParDef("@AV13FunId",  GeneXus.Data.GXType.Int32        , 9,0) ,
				new GeneXus.Data.ADO.ParDef("@AV19SDT__1Fechainicial",  GeneXus.Data.GXType.Date         , 8,0) ,
				new GeneXus.Data.ADO.ParDef("@AV19SDT__2Fechafinal",  GeneXus.Data.GXType.Date         , 8,0)
				};
				// A plan is kept when it ends on or after the window start and begins on or before
				// the window end. For a window of days 10 to 20, a plan from day 5 to day 12
				// passes both tests, while one ending on day 9 fails the first.
				def= new GeneXus.Data.NTier.ADO.CursorDef[] {
				    new GeneXus.Data.NTier.ADO.CursorDef("P012S2", "SELECT [FunNom1], [FunId] FROM [Funciona] WITH (NOLOCK) ORDER BY [FunId] ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP012S2, 100,GxCacheFrequency.OFF ,true,false )
					,new GeneXus.Data.NTier.ADO.CursorDef("P012S3", "SELECT T1.[TLicId], T1.[PLiFecInic], T1.[PLiFecFin], T1.[FunId], T1.[PLiEstado], T3.[FunApeNom], T3.[FunDocumNr], T2.[TLicDes], T3.[FunSexo], T1.[PLiDias], T1.[PLiObsFun], T1.[PLiObsSupe], T1.[PLiCorrel] FROM (([PlanLice] T1 WITH (NOLOCK) LEFT JOIN [TipoLice] T2 WITH (NOLOCK) ON T2.[TLicId] = T1.[TLicId]) LEFT JOIN [Funciona] T3 WITH (NOLOCK) ON T3.[FunId] = T1.[FunId]) WHERE (T1.[FunId] = @AV13FunId) AND (T1.[PLiFecFin] >= @AV19SDT__1Fechainicial) AND (T1.[PLiFecInic] <= @AV19SDT__2Fechafinal) ORDER BY T1.[FunId], T1.[PLiFecInic] ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP012S3, 100,GxCacheFrequency.OFF ,true,false )
				};
			}
		}

		public void getResults(int cursor, GeneXus.Data.NTier.IFieldGetter rslt, Object[] buf)
		{
			switch (cursor)
			{
				// Buffer slots follow the SELECT column order: the name text read at up to 30
				// characters, then the id.
				case 0:
					((string[]) buf[0])[0] = rslt.getString(1, 30);
					((int[]) buf[1])[0] = rslt.getInt(2);
					break;
				// Most columns are followed by a wasNull flag slot, but columns 6, 7, 9 and 13
				// have none, so buffer indexes drift unevenly from column numbers. A caller's
				// buffer array must match this exact order, and the lengths passed to getString,
				// such as 500 for both observation columns, set how many characters are read.
				case 1:
					((string[]) buf[0])[0] = rslt.getString(1, 8);
					((bool[]) buf[1])[0] = rslt.wasNull(1);
					((DateTime[]) buf[2])[0] = rslt.getGXDate(2);
					((bool[]) buf[3])[0] = rslt.wasNull(2);
					((DateTime[]) buf[4])[0] = rslt.getGXDate(3);
					((bool[]) buf[5])[0] = rslt.wasNull(3);
					((int[]) buf[6])[0] = rslt.getInt(4);
					((bool[]) buf[7])[0] = rslt.wasNull(4);
					((string[]) buf[8])[0] = rslt.getString(5, 2);
					((bool[]) buf[9])[0] = rslt.wasNull(5);
					((string[]) buf[10])[0] = rslt.getString(6, 35);
					((string[]) buf[11])[0] = rslt.getString(7, 15);
					((string[]) buf[12])[0] = rslt.getString(8, 30);
					((bool[]) buf[13])[0] = rslt.wasNull(8);
					((string[]) buf[14])[0] = rslt.getString(9, 1);
					((int[]) buf[15])[0] = rslt.getInt(10);
					((bool[]) buf[16])[0] = rslt.wasNull(10);
					((string[]) buf[17])[0] = rslt.getString(11, 500);
					((bool[]) buf[18])[0] = rslt.wasNull(11);
					((string[]) buf[19])[0] = rslt.getString(12, 500);
					((bool[]) buf[20])[0] = rslt.wasNull(12);
					((long[]) buf[21])[0] = rslt.getLong(13);
					break;
			}
		}
	}
}
