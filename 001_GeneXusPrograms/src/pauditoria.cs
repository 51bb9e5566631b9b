/*
 * Forwards a code and a text line to paudit2commit within the same context, passing 0 and true as
 * its two other arguments, and returns the line as that procedure leaves it. Both inputs are ref
 * values that are copied back to the caller after the run.
 */
using GeneXus;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
   public class pauditoria : GXProcedure {
      public pauditoria( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pauditoria( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// The code and the line come back by ref with whatever values paudit2commit leaves in them.
      /// </summary>
      public void execute( ref short aP0_TarCodigo ,
                           ref string aP1_Linea )
      {
         this.AV13TarCodigo = aP0_TarCodigo;
         this.AV11Linea = aP1_Linea;
         initialize();
         executePrivate();
         aP0_TarCodigo=this.AV13TarCodigo;
         aP1_Linea=this.AV11Linea;
      }

      public string executeUdp( ref short aP0_TarCodigo )
      {
         execute(ref aP0_TarCodigo, ref aP1_Linea);
         return AV11Linea ;
      }

      /// <summary>
      /// Queues the call on a thread pool thread with a new instance that takes this context's
      /// submit configuration, and returns without waiting.
      /// </summary>
      public void executeSubmit( ref short aP0_TarCodigo ,
                                 ref string aP1_Linea )
      {
         pauditoria objpauditoria;
         objpauditoria = new pauditoria();
         objpauditoria.AV13TarCodigo = aP0_TarCodigo;
         objpauditoria.AV11Linea = aP1_Linea;
         objpauditoria.context.SetSubmitInitialConfig(context);
         objpauditoria.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpauditoria);
         aP0_TarCodigo=this.AV13TarCodigo;
         aP1_Linea=this.AV11Linea;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((pauditoria)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // Temporaries for the by-ref arguments of paudit2commit: 0 and true are passed in, and
         // whatever is written back to them is not read here.
         GXt_int1 = 0;
         GXt_boolean2 = true;
         new paudit2commit(context ).execute( ref  AV13TarCodigo, ref  GXt_int1, ref  AV11Linea, ref  GXt_boolean2) ;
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
      /// No cursors to set up; only the error code is reset.
      /// </summary>
      public override void initialize( )
      {
         context.Gx_err = 0;
      }

      private short AV13TarCodigo ;
      private int GXt_int1 ;
      private string AV11Linea ;
      private bool GXt_boolean2 ;
      private short aP0_TarCodigo ;
      private string aP1_Linea ;
   }

}
