/*
 * Supplies the two database cursors behind a correction to the Auditori table. Cursor 0 reads the
 * rows whose TarCodigo is 14 and whose AudDescrip contains PLAN DE LICENCIAS. Cursor 1 sets
 * TarCodigo to 27 on the row matching one AudCorrela value. getCursors builds the shared
 * definitions once and wraps them in cursor objects in that fixed order, and getResults copies
 * each fetched row of cursor 0 into the caller's buffers.
 */
using System ;
using System.Web ;
using System.Web.SessionState ;
using System.Xml.Serialization ;
using GeneXus.Application ;
using GeneXus.Cache ;
using GeneXus.Data ;
using GeneXus.Data.ADO ;
using GeneXus.Data.NTier ;
using GeneXus.Data.NTier.ADO ;
using GeneXus.Diagnostics ;
using GeneXus.Distributed ;
using GeneXus.HTTP ;
using GeneXus.HTTP.Client ;
using GeneXus.Http.Server ;
using GeneXus.Management ;
using GeneXus.Metadata ;
using GeneXus.Mime.ContentTypes ;
using GeneXus.Mime ;
using GeneXus.Resources ;
using GeneXus.Procedure ;
using GeneXus.Search ;
using GeneXus.Security ;
using GeneXus.Services ;
using GeneXus.Storage ;
using GeneXus.Utils ;
using GeneXus.Xml ;
using GeneXus.XML ;
using GeneXus.Web.Security ;
using GeneXus.WebControls ;
using GeneXus.Web.Security ;
using System.Data.SqlClient ;
namespace GeneXus.Programs {
   public class cambiatareaplanlice__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
   {
      /// <summary>
      /// Built once per process and shared by every instance. Its index positions are the cursor
      /// numbers used by getCursors and getResults, so the two arrays must stay in the same order.
      /// </summary>
      private static GeneXus.Data.NTier.ADO.CursorDef[] def;
      public ICursor[] getCursors( )
      {
         cursorDefinitions( );
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new UpdateCursor(def[1])
       };
      }

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00X82;
            prmP00X82 = new Object[] {
            };
            Object[] prmP00X83;
            prmP00X83 = new Object[] {
            new ParDef("@AV9AudCorrelativo",GXType.Decimal,18,0)
            };
            // NOLOCK reads without taking shared locks, so uncommitted rows can be returned. The
            // WHERE clause fixes TarCodigo, so ordering by it leaves the order among the matching
            // rows unspecified.
            def= new CursorDef[] {
                new CursorDef("P00X82", "SELECT [AudDescrip], [TarCodigo], [AudCorrela], [AudLinea] FROM [Auditori] WITH (NOLOCK) WHERE ([TarCodigo] = 14) AND ([AudDescrip] like '%PLAN DE LICENCIAS%') ORDER BY [TarCodigo] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00X82,100, GxCacheFrequency.OFF,true,false )
               ,new CursorDef("P00X83", "UPDATE [Auditori] SET [TarCodigo]=27  WHERE [AudCorrela] = @AV9AudCorrelativo", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00X83)
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 200);
                  ((short[]) buf[1])[0] = rslt.getShort(2);
                  ((long[]) buf[2])[0] = rslt.getLong(3);
                  ((short[]) buf[3])[0] = rslt.getShort(4);
                  return;
         }
      }

   }

}
