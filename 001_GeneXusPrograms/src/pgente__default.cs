/*
 * Defines the single query cursor for the Perfiles table. It is a NOLOCK select of PrfClave,
 * PrfDatos, PrfDatosF and PrfCorrela for one key, given as a 20-character parameter. getCursors
 * builds the definition on first use and wraps it in a ForEachCursor. getResults copies each
 * fetched row into the caller's buffers.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs {
   public class pgente__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         // def is static, so the definition is built once and shared by every instance.
         if ( def == null )
         {
            Object[] prmP00Y82;
            prmP00Y82 = new Object[] {
            new ParDef("@AV31UsuPerfilEnc",GXType.NChar,20,0)
            };
            def= new CursorDef[] {
                new CursorDef("P00Y82", "SELECT [PrfClave], [PrfDatos], [PrfDatosF], [PrfCorrela] FROM [Perfiles] WITH (NOLOCK) WHERE [PrfClave] = @AV31UsuPerfilEnc ORDER BY [PrfClave] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00Y82, 1,GxCacheFrequency.OFF,true,true )
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Slots follow the SELECT column order: slot 0 gets the fixed 20-character key,
               // slots 1 and 2 the long text columns, and slot 3 the smallint column. Any other
               // cursor number leaves the buffers untouched.
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 20);
                  ((string[]) buf[1])[0] = rslt.getLongVarchar(2);
                  ((string[]) buf[2])[0] = rslt.getLongVarchar(3);
                  ((short[]) buf[3])[0] = rslt.getShort(4);
                  return;
         }
      }

      void IDataStoreHelper.setParameters( int cursor ,
                                           IFieldSetter stmt ,
                                           Object[] parms )
      {
         base.setParameters(cursor, stmt, parms);
      }

   }

}
