/*
 * Sets the numeric value of one Parametr row, keyed by table name, parameter name and index, and
 * inserts the row when it does not exist. ppargns__default declares the UPDATE and the INSERT and
 * the order in which their parameters bind. ppargns.initialize wraps that helper in a
 * DataStoreProvider, and executePrivate runs the UPDATE first and the INSERT only when the UPDATE
 * reports no row. cleanup commits through the provider, so the writes are committed only if
 * executePrivate reaches it. The four ref arguments are copied back as they came in.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;

namespace GeneXus.Programs {
   using System;
	public class ppargns__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Static, so the cursor definitions are built once and shared by every instance of the
      /// helper.
      /// </summary>
      private static CursorDef[] def;

      /// <summary>
      /// The array position of each cursor is the number ppargns passes to pr_default.execute: 0 is
      /// the UPDATE and 1 is the INSERT.
      /// </summary>
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new ICursor[]{
          new UpdateCursor(def[0])
         ,new UpdateCursor(def[1])
       };
    }

    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP000D2;
          // Parameters bind in the order listed, which follows the UPDATE text: first the new
          // value, then the three key columns. ParValorNu holds up to 18 digits with 5 decimals.
          prmP000D2 = new Object[] {
          new ParDef("@ParValorNu",GXType.Number,18,5) ,
          new ParDef("@ParTabla",GXType.NChar,10,0) ,
          new ParDef("@ParParamet",GXType.NChar,10,0) ,
          new ParDef("@ParIndice",GXType.Int16,3,0)
          };
          Object[] prmP000D3;
          // The INSERT lists the keys before the value, so the argument array for cursor 1 must
          // use that order as well.
          prmP000D3 = new Object[] {
          new ParDef("@ParTabla",GXType.NChar,10,0) ,
          new ParDef("@ParParamet",GXType.NChar,10,0) ,
          new ParDef("@ParIndice",GXType.Int16,3,0) ,
          new ParDef("@ParValorNu",GXType.Number,18,5)
          };
          // The INSERT fills the remaining Parametr columns with fixed defaults: empty strings, an
          // empty varbinary and a constant date literal.
          def= new CursorDef[] {
              new CursorDef("P000D2", "UPDATE [Parametr] SET [ParValorNu]=@ParValorNu  WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP000D2)
             ,new CursorDef("P000D3", "INSERT INTO [Parametr]([ParTabla], [ParParamet], [ParIndice], [ParValorNu], [ParValorCa], [ParValorFe], [ParBinario], [ParValorLV]) VALUES(@ParTabla, @ParParamet, @ParIndice, @ParValorNu, '', convert( DATETIME, '17530101', 112 ), CONVERT(varbinary(1), ''), '')", GxErrorMask.GX_NOMASK,prmP000D3)
          };
       }
    }

    /// <summary>
    /// Left empty because neither statement returns rows.
    /// </summary>
    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
    }

    void IDataStoreHelper.setParameters( int cursor ,
                                          IFieldSetter stmt ,
                                          Object[] buf)
    {
       base.setParameters(cursor, stmt, buf);
    }

 }

	public class ppargns : GXProcedure
   {
      public ppargns( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      public ppargns( IGxContext context )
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
         execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ParValNum);
         return AV8ParValNum ;
      }

      public void executeSubmit( ref string aP0_ParTabla ,
                                 ref string aP1_ParParamet ,
                                 ref short aP2_ParIndice ,
                                 ref decimal aP3_ParValNum )
      {
         ppargns objppargns;
         objppargns = new ppargns();
         objppargns.A202ParTabla = aP0_ParTabla;
         objppargns.A203ParParamet = aP1_ParParamet;
         objppargns.A204ParIndice = aP2_ParIndice;
         objppargns.AV8ParValNum = aP3_ParValNum;
         objppargns.context.SetSubmitInitialConfig(context);
         objppargns.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objppargns);
         aP0_ParTabla=this.A202ParTabla;
         aP1_ParParamet=this.A203ParParamet;
         aP2_ParIndice=this.A204ParIndice;
         aP3_ParValNum=this.AV8ParValNum;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((ppargns)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         AV11GXLvl3 = 0;
         /* Using cursor P000D2 */
         pr_default.execute(0, new Object[] {AV8ParValNum, A202ParTabla, A203ParParamet, A204ParIndice});
         // AV11GXLvl3 records whether the UPDATE touched a row. It starts at 0 and becomes 1
         // unless the status is 101, which the code treats as no matching row. Example: a first
         // call with VARIOS, VERGEN, 0 and 53 matches nothing, so the status is 101, the flag
         // stays 0 and the row is inserted; a later call updates that row and skips the insert.
         if ( (pr_default.getStatus(0) != 101) )
         {
            AV11GXLvl3 = 1;
         }
         pr_default.close(0);
         // Parametr is marked as updated in the cache after the UPDATE, even when no row matched.
         dsDefault.SmartCacheProvider.SetUpdated("Parametr");
         if ( AV11GXLvl3 == 0 )
         {
            // The value is copied into the column field so that cursor 1 receives it in its own
            // parameter order.
            this.A452ParValorNu = AV8ParValNum;
            /*
               INSERT RECORD ON TABLE Parametr

            */
            /* Using cursor P000D3 */
            pr_default.execute(1, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice, A452ParValorNu});
            pr_default.close(1);
            dsDefault.SmartCacheProvider.SetUpdated("Parametr");
            // A status of 1 from the INSERT sets error 1 and the GXM_noupdate message; any other
            // status clears both.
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
         // The commit happens here at the end of the run and is recorded under this procedure's
         // name, so an exception thrown before cleanup leaves the writes uncommitted.
         context.CommitDataStores( "ppargns", pr_default);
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
         Gx_emsg = "" ;
         // pr_default is created here, so initialize must run before executePrivate. The two empty
         // inner arrays are the result buffers for cursors 0 and 1, which return nothing.
         pr_default = new DataStoreProvider(context, new ppargns__default(),
            new Object[][] {
                new Object[] {
               }
               , new Object[] {
               }
            }
         );
         context.Gx_err = 0 ;
      }

      private short A204ParIndice ;
      private short AV11GXLvl3 ;
      private int GX_INS135 ;
      private decimal AV8ParValNum ;
      private decimal A452ParValorNu ;
      private string A202ParTabla ;
      private string A203ParParamet ;
      private string Gx_emsg ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER ;
      private GeneXus.Data.IGxDataStore dsMaster ;
      private GeneXus.Data.IGxDataStore dsDefault ;
      private string aP0_ParTabla ;
      private string aP1_ParParamet ;
      private short aP2_ParIndice ;
      private decimal aP3_ParValNum ;
      private IDataStoreProvider pr_default ;
   }

}
