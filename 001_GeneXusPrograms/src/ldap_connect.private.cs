using System;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	/// <summary>
	/// The other half of ldap_connect: binds to the directory at host:puerto with the user's own name and
	/// password. The bind name is usuario@Dominio, or uid=usuario,Dominio when Dominio is the DN of the
	/// users' branch. retN is 0 when the directory accepted them, 1 otherwise (also for an empty password,
	/// which a directory would take as an anonymous bind).
	/// </summary>
	public partial class ldap_connect
	{
		void executePrivate( )
		{
			if ( StringUtil.StringSearch( AV14Dominio, "=", 1) > 0 )
			{
				AV15UsuarioConexion = "uid=" + StringUtil.Trim( AV13usuario) + "," + StringUtil.Trim( AV14Dominio);
			}
			else if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV14Dominio)) )
			{
				AV15UsuarioConexion = StringUtil.Trim( AV13usuario) + "@" + StringUtil.Trim( AV14Dominio);
			}
			else
			{
				AV15UsuarioConexion = StringUtil.Trim( AV13usuario);
			}
			AV9retN = 1;
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV10clave)) )
			{
				AV8LDAPClient.Host = StringUtil.Trim( AV11host);
				AV8LDAPClient.Port = AV12puerto;
				AV8LDAPClient.AuthenticationMethod = "simple";
				AV8LDAPClient.User = AV15UsuarioConexion;
				AV8LDAPClient.Password = AV10clave;
				if ( AV8LDAPClient.Connect() == 1 )
				{
					AV9retN = 0;
				}
				else
				{
					new GeneXus.Core.genexus.common.SdtLog(context).write(AV15UsuarioConexion + ": " + AV8LDAPClient.ErrDescription, AV18Pgmname, 10) ;
				}
			}
			cleanup();
		}
	}
}
