/*
 * Moves every employee reference from bank 107 to bank 128 and then removes bank 107. getCursors
 * wraps five parameterless statements in update cursors, in index order: the two Funciona updates
 * (BanId and FunBanDest), the description of BancosTR row 128, then the deletes from Bancos and
 * BancosTR. The caller chooses which index to run.
 */
using System;
using GeneXus.Data;

namespace GeneXus.Programs
{
	public class actualizabancoscotiabank__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
	{
		/// <summary>
		/// Static, so it is built once by cursorDefinitions and shared by every instance, while
		/// each getCursors call still creates fresh cursor objects over it.
		/// </summary>
		private static GeneXus.Data.NTier.ADO.CursorDef[] def;
		public GeneXus.Data.NTier.ICursor[] getCursors()
		{
			cursorDefinitions();
			GeneXus.Data.NTier.ADO.Cursor[] cursors = new GeneXus.Data.NTier.ADO.Cursor[5];
			cursors[0] = new GeneXus.Data.NTier.ADO.UpdateCursor(def[0]);
			cursors[1] = new GeneXus.Data.NTier.ADO.UpdateCursor(def[1]);
			cursors[2] = new GeneXus.Data.NTier.ADO.UpdateCursor(def[2]);
			cursors[3] = new GeneXus.Data.NTier.ADO.UpdateCursor(def[3]);
			cursors[4] = new GeneXus.Data.NTier.ADO.UpdateCursor(def[4]);
			return cursors;
		}

		/// <summary>
		/// Positions in this array are the cursor numbers the caller runs. Indexes 3 and 4 delete
		/// bank 107, so they belong after 0 and 1 have moved Funciona off 107; otherwise those rows
		/// would keep pointing at a bank that no longer exists.
		/// </summary>
		private void cursorDefinitions()
		{
			if (def == null)
			{
				object[] prmP00XW2 = new object[]
				{
				};
				object[] prmP00XW3 = new object[]
				{
				};
				object[] prmP00XW4 = new object[]
				{
				};
				object[] prmP00XW5 = new object[]
				{
				};
				object[] prmP00XW6 = new object[]
				{
				};
				def= new GeneXus.Data.NTier.ADO.CursorDef[] {
					new GeneXus.Data.NTier.ADO.CursorDef("P00XW2", "UPDATE [Funciona] SET [BanId]=128  WHERE [BanId] = 107", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00XW2)
					,new GeneXus.Data.NTier.ADO.CursorDef("P00XW3", "UPDATE [Funciona] SET [FunBanDest]=128  WHERE [FunBanDest] = 107", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00XW3)
					,new GeneXus.Data.NTier.ADO.CursorDef("P00XW4", "UPDATE [BancosTR] SET [BanDscTR]='SCOTIABANK URUGUAY'  WHERE [BanIdTR] = 128", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00XW4)
					,new GeneXus.Data.NTier.ADO.CursorDef("P00XW5", "DELETE FROM [Bancos]  WHERE [BanId] = 107", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00XW5)
					,new GeneXus.Data.NTier.ADO.CursorDef("P00XW6", "DELETE FROM [BancosTR]  WHERE [BanIdTR] = 107", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00XW6)
				};
			}
		}

		/// <summary>
		/// Left empty because each cursor here is an UPDATE or DELETE and has no result rows to
		/// copy into buffers.
		/// </summary>
		public void getResults(int cursor, GeneXus.Data.NTier.IFieldGetter rslt, Object[] buf)
		{
		}
	}
}
