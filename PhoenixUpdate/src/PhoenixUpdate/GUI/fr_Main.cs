/*
 * Shows the update window and drives the whole update from its load handler. It first ends running
 * PhoenixCommander processes, then subscribes to UpdateChanged, reads the manifest and starts the
 * download. Each event writes to the log and progress bar. The final event either enables OK or
 * shows an error and closes the form. OK starts PhoenixCommander.exe from the registry install
 * path.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using PhoenixUpdate.Class;

namespace PhoenixUpdate.GUI
{
    public partial class fr_Main : Form
    {
        private XmlUpdateManager m_XmlUpdateManager;

        public fr_Main()
        {
            // The manifest address comes from the XmlPath application setting.
            m_XmlUpdateManager = new XmlUpdateManager(Properties.Settings.Default.XmlPath);
            InitializeComponent();
        }

        /// <summary>
        /// Désactive le bouton de fermeture de la fenêtre
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams _Params = base.CreateParams;
                _Params.ClassStyle |= 0x200;
                return _Params;
            }
        }

        #region "Events"

        /// <summary>
        /// Fill runs synchronously here, so loading waits for the manifest. Any exception from Fill
        /// or Update is logged and enables OK, with no download running.
        /// </summary>
        private void Frame_Load(object sender, EventArgs e)
        {
            try
            {
                Process[] pProcess = Process.GetProcessesByName("PhoenixCommander");
                foreach (Process pProckill in pProcess)
                {
                    pProckill.Kill();
                    // Each process is waited on so it has exited before the update goes on.
                    pProckill.WaitForExit();
                }
                tb_Log.Text = "Fermeture de Phoenix Suite.";
                m_XmlUpdateManager.UpdateChanged += new OnUpdateChangedHandler(Event_UpdateChanged);

                m_XmlUpdateManager.Fill();
                m_XmlUpdateManager.Update();
            }
            catch (Exception _ex)
            {
                tb_Log.AppendText("\r\nUne erreur est survenue:\r\n" + _ex.Message);
                btn_Ok.Enabled = true;
            }
        }

        /// <summary>
        /// Rafraichissement la barre d'état en thread-safe
        /// </summary>
        protected delegate void UpdateGuiHandler(XmlUpdateEventArgs _Value);
        private UpdateGuiHandler m_UpdateGui;
        /// <summary>
        /// Every event is shown first; then a final event (IsUpdated) either enables OK or shows an
        /// error box and closes the form.
        /// </summary>
        private void Event_UpdateChanged(object sender, XmlUpdateEventArgs e)
        {
            m_UpdateGui = new UpdateGuiHandler(RefreshProgressBar);
            m_UpdateGui(e);

            if (e.IsUpdated == true)
            {
                if (!e.HasError)
                {
                    btn_Ok.Enabled = true;
                }
                else
                {
                    MessageBox.Show("Impossible de mettre à jour Phoenix\r\n", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                }
            }
        }

        private void RefreshProgressBar(XmlUpdateEventArgs _Data)
        {
            // Progress messages replace the log text, and all other messages are appended to it.
            if (_Data.IsDownloading == true)
            {
                pb_Progress.Value = _Data.DownloadPercentage;
                tb_Log.Text = _Data.MessageToDisplay;
            }
            else
                tb_Log.AppendText(_Data.MessageToDisplay);
        }

        private void Click_OK(object sender, EventArgs e)
        {
            try
            {
                Process.Start(m_XmlUpdateManager.PhoenixPath + "\\PhoenixCommander.exe");
            }
            catch (Exception)
            {
                MessageBox.Show("Impossible de lancer Phoenix. Veuillez le démarrer manuellement", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The form closes whether or not PhoenixCommander started.
                Close();
            }
        }
        #endregion
    }
}
