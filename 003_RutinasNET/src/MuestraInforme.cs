using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RutinasNET
{
	/// <summary>
	/// The report window that A_Informes.Emite opens. It reads the fields camposInforme of the report
	/// table (the caller fills it beforehand, with its "ID" and "*" columns, and Acumulado through
	/// CalculaAcumulado) in the order given, into a grid under the title, the company and the
	/// notes/filter line, as the exports lay them out. Columns headed "ID" are hidden; a row whose
	/// "*" column starts with "*" is a total row; camTipo gives each column's type (C text, N number,
	/// else date); anchoCols the widths in characters; alturaLineas the row height in text lines;
	/// orientacion "H" a landscape window; the row whose ID is Id is the current one.
	/// salida: "P" or empty shows the window (export, labels, close); "E" prints labels at once;
	/// any other value is a file that gets the report without showing the window: .xls, .xlsx and
	/// .htm/.html through A_Excel, .csv through A_Informes.InformeACsv.
	/// Labels: WPrefImpEtiquetas asks which rows, how many copies and whether to pause; each label
	/// goes through A_InterfaseGX.Call_Petique2 with plantillaEt/formularioEt, the keys plantEtClave
	/// (each names the field of its first word), their sides plantEtIzqDer and the values edited
	/// with plantEtEdicion (format names as A_Varias.ConvierteFormato reads them).
	/// </summary>
	public class MuestraInforme : Form
	{
		readonly string servidor, usuarioBD, contraseniaBD, baseDatos, nombreTabla, campos, orden, titulo, filtro, observaciones;
		string plantillaEt, formularioEt;
		readonly string[] camTipo, plantEtClave, plantEtIzqDer, plantEtEdicion;
		readonly DataGridView grid = new DataGridView();

		public MuestraInforme(string servidor, string usuarioBD, string contraseniaBD, string baseDatos, string nombreTabla, string camposInforme, string orden, int Id,
			string titulo, string filtro, string empresa, string orientacion, double alturaLineas, string observaciones, string salida, decimal[] anchoCols,
			string plantillaEt, string formularioEt, string[] camTipo, string[] plantEtClave, string[] plantEtIzqDer, string[] plantEtEdicion)
		{
			this.servidor = servidor; this.usuarioBD = usuarioBD; this.contraseniaBD = contraseniaBD; this.baseDatos = baseDatos;
			this.nombreTabla = nombreTabla; campos = camposInforme.Trim() == "" ? "*" : camposInforme; this.titulo = titulo; this.filtro = filtro;
			this.observaciones = observaciones; this.plantillaEt = plantillaEt; this.formularioEt = formularioEt; this.camTipo = camTipo ?? new string[0];
			this.plantEtClave = plantEtClave ?? new string[0]; this.plantEtIzqDer = plantEtIzqDer ?? new string[0]; this.plantEtEdicion = plantEtEdicion ?? new string[0];
			this.orden = orden.Trim() == "" || orden.Trim().StartsWith("order by", StringComparison.OrdinalIgnoreCase) ? " " + orden.Trim() : " order by " + orden;

			Text = empresa + " - " + titulo;
			ClientSize = orientacion.Trim().ToUpper().StartsWith("H") ? new Size(1000, 600) : new Size(760, 800);
			StartPosition = FormStartPosition.CenterScreen;
			grid.Dock = DockStyle.Fill;
			grid.ReadOnly = true;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.RowHeadersVisible = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			Controls.Add(grid);
			Controls.Add(new Label { Text = observaciones.Trim() == "" ? filtro : observaciones + " - " + filtro, Dock = DockStyle.Top, AutoSize = true });
			Controls.Add(new Label { Text = empresa, Dock = DockStyle.Top, AutoSize = true });
			Controls.Add(new Label { Text = titulo, Dock = DockStyle.Top, AutoSize = true, Font = new Font(Font.FontFamily, 12, FontStyle.Bold) });
			var botones = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
			botones.Controls.Add(Boton("Cerrar", (s, e) => Close()));
			botones.Controls.Add(Boton("Etiquetas", (s, e) => ImprimeEtiquetas(), plantillaEt.Trim() != ""));
			botones.Controls.Add(Boton("Exportar", (s, e) => Exporta()));
			Controls.Add(botones);

			DataTable tabla = new DataTable();
			string cs = "Server=" + servidor + ";Database=" + baseDatos + ";" + (usuarioBD == "" ? "Trusted_Connection=True;" : "User Id=" + usuarioBD + ";Password=" + contraseniaBD + ";");
			try
			{
				using (var da = new SqlDataAdapter("select " + campos + " from " + nombreTabla + this.orden, cs))
					da.Fill(tabla);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error al leer el informe " + titulo + ": " + ex.Message);
				return;
			}
			int ancho = TextRenderer.MeasureText("0", grid.Font).Width;
			foreach (DataColumn c in tabla.Columns)
			{
				int i = grid.Columns.Add(c.ColumnName, c.ColumnName);
				DataGridViewColumn col = grid.Columns[i];
				col.SortMode = DataGridViewColumnSortMode.NotSortable;
				col.Visible = c.ColumnName.ToUpper() != "ID";
				string tipo = i < this.camTipo.Length ? this.camTipo[i] : "C";
				if (tipo == "N") { col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; col.DefaultCellStyle.Format = "#,##0.##"; }
				else if (tipo != "C") col.DefaultCellStyle.Format = "dd/MM/yyyy";
				if (anchoCols != null && i < anchoCols.Length && anchoCols[i] > 0) col.Width = (int)(anchoCols[i] * ancho);
			}
			if (alturaLineas > 0) grid.RowTemplate.Height = (int)(alturaLineas * grid.Font.Height) + 6;
			foreach (DataRow r in tabla.Rows)
			{
				DataGridViewRow row = grid.Rows[grid.Rows.Add(r.ItemArray)];
				if (tabla.Columns.Contains("*") && r["*"].ToString().Trim().StartsWith("*"))
					row.DefaultCellStyle.BackColor = Color.FromArgb(0xCC, 0xFF, 0xFF);
				if (Id > 0 && tabla.Columns.Contains("ID") && r["ID"].ToString() == Id.ToString())
					Shown += (s, e) => { grid.ClearSelection(); row.Selected = true; grid.FirstDisplayedScrollingRowIndex = row.Index; };
			}

			switch (salida.Trim().ToUpper())
			{
				case "": case "P": ShowDialog(); break;
				case "E": Shown += (s, e) => { ImprimeEtiquetas(); Close(); }; ShowDialog(); break;
				default: Exporta(salida); break;
			}
			Dispose();
		}

		static Button Boton(string texto, EventHandler click, bool habilitado = true)
		{
			var b = new Button { Text = texto, AutoSize = true, Enabled = habilitado };
			b.Click += click;
			return b;
		}

		void Exporta()
		{
			using (var d = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls|HTML (*.htm)|*.htm|CSV (*.csv)|*.csv", FileName = titulo })
				if (d.ShowDialog(this) == DialogResult.OK) Exporta(d.FileName);
		}

		void Exporta(string archivo)
		{
			try
			{
				switch (Path.GetExtension(archivo).ToLower())
				{
					case ".xls": new A_Excel().ExportarInforme(titulo, observaciones, filtro, camTipo, grid, archivo); break;
					case ".xlsx": new A_Excel().ExportarInformeXLSX(titulo, observaciones, filtro, camTipo, grid, archivo); break;
					case ".htm": case ".html": new A_Excel().ExportarInformeHTML(titulo, observaciones, filtro, camTipo, grid, archivo); break;
					case ".csv":
						new A_Informes().InformeACsv(usuarioBD, contraseniaBD, servidor, "select " + campos + " from " + baseDatos + ".." + nombreTabla + orden,
							";", ",", "S", archivo, out int ret, out string retMsg);
						if (ret != 0) throw new Exception(retMsg);
						break;
					default: throw new ArgumentException("salida desconocida: " + archivo);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error al exportar el informe " + titulo + ": " + ex.Message);
			}
		}

		void ImprimeEtiquetas()
		{
			var pref = new WPrefImpEtiquetas();
			using (pref) pref.ShowDialog(this);
			if (pref.Cancela == "S") return;
			string[] claves = (string[])plantEtClave.Clone(), lados = (string[])plantEtIzqDer.Clone();
			foreach (DataGridViewRow row in grid.Rows)
			{
				if ((pref.CualImp == "S" && !row.Selected) || (grid.Columns.Contains("*") && (row.Cells["*"].Value ?? "").ToString().Trim().StartsWith("*")))
					continue;
				for (int n = 0; n < pref.Repeticiones; n++)
				{
					string[] valores = plantEtClave.Select((k, i) => Valor(row, k, i < plantEtEdicion.Length ? plantEtEdicion[i] : "")).ToArray();
					A_InterfaseGX.Call_Petique2(ref plantillaEt, ref formularioEt, ref claves, ref valores, ref lados);
					if (pref.Detenerse == "S" && MessageBox.Show(this, "¿Continuar con la siguiente etiqueta?", Text, MessageBoxButtons.OKCancel) != DialogResult.OK)
						return;
				}
			}
		}

		string Valor(DataGridViewRow row, string clave, string edicion)
		{
			string campo = Regex.Match(clave, @"\w+").Value;
			DataGridViewColumn col = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => string.Equals(c.Name, campo, StringComparison.OrdinalIgnoreCase));
			object v = col == null ? null : row.Cells[col.Index].Value;
			if (v == null || v == DBNull.Value) return "";
			return edicion.Trim() != "" && v is IFormattable f ? f.ToString(A_Varias.ConvierteFormato(edicion), null) : v.ToString().Trim();
		}
	}
}
