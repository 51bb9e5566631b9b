/*
 * Upgrades the database schema and data to configuration version 45. It extends the Usuarios
 * table, creates the UsuHistCont table and rebuilds UsuContra as a VARCHAR(512) column, then
 * rewrites stored user passwords and profile permission strings. executePrivate runs the DDL
 * first: one statement goes through an external SQL helper with decrypted credentials, and the
 * rest go through executeDdl on the Default data store. Cursor P01002 then walks the flagged
 * users, and S111 walks all profiles. The four cursors are defined in pcnv450__default and read
 * into the P01002_/P01004_ arrays that initialize registers, so initialize must run before
 * executePrivate.
 */
using System;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Net.Security;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Http;
using GeneXus.Http.Client;
using GeneXus.Mail;
using GeneXus.Procedure;
using GeneXus.Report;
using GeneXus.Resources;
using GeneXus.Utils;
using GeneXus.Web.Security;
using GeneXus.Programs.genexuscryptography;
namespace GeneXus.Programs {
   /// <summary>
   /// Conversion procedure that takes the configuration version by reference and returns the value
   /// left after the version-recording calls at the end of executePrivate.
   /// </summary>
   public class pcnv450 : GXProcedure
   {
      /// <summary>
      /// Standalone entry: builds its own context and loads every data store, and IsMain = true
      /// lets cleanup close the connections it opened.
      /// </summary>
      public pcnv450( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores(context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Nested entry: reuses the caller's context, and IsMain = false keeps cleanup from closing
      /// connections the caller still owns.
      /// </summary>
      public pcnv450( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( ref decimal aP0_CfVersion )
      {
         // The incoming version is copied in before initialize; the caller gets back whatever
         // executePrivate leaves in AV8CfVersion.
         this.AV8CfVersion = aP0_CfVersion;
         initialize();
         executePrivate();
         aP0_CfVersion=this.AV8CfVersion;
      }

      public decimal executeUdp( )
      {
         // Passes the aP0_CfVersion field as input; after execute, that field holds the result,
         // because it is bound by reference.
         this.execute(ref aP0_CfVersion);
         return AV8CfVersion ;
      }

      public void executeSubmit( ref decimal aP0_CfVersion )
      {
         pcnv450 objpcnv450;
         // A fresh instance with its own context runs the work, so the queued thread does not
         // share this object's cursors or fields.
         objpcnv450 = new pcnv450();
         objpcnv450.AV8CfVersion = aP0_CfVersion;
         objpcnv450.context.SetSubmitInitialConfig(context);
         objpcnv450.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnv450);
         // Returns this instance's AV8CfVersion immediately, not the value the queued instance
         // produces later.
         aP0_CfVersion=this.AV8CfVersion;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnv450)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Logs the failure under "Design" and rethrows it on the pool thread, since no caller
            // is waiting to catch it.
            GXUtil.SaveToEventLog("Design", e);
            throw ;
         }
      }

      void executePrivate( )
      {
         new getglobal(context ).execute( out  AV11SDTGlobal) ;
         AV22base = AV11SDTGlobal.gxTpr_Base;
         new pdecryp64(context ).execute(  AV11SDTGlobal.gxTpr_Usuariobd, out  AV12usuarioBD) ;
         new pdecryp64(context ).execute(  AV11SDTGlobal.gxTpr_Contraseniabd, out  AV13contraseniaBD) ;
         AV14Servidor = AV11SDTGlobal.gxTpr_Servidor;
         AV20Sql = "ALTER TABLE " + StringUtil.Trim( AV22base) + ".dbo.[Usuarios] ADD [UsuBloquea] BIT NULL CONSTRAINT UsuBloqueaUsuarios_DEFAULT DEFAULT Convert(BIT,0) WITH VALUES";
         GXt_int2 = AV19retN;
         // Runs on a separate connection built from the decrypted user, password and server. The
         // status code lands in AV19retN through the int temporary and the message in AV15retMsg.
         AV21Execsql.execsql( AV12usuarioBD, AV13contraseniaBD, AV14Servidor, AV20Sql, out  GXt_int2, out  AV15retMsg) ;
         AV19retN = Convert.ToInt16(GXt_int2);
         AV20Sql = "ALTER TABLE " + StringUtil.Trim( AV22base) + ".dbo.[Usuarios] DROP CONSTRAINT UsuBloqueaUsuarios_DEFAULT";
         GXt_int2 = AV19retN;
         AV21Execsql.execsql( AV12usuarioBD, AV13contraseniaBD, AV14Servidor, AV20Sql, out  GXt_int2, out  AV15retMsg) ;
         AV19retN = Convert.ToInt16(GXt_int2);
         executeDdl( "  ALTER TABLE [Usuarios] ADD [UsuFecBloq] DATETIME NOT NULL CONSTRAINT UsuFecBloqUsuarios_DEFAULT DEFAULT Convert(DATETIME,'17530101',112),[UsuPrimera] BIT NOT NULL CONSTRAINT UsuPrimeraUsuarios_DEFAULT DEFAULT Convert(BIT,0),[UsuConAnti] BIT NOT NULL CONSTRAINT UsuConAntiUsuarios_DEFAULT DEFAULT Convert(INT,1) ");
         executeDdl( "  ALTER TABLE [Usuarios] DROP CONSTRAINT UsuFecBloqUsuarios_DEFAULT ");
         executeDdl( "  ALTER TABLE [Usuarios] DROP CONSTRAINT UsuPrimeraUsuarios_DEFAULT ");
         executeDdl( "  ALTER TABLE [Usuarios] DROP CONSTRAINT UsuConAntiUsuarios_DEFAULT ");
         executeDdl( "  CREATE TABLE [UsuHistCont] ( [UsuHistCId] INT NOT NULL IDENTITY ( 1 , 1 ), [UsuHistNom] NCHAR(20) NOT NULL,[UsuHistCon] VARCHAR(512) NOT NULL,[UsuHistNRe] CHAR(20) NOT NULL,[UsuHistFec] DATETIME NOT NULL,PRIMARY KEY ( [UsuHistCId] )) ");
         executeDdl( "  CREATE NONCLUSTERED INDEX [UUSUHISTCONT] ON [UsuHistCont] ([UsuHistNom]) ");
         // The foreign key needs Usuarios.UsuNombre to be a primary key or unique, as SQL Server
         // requires for a referenced column.
         executeDdl( "  ALTER TABLE [UsuHistCont] ADD CONSTRAINT [UUSUHISTCONT] FOREIGN KEY ( [UsuHistNom] ) REFERENCES [Usuarios]([UsuNombre]) ");
         executeDdl( "  ALTER TABLE [Usuarios] ALTER COLUMN [UsuFecBloq] DATETIME NULL ");
         executeDdl( "  ALTER TABLE [Usuarios] ALTER COLUMN [UsuPrimera] BIT NULL ");
         executeDdl( "  ALTER TABLE [Usuarios] ALTER COLUMN [UsuConAnti] BIT NULL ");
         // UsuContra is rebuilt through the temporary GX_AUX column: it is added, filled with the
         // right-trimmed old values, the old column is dropped, and GX_AUX is renamed. The order
         // matters, because dropping UsuContra before the copy would lose the data.
         executeDdl( "  ALTER TABLE [Usuarios] ADD [GX_AUX] VARCHAR(512) NULL CONSTRAINT GX_AUXUsuarios_DEFAULT DEFAULT '' ");
         executeDdl( "  ALTER TABLE [Usuarios] DROP CONSTRAINT GX_AUXUsuarios_DEFAULT ");
         executeDdl( "  UPDATE [Usuarios] SET [GX_AUX] = Rtrim([UsuContra]) ");
         executeDdl( "  ALTER TABLE [Usuarios] DROP COLUMN [UsuContra] ");
         executeDdl( "  EXEC sp_rename '[Usuarios].GX_AUX', 'UsuContra', 'COLUMN'; ");
         /* Using cursor P01002 */
         pr_default.execute(0);
         // Status 101 ends the loop. The cursor only selects rows with UsuConAnti = 1, and each
         // row is written back with UsuConAnti = false, so a second run skips users already
         // converted.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A2032UsuConAnti = P01002_A2032UsuConAnti[0];
            n2032UsuConAnti = P01002_n2032UsuConAnti[0];
            A1337UsuDatos = P01002_A1337UsuDatos[0];
            A3UsuContra = P01002_A3UsuContra[0];
            n3UsuContra = P01002_n3UsuContra[0];
            A1UsuNombre = P01002_A1UsuNombre[0];
            // Padding to 72 matches the length passed to pencriptar. The stored block is handled
            // as fixed-width text.
            AV9UsuDatos = StringUtil.PadR( A1337UsuDatos, 72, " ");
            new pencriptar(context ).execute(  AV9UsuDatos, 72,  "D", out  AV8error,  out  AV9UsuDatos) ;
            // Positions 33–52 of the mode "D" result are taken as the plain password.
            AV10UsuContrasenia = StringUtil.Substring( AV9UsuDatos, 33, 20);
            // Rebuilds the 72-character block with the password field blanked: characters 1–32,
            // then 20 spaces, then characters 53–72 (32 + 20 + 20 = 72).
            AV9UsuDatos = StringUtil.Substring( AV9UsuDatos, 1, 32) + StringUtil.Space( 20) + StringUtil.Substring( AV9UsuDatos, 53, 72);
            AV16HashedPassword = AV17Hashing.dohash( "SHA256", StringUtil.Trim( AV10UsuContrasenia));
            A3UsuContra = AV16HashedPassword;
            n3UsuContra = false;
            A2032UsuConAnti = false;
            n2032UsuConAnti = false;
            AV27UsuPerfil = StringUtil.Substring( AV9UsuDatos, 53, 20);
            AV26UsuPerfilEnc = StringUtil.PadR( AV27UsuPerfil, 20, " ");
            new pencriptar(context ).execute(  AV26UsuPerfilEnc, 20,  "E", out  AV8error,  out  AV26UsuPerfilEnc) ;
            // Mode "E" turns the blanked block back into its stored form before it is written to
            // UsuDatos.
            new pencriptar(context ).execute(  AV9UsuDatos, 72,  "E", out  AV8error,  out  AV9UsuDatos) ;
            A1337UsuDatos = AV9UsuDatos;
            /* Using cursor P01003 */
            pr_default.execute(1, new Object[] {n2032UsuConAnti, A2032UsuConAnti, n3UsuContra, A3UsuContra, A1337UsuDatos, A1UsuNombre});
            pr_default.close(1);
            // Marks Usuarios as changed so that cached query results for it are not reused.
            dsDefault.SmartCacheProvider.SetUpdated("Usuarios");
            pr_default.readNext(0);
         }
         pr_default.close(0);
         /* Execute user subroutine: 'UPDATEPROFILES' */
         S111 ();
         // S111 sets returnInSub to false on entry. A true value would make the procedure clean up
         // and stop before recording the version.
         if ( returnInSub )
         {
            cleanup();
            if (true) return;
         }
         // 45 goes to ppargns by reference with the keys "VARIOS" and "VERGEN", so whatever
         // ppargns leaves there is what the caller receives.
         AV8CfVersion = 45m;
         GXt_char1 = "VARIOS";
         GXt_char3 = "VERGEN";
         GXt_int4 = 0;
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char3, ref  GXt_int4, ref  AV8CfVersion) ;
         // A separate value, 10.51, is passed to pactversion by reference.
         AV10CfversionPrograma = 10.51m;
         new pactversion(context ).execute( ref  AV10CfversionPrograma) ;
         cleanup();
      }

      /// <summary>
      /// Runs one statement on the Default data store's connection and drops the command right
      /// after, so no command handle stays open between the DDL steps.
      /// </summary>
      protected void executeDdl( string aStatement )
      {
         cmdBuffer = aStatement;
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
      }

      /// <summary>
      /// Reads every profile, updates its permission string and writes each row back with cursor
      /// P01005.
      /// </summary>
      protected void S111( )
      {
         /* 'UPDATEPROFILES' Routine */
         returnInSub = false;
         /* Using cursor P01004 */
         pr_default.execute(2);
         while ( (pr_default.getStatus(2) != 101) )
         {
            A1219PrfDatos = P01004_A1219PrfDatos[0];
            A5PrfClave = P01004_A5PrfClave[0];
            // Padded to 282 to match the length passed to pencriptar.
            AV25PrfDatos = StringUtil.PadR( A1219PrfDatos, 282, " ");
            new pencriptar(context ).execute(  AV25PrfDatos, 282,  "D", out  AV8error,  out  AV25PrfDatos) ;
            // Characters 83–282 of the mode "D" result form the 200-character permission string.
            AV28Permisos = StringUtil.Substring( AV25PrfDatos, 83, 200);
            // Only when permission position 11 is "S" is position 52 also set to "S". Other
            // profiles are written back with their original PrfDatos.
            if ( StringUtil.StrCmp(StringUtil.Substring( AV28Permisos, 11, 1), "S") == 0 )
            {
               // 51 characters, then "S", then the rest from position 53, which keeps the length
               // at 200.
               AV28Permisos = StringUtil.Substring( AV28Permisos, 1, 51) + "S" + StringUtil.Substring( AV28Permisos, 53, -1);
               // Characters 1–82 plus the 200 permission characters restore the full 282-character
               // block before mode "E".
               AV25PrfDatos = StringUtil.Substring( AV25PrfDatos, 1, 82) + AV28Permisos;
               new pencriptar(context ).execute(  AV25PrfDatos, 282,  "E", out  AV8error,  out  AV25PrfDatos) ;
               A1219PrfDatos = AV25PrfDatos;
            }
            /* Using cursor P01005 */
            pr_default.execute(3, new Object[] {A1219PrfDatos, A5PrfClave});
            pr_default.close(3);
            dsDefault.SmartCacheProvider.SetUpdated("Perfiles");
            pr_default.readNext(2);
         }
         pr_default.close(2);
      }

      public override void cleanup( )
      {
         // Commits the work done through pr_default. cleanup is also reached on the early-return
         // path in executePrivate.
         context.CommitDataStores( "pcnv450", pr_default);
         CloseOpenCursors();
         if ( IsMain )
         {
            // Connections are closed only for a standalone run, because a nested run shares the
            // caller's context.
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Resets all working state and registers one buffer group per cursor index (0–3). The update
      /// cursors, 1 and 3, have empty groups because they return no rows.
      /// </summary>
      public override void initialize( )
      {
         AV11SDTGlobal = new SdtsdtGlobal(context);
         AV22base = "";
         AV12usuarioBD = "";
         AV13contraseniaBD = "";
         AV14Servidor = "";
         AV20Sql = "";
         AV21Execsql = new SdtA_VariosSQL(context);
         AV15retMsg = "";
         cmdBuffer = "";
         scmdbuf = "";
         P01002_A2032UsuConAnti = new bool[] {false} ;
         P01002_n2032UsuConAnti = new bool[] {false} ;
         P01002_A1337UsuDatos = new string[] {""} ;
         P01002_A3UsuContra = new string[] {""} ;
         P01002_n3UsuContra = new bool[] {false} ;
         P01002_A1UsuNombre = new string[] {""} ;
         A1337UsuDatos = "";
         A3UsuContra = "";
         A1UsuNombre = "";
         AV9UsuDatos = "";
         AV8error = "";
         AV10UsuContrasenia = "";
         AV16HashedPassword = "";
         AV17Hashing = new GeneXus.Programs.genexuscryptography.SdtHashing(context);
         AV27UsuPerfil = "";
         AV26UsuPerfilEnc = "";
         GXt_char1 = "";
         P01004_A1219PrfDatos = new string[] {""} ;
         P01004_A5PrfClave = new string[] {""} ;
         A1219PrfDatos = "";
         A5PrfClave = "";
         AV25PrfDatos = "";
         AV28Permisos = "";
         GXt_char3 = "";
         pr_default = new DataStoreProvider(context, new GeneXus.Programs.pcnv450__default(),
            new Object[][] {
                new Object[] {
               P01002_A2032UsuConAnti, P01002_n2032UsuConAnti, P01002_A1337UsuDatos, P01002_A3UsuContra, P01002_n3UsuContra, P01002_A1UsuNombre
               }
               , new Object[] {
               }
               , new Object[] {
               P01004_A1219PrfDatos, P01004_A5PrfClave
               }
               , new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      /// <summary>
      /// Status from the external SQL helper, kept across both helper calls.
      /// </summary>
      private short AV19retN ;
      private short GXt_int4 ;
      private int GXt_int2 ;
      /// <summary>
      /// Version passed in by the caller and handed back at the end.
      /// </summary>
      private decimal AV8CfVersion ;
      private decimal AV10CfversionPrograma ;
      private string AV22base ;
      private string AV12usuarioBD ;
      private string AV13contraseniaBD ;
      private string AV14Servidor ;
      private string AV20Sql ;
      private string AV15retMsg ;
      private string cmdBuffer ;
      private string scmdbuf ;
      private string A1337UsuDatos ;
      private string A1UsuNombre ;
      private string AV9UsuDatos ;
      private string AV8error ;
      private string AV10UsuContrasenia ;
      private string AV27UsuPerfil ;
      private string AV26UsuPerfilEnc ;
      private string GXt_char1 ;
      private string A5PrfClave ;
      private string AV28Permisos ;
      private string GXt_char3 ;
      private bool A2032UsuConAnti ;
      private bool n2032UsuConAnti ;
      private bool n3UsuContra ;
      private bool returnInSub ;
      private string A1219PrfDatos ;
      private string AV25PrfDatos ;
      private string A3UsuContra ;
      private string AV16HashedPassword ;
      private SdtHashing AV17Hashing ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private decimal aP0_CfVersion ;
      /// <summary>
      /// Command reused by executeDdl for each DDL statement.
      /// </summary>
      private GxCommand RGZ ;
      /// <summary>
      /// Cursor provider. Indices 0–3 match the CursorDef order in pcnv450__default.
      /// </summary>
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// Single-element fetch buffers for cursor P01002. getResults fills them in this order, and
      /// n-prefixed arrays hold the null flags.
      /// </summary>
      private bool[] P01002_A2032UsuConAnti ;
      private bool[] P01002_n2032UsuConAnti ;
      private string[] P01002_A1337UsuDatos ;
      private string[] P01002_A3UsuContra ;
      private bool[] P01002_n3UsuContra ;
      private string[] P01002_A1UsuNombre ;
      private string[] P01004_A1219PrfDatos ;
      private string[] P01004_A5PrfClave ;
      private SdtA_VariosSQL AV21Execsql ;
      private SdtsdtGlobal AV11SDTGlobal ;
   }

   /// <summary>
   /// Supplies the SQL text, parameters and result mapping for the four cursors that pcnv450 uses
   /// by index.
   /// </summary>
   public class pcnv450__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new UpdateCursor(def[1])
         ,new ForEachCursor(def[2])
         ,new UpdateCursor(def[3])
       };
    }

    /// <summary>
    /// Static, so the cursor definitions are built on first use and then shared by all instances.
    /// </summary>
    private static CursorDef[] def;
    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP01002;
          prmP01002 = new Object[] {
          };
          Object[] prmP01003;
          // Parameter order and types here must match the argument array passed for cursor 1 in
          // executePrivate.
          prmP01003 = new Object[] {
          new ParDef("@UsuConAnti",GXType.Boolean,4,0){Nullable=true} ,
          new ParDef("@UsuContra",GXType.VarChar,512,0){Nullable=true} ,
          new ParDef("@UsuDatos",GXType.Char,72,0) ,
          new ParDef("@UsuNombre",GXType.NChar,20,0)
          };
          Object[] prmP01004;
          prmP01004 = new Object[] {
          };
          Object[] prmP01005;
          prmP01005 = new Object[] {
          new ParDef("@PrfDatos",GXType.VarChar,282,0) ,
          new ParDef("@PrfClave",GXType.NChar,20,0)
          };
          def= new CursorDef[] {
              new CursorDef("P01002", "SELECT [UsuConAnti], [UsuDatos], [UsuContra], [UsuNombre] FROM [Usuarios] WITH (UPDLOCK) WHERE [UsuConAnti] = 1 ORDER BY [UsuNombre] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP01002,1, GxCacheFrequency.OFF,true,false )
             ,new CursorDef("P01003", "UPDATE [Usuarios] SET [UsuConAnti]=@UsuConAnti, [UsuContra]=@UsuContra, [UsuDatos]=@UsuDatos  WHERE [UsuNombre] = @UsuNombre", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP01003)
             ,new CursorDef("P01004", "SELECT [PrfDatos], [PrfClave] FROM [Perfiles] WITH (UPDLOCK) ORDER BY [PrfClave] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP01004,1, GxCacheFrequency.OFF,true,false )
             ,new CursorDef("P01005", "UPDATE [Perfiles] SET [PrfDatos]=@PrfDatos  WHERE [PrfClave] = @PrfClave", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP01005)
          };
       }
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // Case 0 fills the six P01002 buffers. The wasNull calls after columns 1 and 3 supply
             // the null flags for UsuConAnti and UsuContra.
             case 0 :
                ((bool[]) buf[0])[0] = rslt.getBool(1) ;
                ((bool[]) buf[1])[0] = rslt.wasNull(1);
                ((string[]) buf[2])[0] = rslt.getString(2, 72) ;
                ((string[]) buf[3])[0] = rslt.getVarchar(3) ;
                ((bool[]) buf[4])[0] = rslt.wasNull(3);
                ((string[]) buf[5])[0] = rslt.getString(4, 20) ;
                return;
             // Case 2 fills the P01004 buffers. The update cursors, 1 and 3, never reach
             // getResults.
             case 2 :
                ((string[]) buf[0])[0] = rslt.getLongVarchar(1) ;
                ((string[]) buf[1])[0] = rslt.getString(2, 20) ;
                return;
       }
    }

 }

}
