// Stand-in for System.DirectoryServices.AccountManagement (absent from Mono): only the members
// A_LDAP calls, over an LDAP server through Mono's Novell.Directory.Ldap. The domain is the server
// named by the "ServidorLDAP" setting of Programs.exe.config (host[:port]), bound with the optional
// "UsuarioLDAP"/"ContraseniaLDAP" settings (anonymous without them); searches start at its first
// naming context.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using Novell.Directory.Ldap;

namespace System.DirectoryServices.AccountManagement
{
	public enum ContextType { Machine, Domain, ApplicationDirectory }

	public class PrincipalContext : IDisposable
	{
		internal readonly LdapConnection Connection = new LdapConnection();
		internal readonly string BaseDn;

		public PrincipalContext(ContextType contextType)
		{
			if (contextType != ContextType.Domain) throw new NotSupportedException(contextType.ToString());
			var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Programs.exe.config") };
			KeyValueConfigurationCollection settings = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings;
			string[] server = (settings["ServidorLDAP"]?.Value ?? "127.0.0.1").Split(':');
			Connection.Connect(server[0], server.Length > 1 ? int.Parse(server[1]) : 389);
			if (settings["UsuarioLDAP"] != null) // without one the directory is read anonymously, unbound
				Connection.Bind(settings["UsuarioLDAP"].Value, settings["ContraseniaLDAP"]?.Value);
			BaseDn = Connection.Read("", new[] { "namingContexts" }).getAttribute("namingContexts").StringValueArray[0];
		}

		public void Dispose() { Connection.Disconnect(); }
	}

	public abstract class Principal
	{
		public PrincipalContext Context { get; }
		public string Name { get; internal set; }
		internal abstract string Filter { get; }
		protected Principal(PrincipalContext context) { Context = context; }
	}

	public class UserPrincipal : Principal
	{
		public UserPrincipal(PrincipalContext context) : base(context) { }
		internal override string Filter => "(|(objectClass=person)(objectClass=user))";
	}

	public class GroupPrincipal : Principal
	{
		public GroupPrincipal(PrincipalContext context) : base(context) { }
		internal override string Filter => "(|(objectClass=groupOfNames)(objectClass=groupOfUniqueNames)(objectClass=posixGroup)(objectClass=group))";
	}

	public class PrincipalSearcher : IDisposable
	{
		readonly Principal filter;
		public PrincipalSearcher(Principal queryFilter) { filter = queryFilter; }

		public PrincipalSearchResult<Principal> FindAll()
		{
			var found = new List<Principal>();
			LdapSearchResults r = filter.Context.Connection.Search(filter.Context.BaseDn, LdapConnection.SCOPE_SUB, filter.Filter, new[] { "cn" }, false);
			while (r.hasMore())
			{
				LdapEntry e = r.next();
				Principal p = filter is GroupPrincipal ? (Principal)new GroupPrincipal(filter.Context) : new UserPrincipal(filter.Context);
				p.Name = e.getAttribute("cn")?.StringValue;
				found.Add(p);
			}
			return new PrincipalSearchResult<Principal>(found);
		}

		public void Dispose() { }
	}

	public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
	{
		readonly List<T> items;
		internal PrincipalSearchResult(List<T> items) { this.items = items; }
		public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
		public void Dispose() { }
	}
}
