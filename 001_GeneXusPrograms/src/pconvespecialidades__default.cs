/*
 * Declares the statements that read SCRCONFI, ScrDatos and SipsCamp and that insert into SipsPara
 * and SipsFun1, and maps the columns of each query into result buffers. getCursors builds the
 * definitions once and returns each one, by position, as either a read cursor or a write cursor.
 * getResults fills the buffers for positions 0, 2 and 4 in the order in which each SELECT lists
 * its columns. The two INSERTs, at positions 1 and 3, only bind parameters through the base class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;

namespace GeneXus.Programs {
   using System;
	public class pconvespecialidades__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Static, so the five definitions are built on first use and reused by every helper
      /// instance.
      /// </summary>
      private static CursorDef[] def;

      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new ICursor[]{
          new ForEachCursor(def[0])
         ,new UpdateCursor(def[1])
         ,new ForEachCursor(def[2])
         ,new UpdateCursor(def[3])
         ,new ForEachCursor(def[4])
       };
    }

    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP00YQ2;
          prmP00YQ2 = new Object[] {
          };
          // SipsCamCan and SipsCamImp bind as numbers of 10 digits with no decimals, while cursor
          // 0 reads ScrCamCant and ScrCamImpo as strings of up to 40 characters.
          Object[] prmP00YQ3;
          prmP00YQ3 = new Object[] {
          new ParDef("@SipsConId",GXType.Int16,4,0) ,
          new ParDef("@SipsEspId",GXType.Int32,9,0) ,
          new ParDef("@SipsCodCar",GXType.Int32,6,0) ,
          new ParDef("@SipsFunAid",GXType.Int16,4,0) ,
          new ParDef("@SipsCamCan",GXType.Number,10,0) ,
          new ParDef("@SipsCamImp",GXType.Number,10,0) ,
          new ParDef("@SipsFunId",GXType.Int32,9,0)
          };
          Object[] prmP00YQ4;
          prmP00YQ4 = new Object[] {
          };
          Object[] prmP00YQ5;
          // SipsRelId is the only nullable parameter; the INSERT itself sets SipsFilDef to 0.
          prmP00YQ5 = new Object[] {
          new ParDef("@FunId",GXType.Int32,9,0) ,
          new ParDef("@SipsEspId",GXType.Int32,9,0) ,
          new ParDef("@RefAuxId",GXType.NChar,15,0) ,
          new ParDef("@SipsRelId",GXType.Int16,2,0){Nullable=true}
          };
          // The single parameter of cursor 4 filters SipsCamTag by exact value.
          Object[] prmP00YQ6;
          prmP00YQ6 = new Object[] {
          new ParDef("@AV16ScrCamId",GXType.NChar,40,0)
          };
          // The SELECTs read WITH (NOLOCK), so they take no shared locks and can see uncommitted
          // rows.
          def= new CursorDef[] {
              new CursorDef("P00YQ2", "SELECT [ScrConId], [ScrCamCant], [ScrCamImpo], [ScrFunId], [ScrEspId] FROM [SCRCONFI] WITH (NOLOCK) ORDER BY [ScrConId], [ScrEspId], [ScrFunId] ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00YQ2, 100,GxCacheFrequency.OFF ,true,false )
             ,new CursorDef("P00YQ3", "INSERT INTO [SipsPara]([SipsConId], [SipsEspId], [SipsCodCar], [SipsFunAid], [SipsCamCan], [SipsCamImp], [SipsFunId], [SipsFunAVa]) VALUES(@SipsConId, @SipsEspId, @SipsCodCar, @SipsFunAid, @SipsCamCan, @SipsCamImp, @SipsFunId, '')", GxErrorMask.GX_NOMASK,prmP00YQ3)
             ,new CursorDef("P00YQ4", "SELECT [FunId], [ScrEsp1Id], [ScrRel1Id] FROM [ScrDatos] WITH (NOLOCK) ORDER BY [FunId], [ScrEsp1Id] ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00YQ4, 100,GxCacheFrequency.OFF ,true,false )
             ,new CursorDef("P00YQ5", "INSERT INTO [SipsFun1]([FunId], [SipsEspId], [RefAuxId], [SipsRelId], [SipsFilDef]) VALUES(@FunId, @SipsEspId, @RefAuxId, @SipsRelId, convert(int, 0))", GxErrorMask.GX_NOMASK,prmP00YQ5)
             ,new CursorDef("P00YQ6", "SELECT [SipsCamTag], [SipsCamId] FROM [SipsCamp] WITH (NOLOCK) WHERE [SipsCamTag] = @AV16ScrCamId ORDER BY [SipsCamId] ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00YQ6, 100,GxCacheFrequency.OFF ,false,false )
          };
       }
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       // Column positions in rslt start at 1 and follow the SELECT order, so buffer slot n takes
       // column n+1; for cursor 2, slot 2 receives ScrRel1Id as a short. Positions 1 and 3 have no
       // case because INSERTs return no rows.
       switch ( cursor )
       {
             case 0 :
                ((short[]) buf[0])[0] = rslt.getShort(1);
                ((string[]) buf[1])[0] = rslt.getString(2, 40);
                ((string[]) buf[2])[0] = rslt.getString(3, 40);
                ((int[]) buf[3])[0] = rslt.getInt(4);
                ((int[]) buf[4])[0] = rslt.getInt(5);
                return;
             case 2 :
                ((int[]) buf[0])[0] = rslt.getInt(1);
                ((int[]) buf[1])[0] = rslt.getInt(2);
                ((short[]) buf[2])[0] = rslt.getShort(3);
                return;
             // Cursor 4 reads SipsCamTag with a length of 80, although its filter parameter is
             // declared with 40, and reads SipsCamId as a long.
             case 4 :
                ((string[]) buf[0])[0] = rslt.getString(1, 80);
                ((long[]) buf[1])[0] = rslt.getLong(2);
                return;
       }
    }

    void IDataStoreHelper.setParameters( int cursor ,
                                          IFieldSetter stmt ,
                                          Object[] buf)
    {
       base.setParameters(cursor, stmt, buf);
    }

 }

}
