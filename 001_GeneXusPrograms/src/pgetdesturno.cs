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
   /// Returns the description of the working-hours group (GruposHo) GHId; empty when the
   /// group does not exist.
   /// </summary>
   public class pgetdesturno : GXProcedure
   {
      public pgetdesturno( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pgetdesturno( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref string aP0_GHId ,
                           ref string aP1_descripcion )
      {
         this.AV8GHId = aP0_GHId;
         this.AV9descripcion = aP1_descripcion;
         initialize();
         executePrivate();
         aP0_GHId=this.AV8GHId;
         aP1_descripcion=this.AV9descripcion;
      }

      void executePrivate( )
      {
         AV9descripcion = "";
         /* Using cursor P00GD2 */
         pr_default.execute(0, new Object[] {AV8GHId});
         while ( (pr_default.getStatus(0) != 101) )
         {
            A62GHId = P00GD2_A62GHId[0];
            A63GHDesc = P00GD2_A63GHDesc[0];
            AV9descripcion = StringUtil.Trim( A63GHDesc);
            break;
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
         A62GHId = "";
         A63GHDesc = "";
         P00GD2_A62GHId = new string[] {""} ;
         P00GD2_A63GHDesc = new string[] {""} ;
         pr_default = new DataStoreProvider(context, new pgetdesturno__default(),
            new Object[][] {
                new Object[] {
               P00GD2_A62GHId, P00GD2_A63GHDesc
               }
            }
         );
         context.Gx_err = 0;
      }

      private string AV8GHId ;
      private string AV9descripcion ;
      private string A62GHId ;
      private string A63GHDesc ;
      private IDataStoreProvider pr_default ;
      private string[] P00GD2_A62GHId ;
      private string[] P00GD2_A63GHDesc ;
   }

   public class pgetdesturno__default : DataStoreHelperBase, IDataStoreHelper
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
            Object[] prmP00GD2;
            prmP00GD2 = new Object[] {
            new ParDef("@AV8GHId",GXType.NChar,10,0)
            } ;
            def= new CursorDef[] {
                new CursorDef("P00GD2", "SELECT [GHId], [GHDesc] FROM [GruposHo] WITH (NOLOCK) WHERE [GHId] = @AV8GHId ORDER BY [GHId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00GD2,1, GxCacheFrequency.OFF ,false,true )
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
                  ((string[]) buf[0])[0] = rslt.getString(1, 10) ;
                  ((string[]) buf[1])[0] = rslt.getString(2, 50) ;
                  return;
         }
      }

   }

}
