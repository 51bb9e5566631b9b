/*
 * Ensures an Informe5 row described "Varios" exists, points Informe rows that have InfCarId 0 at
 * it, and returns a web version number. executePrivate first reads a global record and decodes its
 * database user and password. It then scans Informe5 for a matching description and inserts a new
 * row when none is found, with the id coming from pinform5. Finally it runs the Informe update and
 * asks ppargns for the VARIOS/VERGENWEB value, starting from 5. The three statements are defined
 * in pcnvw005__default, and their indexes 0, 1 and 2 tie execute calls to cursor definitions and
 * result buffers. cleanup commits them.
 */
using Microsoft.VisualBasic;
using System;
using System.Threading;
using System.Windows.Forms;
using Cursor = GeneXus.Data.NTier.ADO.Cursor;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;

using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs
{
   public class pcnvw005 : GXProcedure
   {
      public pcnvw005( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         // Of the four stores looked up here, only dsDefault is used later, to mark cached tables
         // as updated.
         dsTELLAVIO_SIPS = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "TELLAVIO_SIPS"));
         dsTELLAVIO_MASTER = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "TELLAVIO_MASTER"));
         dsMaster = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "Master"));
         dsDefault = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "Default"));
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pcnvw005( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "TELLAVIO_SIPS"));
         dsTELLAVIO_MASTER = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "TELLAVIO_MASTER"));
         dsMaster = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "Master"));
         dsDefault = (GeneXus.Data.IGxDataStore)(context.GetDataStore( "Default"));
      }

      /// <summary>
      /// VersionWeb is passed by ref, but executePrivate always sets it, so the value passed in has
      /// no effect on the result.
      /// </summary>
      public void execute( ref short aP0_VersionWeb )
      {
         this.AV12VersionWeb = aP0_VersionWeb;
         initialize();
         executePrivate();
         aP0_VersionWeb=this.AV12VersionWeb;
      }

      /// <summary>
      /// The ref argument is the instance field aP0_VersionWeb; the result is read back from
      /// AV12VersionWeb.
      /// </summary>
      public short executeUdp( )
      {
         execute(ref aP0_VersionWeb);
         return AV12VersionWeb ;
      }

      public void executeSubmit( ref short aP0_VersionWeb )
      {
         // Builds a separate instance with this context's submit configuration and queues its
         // executePrivate without waiting.
         pcnvw005 objpcnvw005;
         objpcnvw005 = new pcnvw005();
         objpcnvw005.AV12VersionWeb = aP0_VersionWeb;
         objpcnvw005.context.SetSubmitInitialConfig(context);
         objpcnvw005.initialize();
         ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnvw005);
         aP0_VersionWeb=this.AV12VersionWeb;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnvw005)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // Decoded user name and password are kept in AV11UsuarioBD and AV8ContraseniaBD;
         // GXt_char1 is reused as the out buffer for both calls.
         new getglobal(context ).execute( out  AV10SDTGlobal) ;
         GXt_char1 = AV11UsuarioBD ;
         new pdecryp64(context ).execute(  AV10SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
         AV11UsuarioBD = GXt_char1 ;
         GXt_char1 = AV8ContraseniaBD ;
         new pdecryp64(context ).execute(  AV10SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
         AV8ContraseniaBD = GXt_char1 ;
         // Flag set to 1 when the scan finds at least one row; 0 means the "Varios" row has to be
         // created.
         AV16GXLvl8 = 0 ;
         /* Using cursor P00U12 */
         pr_default.execute(0);
         // Status 101 ends the scan; rows come in ascending InfCarId, so the id kept is the
         // largest match, e.g. ids 3 and 7 leave 7.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A1045InfCarDes = P00U12_A1045InfCarDes[0] ;
            A183InfCarId = P00U12_A183InfCarId[0] ;
            AV16GXLvl8 = 1 ;
            AV9InfCarId = A183InfCarId ;
            pr_default.readNext(0);
         }
         pr_default.close(0);
         if ( AV16GXLvl8 == 0 )
         {
            GXt_int2 = AV9InfCarId ;
            // pinform5 supplies the id for the new row, which then goes into both AV9InfCarId and
            // the insert parameters.
            new pinform5(context ).execute( out  GXt_int2) ;
            AV9InfCarId = GXt_int2 ;
            A183InfCarId = AV9InfCarId ;
            A1045InfCarDes = "Varios" ;
            /* Using cursor P00U13 */
            pr_default.execute(1, new Object[] {A183InfCarId, A1045InfCarDes});
            pr_default.close(1);
            // The insert changed Informe5, so its smart-cache entry is flagged as updated.
            dsDefault.SmartCacheProvider.SetUpdated("Informe5") ;
            // Insert status 1 sets Gx_err to 1 with the GXM_noupdate message; any other status
            // clears both.
            if ( (pr_default.getStatus(1) == 1) )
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
         /* Using cursor P00U14 */
         pr_default.execute(2, new Object[] {AV9InfCarId});
         pr_default.close(2);
         dsDefault.SmartCacheProvider.SetUpdated("Informe") ;
         AV12VersionWeb = 5 ;
         GXt_char1 = "VARIOS" ;
         GXt_char3 = "VERGENWEB" ;
         GXt_int2 = 0 ;
         // 5 is the starting value handed to ppargns by ref along with "VARIOS" and "VERGENWEB";
         // whatever decimal comes back becomes the result.
         GXt_decimal4 = AV12VersionWeb ;
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char3, ref  GXt_int2, ref  GXt_decimal4) ;
         // Convert.ToInt16 rounds a fractional decimal to the nearest even whole number and throws
         // OverflowException outside the short range.
         AV12VersionWeb = Convert.ToInt16(GXt_decimal4) ;
         cleanup();
      }

      public override void cleanup( )
      {
         // Commits the insert and update before the connections are closed, so the changes persist
         // even when IsMain closes them.
         context.CommitDataStores("pcnvw005",pr_default);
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
         AV10SDTGlobal = new SdtsdtGlobal(context);
         AV11UsuarioBD = "";
         AV8ContraseniaBD = "";
         scmdbuf = "";
         P00U12_A1045InfCarDes = new string[] {""} ;
         P00U12_A183InfCarId = new short[1] ;
         A1045InfCarDes = "";
         Gx_emsg = "";
         GXt_char1 = "";
         GXt_char3 = "";
         // Buffers are listed per cursor index: only cursor 0 returns rows, so entries 1 and 2 are
         // empty.
         pr_default = new DataStoreProvider(context, new pcnvw005__default(),
            new Object[][] {
                new Object[] {
               P00U12_A1045InfCarDes, P00U12_A183InfCarId
               }
               , new Object[] {
               }
               , new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      private short AV12VersionWeb ;
      private short AV16GXLvl8 ;
      private short A183InfCarId ;
      private short AV9InfCarId ;
      private short GXt_int2 ;
      private int GX_INS181 ;
      private decimal GXt_decimal4 ;
      private string AV11UsuarioBD ;
      private string AV8ContraseniaBD ;
      private string scmdbuf ;
      private string A1045InfCarDes ;
      private string Gx_emsg ;
      private string GXt_char1 ;
      private string GXt_char3 ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private short aP0_VersionWeb ;
      private IDataStoreProvider pr_default ;
      private string[] P00U12_A1045InfCarDes ;
      private short[] P00U12_A183InfCarId ;
      private SdtsdtGlobal AV10SDTGlobal ;
   }

   /// <summary>
   /// Supplies the SQL text, parameter layouts and row mapping for the three cursors that pcnvw005
   /// runs by index.
   /// </summary>
   public class pcnvw005__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         // The array order must match the indexes passed to pr_default: 0 is the SELECT loop, 1
         // the INSERT, 2 the UPDATE.
         return new Cursor[] {
          new ForEachCursor(def[0]) ,
          new UpdateCursor(def[1]) ,
          new UpdateCursor(def[2])
         };
      }

      /// <summary>
      /// Static, so the definitions are built on the first getCursors call and shared by every
      /// instance afterwards.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00U12;
            prmP00U12 = new Object[] {
            };
            Object[] prmP00U13;
            prmP00U13 = new Object[] {
            new ParDef("@InfCarId",GXType.Int16,4,0) ,
            new ParDef("@InfCarDes",GXType.Char,60,0)
            };
            Object[] prmP00U14;
            prmP00U14 = new Object[] {
            new ParDef("@InfCarId",GXType.Int16,4,0)
            };
            def= new CursorDef[] {
                new CursorDef("P00U12", "SELECT [InfCarDes], [InfCarId] FROM [Informe5] WITH (NOLOCK) WHERE UPPER([InfCarDes]) = 'VARIOS' ORDER BY [InfCarId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00U12,100,GxCacheFrequency.OFF,false,false ) ,
                new CursorDef("P00U13", "INSERT INTO [Informe5]([InfCarId], [InfCarDes]) VALUES(@InfCarId, @InfCarDes)", GxErrorMask.GX_NOMASK, prmP00U13)
               ,new CursorDef("P00U14", "UPDATE [Informe] SET [InfCarId]=@InfCarId  WHERE [InfCarId] = 0", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, prmP00U14)
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         // Copies the current row into slot 0 of the buffers that initialize registered for cursor
         // 0: the description (up to 60 characters) into buf[0] and the id into buf[1].
         switch ( cursor )
         {
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 60) ;
                  ((short[]) buf[1])[0] = rslt.getShort(2) ;
                  return;
         }
      }

      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         // Binds values in the order of each cursor's ParDef list, e.g. id then description for
         // the INSERT.
         base.setParameters(cursor, stmt, parms);
      }

   }

}
