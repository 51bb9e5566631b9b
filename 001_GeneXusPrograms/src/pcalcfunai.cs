using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   /// <summary>
   /// Returns the next free attribute id: the lowest positive FunAId not present in FunAtrib,
   /// counting up from 1 against the ids in ascending order (empty table: 1).
   /// </summary>
   public class pcalcfunai : GXProcedure
   {
      public pcalcfunai( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pcalcfunai( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref short aP0_FunAId )
      {
         this.AV8FunAId = aP0_FunAId;
         initialize();
         executePrivate();
         aP0_FunAId=this.AV8FunAId;
      }

      void executePrivate( )
      {
         AV8FunAId = 1;
         /* Using cursor P00FA2 */
         pr_default.execute(0);
         while ( (pr_default.getStatus(0) != 101) )
         {
            A18FunAId = P00FA2_A18FunAId[0];
            if ( AV8FunAId < A18FunAId )
            {
               break;
            }
            AV8FunAId = (short)(A18FunAId+1);
            pr_default.readNext(0);
         }
         pr_default.close(0);
         cleanup();
      }

      public override void cleanup( )
      {
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      public override void initialize( )
      {
         P00FA2_A18FunAId = new short[1] ;
         pr_default = new DataStoreProvider(context, new pcalcfunai__default(),
            new Object[][] {
                new Object[] {
               P00FA2_A18FunAId
               }
            }
         );
         context.Gx_err = 0;
      }

      private short AV8FunAId ;
      private short A18FunAId ;
      private IDataStoreProvider pr_default ;
      private short[] P00FA2_A18FunAId ;
   }

   public class pcalcfunai__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
       };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00FA2;
            prmP00FA2 = new Object[] {
            } ;
            def= new CursorDef[] {
                new CursorDef("P00FA2", "SELECT [FunAId] FROM [FunAtrib] WITH (NOLOCK) ORDER BY [FunAId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00FA2,100, GxCacheFrequency.OFF ,false,false )
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                  ((short[]) buf[0])[0] = rslt.getShort(1) ;
                  return;
         }
      }

   }

}
