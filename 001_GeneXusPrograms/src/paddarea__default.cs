/*
 * Supplies a data store helper with one update cursor that inserts a row into AreaTrab from six
 * parameters: four 16-bit codes, one 32-bit code and an 80-character description. The cursor
 * definition is built once into a static array and reused by every later call.
 */
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using System;
namespace GeneXus.Programs
{
	public class paddarea__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors()
		{
			cursorDefinitions();
			return new Cursor[] {
				new UpdateCursor(def[0])};
		}

		private static CursorDef[] def;
		private void cursorDefinitions()
		{
			// The definitions are static, so they are built on the first getCursors call and
			// shared by all instances after that.
			if ( def == null )
			{
				Object[] prmP00NN2;
				 prmP00NN2 = new Object[] {
				new ParDef("@GrupoCod",GXType.Int16,3,0) ,
				new ParDef("@SbGrupoCod",GXType.Int32,5,0) ,
				new ParDef("@CapCod",GXType.Int16,4,0) ,
				new ParDef("@BandejaCod",GXType.Int16,4,0) ,
				new ParDef("@AreaCod",GXType.Int16,4,0) ,
				new ParDef("@AreaDesc",GXType.NVarChar,80,0)
				};
				def= new CursorDef[] {
					new CursorDef("P00NN2", "INSERT INTO [AreaTrab]([GrupoCod], [SbGrupoCod], [CapCod], [BandejaCod], [AreaCod], [AreaDesc]) VALUES(@GrupoCod, @SbGrupoCod, @CapCod, @BandejaCod, @AreaCod, @AreaDesc)", GxErrorMask.GX_NOMASK,prmP00NN2)
				};
			}
		}

		/// <summary>
		/// Nothing to read back, since the only cursor is an insert.
		/// </summary>
		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
		}

	}

}
