/*
 * Dialog that applies the inherited Use mode (Update, Add or Delete) to the MeetingManager shown
 * in the inherited property grid. Setting MeetingManager also binds the object to the grid, so
 * edits made there land on the object that ProcessOK later saves. On success DialogResult becomes
 * OK. On failure the error is shown and logged, with a distinct message for Delete. The form
 * closes in every case.
 */
using System;
using System.Windows.Forms;

using PhoenixDLL.GUI.Managers.Root;
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.GUI.Managers
{
	public class fr_MeetingManager : fr_RootManager
	{
		private System.ComponentModel.IContainer components;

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

        private MeetingManager vMeetingManager = new MeetingManager();
		
        public fr_MeetingManager()
		{
			InitializeComponent();
            // Widens the inherited layout by 20 pixels and fixes the height at 350.
            Size = new System.Drawing.Size(Size.Width + 20, 350);
		}

        protected override void ProcessOK()
        {
            try
            {
                switch (Use)
                {
                    case Use.Update:
                        vMeetingManager.Update();
                        // OK is set only after the call returns, so a failure never reports OK to
                        // the caller.
                        DialogResult = DialogResult.OK;
                        break;

                    case Use.Add:
                        vMeetingManager.Add();
                        DialogResult = DialogResult.OK;
                        break;

                    case Use.Delete:
                        vMeetingManager.Delete();
                        DialogResult = DialogResult.OK;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Delete failures get their own wording, since a row still referenced elsewhere
                // may be refused.
                if (vUse == Use.Delete)
                {
                    MessageBox.Show("Il est impossible d'effacer cette entrée...\r\n(" + ex.Message + ")",
                        "Asterisk", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    Utils.Logs.Log.Instance.Write(ex.Message, this, Utils.Logs.LogType.EXCEPTION);
                }
                else
                {
                    MessageBox.Show("Une erreur est survenue (" + ex.Message + ")",
                        "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Utils.Logs.Log.Instance.Write(ex.Message, this, Utils.Logs.LogType.EXCEPTION);
                }
            }
            finally
            {
                // Closes whether or not the operation succeeded; the caller tells them apart only
                // through DialogResult.
                Close();
            }
        }

        /// <summary>
        /// MeetingManager
        /// </summary>
        public MeetingManager MeetingManager
        {
            set
            {
                // The field is replaced before the grid is bound, so ProcessOK acts on the object
                // the user edited.
                vMeetingManager = value;
                pg_PropertyGrid.SelectedObject = value;
            }

            get
            {
                return vMeetingManager;
            }
        }
	}
}
