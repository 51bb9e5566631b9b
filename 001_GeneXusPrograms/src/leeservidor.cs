/*
 * Returns the database server, user and password, plus a status where 0 means success and 1 means
 * the ini file could not be read. When the global settings hold no server, it reads the values
 * from an ini file through leegenteini and decodes the user and password with pdecryp64. It then
 * stores them back into the globals, encoded again with pencryp64, through setglobal. When the
 * globals already hold a server, it takes the server from there and decodes the stored
 * credentials. Both paths replace ':' in the server with ','. beforeconnect calls it with a shared
 * context, so cleanup leaves those connections open.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   using GeneXus.Utils;
   using System.Threading;
   using GeneXus.Cryptography;
   public class leeservidor : GXProcedure
   {
      /// <summary>
      /// Standalone entry with its own context; IsMain makes cleanup close the connections.
      /// </summary>
      public leeservidor( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Shares the caller's context; IsMain false keeps the connections open after cleanup.
      /// </summary>
      public leeservidor( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( out string aP0_servidor ,
                           out string aP1_UsuarioBD ,
                           out string aP2_contraseniaBD ,
                           out short aP3_retN )
      {
         // The outputs start empty, with retN 0, and are copied to the caller only after
         // executePrivate finishes.
         this.AV12servidor = "" ;
         this.AV11UsuarioBD = "" ;
         this.AV13contraseniaBD = "" ;
         this.AV8retN = 0 ;
         initialize();
         executePrivate();
         aP0_servidor=this.AV12servidor;
         aP1_UsuarioBD=this.AV11UsuarioBD;
         aP2_contraseniaBD=this.AV13contraseniaBD;
         aP3_retN=this.AV8retN;
      }

      public short executeUdp( out string aP0_servidor ,
                               out string aP1_UsuarioBD ,
                               out string aP2_contraseniaBD )
      {
         // Returns the status as the result; the other three values go out through the parameters.
         execute(out aP0_servidor, out aP1_UsuarioBD, out aP2_contraseniaBD, out aP3_retN);
         return AV8retN ;
      }

      public void executeSubmit( out string aP0_servidor ,
                                 out string aP1_UsuarioBD ,
                                 out string aP2_contraseniaBD ,
                                 out short aP3_retN )
      {
         leeservidor objleeservidor;
         objleeservidor = new leeservidor();
         objleeservidor.AV12servidor = "" ;
         objleeservidor.AV11UsuarioBD = "" ;
         objleeservidor.AV13contraseniaBD = "" ;
         objleeservidor.AV8retN = 0 ;
         objleeservidor.context.SetSubmitInitialConfig(context);
         objleeservidor.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )), objleeservidor );
         aP0_servidor=this.AV12servidor;
         aP1_UsuarioBD=this.AV11UsuarioBD;
         aP2_contraseniaBD=this.AV13contraseniaBD;
         aP3_retN=this.AV8retN;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((leeservidor)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Logged to the event log, then rethrown on the thread-pool thread.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // The globals are read first, and an empty Servidor decides which path is taken.
         new getglobal(context ).execute( out  AV9SdtGlobal) ;
         if ( StringUtil.StrCmp(AV9SdtGlobal.gxTpr_Servidor, "") == 0 )
         {
            new leegenteini(context ).execute( "servidor", out  AV12servidor, out  AV8retN) ;
            // Only the status of the server read is checked. It decides whether the user and
            // password entries are read at all.
            if ( AV8retN == 0 )
            {
               new leegenteini(context ).execute( "usuario", out  AV10valor, out  AV8retN) ;
               GXt_char1 = AV10valor;
               new pdecryp64(context ).execute(  AV10valor, out  GXt_char1) ;
               AV10valor = GXt_char1;
               // The decoded text is cut from position 3 for up to 100 characters and then
               // trimmed, so anything before that position is dropped.
               AV11UsuarioBD = StringUtil.Trim( StringUtil.Substring( AV10valor, 3, 100));
               new leegenteini(context ).execute( "contrasenia", out  AV10valor, out  AV8retN) ;
               GXt_char1 = AV10valor;
               new pdecryp64(context ).execute(  AV10valor, out  GXt_char1) ;
               AV10valor = GXt_char1;
               AV13contraseniaBD = StringUtil.Trim( StringUtil.Substring( AV10valor, 3, 100));
               // A colon becomes a comma, so 'srv01:1433' gives 'srv01,1433'. The globals path
               // makes the same change, so both paths return the same form.
               AV12servidor = StringUtil.Trim( StringUtil.StringReplace( AV12servidor, ":", ","));
               AV9SdtGlobal.gxTpr_Servidor = StringUtil.Trim( AV12servidor);
               GXt_char1 = "";
               // The trimmed credentials are encoded again before they go into the globals, so the
               // globals receive the encoded form.
               new pencryp64(context ).execute(  AV11UsuarioBD, out  GXt_char1) ;
               AV9SdtGlobal.gxTpr_Usuariobd = GXt_char1;
               GXt_char1 = "";
               new pencryp64(context ).execute(  AV13contraseniaBD, out  GXt_char1) ;
               AV9SdtGlobal.gxTpr_Contraseniabd = GXt_char1;
               // Saving the globals after Servidor is set makes the next call take the else path
               // and skip the ini file.
               new setglobal(context ).execute( ref  AV9SdtGlobal) ;
               // The status is set back to 0 here, whatever the user and password reads returned.
               AV8retN = 0;
            }
            else
            {
               GX_msglist.addItem("Error: No existe el archivo gente.ini o no se puede acceder.");
               // Reached only when reading the server entry fails. retN 1 reports this to the
               // caller, and the globals stay unchanged.
               AV8retN = 1;
            }
         }
         else
         {
            AV12servidor = StringUtil.Trim( StringUtil.StringReplace( AV9SdtGlobal.gxTpr_Servidor, ":", ","));
            GXt_char1 = AV11UsuarioBD;
            // The stored credentials are decoded as they are, without the position-3 cut used on
            // the ini path, because they were encoded after that cut.
            new pdecryp64(context ).execute(  AV9SdtGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
            AV11UsuarioBD = GXt_char1;
            GXt_char1 = AV13contraseniaBD;
            new pdecryp64(context ).execute(  AV9SdtGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
            AV13contraseniaBD = GXt_char1;
            AV8retN = 0;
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
         AV12servidor = "";
         AV11UsuarioBD = "";
         AV13contraseniaBD = "";
         AV9SdtGlobal = new SdtsdtGlobal(context);
         AV10valor = "";
         GXt_char1 = "";
         /*GeneXus formulas. */
         Gx_err = 0;
      }

      private short AV8retN ;
      private string AV12servidor ;
      private string AV11UsuarioBD ;
      private string AV13contraseniaBD ;
      private string AV10valor ;
      private string GXt_char1 ;
      private string aP0_servidor ;
      private string aP1_UsuarioBD ;
      private string aP2_contraseniaBD ;
      private short aP3_retN ;
      private SdtsdtGlobal AV9SdtGlobal ;
   }

}
