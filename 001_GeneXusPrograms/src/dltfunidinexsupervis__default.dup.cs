using GeneXus;
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class dltfunidinexsupervis__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new UpdateCursor(def[2])
         };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         // Definitions are static, built once and shared by every instance.
         if ( def == null )
         {
            Object[] prmP00Y12;
            prmP00Y12 = new Object[] {
            } ;
            Object[] prmP00Y13;
            prmP00Y13 = new Object[] {
            new ParDef("AV8FunIdSupervis",GXType.Int32,4,0)
            } ;
            Object[] prmP00Y14;
            prmP00Y14 = new Object[] {
            new ParDef("FunId",GXType.Int32,4,0) ,
            new ParDef("SaGHId",GXType.NChar,20,0)
            } ;
            // The delete also requires an empty FunPadreCedula, so Supervis rows with a value
            // there are kept.
            def= new CursorDef[] {
                new CursorDef("P00Y12", "SELECT FunId, SaGHId FROM Func WHERE SaGHId = 'SUPERV' ORDER BY SaGHId ",true, GxErrorMask.GX_NOMASK, false, this,prmP00Y12 , 0,"") ,new CursorDef("P00Y13", "SELECT FunId FROM Supervis WHERE FunSupeId = :AV8FunIdSupervis ",true, GxErrorMask.GX_NOMASK, false, this,prmP00Y13 , 0,"") ,new CursorDef("P00Y14", "DELETE FROM Supervis  WHERE (FunId = :FunId AND SaGHId = ( :SaGHId)) AND (FunPadreCedula = '')", GxErrorMask.GX_NOMASK,prmP00Y14)
            };
         }
      }

   }
}
