using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   /// <summary>
   /// First web upgrade step: reports from before the web version have no category, so their
   /// InfCarId is set to 0 ("none"; pcnvw005 later files them under "Varios"), then web version 1
   /// is recorded under VARIOS / VERGENWEB.
   /// </summary>
   public class pcnvw001 : GXProcedure
   {
      public pcnvw001( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      public pcnvw001( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( ref decimal aP0_VersionWEB )
      {
         this.AV8VersionWEB = aP0_VersionWEB;
         initialize();
         executePrivate();
         aP0_VersionWEB=this.AV8VersionWEB;
      }

      void executePrivate( )
      {
         /* Using cursor P00W12 */
         pr_default.execute(0);
         pr_default.close(0);
         dsDefault.SmartCacheProvider.SetUpdated("Informe") ;
         AV8VersionWEB = 1m;
         GXt_char1 = "VARIOS";
         GXt_char2 = "VERGENWEB";
         GXt_int3 = 0;
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8VersionWEB) ;
         cleanup();
      }

      public override void cleanup( )
      {
         context.CommitDataStores("pcnvw001",pr_default);
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      public override void initialize( )
      {
         GXt_char1 = "";
         GXt_char2 = "";
         pr_default = new DataStoreProvider(context, new pcnvw001__default(),
            new Object[][] {
                new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      private short GXt_int3 ;
      private decimal AV8VersionWEB ;
      private string GXt_char1 ;
      private string GXt_char2 ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
   }

   public class pcnvw001__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new UpdateCursor(def[0])
       };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00W12;
            prmP00W12 = new Object[] {
            } ;
            def= new CursorDef[] {
                new CursorDef("P00W12", "UPDATE [Informe] SET [InfCarId]=0  WHERE [InfCarId] IS NULL", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00W12)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
      }

   }

}
