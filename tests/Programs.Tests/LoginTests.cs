using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Programs;
using Novell.Directory.Ldap;
using Xunit;

namespace Programs.Tests
{
	/// <summary>
	/// The login from the start (Programs.exe pgente user password company) on a company database made from
	/// Empresa.sql with one profile and one user in the form of that level (password and profile inside
	/// UsuDatos). No licence record exists, so a good login ends at the licence check's refusal. Needs the
	/// services and, for LDAP, the directory server of .ci/slapd.
	/// </summary>
	public class LoginTests
	{
		[Fact]
		public void GoodLoginReachesTheLicenceRefusalAfterTheUserCheckAndTheAudit()
		{
			string db = NuevaEmpresa("gentetestlogin1");
			for (int vez = 0; vez < 2; vez++)
			{
				string salida = Login("Admin", "Clave.123", db, out int rc);
				Assert.Equal(1, rc);
				Assert.Contains("pgente 9: mal = N", salida);
				Assert.Contains("pgente 10: mal = S", salida);
				Assert.Contains("Falta activar la licencia de uso", salida);
				Assert.Equal(vez + 1, Gente.Numero(db, "SELECT COUNT(*) FROM Auditori WHERE AudDescrip LIKE '%Enter Login%'"));
				// The login's upgrade chains took the database from Empresa.sql's levels to the current ones.
				Assert.Equal(3, Gente.Numero(db, "SELECT COUNT(*) FROM Parametr WHERE ParTabla = 'VARIOS' AND ((ParParamet = 'VERGEN' AND ParValorNu = 66) OR (ParParamet = 'CNVSEUDO' AND ParValorNu = 71) OR (ParParamet = 'VERGENWEB' AND ParValorNu = 5))"));
			}
			// pcnv450 keeps only the password's hash: the copy inside UsuDatos is blanked, the profile stays.
			new pencriptar(new GxContext()).execute(Gente.Sql(db, "SELECT UsuDatos FROM Usuarios")[0].PadRight(72), 72, "D", out string error, out string datos);
			Assert.Equal(new string(' ', 20) + "ADMIN", datos.Substring(32, 40).TrimEnd());
		}

		[Fact]
		public void WrongPasswordsAreCountedAndTheThirdLocksTheUser()
		{
			string db = NuevaEmpresa("gentetestlogin2");
			Parametro(db, "Configur", "CANTINTFAL", 3, "");
			Assert.Contains("Usuario o contraseña incorrectos", Login("admin", "mala", db, out int rc));
			Assert.Equal(1, rc);
			Assert.Equal(1, Gente.Numero(db, "SELECT UsuContErr FROM Usuarios"));
			Login("admin", "mala", db, out rc);
			Assert.Contains("Usuario bloqueado", Login("admin", "mala", db, out rc));
			Assert.Equal(1, Gente.Numero(db, "SELECT COUNT(*) FROM Usuarios WHERE UsuBloquea = 1"));
			Assert.Contains("El usuario está bloqueado", Login("admin", "Clave.123", db, out rc));
			Assert.Equal(1, rc);
		}

		[Fact]
		public void LdapUserGetsTheProfileOfItsGroup()
		{
			string db = NuevaEmpresa("gentetestlogin3");
			LdapConnection ldap = new LdapConnection();
			{
				ldap.Connect("127.0.0.1", 3389);
				ldap.Bind(LdapConnection.Ldap_V3, "cn=admin,dc=gente,dc=test", "Gente.2026");
				foreach (string dn in new[] { "cn=Gerentes,ou=grupos,dc=gente,dc=test", "uid=mlopez,ou=usuarios,dc=gente,dc=test" })
					try { ldap.Delete(dn); } catch (LdapException) { }
				LdapAttributeSet usuario = new LdapAttributeSet();
				foreach (string[] a in new[] { new[] { "objectClass", "inetOrgPerson" }, new[] { "uid", "mlopez" }, new[] { "cn", "Maria Lopez" }, new[] { "sn", "Lopez" }, new[] { "userPassword", "Ldap.456" } })
					usuario.Add(new LdapAttribute(a[0], a[1]));
				ldap.Add(new LdapEntry("uid=mlopez,ou=usuarios,dc=gente,dc=test", usuario));
				LdapAttributeSet grupo = new LdapAttributeSet();
				grupo.Add(new LdapAttribute("objectClass", "groupOfNames"));
				grupo.Add(new LdapAttribute("cn", "Gerentes"));
				grupo.Add(new LdapAttribute("member", "uid=mlopez,ou=usuarios,dc=gente,dc=test"));
				ldap.Add(new LdapEntry("cn=Gerentes,ou=grupos,dc=gente,dc=test", grupo));
				ldap.Disconnect();
			}
			Perfil(db, "GERENCIA", "Gerentes,ou=grupos,dc=gente,dc=test");
			Parametro(db, "LDAP", "USALDAP", 1, "");
			Parametro(db, "LDAP", "DOMINIO", 0, "ou=usuarios,dc=gente,dc=test");
			Parametro(db, "LDAP", "SERVIDOR", 0, "127.0.0.1");
			Parametro(db, "LDAP", "PUERTO", 3389, "");
			string salida = Login("mlopez", "Ldap.456", db, out int rc);
			Assert.Contains("pgente 10: mal = S", salida);
			Assert.Contains("Falta activar la licencia de uso", salida);
			new getglobal(new GxContext()).execute(out SdtsdtGlobal global);
			Assert.Equal("GERENCIA", global.gxTpr_Prfclave.Trim());
			Assert.Equal("MLOPEZ", global.gxTpr_Usunombre);
		}

		static string Login(string usuario, string clave, string db, out int rc)
		{
			TextWriter consola = Console.Out;
			StringWriter salida = new StringWriter();
			Console.SetOut(salida);
			try { rc = global::Programs.Start.Main(new[] { "pgente", usuario, clave, db }); }
			finally { Console.SetOut(consola); }
			return salida.ToString();
		}

		/// <summary>A company database at the level the upgrade chains start from, with profile ADMIN and its user.</summary>
		static string NuevaEmpresa(string db)
		{
			Gente.NuevaEmpresa(db);
			Perfil(db, "ADMIN", "");
			Gente.Sql(db, "INSERT INTO Usuarios (UsuNombre, UsuContra, UsuDatos) VALUES (@p0, '', @p1)",
				Encripta("ADMIN", 20), Encripta(new string(' ', 32) + "Clave.123".PadRight(20) + "ADMIN", 72));
			return db;
		}

		static void Perfil(string db, string perfil, string grupoLdap)
		{
			Gente.Sql(db, "INSERT INTO Perfiles (PrfClave, PrfDatos, PrfCorrela, PrfGruLDAP, PrfJerarqu) VALUES (@p0, @p1, 1, @p2, 1)",
				Encripta(perfil, 20), Encripta("  " + perfil.PadRight(80) + new string('S', 200), 282), grupoLdap);
		}

		static void Parametro(string db, string tabla, string parametro, int numero, string texto)
		{
			Gente.Sql(db, "INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorCa, ParValorNu) VALUES (@p0, @p1, 0, @p2, @p3)", tabla, parametro, texto, numero);
		}

		static string Encripta(string texto, short largo)
		{
			new pencriptar(new GxContext()).execute(texto.PadRight(largo), largo, "E", out string error, out string salida);
			return salida;
		}
	}
}
