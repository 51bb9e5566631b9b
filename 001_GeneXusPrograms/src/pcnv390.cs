using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   /// <summary>
   /// Upgrade step 38 -> 39: its work is pcnv390ini (the shorter bank-transfer wording of the
   /// electronic pay slip); then the level is stored under VARIOS / VERGEN.
   /// </summary>
   public class pcnv390 : GXProcedure
   {
      public pcnv390( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pcnv390( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref decimal aP0_CfVersion )
      {
         this.AV8CfVersion = aP0_CfVersion;
         initialize();
         executePrivate();
         aP0_CfVersion=this.AV8CfVersion;
      }

      void executePrivate( )
      {
         new pcnv390ini(context ).execute( ) ;
         AV8CfVersion = 39;
         GXt_char1 = "VARIOS";
         GXt_char2 = "VERGEN";
         GXt_int3 = 0;
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
         AV10CfversionPrograma = 10.09m;
         new pactversion(context ).execute( ref  AV10CfversionPrograma) ;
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
         GXt_char1 = "";
         GXt_char2 = "";
         context.Gx_err = 0;
      }

      private short GXt_int3 ;
      private decimal AV8CfVersion ;
      private decimal AV10CfversionPrograma ;
      private string GXt_char1 ;
      private string GXt_char2 ;
   }

}
