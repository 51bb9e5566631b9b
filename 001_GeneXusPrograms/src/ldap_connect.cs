/*
 * Opens an LDAP session for a host, port, domain, user and password and hands back the LDAPClient
 * object, the connection user name and a short return code. Each entry point copies the inputs
 * into instance fields, calls initialize and then executePrivate, and then copies the three result
 * fields into the out parameters. executeSubmit instead runs a fresh instance on the thread pool.
 * cleanup closes connections only on the instance that made its own context.
 */
using GeneXus.Utils;
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using GeneXus.Procedure;
using GeneXus.XML;
namespace GeneXus.Programs
{
	public partial class ldap_connect : GXProcedure
	{
		/// <summary>
		/// Builds its own context and data stores, so IsMain is true and cleanup will close this
		/// context's connections.
		/// </summary>
		public ldap_connect( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			this.IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Shares the caller's context, so IsMain is false and cleanup leaves that context's
		/// connections open.
		/// </summary>
		public ldap_connect( IGxContext context )
		{
			this.context = context;
			this.IsMain = false;
		}

		public void execute( string aP0_host ,
							int aP1_puerto ,
							string aP2_Dominio ,
							string aP3_usuario ,
							string aP4_clave ,
							out GXLDAPClient aP5_LDAPClient ,
							out string aP6_UsuarioConexion ,
							out short aP7_retN )
		{
			this.AV11host = aP0_host;
			this.AV12puerto = aP1_puerto;
			this.AV14Dominio = aP2_Dominio;
			this.AV13usuario = aP3_usuario;
			this.AV10clave = aP4_clave;
			// initialize later replaces this client and clears the connection user again, so only
			// AV9retN keeps the value set here until executePrivate runs.
			this.AV8LDAPClient = new GXLDAPClient( ) ;
			this.AV15UsuarioConexion = "" ;
			this.AV9retN = 0 ;
			initialize();
			executePrivate();
			aP5_LDAPClient=this.AV8LDAPClient;
			aP6_UsuarioConexion=this.AV15UsuarioConexion;
			aP7_retN=this.AV9retN;
		}

		public short executeUdp( string aP0_host ,
								int aP1_puerto ,
								string aP2_Dominio ,
								string aP3_usuario ,
								string aP4_clave ,
								out GXLDAPClient aP5_LDAPClient ,
								out string aP6_UsuarioConexion )
		{
			// Passes the instance field aP7_retN as the out target and returns AV9retN, which
			// execute has copied into it.
			execute(aP0_host, aP1_puerto, aP2_Dominio, aP3_usuario, aP4_clave, out aP5_LDAPClient, out aP6_UsuarioConexion, out aP7_retN);
			return AV9retN ;
		}

		public void executeSubmit( string aP0_host ,
										int aP1_puerto ,
										string aP2_Dominio ,
										string aP3_usuario ,
										string aP4_clave ,
										out GXLDAPClient aP5_LDAPClient ,
										out string aP6_UsuarioConexion ,
										out short aP7_retN )
		{
			ldap_connect objldap_connect;
			objldap_connect = new ldap_connect();
			objldap_connect.AV11host = aP0_host;
			objldap_connect.AV12puerto = aP1_puerto;
			objldap_connect.AV14Dominio = aP2_Dominio;
			objldap_connect.AV13usuario = aP3_usuario;
			objldap_connect.AV10clave = aP4_clave;
			objldap_connect.AV8LDAPClient = new GXLDAPClient( ) ;
			objldap_connect.AV15UsuarioConexion = "" ;
			objldap_connect.AV9retN = 0 ;
			objldap_connect.context.SetSubmitInitialConfig(context);
			objldap_connect.initialize();
			// The queued call runs on the other instance, which owns a context set up from this
			// one by SetSubmitInitialConfig.
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objldap_connect);
			// These values come from this instance and not from the queued one, so they do not
			// carry the background run's results.
			aP5_LDAPClient=this.AV8LDAPClient;
			aP6_UsuarioConexion=this.AV15UsuarioConexion;
			aP7_retN=this.AV9retN;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((ldap_connect)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// The exception is written to the event log under "Design" and then rethrown, so
				// it still ends the work item.
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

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
			AV8LDAPClient = new GXLDAPClient( ) ;
			AV15UsuarioConexion = "" ;
			AV18Pgmname = "" ;
			/* GeneXus formulas. */
			AV18Pgmname = "LDAP_Connect";
			/* GeneXus formulas. */
			AV18Pgmname = "LDAP_Connect";
			context.Gx_err = 0;
		}

		private short AV9retN ;
		private int AV12puerto ;
		private string AV11host ;
		private string AV14Dominio ;
		private string AV13usuario ;
		private string AV10clave ;
		private string AV15UsuarioConexion ;
		private string AV18Pgmname ;
		private GXLDAPClient AV8LDAPClient ;
		private GXLDAPClient aP5_LDAPClient ;
		private string aP6_UsuarioConexion ;
		private short aP7_retN ;
	}

}
