/*
 * Keeps a version number per key as text in table U. Action "L" loads it, action "G" saves it, and
 * any other action only runs cleanup. Loading reads the UData of the matching row and parses it
 * with a dot as decimal separator, falling back to 1 when the key has no row. Saving formats the
 * number with two decimals, tries an UPDATE first and INSERTs only when no row was updated, so one
 * call acts as an upsert. The three statements are defined in lgversaicomaster__tellavio_master,
 * whose cursor numbers 0, 1 and 2 executePrivate refers to, and cleanup commits the data stores
 * after either action.
 */
using GeneXus;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
   /// <summary>
   /// Reads or writes the saved version number of the key passed in, kept as text in table U of the
   /// TELLAVIO_MASTER database.
   /// </summary>
   public class lgversaicomaster : GXProcedure {
      public lgversaicomaster( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Shares the caller's context. IsMain stays false, so cleanup does not close that context's
      /// connections.
      /// </summary>
      public lgversaicomaster( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Both ref values are copied back after the run: the key unchanged, and the version either
      /// loaded or as it was passed in.
      /// </summary>
      public void execute( string aP0_accion ,
                           ref string aP1_UClave ,
                           ref decimal aP2_version )
      {
         this.AV8accion = aP0_accion;
         this.AV9UClave = aP1_UClave;
         this.AV10version = aP2_version;
         initialize();
         executePrivate();
         aP1_UClave=this.AV9UClave;
         aP2_version=this.AV10version;
      }

      /// <summary>
      /// Returns AV10version after the run, which for action "L" is the loaded value.
      /// </summary>
      public decimal executeUdp( string aP0_accion ,
                                 ref string aP1_UClave )
      {
         execute(aP0_accion, ref aP1_UClave, ref aP2_version);
         return AV10version ;
      }

      /// <summary>
      /// Runs the procedure on a thread pool thread with a new instance that takes this context's
      /// submit configuration, and returns without waiting for the read or write.
      /// </summary>
      public void executeSubmit( string aP0_accion ,
                                 ref string aP1_UClave ,
                                 ref decimal aP2_version )
      {
         lgversaicomaster objlgversaicomaster;
         objlgversaicomaster = new lgversaicomaster();
         objlgversaicomaster.AV8accion = aP0_accion;
         objlgversaicomaster.AV9UClave = aP1_UClave;
         objlgversaicomaster.AV10version = aP2_version;
         objlgversaicomaster.context.SetSubmitInitialConfig(context);
         objlgversaicomaster.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objlgversaicomaster);
         aP1_UClave=this.AV9UClave;
         aP2_version=this.AV10version;
      }

      /// <summary>
      /// Worker callback for executeSubmit: logs any exception under "Design" in the event log and
      /// rethrows it.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((lgversaicomaster)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // "L": read the stored text for the key. The loop breaks after the first row, so at most
         // one row is used.
         if ( StringUtil.StrCmp(AV8accion, "L") == 0 )
         {
            AV14GXLvl4 = 0;
            /* Using cursor P00132 */
            pr_tellavio_master.execute(0, new Object[] {AV9UClave});
            while ( (pr_tellavio_master.getStatus(0) != 101) )
            {
               A211UClave = P00132_A211UClave[0];
               A1227UData = P00132_A1227UData[0];
               AV14GXLvl4 = 1;
               AV11UData = A1227UData;
               // Example: stored text "10.56" gives 10.56.
               AV10version = NumberUtil.Val( AV11UData, ".");
               /* Exit For each command. Update data (if necessary), close cursors & exit. */
               if (true) break;
            }
            pr_tellavio_master.close(0);
            // No row for the key, so the version defaults to 1.
            if ( AV14GXLvl4 == 0 )
            {
               AV10version = 1;
            }
         }
         else if ( StringUtil.StrCmp(AV8accion, "G") == 0 )
         {
            // Str with length 6 and 2 decimals, then trimmed: 10.56 becomes " 10.56" and then
            // "10.56", the same form the "L" branch parses back.
            AV11UData = StringUtil.Trim( StringUtil.Str( AV10version, 6, 2));
            AV15GXLvl16 = 0;
            /* Using cursor P00133 */
            pr_tellavio_master.execute(1, new Object[] {AV11UData, AV9UClave});
            // For the UPDATE cursor, a status other than 101 means a row was changed, which rules
            // out the INSERT below.
            if ( (pr_tellavio_master.getStatus(1) != 101) )
            {
               AV15GXLvl16 = 1;
            }
            pr_tellavio_master.close(1);
            // Marks table U as updated in the smart cache, so cached reads of it are not reused
            // after the write.
            dsTELLAVIO_MASTER.SmartCacheProvider.SetUpdated("U") ;
            // No row had the key, so a new one is inserted with the key and the formatted text.
            if ( AV15GXLvl16 == 0 )
            {
               A211UClave = AV9UClave;
               A1227UData = AV11UData;
               /* Using cursor P00134 */
               pr_tellavio_master.execute(2, new Object[] {A211UClave, A1227UData});
               pr_tellavio_master.close(2);
               dsTELLAVIO_MASTER.SmartCacheProvider.SetUpdated("U") ;
               // Status 1 from the insert sets Gx_err to 1 with the GXM_noupdate message; any
               // other status clears both.
               if ( (pr_tellavio_master.getStatus(2) == 1) )
               {
                  context.Gx_err = 1;
                  Gx_emsg = context.GetMessage( "GXM_noupdate", "");
               }
               else
               {
                  context.Gx_err = 0;
                  Gx_emsg = "";
               }
            }
         }
         cleanup();
      }

      public override void cleanup( )
      {
         // Commits the data stores, which completes the UPDATE or INSERT of the "G" action, before
         // connections may be closed.
         context.CommitDataStores( "lgversaicomaster",pr_default);
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         scmdbuf = "";
         P00132_A211UClave = new string[] {""} ;
         P00132_A1227UData = new string[] {""} ;
         A211UClave = "";
         A1227UData = "";
         AV11UData = "";
         Gx_emsg = "";
         // Only cursor 0 gets output buffers, one per selected column; the update and insert
         // cursors return no data.
         pr_tellavio_master = new DataStoreProvider(context, new lgversaicomaster__tellavio_master(),
            new Object[][] {
                new Object[] {
               P00132_A211UClave, P00132_A1227UData
               }
               , new Object[] {
               }
               , new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      private short AV14GXLvl4 ;
      private short AV15GXLvl16 ;
      private int GX_INS139 ;
      private decimal AV10version ;
      private string AV8accion ;
      private string AV9UClave ;
      private string scmdbuf ;
      private string A211UClave ;
      private string A1227UData ;
      private string AV11UData ;
      private string Gx_emsg ;
      private IGxDataStore dsTELLAVIO_SIPS;
      private IGxDataStore dsTELLAVIO_MASTER;
      private IGxDataStore dsMaster;
      private IGxDataStore dsDefault;
      private string aP1_UClave ;
      private decimal aP2_version ;
      private IDataStoreProvider pr_tellavio_master ;
      private string[] P00132_A211UClave ;
      private string[] P00132_A1227UData ;
      private IDataStoreProvider pr_default ;
   }

   public class lgversaicomaster__tellavio_master : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new UpdateCursor(def[1])
         ,new UpdateCursor(def[2])
       };
   }

   /// <summary>
   /// Built once on first use and shared by all helper instances.
   /// </summary>
   private static CursorDef[] def;
   private void cursorDefinitions( )
   {
      if ( def == null )
      {
         Object[] prmP00132;
         prmP00132 = new Object[] {
         new ParDef("@AV9UClave",GXType.NVarChar,50,0)
         };
         // Parameter order must match the value array in executePrivate: the text first, then the
         // key.
         Object[] prmP00133;
         prmP00133 = new Object[] {
         new ParDef("@UData",GXType.NVarChar,500,0) ,
         new ParDef("@AV9UClave",GXType.NVarChar,50,0)
         };
         // Key first, then text, matching the values passed to execute(2, ...).
         Object[] prmP00134;
         prmP00134 = new Object[] {
         new ParDef("@UClave",GXType.NVarChar,50,0) ,
         new ParDef("@UData",GXType.NVarChar,500,0)
         };
         def= new CursorDef[] {
             new CursorDef("P00132", "SELECT [UClave], [UData] FROM [TELLAVIO_MASTER]..[U] WITH (NOLOCK) WHERE [UClave] = @AV9UClave ORDER BY [UClave] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00132,1,GxCacheFrequency.OFF,false,true )
            ,new CursorDef("P00133", "UPDATE [TELLAVIO_MASTER]..[U] SET [UData]=@UData  WHERE [UClave] = @AV9UClave", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00133)
            ,new CursorDef("P00134", "INSERT INTO [TELLAVIO_MASTER]..[U]([UClave], [UData]) VALUES(@UClave, @UData)", GxErrorMask.GX_NOMASK,prmP00134)
         };
      }
   }

   /// <summary>
   /// Only cursor 0 returns rows. Column 1 (the key, up to 50 characters) and column 2 (the text,
   /// up to 500 characters) go into the two buffers in that order.
   /// </summary>
   public void getResults( int cursor ,
                           IFieldGetter rslt ,
                           Object[] buf )
   {
      switch ( cursor )
      {
            case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 50);
                  ((string[]) buf[1])[0] = rslt.getString(2, 500);
                  return;
      }
   }

   public override string getDataStoreName( )
   {
      return "TELLAVIO_MASTER";
   }

}

}
