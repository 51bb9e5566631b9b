using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   /// <summary>
   /// Companion of pcnv370: fills the new CargosFu.HorIdPTU of every position with the
   /// employee's working hours (Funciona.HorTraId); an employee without hours gives 0.
   /// </summary>
   public class pcnv370ini : GXProcedure
   {
      public pcnv370ini( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pcnv370ini( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( )
      {
         initialize();
         executePrivate();
      }

      void executePrivate( )
      {
         /* Using cursor P00NI2 */
         pr_default.execute(0);
         while ( (pr_default.getStatus(0) != 101) )
         {
            A36FunId = P00NI2_A36FunId[0];
            A48HorTraId = P00NI2_A48HorTraId[0];
            n48HorTraId = P00NI2_n48HorTraId[0];
            A1064HorIdPTU = P00NI2_A1064HorIdPTU[0];
            A99FunAL = P00NI2_A99FunAL[0];
            A1064HorIdPTU = (short)(n48HorTraId ? 0 : A48HorTraId);
            /* Using cursor P00NI3 */
            pr_default.execute(1, new Object[] {A1064HorIdPTU, A36FunId, A99FunAL});
            pr_default.close(1);
            dsDefault.SmartCacheProvider.SetUpdated("CargosFu") ;
            pr_default.readNext(0);
         }
         pr_default.close(0);
         cleanup();
      }

      public override void cleanup( )
      {
         context.CommitDataStores("pcnv370ini",pr_default);
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      public override void initialize( )
      {
         P00NI2_A36FunId = new int[1] ;
         P00NI2_A48HorTraId = new short[1] ;
         P00NI2_n48HorTraId = new bool[] {false} ;
         P00NI2_A1064HorIdPTU = new short[1] ;
         P00NI2_A99FunAL = new short[1] ;
         pr_default = new DataStoreProvider(context, new pcnv370ini__default(),
            new Object[][] {
                new Object[] {
               P00NI2_A36FunId, P00NI2_A48HorTraId, P00NI2_n48HorTraId, P00NI2_A1064HorIdPTU, P00NI2_A99FunAL
               }
               , new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      private short A48HorTraId ;
      private short A1064HorIdPTU ;
      private short A99FunAL ;
      private int A36FunId ;
      private bool n48HorTraId ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private int[] P00NI2_A36FunId ;
      private short[] P00NI2_A48HorTraId ;
      private bool[] P00NI2_n48HorTraId ;
      private short[] P00NI2_A1064HorIdPTU ;
      private short[] P00NI2_A99FunAL ;
   }

}
