namespace Components.TypeEditors.GUI
{
	partial class fr_LongTextEditor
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
			this.tb_Text = new System.Windows.Forms.TextBox();
			this.pnl_Buttons = new System.Windows.Forms.Panel();
			this.btn_Font = new System.Windows.Forms.Button();
			this.btn_OK = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.fd_Font = new System.Windows.Forms.FontDialog();
			this.pnl_Buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tb_Text
			// 
			this.tb_Text.AcceptsReturn = true;
			this.tb_Text.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_Text.Location = new System.Drawing.Point(0, 0);
			this.tb_Text.Multiline = true;
			this.tb_Text.Name = "tb_Text";
			this.tb_Text.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tb_Text.Size = new System.Drawing.Size(384, 226);
			this.tb_Text.TabIndex = 0;
			// 
			// pnl_Buttons
			// 
			this.pnl_Buttons.Controls.Add(this.btn_Font);
			this.pnl_Buttons.Controls.Add(this.btn_OK);
			this.pnl_Buttons.Controls.Add(this.btn_Cancel);
			this.pnl_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnl_Buttons.Location = new System.Drawing.Point(0, 226);
			this.pnl_Buttons.Name = "pnl_Buttons";
			this.pnl_Buttons.Size = new System.Drawing.Size(384, 35);
			this.pnl_Buttons.TabIndex = 1;
			// 
			// btn_Font
			// 
			this.btn_Font.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_Font.Location = new System.Drawing.Point(12, 6);
			this.btn_Font.Name = "btn_Font";
			this.btn_Font.Size = new System.Drawing.Size(75, 23);
			this.btn_Font.TabIndex = 0;
			this.btn_Font.Text = "Police...";
			this.btn_Font.UseVisualStyleBackColor = true;
			this.btn_Font.Click += new System.EventHandler(this.Click_Font);
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(216, 6);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 23);
			this.btn_OK.TabIndex = 1;
			this.btn_OK.Text = "OK";
			this.btn_OK.UseVisualStyleBackColor = true;
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(297, 6);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.btn_Cancel.TabIndex = 2;
			this.btn_Cancel.Text = "Annuler";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			// 
			// fr_LongTextEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(384, 261);
			this.Controls.Add(this.tb_Text);
			this.Controls.Add(this.pnl_Buttons);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fr_LongTextEditor";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Éditeur de texte";
			this.pnl_Buttons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox tb_Text;
		private System.Windows.Forms.Panel pnl_Buttons;
		private System.Windows.Forms.Button btn_Font;
		private System.Windows.Forms.Button btn_OK;
		private System.Windows.Forms.Button btn_Cancel;
		private System.Windows.Forms.FontDialog fd_Font;
	}
}
