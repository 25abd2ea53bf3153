/*
 * Shows the program title plus the version and web site read from Options at construction. The
 * single OK button is both the accept and the cancel button, so Enter and Escape both close the
 * form with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PhoenixDLL.Class;

namespace PhoenixCards.GUI
{
	/// <summary>
	/// Fenêtre "A propos": nom du programme, version et site de la suite.
	/// </summary>
	public class fr_About : System.Windows.Forms.Form
	{
		#region Designer Variables
		private System.Windows.Forms.Label lbl_Title;
		private System.Windows.Forms.Label lbl_Version;
		private System.Windows.Forms.Label lbl_WebSite;
		private System.Windows.Forms.Button btn_OK;
		#endregion
		#region Constructors
		public fr_About()
		{
			InitializeComponent();
			this.lbl_Version.Text = "Version " + Options.VERSION;
			this.lbl_WebSite.Text = Options.WEBSITE;
		}
		#endregion
		#region Designer Methods
		private void InitializeComponent()
		{
			this.lbl_Title = new System.Windows.Forms.Label();
			this.lbl_Version = new System.Windows.Forms.Label();
			this.lbl_WebSite = new System.Windows.Forms.Label();
			this.btn_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbl_Title
			// 
			this.lbl_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.lbl_Title.Location = new System.Drawing.Point(12, 12);
			this.lbl_Title.Name = "lbl_Title";
			this.lbl_Title.Size = new System.Drawing.Size(300, 28);
			this.lbl_Title.Text = "Phoenix - Pata";
			// 
			// lbl_Version
			// 
			this.lbl_Version.Location = new System.Drawing.Point(12, 48);
			this.lbl_Version.Name = "lbl_Version";
			this.lbl_Version.Size = new System.Drawing.Size(300, 18);
			// 
			// lbl_WebSite
			// 
			this.lbl_WebSite.Location = new System.Drawing.Point(12, 70);
			this.lbl_WebSite.Name = "lbl_WebSite";
			this.lbl_WebSite.Size = new System.Drawing.Size(300, 18);
			// 
			// btn_OK
			// 
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(237, 100);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 23);
			this.btn_OK.TabIndex = 0;
			this.btn_OK.Text = "OK";
			// 
			// fr_About
			// 
			this.AcceptButton = this.btn_OK;
			this.CancelButton = this.btn_OK;
			this.ClientSize = new System.Drawing.Size(324, 135);
			this.Controls.Add(this.lbl_Title);
			this.Controls.Add(this.lbl_Version);
			this.Controls.Add(this.lbl_WebSite);
			this.Controls.Add(this.btn_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fr_About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "A propos...";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
