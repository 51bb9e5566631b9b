/*
 * Answers a request for staff leave records and writes a progress log for it. The execute
 * overloads copy their arguments into fields, initialize sets up the two cursors and their row
 * buffers, and executePrivate does the work. executePrivate checks that the Gente.ini file and
 * server settings can be read, checks the credentials and the date period, and stores the trimmed
 * credentials in the global record. It then runs S122 once per staff id, taking the ids from
 * cursor 0 when the request lists none, or from the request list. S122 appends every matching
 * leave row to the output, and a summary message is added at the end. The S subroutines signal an
 * early exit through the shared returnInSub flag, and each caller checks that flag and runs
 * cleanup before returning.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.WebControls;
using GeneXus.Http;
using GeneXus.Encryption;
using GeneXus.Http.Server;
using System.Threading;
using System.Xml.Serialization;
using System.Web.Security;
using System.Net.Mail;
using GeneXus.XML;
using GeneXus.Services;
namespace GeneXus.Programs {
   public class pgetlicfun : GXProcedure
   {
      /// <summary>
      /// Creates its own context and loads every data store, so IsMain is true and cleanup will
      /// close the connections this instance opened.
      /// </summary>
      public pgetlicfun( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Shares the caller's context, so IsMain is false and cleanup leaves the caller's
      /// connections open.
      /// </summary>
      public pgetlicfun( IGxContext context )
      {
         this.context = context;
         IsMain = false ;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Runs synchronously on this instance. The output object passed by reference is filled in
      /// place, and the same reference is written back after executePrivate finishes.
      /// </summary>
      public void execute( string aP0_baseDatos ,
                           string aP1_usuario ,
                           string aP2_contrasenia ,
                           SdtSDT_WSGetLicFun_IN aP3_SDT_WSGetLicFun_IN ,
                           ref SdtSDT_WSGetLicFun_OUT aP4_SDT_WSGetLicFun_OUT )
      {
         this.AV8baseDatos = aP0_baseDatos;
         this.AV25usuario = aP1_usuario;
         this.AV9contrasenia = aP2_contrasenia;
         this.AV19SDT_WSGetLicFun_IN = aP3_SDT_WSGetLicFun_IN;
         this.AV20SDT_WSGetLicFun_OUT = aP4_SDT_WSGetLicFun_OUT;
         initialize();
         executePrivate();
         aP4_SDT_WSGetLicFun_OUT=this.AV20SDT_WSGetLicFun_OUT;
      }

      /// <summary>
      /// Calls execute with the field aP4_SDT_WSGetLicFun_OUT as the output argument and returns
      /// the object held in AV20 afterwards.
      /// </summary>
      public SdtSDT_WSGetLicFun_OUT executeUdp( string aP0_baseDatos ,
                                                string aP1_usuario ,
                                                string aP2_contrasenia ,
                                                SdtSDT_WSGetLicFun_IN aP3_SDT_WSGetLicFun_IN )
      {
         execute(aP0_baseDatos, aP1_usuario, aP2_contrasenia, aP3_SDT_WSGetLicFun_IN, ref aP4_SDT_WSGetLicFun_OUT);
         return AV20SDT_WSGetLicFun_OUT ;
      }

      /// <summary>
      /// Builds a separate instance with its own context and copies this context's submit settings
      /// into it. It then queues that instance's executePrivate on the thread pool, so the call
      /// returns before any records are gathered.
      /// </summary>
      public void executeSubmit( string aP0_baseDatos ,
                                 string aP1_usuario ,
                                 string aP2_contrasenia ,
                                 SdtSDT_WSGetLicFun_IN aP3_SDT_WSGetLicFun_IN ,
                                 ref SdtSDT_WSGetLicFun_OUT aP4_SDT_WSGetLicFun_OUT )
      {
         pgetlicfun objpgetlicfun;
         objpgetlicfun = new pgetlicfun();
         objpgetlicfun.AV8baseDatos = aP0_baseDatos;
         objpgetlicfun.AV25usuario = aP1_usuario;
         objpgetlicfun.AV9contrasenia = aP2_contrasenia;
         objpgetlicfun.AV19SDT_WSGetLicFun_IN = aP3_SDT_WSGetLicFun_IN;
         objpgetlicfun.AV20SDT_WSGetLicFun_OUT = aP4_SDT_WSGetLicFun_OUT;
         objpgetlicfun.context.SetSubmitInitialConfig(context);
         objpgetlicfun.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpgetlicfun);
         aP4_SDT_WSGetLicFun_OUT=this.AV20SDT_WSGetLicFun_OUT;
      }

      /// <summary>
      /// Runs on the pool thread. Any exception is written to the event log under "Design" and then
      /// rethrown.
      /// </summary>
      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pgetlicfun)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw ;
         }
      }

      void executePrivate( )
      {
         // Gets a path for the run's text log from creaarchivotmppath. Every later S141 call
         // appends to the file at that path.
         GXt_char1 = AV16LogGetLicFunPath;
         new creaarchivotmppath(context ).execute( "LogGetLicFun", "txt", out  GXt_char1) ;
         AV16LogGetLicFunPath = GXt_char1;
         AV12FileLog.Source = AV16LogGetLicFunPath;
         GXt_char1 = "";
         // Gets the location of Gente.ini. A missing or unreachable file sets the error flag and
         // adds a message, and the steps below then still run.
         new getgenteinipath(context ).execute( out  GXt_char1) ;
         AV11File.Source = GXt_char1;
         if ( ! ( AV11File.Exists() ) )
         {
            AV17mensaje = "No existe el archivo Gente.ini o no se puede acceder.";
            S141 ();
            if (returnInSub) { cleanup(); return; }
            S151 ();
            if (returnInSub) { cleanup(); return; }
         }
         else
         {
            // Reads the server settings. A retN of 1 is reported with the same message as a
            // missing Gente.ini.
            new leeservidor(context ).execute( out  AV24Servidor, out  AV26UsuarioBD, out  AV10ContraseniaBD, out  AV18retN) ;
            if ( AV18retN == 1 )
            {
               AV17mensaje = "No existe el archivo Gente.ini o no se puede acceder.";
               S141 ();
               if (returnInSub) { cleanup(); return; }
               S151 ();
               if (returnInSub) { cleanup(); return; }
            }
         }
         // Gx_date was set to today in initialize, so the start entry carries the current date and
         // time.
         AV15hora = context.localUtil.Time( );
         AV17mensaje = "Fecha: " + context.localUtil.DToC( Gx_date, 2, "/") + ", Hora: "+AV15hora+". Inicia proceso para obtener licencias de funcionarios.";
         S141 ();
         if (returnInSub) { cleanup(); return; }
         // Logs the full request serialized as XML before any validation, so rejected requests
         // also appear in the log.
         AV17mensaje = "Archivo xml: "+AV19SDT_WSGetLicFun_IN.ToXml(false, true, "", "");
         S141 ();
         if (returnInSub) { cleanup(); return; }
         // RTrim makes a value of only spaces count as missing. For example, a usuario of "   "
         // trims to "" and the request is rejected. In these error branches S151 adds the message
         // to the output before S141 logs it.
         if ( ( String.IsNullOrEmpty(StringUtil.RTrim( AV8baseDatos)) ) || ( String.IsNullOrEmpty(StringUtil.RTrim( AV25usuario)) ) || ( String.IsNullOrEmpty(StringUtil.RTrim( AV9contrasenia)) ) )
         {
            AV17mensaje = "Falta indicar Base de Datos, Contraseña o Usuario";
            S151 ();
            if (returnInSub) { cleanup(); return; }
            S141 ();
            if (returnInSub) { cleanup(); return; }
         }
         else if ( (DateTime.MinValue==AV19SDT_WSGetLicFun_IN.gxTpr_Fechainicial) || (DateTime.MinValue==AV19SDT_WSGetLicFun_IN.gxTpr_Fechafinal) || (DateTimeUtil.ResetTime(AV19SDT_WSGetLicFun_IN.gxTpr_Fechainicial)>DateTimeUtil.ResetTime(AV19SDT_WSGetLicFun_IN.gxTpr_Fechafinal)) )
         {
            // Reached when either date is unset (DateTime.MinValue) or when the start day is after
            // the end day. ResetTime compares dates only, so a start of the 10th at 15:00 and an
            // end of the 10th at 08:00 are equal and pass.
            AV17mensaje = "Período incorrecto";
            S151 ();
            if (returnInSub) { cleanup(); return; }
            S141 ();
            if (returnInSub) { cleanup(); return; }
         }
         else
         {
            // Reads the global record, replaces its base, user and password with the trimmed
            // inputs, and writes it back before any cursor is opened.
            new getglobal(context ).execute( out  AV23sdtGlobal) ;
            AV23sdtGlobal.gxTpr_Base = StringUtil.Trim( AV8baseDatos);
            AV23sdtGlobal.gxTpr_Usunombre = StringUtil.Trim( AV25usuario);
            AV23sdtGlobal.gxTpr_Usucontra = StringUtil.Trim( AV9contrasenia);
            new setglobal(context ).execute( ref  AV23sdtGlobal) ;
            // An empty Funcionarios list means every id returned by cursor 0 is queried. Otherwise
            // only the listed ids are queried.
            if ( AV19SDT_WSGetLicFun_IN.gxTpr_Funcionarios.Count == 0 )
            {
               S111 ();
               if (returnInSub) { cleanup(); return; }
            }
            else
            {
               S131 ();
               if (returnInSub) { cleanup(); return; }
            }
            // Datos collects rows from all staff queried. For example, 3 rows give "Se obtuvo 3
            // registros.", because Str pads the count to 10 characters and Trim removes the
            // padding. The error flag is not touched here.
            if ( AV20SDT_WSGetLicFun_OUT.gxTpr_Datos.Count > 0 )
            {
               AV27count = AV20SDT_WSGetLicFun_OUT.gxTpr_Datos.Count;
               AV17mensaje = "Proceso finalizado correctamente. Se obtuvo " + StringUtil.Trim( StringUtil.Str( (decimal)(AV27count), 10, 0)) + " registros.";
               AV22SDT_WSGetLicFun_OUT_Msg_Item = new SdtSDT_WSGetLicFun_OUT_MensajesItem(context);
               AV22SDT_WSGetLicFun_OUT_Msg_Item.gxTpr_Mensaje = AV17mensaje;
               AV20SDT_WSGetLicFun_OUT.gxTpr_Mensajes.Add(AV22SDT_WSGetLicFun_OUT_Msg_Item, 0);
            }
            else
            {
               AV17mensaje = "No se obtuvo registros para los datos recibidos.";
               AV22SDT_WSGetLicFun_OUT_Msg_Item = new SdtSDT_WSGetLicFun_OUT_MensajesItem(context);
               AV22SDT_WSGetLicFun_OUT_Msg_Item.gxTpr_Mensaje = AV17mensaje;
               AV20SDT_WSGetLicFun_OUT.gxTpr_Mensajes.Add(AV22SDT_WSGetLicFun_OUT_Msg_Item, 0);
            }
            S141 ();
            if (returnInSub) { cleanup(); return; }
         }
         cleanup();
      }

      /// <summary>
      /// Walks cursor 0 until getStatus returns 101, which ends the loop. Each row's FunId is
      /// placed in AV13FunId for S122. If S122 signals an exit, the cursor is closed and
      /// returnInSub is set again so that executePrivate also stops.
      /// </summary>
      protected void S111( )
      {
         returnInSub = false;
         /* Using cursor P012S2 */
         pr_default.execute(0);
         while ( (pr_default.getStatus(0) != 101) )
         {
            A72FunNom1 = P012S2_A72FunNom1[0];
            A36FunId = P012S2_A36FunId[0];
            n36FunId = P012S2_n36FunId[0];
            AV13FunId = A36FunId;
            S122 ();
            if ( returnInSub )
            {
               pr_default.close(0);
               returnInSub = true;
               return;
            }
            pr_default.readNext(0);
         }
         pr_default.close(0);
      }

      /// <summary>
      /// Walks the request's id list with a 1-based index. For example, a list {5, 9} sets
      /// AV13FunId to 5 and then to 9, running S122 after each.
      /// </summary>
      protected void S131( )
      {
         returnInSub = false;
         AV32GXV1 = 1;
         while ( AV32GXV1 <= AV19SDT_WSGetLicFun_IN.gxTpr_Funcionarios.Count )
         {
            AV14FunIdItem = (int)(AV19SDT_WSGetLicFun_IN.gxTpr_Funcionarios.GetNumeric(AV32GXV1));
            AV13FunId = AV14FunIdItem;
            S122 ();
            if (returnInSub) return;
            AV32GXV1 = (int)(AV32GXV1+1);
         }
      }

      /// <summary>
      /// Opens cursor 1 with the current staff id and the request's start and end dates. Each row
      /// is read into index 0 of the P012S3 buffers, so every readNext overwrites the previous row.
      /// Rows are added to the shared output, so results from several staff accumulate in one
      /// collection.
      /// </summary>
      protected void S122( )
      {
         returnInSub = false;
         /* Using cursor P012S3 */
         pr_default.execute(1, new Object[] {AV13FunId, AV19SDT_WSGetLicFun_IN.gxTpr_Fechainicial, AV19SDT_WSGetLicFun_IN.gxTpr_Fechafinal});
         while ( (pr_default.getStatus(1) != 101) )
         {
            A1796TLicId = P012S3_A1796TLicId[0];
            n1796TLicId = P012S3_n1796TLicId[0];
            A1807PLiFecInic = P012S3_A1807PLiFecInic[0];
            n1807PLiFecInic = P012S3_n1807PLiFecInic[0];
            A1808PLiFecFin = P012S3_A1808PLiFecFin[0];
            n1808PLiFecFin = P012S3_n1808PLiFecFin[0];
            A36FunId = P012S3_A36FunId[0];
            n36FunId = P012S3_n36FunId[0];
            A1810PLiEstado = P012S3_A1810PLiEstado[0];
            n1810PLiEstado = P012S3_n1810PLiEstado[0];
            A349FunApeNom = P012S3_A349FunApeNom[0];
            A379FunDocumNr = P012S3_A379FunDocumNr[0];
            A1797TLicDes = P012S3_A1797TLicDes[0];
            n1797TLicDes = P012S3_n1797TLicDes[0];
            A388FunSexo = P012S3_A388FunSexo[0];
            A1806PLiDias = P012S3_A1806PLiDias[0];
            n1806PLiDias = P012S3_n1806PLiDias[0];
            A1812PLiObsFun = P012S3_A1812PLiObsFun[0];
            n1812PLiObsFun = P012S3_n1812PLiObsFun[0];
            A1813PLiObsSupe = P012S3_A1813PLiObsSupe[0];
            n1813PLiObsSupe = P012S3_n1813PLiObsSupe[0];
            A1795PLiCorrel = P012S3_A1795PLiCorrel[0];
            A1797TLicDes = P012S3_A1797TLicDes[0];
            n1797TLicDes = P012S3_n1797TLicDes[0];
            A349FunApeNom = P012S3_A349FunApeNom[0];
            A379FunDocumNr = P012S3_A379FunDocumNr[0];
            A388FunSexo = P012S3_A388FunSexo[0];
            // A row is kept when pvalestlic accepts its state against the requested Estados, or
            // when no states were requested, so an empty Estados list keeps every row.
            if ( new pvalestlic(context).executeUdp( A1810PLiEstado, AV19SDT_WSGetLicFun_IN.gxTpr_Estados) || ( AV19SDT_WSGetLicFun_IN.gxTpr_Estados.Count == 0 ) )
            {
               // A new item is created for every row. Reusing one instance would add the same
               // object to Datos more than once.
               AV21SDT_WSGetLicFun_OUT_Datos_Item = new SdtSDT_WSGetLicFun_OUT_DatosItem(context);
               AV21SDT_WSGetLicFun_OUT_Datos_Item.gxTpr_Id = A36FunId;
               AV21SDT_WSGetLicFun_OUT_Datos_Item.gxTpr_Nomape = StringUtil.Trim( A349FunApeNom);
               AV21SDT_WSGetLicFun_OUT_Datos_Item.gxTpr_Docnro = StringUtil.Trim( A379FunDocumNr);
               AV21SDT_WSGetLicFun_OUT_Datos_Item.gxTpr_Lictipodes = StringUtil.Trim( A1797TLicDes);
               AV21SDT_WSGetLicFun_OUT_Datos_Item.gxTpr_Sexo = A388FunSexo;
               AV21SDT_WSGetLicFun_OUT_Datos_Item.gxTpr_Licfecinicio = A1807PLiFecInic;
               AV21SDT_WSGetLicFun_OUT_Datos_Item.gxTpr_Licfecfin = A1808PLiFecFin;
               AV21SDT_WSGetLicFun_OUT_Datos_Item.gxTpr_Licfecfin = A1808PLiFecFin;
               AV21SDT_WSGetLicFun_OUT_Datos_Item.gxTpr_Liccantdias = A1806PLiDias;
               AV21SDT_WSGetLicFun_OUT_Datos_Item.gxTpr_Licestado = StringUtil.Trim( A1810PLiEstado);
               AV21SDT_WSGetLicFun_OUT_Datos_Item.gxTpr_Licobsfun = StringUtil.Trim( A1812PLiObsFun);
               AV21SDT_WSGetLicFun_OUT_Datos_Item.gxTpr_Licobssup = StringUtil.Trim( A1813PLiObsSupe);
               AV20SDT_WSGetLicFun_OUT.gxTpr_Datos.Add(AV21SDT_WSGetLicFun_OUT_Datos_Item, 0);
            }
            // Advances cursor 1. The loop ends at status 101, and the cursor is closed so that it
            // can be opened again for the next staff id.
            pr_default.readNext(1);
         }
         pr_default.close(1);
      }

      /// <summary>
      /// Writes one line made of the current time, a space, the message and a newline, using
      /// Windows-1252 encoding. The first call creates the file and later calls append to it.
      /// </summary>
      protected void S141( )
      {
         returnInSub = false;
         AV15hora = context.localUtil.Time( );
         if ( AV12FileLog.Exists() )
         {
            AV12FileLog.AppendAllText(AV15hora+" "+AV17mensaje+StringUtil.NewLine( ), "Windows-1252");
         }
         else
         {
            AV12FileLog.WriteAllText(AV15hora+" "+AV17mensaje+StringUtil.NewLine( ), "Windows-1252");
         }
      }

      /// <summary>
      /// Marks the whole response as failed and adds the current message to Mensajes. The flag
      /// stays set even if records are gathered later.
      /// </summary>
      protected void S151( )
      {
         returnInSub = false;
         AV20SDT_WSGetLicFun_OUT.gxTpr_Error = true;
         AV22SDT_WSGetLicFun_OUT_Msg_Item = new SdtSDT_WSGetLicFun_OUT_MensajesItem(context);
         AV22SDT_WSGetLicFun_OUT_Msg_Item.gxTpr_Mensaje = AV17mensaje;
         AV20SDT_WSGetLicFun_OUT.gxTpr_Mensajes.Add(AV22SDT_WSGetLicFun_OUT_Msg_Item, 0);
      }

      /// <summary>
      /// Runs on every exit path of executePrivate. Connections are closed only when this instance
      /// created its own context.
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

      /// <summary>
      /// Resets all working fields and allocates the one-element row buffers before the data store
      /// provider is built over them.
      /// </summary>
      public override void initialize( )
      {
         AV16LogGetLicFunPath = "";
         AV12FileLog = new GxFile(context.GetPhysicalPath());
         AV11File = new GxFile(context.GetPhysicalPath());
         GXt_char1 = "";
         AV17mensaje = "";
         AV24Servidor = "";
         AV26UsuarioBD = "";
         AV10ContraseniaBD = "";
         AV15hora = "";
         Gx_date = DateTime.MinValue;
         AV23sdtGlobal = new SdtsdtGlobal(context);
         AV22SDT_WSGetLicFun_OUT_Msg_Item = new SdtSDT_WSGetLicFun_OUT_MensajesItem(context);
         scmdbuf = "";
         P012S2_A72FunNom1 = new string[] {""} ;
         P012S2_A36FunId = new int[1] ;
         P012S2_n36FunId = new bool[] {false} ;
         A72FunNom1 = "";
         P012S3_A1796TLicId = new string[] {""} ;
         P012S3_n1796TLicId = new bool[] {false} ;
         P012S3_A1807PLiFecInic = new DateTime[] {DateTime.MinValue} ;
         P012S3_n1807PLiFecInic = new bool[] {false} ;
         P012S3_A1808PLiFecFin = new DateTime[] {DateTime.MinValue} ;
         P012S3_n1808PLiFecFin = new bool[] {false} ;
         P012S3_A36FunId = new int[1] ;
         P012S3_n36FunId = new bool[] {false} ;
         P012S3_A1810PLiEstado = new string[] {""} ;
         P012S3_n1810PLiEstado = new bool[] {false} ;
         P012S3_A349FunApeNom = new string[] {""} ;
         P012S3_A379FunDocumNr = new string[] {""} ;
         P012S3_A1797TLicDes = new string[] {""} ;
         P012S3_n1797TLicDes = new bool[] {false} ;
         P012S3_A388FunSexo = new string[] {""} ;
         P012S3_A1806PLiDias = new int[1] ;
         P012S3_n1806PLiDias = new bool[] {false} ;
         P012S3_A1812PLiObsFun = new string[] {""} ;
         P012S3_n1812PLiObsFun = new bool[] {false} ;
         P012S3_A1813PLiObsSupe = new string[] {""} ;
         P012S3_n1813PLiObsSupe = new bool[] {false} ;
         P012S3_A1795PLiCorrel = new long[1] ;
         A1796TLicId = "";
         A1807PLiFecInic = DateTime.MinValue;
         A1808PLiFecFin = DateTime.MinValue;
         A1810PLiEstado = "";
         A349FunApeNom = "";
         A379FunDocumNr = "";
         A1797TLicDes = "";
         A388FunSexo = "";
         A1812PLiObsFun = "";
         A1813PLiObsSupe = "";
         AV21SDT_WSGetLicFun_OUT_Datos_Item = new SdtSDT_WSGetLicFun_OUT_DatosItem(context);
         // Binds cursor 0 and cursor 1 to their buffer arrays. The order of the arrays must match
         // the column order that pgetlicfun__default returns, or values would land in the wrong
         // fields.
         pr_default = new DataStoreProvider(context, new pgetlicfun__default(),
            new Object[][] {
                new Object[] {
               P012S2_A72FunNom1, P012S2_A36FunId
               }
               , new Object[] {
               P012S3_A1796TLicId, P012S3_n1796TLicId, P012S3_A1807PLiFecInic, P012S3_n1807PLiFecInic, P012S3_A1808PLiFecFin, P012S3_n1808PLiFecFin, P012S3_A36FunId, P012S3_n36FunId, P012S3_A1810PLiEstado, P012S3_n1810PLiEstado,
               P012S3_A349FunApeNom, P012S3_A379FunDocumNr, P012S3_A1797TLicDes, P012S3_n1797TLicDes, P012S3_A388FunSexo, P012S3_A1806PLiDias, P012S3_n1806PLiDias, P012S3_A1812PLiObsFun, P012S3_n1812PLiObsFun, P012S3_A1813PLiObsSupe,
               P012S3_n1813PLiObsSupe, P012S3_A1795PLiCorrel
               }
            }
         );
         Gx_date = DateTimeUtil.Today( context);
         Gx_date = DateTimeUtil.Today( context);
         // Clears any earlier error code on the context before the run starts.
         context.Gx_err = 0;
      }

      /// <summary>
      /// Status returned by leeservidor. A value of 1 is treated as a failure to read the server
      /// settings.
      /// </summary>
      private short AV18retN ;
      private int A36FunId ;
      private int AV13FunId ;
      /// <summary>
      /// 1-based position in the request's Funcionarios list while S131 iterates it.
      /// </summary>
      private int AV32GXV1 ;
      private int AV14FunIdItem ;
      private int A1806PLiDias ;
      /// <summary>
      /// Number of output rows, used only to format the success message.
      /// </summary>
      private long AV27count ;
      private long A1795PLiCorrel ;
      private string AV8baseDatos ;
      private string AV25usuario ;
      private string AV9contrasenia ;
      private string AV16LogGetLicFunPath ;
      private string GXt_char1 ;
      /// <summary>
      /// Text of the next log line or response message. S141 and S151 both read it, so it must be
      /// set before either is called.
      /// </summary>
      private string AV17mensaje ;
      private string AV24Servidor ;
      private string AV26UsuarioBD ;
      private string AV10ContraseniaBD ;
      private string AV15hora ;
      private string scmdbuf ;
      private string A72FunNom1 ;
      private string A1796TLicId ;
      private string A1810PLiEstado ;
      private string A349FunApeNom ;
      private string A379FunDocumNr ;
      private string A1797TLicDes ;
      private string A388FunSexo ;
      private string A1812PLiObsFun ;
      private string A1813PLiObsSupe ;
      private DateTime Gx_date ;
      private DateTime A1807PLiFecInic ;
      private DateTime A1808PLiFecFin ;
      /// <summary>
      /// Set by the S subroutines to ask their caller to stop. Each subroutine clears it on entry,
      /// and callers check it right after every call.
      /// </summary>
      private bool returnInSub ;
      private bool n36FunId ;
      private bool n1796TLicId ;
      private bool n1807PLiFecInic ;
      private bool n1808PLiFecFin ;
      private bool n1810PLiEstado ;
      private bool n1797TLicDes ;
      private bool n1806PLiDias ;
      private bool n1812PLiObsFun ;
      private bool n1813PLiObsSupe ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private GxFile AV12FileLog ;
      private GxFile AV11File ;
      private SdtSDT_WSGetLicFun_IN AV19SDT_WSGetLicFun_IN ;
      private SdtSDT_WSGetLicFun_OUT AV20SDT_WSGetLicFun_OUT ;
      private SdtSDT_WSGetLicFun_OUT_DatosItem AV21SDT_WSGetLicFun_OUT_Datos_Item ;
      private SdtSDT_WSGetLicFun_OUT_MensajesItem AV22SDT_WSGetLicFun_OUT_Msg_Item ;
      private SdtsdtGlobal AV23sdtGlobal ;
      /// <summary>
      /// Runs the two cursors. Cursor 0 lists staff ids and cursor 1 lists leave rows for one id
      /// and period, each filling the P012S arrays that initialize bound to it.
      /// </summary>
      private IDataStoreProvider pr_default ;
      private string[] P012S2_A72FunNom1 ;
      private int[] P012S2_A36FunId ;
      private bool[] P012S2_n36FunId ;
      private string[] P012S3_A1796TLicId ;
      private bool[] P012S3_n1796TLicId ;
      private DateTime[] P012S3_A1807PLiFecInic ;
      private bool[] P012S3_n1807PLiFecInic ;
      private DateTime[] P012S3_A1808PLiFecFin ;
      private bool[] P012S3_n1808PLiFecFin ;
      private int[] P012S3_A36FunId ;
      private bool[] P012S3_n36FunId ;
      private string[] P012S3_A1810PLiEstado ;
      private bool[] P012S3_n1810PLiEstado ;
      private string[] P012S3_A349FunApeNom ;
      private string[] P012S3_A379FunDocumNr ;
      private string[] P012S3_A1797TLicDes ;
      private bool[] P012S3_n1797TLicDes ;
      private string[] P012S3_A388FunSexo ;
      private int[] P012S3_A1806PLiDias ;
      private bool[] P012S3_n1806PLiDias ;
      private string[] P012S3_A1812PLiObsFun ;
      private bool[] P012S3_n1812PLiObsFun ;
      private string[] P012S3_A1813PLiObsSupe ;
      private bool[] P012S3_n1813PLiObsSupe ;
      private long[] P012S3_A1795PLiCorrel ;
      /// <summary>
      /// Output holder that executeUdp passes by reference into execute.
      /// </summary>
      private SdtSDT_WSGetLicFun_OUT aP4_SDT_WSGetLicFun_OUT ;
   }

}
