/*
 * Reads or writes one stored parameter value identified by company, user, table, parameter and
 * index, through the pr_tellavio_master provider. Mode 'L' returns the stored value, trimmed, in
 * the ref string; any other mode stores the string into the row that was found. When no row
 * matches, only mode 'G' inserts a new row with the string as its value, and mode 'L' returns the
 * string unchanged. After each write, the SMPARAME entry of the store's smart cache is marked as
 * updated. cleanup commits before it closes the connections.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data;
   using GeneXus.Data.NTier;
   using GeneXus.Data.NTier.ADO;
   using GeneXus.Procedure;
   using GeneXus.Utils;
   using System.Threading;
   public class psmplgc : GXProcedure
   {
      /// <summary>
      /// Standalone entry: own context, with the data stores loaded and looked up by name. IsMain
      /// makes cleanup close the connections.
      /// </summary>
      public psmplgc( )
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
      /// Shares the caller's context and its data stores, so the connections stay open after
      /// cleanup.
      /// </summary>
      public psmplgc( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( string aP0_modo ,
                           string aP1_SMPEmpresa ,
                           string aP2_SMPUsuario ,
                           string aP3_SMPTabla ,
                           string aP4_SMPParametro ,
                           int aP5_SMPIndice ,
                           ref string aP6_string )
      {
         // The key parts are copied into fields before initialize, which resets only buffers and
         // row fields, so executePrivate still sees them.
         this.AV13modo = aP0_modo;
         this.AV8SMPEmpresa = aP1_SMPEmpresa;
         this.AV12SMPUsuario = aP2_SMPUsuario;
         this.AV11SMPTabla = aP3_SMPTabla;
         this.AV10SMPParametro = aP4_SMPParametro;
         this.AV9SMPIndice = aP5_SMPIndice;
         // The string is the input for the write modes and the output for mode 'L'. It is copied
         // back to the caller after the run.
         this.AV14string = aP6_string;
         initialize();
         executePrivate();
         aP6_string=this.AV14string;
      }

      public string executeUdp( string aP0_modo ,
                                string aP1_SMPEmpresa ,
                                string aP2_SMPUsuario ,
                                string aP3_SMPTabla ,
                                string aP4_SMPParametro ,
                                int aP5_SMPIndice )
      {
         execute(aP0_modo, aP1_SMPEmpresa, aP2_SMPUsuario, aP3_SMPTabla, aP4_SMPParametro, aP5_SMPIndice, ref aP6_string);
         return AV14string ;
      }

      public void executeSubmit( string aP0_modo ,
                                 string aP1_SMPEmpresa ,
                                 string aP2_SMPUsuario ,
                                 string aP3_SMPTabla ,
                                 string aP4_SMPParametro ,
                                 int aP5_SMPIndice ,
                                 ref string aP6_string )
      {
         psmplgc objpsmplgc;
         // The queued run uses a separate instance with its own context, given this one's submit
         // configuration, and runs on a thread-pool thread.
         objpsmplgc = new psmplgc();
         objpsmplgc.AV13modo = aP0_modo;
         objpsmplgc.AV8SMPEmpresa = aP1_SMPEmpresa;
         objpsmplgc.AV12SMPUsuario = aP2_SMPUsuario;
         objpsmplgc.AV11SMPTabla = aP3_SMPTabla;
         objpsmplgc.AV10SMPParametro = aP4_SMPParametro;
         objpsmplgc.AV9SMPIndice = aP5_SMPIndice;
         objpsmplgc.AV14string = aP6_string;
         objpsmplgc.context.SetSubmitInitialConfig(context);
         objpsmplgc.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )), objpsmplgc );
         aP6_string=this.AV14string;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((psmplgc)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Logged to the event log, then rethrown on the worker thread.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // Found flag. It stays 0 when cursor 0 returns no row, and that is what opens the insert
         // path below.
         AV17GXLvl1 = 0;
         /* Using cursor P010P2 */
         pr_tellavio_master.execute(0, new Object[] {AV8SMPEmpresa, AV12SMPUsuario, AV11SMPTabla, AV10SMPParametro, AV9SMPIndice});
         // Cursor 0 looks up rows by the five key values. The loop runs while the status is not
         // 101, and the break at its end means at most one row is handled.
         while ( (pr_tellavio_master.getStatus(0) != 101) )
         {
            // The provider fills the one-element P010P2_ buffers set up in initialize, and element
            // 0 holds the current row.
            A2051SMPIndice = P010P2_A2051SMPIndice[0] ;
            A2050SMPParamet = P010P2_A2050SMPParamet[0] ;
            A2049SMPTabla = P010P2_A2049SMPTabla[0] ;
            A2048SMPUsuario = P010P2_A2048SMPUsuario[0] ;
            A2047SMPEmpresa = P010P2_A2047SMPEmpresa[0] ;
            A2052SMPValor = P010P2_A2052SMPValor[0] ;
            n2052SMPValor = P010P2_n2052SMPValor[0] ;
            AV17GXLvl1 = 1;
            // Only mode 'L' reads. Every other mode, 'G' included, overwrites the stored value
            // with the string.
            if ( StringUtil.StrCmp(AV13modo, "L") == 0 )
            {
               AV14string = StringUtil.Trim( A2052SMPValor);
            }
            else
            {
               A2052SMPValor = AV14string;
               // Clearing the null flag makes cursor 1 store the string as a value, even when it
               // is empty.
               n2052SMPValor = false;
            }
            /* Using cursor P010P3 */
            pr_tellavio_master.execute(1, new Object[] {n2052SMPValor, A2052SMPValor, A2047SMPEmpresa, A2048SMPUsuario, A2049SMPTabla, A2050SMPParamet, A2051SMPIndice});
            // Cursor 1 writes the row by its key in both modes; in mode 'L' it writes back the
            // value just read. Closing it and flagging the SMPARAME cache follow each such write.
            pr_tellavio_master.close(1);
            dsTELLAVIO_MASTER.SmartCacheProvider.SetUpdated("SMPARAME") ;
            /* Exiting from a For First loop. */
            if (true) break;
         }
         // Closed once, after the loop, whether or not a row was found.
         pr_tellavio_master.close(0);
         if ( AV17GXLvl1 == 0 )
         {
            // No row matched. In mode 'G' the key and the string become a new row: key
            // ('01','u1','T1','P',3) with string 'X' inserts a row with value 'X'. Other modes
            // leave the store unchanged.
            if ( StringUtil.StrCmp(AV13modo, "G") == 0 )
            {
               A2047SMPEmpresa = AV8SMPEmpresa;
               A2048SMPUsuario = AV12SMPUsuario;
               A2049SMPTabla = AV11SMPTabla;
               A2050SMPParamet = AV10SMPParametro;
               A2051SMPIndice = AV9SMPIndice;
               A2052SMPValor = AV14string;
               n2052SMPValor = false;
               /* Using cursor P010P4 */
               pr_tellavio_master.execute(2, new Object[] {A2047SMPEmpresa, A2048SMPUsuario, A2049SMPTabla, A2050SMPParamet, A2051SMPIndice, n2052SMPValor, A2052SMPValor});
               pr_tellavio_master.close(2);
               dsTELLAVIO_MASTER.SmartCacheProvider.SetUpdated("SMPARAME") ;
               // The status is read after close. A status of 1 sets Gx_err to 1 with the
               // GXM_noupdate message, and any other status clears both.
               if ( (pr_tellavio_master.getStatus(2) == 1) )
               {
                  Gx_err = 1;
                  Gx_emsg = context.GetMessage( "GXM_noupdate", "");
               }
               else
               {
                  Gx_err = 0;
                  Gx_emsg = "";
               }
            }
         }
         cleanup();
      }

      public override void cleanup( )
      {
         // CommitDataStores is called before the cursors and connections are closed.
         context.CommitDataStores( "psmplgc",pr_default);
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
         P010P2_A2051SMPIndice = new int[1] ;
         P010P2_A2050SMPParamet = new string[] {""} ;
         P010P2_A2049SMPTabla = new string[] {""} ;
         P010P2_A2048SMPUsuario = new string[] {""} ;
         P010P2_A2047SMPEmpresa = new string[] {""} ;
         P010P2_A2052SMPValor = new string[] {""} ;
         P010P2_n2052SMPValor = new bool[] {false} ;
         A2050SMPParamet = "";
         A2049SMPTabla = "";
         A2048SMPUsuario = "";
         A2047SMPEmpresa = "";
         A2052SMPValor = "";
         Gx_emsg = "";
         // Only cursor 0 gets output buffers, in the same order as the values read at the top of
         // the loop. Cursors 1 and 2 only write, so their buffer lists are empty.
         pr_tellavio_master = new DataStoreProvider(context, new psmplgc__tellavio_master(), new Object[][] {
             new Object[] {
            P010P2_A2051SMPIndice, P010P2_A2050SMPParamet, P010P2_A2049SMPTabla, P010P2_A2048SMPUsuario, P010P2_A2047SMPEmpresa, P010P2_A2052SMPValor, P010P2_n2052SMPValor
            }
            , new Object[] {
            }
            , new Object[] {
            }
         }
         );
         /* GeneXus formulas. */
         Gx_err = 0;
      }

      /// <summary>
      /// Set to 1 once cursor 0 has returned a row.
      /// </summary>
      private short AV17GXLvl1 ;
      private int AV9SMPIndice ;
      private int A2051SMPIndice ;
      private int GX_INS287 ;
      private string AV13modo ;
      private string AV8SMPEmpresa ;
      private string AV12SMPUsuario ;
      private string AV11SMPTabla ;
      private string AV10SMPParametro ;
      private string AV14string ;
      private string scmdbuf ;
      private string A2050SMPParamet ;
      private string A2049SMPTabla ;
      private string A2048SMPUsuario ;
      private string A2047SMPEmpresa ;
      private string A2052SMPValor ;
      private string Gx_emsg ;
      /// <summary>
      /// Null flag for A2052SMPValor, passed just before the value in cursors 1 and 2.
      /// </summary>
      private bool n2052SMPValor ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private string aP6_string ;
      private IDataStoreProvider pr_tellavio_master ;
      private int[] P010P2_A2051SMPIndice ;
      private string[] P010P2_A2050SMPParamet ;
      private string[] P010P2_A2049SMPTabla ;
      private string[] P010P2_A2048SMPUsuario ;
      private string[] P010P2_A2047SMPEmpresa ;
      private string[] P010P2_A2052SMPValor ;
      private bool[] P010P2_n2052SMPValor ;
      private IDataStoreProvider pr_default ;
   }

}
