using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Cryptography;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Printer;
using GeneXus.Procedure;
using GeneXus.Resources;
using GeneXus.Utils;
using GeneXus.XML;
using GeneXus.Mail;
using System.Threading;
namespace GeneXus.Programs
{
   public class cambiatareaplanlice__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new UpdateCursor(def[1])
       };
    }

    private void cursorDefinitions( )
    {
       // def is static, so the definitions are built once and shared by every instance.
       if ( def != null )
       {
          return;
       }
       Object[] prmP00X82 ;
       prmP00X82 = new Object[] {
       } ;
       Object[] prmP00X85 ;
       prmP00X85 = new Object[] {
       new Object[] {"@AV9AudCorrelativo",SqlDbType.Decimal,10,0}
       } ;
       // UPDLOCK keeps update locks on the rows read, so the updates issued during the walk apply
       // to those same rows.
       def = new CursorDef[] {
           new CursorDef("P00X82", "SELECT [AudDescrip], [TarCodigo], [AudCorrela], [AudLinea] FROM [Auditori] WITH (UPDLOCK) ORDER BY [TarCodigo], [AudCorrela], [AudLinea]  OPTION (OPTIMIZE FOR (@DYNAMIC_SIPS=1))",true, GxErrorMask.GX_NOMASK, false, this,prmP00X82,100,0,true,false )
          ,new CursorDef("P00X85", "UPDATE [Auditori] SET [AudDescrip]=? WHERE [AudCorrela] = ? ", GxErrorMask.GX_NOMASK,prmP00X85)
       };
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // Ordinals 1 to 4 follow the SELECT column order.
             case 0 :
                ((string[]) buf[0])[0] = rslt.getVarchar(1);
                ((short[]) buf[1])[0] = rslt.getShort(2);
                ((long[]) buf[2])[0] = rslt.getLong(3);
                ((short[]) buf[3])[0] = rslt.getShort(4);
                return;
       }
    }

    public void setParameters( int cursor ,
                               IFieldSetter stmt ,
                               Object[] parms )
    {
       switch ( cursor )
       {
             case 1 :
                // The value is cast to long to match AudCorrela, declared as Decimal(10,0).
                stmt.SetParameter(1, (long)parms[0]);
                return;
       }
    }

    private static CursorDef[] def;
 }

}
