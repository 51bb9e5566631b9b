/*
 * Appends a text to the Auditori table as one or more rows of at most 200 characters. Each row is
 * stamped with the server date and time, the current user's name in upper case, a TarCodigo and a
 * FunId. executePrivate first reads the highest AudCorrela under UPDLOCK and HOLDLOCK. It then
 * inserts every wrapped line under that number plus one, numbering the lines in AudLinea from 1.
 * The four helper classes supply cursors to the data store providers, and only the Default helper
 * defines any. The caller chooses whether the procedure commits; with the flag false, the inserts
 * and the read lock stay in the open transaction.
 */
using System;
using GeneXus.Data;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class paudit2commit : GeneXus.Procedure.GXProcedure
   {
      private short AV15TarCodigo ;
      private short A97AudLinea ;
      private short AV14nLin ;
      private short AV12i ;
      private short A98TarCodigo ;
      private int AV11FunId ;
      private int GX_INS140 ;
      private int A1437AudFunId ;
      /// <summary>
      /// A96AudCorrela and A97AudLinea first hold the row read by cursor 0, then the key of each
      /// row inserted by cursor 1.
      /// </summary>
      private long A96AudCorrela ;
      /// <summary>
      /// Holds the highest AudCorrela read by cursor 0. If the table has no rows, it keeps its
      /// previous value, which is zero on a fresh instance, so the first entry gets 1.
      /// </summary>
      private long AV9AudCorrelativo ;
      private string AV13Linea ;
      private string scmdbuf ;
      private string A512AudHora ;
      private string A1UsuNombre ;
      private string A242AudDescrip ;
      private string Gx_emsg ;
      private DateTime A511AudFecha ;
      private bool AV10commit ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER ;
      private GeneXus.Data.IGxDataStore dsMaster ;
      private GeneXus.Data.IGxDataStore dsDefault ;
      private short aP0_TarCodigo ;
      private int aP1_FunId ;
      private string aP2_Linea ;
      private bool aP3_commit ;
      private GeneXus.Data.NTier.IDataStoreProvider pr_default ;
      /// <summary>
      /// One-element buffers that the Default helper's getResults fills with columns 1 and 2 of the
      /// current cursor 0 row.
      /// </summary>
      private long[] P00W32_A96AudCorrela ;
      private short[] P00W32_A97AudLinea ;
      private GeneXus.Data.NTier.IDataStoreProvider pr_tellavio_sips ;
      private GeneXus.Data.NTier.IDataStoreProvider pr_tellavio_master ;
      private GeneXus.Data.NTier.IDataStoreProvider pr_master ;
      private SdtsdtGlobal AV8sdtglobal ;
      /// <summary>
      /// Standalone entry: it builds its own context and loads the data stores, so IsMain is true
      /// and cleanup closes the connections this instance opened.
      /// </summary>
      public paudit2commit( )
      {
         context = new GeneXus.Application.GxContext( );
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS") ;
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER") ;
         dsMaster = context.GetDataStore("Master") ;
         dsDefault = context.GetDataStore("Default") ;
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Nested entry: it shares the caller's context, connections and transaction, and IsMain
      /// false keeps cleanup from closing them.
      /// </summary>
      public paudit2commit( GeneXus.Application.IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS") ;
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER") ;
         dsMaster = context.GetDataStore("Master") ;
         dsDefault = context.GetDataStore("Default") ;
      }

      /// <summary>
      /// Copies the ref arguments into fields, runs synchronously, then writes the fields back.
      /// executePrivate never assigns these four fields, so the caller gets its own values back.
      /// </summary>
      public void execute( ref short aP0_TarCodigo ,
                           ref int aP1_FunId ,
                           ref string aP2_Linea ,
                           ref bool aP3_commit )
      {
         this.AV15TarCodigo = aP0_TarCodigo;
         this.AV11FunId = aP1_FunId;
         this.AV13Linea = aP2_Linea;
         this.AV10commit = aP3_commit;
         initialize();
         executePrivate();
         aP0_TarCodigo=this.AV15TarCodigo;
         aP1_FunId=this.AV11FunId;
         aP2_Linea=this.AV13Linea;
         aP3_commit=this.AV10commit;
      }

      public bool executeUdp( ref short aP0_TarCodigo ,
                              ref int aP1_FunId ,
                              ref string aP2_Linea )
      {
         // Passes the instance field aP3_commit as the commit flag and returns AV10commit, which
         // execute has set from it.
         execute(ref aP0_TarCodigo, ref aP1_FunId, ref aP2_Linea, ref aP3_commit);
         return AV10commit ;
      }

      public void executeSubmit( ref short aP0_TarCodigo ,
                                 ref int aP1_FunId ,
                                 ref string aP2_Linea ,
                                 ref bool aP3_commit )
      {
         paudit2commit objpaudit2commit;
         // The queued run uses a separate instance whose context is set up from this one by
         // SetSubmitInitialConfig, so it does not touch this instance's fields.
         objpaudit2commit = new paudit2commit();
         objpaudit2commit.AV15TarCodigo = aP0_TarCodigo;
         objpaudit2commit.AV11FunId = aP1_FunId;
         objpaudit2commit.AV13Linea = aP2_Linea;
         objpaudit2commit.AV10commit = aP3_commit;
         objpaudit2commit.context.SetSubmitInitialConfig(context);
         objpaudit2commit.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpaudit2commit);
         // The worker may not have started yet, so the ref parameters receive this instance's
         // fields rather than anything the queued run produces.
         aP0_TarCodigo=this.AV15TarCodigo;
         aP1_FunId=this.AV11FunId;
         aP2_Linea=this.AV13Linea;
         aP3_commit=this.AV10commit;
      }

      /// <summary>
      /// Thread-pool callback: it writes any exception to the event log under the Design source and
      /// rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((paudit2commit)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw  ;
         }
      }

      private void executePrivate( )
      {
         // Loads the session-global structure; its Usunombre supplies the user name written on
         // every row.
         new getglobal(context).execute( out  AV8sdtglobal) ;
         /* Using cursor P00W32 */
         pr_default.execute(0);
         // Status 101 means the cursor has no further row. Because of the break below, at most one
         // row is read, and that row holds the highest AudCorrela.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A96AudCorrela = P00W32_A96AudCorrela[0];
            A97AudLinea = P00W32_A97AudLinea[0];
            AV9AudCorrelativo = A96AudCorrela;
            if (true) break;
         }
         pr_default.close(0);
         // Counts the lines produced by wrapping at 200 characters, which matches the Char 200
         // width of AudDescrip. Example: if the text wraps into 3 lines, nLin is 3 and the loop
         // runs for i = 1, 2, 3; if the count is 0, nothing is inserted.
         AV14nLin = (short)(LVCharUtil.LinesWrap(AV13Linea, 200));
         AV12i = 1;
         while ( AV12i <= AV14nLin )
         {
            // Every line of one call shares the same AudCorrela, the highest value read plus one,
            // and differs only in AudLinea. With a highest value of 41 and three lines, the rows
            // are (42,1), (42,2) and (42,3).
            A96AudCorrela = (long)(AV9AudCorrelativo+1);
            A97AudLinea = AV12i;
            // Date and time are taken from the database server through pr_default, not from the
            // local clock.
            A511AudFecha = DateTimeUtil.ServerDate( context, pr_default);
            A512AudHora = DateTimeUtil.ServerTime( context, pr_default);
            A1UsuNombre = StringUtil.Upper( AV8sdtglobal.gxTpr_Usunombre);
            A1437AudFunId = AV11FunId;
            A98TarCodigo = AV15TarCodigo;
            A242AudDescrip = LVCharUtil.GetLineWrap(AV13Linea, AV12i, 200);
            /* Using cursor P00W33 */
            pr_default.execute(1, new Object[] {A96AudCorrela, A97AudLinea, A511AudFecha, A512AudHora, A1UsuNombre, A98TarCodigo, A242AudDescrip, A1437AudFunId});
            // The insert cursor is closed at once, but its status is still read afterwards to set
            // the error flag.
            pr_default.close(1);
            // Marks the Auditori table as updated in the Default data store's smart cache.
            dsDefault.SmartCacheProvider.SetUpdated("Auditori") ;
            // Status 1 from the insert sets Gx_err to 1 with the GXM_noupdate message. Each
            // iteration overwrites both, so after the loop they reflect only the last line's
            // insert, and the loop carries on past a failed line.
            if ( (pr_default.getStatus(1) == 1) )
            {
               context.Gx_err = 1;
               Gx_emsg = (string)(context.GetMessage( "GXM_noupdate", ""));
            }
            else
            {
               context.Gx_err = 0;
               Gx_emsg = "";
            }
            AV12i = (short)(AV12i+1);
         }
         // Commits only when asked. With the flag false, the inserted rows and the lock taken by
         // cursor 0 remain in the open transaction for the caller to commit or roll back.
         if ( AV10commit )
         {
            context.CommitDataStores("paudit2commit",pr_default);
         }
         cleanup();
      }

      /// <summary>
      /// Closes cursors, closes connections only for a standalone run, then exits the procedure.
      /// </summary>
      public override void cleanup( )
      {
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
         // Resets the row fields and builds one provider per data store. It must run before
         // executePrivate, which uses pr_default and AV8sdtglobal.
         AV8sdtglobal = new SdtsdtGlobal(context);
         scmdbuf = "";
         P00W32_A96AudCorrela = new long[1] ;
         P00W32_A97AudLinea = new short[1] ;
         A511AudFecha = (DateTime)(DateTime.MinValue);
         A512AudHora = "";
         A1UsuNombre = "";
         A242AudDescrip = "";
         Gx_emsg = "";
         pr_tellavio_sips = new GeneXus.Data.NTier.DataStoreProvider(context, new paudit2commit__tellavio_sips(),
            new Object[][]{}
         );
         pr_tellavio_master = new GeneXus.Data.NTier.DataStoreProvider(context, new paudit2commit__tellavio_master(),
            new Object[][]{}
         );
         pr_master = new GeneXus.Data.NTier.DataStoreProvider(context, new paudit2commit__master(),
            new Object[][]{}
         );
         // Cursor 0 is bound to the two P00W32 buffers that receive its columns; cursor 1 is an
         // insert and gets an empty buffer list.
         pr_default = new GeneXus.Data.NTier.DataStoreProvider(context, new paudit2commit__default(),
            new Object[][] {
                new Object[] {
               P00W32_A96AudCorrela, P00W32_A97AudLinea
               }
               , new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

   }

   /// <summary>
   /// Helper for the TELLAVIO_SIPS store; it defines no cursors, so its provider has nothing to
   /// execute here.
   /// </summary>
   public class paudit2commit__tellavio_sips : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
   {
      private static GeneXus.Data.NTier.ADO.CursorDef[] def;

      public GeneXus.Data.NTier.ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new GeneXus.Data.NTier.ADO.Cursor[] {  };
      }

      private void cursorDefinitions( )
      {
         // def is static, so it is built once and shared by all instances of this helper.
         if ( def == null )
         {
            def = new GeneXus.Data.NTier.ADO.CursorDef[] {  };
         }
      }

      public void getResults( int cursor ,
                              GeneXus.Data.NTier.IFieldGetter rslt ,
                              Object[] buf )
      {
      }

      public override string getDataStoreName( )
      {
         return "TELLAVIO_SIPS";
      }

   }

   /// <summary>
   /// Helper for the TELLAVIO_MASTER store, with no cursors defined.
   /// </summary>
   public class paudit2commit__tellavio_master : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
   {
      private static GeneXus.Data.NTier.ADO.CursorDef[] def;

      public GeneXus.Data.NTier.ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new GeneXus.Data.NTier.ADO.Cursor[] {  };
      }

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            def = new GeneXus.Data.NTier.ADO.CursorDef[] {  };
         }
      }

      public void getResults( int cursor ,
                              GeneXus.Data.NTier.IFieldGetter rslt ,
                              Object[] buf )
      {
      }

      public override string getDataStoreName( )
      {
         return "TELLAVIO_MASTER";
      }

   }

   /// <summary>
   /// Helper for the Master store, with no cursors; its store name is returned in upper case.
   /// </summary>
   public class paudit2commit__master : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
   {
      private static GeneXus.Data.NTier.ADO.CursorDef[] def;

      public GeneXus.Data.NTier.ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new GeneXus.Data.NTier.ADO.Cursor[] {  };
      }

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            def = new GeneXus.Data.NTier.ADO.CursorDef[] {  };
         }
      }

      public void getResults( int cursor ,
                              GeneXus.Data.NTier.IFieldGetter rslt ,
                              Object[] buf )
      {
      }

      public override string getDataStoreName( )
      {
         return "MASTER";
      }

   }

   /// <summary>
   /// Defines the two cursors executePrivate uses: index 0 reads the newest Auditori row, and index
   /// 1 inserts one audit line.
   /// </summary>
   public class paudit2commit__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
   {
      private static GeneXus.Data.NTier.ADO.CursorDef[] def;

      public GeneXus.Data.NTier.ICursor[] getCursors( )
      {
         cursorDefinitions();
         // The cursor order must match the indexes passed to pr_default.execute and the buffer
         // lists given in initialize.
         return new GeneXus.Data.NTier.ADO.Cursor[] {new GeneXus.Data.NTier.ADO.ForEachCursor(def[0])
         , new GeneXus.Data.NTier.ADO.UpdateCursor(def[1])
         };
      }

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00W32;
            prmP00W32 = new Object[] {
            } ;
            Object[] prmP00W33;
            // Parameter order and types line up with the Object array passed to execute(1, ...)
            // and with the INSERT placeholders. AudDescrip is Char 200, the same as the wrap
            // width.
            prmP00W33 = new Object[] {
            new GeneXus.Data.ADO.ParDef("@AudCorrela",GeneXus.Data.GXType.Int64,18,0) ,
            new GeneXus.Data.ADO.ParDef("@AudLinea",GeneXus.Data.GXType.Int16,4,0) ,
            new GeneXus.Data.ADO.ParDef("@AudFecha",GeneXus.Data.GXType.Date,8,0) ,
            new GeneXus.Data.ADO.ParDef("@AudHora",GeneXus.Data.GXType.Char,8,0) ,
            new GeneXus.Data.ADO.ParDef("@UsuNombre",GeneXus.Data.GXType.Char,20,0) ,
            new GeneXus.Data.ADO.ParDef("@TarCodigo",GeneXus.Data.GXType.Int16,3,0) ,
            new GeneXus.Data.ADO.ParDef("@AudDescrip",GeneXus.Data.GXType.Char,200,0) ,
            new GeneXus.Data.ADO.ParDef("@AudFunId",GeneXus.Data.GXType.Int32,9,0)
            } ;
            // UPDLOCK and HOLDLOCK keep the read locked until the transaction ends, so callers
            // running at once take turns computing the next AudCorrela.
            def= new GeneXus.Data.NTier.ADO.CursorDef[] {
                new GeneXus.Data.NTier.ADO.CursorDef("P00W32", "SELECT TOP 1 [AudCorrela], [AudLinea] FROM [Auditori] WITH (UPDLOCK, HOLDLOCK) ORDER BY [AudCorrela] DESC ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00W32,1, GxCacheFrequency.OFF ,false,true )
               ,new GeneXus.Data.NTier.ADO.CursorDef("P00W33", "INSERT INTO [Auditori]([AudCorrela], [AudLinea], [AudFecha], [AudHora], [UsuNombre], [TarCodigo], [AudDescrip], [AudFunId]) VALUES(@AudCorrela, @AudLinea, @AudFecha, @AudHora, @UsuNombre, @TarCodigo, @AudDescrip, @AudFunId)", GxErrorMask.GX_NOMASK,prmP00W33)
            };
         }
      }

      public void getResults( int cursor ,
                              GeneXus.Data.NTier.IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Only cursor 0 returns rows: column 1 goes to the AudCorrela buffer and column 2
               // to the AudLinea buffer.
               case 0 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((short[]) buf[1])[0] = rslt.getShort(2);
                  return;
         }
      }

   }

}
