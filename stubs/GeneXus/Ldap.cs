// Stand-in for the generator's runtime: the LDAP client over Mono's Novell.Directory.Ldap, with the members the
// LDAP procedures use (connect with a user and password, read the values of an attribute).
using System;
using System.Text;
using System.Threading;
using GeneXus.Utils;
using Novell.Directory.Ldap;

namespace GeneXus.Utils
{
	public class GXLDAPClient
	{
		LdapConnection connection;
		public string Host { get; set; } = "";
		public int Port { get; set; } = 389;
		/// <summary>"simple" (user and password) or "anonymous".</summary>
		public string AuthenticationMethod { get; set; } = "simple";
		public string User { get; set; } = "";
		public string Password { get; set; } = "";
		/// <summary>1 for LDAP over SSL.</summary>
		public short Secure { get; set; }
		public string ErrDescription { get; private set; } = "";

		/// <summary>Opens the connection and binds: 1 on success, 0 otherwise (ErrDescription tells why).</summary>
		public short Connect()
		{
			try
			{
				Disconnect();
				connection = new LdapConnection { SecureSocketLayer = Secure == 1 };
				connection.Connect(Host, Port);
				LdapResponse reply = string.Equals(AuthenticationMethod, "anonymous", StringComparison.OrdinalIgnoreCase) ? null : Bind(connection, User, Password);
				if (reply != null && reply.ResultCode != LdapException.SUCCESS)
					throw new LdapException(reply.ErrorMessage, reply.ResultCode, reply.ErrorMessage);
				ErrDescription = "";
				return 1;
			}
			catch (LdapException e)
			{
				ErrDescription = e.Message;
				Disconnect();
				return 0;
			}
		}

		public void Disconnect()
		{
			if (connection != null && connection.Connected) connection.Disconnect();
			connection = null;
		}

		/// <summary>
		/// The values of attribute <paramref name="name"/> of the entries under <paramref name="searchBase"/> that match
		/// every name/value pair of <paramref name="match"/> (all entries when it is empty).
		/// </summary>
		public GxSimpleCollection<string> GetAttribute(string name, string searchBase, GXProperties match)
		{
			GxSimpleCollection<string> values = new GxSimpleCollection<string>();
			if (connection == null) { ErrDescription = "not connected"; return values; }
			StringBuilder filter = new StringBuilder("(&(objectClass=*)");
			if (match != null)
				foreach (var p in match.All) filter.Append("(").Append(p.Key).Append("=").Append(Escape(p.Value)).Append(")");
			filter.Append(")");
			try
			{
				LdapSearchResults results = connection.Search(searchBase, LdapConnection.SCOPE_SUB, filter.ToString(), new[] { name }, false);
				while (results.hasMore())
				{
					LdapAttribute a = results.next().getAttribute(name);
					if (a != null) values.AddRange(a.StringValueArray);
				}
				ErrDescription = "";
			}
			catch (LdapException e) { ErrDescription = e.Message; }
			return values;
		}

		/// <summary>
		/// A bind that takes its reply only once the library is done with it: Mono's LDAP library hands the reply
		/// to a waiting caller before its reader thread has finished with the bind, and a caller that takes it in
		/// that moment clears the connection under the reader, whose failure ends the process.
		/// </summary>
		static LdapResponse Bind(LdapConnection connection, string dn, string password)
		{
			LdapResponseQueue queue = connection.Bind(LdapConnection.Ldap_V3, dn, password == null ? null : (sbyte[])(Array)Encoding.UTF8.GetBytes(password), (LdapResponseQueue)null);
			while (!queue.isResponseReceived()) Thread.Sleep(5);
			Thread.Sleep(50);
			return (LdapResponse)queue.getResponse();
		}

		static string Escape(string v)
		{
			StringBuilder b = new StringBuilder();
			foreach (char c in v ?? "")
				if (c == '(' || c == ')' || c == '\\' || c == '\0') b.Append('\\').Append(((int)c).ToString("x2"));
				else b.Append(c);
			return b.ToString();
		}
	}
}
