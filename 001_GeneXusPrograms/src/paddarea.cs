/*
 * Loads work areas from the text file AreasPTU.txt in the application path into the AreaTrab
 * table. Each line after the first is split into six fields by repeated campotxt calls, and each
 * line becomes one insert through cursor 0 of pr_default. The inserts are committed together in
 * cleanup, after the loop ends. execute runs the load on the caller's thread. executeSubmit runs a
 * fresh, already initialized instance on the thread pool.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Mime;
using GeneXus.Procedure;
using GeneXus.Application;
using GeneXus.Utils;
using System.Threading;
namespace GeneXus.Programs {
   public class paddarea : GXProcedure
   {
      /// <summary>
      /// Builds its own context and loads the data stores, and marks itself as main so cleanup
      /// closes the connections.
      /// </summary>
      public paddarea( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Shares the caller's context, so IsMain is false and cleanup leaves the caller's
      /// connections open.
      /// </summary>
      public paddarea( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( )
      {
         initialize();
         executePrivate();
      }

      public void executeSubmit( )
      {
         paddarea objpaddarea;
         objpaddarea = new paddarea();
         // The new instance copies its submit settings from this context, and it is initialized
         // before it is queued.
         objpaddarea.context.SetSubmitInitialConfig(context);
         objpaddarea.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpaddarea);
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((paddarea)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // The exception is logged and then rethrown, so a failure on the worker thread is not
            // silently swallowed.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // The first line of the file is treated as a header and is skipped by this flag.
         AV20primeraLinea = true;
         GXt_char1 = "";
         new getpathapplication(context ).execute( out  GXt_char1) ;
         // The file name is appended directly to the returned path, with no separator added here.
         AV21file.Source = GXt_char1+"AreasPTU.txt";
         // All lines are read at once in Windows-1252. If the file is empty the loop does not run,
         // and cleanup still commits.
         AV22lineas = AV21file.ReadAllLines("Windows-1252");
         AV25GXV1 = 1;
         while ( AV25GXV1 <= AV22lineas.Count )
         {
            AV9Linea = AV22lineas.GetString(AV25GXV1);
            if ( AV20primeraLinea )
            {
               AV20primeraLinea = false;
            }
            else
            {
               // The field pointer restarts at 1 for each line.
               AV11Puntero = 1;
               // The pointer goes through the int temporary GXt_int2 because the ref parameter is
               // int. The advanced value is copied back, so the next call continues from where
               // this one stopped.
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea,  ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV17Tipo) ;
               AV11Puntero = (short)(GXt_int2);
               // The text is converted with "." as the decimal separator and narrowed by the cast;
               // for example, "12" becomes 12.
               AV13GrupoCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea,  ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV17Tipo) ;
               AV11Puntero = (short)(GXt_int2);
               AV14SbGrupoCod = (int)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea,  ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV17Tipo) ;
               AV11Puntero = (short)(GXt_int2);
               AV15CapCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea,  ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV17Tipo) ;
               AV11Puntero = (short)(GXt_int2);
               AV16BandejaCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea,  ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV17Tipo) ;
               AV11Puntero = (short)(GXt_int2);
               AV18AreaCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea,  ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV17Tipo) ;
               AV11Puntero = (short)(GXt_int2);
               // The description is trimmed and cut to at most 80 characters, so a 100-character
               // text keeps its first 80.
               AV19AreaDesc = StringUtil.Substring( StringUtil.Trim( AV8auxCar), 1, 80);
               /*
                  INSERT RECORD ON TABLE AreaTrab

               */
               A1457GrupoCod = AV13GrupoCod;
               A1458SbGrupoCod = AV14SbGrupoCod;
               A1454CapCod = AV15CapCod;
               A1455BandejaCod = AV16BandejaCod;
               A1676AreaCod = AV18AreaCod;
               A1678AreaDesc = AV19AreaDesc;
               /* Using cursor P00012 */
               pr_default.execute(0, new Object[] {A1457GrupoCod, A1458SbGrupoCod, A1454CapCod, A1455BandejaCod, A1676AreaCod, A1678AreaDesc});
               // The cursor is closed before its status is read. The smart cache is then told that
               // AreaTrab changed.
               pr_default.close(0);
               dsDefault.SmartCacheProvider.SetUpdated("AreaTrab") ;
               // A status of 1 marks the insert as failed. The loop still goes on, and each later
               // line overwrites Gx_err and Gx_emsg, so after the loop they reflect only the last
               // line.
               if ( (pr_default.getStatus(0) == 1) )
               {
                  context.Gx_err = 1;
                  Gx_emsg = (string)(context.GetMessage( "GXM_noupdate", ""));
               }
               else
               {
                  context.Gx_err = 0;
                  Gx_emsg = "";
               }
            }
            AV25GXV1 = (int)(AV25GXV1+1);
         }
         cleanup();
      }

      public override void cleanup( )
      {
         // The commit covers every insert made in the loop. It is reached only when executePrivate
         // finishes without an exception.
         context.CommitDataStores("paddarea",pr_default);
         CloseOpenCursors();
         // Only an instance that created its own context closes the connections.
         if ( IsMain )
         {
            context.CloseConnections() ;
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         /* File record initialization */
         AV21file = new GxFile(context.GetPhysicalPath());
         GXt_char1 = "";
         AV22lineas = new GxSimpleCollection<string>();
         AV9Linea = "";
         AV8auxCar = "";
         AV17Tipo = "";
         AV19AreaDesc = "";
         A1678AreaDesc = "";
         Gx_emsg = "";
         // The provider over the Default data store runs the insert as cursor 0.
         pr_default = new DataStoreProvider(context, new paddarea__default(),
            new Object[][] {
                new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      private short AV11Puntero ;
      private short AV13GrupoCod ;
      private short AV15CapCod ;
      private short AV16BandejaCod ;
      private short AV18AreaCod ;
      private short A1457GrupoCod ;
      private short A1454CapCod ;
      private short A1455BandejaCod ;
      private short A1676AreaCod ;
      private int AV25GXV1 ;
      private int AV14SbGrupoCod ;
      private int GXt_int2 ;
      private int GX_INS241 ;
      private int A1458SbGrupoCod ;
      private string GXt_char1 ;
      private string AV9Linea ;
      private string AV8auxCar ;
      private string AV17Tipo ;
      private string AV19AreaDesc ;
      private string A1678AreaDesc ;
      private string Gx_emsg ;
      /// <summary>
      /// This flag is true only until the header line has been skipped.
      /// </summary>
      private bool AV20primeraLinea ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private GeneXus.Utils.GxSimpleCollection<string> AV22lineas ;
      private GxFile AV21file ;
   }

}
