/*
 * Runs a fixed batch of SQL statements against the "Default" data store to extend its schema and
 * adjust its data, then records a version value. Each entry point (execute, executeUdp,
 * executeSubmit) copies the version argument into AV8Cfversion, resets the working fields in
 * initialize, and runs executePrivate. executePrivate issues each statement in turn through a
 * fresh GxCommand built over cmdBuffer, and drops that command once it has run. The batch adds
 * columns, tables and indexes, fills the new flag columns with defaults, remaps and deletes rows
 * in informe1 to informe4, and then calls pcnv370ini, ppargns and pactversion. cleanup closes
 * connections only when this instance built its own context.
 */
using GeneXus.Utils;
using GeneXus.Resources;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Search;
using System;
using System.Threading;
namespace GeneXus.Programs
{
   /// <summary>
   /// A GXProcedure whose run state lives in instance fields, so one object serves one run at a
   /// time. executeSubmit builds a separate instance for the background run rather than sharing
   /// this one.
   /// </summary>
   public class pcnv370 : GXProcedure
   {
      /// <summary>
      /// Temporary set to 0 just before it is passed by reference as the third argument to ppargns.
      /// </summary>
      short GXt_int3 ;
      /// <summary>
      /// Version value of the run. It is set from the caller's argument, overwritten with 37 in
      /// executePrivate, passed by reference to ppargns, and copied back out by execute.
      /// </summary>
      decimal AV8Cfversion ;
      /// <summary>
      /// Holds 10.06, which is handed by reference to pactversion near the end of executePrivate.
      /// </summary>
      decimal AV10CfversionPrograma ;
      /// <summary>
      /// SQL text of the statement being built. Each GxCommand receives the string when it is
      /// constructed, and strings are immutable, so assigning a new value afterwards leaves that
      /// command's text as it was.
      /// </summary>
      string cmdBuffer ;
      /// <summary>
      /// String temporary that carries the first text argument to ppargns by reference. GXt_char2
      /// below carries the second.
      /// </summary>
      string GXt_char1 ;
      string GXt_char2 ;
      /// <summary>
      /// Data stores looked up by name from the context in both constructors. Every statement in
      /// executePrivate runs on dsDefault.
      /// </summary>
      GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS ;
      GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER ;
      GeneXus.Data.IGxDataStore dsMaster ;
      GeneXus.Data.IGxDataStore dsDefault ;
      /// <summary>
      /// Backing argument for executeUdp. Only the ref write-back in that call assigns it, so on a
      /// fresh instance it is passed in as 0.
      /// </summary>
      private decimal aP0_Cfversion ;
      /// <summary>
      /// Reused for every statement: each step replaces it with a new GxCommand and drops that
      /// command after executing it.
      /// </summary>
      GxCommand RGZ ;

      /// <summary>
      /// Standalone constructor. It creates its own GxContext, loads the configured data stores,
      /// and fetches the four named stores. It also sets the default theme.
      /// </summary>
      public pcnv370( )
      {
         context = new GeneXus.Application.GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore( "TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
         dsMaster = context.GetDataStore( "Master");
         dsDefault = context.GetDataStore( "Default");
         // Marks this instance as owner of its context, so cleanup closes the connections this
         // context opened.
         IsMain = true ;
         context.SetDefaultTheme("Gente") ;
      }

      /// <summary>
      /// Constructor for calls from another program. It reuses the caller's context, and with it
      /// the caller's connections.
      /// </summary>
      public pcnv370( IGxContext context )
      {
         this.context = context;
         // With IsMain false, cleanup leaves the shared connections open for the caller.
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore( "TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
         dsMaster = context.GetDataStore( "Master");
         dsDefault = context.GetDataStore( "Default");
      }

      /// <summary>
      /// Synchronous entry point. If executePrivate throws, the copy-back on the last line is
      /// skipped, and the caller's variable keeps the value it passed in.
      /// </summary>
      public void execute( ref decimal aP0_Cfversion )
      {
         // The argument must be stored before executePrivate runs, although executePrivate later
         // replaces it with 37 before using it.
         this.AV8Cfversion = aP0_Cfversion ;
         initialize();
         executePrivate();
         // Returns the value AV8Cfversion holds after ppargns, because pactversion is given
         // AV10CfversionPrograma and does not touch AV8Cfversion.
         aP0_Cfversion=this.AV8Cfversion;
      }

      /// <summary>
      /// Returns the resulting version as a return value instead of through a ref argument. On a
      /// fresh instance the input is 0. After a normal run the result is whatever ppargns left in
      /// AV8Cfversion after it was set to 37.
      /// </summary>
      public decimal executeUdp( )
      {
         execute( ref aP0_Cfversion);
         return AV8Cfversion ;
      }

      /// <summary>
      /// Runs the batch on a thread-pool thread using a new standalone instance. That instance gets
      /// its own context, with the submit settings copied from this one. The call returns without
      /// waiting.
      /// </summary>
      public void executeSubmit( ref decimal aP0_Cfversion )
      {
         pcnv370 objpcnv370;
         objpcnv370 = new pcnv370();
         objpcnv370.AV8Cfversion = aP0_Cfversion ;
         // Copies the submit configuration from this instance's context into the new instance's
         // own context. The new context was created in the parameterless constructor, so cleanup
         // there closes its connections.
         objpcnv370.context.SetSubmitInitialConfig(context);
         objpcnv370.initialize();
         // The new instance is passed as the state object, so executePrivateCatch runs that
         // instance's batch and not this one's.
         ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new WaitCallback(executePrivateCatch)), objpcnv370);
         // Writes back this instance's AV8Cfversion, not anything from the queued run, which may
         // not have started yet.
         aP0_Cfversion=this.AV8Cfversion;
      }

      /// <summary>
      /// Thread-pool callback. It casts the state object back to pcnv370 and runs that instance's
      /// batch.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnv370)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Records the exception in the event log under the "Design" source before it leaves
            // the callback.
            GXUtil.SaveToEventLog("Design", e);
            // A bare throw rethrows the same exception with its original stack trace, so the
            // failure is not swallowed after logging.
            throw;
         }
      }

      /// <summary>
      /// Runs every statement in a fixed order on one data store. Each step sets cmdBuffer, wraps
      /// it in a new GxCommand with the same error mask, executes it, and drops the command. Later
      /// steps depend on earlier ones: the updates and indexes name columns that the ALTER TABLE
      /// steps add, and the informe deletes follow the camid remaps.
      /// </summary>
      void executePrivate( )
      {
         // Adds five nullable columns to HORARIOS in one statement, so existing rows get NULL in
         // each. The update further down sets only HorDecreto to 'N'; the other four stay NULL.
         cmdBuffer="  ALTER TABLE [HORARIOS] ADD [HorObserva] char(1000) null ,[HorInterme] char(1000) null ,[HorDecreto] char(1) null ,[HorJornada] char(1) null ,[HorTipo] char(1) null ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         // Combines the object-exists and lock-loop mask flags with GX_NOMASK. Every statement in
         // this method uses the same mask, and GxCommand decides which errors it lets pass.
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // Creates HORARIO with a two-column primary key on HorId and HorDefId, so each pair can
         // appear only once. The seven day columns and the smallmoney entry and exit values are
         // all nullable.
         cmdBuffer="  CREATE TABLE [HORARIO] ([HorId] smallint NOT null ,[HorDefId] smallint NOT null ,[HorLunes] smallint null ,[HorMartes] smallint null , [HorMiercol] smallint null ,[HorJueves] smallint null , [HorViernes] smallint null ,[HorSabado] smallint null ,[HorDomingo] smallint null ,[HorEntrada] smallmoney null ,[HorSalida] smallmoney null PRIMARY KEY([HorId],[HorDefId])) ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // Must follow the ALTER TABLE that creates HorDecreto. It has no WHERE clause, so it sets
         // every row, including any row that already held a value.
         cmdBuffer="  UPDATE [HORARIOS] SET [HorDecreto] = 'N' ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // AREATRAB keys on five columns. SbGrupoCod, CapCod and BandejaCod have no explicit NULL
         // clause, and in SQL Server primary key columns are made NOT NULL.
         cmdBuffer="  CREATE TABLE [AREATRAB] ([GrupoCod] smallint NOT null, [SbGrupoCod] int, [CapCod] smallint, [BandejaCod] smallint, [AreaCod] smallint NOT null, [AreaDesc] char(80) null, PRIMARY KEY([GrupoCod],[SbGrupoCod],[CapCod],[BandejaCod],[AreaCod])) ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // CATETRAB repeats the AREATRAB key columns and adds CateCod as a sixth, so a key differs
         // from its AREATRAB counterpart only by CateCod.
         cmdBuffer="  CREATE TABLE [CATETRAB] ([GrupoCod] smallint NOT null, [SbGrupoCod] int, [CapCod] smallint, [BandejaCod] smallint, [AreaCod] smallint NOT null, [CateCod] smallint NOT null, [CateDesc] char(80) null, PRIMARY KEY([GrupoCod],[SbGrupoCod],[CapCod],[BandejaCod],[AreaCod],[CateCod])) ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // Adds twenty-two nullable columns to CARGOSFU in one statement. The index and update
         // steps that follow, which name these columns, depend on this step having run.
         cmdBuffer="  ALTER TABLE [CARGOSFU] ADD [HorIdPTU] smallint null, [SalarioObs] TEXT null, [RemVarDesc] TEXT null, [MontoVaria] money null, [OtraRemVar] char(1) null, [Toneladas] smallint null, [Kilometros] smallint null, [PVAlimenta] char(1) null, [RemFijDesc] TEXT null, [MontoOtrRe] money null, [OtraRemune] char(1) null, [MontoTicke] money null, [Tickets] char(1) null, [Alimentaci] char(1) null, [Vivienda] char(1) null, [SuelBase] smallint null, [RemConfide] char(1) null, [CatObs] TEXT null, [CateCod] smallint null, [AreaCod] smallint null, [NivelAnios] smallint null, [NivelEduca] smallint null ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // Indexes existing grouping columns of CARGOSFU together with AreaCod and CateCod, two of
         // the columns just added.
         cmdBuffer="  CREATE NONCLUSTERED INDEX [ICARGO18] ON [CARGOSFU] ([FunGruCod] ,[FunSBGruCo],[CapCod],[BandejaCod],[AreaCod],[CateCod]) ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // Single-column index on HorIdPTU, which was also added by the ALTER TABLE above.
         cmdBuffer="  CREATE NONCLUSTERED INDEX [ICARGO17] ON [CARGOSFU] ([HorIdPTU]) ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // This update and the next six give every CARGOSFU row 'N' in one of the new
         // one-character flag columns. None of them has a WHERE clause, so any value already
         // present is overwritten as well.
         cmdBuffer="  update cargosfu set RemConfide = 'N' ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update cargosfu set Vivienda = 'N' ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update cargosfu set Alimentaci = 'N' ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update cargosfu set Tickets = 'N' ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update cargosfu set OtraRemune = 'N' ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update cargosfu set PVAlimenta = 'N' ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update cargosfu set OtraRemVar = 'N' ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // SuelBase is a smallint, so it is set to the number 1 for all rows rather than to a flag
         // letter.
         cmdBuffer="  update cargosfu set SuelBase = 1 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // For each of informe1 to informe4, rows with camid 30 are moved to 667 and rows with
         // camid 31 are moved to 668. These remaps must run before the deletes of 30 and 31 below.
         cmdBuffer="  update informe1 set camid = 667 where camid = 30   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update informe1 set camid = 668 where camid = 31   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update informe2 set camid = 667 where camid = 30   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update informe2 set camid = 668 where camid = 31   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update informe3 set camid = 667 where camid = 30   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update informe3 set camid = 668 where camid = 31   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update informe4 set camid = 667 where camid = 30   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  update informe4 set camid = 668 where camid = 31   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // Deletes rows with camid 30 and then 31 from the four informe tables. Because the remaps
         // already ran, these deletes reach only rows that the updates left in place.
         cmdBuffer="  delete from informe1 where camid = 30   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 30 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 30 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 30 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe1 where camid = 31   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 31 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 31 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 31 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // From here on, each listed camid (135, 137, 138, 156, 161, 162, 305, 306, 307, 303, 304)
         // is deleted from informe1, informe2, informe3 and informe4, four statements per value,
         // in the order written.
         cmdBuffer="  delete from informe1 where camid = 135   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 135 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 135 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 135 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe1 where camid = 137   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 137 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 137 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 137 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe1 where camid = 138   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 138 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 138 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 138 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe1 where camid = 156   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 156 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 156 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 156 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe1 where camid = 161   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 161 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 161 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 161 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe1 where camid = 162   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 162 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 162 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 162 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe1 where camid = 305   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 305 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 305 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 305 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe1 where camid = 306   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 306 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 306 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 306 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe1 where camid = 307   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 307 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 307 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 307 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe1 where camid = 303   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 303 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 303 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 303 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe1 where camid = 304   ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe2 where camid = 304 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe3 where camid = 304 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  delete from informe4 where camid = 304 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null );
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // Runs pcnv370ini on the same context once all statements have been issued.
         new pcnv370ini(context ).execute();
         // Sets the version to 37 just before ppargns receives it by reference, along with the two
         // fixed text values and the zero counter.
         this.AV8Cfversion = 37;
         GXt_char1 = "VARIOS";
         GXt_char2 = "VERGEN";
         GXt_int3 = 0;
         // All four arguments are passed by reference, so AV8Cfversion ends up holding whatever
         // ppargns leaves in it, and execute returns that value to the caller.
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8Cfversion) ;
         // The m suffix makes 10.06 a decimal literal, so it is held exactly rather than as a
         // double.
         AV10CfversionPrograma = 10.06m;
         new pactversion(context ).execute( ref  AV10CfversionPrograma) ;
         // Reached only on normal completion. An exception thrown by any earlier step skips
         // cleanup, along with the version calls above it.
         cleanup();
      }

      /// <summary>
      /// Closes cursors first. Connections are closed only when this instance created its own
      /// context (IsMain), so a caller's shared context stays open. ExitApp runs in both cases.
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

      /// <summary>
      /// Has no body; every GxCommand in executePrivate is dropped right after it runs.
      /// </summary>
      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Resets the working strings and the context error code. execute and executeSubmit call it
      /// before the batch runs, so Gx_err starts at 0 for each run.
      /// </summary>
      public override void initialize( )
      {
         cmdBuffer = "" ;
         GXt_char1 = "" ;
         GXt_char2 = "" ;
         context.Gx_err = 0 ;
      }

   }

}
