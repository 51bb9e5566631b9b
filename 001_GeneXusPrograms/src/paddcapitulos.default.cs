/*
 * Defines the single insert cursor that adds a row to the Capitulo table, taking group, subgroup,
 * chapter code and description as parameters; getCursors builds it once and returns it at index 0.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs {
   public class paddcapitulos__default : DataStoreHelperBase, IDataStoreHelper
   {
      private static CursorDef[] def;

      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new UpdateCursor(def[0])
       };
    }

    private void cursorDefinitions( )
    {
      // The definitions are static, so only the first call builds them and later calls reuse the
      // same array.
      if ( def == null )
      {
         Object[] prmP00NL2;
         prmP00NL2 = new Object[] {
         new ParDef("@GrupoCod",GXType.Int16,3,0) ,
         new ParDef("@SbGrupoCod",GXType.Int32,5,0) ,
         new ParDef("@CapCod",GXType.Int16,4,0) ,
         new ParDef("@CapDesc",GXType.NVarChar,80,0)
         } ;
         def= new CursorDef[] {
             new CursorDef("P00NL2", "INSERT INTO [Capitulo]([GrupoCod], [SbGrupoCod], [CapCod], [CapDesc]) VALUES(@GrupoCod, @SbGrupoCod, @CapCod, @CapDesc)", GxErrorMask.GX_NOMASK,prmP00NL2)
         };
      }
   }

   /// <summary>
   /// Left empty because the only cursor is an INSERT and returns no rows to read.
   /// </summary>
   public  void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
   {
   }

}

}
