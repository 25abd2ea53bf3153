using System;
using System.Windows.Forms;

namespace PhoenixDLL.GUI.Managers.Root
{
	/// <summary>
	/// Base of the manager windows: the manager is edited in pg_PropertyGrid and the button OK runs
	/// ProcessOK, which performs the action chosen by Use. The OK button carries no DialogResult of
	/// its own: ProcessOK sets DialogResult.OK only once the action went through, then closes the
	/// window, so a failed action leaves the caller with Cancel. Annuler closes with Cancel.
	/// </summary>
	public partial class fr_RootManager : Form
	{
		#region Constructor

		/// <summary>
		/// Action run on OK.
		/// </summary>
		protected Use vUse = Use.Add;

		public fr_RootManager()
		{
			InitializeComponent();
		}

		#endregion


		#region Methode

		/// <summary>
		/// Runs the action on the manager; the windows override it. Here it only accepts.
		/// </summary>
		protected virtual void ProcessOK()
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void Click_OK(object sender, EventArgs e)
		{
			ProcessOK();
		}

		#endregion


		#region Properties

		/// <summary>
		/// Action (ajout, modification, suppression) run when OK is pressed.
		/// </summary>
		public Use Use
		{
			get { return vUse; }
			set { vUse = value; }
		}

		#endregion
	}
}
