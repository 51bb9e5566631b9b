/*
 * Supplies the single insert cursor that adds a row to SubGruTr with group code, subgroup code and
 * description. The parameters are declared in that order, so values must be passed in that order.
 * getResults stays empty because an insert returns no rows.
 */
using System;
using System.Web.Security;
using GeneXus;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	public class paddsbgrupos__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				 new UpdateCursor(def[0])
			};
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			// Built on first use only and kept in a static field shared by all instances.
			if ( def == null )
			{
				Object[] prmP00NK2;
				prmP00NK2 = new Object[] {
					new ParDef("@GrupoCod",GXType.Int16,3,0) ,
					new ParDef("@SbGrupoCod",GXType.Int32,5,0) ,
					new ParDef("@SbGrupoDsc",GXType.NVarChar,80,0)
				};
				 def = new CursorDef[] {
					new CursorDef("P00NK2", "INSERT INTO [SubGruTr]([GrupoCod], [SbGrupoCod], [SbGrupoDsc]) VALUES(@GrupoCod, @SbGrupoCod, @SbGrupoDsc)", GxErrorMask.GX_NOMASK,prmP00NK2)
				 };
			}
		}

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
		}
	}

}
