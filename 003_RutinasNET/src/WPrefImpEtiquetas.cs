/*
 * Dialog that collects label and envelope printing preferences. It records which lines to print
 * ("T" for all, "S" for selected), how many repetitions per label, and whether to pause ("S"/"N").
 * The caller reads these through properties after the form closes. Cancela stays "S" unless
 * Confirmar succeeds, so closing the form by any other route reports a cancellation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RutinasNET {
	/// <summary>
	/// Summary description for wPrefImpEtiquetas.
	/// </summary>
	public class WPrefImpEtiquetas : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton RB_TodasLasLineas;
        private System.Windows.Forms.RadioButton RB_LineasSeleccionadas;
        private System.Windows.Forms.GroupBox GB_Imprimir;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox CB_Pausa;
		private System.Windows.Forms.Button btnConfirmar;
		private System.Windows.Forms.Button btn_Ayuda;
		private System.Windows.Forms.Button btn_Cerrar;
		/// <summary>
		/// Defaults are "T", 1, "N" and "S", which the properties return if the user never
		/// confirms.
		/// </summary>
		private string cualImp="T";
		private System.Windows.Forms.NumericUpDown NU_Repeticiones;
		private short repeticiones=1;
		private string detenerse="N";
		private string cancela="S";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WPrefImpEtiquetas()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public string CualImp 
		{
			get{return cualImp;}
			set{cualImp=value;}
		}
		public Int16 Repeticiones
		{
		    get{return repeticiones;}
			set{repeticiones=value;}

		}
		public string Detenerse
		{
			get{return detenerse;}
			set{detenerse=value;}
		}
		public string Cancela
		{
			get{return cancela;}
			set{cancela=value;}
		}

		/// <summary>
		/// Load always resets the controls to all lines, 1 repetition and no pause; values the
		/// caller set through the properties beforehand are not shown in the controls.
		/// </summary>
		private void WPrefImpEtiquetas_Load(object sender, System.EventArgs e)
		{
			RB_TodasLasLineas.Checked=true;
			NU_Repeticiones.Value=1;
			CB_Pausa.Checked=false;
		}

		private void btnConfirmar_Click(object sender, System.EventArgs e)
		{
			// NU_Repeticiones keeps its default Minimum of 0 and has a Maximum of 99, so 0 is the
			// only value this check can reject, and the Int16 cast below always fits.
			if (NU_Repeticiones.Value<1) 
			{
				MessageBox.Show("Debe indicar un valor positivo en las repeticiones de cada etiqueta");
				return;
			}

			if (RB_TodasLasLineas.Checked==true) 
			{
			    CualImp="T";
			}
			else
			{
                CualImp="S";
			}
			Repeticiones=(Int16) NU_Repeticiones.Value;

			if (CB_Pausa.Checked == true)
			{
			    Detenerse="S";
			}
			else
			{
				Detenerse="N";
			}

			// This is the only place Cancela becomes "N", which marks that valid preferences were
			// confirmed.
			Cancela="N";
			this.Close();
		}

		private void btn_Cerrar_Click(object sender, System.EventArgs e)
		{
            Close();
		}

		private void btn_Ayuda_Click(object sender, System.EventArgs e)
		{
			// Opens the wprefimpetiquetas topic in AppHlp.chm, looked up in the folder returned by
			// A_Varias.GetAppPath.
			string fichAyuda =A_Varias.GetAppPath()+"\\AppHlp.chm";
			Help.ShowHelp(null,fichAyuda,HelpNavigator.Topic,"hlp_wprefimpetiquetas.htm");			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are disposed here, and only when the form is disposed
			// explicitly rather than finalized.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.RB_TodasLasLineas = new System.Windows.Forms.RadioButton();
            this.RB_LineasSeleccionadas = new System.Windows.Forms.RadioButton();
            this.GB_Imprimir = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CB_Pausa = new System.Windows.Forms.CheckBox();
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.btn_Ayuda = new System.Windows.Forms.Button();
            this.btn_Cerrar = new System.Windows.Forms.Button();
            this.NU_Repeticiones = new System.Windows.Forms.NumericUpDown();
            this.GB_Imprimir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NU_Repeticiones)).BeginInit();
            this.SuspendLayout();
            // 
            // RB_TodasLasLineas
            // 
            this.RB_TodasLasLineas.AutoSize = true;
            this.RB_TodasLasLineas.Location = new System.Drawing.Point(19, 29);
            this.RB_TodasLasLineas.Name = "RB_TodasLasLineas";
            this.RB_TodasLasLineas.Size = new System.Drawing.Size(103, 17);
            this.RB_TodasLasLineas.TabIndex = 1;
            this.RB_TodasLasLineas.TabStop = true;
            this.RB_TodasLasLineas.Text = "Todas las líneas";
            this.RB_TodasLasLineas.UseVisualStyleBackColor = true;
            // 
            // RB_LineasSeleccionadas
            // 
            this.RB_LineasSeleccionadas.AutoSize = true;
            this.RB_LineasSeleccionadas.Location = new System.Drawing.Point(19, 61);
            this.RB_LineasSeleccionadas.Name = "RB_LineasSeleccionadas";
            this.RB_LineasSeleccionadas.Size = new System.Drawing.Size(129, 17);
            this.RB_LineasSeleccionadas.TabIndex = 2;
            this.RB_LineasSeleccionadas.TabStop = true;
            this.RB_LineasSeleccionadas.Text = "Líneas seleccionadas";
            this.RB_LineasSeleccionadas.UseVisualStyleBackColor = true;
            // 
            // GB_Imprimir
            // 
            this.GB_Imprimir.Controls.Add(this.RB_TodasLasLineas);
            this.GB_Imprimir.Controls.Add(this.RB_LineasSeleccionadas);
            this.GB_Imprimir.Location = new System.Drawing.Point(22, 22);
            this.GB_Imprimir.Name = "GB_Imprimir";
            this.GB_Imprimir.Size = new System.Drawing.Size(200, 100);
            this.GB_Imprimir.TabIndex = 0;
            this.GB_Imprimir.TabStop = false;
            this.GB_Imprimir.Text = "Imprimir";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(227, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Repeticiones de cada etiqueta o sobre";
            // 
            // CB_Pausa
            // 
            this.CB_Pausa.AutoSize = true;
            this.CB_Pausa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_Pausa.Location = new System.Drawing.Point(25, 167);
            this.CB_Pausa.Name = "CB_Pausa";
            this.CB_Pausa.Size = new System.Drawing.Size(258, 17);
            this.CB_Pausa.TabIndex = 4;
            this.CB_Pausa.Text = "Pausa después de cada etiqueta o sobre";
            this.CB_Pausa.UseVisualStyleBackColor = true;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfirmar.ForeColor = System.Drawing.Color.LimeGreen;
            this.btnConfirmar.Location = new System.Drawing.Point(344, 22);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(85, 26);
            this.btnConfirmar.TabIndex = 5;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfirmar.UseVisualStyleBackColor = false;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btn_Ayuda
            // 
            this.btn_Ayuda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Ayuda.ForeColor = System.Drawing.Color.SkyBlue;
            this.btn_Ayuda.Location = new System.Drawing.Point(344, 111);
            this.btn_Ayuda.Name = "btn_Ayuda";
            this.btn_Ayuda.Size = new System.Drawing.Size(85, 26);
            this.btn_Ayuda.TabIndex = 6;
            this.btn_Ayuda.Text = "Ayuda";
            this.btn_Ayuda.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Ayuda.UseVisualStyleBackColor = false;
            this.btn_Ayuda.Click += new System.EventHandler(this.btn_Ayuda_Click);
            // 
            // btn_Cerrar
            // 
            this.btn_Cerrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Cerrar.ForeColor = System.Drawing.Color.Firebrick;
            this.btn_Cerrar.Location = new System.Drawing.Point(344, 167);
            this.btn_Cerrar.Name = "btn_Cerrar";
            this.btn_Cerrar.Size = new System.Drawing.Size(85, 26);
            this.btn_Cerrar.TabIndex = 7;
            this.btn_Cerrar.Text = "Cerrar";
            this.btn_Cerrar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Cerrar.UseVisualStyleBackColor = false;
            this.btn_Cerrar.Click += new System.EventHandler(this.btn_Cerrar_Click);
            // 
            // NU_Repeticiones
            // 
            this.NU_Repeticiones.Location = new System.Drawing.Point(256, 135);
            this.NU_Repeticiones.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.NU_Repeticiones.Name = "NU_Repeticiones";
            this.NU_Repeticiones.Size = new System.Drawing.Size(46, 20);
            this.NU_Repeticiones.TabIndex = 3;
            // 
            // WPrefImpEtiquetas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(456, 228);
            this.Controls.Add(this.NU_Repeticiones);
            this.Controls.Add(this.btn_Cerrar);
            this.Controls.Add(this.btn_Ayuda);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.CB_Pausa);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.GB_Imprimir);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WPrefImpEtiquetas";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Impresión de etiquetas y sobres";
            this.Load += new System.EventHandler(this.WPrefImpEtiquetas_Load);
            this.GB_Imprimir.ResumeLayout(false);
            this.GB_Imprimir.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NU_Repeticiones)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
