namespace PhoenixDLL.GUI.Seekers
{
	partial class fr_DrugsSeeker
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
			this.components = new System.ComponentModel.Container();
			this.tlp_Informations = new System.Windows.Forms.TableLayoutPanel();
			this.gb_Nom = new System.Windows.Forms.GroupBox();
			this.tb_Name = new System.Windows.Forms.TextBox();
			this.btn_Type = new System.Windows.Forms.Button();
			this.lbl_Type = new System.Windows.Forms.Label();
			this.tt_Tip = new System.Windows.Forms.ToolTip(this.components);
			this.tlp_Informations.SuspendLayout();
			this.gb_Nom.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlp_Informations
			// 
			this.tlp_Informations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tlp_Informations.ColumnCount = 2;
			this.tlp_Informations.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlp_Informations.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 389F));
			this.tlp_Informations.Controls.Add(this.gb_Nom, 0, 0);
			this.tlp_Informations.Controls.Add(this.btn_Type, 0, 1);
			this.tlp_Informations.Controls.Add(this.lbl_Type, 1, 1);
			this.tlp_Informations.Location = new System.Drawing.Point(0, 1);
			this.tlp_Informations.Name = "tlp_Informations";
			this.tlp_Informations.RowCount = 2;
			this.tlp_Informations.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
			this.tlp_Informations.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tlp_Informations.Size = new System.Drawing.Size(517, 87);
			this.tlp_Informations.TabIndex = 0;
			this.tlp_Informations.SetColumnSpan(this.gb_Nom, 2);
			// 
			// gb_Nom
			// 
			this.gb_Nom.Controls.Add(this.tb_Name);
			this.gb_Nom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gb_Nom.Location = new System.Drawing.Point(3, 3);
			this.gb_Nom.Name = "gb_Nom";
			this.gb_Nom.Size = new System.Drawing.Size(511, 52);
			this.gb_Nom.TabIndex = 1;
			this.gb_Nom.TabStop = false;
			this.gb_Nom.Text = "Nom du médicament";
			// 
			// tb_Name
			// 
			this.tb_Name.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_Name.Location = new System.Drawing.Point(3, 16);
			this.tb_Name.Name = "tb_Name";
			this.tb_Name.Size = new System.Drawing.Size(505, 20);
			this.tb_Name.TabIndex = 0;
			this.tb_Name.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyUp_TextBoxes);
			this.tb_Name.TextChanged += new System.EventHandler(this.Event_TextChanged);
			// 
			// btn_Type
			// 
			this.btn_Type.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_Type.Location = new System.Drawing.Point(3, 61);
			this.btn_Type.Name = "btn_Type";
			this.btn_Type.Size = new System.Drawing.Size(122, 23);
			this.btn_Type.TabIndex = 1;
			this.btn_Type.Text = "Type du médicament";
			this.btn_Type.UseVisualStyleBackColor = true;
			this.btn_Type.Click += new System.EventHandler(this.Click_Type);
			// 
			// lbl_Type
			// 
			this.lbl_Type.AutoSize = true;
			this.lbl_Type.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_Type.Location = new System.Drawing.Point(131, 58);
			this.lbl_Type.Name = "lbl_Type";
			this.lbl_Type.Size = new System.Drawing.Size(383, 29);
			this.lbl_Type.TabIndex = 2;
			this.lbl_Type.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tt_Tip
			// 
			this.tt_Tip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.tt_Tip.ToolTipTitle = "Information";
			// 
			// fr_DrugsSeeker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(517, 712);
			this.Controls.Add(this.tlp_Informations);
			this.Name = "fr_DrugsSeeker";
			this.Controls.SetChildIndex(this.tlp_Informations, 0);
			this.tlp_Informations.ResumeLayout(false);
			this.tlp_Informations.PerformLayout();
			this.gb_Nom.ResumeLayout(false);
			this.gb_Nom.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tlp_Informations;
		private System.Windows.Forms.GroupBox gb_Nom;
		private System.Windows.Forms.Button btn_Type;
		private System.Windows.Forms.TextBox tb_Name;
		private System.Windows.Forms.Label lbl_Type;
		private System.Windows.Forms.ToolTip tt_Tip;
	}
}
