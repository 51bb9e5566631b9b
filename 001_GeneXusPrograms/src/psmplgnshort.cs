/*
 * Reads or stores a short number kept as text in the SMPValor column of a TELLAVIO_MASTER SMParame
 * row, selected by company, user, table, parameter and index. Mode "L" loads the stored text into
 * the number. Any other mode writes the number's text into a matching row, and mode "G" also
 * inserts the row when none matches. execute, executeUdp and executeSubmit copy the arguments into
 * AV fields and call initialize to build the buffers and the provider. executePrivate then runs
 * the select, update or insert cursor from psmplgnshort__tellavio_master and finishes in cleanup,
 * which commits.
 */
using GeneXus.Data.Cursor;
using GeneXus.Utils;
using System;
using GeneXus;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Programs;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs
{
   public class psmplgnshort : GXProcedure
   {
      /// <summary>
      /// Standalone entry: creates and loads its own context, and IsMain makes cleanup close its
      /// connections.
      /// </summary>
      public psmplgnshort( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Nested entry: shares the caller's context, so cleanup leaves its connections open.
      /// </summary>
      public psmplgnshort( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// aP6_numero is both input and output. Writing modes store its incoming value, and it
      /// changes only when mode "L" finds a row.
      /// </summary>
      public void execute( string aP0_modo ,
                           string aP1_SMPEmpresa ,
                           string aP2_SMPUsuario ,
                           string aP3_SMPTabla ,
                           string aP4_SMPParametro ,
                           int aP5_SMPIndice ,
                           ref short aP6_numero )
      {
         this.AV13modo = aP0_modo;
         this.AV8SMPEmpresa = aP1_SMPEmpresa;
         this.AV12SMPUsuario = aP2_SMPUsuario;
         this.AV11SMPTabla = aP3_SMPTabla;
         this.AV10SMPParametro = aP4_SMPParametro;
         this.AV9SMPIndice = aP5_SMPIndice;
         this.AV14numero = aP6_numero;
         initialize();
         executePrivate();
         aP6_numero=this.AV14numero;
      }

      public short executeUdp( string aP0_modo ,
                               string aP1_SMPEmpresa ,
                               string aP2_SMPUsuario ,
                               string aP3_SMPTabla ,
                               string aP4_SMPParametro ,
                               int aP5_SMPIndice )
      {
         // Passes the aP6_numero field by reference, so in a writing mode the stored number is
         // that field's current value, not an argument of this call.
         execute(aP0_modo, aP1_SMPEmpresa, aP2_SMPUsuario, aP3_SMPTabla, aP4_SMPParametro, aP5_SMPIndice, ref aP6_numero);
         return AV14numero ;
      }

      /// <summary>
      /// Queues a fresh standalone instance that holds copies of all arguments on the thread pool
      /// and returns at once.
      /// </summary>
      public void executeSubmit( string aP0_modo ,
                                 string aP1_SMPEmpresa ,
                                 string aP2_SMPUsuario ,
                                 string aP3_SMPTabla ,
                                 string aP4_SMPParametro ,
                                 int aP5_SMPIndice ,
                                 ref short aP6_numero )
      {
         psmplgnshort objpsmplgnshort;
         objpsmplgnshort = new psmplgnshort();
         objpsmplgnshort.AV13modo = aP0_modo;
         objpsmplgnshort.AV8SMPEmpresa = aP1_SMPEmpresa;
         objpsmplgnshort.AV12SMPUsuario = aP2_SMPUsuario;
         objpsmplgnshort.AV11SMPTabla = aP3_SMPTabla;
         objpsmplgnshort.AV10SMPParametro = aP4_SMPParametro;
         objpsmplgnshort.AV9SMPIndice = aP5_SMPIndice;
         objpsmplgnshort.AV14numero = aP6_numero;
         objpsmplgnshort.context.SetSubmitInitialConfig(context);
         objpsmplgnshort.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objpsmplgnshort);
         aP6_numero=this.AV14numero;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((psmplgnshort)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // Row-found flag: it stays 0 only when the select returns no row, and only then can the
         // insert branch run.
         AV17GXLvl1 = 0;
         /* Using cursor P010O2 */
         pr_tellavio_master.execute(0, new Object[] {AV8SMPEmpresa, AV12SMPUsuario, AV11SMPTabla, AV10SMPParametro, AV9SMPIndice});
         // The loop body ends with a break, so only the first row returned is processed.
         while ( (pr_tellavio_master.getStatus(0) != 101) )
         {
            A2051SMPIndice = P010O2_A2051SMPIndice[0];
            A2050SMPParamet = P010O2_A2050SMPParamet[0];
            A2049SMPTabla = P010O2_A2049SMPTabla[0];
            A2048SMPUsuario = P010O2_A2048SMPUsuario[0];
            A2047SMPEmpresa = P010O2_A2047SMPEmpresa[0];
            A2052SMPValor = P010O2_A2052SMPValor[0];
            n2052SMPValor = P010O2_n2052SMPValor[0];
            AV17GXLvl1 = 1;
            // Mode "L" parses the stored text with "." as the decimal separator and casts it to
            // short. Every other mode formats AV14numero with Str at length 4 and 0 decimals, so 7
            // is written as "   7".
            if ( StringUtil.StrCmp(AV13modo, "L") == 0 )
            {
               AV14numero = (short)(NumberUtil.Val( A2052SMPValor, "."));
            }
            else
            {
               A2052SMPValor = StringUtil.Str( (decimal)(AV14numero), 4, 0);
               n2052SMPValor = false;
            }
            /* Using cursor P010O3 */
            pr_tellavio_master.execute(1, new Object[] {n2052SMPValor, A2052SMPValor, A2047SMPEmpresa, A2048SMPUsuario, A2049SMPTabla, A2050SMPParamet, A2051SMPIndice});
            pr_tellavio_master.close(1);
            // Flags SMPARAME as changed in the data store's smart cache after each write.
            dsTELLAVIO_MASTER.SmartCacheProvider.SetUpdated("SMPARAME") ;
            /* Exit For each command. Update data (if necessary), close cursors & exit. */
            if (true) break;
         }
         pr_tellavio_master.close(0);
         // When no row matched, only mode "G" creates one from the key arguments and the number's
         // text. Mode "L" and the other modes leave the table and AV14numero untouched.
         if ( AV17GXLvl1 == 0 )
         {
            if ( StringUtil.StrCmp(AV13modo, "G") == 0 )
            {
               A2047SMPEmpresa = AV8SMPEmpresa;
               A2048SMPUsuario = AV12SMPUsuario;
               A2049SMPTabla = AV11SMPTabla;
               A2050SMPParamet = AV10SMPParametro;
               A2051SMPIndice = AV9SMPIndice;
               A2052SMPValor = StringUtil.Str( (decimal)(AV14numero), 4, 0);
               n2052SMPValor = false;
               /* Using cursor P010O4 */
               pr_tellavio_master.execute(2, new Object[] {A2047SMPEmpresa, A2048SMPUsuario, A2049SMPTabla, A2050SMPParamet, A2051SMPIndice, n2052SMPValor, A2052SMPValor});
               pr_tellavio_master.close(2);
               dsTELLAVIO_MASTER.SmartCacheProvider.SetUpdated("SMPARAME") ;
               // Status 1 from the insert cursor sets Gx_err to 1 with the GXM_noupdate message;
               // any other status clears the error state.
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
         // Commits the data store work, which ends the UPDLOCK taken by the select, before cursors
         // and, for a standalone run, connections are closed.
         context.CommitDataStores("psmplgnshort",pr_default);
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
         P010O2_A2051SMPIndice = new int[1] ;
         P010O2_A2050SMPParamet = new string[] {""} ;
         P010O2_A2049SMPTabla = new string[] {""} ;
         P010O2_A2048SMPUsuario = new string[] {""} ;
         P010O2_A2047SMPEmpresa = new string[] {""} ;
         P010O2_A2052SMPValor = new string[] {""} ;
         P010O2_n2052SMPValor = new bool[] {false} ;
         A2050SMPParamet = "";
         A2049SMPTabla = "";
         A2048SMPUsuario = "";
         A2047SMPEmpresa = "";
         A2052SMPValor = "";
         Gx_emsg = "";
         // Only cursor 0 returns rows, so only its buffer list is filled, and the update and
         // insert cursors get empty lists. The buffer order must match getResults.
         pr_tellavio_master = new DataStoreProvider(context, new psmplgnshort__tellavio_master(),
            new Object[][] {
                new Object[] {
                P010O2_A2051SMPIndice, P010O2_A2050SMPParamet, P010O2_A2049SMPTabla, P010O2_A2048SMPUsuario, P010O2_A2047SMPEmpresa, P010O2_A2052SMPValor, P010O2_n2052SMPValor
                }
                , new Object[] {
                }
                , new Object[] {
                }
            }
         );
         context.Gx_err = 0;
      }

      private String scmdbuf ;
      private int A2051SMPIndice ;
      private int GX_INS287 ;
      private short AV14numero ;
      /// <summary>
      /// Set to 1 once the select has produced a row.
      /// </summary>
      private short AV17GXLvl1 ;
      private int AV9SMPIndice ;
      private String AV13modo ;
      private String AV8SMPEmpresa ;
      private String AV12SMPUsuario ;
      private String AV11SMPTabla ;
      private String AV10SMPParametro ;
      private String A2050SMPParamet ;
      private String A2049SMPTabla ;
      private String A2048SMPUsuario ;
      private String A2047SMPEmpresa ;
      private String A2052SMPValor ;
      private String Gx_emsg ;
      private bool n2052SMPValor ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private short aP6_numero ;
      private IDataStoreProvider pr_tellavio_master ;
      private int[] P010O2_A2051SMPIndice ;
      private String[] P010O2_A2050SMPParamet ;
      private String[] P010O2_A2049SMPTabla ;
      private String[] P010O2_A2048SMPUsuario ;
      private String[] P010O2_A2047SMPEmpresa ;
      private String[] P010O2_A2052SMPValor ;
      private bool[] P010O2_n2052SMPValor ;
      private IDataStoreProvider pr_default ;
   }

   /// <summary>
   /// Supplies the three TELLAVIO_MASTER cursors at indexes 0 (select), 1 (update) and 2 (insert);
   /// executePrivate refers to them by these indexes.
   /// </summary>
   public class psmplgnshort__tellavio_master : DataStoreHelperBase, IDataStoreHelper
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

   private static CursorDef[] def;
   /// <summary>
   /// Builds the static def array only on first use, and every later instance reuses it.
   /// </summary>
   private void cursorDefinitions( )
   {
      if ( def == null )
      {
         Object[] prmP010O2;
         // Parameter lists give names, types and sizes in the same order as the value arrays in
         // executePrivate. Key text columns take up to 30 characters and SMPValor up to 500.
         prmP010O2 = new Object[] {
         new ParDef("@AV8SMPEmpresa",GXType.NVarChar,30,0) ,
         new ParDef("@AV12SMPUsuario",GXType.NVarChar,30,0) ,
         new ParDef("@AV11SMPTabla",GXType.NVarChar,30,0) ,
         new ParDef("@AV10SMPParametro",GXType.NVarChar,30,0) ,
         new ParDef("@AV9SMPIndice",GXType.Int32,9,0)
         } ;
         Object[] prmP010O3;
         prmP010O3 = new Object[] {
         new ParDef("@SMPValor",GXType.NVarChar,500,0){Nullable=true} ,
         new ParDef("@SMPEmpresa",GXType.NVarChar,30,0) ,
         new ParDef("@SMPUsuario",GXType.NVarChar,30,0) ,
         new ParDef("@SMPTabla",GXType.NVarChar,30,0) ,
         new ParDef("@SMPParamet",GXType.NVarChar,30,0) ,
         new ParDef("@SMPIndice",GXType.Int32,9,0)
         } ;
         Object[] prmP010O4;
         prmP010O4 = new Object[] {
         new ParDef("@SMPEmpresa",GXType.NVarChar,30,0) ,
         new ParDef("@SMPUsuario",GXType.NVarChar,30,0) ,
         new ParDef("@SMPTabla",GXType.NVarChar,30,0) ,
         new ParDef("@SMPParamet",GXType.NVarChar,30,0) ,
         new ParDef("@SMPIndice",GXType.Int32,9,0) ,
         new ParDef("@SMPValor",GXType.NVarChar,500,0){Nullable=true}
         } ;
         // The insert also fills SMPBinario with CONVERT(varbinary(1), ''), because the procedure
         // passes no value for that column.
         def= new CursorDef[] {
             new CursorDef("P010O2", "SELECT [SMPIndice], [SMPParamet], [SMPTabla], [SMPUsuario], [SMPEmpresa], [SMPValor] FROM [TELLAVIO_MASTER]..[SMParame] WITH (UPDLOCK) WHERE [SMPEmpresa] = @AV8SMPEmpresa and [SMPUsuario] = @AV12SMPUsuario and [SMPTabla] = @AV11SMPTabla and [SMPParamet] = @AV10SMPParametro and [SMPIndice] = @AV9SMPIndice ORDER BY [SMPEmpresa], [SMPUsuario], [SMPTabla], [SMPParamet], [SMPIndice] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this, prmP010O2,1, GxCacheFrequency.OFF ,true,true )
            ,new CursorDef("P010O3", "UPDATE [TELLAVIO_MASTER]..[SMParame] SET [SMPValor]=@SMPValor  WHERE [SMPEmpresa] = @SMPEmpresa AND [SMPUsuario] = @SMPUsuario AND [SMPTabla] = @SMPTabla AND [SMPParamet] = @SMPParamet AND [SMPIndice] = @SMPIndice", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, prmP010O3)
            ,new CursorDef("P010O4", "INSERT INTO [TELLAVIO_MASTER]..[SMParame]([SMPEmpresa], [SMPUsuario], [SMPTabla], [SMPParamet], [SMPIndice], [SMPValor], [SMPBinario]) VALUES(@SMPEmpresa, @SMPUsuario, @SMPTabla, @SMPParamet, @SMPIndice, @SMPValor, CONVERT(varbinary(1), ''))", GxErrorMask.GX_NOMASK, prmP010O4)
         };
      }
   }

   public void getResults( int cursor ,
                           IFieldGetter rslt ,
                           Object[] buf )
   {
      switch ( cursor )
      {
            // Reads the six columns in select order. The SMPValor text goes to buffer 5 and its
            // SQL null state to buffer 6, which executePrivate copies into n2052SMPValor.
            case 0 :
               ((int[]) buf[0])[0] = rslt.getInt(1);
               ((String[]) buf[1])[0] = rslt.getString(2, 30);
               ((String[]) buf[2])[0] = rslt.getString(3, 30);
               ((String[]) buf[3])[0] = rslt.getString(4, 30);
               ((String[]) buf[4])[0] = rslt.getString(5, 30);
               ((String[]) buf[5])[0] = rslt.getString(6, 500);
               ((bool[]) buf[6])[0] = rslt.wasNull(6);
               break;
      }
   }

   /// <summary>
   /// Names the data store these cursors run against.
   /// </summary>
   public override String getDataStoreName( )
   {
      return "TELLAVIO_MASTER";
   }

}

}
