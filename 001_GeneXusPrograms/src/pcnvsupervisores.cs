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
   /// CNVSEUDO step 4 of psdocnv (with pcnvatrcod): every supervisor with supervised values
   /// (Supervi1: supervisor, attribute, value) gets its supervisor/attribute row in Supervi,
   /// the pair lgsupervi keeps together.
   /// </summary>
   public class pcnvsupervisores : GXProcedure
   {
      public pcnvsupervisores( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pcnvsupervisores( IGxContext context )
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
         AV8SupFunIdAnt = 0;
         AV9SupFunAIdAnt = 0;
         /* Using cursor P00SV2 */
         pr_default.execute(0);
         while ( (pr_default.getStatus(0) != 101) )
         {
            A1835SupFunId = P00SV2_A1835SupFunId[0];
            A1836SupFunAId = P00SV2_A1836SupFunAId[0];
            // Rows come ordered by supervisor and attribute, so each pair is handled once.
            if ( ( A1835SupFunId != AV8SupFunIdAnt ) || ( A1836SupFunAId != AV9SupFunAIdAnt ) )
            {
               AV8SupFunIdAnt = A1835SupFunId;
               AV9SupFunAIdAnt = A1836SupFunAId;
               AV10Existe = false;
               /* Using cursor P00SV3 */
               pr_default.execute(1, new Object[] {A1835SupFunId, A1836SupFunAId});
               while ( (pr_default.getStatus(1) != 101) )
               {
                  AV10Existe = true;
                  break;
               }
               pr_default.close(1);
               if ( ! AV10Existe )
               {
                  /* Using cursor P00SV4 */
                  pr_default.execute(2, new Object[] {A1835SupFunId, A1836SupFunAId});
                  pr_default.close(2);
                  dsDefault.SmartCacheProvider.SetUpdated("Supervi") ;
                  if ( (pr_default.getStatus(2) == 1) )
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
            pr_default.readNext(0);
         }
         pr_default.close(0);
         cleanup();
      }

      public override void cleanup( )
      {
         context.CommitDataStores("pcnvsupervisores",pr_default);
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      public override void initialize( )
      {
         Gx_emsg = "";
         P00SV2_A1835SupFunId = new int[1] ;
         P00SV2_A1836SupFunAId = new short[1] ;
         P00SV3_A1835SupFunId = new int[1] ;
         P00SV3_A1836SupFunAId = new short[1] ;
         pr_default = new DataStoreProvider(context, new pcnvsupervisores__default(),
            new Object[][] {
                new Object[] {
               P00SV2_A1835SupFunId, P00SV2_A1836SupFunAId
               }
               , new Object[] {
               P00SV3_A1835SupFunId, P00SV3_A1836SupFunAId
               }
               , new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      private short A1836SupFunAId ;
      private short AV9SupFunAIdAnt ;
      private int A1835SupFunId ;
      private int AV8SupFunIdAnt ;
      private bool AV10Existe ;
      private string Gx_emsg ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private int[] P00SV2_A1835SupFunId ;
      private short[] P00SV2_A1836SupFunAId ;
      private int[] P00SV3_A1835SupFunId ;
      private short[] P00SV3_A1836SupFunAId ;
   }

   public class pcnvsupervisores__default : DataStoreHelperBase, IDataStoreHelper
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
            Object[] prmP00SV2;
            prmP00SV2 = new Object[] {
            } ;
            Object[] prmP00SV3;
            prmP00SV3 = new Object[] {
            new ParDef("@SupFunId",GXType.Int32,9,0) ,
            new ParDef("@SupFunAId",GXType.Int16,4,0)
            } ;
            Object[] prmP00SV4;
            prmP00SV4 = new Object[] {
            new ParDef("@SupFunId",GXType.Int32,9,0) ,
            new ParDef("@SupFunAId",GXType.Int16,4,0)
            } ;
            def= new CursorDef[] {
                new CursorDef("P00SV2", "SELECT [SupFunId], [SupFunAId] FROM [Supervi1] WITH (NOLOCK) ORDER BY [SupFunId], [SupFunAId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00SV2,100, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00SV3", "SELECT [SupFunId], [SupFunAId] FROM [Supervi] WITH (NOLOCK) WHERE [SupFunId] = @SupFunId and [SupFunAId] = @SupFunAId ORDER BY [SupFunId], [SupFunAId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00SV3,1, GxCacheFrequency.OFF ,false,true )
               ,new CursorDef("P00SV4", "INSERT INTO [Supervi]([SupFunId], [SupFunAId]) VALUES(@SupFunId, @SupFunAId)", GxErrorMask.GX_NOMASK,prmP00SV4)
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
                  ((int[]) buf[0])[0] = rslt.getInt(1) ;
                  ((short[]) buf[1])[0] = rslt.getShort(2) ;
                  return;
         }
      }

   }

}
