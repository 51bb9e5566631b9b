/*
 * Reads the semicolon-separated text file CategoriasPTU.txt from the application path, skips its
 * first line and hands seven fields from each remaining line to cursor 0 of the Default data
 * store. Each line is split by seven successive campotxt calls that share a pointer, so the field
 * order is fixed by call order. execute runs initialize and then executePrivate on the caller's
 * thread, while executeSubmit runs the same work on a new instance on the thread pool.
 * executePrivate ends by calling cleanup, which commits the data stores and closes connections
 * only when the instance owns its context.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Security;
using GeneXus.Services;
using GeneXus.Utils;
using GeneXus.XML;
using GeneXus.Encryption;
using GeneXus.Http;
using GeneXus.Http.Client;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs {
   public partial class paddcateg : GXProcedure
   {
      /// <summary>
      /// Builds its own context and loads the data stores, and sets IsMain so that cleanup closes
      /// the connections this instance opened.
      /// </summary>
      public paddcateg( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Reuses the caller's context with IsMain false, so cleanup commits but leaves the shared
      /// connections open for the caller.
      /// </summary>
      public paddcateg( IGxContext context )
      {
         this.context = context;
         IsMain = false ;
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

      /// <summary>
      /// Returns at once: a fresh instance, with a context seeded from this one's submit settings
      /// and already initialized, is queued on the thread pool, and PropagateCulture carries the
      /// current culture to that thread.
      /// </summary>
      public void executeSubmit( )
      {
         paddcateg objpaddcateg;
         objpaddcateg = new paddcateg();
         objpaddcateg.context.SetSubmitInitialConfig(context);
         objpaddcateg.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objpaddcateg);
      }

      /// <summary>
      /// Logs the failure under "Design" and rethrows it on the worker thread, since no caller is
      /// waiting for it.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((paddcateg)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // The first line is treated as a header and skipped.
         AV21primeraLinea = true;
         GXt_char1 = "";
         new getpathapplication(context ).execute( out  GXt_char1) ;
         AV22file.Source = GXt_char1+"CategoriasPTU.txt";
         AV23lineas = AV22file.ReadAllLines("Windows-1252");
         // The collection is indexed from 1 through Count.
         AV26GXV1 = 1;
         while ( AV26GXV1 <= AV23lineas.Count )
         {
            AV9Linea = AV23lineas.GetString(AV26GXV1);
            if ( AV21primeraLinea )
            {
               AV21primeraLinea = false;
            }
            else
            {
               // The pointer restarts at 1 for every line; each campotxt call returns the next
               // ";"-delimited field in AV8auxCar and moves the pointer past it. For example,
               // "1;20;3;4;5;6;Caja" gives GrupoCod 1, SbGrupoCod 20, CapCod 3, BandejaCod 4,
               // AreaCod 5, CateCod 6 and CateDesc "Caja".
               AV11Puntero = 1;
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV18Tipo) ;
               // Convert.ToInt16 throws OverflowException if the pointer grows beyond 32767.
               AV11Puntero = Convert.ToInt16(GXt_int2);
               // Val parses with "." as the decimal separator; the explicit cast to short throws
               // if the value is outside the short range, while SbGrupoCod is cast to int and
               // allows a wider range.
               AV13GrupoCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV18Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               AV14SbGrupoCod = (int)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV18Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               AV15CapCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV18Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               AV16BandejaCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV18Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               AV17AreaCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV18Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               AV19CateCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2,  ";",  ".", out  AV8auxCar, out  AV18Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               // The description is trimmed and then cut to at most 80 characters, counting from
               // position 1.
               AV20CateDesc = StringUtil.Substring( StringUtil.Trim( AV8auxCar), 1, 80);
               A1457GrupoCod = AV13GrupoCod;
               A1458SbGrupoCod = AV14SbGrupoCod;
               A1454CapCod = AV15CapCod;
               A1455BandejaCod = AV16BandejaCod;
               A1676AreaCod = AV17AreaCod;
               A1677CateCod = AV19CateCod;
               A1679CateDesc = AV20CateDesc;
               // Cursor 0 is executed and closed for every line; the smart cache for "CateTrab" is
               // then marked as updated, so cached reads of it are refreshed.
               pr_default.execute(0, new Object[] {A1457GrupoCod, A1458SbGrupoCod, A1454CapCod, A1455BandejaCod, A1676AreaCod, A1677CateCod, A1679CateDesc});
               pr_default.close(0);
               dsDefault.SmartCacheProvider.SetUpdated("CateTrab");
               // Status 1 sets Gx_err and the GXM_noupdate message, but the loop goes on, and the
               // next line overwrites both, so only the last line's outcome remains.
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
            AV26GXV1 = (int)(AV26GXV1+1);
         }
         // Nothing is committed before this point, so all lines are committed together in cleanup.
         cleanup();
      }

      public override void cleanup( )
      {
         context.CommitDataStores( "paddcateg",pr_default);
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
         // File paths are resolved against the application's physical path.
         AV22file = new GxFile(context.GetPhysicalPath());
         GXt_char1 = "";
         AV23lineas = new GxSimpleCollection<string>();
         AV9Linea = "";
         AV8auxCar = "";
         AV18Tipo = "";
         AV20CateDesc = "";
         A1679CateDesc = "";
         Gx_emsg = "";
         // pr_default is created only here, so initialize must run before executePrivate; both
         // execute and executeSubmit make sure of this.
         pr_default = new DataStoreProvider(context, new paddcateg__default(),
            new Object[][] {
                new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      /// <summary>
      /// Current character position within the line being split.
      /// </summary>
      private short AV11Puntero ;
      private short AV13GrupoCod ;
      private short AV15CapCod ;
      private short AV16BandejaCod ;
      private short AV17AreaCod ;
      private short AV19CateCod ;
      private short A1457GrupoCod ;
      private short A1454CapCod ;
      private short A1455BandejaCod ;
      private short A1676AreaCod ;
      private short A1677CateCod ;
      private int AV26GXV1 ;
      private int AV14SbGrupoCod ;
      /// <summary>
      /// Int holder for the pointer, passed by ref to campotxt.
      /// </summary>
      private int GXt_int2 ;
      private int GX_INS242 ;
      private int A1458SbGrupoCod ;
      private string GXt_char1 ;
      private string AV9Linea ;
      private string AV8auxCar ;
      private string AV18Tipo ;
      private string AV20CateDesc ;
      private string A1679CateDesc ;
      private string Gx_emsg ;
      private bool AV21primeraLinea ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER ;
      private GeneXus.Data.IGxDataStore dsMaster ;
      private GeneXus.Data.IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private GxSimpleCollection<string> AV23lineas ;
      private GxFile AV22file ;
   }

}
