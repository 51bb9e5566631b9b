/*
 * Supplies the database access for one read query. It finds rows of SipsCamp whose SipsCamTag
 * equals an 80-character parameter and returns each row's tag and SipsCamId in ascending id order.
 * getCursors builds the statement definition on first use and wraps it in a ForEachCursor at index
 * 0. getResults then copies each fetched row into the caller's buffers.
 */
using GeneXus;
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
using GeneXus.Programs;
using GeneXus.Procedure;
using GeneXus.Http;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using GeneXus.XML;
using GeneXus.Search;
using System.Xml.Xsl;
using GeneXus.Http.Client;
using System.Drawing.Drawing2D;
using Jayrock.Json;
namespace GeneXus.Programs {
public class cnvsi11ini__default : DataStoreHelperBase, IDataStoreHelper
{
   /// <summary>
   /// Static, so the definition built by cursorDefinitions is shared by every instance of this
   /// helper.
   /// </summary>
   private static CursorDef[] def;

   public ICursor[] getCursors( )
   {
      cursorDefinitions( ) ;
      Cursor[] cursors = new Cursor[1];
      cursors[0] = new ForEachCursor(def[0]);;
      return cursors;
   }

   private void cursorDefinitions( )
   {
      // Once any earlier call has filled def, the definition is not rebuilt.
      if ( def == null )
      {
         Object[] prmP00ZL2;
         prmP00ZL2 = new Object[] {
         new ParDef("@AV15SipsCamTag",GXType.NChar,80,0)
         };
         def= new CursorDef[] {
             new CursorDef("P00ZL2", "SELECT [SipsCamTag], [SipsCamId] FROM [SipsCamp] WITH (NOLOCK) WHERE [SipsCamTag] = @AV15SipsCamTag ORDER BY [SipsCamId] ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00ZL2, 100,GxCacheFrequency.OFF ,false,false )
         };
      }
   }

   public void getResults( int cursor ,
                           IFieldGetter rslt ,
                           Object[] buf )
   {
      switch ( cursor )
      {
            // Following the SELECT list order, column 1 is read as text of up to 80 characters
            // into buf[0][0], and column 2 as a long into buf[1][0].
            case 0 :
               ((String[]) buf[0])[0] = rslt.getString(1, 80);
               ((long[]) buf[1])[0] = rslt.getLong(2);
               return;
      }
   }

   void IDataStoreHelper.setParameters( int cursor ,
                                        IFieldSetter stmt ,
                                        Object[] parms )
   {
      base.setParameters(cursor, stmt, parms);
   }

   public cnvsi11ini__default(  ) : base()
   {
   }

}

}
