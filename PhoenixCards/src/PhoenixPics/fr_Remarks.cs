/*
 * The caller sets Image for the thumbnail, shows the dialog, then reads Remark. The OK button
 * closes it with DialogResult.OK. Enter also triggers it as AcceptButton, because the multiline
 * box doesn't accept Return. Closing from the title bar gives Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PhoenixPics
{
	/// <summary>
	/// Montre la miniature d'une photo ajoutée et demande la remarque à enregistrer avec elle.
	/// </summary>
	public class fr_Remarks : System.Windows.Forms.Form
	{
		#region Designer Variables
		private System.Windows.Forms.PictureBox pb_Picture;
		private System.Windows.Forms.Label lbl_Remark;
		private System.Windows.Forms.TextBox tb_Remark;
		private System.Windows.Forms.Button btn_OK;
		#endregion
		#region Constructors
		public fr_Remarks()
		{
			InitializeComponent();
		}
		#endregion
		#region Public Properties
		public Image Image
		{
			get { return this.pb_Picture.Image; }
			set { this.pb_Picture.Image = value; }
		}

		/// <summary>
		/// Returns the typed text whatever the dialog result, or empty if nothing was entered.
		/// </summary>
		public string Remark
		{
			get { return this.tb_Remark.Text; }
		}
		#endregion
		#region Designer Methods
		private void InitializeComponent()
		{
			this.pb_Picture = new System.Windows.Forms.PictureBox();
			this.lbl_Remark = new System.Windows.Forms.Label();
			this.tb_Remark = new System.Windows.Forms.TextBox();
			this.btn_OK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pb_Picture)).BeginInit();
			this.SuspendLayout();
			// 
			// pb_Picture
			// 
			this.pb_Picture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb_Picture.Location = new System.Drawing.Point(12, 12);
			this.pb_Picture.Name = "pb_Picture";
			this.pb_Picture.Size = new System.Drawing.Size(120, 120);
			this.pb_Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// lbl_Remark
			// 
			this.lbl_Remark.AutoSize = true;
			this.lbl_Remark.Location = new System.Drawing.Point(140, 12);
			this.lbl_Remark.Name = "lbl_Remark";
			this.lbl_Remark.Text = "Remarques sur cette photo:";
			// 
			// tb_Remark
			// 
			this.tb_Remark.Location = new System.Drawing.Point(140, 30);
			this.tb_Remark.Multiline = true;
			this.tb_Remark.Name = "tb_Remark";
			this.tb_Remark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tb_Remark.Size = new System.Drawing.Size(260, 102);
			this.tb_Remark.TabIndex = 0;
			// 
			// btn_OK
			// 
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(325, 140);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 23);
			this.btn_OK.TabIndex = 1;
			this.btn_OK.Text = "OK";
			// 
			// fr_Remarks
			// 
			this.AcceptButton = this.btn_OK;
			this.ClientSize = new System.Drawing.Size(412, 175);
			this.Controls.Add(this.pb_Picture);
			this.Controls.Add(this.lbl_Remark);
			this.Controls.Add(this.tb_Remark);
			this.Controls.Add(this.btn_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fr_Remarks";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Remarques...";
			((System.ComponentModel.ISupportInitialize)(this.pb_Picture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
