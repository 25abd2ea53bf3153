using System;
using System.Windows.Forms;
using System.ComponentModel;
using Utils.Logs;

using PhoenixDLL.GUI.Managers.Root;
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.GUI.Managers
{
    /// <summary>
    /// Dialog that adds, updates or deletes a patient, depending on vUse, through the inherited
    /// property grid. It opens on a blank patient, which an add fills and saves.
    /// </summary>
    public class fr_PatientManager : fr_RootManager
    {
        #region Designer


        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }


        #endregion


        #region Constructor

        private PatientManager vPatientManager = new PatientManager();
        
        public fr_PatientManager()
        {
            InitializeComponent();
            pg_PropertyGrid.SelectedObject = vPatientManager;
        }


        #endregion


        #region Methode

        /// <summary>
        /// DialogResult becomes OK only when the manager call returns without throwing.
        /// </summary>
        protected override void ProcessOK()
        {
            try
            {
                switch (vUse)
                {
                    case Use.Update:
                        vPatientManager.Update();
                        DialogResult = DialogResult.OK;
                        break;
                    case Use.Delete:
                        vPatientManager.Delete();
                        DialogResult = DialogResult.OK;
                        break;
                    case Use.Add:
                        // Add returns without saving when the user refuses a namesake; only a
                        // saved patient (one with its new id) is handed back as OK.
                        vPatientManager.Add();
                        if (vPatientManager.IDPatient > 0)
                            DialogResult = DialogResult.OK;
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failed delete gets its own message. Both kinds of failure are logged as
                // warnings.
                if (vUse == Use.Delete)
                {
                    MessageBox.Show("Il est impossible d'effacer cette entrée...\r\n(" + ex.Message + ")", "Asterisk", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Log.Instance.Write(ex.Message, this, LogType.Warning);
                }
                else
                {
                    MessageBox.Show("Une erreur est survenue (" + ex.Message + ")", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Log.Instance.Write(ex.Message, this, LogType.Warning);
                }
            }
            finally
            {
                // The form closes whether or not the action succeeded.
                Close();
            }
        }


        #endregion


        #region Properties


        /// <summary>
        /// Setting the manager also shows it in the property grid, so the grid edits this same
        /// instance. After an add it is the saved patient, with its new id.
        /// </summary>
        public PatientManager Manager
        {
            get { return vPatientManager; }
            set
            {
                vPatientManager = value;
                pg_PropertyGrid.SelectedObject = Manager;
            }
        }


        #endregion
    }
}
