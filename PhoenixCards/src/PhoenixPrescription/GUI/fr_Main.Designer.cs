namespace PhoenixPrescription.GUI
{
	partial class fr_Main
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form

		private void InitializeComponent()
		{
			this.lbl_Patient = new System.Windows.Forms.Label();
			this.dgv_Drugs = new System.Windows.Forms.DataGridView();
			this.col_Drug = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_Remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pnl_Buttons = new System.Windows.Forms.Panel();
			this.btn_AddDrug = new System.Windows.Forms.Button();
			this.btn_RemoveDrug = new System.Windows.Forms.Button();
			this.btn_Preview = new System.Windows.Forms.Button();
			this.btn_Print = new System.Windows.Forms.Button();
			this.btn_Save = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgv_Drugs)).BeginInit();
			this.pnl_Buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbl_Patient
			// 
			this.lbl_Patient.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbl_Patient.Location = new System.Drawing.Point(0, 0);
			this.lbl_Patient.Name = "lbl_Patient";
			this.lbl_Patient.Size = new System.Drawing.Size(624, 28);
			this.lbl_Patient.TabIndex = 0;
			this.lbl_Patient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dgv_Drugs
			// 
			this.dgv_Drugs.AllowUserToAddRows = false;
			this.dgv_Drugs.AllowUserToDeleteRows = false;
			this.dgv_Drugs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgv_Drugs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.col_Drug,
			this.col_Remark});
			this.dgv_Drugs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgv_Drugs.Location = new System.Drawing.Point(0, 28);
			this.dgv_Drugs.MultiSelect = false;
			this.dgv_Drugs.Name = "dgv_Drugs";
			this.dgv_Drugs.RowHeadersVisible = false;
			this.dgv_Drugs.Size = new System.Drawing.Size(624, 299);
			this.dgv_Drugs.TabIndex = 1;
			// 
			// col_Drug
			// 
			this.col_Drug.FillWeight = 40F;
			this.col_Drug.HeaderText = "Médicament";
			this.col_Drug.Name = "col_Drug";
			this.col_Drug.ReadOnly = true;
			// 
			// col_Remark
			// 
			this.col_Remark.FillWeight = 60F;
			this.col_Remark.HeaderText = "Remarque";
			this.col_Remark.Name = "col_Remark";
			// 
			// pnl_Buttons
			// 
			this.pnl_Buttons.Controls.Add(this.btn_AddDrug);
			this.pnl_Buttons.Controls.Add(this.btn_RemoveDrug);
			this.pnl_Buttons.Controls.Add(this.btn_Preview);
			this.pnl_Buttons.Controls.Add(this.btn_Print);
			this.pnl_Buttons.Controls.Add(this.btn_Save);
			this.pnl_Buttons.Controls.Add(this.btn_Cancel);
			this.pnl_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnl_Buttons.Location = new System.Drawing.Point(0, 327);
			this.pnl_Buttons.Name = "pnl_Buttons";
			this.pnl_Buttons.Size = new System.Drawing.Size(624, 35);
			this.pnl_Buttons.TabIndex = 2;
			// 
			// btn_AddDrug
			// 
			this.btn_AddDrug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_AddDrug.Location = new System.Drawing.Point(6, 6);
			this.btn_AddDrug.Name = "btn_AddDrug";
			this.btn_AddDrug.Size = new System.Drawing.Size(165, 23);
			this.btn_AddDrug.TabIndex = 0;
			this.btn_AddDrug.Text = "&Ajouter un médicament...";
			this.btn_AddDrug.UseVisualStyleBackColor = true;
			this.btn_AddDrug.Click += new System.EventHandler(this.Click_AddDrug);
			// 
			// btn_RemoveDrug
			// 
			this.btn_RemoveDrug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_RemoveDrug.Enabled = false;
			this.btn_RemoveDrug.Location = new System.Drawing.Point(177, 6);
			this.btn_RemoveDrug.Name = "btn_RemoveDrug";
			this.btn_RemoveDrug.Size = new System.Drawing.Size(75, 23);
			this.btn_RemoveDrug.TabIndex = 1;
			this.btn_RemoveDrug.Text = "&Retirer";
			this.btn_RemoveDrug.UseVisualStyleBackColor = true;
			this.btn_RemoveDrug.Click += new System.EventHandler(this.Click_RemoveDrug);
			// 
			// btn_Preview
			// 
			this.btn_Preview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Preview.Enabled = false;
			this.btn_Preview.Location = new System.Drawing.Point(297, 6);
			this.btn_Preview.Name = "btn_Preview";
			this.btn_Preview.Size = new System.Drawing.Size(75, 23);
			this.btn_Preview.TabIndex = 2;
			this.btn_Preview.Text = "A&perçu";
			this.btn_Preview.UseVisualStyleBackColor = true;
			this.btn_Preview.Click += new System.EventHandler(this.Click_Preview);
			// 
			// btn_Print
			// 
			this.btn_Print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Print.Enabled = false;
			this.btn_Print.Location = new System.Drawing.Point(378, 6);
			this.btn_Print.Name = "btn_Print";
			this.btn_Print.Size = new System.Drawing.Size(75, 23);
			this.btn_Print.TabIndex = 3;
			this.btn_Print.Text = "&Imprimer";
			this.btn_Print.UseVisualStyleBackColor = true;
			this.btn_Print.Click += new System.EventHandler(this.Click_Print);
			// 
			// btn_Save
			// 
			this.btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Save.Enabled = false;
			this.btn_Save.Location = new System.Drawing.Point(459, 6);
			this.btn_Save.Name = "btn_Save";
			this.btn_Save.Size = new System.Drawing.Size(75, 23);
			this.btn_Save.TabIndex = 4;
			this.btn_Save.Text = "&Enregistrer";
			this.btn_Save.UseVisualStyleBackColor = true;
			this.btn_Save.Click += new System.EventHandler(this.Click_Save);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(540, 6);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.btn_Cancel.TabIndex = 5;
			this.btn_Cancel.Text = "&Fermer";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			// 
			// fr_Main
			// 
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(624, 362);
			this.Controls.Add(this.dgv_Drugs);
			this.Controls.Add(this.lbl_Patient);
			this.Controls.Add(this.pnl_Buttons);
			this.MinimizeBox = false;
			this.Name = "fr_Main";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Nouvelle prescription";
			((System.ComponentModel.ISupportInitialize)(this.dgv_Drugs)).EndInit();
			this.pnl_Buttons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label lbl_Patient;
		private System.Windows.Forms.DataGridView dgv_Drugs;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_Drug;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_Remark;
		private System.Windows.Forms.Panel pnl_Buttons;
		private System.Windows.Forms.Button btn_AddDrug;
		private System.Windows.Forms.Button btn_RemoveDrug;
		private System.Windows.Forms.Button btn_Preview;
		private System.Windows.Forms.Button btn_Print;
		private System.Windows.Forms.Button btn_Save;
		private System.Windows.Forms.Button btn_Cancel;
	}
}
