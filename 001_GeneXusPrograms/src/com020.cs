/*
 * Declares four data-store helpers that define no cursors at all. Three of them report the
 * TELLAVIO_SIPS, TELLAVIO_MASTER and MASTER store names, and the default one keeps the name
 * supplied by the base class. In each helper, getCursors first runs the lazy definition step and
 * then returns a fresh empty cursor array. getResults ignores its arguments, so no query can be
 * opened through these classes.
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
   /// <summary>
   /// Data-store helper for TELLAVIO_SIPS that declares no cursors, so getCursors always yields an
   /// empty array and getResults has nothing to fill.
   /// </summary>
   public class pcvsm05__tellavio_sips : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
   {
      /// <summary>
      /// Static, so all instances share one definition array. It stays empty but is still assigned,
      /// so the allocation inside cursorDefinitions happens only on the first call.
      /// </summary>
      private static GeneXus.Data.NTier.ADO.CursorDef[] def;
      public ICursor[] getCursors( )
      {
         // Called only for its lazy set-up; the array returned below does not use def.
         cursorDefinitions( );
         return new Cursor[] {  };
      }

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            def = new GeneXus.Data.NTier.ADO.CursorDef[] {
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
      }

      /// <summary>
      /// Fixed store name for this helper; the named helpers in this file differ only in this
      /// string.
      /// </summary>
      public override string getDataStoreName( )
      {
         return "TELLAVIO_SIPS";
      }

   }

   /// <summary>
   /// Same empty shape as the SIPS helper, bound to the TELLAVIO_MASTER store; pcvsm06 writes
   /// tables there through direct SQL, not through cursors.
   /// </summary>
   public class pcvsm05__tellavio_master : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
   {
      private static GeneXus.Data.NTier.ADO.CursorDef[] def;
      public ICursor[] getCursors( )
      {
         cursorDefinitions( );
         return new Cursor[] {  };
      }

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            def = new GeneXus.Data.NTier.ADO.CursorDef[] {
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
      }

      public override string getDataStoreName( )
      {
         return "TELLAVIO_MASTER";
      }

   }

   /// <summary>
   /// Identical to the two helpers above except for the store name it reports, MASTER.
   /// </summary>
   public class pcvsm05__master : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
   {
      private static GeneXus.Data.NTier.ADO.CursorDef[] def;
      public ICursor[] getCursors( )
      {
         cursorDefinitions( );
         return new Cursor[] {  };
      }

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            def = new GeneXus.Data.NTier.ADO.CursorDef[] {
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
      }

      public override string getDataStoreName( )
      {
         return "MASTER";
      }

   }

   /// <summary>
   /// Unlike the named helpers, it does not override getDataStoreName, so it reports whatever name
   /// DataStoreHelperBase supplies.
   /// </summary>
   public class pcvsm05__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
   {
      private static GeneXus.Data.NTier.ADO.CursorDef[] def;
      public ICursor[] getCursors( )
      {
         cursorDefinitions( );
         return new Cursor[] {  };
      }

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            def = new GeneXus.Data.NTier.ADO.CursorDef[] {
            };
         }
      }

      /// <summary>
      /// Empty because def has no entries, so there is no cursor number for which a row could be
      /// read.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
      }

   }

}
