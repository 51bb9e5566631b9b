using System;
using System.Threading;
using GeneXus;
using GeneXus.Application;
using GeneXus.Configuration;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Programs;
namespace GeneXus.Programs
{
   /// <summary>
   /// Loads subgroup rows from a semicolon-separated text file into the database, inserting one row
   /// per data line.
   /// </summary>
   public class paddsbgrupos : GXProcedure
   {
      /// <summary>
      /// Uses the caller's context, and IsMain stays false, so cleanup leaves the caller's
      /// connections open.
      /// </summary>
      public paddsbgrupos( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Standalone entry point: builds its own context and loads the data stores, and IsMain is
      /// true, so cleanup closes every connection when the run ends.
      /// </summary>
      public paddsbgrupos( )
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

      public void execute( )
      {
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Runs asynchronously on a fresh instance with its own context copied from this one's submit
      /// configuration, so the caller's state is not touched by the background run.
      /// </summary>
      public void executeSubmit( )
      {
         paddsbgrupos objpaddsbgrupos;
         objpaddsbgrupos = new paddsbgrupos();
         objpaddsbgrupos.context.SetSubmitInitialConfig(context);
         objpaddsbgrupos.initialize();
         ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new WaitCallback(executePrivateCatch)), objpaddsbgrupos);
      }

      /// <summary>
      /// Logs any failure to the event log before rethrowing it, so errors on the pool thread still
      /// leave a record.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((paddsbgrupos)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Reads the file from the application path as Windows-1252, skips the header line, and
      /// inserts group code, subgroup code and description for every later line; all inserts are
      /// committed together in cleanup.
      /// </summary>
      void executePrivate( )
      {
         AV17primeraLinea = true;
         GXt_char1 = "";
         new getpathapplication(context ).execute( out  GXt_char1) ;
         AV19file.Source = GXt_char1+"SubGruposPTU.txt";
         AV18lineas = AV19file.ReadAllLines("Windows-1252");
         // The line collection is read 1-based, so the index runs from 1 through Count inclusive.
         AV22GXV1 = 1;
         while ( AV22GXV1 <= AV18lineas.Count )
         {
            AV9Linea = AV18lineas.GetString(AV22GXV1);
            // Only the first line is treated as a header and skipped.
            if ( AV17primeraLinea )
            {
               AV17primeraLinea = false;
            }
            else
            {
               // The field pointer restarts at column 1 for each line; each campotxt call reads
               // the next ';'-separated field and moves the pointer past it.
               AV11Puntero = 1;
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV15Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               // For example, the line "5;102;  Ventas  " gives group 5, subgroup 102 and
               // description "Ventas".
               AV13GrupoCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV15Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               AV14SbGrupoCod = (int)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV15Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               // Description is trimmed and cut to at most 80 characters.
               AV16SbGrupoDsc = StringUtil.Substring( StringUtil.Trim( AV8auxCar), 1, 80);
               A1457GrupoCod = AV13GrupoCod;
               A1458SbGrupoCod = AV14SbGrupoCod;
               A1473SbGrupoDsc = AV16SbGrupoDsc;
               // Cursor 0 inserts the row; the smart cache for SubGruTr is then marked as changed
               // so cached reads of that table are refreshed.
               pr_default.execute(0, new Object[] {A1457GrupoCod, A1458SbGrupoCod, A1473SbGrupoDsc});
               pr_default.close(0);
               dsDefault.SmartCacheProvider.SetUpdated("SubGruTr");
               // Status 1 sets the no-update error; the loop goes on anyway, so Gx_err and Gx_emsg
               // only reflect the last data line.
               if ( (pr_default.getStatus(0) == 1) )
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
            AV22GXV1 = (int)(AV22GXV1+1);
         }
         cleanup();
      }

      public override void cleanup( )
      {
         // Commit happens once, after the whole file, so a failure mid-file leaves all earlier
         // inserts uncommitted at that point.
         context.CommitDataStores( "paddsbgrupos", pr_default);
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
         AV19file = new GxFile(context.GetPhysicalPath());
         GXt_char1 = "";
         AV18lineas = new GxSimpleCollection<string>();
         AV9Linea = "";
         AV8auxCar = "";
         AV15Tipo = "";
         AV16SbGrupoDsc = "";
         A1473SbGrupoDsc = "";
         Gx_emsg = "";
         // Creates the provider whose cursor 0 executePrivate uses for the insert.
         pr_default = new DataStoreProvider(context, new paddsbgrupos__default(),
            new Object[][] {
                new Object[] {
               }
            });
         context.Gx_err = 0;
      }

      private short AV11Puntero ;
      private short AV13GrupoCod ;
      private short A1457GrupoCod ;
      private int AV22GXV1 ;
      private int AV14SbGrupoCod ;
      /// <summary>
      /// Int holder for the pointer, because campotxt takes the pointer by ref as int while
      /// AV11Puntero is short.
      /// </summary>
      private int GXt_int2 ;
      private int GX_INS219 ;
      private int A1458SbGrupoCod ;
      private string GXt_char1 ;
      private string AV9Linea ;
      private string AV8auxCar ;
      private string AV15Tipo ;
      private string AV16SbGrupoDsc ;
      private string A1473SbGrupoDsc ;
      private string Gx_emsg ;
      /// <summary>
      /// True until the header line has been skipped.
      /// </summary>
      private bool AV17primeraLinea ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private GxSimpleCollection<string> AV18lineas ;
      private GxFile AV19file ;
   }

}
