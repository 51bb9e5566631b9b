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
   /// CNVSEUDO step 4 of psdocnv (with pcnvsupervisores): attributes whose "has codes" flag
   /// (FunAtrib.FunACod) is still empty get "S" when codes are defined for them in FunAtrCo and
   /// "N" otherwise; pactualizoetiquetas makes a description field for the "S" ones.
   /// </summary>
   public class pcnvatrcod : GXProcedure
   {
      public pcnvatrcod( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pcnvatrcod( IGxContext context )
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
         /* Using cursor P00AC2 */
         pr_default.execute(0);
         while ( (pr_default.getStatus(0) != 101) )
         {
            A18FunAId = P00AC2_A18FunAId[0];
            A1839FunACod = "N";
            /* Using cursor P00AC3 */
            pr_default.execute(1, new Object[] {A18FunAId});
            while ( (pr_default.getStatus(1) != 101) )
            {
               A1839FunACod = "S";
               break;
            }
            pr_default.close(1);
            /* Using cursor P00AC4 */
            pr_default.execute(2, new Object[] {A1839FunACod, A18FunAId});
            pr_default.close(2);
            dsDefault.SmartCacheProvider.SetUpdated("FunAtrib") ;
            pr_default.readNext(0);
         }
         pr_default.close(0);
         cleanup();
      }

      public override void cleanup( )
      {
         context.CommitDataStores("pcnvatrcod",pr_default);
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      public override void initialize( )
      {
         A1839FunACod = "";
         P00AC2_A18FunAId = new short[1] ;
         P00AC3_A18FunAId = new short[1] ;
         pr_default = new DataStoreProvider(context, new pcnvatrcod__default(),
            new Object[][] {
                new Object[] {
               P00AC2_A18FunAId
               }
               , new Object[] {
               P00AC3_A18FunAId
               }
               , new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      private short A18FunAId ;
      private string A1839FunACod ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private short[] P00AC2_A18FunAId ;
      private short[] P00AC3_A18FunAId ;
   }

   public class pcnvatrcod__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new UpdateCursor(def[2])
       };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00AC2;
            prmP00AC2 = new Object[] {
            } ;
            Object[] prmP00AC3;
            prmP00AC3 = new Object[] {
            new ParDef("@FunAId",GXType.Int16,4,0)
            } ;
            Object[] prmP00AC4;
            prmP00AC4 = new Object[] {
            new ParDef("@FunACod",GXType.Char,1,0) ,
            new ParDef("@FunAId",GXType.Int16,4,0)
            } ;
            def= new CursorDef[] {
                new CursorDef("P00AC2", "SELECT [FunAId] FROM [FunAtrib] WITH (UPDLOCK) WHERE ([FunACod] = '') OR ([FunACod] IS NULL) ORDER BY [FunAId] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00AC2,100, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00AC3", "SELECT TOP 1 [FunAId] FROM [FunAtrCo] WITH (NOLOCK) WHERE [FunAId] = @FunAId ORDER BY [FunAId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00AC3,1, GxCacheFrequency.OFF ,false,true )
               ,new CursorDef("P00AC4", "UPDATE [FunAtrib] SET [FunACod]=@FunACod  WHERE [FunAId] = @FunAId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00AC4)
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
               case 1 :
                  ((short[]) buf[0])[0] = rslt.getShort(1) ;
                  return;
         }
      }

   }

}
