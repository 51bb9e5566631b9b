using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
namespace GeneXus.Programs {
	/// <summary>
	/// Runs a T-SQL script file (Windows-1252, batches split at GO lines) on a database of the server
	/// leeservidor names, over one connection, so a USE in one batch holds for the next ones. A failing
	/// batch is reported and the rest still run. The messages go to the output file, when one is named.
	/// ret: 0 all batches ran, 1 no script or no connection, 2 some batch failed.
	/// </summary>
	public class pejecutascript : GXProcedure
	{
		public pejecutascript( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pejecutascript( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		/// <param name="aP2_muestra">"N" from every caller: no window shows the output.</param>
		public void execute( string aP0_base ,
		                     string aP1_archScript ,
		                     string aP2_muestra ,
		                     string aP3_archSalida ,
		                     out short aP4_ret )
		{
			this.AV8base = aP0_base;
			this.AV9archScript = aP1_archScript;
			this.AV10muestra = aP2_muestra;
			this.AV11archSalida = aP3_archSalida;
			this.AV12ret = 0 ;
			initialize();
			executePrivate();
			aP4_ret=this.AV12ret;
		}

		void executePrivate( )
		{
			new leeservidor(context ).execute( out  AV13servidor, out  AV14usuarioBD, out  AV15contraseniaBD, out  AV12ret) ;
			StringBuilder salida = new StringBuilder();
			if ( AV12ret == 0 && ! File.Exists(AV9archScript) )
			{
				salida.AppendLine("No existe el archivo " + AV9archScript);
				AV12ret = 1;
			}
			if ( AV12ret == 0 )
			{
				string texto = File.ReadAllText(AV9archScript, Encoding.GetEncoding(1252));
				SqlConnectionStringBuilder cs = new SqlConnectionStringBuilder();
				cs.DataSource = AV13servidor;
				cs.InitialCatalog = AV8base;
				cs.UserID = AV14usuarioBD;
				cs.Password = AV15contraseniaBD;
				try
				{
					using (SqlConnection con = new SqlConnection(cs.ConnectionString))
					{
						con.InfoMessage += (s, e) => Mensajes(salida, e.Errors);
						con.Open();
						foreach (string lote in Regex.Split(texto, @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
						{
							if ( lote.Trim().Length == 0 )
								continue;
							try
							{
								using (SqlCommand cmd = new SqlCommand(lote, con))
								{
									cmd.CommandTimeout = 0;
									cmd.ExecuteNonQuery();
								}
							}
							catch (SqlException ex)
							{
								Mensajes(salida, ex.Errors);
								AV12ret = 2;
							}
						}
					}
				}
				catch (SqlException ex)
				{
					Mensajes(salida, ex.Errors);
					AV12ret = 1;
				}
			}
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV11archSalida)) )
			{
				File.WriteAllText(AV11archSalida, salida.ToString(), Encoding.GetEncoding(1252));
			}
			if ( AV12ret != 0 )
			{
				GX_msglist.addItem("Error al ejecutar el script " + AV9archScript + ": " + salida.ToString().Trim());
			}
			cleanup();
		}

		static void Mensajes( StringBuilder salida ,
		                      SqlErrorCollection errores )
		{
			foreach (SqlError error in errores)
				salida.AppendLine(error.Message);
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
			AV13servidor = "";
			AV14usuarioBD = "";
			AV15contraseniaBD = "";
			context.Gx_err = 0;
		}

		private short AV12ret ;
		private string AV8base ;
		private string AV9archScript ;
		private string AV10muestra ;
		private string AV11archSalida ;
		private string AV13servidor ;
		private string AV14usuarioBD ;
		private string AV15contraseniaBD ;
	}

}
