namespace PhoenixDLL.GUI.Seekers.Root
{
	partial class fr_RootSeeker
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
			this.gb_SearchOptions = new System.Windows.Forms.GroupBox();
			this.rb_IsConformed = new System.Windows.Forms.RadioButton();
			this.rb_Contains = new System.Windows.Forms.RadioButton();
			this.dgv_Results = new System.Windows.Forms.DataGridView();
			this.btn_Add = new System.Windows.Forms.Button();
			this.btn_Delete = new System.Windows.Forms.Button();
			this.btn_Close = new System.Windows.Forms.Button();
			this.ss_Status = new System.Windows.Forms.StatusStrip();
			this.tsPB_ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.gb_SearchOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_Results)).BeginInit();
			this.ss_Status.SuspendLayout();
			this.SuspendLayout();
			// 
			// gb_SearchOptions
			// 
			this.gb_SearchOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gb_SearchOptions.Controls.Add(this.rb_IsConformed);
			this.gb_SearchOptions.Controls.Add(this.rb_Contains);
			this.gb_SearchOptions.Location = new System.Drawing.Point(3, 90);
			this.gb_SearchOptions.Name = "gb_SearchOptions";
			this.gb_SearchOptions.Size = new System.Drawing.Size(511, 42);
			this.gb_SearchOptions.TabIndex = 1;
			this.gb_SearchOptions.TabStop = false;
			this.gb_SearchOptions.Text = "Options de recherche";
			// 
			// rb_IsConformed
			// 
			this.rb_IsConformed.AutoSize = true;
			this.rb_IsConformed.Checked = true;
			this.rb_IsConformed.Location = new System.Drawing.Point(9, 17);
			this.rb_IsConformed.Name = "rb_IsConformed";
			this.rb_IsConformed.TabIndex = 0;
			this.rb_IsConformed.TabStop = true;
			this.rb_IsConformed.Text = "Commence par (recherche à la frappe)";
			this.rb_IsConformed.UseVisualStyleBackColor = true;
			this.rb_IsConformed.CheckedChanged += new System.EventHandler(this.CheckedChanged_SearchOption);
			// 
			// rb_Contains
			// 
			this.rb_Contains.AutoSize = true;
			this.rb_Contains.Location = new System.Drawing.Point(260, 17);
			this.rb_Contains.Name = "rb_Contains";
			this.rb_Contains.TabIndex = 1;
			this.rb_Contains.Text = "Contient (recherche sur \"ENTREE\")";
			this.rb_Contains.UseVisualStyleBackColor = true;
			this.rb_Contains.CheckedChanged += new System.EventHandler(this.CheckedChanged_SearchOption);
			// 
			// dgv_Results
			// 
			this.dgv_Results.AllowUserToAddRows = false;
			this.dgv_Results.AllowUserToDeleteRows = false;
			this.dgv_Results.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgv_Results.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_Results.Location = new System.Drawing.Point(3, 136);
			this.dgv_Results.MultiSelect = false;
			this.dgv_Results.Name = "dgv_Results";
			this.dgv_Results.ReadOnly = true;
			this.dgv_Results.RowHeadersVisible = false;
			this.dgv_Results.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgv_Results.Size = new System.Drawing.Size(511, 513);
			this.dgv_Results.TabIndex = 2;
			this.dgv_Results.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellDoubleClick_Results);
			// 
			// btn_Add
			// 
			this.btn_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_Add.Location = new System.Drawing.Point(3, 655);
			this.btn_Add.Name = "btn_Add";
			this.btn_Add.Size = new System.Drawing.Size(90, 28);
			this.btn_Add.TabIndex = 3;
			this.btn_Add.Text = "Ajouter...";
			this.btn_Add.UseVisualStyleBackColor = true;
			this.btn_Add.Click += new System.EventHandler(this.Click_Add);
			// 
			// btn_Delete
			// 
			this.btn_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_Delete.Location = new System.Drawing.Point(99, 655);
			this.btn_Delete.Name = "btn_Delete";
			this.btn_Delete.Size = new System.Drawing.Size(90, 28);
			this.btn_Delete.TabIndex = 4;
			this.btn_Delete.Text = "Supprimer";
			this.btn_Delete.UseVisualStyleBackColor = true;
			this.btn_Delete.Visible = false;
			this.btn_Delete.Click += new System.EventHandler(this.Click_Delete);
			// 
			// btn_Close
			// 
			this.btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Close.Location = new System.Drawing.Point(424, 655);
			this.btn_Close.Name = "btn_Close";
			this.btn_Close.Size = new System.Drawing.Size(90, 28);
			this.btn_Close.TabIndex = 5;
			this.btn_Close.Text = "Fermer";
			this.btn_Close.UseVisualStyleBackColor = true;
			// 
			// ss_Status
			// 
			this.ss_Status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsPB_ProgressBar});
			this.ss_Status.Location = new System.Drawing.Point(0, 690);
			this.ss_Status.Name = "ss_Status";
			this.ss_Status.Size = new System.Drawing.Size(517, 22);
			this.ss_Status.TabIndex = 6;
			// 
			// tsPB_ProgressBar
			// 
			this.tsPB_ProgressBar.Name = "tsPB_ProgressBar";
			this.tsPB_ProgressBar.Size = new System.Drawing.Size(100, 16);
			// 
			// fr_RootSeeker
			// 
			this.CancelButton = this.btn_Close;
			this.ClientSize = new System.Drawing.Size(517, 712);
			this.Controls.Add(this.gb_SearchOptions);
			this.Controls.Add(this.dgv_Results);
			this.Controls.Add(this.btn_Add);
			this.Controls.Add(this.btn_Delete);
			this.Controls.Add(this.btn_Close);
			this.Controls.Add(this.ss_Status);
			this.MinimizeBox = false;
			this.Name = "fr_RootSeeker";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Recherche...";
			this.gb_SearchOptions.ResumeLayout(false);
			this.gb_SearchOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_Results)).EndInit();
			this.ss_Status.ResumeLayout(false);
			this.ss_Status.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.GroupBox gb_SearchOptions;
		private System.Windows.Forms.RadioButton rb_IsConformed;
		private System.Windows.Forms.RadioButton rb_Contains;
		/// <summary>
		/// Résultats de la recherche.
		/// </summary>
		protected System.Windows.Forms.DataGridView dgv_Results;
		/// <summary>
		/// Bouton "Ajouter...", que les appelants cachent quand le chercheur ne sert qu'à choisir.
		/// </summary>
		public System.Windows.Forms.Button btn_Add;
		private System.Windows.Forms.Button btn_Delete;
		private System.Windows.Forms.Button btn_Close;
		private System.Windows.Forms.StatusStrip ss_Status;
		/// <summary>
		/// Défile (Marquee) pendant une recherche.
		/// </summary>
		protected System.Windows.Forms.ToolStripProgressBar tsPB_ProgressBar;
	}
}
