/*
 * Defines the single read cursor for a Parametr lookup by its three-part key ParTabla, ParParamet
 * and ParIndice, returning the numeric ParValorNu together with the key. The statement reads WITH
 * (NOLOCK), so it does not wait on rows other sessions are writing and can see values they have
 * not yet committed.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Data;
   using GeneXus.Data.ADO;
   using GeneXus.Data.NTier;
   using GeneXus.Data.NTier.ADO;
   public class pparln40__default : DataStoreHelperBase, IDataStoreHelper
   {
      public pparln40__default( )                               {
      }

      public ICursor[] getCursors( )                                {
         cursorDefinitions( ) ;
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      private void cursorDefinitions( )                             {
         if ( def == null )
         {
            Object[] prmP00082;
            prmP00082 = new Object[] {
            new ParDef("@ParTabla",GXType.NChar,10,0) ,
            new ParDef("@ParParamet",GXType.NChar,10,0) ,
            new ParDef("@ParIndice",GXType.Int16,3,0)
            };
         // The ParDef list must follow the @ParTabla, @ParParamet and @ParIndice placeholders in
         // order, with both text keys as 10-character NChar and the index as a 3-digit Int16.
         def= new CursorDef[] {
             new CursorDef("P00082", "SELECT [ParTabla], [ParParamet], [ParIndice], [ParValorNu] FROM [Parametr] WITH (NOLOCK) WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice ORDER BY [ParTabla], [ParParamet], [ParIndice] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00082,1, GxCacheFrequency.OFF ,false,true )
          };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )                                {
         switch ( cursor )
         {
               // Fills the caller's four one-element buffers in column order; the two key texts
               // are read at width 10, matching their parameter definitions.
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 10);
                  ((string[]) buf[1])[0] = rslt.getString(2, 10);
                  ((short[]) buf[2])[0] = rslt.getShort(3);
                  ((decimal[]) buf[3])[0] = rslt.getDecimal(4);
                  break;
         }
      }

      void IDataStoreHelper.setParameters( int cursor ,
                                           IFieldSetter stmt ,
                                           Object[] parms )                                {
         base.setParameters( cursor, stmt, parms );
      }
      private static CursorDef[] def;
   }

}
