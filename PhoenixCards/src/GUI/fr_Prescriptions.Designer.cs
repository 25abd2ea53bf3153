namespace PhoenixCards.GUI
{
	partial class fr_Prescriptions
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
			this.dgv_Prescription = new System.Windows.Forms.DataGridView();
			this.pnl_Buttons = new System.Windows.Forms.Panel();
			this.btn_Modify = new System.Windows.Forms.Button();
			this.btn_Delete = new System.Windows.Forms.Button();
			this.btn_Close = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgv_Prescription)).BeginInit();
			this.pnl_Buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgv_Prescription
			// 
			this.dgv_Prescription.AllowUserToAddRows = false;
			this.dgv_Prescription.AllowUserToDeleteRows = false;
			this.dgv_Prescription.AllowUserToResizeRows = false;
			this.dgv_Prescription.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgv_Prescription.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_Prescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgv_Prescription.Location = new System.Drawing.Point(0, 0);
			this.dgv_Prescription.MultiSelect = false;
			this.dgv_Prescription.Name = "dgv_Prescription";
			this.dgv_Prescription.ReadOnly = true;
			this.dgv_Prescription.RowHeadersVisible = false;
			this.dgv_Prescription.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgv_Prescription.Size = new System.Drawing.Size(584, 327);
			this.dgv_Prescription.TabIndex = 0;
			this.dgv_Prescription.SelectionChanged += new System.EventHandler(this.Event_SelectionChanged);
			// 
			// pnl_Buttons
			// 
			this.pnl_Buttons.Controls.Add(this.btn_Modify);
			this.pnl_Buttons.Controls.Add(this.btn_Delete);
			this.pnl_Buttons.Controls.Add(this.btn_Close);
			this.pnl_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnl_Buttons.Location = new System.Drawing.Point(0, 327);
			this.pnl_Buttons.Name = "pnl_Buttons";
			this.pnl_Buttons.Size = new System.Drawing.Size(584, 35);
			this.pnl_Buttons.TabIndex = 1;
			// 
			// btn_Modify
			// 
			this.btn_Modify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_Modify.Enabled = false;
			this.btn_Modify.Location = new System.Drawing.Point(6, 6);
			this.btn_Modify.Name = "btn_Modify";
			this.btn_Modify.Size = new System.Drawing.Size(170, 23);
			this.btn_Modify.TabIndex = 0;
			this.btn_Modify.Text = "&Modifier cette prescription...";
			this.btn_Modify.UseVisualStyleBackColor = true;
			this.btn_Modify.Click += new System.EventHandler(this.Click_Modify);
			// 
			// btn_Delete
			// 
			this.btn_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_Delete.Enabled = false;
			this.btn_Delete.Location = new System.Drawing.Point(182, 6);
			this.btn_Delete.Name = "btn_Delete";
			this.btn_Delete.Size = new System.Drawing.Size(170, 23);
			this.btn_Delete.TabIndex = 1;
			this.btn_Delete.Text = "&Supprimer cette prescription";
			this.btn_Delete.UseVisualStyleBackColor = true;
			this.btn_Delete.Click += new System.EventHandler(this.Click_Delete);
			// 
			// btn_Close
			// 
			this.btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Close.Location = new System.Drawing.Point(497, 6);
			this.btn_Close.Name = "btn_Close";
			this.btn_Close.Size = new System.Drawing.Size(75, 23);
			this.btn_Close.TabIndex = 2;
			this.btn_Close.Text = "&Fermer";
			this.btn_Close.UseVisualStyleBackColor = true;
			// 
			// fr_Prescriptions
			// 
			this.CancelButton = this.btn_Close;
			this.ClientSize = new System.Drawing.Size(584, 362);
			this.Controls.Add(this.dgv_Prescription);
			this.Controls.Add(this.pnl_Buttons);
			this.MinimizeBox = false;
			this.Name = "fr_Prescriptions";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Prescriptions";
			this.Load += new System.EventHandler(this.Event_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgv_Prescription)).EndInit();
			this.pnl_Buttons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.DataGridView dgv_Prescription;
		private System.Windows.Forms.Panel pnl_Buttons;
		private System.Windows.Forms.Button btn_Modify;
		private System.Windows.Forms.Button btn_Delete;
		private System.Windows.Forms.Button btn_Close;
	}
}
