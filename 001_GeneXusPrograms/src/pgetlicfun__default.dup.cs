using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.WebControls;
using GeneXus.Http;
using GeneXus.Encryption;
using GeneXus.Http.Server;
using System.Threading;
using System.Xml.Serialization;
using System.Web.Security;
using System.Net.Mail;
using GeneXus.XML;
using GeneXus.Services;
namespace GeneXus.Programs {
   public class pgetlicfun__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
       };
    }

    private static CursorDef[] def;

    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP012S2;
          prmP012S2 = new Object[] {
          };
          Object[] prmP012S3;
          prmP012S3 = new Object[] {
          new ParDef("@AV13FunId",GXType.Int32,4,0) ,
          new ParDef("@AV19SDT_WSGetLicFun_IN__Fechainicial",GXType.Date,8,0) ,
          new ParDef("@AV19SDT_WSGetLicFun_IN__Fechafinal",GXType.Date,8,0)
          };
          def= new CursorDef[] {
              new CursorDef("P012S2", "SELECT [FunNom1], [FunId] FROM [FUNCIONARIOS] ORDER BY [FunNom1]",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP012S2,100, GxCacheFrequency.OFF ,true,false )
             ,new CursorDef("P012S3", "SELECT T1.[TLicId], T1.[PLiFecInic], T1.[PLiFecFin], T1.[FunId], T1.[PLiEstado], T2.[FunApeNom], T2.[FunDocumNr], T3.[TLicDes], T2.[FunSexo], T1.[PLiDias], T1.[PLiObsFun], T1.[PLiObsSupe], T1.[PLiCorrel] FROM (([PARTELICENCIAS] T1 INNER JOIN [FUNCIONARIOS] T2 ON T2.[FunId] = T1.[FunId]) LEFT JOIN [TLICENCIAS] T3 ON T3.[TLicId] = T1.[TLicId]) WHERE T1.[FunId] = @AV13FunId and T1.[PLiFecInic] >= @AV19SDT_WSGetLicFun_IN__Fechainicial and T1.[PLiFecInic] <= @AV19SDT_WSGetLicFun_IN__Fechafinal ORDER BY T1.[PLiFecInic], T1.[FunId] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP012S3,100, GxCacheFrequency.OFF ,true,false )
          };
       }
    }

    public int getDataStoreCount( )
    {
       return 2;
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             case 0 :
                ((string[]) buf[0])[0] = rslt.getString(1, 40);
                ((int[]) buf[1])[0] = rslt.getInt(2);
                return;
             case 1 :
                ((string[]) buf[0])[0] = rslt.getString(1, 20);
                ((bool[]) buf[1])[0] = rslt.wasNull(1);
                ((DateTime[]) buf[2])[0] = rslt.getGXDate(2);
                ((bool[]) buf[3])[0] = rslt.wasNull(2);
                ((DateTime[]) buf[4])[0] = rslt.getGXDate(3);
                ((bool[]) buf[5])[0] = rslt.wasNull(3);
                ((int[]) buf[6])[0] = rslt.getInt(4);
                ((bool[]) buf[7])[0] = rslt.wasNull(4);
                ((string[]) buf[8])[0] = rslt.getString(5, 1);
                ((bool[]) buf[9])[0] = rslt.wasNull(5);
                ((string[]) buf[10])[0] = rslt.getVarchar(6);
                ((string[]) buf[11])[0] = rslt.getVarchar(7);
                ((string[]) buf[12])[0] = rslt.getVarchar(8);
                ((bool[]) buf[13])[0] = rslt.wasNull(8);
                ((string[]) buf[14])[0] = rslt.getVarchar(9);
                ((int[]) buf[15])[0] = rslt.getInt(10);
                ((bool[]) buf[16])[0] = rslt.wasNull(10);
                ((string[]) buf[17])[0] = rslt.getString(11, 200);
                ((bool[]) buf[18])[0] = rslt.wasNull(11);
                ((string[]) buf[19])[0] = rslt.getString(12, 200);
                ((bool[]) buf[20])[0] = rslt.wasNull(12);
                ((long[]) buf[21])[0] = rslt.getLong(13);
                return;
       }
    }

 }

}
