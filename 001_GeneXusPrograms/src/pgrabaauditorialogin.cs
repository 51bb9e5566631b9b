/*
 * Writes a login audit record when the "AUD_LOGIN" setting allows it. The setting is read through
 * leegenteini, and the task code for "Ingreso en Gente" comes from getcodigotareaauditoria. Both
 * are passed with the message to pauditoria. execute runs on the calling thread; executeSubmit
 * queues a fresh instance on the thread pool. No data store is opened here.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public class pgrabaauditorialogin : GXProcedure
   {
      public pgrabaauditorialogin( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      public pgrabaauditorialogin( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// The message is not returned to the caller, although it is passed by ref to pauditoria.
      /// </summary>
      public void execute( string aP0_Gx_msg )
      {
         this.Gx_msg = aP0_Gx_msg;
         initialize();
         executePrivate();
      }

      public void executeSubmit( string aP0_Gx_msg )
      {
         pgrabaauditorialogin objpgrabaauditorialogin;
         objpgrabaauditorialogin = new pgrabaauditorialogin();
         objpgrabaauditorialogin.Gx_msg = aP0_Gx_msg;
         objpgrabaauditorialogin.context.SetSubmitInitialConfig(context);
         objpgrabaauditorialogin.initialize();
         // The audit runs on a separate instance with its own context. This method returns before
         // the audit is written.
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpgrabaauditorialogin);
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pgrabaauditorialogin)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         new leegenteini(context ).execute( "AUD_LOGIN", out  AV9AuditoriaLogin, out  AV8retN) ;
         // getcodigotareaauditoria returns the code through an out argument into the temporary
         // GXt_int1, which is then copied into AV10CodigoTarea.
         GXt_int1 = AV10CodigoTarea;
         new getcodigotareaauditoria(context ).execute( "Ingreso en Gente", out  GXt_int1) ;
         AV10CodigoTarea = GXt_int1;
         // Only "S" or a blank setting turns auditing on, so a missing value counts as enabled.
         // Any other value, such as "N", skips pauditoria.
         if ( ( StringUtil.StrCmp(AV9AuditoriaLogin, "S")==0 ) || String.IsNullOrEmpty(StringUtil.RTrim( AV9AuditoriaLogin)) )
         {
            new pauditoria(context ).execute( ref  AV10CodigoTarea, ref  Gx_msg) ;
         }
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

      public override void initialize( )
      {
         // Clears the setting so that a reused instance does not keep an earlier value.
         AV9AuditoriaLogin = "";
         context.Gx_err = 0;
      }

      private short AV8retN ;
      private short AV10CodigoTarea ;
      private short GXt_int1 ;
      private string Gx_msg ;
      private string AV9AuditoriaLogin ;
   }

}
