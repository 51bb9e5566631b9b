using System;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	/// <summary>
	/// The other half of ldap_grupos: for tipo "U" binds as the user (ldap_connect) and reads the memberOf
	/// values of the user's entry, found under Context (else defaultNameContext, else the domain) by
	/// sAMAccountName, or by uid when Dominio is a DN; each value goes through GRABANOMBRE.
	/// </summary>
	public partial class ldap_grupos
	{
		void executePrivate( )
		{
			new ldap_connect(context ).execute(  AV17host,  AV21puerto,  AV15Dominio,  AV24usuario,  AV11clave, out  AV8LDAPClient, out  AV37UsuarioConexion, out  AV9retN) ;
			if ( ( AV9retN == 0 ) && ( StringUtil.StrCmp(AV23tipo, "U") == 0 ) )
			{
				AV35Aux = StringUtil.Trim( AV36Context);
				if ( String.IsNullOrEmpty(AV35Aux) )
				{
					AV35Aux = StringUtil.Trim( AV13defaultNameContext);
				}
				AV22Puntero = (short)(StringUtil.StringSearch( AV15Dominio, "=", 1));
				if ( String.IsNullOrEmpty(AV35Aux) )
				{
					AV35Aux = ( AV22Puntero > 0 ) ? StringUtil.Trim( AV15Dominio) : "DC=" + StringUtil.StringReplace( StringUtil.Trim( AV15Dominio), ".", ",DC=");
				}
				AV38AttName = ( AV22Puntero > 0 ) ? "uid" : "sAMAccountName";
				AV20MatchAtts.Set(AV38AttName, StringUtil.Trim( AV24usuario));
				AV42GXV1 = AV8LDAPClient.GetAttribute("memberOf", AV35Aux, AV20MatchAtts);
				AV43GXV2 = 1;
				while ( AV43GXV2 <= AV42GXV1.Count )
				{
					AV25valor = AV42GXV1.GetString(AV43GXV2);
					// Attribute names in a DN are not case-sensitive; some directories write them in
					// lower case.
					AV10auxCar = StringUtil.StringReplace( AV25valor, "cn=", "CN=");
					S111( ) ;
					AV43GXV2 = (int)(AV43GXV2+1);
				}
				AV8LDAPClient.Disconnect();
			}
			cleanup();
		}
	}
}
