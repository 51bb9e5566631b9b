/*
 * Collects group names for a user from an LDAP server. The caller passes type, host, port, domain,
 * user, password, default naming context and context, and gets back a collection of group names.
 * Each entry point copies these arguments into instance fields, calls initialize to reset the
 * working state, runs executePrivate and hands back AV16Grupos. S111 turns the distinguished-name
 * text held in AV10auxCar into a group name and appends it to AV16Grupos, so that field must be
 * set before S111 runs.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public partial class ldap_grupos : GeneXus.Procedure.GXProcedure {
      /// <summary>
      /// Standalone constructor: it builds its own context and data stores and sets IsMain, so
      /// cleanup will close the connections this instance opened.
      /// </summary>
      public ldap_grupos( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Nested constructor: it shares the caller's context and clears IsMain, so cleanup leaves
      /// the caller's connections open.
      /// </summary>
      public ldap_grupos( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_tipo ,
                           string aP1_host ,
                           int aP2_puerto ,
                           string aP3_Dominio ,
                           string aP4_usuario ,
                           string aP5_clave ,
                           string aP6_defaultNameContext ,
                           string aP7_Context ,
                           out GxSimpleCollection<string> aP8_Grupos )
      {
         // The inputs are copied before initialize, and initialize does not touch these fields, so
         // they survive into executePrivate.
         this.AV23tipo = aP0_tipo;
         this.AV17host = aP1_host;
         this.AV21puerto = aP2_puerto;
         this.AV15Dominio = aP3_Dominio;
         this.AV24usuario = aP4_usuario;
         this.AV11clave = aP5_clave;
         this.AV13defaultNameContext = aP6_defaultNameContext;
         this.AV36Context = aP7_Context;
         this.AV16Grupos = new GxSimpleCollection<string>() ;
         // initialize replaces AV16Grupos with a new empty collection, so groups from an earlier
         // call on the same instance never carry over.
         initialize();
         executePrivate();
         aP8_Grupos=this.AV16Grupos;
      }

      /// <summary>
      /// Uses the aP8_Grupos field as the out target and returns AV16Grupos, which after execute is
      /// the same collection.
      /// </summary>
      public GxSimpleCollection<string> executeUdp( string aP0_tipo ,
                                                    string aP1_host ,
                                                    int aP2_puerto ,
                                                    string aP3_Dominio ,
                                                    string aP4_usuario ,
                                                    string aP5_clave ,
                                                    string aP6_defaultNameContext ,
                                                    string aP7_Context )
      {
         execute(aP0_tipo, aP1_host, aP2_puerto, aP3_Dominio, aP4_usuario, aP5_clave, aP6_defaultNameContext, aP7_Context, out aP8_Grupos);
         return AV16Grupos ;
      }

      /// <summary>
      /// Runs the work on a ThreadPool thread with a new standalone instance that receives copies
      /// of the arguments, and returns before that work finishes.
      /// </summary>
      public void executeSubmit( string aP0_tipo ,
                                 string aP1_host ,
                                 int aP2_puerto ,
                                 string aP3_Dominio ,
                                 string aP4_usuario ,
                                 string aP5_clave ,
                                 string aP6_defaultNameContext ,
                                 string aP7_Context ,
                                 out GxSimpleCollection<string> aP8_Grupos )
      {
         ldap_grupos objldap_grupos;
         objldap_grupos = new ldap_grupos();
         objldap_grupos.AV23tipo = aP0_tipo;
         objldap_grupos.AV17host = aP1_host;
         objldap_grupos.AV21puerto = aP2_puerto;
         objldap_grupos.AV15Dominio = aP3_Dominio;
         objldap_grupos.AV24usuario = aP4_usuario;
         objldap_grupos.AV11clave = aP5_clave;
         objldap_grupos.AV13defaultNameContext = aP6_defaultNameContext;
         objldap_grupos.AV36Context = aP7_Context;
         objldap_grupos.AV16Grupos = new GxSimpleCollection<string>() ;
         // The queued instance takes its context settings from this one before its own initialize
         // runs.
         objldap_grupos.context.SetSubmitInitialConfig(context);
         objldap_grupos.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objldap_grupos);
         aP8_Grupos=this.AV16Grupos;
      }

      /// <summary>
      /// Worker-thread entry point: any exception is written to the event log under "Design" and
      /// then rethrown.
      /// </summary>
      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((ldap_grupos)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      /// <summary>
      /// Example: for AV10auxCar "CN=Admins,DC=corp" the search returns 1, so the start becomes 4
      /// and the kept text is "Admins,DC=corp". Everything after CN= is kept as it is, including
      /// later components, up to 100 characters.
      /// </summary>
      protected void S111( )
      {
         /* 'GRABANOMBRE' Routine */
         returnInSub = false;
         AV18inicio = (short)(StringUtil.StringSearch( AV10auxCar, "CN=", 1));
         // A string without CN= gives a search result of 0 and adds nothing.
         if ( AV18inicio > 0 )
         {
            AV18inicio = (short)(AV18inicio+3);
            AV27AuxCar2 = StringUtil.Substring( AV10auxCar, AV18inicio, 100);
            // A blank remainder, such as "CN=" on its own, is not added.
            if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV27AuxCar2)) )
            {
               AV16Grupos.Add(AV27AuxCar2, 0);
            }
         }
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         // Connections are closed only when this instance created the context itself.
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
         AV16Grupos = new GxSimpleCollection<string>();
         AV8LDAPClient = new GXLDAPClient();
         AV37UsuarioConexion = "";
         AV20MatchAtts = new GXProperties();
         AV38AttName = "";
         AV42GXV1 = new GxSimpleCollection<string>();
         AV25valor = "";
         AV10auxCar = "";
         AV35Aux = "";
         AV44GXV3 = new GxSimpleCollection<string>();
         AV46GXV5 = new GxSimpleCollection<string>();
         AV39MatchAttsJson = "";
         AV48Pgmname = "";
         AV27AuxCar2 = "";
         /* GeneXus formulas. */
         AV48Pgmname = "LDAP_Grupos";
         /* GeneXus formulas. */
         AV48Pgmname = "LDAP_Grupos";
         // Clears the error code so that a value left from an earlier run does not show in this
         // one.
         context.Gx_err = 0;
      }

      private short AV9retN ;
      private short AV22Puntero ;
      private short AV18inicio ;
      private int AV21puerto ;
      private int AV43GXV2 ;
      private int AV45GXV4 ;
      private int GXt_int1 ;
      private int AV47GXV6 ;
      private string AV23tipo ;
      private string AV17host ;
      private string AV15Dominio ;
      private string AV24usuario ;
      private string AV11clave ;
      private string AV13defaultNameContext ;
      private string AV37UsuarioConexion ;
      private string AV38AttName ;
      private string AV25valor ;
      private string AV10auxCar ;
      private string AV35Aux ;
      private string AV39MatchAttsJson ;
      private string AV48Pgmname ;
      private string AV27AuxCar2 ;
      private bool returnInSub ;
      private string AV36Context ;
      private GxSimpleCollection<string> aP8_Grupos ;
      private GxSimpleCollection<string> AV16Grupos ;
      private GxSimpleCollection<string> AV42GXV1 ;
      private GxSimpleCollection<string> AV44GXV3 ;
      private GxSimpleCollection<string> AV46GXV5 ;
      private GXLDAPClient AV8LDAPClient ;
      private GXProperties AV20MatchAtts ;
   }

}
