/*
 * Looks up one Parametr row by table, parameter and index and returns its long text value,
 * trimmed. execute copies the three keys and the current value into fields, and initialize
 * prepares the result buffers and the cursor provider. executePrivate then reads at most the first
 * matching row and writes the value back through the fourth ref argument. When no row matches,
 * that argument comes back as it was passed in, so the caller's value acts as a default.
 * pparlv__default holds the single keyed SELECT and maps its columns into the buffers.
 */
using Microsoft.VisualBasic;
using System;
using System.Threading;
using System.Windows.Forms;
using Cursor = GeneXus.Data.NTier.ADO.Cursor;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;

using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs
{
   public class pparlv : GXProcedure
   {
      public pparlv( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "TELLAVIO_SIPS"));
         dsTELLAVIO_MASTER = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "TELLAVIO_MASTER"));
         dsMaster = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "Master"));
         dsDefault = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "Default"));
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pparlv( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "TELLAVIO_SIPS"));
         dsTELLAVIO_MASTER = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "TELLAVIO_MASTER"));
         dsMaster = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "Master"));
         dsDefault = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "Default"));
      }

      /// <summary>
      /// All four arguments are ref: the three keys come back unchanged, and only the value can
      /// change.
      /// </summary>
      public void execute( ref string aP0_ParTabla ,
                           ref string aP1_ParParamet ,
                           ref short aP2_ParIndice ,
                           ref string aP3_ParValorLVarChar )
      {
         this.A202ParTabla = aP0_ParTabla;
         this.A203ParParamet = aP1_ParParamet;
         this.A204ParIndice = aP2_ParIndice;
         // Seeded from the caller's value and left alone by initialize, so it survives a lookup
         // that finds nothing.
         this.AV9ParValorLVarChar = aP3_ParValorLVarChar;
         initialize();
         executePrivate();
         aP0_ParTabla=this.A202ParTabla;
         aP1_ParParamet=this.A203ParParamet;
         aP2_ParIndice=this.A204ParIndice;
         aP3_ParValorLVarChar=this.AV9ParValorLVarChar;
      }

      /// <summary>
      /// Uses the instance field aP3_ParValorLVarChar as the ref value, so a miss returns whatever
      /// that field holds from an earlier call on the same instance (null at first).
      /// </summary>
      public string executeUdp( ref string aP0_ParTabla ,
                                ref string aP1_ParParamet ,
                                ref short aP2_ParIndice )
      {
         execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ParValorLVarChar);
         return AV9ParValorLVarChar ;
      }

      public void executeSubmit( ref string aP0_ParTabla ,
                                 ref string aP1_ParParamet ,
                                 ref short aP2_ParIndice ,
                                 ref string aP3_ParValorLVarChar )
      {
         pparlv objpparlv;
         // Gives the keys and value to a separate instance with this context's submit
         // configuration and queues its executePrivate.
         objpparlv = new pparlv();
         objpparlv.A202ParTabla = aP0_ParTabla;
         objpparlv.A203ParParamet = aP1_ParParamet;
         objpparlv.A204ParIndice = aP2_ParIndice;
         objpparlv.AV9ParValorLVarChar = aP3_ParValorLVarChar;
         objpparlv.context.SetSubmitInitialConfig(context);
         objpparlv.initialize();
         ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new WaitCallback( executePrivateCatch )),objpparlv);
         aP0_ParTabla=this.A202ParTabla;
         aP1_ParParamet=this.A203ParParamet;
         aP2_ParIndice=this.A204ParIndice;
         aP3_ParValorLVarChar=this.AV9ParValorLVarChar;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pparlv)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         /* Using cursor P012W2 */
         pr_default.execute(0, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice});
         // First-row loop: status 101 means no match, and a match is read once before the break.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A2158ParValorLV = P012W2_A2158ParValorLV[0] ;
            n2158ParValorLV = P012W2_n2158ParValorLV[0] ;
            // Surrounding spaces are removed, so a stored "  abc " is returned as "abc".
            AV9ParValorLVarChar = StringUtil.Trim( A2158ParValorLV);
            /* Exiting from a For First loop. */
            if (true) break;
         }
         pr_default.close(0);
         cleanup();
      }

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

      /// <summary>
      /// Resets the buffers and the fetched value but not the keys or AV9ParValorLVarChar, which
      /// execute set just before.
      /// </summary>
      public override void initialize( )
      {
         scmdbuf = "";
         P012W2_A202ParTabla = new string[] {""} ;
         P012W2_A203ParParamet = new string[] {""} ;
         P012W2_A204ParIndice = new short[1] ;
         P012W2_A2158ParValorLV = new string[] {""} ;
         P012W2_n2158ParValorLV = new bool[] {false} ;
         A2158ParValorLV = "";
         // Buffer order must match getResults: table, parameter, index, value, then the value's
         // null flag.
         pr_default = new DataStoreProvider(context, new pparlv__default(),
            new Object[][] {
                new Object[] {
               P012W2_A202ParTabla, P012W2_A203ParParamet, P012W2_A204ParIndice, P012W2_A2158ParValorLV, P012W2_n2158ParValorLV
               }
            }
         );
         context.Gx_err = 0;
      }

      private string scmdbuf ;
      private short A204ParIndice ;
      private string A202ParTabla ;
      private string A203ParParamet ;
      private bool n2158ParValorLV ;
      private string AV9ParValorLVarChar ;
      private string A2158ParValorLV ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private string aP0_ParTabla ;
      private string aP1_ParParamet ;
      private short aP2_ParIndice ;
      private string aP3_ParValorLVarChar ;
      private IDataStoreProvider pr_default ;
      private string[] P012W2_A202ParTabla ;
      private string[] P012W2_A203ParParamet ;
      private short[] P012W2_A204ParIndice ;
      private string[] P012W2_A2158ParValorLV ;
      private bool[] P012W2_n2158ParValorLV ;
   }

   /// <summary>
   /// Defines the one keyed SELECT on Parametr for pparlv and maps its row into pparlv's buffers.
   /// </summary>
   public class pparlv__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Static, so the definition is built on the first getCursors call and reused by every
      /// instance.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP012W2;
            prmP012W2 = new Object[] {
            new ParDef("@ParTabla",GXType.Char,10,0) ,
            new ParDef("@ParParamet",GXType.Char,10,0) ,
            new ParDef("@ParIndice",GXType.Int16,3,0)
            };
            def= new CursorDef[] {
                new CursorDef("P012W2", "SELECT [ParTabla], [ParParamet], [ParIndice], [ParValorLV] FROM [Parametr] WITH (NOLOCK) WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice ORDER BY [ParTabla], [ParParamet], [ParIndice] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP012W2,1,GxCacheFrequency.OFF,false,true )
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Each column goes into slot 0 of its buffer; wasNull(4) records whether ParValorLV
               // was null, alongside the text read from it.
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 10) ;
                  ((string[]) buf[1])[0] = rslt.getString(2, 10) ;
                  ((short[]) buf[2])[0] = rslt.getShort(3) ;
                  ((string[]) buf[3])[0] = rslt.getLongVarchar(4) ;
                  ((bool[]) buf[4])[0] = rslt.wasNull(4);
                  return;
         }
      }

      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         // Binding is left to the base helper, which uses the ParDef list of the cursor.
         base.setParameters(cursor, stmt, parms);
      }

   }

}
