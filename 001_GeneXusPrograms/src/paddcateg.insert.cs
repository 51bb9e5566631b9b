using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.Types;
using GeneXus.Data.Access;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.WebControls;
using System.Xml.Serialization;
using System.Web.Services;
namespace GeneXus.Programs {
	public partial class paddcateg : GXProcedure
   {
      // Constructors, data stores, cleanup and initialize are those of paddcateg.cs (same cursor 0 of paddcateg__default).
      public void execute( short aP0_GrupoCod ,
                           int aP1_SbGrupoCod ,
                           short aP2_CapCod ,
                           short aP3_BandejaCod ,
                           short aP4_AreaCod ,
                           short aP5_CateCod ,
                           string aP6_CateDesc )
      {
         // Inputs are kept in fields because the insert reads them from the object, whether it
         // runs here or on a background instance.
         this.A48GrupoCod = aP0_GrupoCod;
         this.A60SbGrupoCod = aP1_SbGrupoCod;
         this.A49CapCod = aP2_CapCod;
         this.A50BandejaCod = aP3_BandejaCod;
         this.A51AreaCod = aP4_AreaCod;
         this.A53CateCod = aP5_CateCod;
         this.A54CateDesc = aP6_CateDesc;
         initialize();
         executeInsert();
      }

      /// <summary>
      /// Queues the insert on a new instance on a thread-pool thread and returns at once, with
      /// nothing reporting whether the row was written.
      /// </summary>
      public void executeSubmit( short aP0_GrupoCod ,
                                 int aP1_SbGrupoCod ,
                                 short aP2_CapCod ,
                                 short aP3_BandejaCod ,
                                 short aP4_AreaCod ,
                                 short aP5_CateCod ,
                                 string aP6_CateDesc )
      {
         paddcateg objpaddcateg;
         objpaddcateg = new paddcateg();
         objpaddcateg.A48GrupoCod = aP0_GrupoCod;
         objpaddcateg.A60SbGrupoCod = aP1_SbGrupoCod;
         objpaddcateg.A49CapCod = aP2_CapCod;
         objpaddcateg.A50BandejaCod = aP3_BandejaCod;
         objpaddcateg.A51AreaCod = aP4_AreaCod;
         objpaddcateg.A53CateCod = aP5_CateCod;
         objpaddcateg.A54CateDesc = aP6_CateDesc;
         // The new instance takes the caller's submit configuration before its own initialize
         // runs.
         objpaddcateg.context.SetSubmitInitialConfig(context);
         objpaddcateg.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executeInsertCatch )),objpaddcateg);
      }

      /// <summary>
      /// Any failure in the background insert is logged to the event log under "Design" and then
      /// rethrown.
      /// </summary>
      private void executeInsertCatch( object stateInfo )
      {
         try
         {
            ((paddcateg)stateInfo).executeInsert();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executeInsert( )
      {
         /* Using cursor P00NO2 */
         pr_default.execute(0, new Object[] {A48GrupoCod, A60SbGrupoCod, A49CapCod, A50BandejaCod, A51AreaCod, A53CateCod, A54CateDesc});
         pr_default.close(0);
         // After the insert, CateTrab is marked as updated in the Default store's smart cache, so
         // cached reads of that table are invalidated.
         dsDefault.SmartCacheProvider.SetUpdated("CateTrab") ;
         cleanup();
      }

      private short A48GrupoCod ;
      private int A60SbGrupoCod ;
      private short A49CapCod ;
      private short A50BandejaCod ;
      private short A51AreaCod ;
      private short A53CateCod ;
      private string A54CateDesc ;
   }

   /// <summary>
   /// Cursor table for paddcateg, in which index 0 is an UpdateCursor running the INSERT into
   /// CateTrab. It returns no rows.
   /// </summary>
   public class paddcateg__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new UpdateCursor(def[0])
         };
      }

      /// <summary>
      /// Built once on first use and then shared through the static field.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00NO2;
            // Declared sizes: GrupoCod is Int16 with 3 digits, SbGrupoCod is Int32 with 5, the
            // other codes are Int16 with 4, and CateDesc is NVarChar up to 80.
            prmP00NO2 = new Object[] {
            new ParDef("@GrupoCod",GXType.Int16,3,0) ,
            new ParDef("@SbGrupoCod",GXType.Int32,5,0) ,
            new ParDef("@CapCod",GXType.Int16,4,0) ,
            new ParDef("@BandejaCod",GXType.Int16,4,0) ,
            new ParDef("@AreaCod",GXType.Int16,4,0) ,
            new ParDef("@CateCod",GXType.Int16,4,0) ,
            new ParDef("@CateDesc",GXType.NVarChar,80,0)
            };
            def= new CursorDef[] {
                new CursorDef("P00NO2", "INSERT INTO [CateTrab]([GrupoCod], [SbGrupoCod], [CapCod], [BandejaCod], [AreaCod], [CateCod], [CateDesc]) VALUES(@GrupoCod, @SbGrupoCod, @CapCod, @BandejaCod, @AreaCod, @CateCod, @CateDesc)", GxErrorMask.GX_NOMASK,prmP00NO2)
             };
         }
      }

      /// <summary>
      /// Left empty because the insert cursor returns no result set.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
      }

      /// <summary>
      /// Binding is done by the base class from the ParDef list above.
      /// </summary>
      void IDataStoreHelper.setParameters( int cursor ,
                                           IFieldSetter stmt ,
                                           Object[] parms )
      {
         base.setParameters(cursor, stmt, parms);
      }

   }

}
