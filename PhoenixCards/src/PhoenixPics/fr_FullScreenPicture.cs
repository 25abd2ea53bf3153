/*
 * Shows an image zoomed on black in a borderless, maximized window. KeyPreview lets the form get
 * key presses before the picture box does, so clicking the picture or pressing any key closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PhoenixPics
{
	/// <summary>
	/// Affiche une photo en plein écran; un clic ou une touche ferme la fenêtre.
	/// </summary>
	public class fr_FullScreenPicture : System.Windows.Forms.Form
	{
		#region Designer Variables
		private System.Windows.Forms.PictureBox pb_Picture;
		#endregion
		#region Constructors
		public fr_FullScreenPicture()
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
		#endregion
		#region Events Handlers
		/// <summary>
		/// Handles both Click and KeyDown, since KeyEventArgs derives from EventArgs.
		/// </summary>
		private void Event_Close(object sender, EventArgs e)
		{
			Close();
		}
		#endregion
		#region Designer Methods
		private void InitializeComponent()
		{
			this.pb_Picture = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pb_Picture)).BeginInit();
			this.SuspendLayout();
			// 
			// pb_Picture
			// 
			this.pb_Picture.BackColor = System.Drawing.Color.Black;
			this.pb_Picture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pb_Picture.Name = "pb_Picture";
			this.pb_Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pb_Picture.Click += new System.EventHandler(this.Event_Close);
			// 
			// fr_FullScreenPicture
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.pb_Picture);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "fr_FullScreenPicture";
			this.ShowInTaskbar = false;
			this.Text = "Photo";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_Close);
			((System.ComponentModel.ISupportInitialize)(this.pb_Picture)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
