/*
 * Supplies the SQL cursors for a procedure that walks every CargosFu row joined to its Funciona
 * row and updates HorIdPTU for each row. Cursor 0 reads the rows ordered by FunId and FunAL,
 * locking CargosFu rows with UPDLOCK and reading Funciona with NOLOCK. Cursor 1 writes HorIdPTU
 * for one FunId and FunAL key.
 */
using System;
using GeneXus.Data;
namespace GeneXus.Programs {
   public class pcnv370ini__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
   {
      /// <summary>
      /// def is static, so it is built once on first use and shared by every instance.
      /// </summary>
      private static GeneXus.Data.NTier.ADO.CursorDef[] def;

      public GeneXus.Data.NTier.ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new GeneXus.Data.NTier.ADO.Cursor[] {new GeneXus.Data.NTier.ADO.ForEachCursor(def[0])
         , new GeneXus.Data.NTier.ADO.UpdateCursor(def[1])
         };
      }

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00NI2;
            prmP00NI2 = new Object[] {
            } ;
            Object[] prmP00NI3;
            // Parameters are bound in the order new HorIdPTU, then the FunId and FunAL key from
            // the row being walked.
            prmP00NI3 = new Object[] {
            new GeneXus.Data.ADO.ParDef("@HorIdPTU",GeneXus.Data.GXType.Int16,3,0) ,
            new GeneXus.Data.ADO.ParDef("@FunId",GeneXus.Data.GXType.Int32,9,0) ,
            new GeneXus.Data.ADO.ParDef("@FunAL",GeneXus.Data.GXType.Int16,4,0)
            } ;
            def= new GeneXus.Data.NTier.ADO.CursorDef[] {
                new GeneXus.Data.NTier.ADO.CursorDef("P00NI2", "SELECT T1.[FunId], T2.[HorTraId], T1.[HorIdPTU], T1.[FunAL] FROM ([CargosFu] T1 WITH (UPDLOCK) INNER JOIN [Funciona] T2 WITH (NOLOCK) ON T2.[FunId] = T1.[FunId]) ORDER BY T1.[FunId], T1.[FunAL] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00NI2,1, GxCacheFrequency.OFF ,true,false )
               ,new GeneXus.Data.NTier.ADO.CursorDef("P00NI3", "UPDATE [CargosFu] SET [HorIdPTU]=@HorIdPTU  WHERE [FunId] = @FunId AND [FunAL] = @FunAL", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00NI3)
            };
         }
      }

      public void getResults( int cursor ,
                              GeneXus.Data.NTier.IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // The caller's buffers must be ordered FunId, HorTraId, a null flag for HorTraId,
               // HorIdPTU, FunAL. The null flag lets the caller tell a missing HorTraId from zero.
               case 0 :
                  ((int[]) buf[0])[0] = rslt.getInt(1);
                  ((short[]) buf[1])[0] = rslt.getShort(2);
                  ((bool[]) buf[2])[0] = rslt.wasNull(2);
                  ((short[]) buf[3])[0] = rslt.getShort(3);
                  ((short[]) buf[4])[0] = rslt.getShort(4);
                  return;
         }
      }

   }

}
