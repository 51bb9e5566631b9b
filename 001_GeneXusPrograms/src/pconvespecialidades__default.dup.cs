using GeneXus.Application;
using GeneXus.Cryptography;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Programs;
using GeneXus.Reorg;
using GeneXus.Utils;
using System;
using System.Data;
using System.Threading;
namespace GeneXus.Programs {
   public class pconvespecialidades__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         // The order of these cursors fixes the indices used in pr_default.execute, getStatus and
         // getResults.
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new UpdateCursor(def[1])
         ,new ForEachCursor(def[2])
         ,new UpdateCursor(def[3])
         ,new ForEachCursor(def[4])
       };
    }

    /// <summary>
    /// Built once and shared by every instance.
    /// </summary>
    private static CursorDef[] def;
    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP00YQ2;
          prmP00YQ2 = new Object[] {
          };
          Object[] prmP00YQ3;
          prmP00YQ3 = new Object[] {
          new ParDef("SipsConId",GXType.Int16,4,0) ,
          new ParDef("SipsEspId",GXType.Int32,8,0) ,
          new ParDef("SipsCodCar",GXType.Int32,9,0) ,
          new ParDef("SipsFunAid",GXType.Int16,4,0) ,
          new ParDef("SipsCamCan",GXType.Int64,15,0) ,
          new ParDef("SipsCamImp",GXType.Int64,15,0) ,
          new ParDef("SipsFunId",GXType.Int32,8,0)
          };
          Object[] prmP00YQ4;
          prmP00YQ4 = new Object[] {
          };
          Object[] prmP00YQ5;
          prmP00YQ5 = new Object[] {
          new ParDef("FunId",GXType.Int32,8,0) ,
          new ParDef("SipsEspId",GXType.Int32,8,0) ,
          new ParDef("SipsRefAuxId",GXType.VarChar,50,0) ,
          new ParDef("SipsRelId",GXType.Int16,3,0){Nullable=true}
          };
          Object[] prmP00YQ6;
          prmP00YQ6 = new Object[] {
          new ParDef("AV16ScrCamId",GXType.VarChar,50,0)
          };
          // The SELECTs use NOLOCK, so rows not yet committed by other sessions can be copied.
          def= new CursorDef[] {
              new CursorDef("P00YQ2", "SELECT [ScrConId], [ScrCamCant], [ScrCamImpo], [ScrFunId], [ScrEspId] FROM [ScaRCD] WITH (NOLOCK) ORDER BY [ScrCamCant], [ScrEspId], [ScrFunId], [ScrConId]  OPTION (FAST 20)  ",true, GxErrorMask.GX_NOMASK, false, this,prmP00YQ2,0, GxCacheFrequency.OFF ,true,false )
             ,new CursorDef("P00YQ3", "INSERT INTO [SipsPara]([SipsConId], [SipsEspId], [SipsCodCar], [SipsFunAid], [SipsCamCan], [SipsCamImp], [SipsFunId]) VALUES(@SipsConId, @SipsEspId, @SipsCodCar, @SipsFunAid, @SipsCamCan, @SipsCamImp, @SipsFunId)", GxErrorMask.GX_NOMASK,prmP00YQ3)
             ,new CursorDef("P00YQ4", "SELECT [FunId], [ScrEsp1Id], [ScrRel1Id] FROM [ScaFun1] WITH (NOLOCK)  OPTION (FAST 20)  ",true, GxErrorMask.GX_NOMASK, false, this,prmP00YQ4,0, GxCacheFrequency.OFF ,true,false )
             ,new CursorDef("P00YQ5", "INSERT INTO [SipsFun1]([FunId], [SipsEspId], [SipsRefAuxConta], [SipsRelId]) VALUES(@FunId, @SipsEspId, @SipsRefAuxId, @SipsRelId)", GxErrorMask.GX_NOMASK,prmP00YQ5)
             ,new CursorDef("P00YQ6", "SELECT [SipsCamTag], [SipsCamId] FROM [SipsCam] WITH (NOLOCK) WHERE [SipsCamTag] = @AV16ScrCamId ORDER BY [SipsCamTag]  OPTION (FAST 20)  ",true, GxErrorMask.GX_NOMASK, false, this,prmP00YQ6,0, GxCacheFrequency.OFF ,true,false )
          };
       }
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // Columns are read in the SELECT's column order into the P00YQ2 buffers.
             case 0 :
                ((short[]) buf[0])[0] = rslt.getShort(1);
                ((string[]) buf[1])[0] = rslt.getString(2, 50);
                ((string[]) buf[2])[0] = rslt.getString(3, 50);
                ((int[]) buf[3])[0] = rslt.getInt(4);
                ((int[]) buf[4])[0] = rslt.getInt(5);
                return;
             case 1 :
                return;
             case 2 :
                ((int[]) buf[0])[0] = rslt.getInt(1);
                ((int[]) buf[1])[0] = rslt.getInt(2);
                ((short[]) buf[2])[0] = rslt.getShort(3);
                return;
             case 3 :
                return;
             case 4 :
                ((string[]) buf[0])[0] = rslt.getVarchar(1);
                ((long[]) buf[1])[0] = rslt.getLong(2);
                return;
       }
    }

 }

}
