/*
 * Defines three insert cursors into the TipoMsj table, each taking a code, a description, a
 * one-character flag and an expiry date, the last two of which may be null. getCursors builds the
 * definitions once in a shared static array and returns one UpdateCursor per definition, so
 * positions 0, 1 and 2 map to P00VG2, P00VG3 and P00VG4. No cursor yields rows, so getResults does
 * nothing.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs {
   public class pcnvcontacto__default : DataStoreHelperBase, IDataStoreHelper
   {
      private static CursorDef[] def;

      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         // This order must match def, because callers select each cursor by its array index.
         return new Cursor[] {
          new UpdateCursor(def[0])
         ,new UpdateCursor(def[1])
         ,new UpdateCursor(def[2])
       };
    }

    private void cursorDefinitions( )
    {
      // Static, so the first call fills the array for every instance and later calls skip this
      // block.
      if ( def == null )
      {
         Object[] prmP00VG2;
         // Only TMExcSuper and TMFecCaduc are marked Nullable, so they are the only parameters
         // here that can be bound as null.
         prmP00VG2 = new Object[] {
         new ParDef("@TMCod",GXType.NVarChar,7,0) ,
         new ParDef("@TMDesc",GXType.NVarChar,50,0) ,
         new ParDef("@TMExcSuper",GXType.NVarChar,1,0){Nullable=true} ,
         new ParDef("@TMFecCaduc",GXType.Date,8,0){Nullable=true}
         } ;
         Object[] prmP00VG3;
         prmP00VG3 = new Object[] {
         new ParDef("@TMCod",GXType.NVarChar,7,0) ,
         new ParDef("@TMDesc",GXType.NVarChar,50,0) ,
         new ParDef("@TMExcSuper",GXType.NVarChar,1,0){Nullable=true} ,
         new ParDef("@TMFecCaduc",GXType.Date,8,0){Nullable=true}
         } ;
         Object[] prmP00VG4;
         prmP00VG4 = new Object[] {
         new ParDef("@TMCod",GXType.NVarChar,7,0) ,
         new ParDef("@TMDesc",GXType.NVarChar,50,0) ,
         new ParDef("@TMExcSuper",GXType.NVarChar,1,0){Nullable=true} ,
         new ParDef("@TMFecCaduc",GXType.Date,8,0){Nullable=true}
         } ;
         def= new CursorDef[] {
             new CursorDef("P00VG2", "INSERT INTO [TipoMsj]([TMCod], [TMDesc], [TMExcSuper], [TMFecCaduc]) VALUES(@TMCod, @TMDesc, @TMExcSuper, @TMFecCaduc)", GxErrorMask.GX_NOMASK,prmP00VG2)
            ,new CursorDef("P00VG3", "INSERT INTO [TipoMsj]([TMCod], [TMDesc], [TMExcSuper], [TMFecCaduc]) VALUES(@TMCod, @TMDesc, @TMExcSuper, @TMFecCaduc)", GxErrorMask.GX_NOMASK,prmP00VG3)
            ,new CursorDef("P00VG4", "INSERT INTO [TipoMsj]([TMCod], [TMDesc], [TMExcSuper], [TMFecCaduc]) VALUES(@TMCod, @TMDesc, @TMExcSuper, @TMFecCaduc)", GxErrorMask.GX_NOMASK,prmP00VG4)
         };
      }
   }

   public  void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
   {
   }

}

}
