/*
 * Supplies one parameterized INSERT into GrupoTra as cursor 0. The definition is built on first
 * use and kept in a static array shared by all instances.
 */
#pragma warning disable 8600, 8602, 8603, 1574, 168
using System;
using System.Web;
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
	public class paddgrupos__default : DataStoreHelperBase, IDataStoreHelper
	{
		private static CursorDef[] def;
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[]{
			 new UpdateCursor(def[0])};
		}

		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 Object[] prmP00NJ2;
				 // Values bind in this order: GrupoCod as a 16-bit integer of up to 3 digits, then
				 // GrupoDsc as NVarChar of up to 80 characters.
				 prmP00NJ2 = new Object[] {
				new ParDef("@GrupoCod",GXType.Int16,3,0) ,
				new ParDef("@GrupoDsc",GXType.NVarChar,80,0)
				};
				def= new CursorDef[] {
					 new CursorDef("P00NJ2", "INSERT INTO [GrupoTra]([GrupoCod], [GrupoDsc]) VALUES(@GrupoCod, @GrupoDsc)", GxErrorMask.GX_NOMASK,prmP00NJ2)
				};
			}
		}

		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			// Empty because the INSERT produces no rows to read.
			switch ( cursor )
			{

			}
		}

	}

}
