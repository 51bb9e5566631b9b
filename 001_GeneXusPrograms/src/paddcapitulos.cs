/*
 * Loads chapter records from a semicolon-separated text file called CapitulosPTU.txt in the
 * application path and stores one Capitulo row for each line after the first, through the default
 * data store. Each line is split by four calls to campotxt, which share one position pointer that
 * each call moves forward. The calls yield the group code, subgroup code, chapter code and
 * description, in that order. The work runs in the caller's thread through execute, or on a
 * thread-pool thread through executeSubmit on a fresh instance. cleanup commits once after the
 * last line.
 */
using System;
using GeneXus.Application;
using GeneXus.Presentation.WebControls;
using GeneXus.Presentation.WebGroup;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Web;
using System.Data;
using System.Xml.Serialization;
using GeneXus.Data;
using GeneXus.Data.NTier;
namespace GeneXus.Programs {
   public class paddcapitulos : GXProcedure
   {
      public paddcapitulos( )
      {
         // A standalone instance builds and owns its context and data stores, so IsMain is true
         // and cleanup will close the connections.
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Runs inside a caller's context; with IsMain false, cleanup leaves the shared connections
      /// open for the caller.
      /// </summary>
      public paddcapitulos( IGxContext context )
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
         // initialize has to come first because it creates the file object, the line collection
         // and pr_default, which the loop uses.
         initialize();
         executePrivate();
      }

      public void executeSubmit( )
      {
         paddcapitulos objpaddcapitulos;
         // The queued work gets its own instance and context, seeded from this one, so it does not
         // share cursor state with the caller.
         objpaddcapitulos = new paddcapitulos();
         objpaddcapitulos.context.SetSubmitInitialConfig(context);
         objpaddcapitulos.initialize();
         // Returns as soon as the work is queued; any exception on the worker thread is only
         // recorded by executePrivateCatch.
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpaddcapitulos);
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((paddcapitulos)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // The exception is logged and then rethrown with its original stack.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // This flag lets the loop skip the header line.
         AV18primeraLinea = true;
         GXt_char1 = "";
         new getpathapplication(context ).execute( out  GXt_char1) ;
         // The file name is joined straight onto the returned path, so that path must already end
         // with a directory separator.
         AV19file.Source = GXt_char1+"CapitulosPTU.txt";
         AV20lineas = AV19file.ReadAllLines("Windows-1252");
         // The collection is 1-based, so the index runs from 1 to Count; an empty file runs no
         // iterations and commits nothing.
         AV23GXV1 = 1;
         while ( AV23GXV1 <= AV20lineas.Count )
         {
            AV9Linea = AV20lineas.GetString(AV23GXV1);
            if ( AV18primeraLinea )
            {
               AV18primeraLinea = false;
            }
            else
            {
               // The pointer is reset for every line. Each campotxt call reads from it up to the
               // next ";" and moves it past that separator. For "1;20;3;Texto" the calls return
               // "1", "20", "3" and "Texto".
               AV11Puntero = 1;
               // campotxt takes an int by ref while the pointer is a short, so an int temp is
               // used; Convert.ToInt16 throws if the returned position is above 32767.
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2, ";", ".", out  AV8auxCar, out  AV16Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               // The text is parsed with "." as the decimal separator and narrowed to short;
               // subgroup codes below are kept as int.
               AV13GrupoCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2, ";", ".", out  AV8auxCar, out  AV16Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               AV14SbGrupoCod = (int)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2, ";", ".", out  AV8auxCar, out  AV16Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               AV15CapCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2, ";", ".", out  AV8auxCar, out  AV16Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               // The description is trimmed and then cut to its first 80 characters, with
               // Substring counting from 1.
               AV17CapDesc = StringUtil.Substring( StringUtil.Trim( AV8auxCar), 1, 80);
               A1457GrupoCod = AV13GrupoCod;
               A1458SbGrupoCod = AV14SbGrupoCod;
               A1454CapCod = AV15CapCod;
               A1468CapDesc = AV17CapDesc;
               // Statement 0 of paddcapitulos__default gets the four column values in this order.
               pr_default.execute(0, new Object[] {A1457GrupoCod, A1458SbGrupoCod, A1454CapCod, A1468CapDesc});
               pr_default.close(0);
               // The Capitulo cache is marked as changed even when the status reports a failure.
               dsDefault.SmartCacheProvider.SetUpdated("Capitulo");
               // A failed row sets Gx_err and the GXM_noupdate message but does not stop the loop;
               // each later line overwrites both, so only the last line's outcome is left.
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
            AV23GXV1 = (int)(AV23GXV1+1);
         }
         cleanup();
      }

      public override void cleanup( )
      {
         // One commit covers every row stored by the loop.
         this.context.CommitDataStores( "paddcapitulos",pr_default);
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
         AV20lineas = new GxSimpleCollection<string>();
         AV9Linea = "";
         AV8auxCar = "";
         AV16Tipo = "";
         AV17CapDesc = "";
         A1468CapDesc = "";
         Gx_emsg = "";
         // A single empty parameter slot matches the one statement, index 0, used in
         // executePrivate.
         pr_default = new DataStoreProvider(context, new paddcapitulos__default(),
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
      private short A1457GrupoCod ;
      private short A1454CapCod ;
      private int AV23GXV1 ;
      private int AV14SbGrupoCod ;
      private int GXt_int2 ;
      private int GX_INS217 ;
      private int A1458SbGrupoCod ;
      private string GXt_char1 ;
      private string AV9Linea ;
      private string AV8auxCar ;
      private string AV16Tipo ;
      private string AV17CapDesc ;
      private string A1468CapDesc ;
      private string Gx_emsg ;
      private bool AV18primeraLinea ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private GxSimpleCollection<string> AV20lineas ;
      private IDataStoreProvider pr_default ;
      private GxFile AV19file ;
   }

}
