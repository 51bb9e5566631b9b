/*
 * Two batch procedures. paddbandejas reads the semicolon-separated text file BandejasPTU.txt from
 * the application folder and skips its header line. It splits each remaining line into five fields
 * with campotxt, writes them through statement 0 of its data store provider, and commits once in
 * cleanup. pcnvsip3 reads the global settings and decodes the stored database user and password
 * with pdecryp64. It then sends one T-SQL batch through SdtA_VariosSQL.execsql that adds a column
 * to SIPSFUN1 and rebuilds SIPSPARA with a primary key and indexes. Each class runs either inline
 * through execute or on a thread-pool thread through executeSubmit.
 */
using System;
using System.Text;
using System.Data;
using System.Threading;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Data.NTier;
using GeneXus.Data;
namespace GeneXus.Programs
{
   public class paddbandejas : GXProcedure
   {
      /// <summary>
      /// A standalone run creates its own context and loads the data stores. IsMain is set to true,
      /// so cleanup also closes the connections.
      /// </summary>
      public paddbandejas( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// When called from another program, the caller's context and connections are reused. IsMain
      /// stays false, so cleanup leaves those connections open.
      /// </summary>
      public paddbandejas( IGxContext context )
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

      /// <summary>
      /// A new instance with its own context is queued on the thread pool, and the caller returns
      /// at once. The work runs on that new instance, not on this one.
      /// </summary>
      public void executeSubmit( )
      {
         paddbandejas objpaddbandejas;
         objpaddbandejas = new paddbandejas();
         objpaddbandejas.context.SetSubmitInitialConfig(context);
         objpaddbandejas.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpaddbandejas);
      }

      /// <summary>
      /// Exceptions are logged to the event log under "Design" and then rethrown on the pool
      /// thread, where the original caller cannot catch them.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((paddbandejas)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // The first line of the file is treated as a header and ignored.
         AV19primeraLinea = true;
         GXt_char1 = "";
         new getpathapplication(context ).execute( out  GXt_char1) ;
         // The path from getpathapplication is joined without a separator, so it must already end
         // with one.
         AV20file.Source = GXt_char1+"BandejasPTU.txt";
         AV21lineas = AV20file.ReadAllLines("Windows-1252");
         AV24GXV1 = 1;
         // GxSimpleCollection indexes start at 1, so the loop runs from 1 to Count inclusive.
         while ( AV24GXV1 <= AV21lineas.Count )
         {
            AV9Linea = AV21lineas.GetString(AV24GXV1);
            if ( AV19primeraLinea )
            {
               AV19primeraLinea = false;
            }
            else
            {
               // The pointer restarts at 1 for each line, and each campotxt call moves it past the
               // next ';' field. The five calls therefore must stay in file column order: group,
               // subgroup, chapter, tray code, description. For example, the line "3;12;1;4;Tray
               // A" gives 3, 12, 1, 4 and "Tray A".
               AV11Puntero = 1;
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2, ";", ".", out  AV8auxCar, out  AV17Tipo) ;
               // Convert.ToInt16 throws an OverflowException if the returned position goes past
               // 32767, so very long lines stop the run.
               AV11Puntero = Convert.ToInt16(GXt_int2);
               AV13GrupoCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2, ";", ".", out  AV8auxCar, out  AV17Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               AV14SbGrupoCod = (int)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2, ";", ".", out  AV8auxCar, out  AV17Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               AV15CapCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2, ";", ".", out  AV8auxCar, out  AV17Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               AV16BandejaCod = (short)(NumberUtil.Val( AV8auxCar, "."));
               GXt_int2 = AV11Puntero;
               new campotxt(context ).execute(  AV9Linea, ref  GXt_int2, ";", ".", out  AV8auxCar, out  AV17Tipo) ;
               AV11Puntero = Convert.ToInt16(GXt_int2);
               // The description is trimmed and cut to its first 80 characters before it is
               // stored.
               AV18BandejaDsc = StringUtil.Substring( StringUtil.Trim( AV8auxCar), 1, 80);
               A1457GrupoCod = AV13GrupoCod;
               A1458SbGrupoCod = AV14SbGrupoCod;
               A1454CapCod = AV15CapCod;
               A1455BandejaCod = AV16BandejaCod;
               A1469BandejaDsc = AV18BandejaDsc;
               // Statement 0 of paddbandejas__default receives the five values in this order. The
               // cursor is closed right away, and the "BandejaT" smart cache is marked updated so
               // cached reads of that table refresh.
               pr_default.execute(0, new Object[] {A1457GrupoCod, A1458SbGrupoCod, A1454CapCod, A1455BandejaCod, A1469BandejaDsc});
               pr_default.close(0);
               dsDefault.SmartCacheProvider.SetUpdated("BandejaT") ;
               // A status of 1 sets the error code and the GXM_noupdate message, but the loop
               // carries on. Gx_err and Gx_emsg therefore reflect only the last line processed.
               if ( pr_default.getStatus(0) == 1 )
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
            AV24GXV1 = (int)(AV24GXV1+1);
         }
         cleanup();
      }

      public override void cleanup( )
      {
         // All rows written by the loop are committed here in one step, after the last line.
         this.context.CommitDataStores("paddbandejas",pr_default);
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
         // The file object is rooted at the context's physical path. Source is assigned later in
         // executePrivate.
         AV20file = new GxFile(context.GetPhysicalPath());
         GXt_char1 = "";
         AV21lineas = new GxSimpleCollection<string>();
         AV9Linea = "";
         AV8auxCar = "";
         AV17Tipo = "";
         AV18BandejaDsc = "";
         A1469BandejaDsc = "";
         Gx_emsg = "";
         // The provider is built over paddbandejas__default, which holds statement 0 used in
         // executePrivate.
         pr_default = new DataStoreProvider(context, new paddbandejas__default(),
            new Object[][] {
                new Object[] {
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private short AV11Puntero ;
      private short AV13GrupoCod ;
      private short AV15CapCod ;
      private short AV16BandejaCod ;
      private short A1457GrupoCod ;
      private short A1454CapCod ;
      private short A1455BandejaCod ;
      private int AV24GXV1 ;
      private int AV14SbGrupoCod ;
      private int GXt_int2 ;
      private int GX_INS216 ;
      private int A1458SbGrupoCod ;
      private string GXt_char1 ;
      private string AV9Linea ;
      private string AV8auxCar ;
      private string AV17Tipo ;
      private string AV18BandejaDsc ;
      private string A1469BandejaDsc ;
      private string Gx_emsg ;
      private bool AV19primeraLinea ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private GxSimpleCollection<string> AV21lineas ;
      private GxFile AV20file ;
   }

   public class pcnvsip3 : GXProcedure
   {
      public pcnvsip3( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pcnvsip3( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( )
      {
         initialize();
         executePrivate();
      }

      public void executeSubmit( )
      {
         pcnvsip3 objpcnvsip3;
         objpcnvsip3 = new pcnvsip3();
         objpcnvsip3.context.SetSubmitInitialConfig(context);
         objpcnvsip3.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnvsip3);
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnvsip3)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // The global settings hold the database user and password in encoded form. pdecryp64
         // decodes each one before it is passed to execsql.
         new getglobal(context ).execute( out  AV11SDTGlobal) ;
         GXt_char1 = AV16usuarioBD;
         new pdecryp64(context ).execute(  AV11SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
         AV16usuarioBD = GXt_char1;
         GXt_char1 = AV13contraseniaBD;
         new pdecryp64(context ).execute(  AV11SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
         AV13contraseniaBD = GXt_char1;
         AV12base = AV11SDTGlobal.gxTpr_Base;
         AV14servidor = AV11SDTGlobal.gxTpr_Servidor;
         // The database name is wrapped in brackets, with any ']' doubled, so that USE switches to
         // exactly that database even when the name contains a bracket.
         AV15SQL = "USE [" + StringUtil.StringReplace( AV11SDTGlobal.gxTpr_Base, "]", "]]") + "]";
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "ALTER TABLE [SIPSFUN1] ADD [SipsFilDef] smallint null";
         // SIPSPARA is rebuilt in a fixed order. The new table GXA0193 is created and filled from
         // SIPSPARA before the old table is dropped. The rename must come before the primary key
         // and indexes, because those statements refer to SIPSPARA.
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "CREATE TABLE [GXA0193] ([SipsConId] smallint NOT null , [SipsEspId] int NOT null , [SipsCodCar] int NOT null , [SipsFunAid] smallint NOT null , [SipsCamCan] decimal(10) NOT null , [SipsCamImp] decimal(10) NOT null , [SipsFunAVa] char(200) null , [SipsFunId] int null)";
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "INSERT INTO [GXA0193] SELECT [SipsConId], [SipsEspId], [SipsCodCar], [SipsFunAid], [SipsCamCan], [SipsCamImp], [SipsFunAVa], [SipsFunId] FROM [SIPSPARA]";
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "DROP TABLE [SIPSPARA]";
         // The ODBC call escape syntax runs sp_rename so that GXA0193 takes the name SIPSPARA.
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "{CALL sp_rename('[GXA0193]', 'SIPSPARA')}";
         // The new primary key spans six columns. SipsFunId stays nullable and gets its own index.
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "ALTER TABLE [SIPSPARA] ADD PRIMARY KEY([SipsConId], [SipsEspId], [SipsCodCar], [SipsFunAid], [SipsCamCan], [SipsCamImp])";
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ISIPSPA1] ON [SIPSPARA] ([SipsFunId])";
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ISIPSPA2] ON [SIPSPARA] ([SipsCamCan])";
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ISIPSPA3] ON [SIPSPARA] ([SipsCamImp])";
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ISIPSPA4] ON [SIPSPARA] ([SipsFunAid])";
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ISIPSPA6] ON [SIPSPARA] ([SipsCodCar])";
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ISIPSPA7] ON [SIPSPARA] ([SipsEspId])";
         GXt_int2 = AV10retN;
         // The whole batch goes out as one newline-joined string, together with the server and
         // decoded credentials. A numeric result and a message come back through the out
         // parameters.
         AV8A_VariosSQL.execsql(AV16usuarioBD, AV13contraseniaBD, AV14servidor, AV15SQL, out  GXt_int2, out  AV9retMsg);
         AV10retN = Convert.ToInt16(GXt_int2);
         cleanup();
      }

      /// <summary>
      /// Unlike paddbandejas, no data store commit happens here, because the batch runs through
      /// execsql rather than through a data store provider.
      /// </summary>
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
         AV11SDTGlobal = new SdtsdtGlobal(context);
         AV16usuarioBD = "";
         AV13contraseniaBD = "";
         GXt_char1 = "";
         AV12base = "";
         AV14servidor = "";
         AV15SQL = "";
         AV8A_VariosSQL = new SdtA_VariosSQL(context);
         AV9retMsg = "";
         context.Gx_err = 0;
      }

      private short AV10retN ;
      private int GXt_int2 ;
      private string AV16usuarioBD ;
      private string AV13contraseniaBD ;
      private string GXt_char1 ;
      private string AV12base ;
      private string AV14servidor ;
      private string AV15SQL ;
      private string AV9retMsg ;
      private SdtA_VariosSQL AV8A_VariosSQL ;
      private SdtsdtGlobal AV11SDTGlobal ;
   }

}
