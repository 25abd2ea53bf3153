/*
 * Dialog that applies the inherited mode (Add, Delete or Update) to the ReputationManager shown in
 * the inherited property grid. Setting Manager binds the object to the grid, so the user's edits
 * land on the object ProcessOK saves. Errors are shown and logged, with separate wording for
 * Delete. The form always closes afterwards, and this class never sets DialogResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Utils.Logs;

using PhoenixDLL.GUI.Managers.Root;
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.GUI.Managers
{
	public class fr_ReputationManager : fr_RootManager
	{
		private System.ComponentModel.IContainer components;

        private ReputationManager vReputationManager = new ReputationManager();

		public fr_ReputationManager()
		{
			InitializeComponent();
		}

        protected override void ProcessOK()
        {
            try
            {
                switch (vUse)
                {
                    case Use.Add :
                        // If the user declines the duplicate warning inside Add, nothing is
                        // inserted and the form still closes without an error.
                        vReputationManager.Add();
                        break;

                    case Use.Delete:
                        vReputationManager.Delete();
                        break;

                    case Use.Update:
                        vReputationManager.Update();
                        break;
                }
            }
            catch (Exception ex)
            {
                if (vUse == Use.Delete)
                {
                    MessageBox.Show("Il est impossible d'effacer cette entrée...\r\n(" + ex.Message + ")",
                        "Asterisk", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    Log.Instance.Write(ex.Message, this, LogType.EXCEPTION);
                }
                else
                {
                    MessageBox.Show("Une erreur est survenue (" + ex.Message + ")",
                        "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Log.Instance.Write(ex.Message, this, LogType.EXCEPTION);
                }
            }
            finally
            {
                // Runs after success or failure alike, so closing does not by itself mean the
                // change was saved.
                Close();
            }
        }

        /// <summary>
        /// Gestionnaire
        /// </summary>
        public ReputationManager Manager
        {
            get
            {
                return vReputationManager;
            }

            set
            {
                vReputationManager = value;
                // Binds the property grid to the new object so it displays and edits that
                // instance.
                pg_PropertyGrid.SelectedObject = Manager;
            }
        }

		#region Designer

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
