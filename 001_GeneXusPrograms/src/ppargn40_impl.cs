/*
 * Writes a numeric value into the Parametr row identified by table, parameter name and index, and
 * inserts the row when none exists. execute copies the four ref arguments into fields.
 * executePrivate runs the UPDATE cursor first and falls back to the INSERT cursor only when the
 * update reports status 101. cleanup then commits through CommitDataStores and closes connections.
 * ppargn40__default supplies both statements and their parameter layouts to the DataStoreProvider
 * built in initialize, so initialize must run before executePrivate.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.ADO;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class ppargn40 : GXProcedure
   {
      public ppargn40( )
      {
         context = new GeneXus.Application.GxContext();
         DataStoreUtil.LoadDataStores( context);
         // dsDefault is the store whose smart cache is flagged after each write to Parametr.
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public ppargn40( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( ref string aP0_ParTabla ,
                           ref string aP1_ParParamet ,
                           ref short aP2_ParIndice ,
                           ref short aP3_ParValNum )
      {
         this.A202ParTabla = aP0_ParTabla;
         this.A203ParParamet = aP1_ParParamet;
         this.A204ParIndice = aP2_ParIndice;
         this.AV8ParValNum = aP3_ParValNum;
         initialize();
         executePrivate();
         aP0_ParTabla=this.A202ParTabla;
         aP1_ParParamet=this.A203ParParamet;
         aP2_ParIndice=this.A204ParIndice;
         aP3_ParValNum=this.AV8ParValNum;
      }

      public short executeUdp( ref string aP0_ParTabla ,
                               ref string aP1_ParParamet ,
                               ref short aP2_ParIndice )
      {
         // The class field aP3_ParValNum is passed as the value to store; it is zero until an
         // earlier call writes back into it. AV8ParValNum is returned after the run.
         execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ParValNum);
         return AV8ParValNum ;
      }

      public void executeSubmit( ref string aP0_ParTabla ,
                                 ref string aP1_ParParamet ,
                                 ref short aP2_ParIndice ,
                                 ref short aP3_ParValNum )
      {
         ppargn40 objppargn40;
         objppargn40 = new ppargn40();
         objppargn40.A202ParTabla = aP0_ParTabla;
         objppargn40.A203ParParamet = aP1_ParParamet;
         objppargn40.A204ParIndice = aP2_ParIndice;
         objppargn40.AV8ParValNum = aP3_ParValNum;
         // The queued run uses a fresh instance whose context takes the caller's settings before
         // initialize builds its provider.
         objppargn40.context.SetSubmitInitialConfig(context);
         objppargn40.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), (Object)(objppargn40));
         // These write-backs happen right after queuing, so they return this instance's fields,
         // not the background run's results.
         aP0_ParTabla=this.A202ParTabla;
         aP1_ParParamet=this.A203ParParamet;
         aP2_ParIndice=this.A204ParIndice;
         aP3_ParValNum=this.AV8ParValNum;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((ppargn40)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // A failure in the thread-pool run is logged under "Design" and then rethrown.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // AV11GXLvl3 records whether the UPDATE matched a row; 0 means the INSERT path must run.
         AV11GXLvl3 = 0;
         /* Using cursor P000G2 */
         pr_default.execute(0, new Object[] {(decimal)(AV8ParValNum), A202ParTabla, A203ParParamet, A204ParIndice});
         // Status 101 means the update touched no row. Any other status counts as the row
         // existing, so no insert follows.
         if ( (pr_default.getStatus(0) != 101) )
         {
            AV11GXLvl3 = 1;
         }
         pr_default.close(0);
         // Parametr is flagged as changed in the smart cache even when nothing matched.
         dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
         if ( AV11GXLvl3 == 0 )
         {
            // The short value is widened into the decimal column variable. The insert arguments
            // follow prmP000G3: keys first, value last.
            A452ParValorNu = AV8ParValNum;
            /* Using cursor P000G3 */
            pr_default.execute(1, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice, A452ParValorNu});
            pr_default.close(1);
            dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
            // Status 1 from the insert sets Gx_err to 1 with the GXM_noupdate message; any other
            // status clears the error state.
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
         }
         cleanup();
      }

      public override void cleanup( )
      {
         // The update or insert is committed here, before connections are closed.
         context.CommitDataStores("ppargn40",pr_default);
         CloseOpenCursors();
         if (IsMain)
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
         Gx_emsg = "";
         // Each empty inner array is the result buffer for one cursor; neither the UPDATE nor the
         // INSERT returns columns.
         pr_default = new DataStoreProvider(context, new ppargn40__default(),
            new Object[][] {
                new Object[] {
               }
               , new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      private short A204ParIndice ;
      private short AV8ParValNum ;
      private short AV11GXLvl3 ;
      private int GX_INS135 ;
      private decimal A452ParValorNu ;
      private string A202ParTabla ;
      private string A203ParParamet ;
      private string Gx_emsg ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string aP0_ParTabla ;
      private string aP1_ParParamet ;
      private short aP2_ParIndice ;
      private short aP3_ParValNum ;
   }

   /// <summary>
   /// Holds the two write statements for Parametr. def is static, built on the first getCursors
   /// call and then shared by all instances.
   /// </summary>
   public class ppargn40__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new UpdateCursor(def[0])
         ,new UpdateCursor(def[1])
         };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP000G2;
            prmP000G2 = new Object[] {
            new ParDef("@ParValorNu",GXType.Decimal,18,5) ,
            new ParDef("@ParTabla",GXType.NChar,10,0) ,
            new ParDef("@ParParamet",GXType.NChar,10,0) ,
            new ParDef("@ParIndice",GXType.Int16,3,0)
            };
            Object[] prmP000G3;
            prmP000G3 = new Object[] {
            new ParDef("@ParTabla",GXType.NChar,10,0) ,
            new ParDef("@ParParamet",GXType.NChar,10,0) ,
            new ParDef("@ParIndice",GXType.Int16,3,0) ,
            new ParDef("@ParValorNu",GXType.Decimal,18,5)
            };
            // The INSERT fills the remaining columns with fixed defaults: empty text, a constant
            // datetime, an empty varbinary and empty long text. Only the key and the numeric value
            // vary between calls.
            def= new CursorDef[] {
                new CursorDef("P000G2", "UPDATE [Parametr] SET [ParValorNu]=@ParValorNu  WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP000G2)
               ,new CursorDef("P000G3", "INSERT INTO [Parametr]([ParTabla], [ParParamet], [ParIndice], [ParValorNu], [ParValorCa], [ParValorFe], [ParBinario], [ParValorLV]) VALUES(@ParTabla, @ParParamet, @ParIndice, @ParValorNu, '', convert( DATETIME, '17530101', 112 ), CONVERT(varbinary(1), ''), '')", GxErrorMask.GX_NOMASK,prmP000G3)
             };
         }
      }

      /// <summary>
      /// Neither cursor returns rows, so there is nothing to copy into buffers.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
      }

      void IDataStoreHelper.setParameters( int cursor ,
                                           IFieldSetter stmt ,
                                           Object[] parms )
      {
         // Parameter binding for both cursors is delegated to DataStoreHelperBase.
         base.setParameters(cursor, stmt, parms);
      }

   }

}
