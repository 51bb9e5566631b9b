/*
 * Sets a numeric value in the Parametr table, keyed by table, parameter and index. It first runs
 * an UPDATE and falls back to an INSERT when the UPDATE reports status 101. ppargnd__default holds
 * the SQL and parameter definitions behind the pr_default provider, and cleanup commits the work.
 * For example, with "VARIOS", "VERGEN", 0 and 44: if a row matches, its ParValorNu becomes 44.
 * Otherwise a new row is inserted with 44 and fixed values in the other columns. execute runs on
 * the calling thread; executeSubmit queues a fresh instance.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Programs;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public class ppargnd : GXProcedure
   {
      public ppargnd( )
      {
         // A self-created context sets IsMain, so cleanup closes the connections after committing.
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      public ppargnd( IGxContext context )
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
                           ref decimal aP3_ParValNum )
      {
         // All four arguments are ref, but none of them is modified, so the caller gets back the
         // values it passed in.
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

      public decimal executeUdp( ref string aP0_ParTabla ,
                                 ref string aP1_ParParamet ,
                                 ref short aP2_ParIndice )
      {
         // The value written is the aP3_ParValNum field, and the method returns AV8ParValNum after
         // execute.
         execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ParValNum);
         return AV8ParValNum ;
      }

      public void executeSubmit( ref string aP0_ParTabla ,
                                 ref string aP1_ParParamet ,
                                 ref short aP2_ParIndice ,
                                 ref decimal aP3_ParValNum )
      {
         ppargnd objppargnd;
         objppargnd = new ppargnd();
         objppargnd.A202ParTabla = aP0_ParTabla;
         objppargnd.A203ParParamet = aP1_ParParamet;
         objppargnd.A204ParIndice = aP2_ParIndice;
         objppargnd.AV8ParValNum = aP3_ParValNum;
         objppargnd.context.SetSubmitInitialConfig(context);
         objppargnd.initialize();
         // The write happens later on a separate instance that commits its own work. The ref
         // values copied back are this instance's fields.
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objppargnd);
         aP0_ParTabla=this.A202ParTabla;
         aP1_ParParamet=this.A203ParParamet;
         aP2_ParIndice=this.A204ParIndice;
         aP3_ParValNum=this.AV8ParValNum;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((ppargnd)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Worker-thread failures are logged under "Design" and rethrown.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // AV11GXLvl3 records whether the UPDATE took effect: 0 means not yet, 1 means updated.
         AV11GXLvl3 = 0;
         /* Using cursor P000E2 */
         pr_default.execute(0, new Object[] {AV8ParValNum, A202ParTabla, A203ParParamet, A204ParIndice});
         // Any status other than 101 counts as updated. Only 101 leads to the INSERT below.
         if ( (pr_default.getStatus(0) != 101) )
         {
            AV11GXLvl3 = 1;
         }
         pr_default.close(0);
         // The Parametr cache entry is marked as changed after the UPDATE whether or not a row
         // matched.
         dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
         if ( AV11GXLvl3 == 0 )
         {
            // The INSERT reads its value from A452ParValorNu, so the input is copied there first.
            // Its parameters follow prmP000E3's order: table, parameter, index, value.
            A452ParValorNu = AV8ParValNum;
            /* Using cursor P000E3 */
            pr_default.execute(1, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice, A452ParValorNu});
            pr_default.close(1);
            dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
            // A status of 1 from the INSERT sets Gx_err to 1 with the "GXM_noupdate" message. Any
            // other status resets both, so Gx_err reflects only this step.
            if ( (pr_default.getStatus(1) == 1) )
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
         cleanup();
      }

      public override void cleanup( )
      {
         // Commits before connections are closed. This runs even when the caller's context is
         // shared, so the write is committed on every run.
         context.CommitDataStores( "ppargnd",pr_default);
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
         Gx_emsg = "";
         // The provider is built with one empty result buffer per cursor. Both cursors only write,
         // so no buffer is ever filled.
         pr_default = new DataStoreProvider(context, new ppargnd__default(),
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
      private short AV11GXLvl3 ;
      private int GX_INS135 ;
      private decimal AV8ParValNum ;
      private decimal A452ParValorNu ;
      private string A202ParTabla ;
      private string A203ParParamet ;
      private string Gx_emsg ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private string aP0_ParTabla ;
      private string aP1_ParParamet ;
      private short aP2_ParIndice ;
      private decimal aP3_ParValNum ;
      private IDataStoreProvider pr_default ;
   }

   /// <summary>
   /// Supplies pr_default with its two write cursors. Index 0 is the UPDATE and index 1 is the
   /// INSERT; these indexes are what executePrivate passes to execute, getStatus and close.
   /// </summary>
   public class ppargnd__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         // The definitions are built on the first call and then kept in the static def array,
         // which all instances share.
         cursorDefinitions();
         return new Cursor[] {
          new UpdateCursor(def[0])
         ,new UpdateCursor(def[1])
       };
     }

     /// <summary>
     /// Shared by every ppargnd__default instance and filled only once, while it is still null.
     /// </summary>
     private static CursorDef[] def;
     private void cursorDefinitions( )
     {
        if ( def == null )
        {
           Object[] prmP000E2;
           prmP000E2 = new Object[] {
           new ParDef("@ParValorNu",GXType.Decimal,18,5) ,
           new ParDef("@ParTabla",GXType.Char,10,0) ,
           new ParDef("@ParParamet",GXType.Char,10,0) ,
           new ParDef("@ParIndice",GXType.Int16,3,0)
           } ;
           Object[] prmP000E3;
           prmP000E3 = new Object[] {
           new ParDef("@ParTabla",GXType.Char,10,0) ,
           new ParDef("@ParParamet",GXType.Char,10,0) ,
           new ParDef("@ParIndice",GXType.Int16,3,0) ,
           new ParDef("@ParValorNu",GXType.Decimal,18,5)
           } ;
           def= new CursorDef[] {
               new CursorDef("P000E2", "UPDATE [Parametr] SET [ParValorNu]=@ParValorNu  WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP000E2)
              ,new CursorDef("P000E3", "INSERT INTO [Parametr]([ParTabla], [ParParamet], [ParIndice], [ParValorNu], [ParValorCa], [ParValorFe], [ParBinario], [ParValorLV]) VALUES(@ParTabla, @ParParamet, @ParIndice, @ParValorNu, '', convert( DATETIME, '17530101', 112 ), CONVERT(varbinary(1), ''), '')", GxErrorMask.GX_NOMASK,prmP000E3)
           };
        }
     }

     /// <summary>
     /// Left empty because neither cursor returns rows.
     /// </summary>
     public void getResults( int cursor ,
                             IFieldGetter rslt ,
                             Object[] buf )
     {
     }

     void IDataStoreHelper.setParameters( int a , IFieldSetter b , Object[] c )
     {
        // Parameter binding is delegated to the base class, which uses the ParDef arrays defined
        // above.
        base.setParameters(a, b, c);
     }

  }

}
