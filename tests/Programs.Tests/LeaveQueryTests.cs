using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Programs.Tests
{
	public class LeaveQueryTests
	{
		/// <summary>pgetlicfun as the leave service calls it: company database, user, password, the input SDT as XML.</summary>
		static XElement Query(string dir, string desde, string hasta, string funcionarios = "", string estados = "")
		{
			string input = Path.Combine(dir, "entrada.xml");
			File.WriteAllText(input, "<SDT_WSGetLicFun_IN><Fechainicial>" + desde + "</Fechainicial><Fechafinal>" + hasta + "</Fechafinal><Funcionarios>"
				+ string.Concat(funcionarios.Split(',').Where(f => f != "").Select(f => "<item>" + f + "</item>")) + "</Funcionarios><Estados>"
				+ string.Concat(estados.Split(',').Where(e => e != "").Select(e => "<item>" + e + "</item>")) + "</Estados></SDT_WSGetLicFun_IN>");
			string output = Gente.Run(dir, "pgetlicfun", Gente.Empresa.Value, "consulta", "clave", input, "");
			const string name = "aP4_SDT_WSGetLicFun_OUT = ";
			string line = output.Split('\n').FirstOrDefault(l => l.StartsWith(name));
			Assert.True(line != null, output);
			return XElement.Parse(line.Substring(name.Length));
		}

		static string[] Leaves(XElement result) => result.Element("Datos").Elements().Select(d => string.Join("|",
			new[] { "Id", "Nomape", "Docnro", "Sexo", "Lictipodes", "Licfecinicio", "Licfecfin", "Liccantdias", "Licestado", "Licobsfun" }.Select(m => d.Element(m).Value))).ToArray();

		[Fact]
		public void LeavesOverlappingTheRangeNarrowedByEmployeesAndStates()
		{
			string db = Gente.Empresa.Value, dir = Gente.Folder();
			Gente.Sql(db, "INSERT INTO Funciona (FunId, FunNom1, FunApeNom, FunDocumNr, FunSexo) VALUES (1, 'Ana', 'Pérez, Ana', '1234567', 'F'), (2, 'Luis', 'Gómez, Luis', '2345678', 'M'), (3, 'Eva', 'Ruiz, Eva', '3456789', 'F')");
			Gente.Sql(db, "INSERT INTO PlanLice (FunId, TLicId, PLiFecInic, PLiFecFin, PLiDias, PLiEstado, PLiObsFun) VALUES "
				+ "(1, 'ANUAL', '2024-03-28', '2024-04-03', 7, 'A', 'Viaje'), (2, 'CERTIFIC', '2024-04-10', '2024-04-12', 3, 'P', ''), (3, 'ESTUDIO', '2024-04-29', '2024-05-03', 5, 'A', 'Examen'), "
				+ "(1, 'ANUAL', '2024-05-06', '2024-05-10', 5, 'A', ''), (2, 'ANUAL', '2024-02-01', '2024-02-05', 5, 'A', '')");

			XElement abril = Query(dir, "2024-04-01", "2024-04-30");
			Assert.Equal(new[] {
				"1|Pérez, Ana|1234567|F|Anual|2024-03-28|2024-04-03|7|A|Viaje",
				"2|Gómez, Luis|2345678|M|Certif.|2024-04-10|2024-04-12|3|P|",
				"3|Ruiz, Eva|3456789|F|Estudio|2024-04-29|2024-05-03|5|A|Examen" }, Leaves(abril));
			Assert.Equal("false", abril.Element("Error").Value);
			Assert.Equal("Proceso finalizado correctamente. Se obtuvo 3 registros.", abril.Element("Mensajes").Value);

			Assert.Equal(new[] { "3", "1" }, Leaves(Query(dir, "2024-04-01", "2024-04-30", funcionarios: "3,1")).Select(l => l.Split('|')[0]));
			Assert.Equal(new[] { "1", "3" }, Leaves(Query(dir, "2024-04-01", "2024-04-30", estados: "A")).Select(l => l.Split('|')[0]));

			// A range that ends before it starts gives no leaves.
			XElement alReves = Query(dir, "2024-04-30", "2024-04-01");
			Assert.Empty(alReves.Element("Datos").Elements());
			Assert.Equal("true", alReves.Element("Error").Value);
			Assert.Equal("Período incorrecto", alReves.Element("Mensajes").Value);
		}
	}
}
