/*
 * Inserts one row into the BandejaT table through a single parameterised INSERT cursor. The cursor
 * definition is built lazily into a static array that every instance shares, so getCursors calls
 * cursorDefinitions before it reads def[0]. getResults is empty because the only cursor writes and
 * returns no columns, and parameter binding is left to the base helper.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Reorg;
 using GeneXus.Procedure;
 using GeneXus.XML;
 using GeneXus.Encryption;
 using GeneXus.Http.Server;
 using GeneXus.Utils;
namespace GeneXus.Programs {
/// <summary>
/// paddbandejas__default
/// </summary>
public class paddbandejas__default : DataStoreHelperBase, IDataStoreHelper
{
 /// <summary>
 /// Null until the first getCursors call; once filled, it is reused by every instance and never
 /// rebuilt.
 /// </summary>
 private static CursorDef[] def;

 public ICursor[] getCursors( )
 {
   cursorDefinitions();
   Cursor[] cursors = new Cursor[1] 
   {
    new UpdateCursor(def[0])
   };
   return cursors;
 }

 private void cursorDefinitions()
 {
    if ( def == null )
    {
    Object[] prmP00NM2;
    // The order and names match the VALUES placeholders one for one: group (Int16, 3 digits),
    // subgroup (Int32, 5 digits), chapter and tray codes (Int16, 4 digits) and an 80-character
    // description.
    prmP00NM2 = new Object[5]
    {
    new ParDef("@GrupoCod", GXType.Int16, 3,0) ,
    new ParDef("@SbGrupoCod", GXType.Int32, 5,0) ,
    new ParDef("@CapCod", GXType.Int16, 4,0) ,
    new ParDef("@BandejaCod", GXType.Int16, 4,0) ,
    new ParDef("@BandejaDsc", GXType.NVarChar, 80,0)
    };
    def= new CursorDef[] {
        new CursorDef("P00NM2", "INSERT INTO [BandejaT]([GrupoCod], [SbGrupoCod], [CapCod], [BandejaCod], [BandejaDsc]) VALUES(@GrupoCod, @SbGrupoCod, @CapCod, @BandejaCod, @BandejaDsc)", GxErrorMask.GX_NOMASK,prmP00NM2)
       };
    }
 }

 public void getResults( int cursor ,
                         IFieldGetter rslt ,
                         Object[] buf )
 {
 }

 void IDataStoreHelper.setParameters( int cursor ,
                                      IFieldSetter stmt ,
                                      object [] parms )
 {
    base.setParameters(cursor, stmt, parms);
 }

}
}
