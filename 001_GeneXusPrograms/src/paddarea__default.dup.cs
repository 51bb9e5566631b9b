using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Mime;
using GeneXus.Procedure;
using GeneXus.Application;
using GeneXus.Utils;
using System.Threading;
namespace GeneXus.Programs {
   public class paddarea__default : DataStoreHelperBase, IDataStoreHelper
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
         // The cursor definitions are static, so they are built once and shared by all instances.
         if ( def == null ) {
            Object[] prmP00012;
            prmP00012 = new Object[] {
            new ParDef("GrupoCod",GXType.Int16,4,0) ,
            new ParDef("SbGrupoCod",GXType.Int32,9,0) ,
            new ParDef("CapCod",GXType.Int16,6,0) ,
            new ParDef("BandejaCod",GXType.Int16,4,0) ,
            new ParDef("AreaCod",GXType.Int16,6,0) ,
            new ParDef("AreaDesc",GXType.NChar,80,0)
            };
            def = new CursorDef[] {
                new CursorDef("P00012", "INSERT INTO [AreaTrab] ([GrupoCod], [SbGrupoCod], [CapCod], [BandejaCod], [AreaCod], [AreaDesc]) VALUES (@GrupoCod, @SbGrupoCod, @CapCod, @BandejaCod, @AreaCod, @AreaDesc)", GxErrorMask.GX_NOMASK,prmP00012)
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
