using System;
using System.Drawing;
using System.Windows.Forms;

namespace Components.TypeEditors.GUI
{
	/// <summary>
	/// Window that edits a text of several lines; the font button changes the font the text is
	/// shown in. OK gives back SelectedText and SelectedFont.
	/// </summary>
	public partial class fr_LongTextEditor : Form
	{
		#region Constructor

		public fr_LongTextEditor()
		{
			InitializeComponent();
		}

		#endregion


		#region Events

		/// <summary>
		/// Opens the font dialog on the current font; only OK changes it.
		/// </summary>
		private void Click_Font(object sender, EventArgs e)
		{
			fd_Font.Font = tb_Text.Font;
			if (fd_Font.ShowDialog() == DialogResult.OK)
			{
				tb_Text.Font = fd_Font.Font;
			}
		}

		#endregion


		#region Properties

		/// <summary>
		/// Texte édité.
		/// </summary>
		public string SelectedText
		{
			get { return tb_Text.Text; }
			set { tb_Text.Text = value; }
		}

		/// <summary>
		/// Police choisie pour le texte.
		/// </summary>
		public Font SelectedFont
		{
			get { return tb_Text.Font; }
		}

		#endregion
	}
}
