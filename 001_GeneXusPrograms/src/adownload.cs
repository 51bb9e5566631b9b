/*
               File: ADownload
        Description: Hands a file to the HTTP response as a download
*/
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Http.Server;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Called by name from download: sends the file arch as an attachment named NomArch, of content
   /// type tipo, through the HTTP response of the context.
   /// </summary>
   public class adownload : GXProcedure
   {
      public adownload( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      public adownload( IGxContext context )
      {
         this.context = context;
         IsMain = false ;
      }

      public void execute( ref string aP0_NomArch ,
                           string aP1_tipo ,
                           string aP2_arch )
      {
         this.AV8NomArch = aP0_NomArch;
         this.AV9tipo = aP1_tipo;
         this.AV10arch = aP2_arch;
         initialize();
         executePrivate();
         aP0_NomArch=this.AV8NomArch;
      }

      void executePrivate( )
      {
         AV11HttpResponse.AddHeader("Content-Type", StringUtil.Trim( AV9tipo));
         AV11HttpResponse.AddHeader("Content-Disposition", "attachment;filename="+StringUtil.Trim( AV8NomArch));
         AV11HttpResponse.AddFile(StringUtil.Trim( AV10arch));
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
         AV11HttpResponse = new GxHttpResponse( context);
         context.Gx_err = 0;
      }

      private string AV8NomArch ;
      private string AV9tipo ;
      private string AV10arch ;
      private GxHttpResponse AV11HttpResponse ;
   }

}
