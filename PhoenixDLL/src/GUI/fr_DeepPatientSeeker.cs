using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Utils.Logs;
using PhoenixDLL.Class;
using PhoenixDLL.GUI.Seekers;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.GUI
{
    /// <summary>
    /// Patient search by profession, date of birth, postal code, last update, birthplace or age
    /// range. Only one input is shown at a time, and the others are parked off-screen at
    /// vInvisibleLocation rather than hidden.
    /// </summary>
    public class fr_DeepPatientSeeker : Form
    {
        /// <summary>
        /// 9000, 9000 lies far outside gb_Seek, so a control moved there with Dock None cannot be
        /// seen.
        /// </summary>
        private Point vInvisibleLocation = new Point(9000, 9000);
        /// <summary>
        /// The single slot inside gb_Seek that the three inputs take turns to fill.
        /// </summary>
        private Point vVisibleLocation;
        private PatientManager vPatientManager = new PatientManager();

        public fr_DeepPatientSeeker()
        {
            this.InitializeComponent();
            // The text box's designer position becomes the shared visible slot.
            this.vVisibleLocation = this.tb_Text.Location;
            this.tb_Text.Location = this.vVisibleLocation;
            // The text box starts as the visible input, which matches rb_Profession being checked
            // by default.
            this.tb_Text.Dock = DockStyle.Fill;

            this.dtp_Date.Location = this.vInvisibleLocation;
            this.dtp_Date.Dock = DockStyle.None;

            this.tlp_RangeOfAge.Location = this.vInvisibleLocation;
            this.tlp_RangeOfAge.Dock = DockStyle.None;
        }

        #region Getter
        /// <summary>
        /// A propriété contenant le PatientManager rempli du patient ciblé par la recherche.
        /// </summary>
        public PatientManager SelectedItem
        {
            get
            {
                return this.vPatientManager;
            }
        }

        /// <summary>
        /// A propriété contenant les information sur les cardsinfo du patient ciblé.
        /// </summary>
        public CardsInfo CardsInfo
        {
            get
            {
                CardsInfo ci = new CardsInfo();
                // IDPatient above 0 means a patient was chosen. The cards are then read from the
                // grid's selected row, which must still be there.
                if (this.vPatientManager.IDPatient > 0)
                {
                    // Each card column gives "" for DBNull and must otherwise hold a string, or
                    // the cast throws.
                    if (!DBNull.Value.Equals(this.dgv_Result.SelectedRows[0].Cells["Biodynamics"].Value))
                    {
                        ci.Biodynamics = (string)this.dgv_Result.SelectedRows[0].Cells["Biodynamics"].Value;
                    }
                    else
                    {
                        ci.Biodynamics = "";
                    }

                    if (!DBNull.Value.Equals(this.dgv_Result.SelectedRows[0].Cells["FicheMedicale"].Value))
                    {
                        ci.Cards = (string)this.dgv_Result.SelectedRows[0].Cells["FicheMedicale"].Value;
                    }
                    else
                    {
                        ci.Cards = "";
                    }

                    if (!DBNull.Value.Equals(this.dgv_Result.SelectedRows[0].Cells["HE"].Value))
                    {
                        ci.HE = (string)this.dgv_Result.SelectedRows[0].Cells["HE"].Value;
                    }
                    else
                    {
                        ci.HE = "";
                    }

                    ci.IsFilled = true;

                    if (!DBNull.Value.Equals(this.dgv_Result.SelectedRows[0].Cells["Kinergetique"].Value))
                    {
                        ci.Kinergetique = (string)this.dgv_Result.SelectedRows[0].Cells["Kinergetique"].Value;
                    }
                    else
                    {
                        ci.Kinergetique = "";
                    }

                    if (!DBNull.Value.Equals(this.dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_1"].Value))
                    {
                        ci.Tab1 = (string)this.dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_1"].Value;
                    }
                    else
                    {
                        ci.Tab1 = "";
                    }

                    if (!DBNull.Value.Equals(this.dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_2"].Value))
                    {
                        ci.Tab2 = (string)this.dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_2"].Value;
                    }
                    else
                    {
                        ci.Tab2 = "";
                    }

                    if (!DBNull.Value.Equals(this.dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_3"].Value))
                    {
                        ci.Tab3 = (string)this.dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_3"].Value;
                    }
                    else
                    {
                        ci.Tab3 = "";
                    }

                    if (!DBNull.Value.Equals(this.dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_4"].Value))
                    {
                        ci.Tab4 = (string)this.dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_4"].Value;
                    }
                    else
                    {
                        ci.Tab4 = "";
                    }

                    return ci;
                }
                else
                {
                    // With no patient chosen, only IsFilled is set, to false, and every card text
                    // keeps its default.
                    ci.IsFilled = false;
                    return ci;
                }
            }
        }
        #endregion

        #region Function
        /// <summary>
        /// Fonction privée permettant de définir quels colonnes sont visible ou non.
        /// </summary>
        private void SetColumnsOfDgv()
        {
            // Every named column must exist in the result. The first missing one throws, which
            // leaves the later columns unchanged and shows the warning.
            try
            {
                this.dgv_Result.Columns["id_Patient"].Visible = false;

                this.dgv_Result.Columns["Lieu_Naissance"].HeaderText = "Lieu de naissance";
                this.dgv_Result.Columns["Lieu_Naissance"].Visible = false;

                this.dgv_Result.Columns["DateNaissance"].HeaderText = "Date de naissance";

                this.dgv_Result.Columns["Code_Postal"].HeaderText = "Code postal";
                this.dgv_Result.Columns["Code_Postal"].Visible = false;

                this.dgv_Result.Columns["Telephone_Professionel"].HeaderText = "Tel. Pro.";
                this.dgv_Result.Columns["Telephone_Professionel"].Visible = false;

                this.dgv_Result.Columns["Telephone_Prive"].HeaderText = "Tel. privé";
                this.dgv_Result.Columns["Telephone_Prive"].Visible = false;

                this.dgv_Result.Columns["Derniere_MAJ"].HeaderText = "Dernière màj";
                this.dgv_Result.Columns["Derniere_MAJ"].Visible = false;

                this.dgv_Result.Columns["Motif_1"].HeaderText = "Motif 1";
                this.dgv_Result.Columns["Motif_1"].Visible = false;

                this.dgv_Result.Columns["Motif_2"].HeaderText = "Motif 2";
                this.dgv_Result.Columns["Motif_2"].Visible = false;

                //Hide
                this.dgv_Result.Columns["id_Reputation"].Visible = false;
                this.dgv_Result.Columns["id_Medecin"].Visible = false;
                this.dgv_Result.Columns["id_Homeopathe"].Visible = false;
                this.dgv_Result.Columns["FicheMedicale"].Visible = false;
                this.dgv_Result.Columns["Biodynamics"].Visible = false;
                this.dgv_Result.Columns["HE"].Visible = false;
                this.dgv_Result.Columns["FICHE_SUPPL_1"].Visible = false;
                this.dgv_Result.Columns["FICHE_SUPPL_2"].Visible = false;
                this.dgv_Result.Columns["FICHE_SUPPL_3"].Visible = false;
                this.dgv_Result.Columns["FICHE_SUPPL_4"].Visible = false;
                this.dgv_Result.Columns["rdvRemarques"].Visible = false;
                this.dgv_Result.Columns["id_honoraire"].Visible = false;
                this.dgv_Result.Columns["Kinergetique"].Visible = false;
                this.dgv_Result.Columns["Mauvais_Payeur"].Visible = false;
                this.dgv_Result.Columns["Dette_Patient"].Visible = false;
                this.dgv_Result.Columns["Honoraire"].Visible = false;
                this.dgv_Result.Columns["Adresse"].Visible = false;
                this.dgv_Result.Columns["Profession"].Visible = false;
                this.dgv_Result.Columns["Ville"].Visible = false;
                this.dgv_Result.Columns["Sexe"].Visible = false;
                this.dgv_Result.Columns["Mail"].Visible = false;
                this.dgv_Result.Columns["Prem_Consult"].Visible = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show("L'affichega pourrait être corrompu!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Log.Instance.Write(ex, this, LogType.Error);
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Evenement de sélection d'option de recherche
        /// Cet événement permet de déplacer les control et de redéfinir le texte du groupbox qui les
        /// contiens
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'événement</param>
        /// <param name="e">Paramètres associé à l'événement</param>
        private void Event_rb_CheckedChanged(object sender, EventArgs e)
        {
            // Both inputs are reset on every switch, so a value entered for one criterion is not
            // reused for another.
            this.dtp_Date.Value = DateTime.Today;
            this.tb_Text.Text = "";
            // Each branch moves the two unused inputs off-screen, then puts the used one into the
            // shared slot and docks it. Only one option is checked, so the first match returns.
            if (this.rb_Profession.Checked)
            {
                // Dock is cleared before the move, because a docked control's position follows its
                // dock and not Location.
                this.dtp_Date.Dock = DockStyle.None;
                this.dtp_Date.Location = this.vInvisibleLocation;

                this.tlp_RangeOfAge.Dock = DockStyle.None;
                this.tlp_RangeOfAge.Location = this.vInvisibleLocation;

                this.gb_Seek.Text = "Profession:";
                this.tb_Text.Location = this.vVisibleLocation;
                this.tb_Text.Dock = DockStyle.Fill;
                return;
            }
            if (this.rb_DateOfBirth.Checked)
            {
                this.tb_Text.Dock = DockStyle.None;
                this.tb_Text.Location = this.vInvisibleLocation;

                this.tlp_RangeOfAge.Dock = DockStyle.None;
                this.tlp_RangeOfAge.Location = this.vInvisibleLocation;

                this.gb_Seek.Text = "Date de naissance:";
                this.dtp_Date.Location = this.vVisibleLocation;
                this.dtp_Date.Dock = DockStyle.Fill;

                return;
            }
            if (this.rb_ZipCode.Checked)
            {
                this.dtp_Date.Dock = DockStyle.None;
                this.dtp_Date.Location = this.vInvisibleLocation;

                this.tlp_RangeOfAge.Dock = DockStyle.None;
                this.tlp_RangeOfAge.Location = this.vInvisibleLocation;

                this.gb_Seek.Text = "Code postal:";
                this.tb_Text.Location = this.vVisibleLocation;
                this.tb_Text.Dock = DockStyle.Fill;

                return;
            }
            if (this.rb_LastUpdate.Checked)
            {
                this.tb_Text.Dock = DockStyle.None;
                this.tb_Text.Location = this.vInvisibleLocation;

                this.tlp_RangeOfAge.Dock = DockStyle.None;
                this.tlp_RangeOfAge.Location = this.vInvisibleLocation;

                this.gb_Seek.Text = "Dernière mise à jour:";
                this.dtp_Date.Location = this.vVisibleLocation;
                this.dtp_Date.Dock = DockStyle.Fill;

                return;
            }
            if (this.rb_BirthPlace.Checked)
            {
                this.dtp_Date.Dock = DockStyle.None;
                this.dtp_Date.Location = this.vInvisibleLocation;

                this.tlp_RangeOfAge.Dock = DockStyle.None;
                this.tlp_RangeOfAge.Location = this.vInvisibleLocation;

                this.gb_Seek.Text = "Lieu de naissance:";
                this.tb_Text.Location = this.vVisibleLocation;
                this.tb_Text.Dock = DockStyle.Fill;

                return;
            }
            if (this.rb_RangeOfAge.Checked)
            {
                this.dtp_Date.Dock = DockStyle.None;
                this.dtp_Date.Location = this.vInvisibleLocation;

                this.tb_Text.Dock = DockStyle.None;
                this.tb_Text.Location = this.vInvisibleLocation;

                this.gb_Seek.Text = "Par tranche d'age:";
                this.tlp_RangeOfAge.Location = this.vVisibleLocation;
                this.tlp_RangeOfAge.Dock = DockStyle.Fill;

                return;
            }
        }

        /// <summary>
        /// Evenement d'appuye sur le bouton de recherche
        /// Cet événement effectue la recherche et affiche le résultat dans le datagridview
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'événement</param>
        /// <param name="e">Paramètres associé à l'événement</param>
        private void Click_Seek(object sender, EventArgs e)
        {
            try
            {
                DataSet n_Result = new DataSet();
                if (this.rb_Profession.Checked)
                {
                    // A % is appended to the typed text for the text criteria, so an empty box
                    // sends just "%".
                    n_Result = PatientSeeker.SeekByProfession(this.tb_Text.Text + "%");
                }
                else if (this.rb_DateOfBirth.Checked)
                {
                    n_Result = PatientSeeker.SeekByDateOfBirth(this.dtp_Date.Value);
                }
                else if (this.rb_ZipCode.Checked)
                {
                    n_Result = PatientSeeker.SeekByZipCode(this.tb_Text.Text + "%");
                }
                else if (this.rb_LastUpdate.Checked)
                {
                    n_Result = PatientSeeker.SeekByLastUpdate(this.dtp_Date.Value);
                }
                else if (this.rb_BirthPlace.Checked)
                {
                    n_Result = PatientSeeker.SeekByPlaceOfBirth(this.tb_Text.Text + "%");
                }
                else if (this.rb_RangeOfAge.Checked)
                {
                    // Both boxes range from 0 to 125, so the int casts always fit.
                    n_Result = PatientSeeker.SeekByRangeOfAge((int)this.nud_From.Value, (int)this.nud_To.Value);
                }

                // Setting null first drops the old columns before the new table is bound.
                this.dgv_Result.DataSource = null;
                this.dgv_Result.DataSource = n_Result.Tables[0];
                // Column settings are applied again after each binding, since the grid builds its
                // columns for the new table.
                SetColumnsOfDgv();

                // An empty result still replaces the old rows before the message appears.
                if (n_Result.Tables[0].Rows.Count <= 0)
                {
                    MessageBox.Show("Aucun résultat!");
                }
            }
            catch (ArgumentException)
            {
                // An ArgumentException from the search is taken as invalid criteria and is not
                // logged.
                MessageBox.Show("Une ou plusieur des condition(s) de recherche est (sont) erronnée(s)!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.Write(ex, this, LogType.Error);
            }
        }

        /// <summary>
        /// Evenement de double clic sur le datagridview
        /// Cet événement sélectionne le patient ciblé et ferme la fenêtre de recherche
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'événement</param>
        /// <param name="e">Paramètres associé à l'événement</param>
        private void DoubleClick_DataGridView(object sender, EventArgs e)
        {
            if (this.dgv_Result.SelectedRows.Count <= 0)
            {
                return;
            }

            // Only id_Patient is read here. The cards are read later from the same row through
            // CardsInfo, so the grid must still hold that selection when the caller reads them.
            this.vPatientManager = PatientManager.Create((int)this.dgv_Result.SelectedRows[0].Cells["id_Patient"].Value);

            // Setting DialogResult closes the modal form and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Evenement du menu Options.
        /// Cet evenement ouvre la fenetre d'options.
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'événement</param>
        /// <param name="e">Paramètres associé à l'événement</param>
        private void MenuClick_Options(object sender, EventArgs e)
        {
            fr_Options options = new fr_Options();
            options.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            options.Dispose();
        }

        /// <summary>
        /// Evenement du menu contextuel de modification du patient
        /// Cet événement permet de moidifier le patient sélectionné
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'événement</param>
        /// <param name="e">Paramètres associé à l'événement</param>
        private void Menu_ModifyPatient(object sender, EventArgs e)
        {
            if (this.dgv_Result.SelectedRows.Count <= 0)
            {
                return;
            }
            PatientManager pm = PatientManager.Create((int)this.dgv_Result.SelectedRows[0].Cells["id_Patient"].Value);
            fr_PatientManager manager = new fr_PatientManager();
            manager.Text = "Modification de patient";
            manager.Manager = pm;
            manager.Use = Use.Update;
            // Only the height is forced to 600, and the width stays the form's own.
            manager.Size = new Size(manager.Size.Width, 600);
            manager.ShowDialog();
            manager.Dispose();
        }
        /// <summary>
        /// Evenement d'appui de la souris sur la dgv
        /// Evenement qui met a jour la fenetre de droite contenant un apercu des information du
        /// patient selectionné.
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'événement</param>
        /// <param name="e">Paramètres associé à l'événement</param>
        private void Event_DGV_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hti = this.dgv_Result.HitTest(e.X, e.Y);
            // RowIndex is -1 for headers and empty space, which leave the selection as it was.
            if (hti.RowIndex > -1)
            {
                // Any button selects the row under the pointer, so a right-click also picks the
                // row that Menu_ModifyPatient then edits.
                this.dgv_Result.ClearSelection();
                this.dgv_Result.Rows[hti.RowIndex].Selected = true;
                // pg_Patient is disabled in the designer, so it only displays the patient.
                this.pg_Patient.SelectedObject = PatientManager.Create((int)this.dgv_Result.SelectedRows[0].Cells["id_Patient"].Value);
            }
        }

        #endregion


        #region Disposable
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fr_DeepPatientSeeker));
            this.tlp_General = new System.Windows.Forms.TableLayoutPanel();
            this.gb_Options = new System.Windows.Forms.GroupBox();
            this.rb_RangeOfAge = new System.Windows.Forms.RadioButton();
            this.rb_BirthPlace = new System.Windows.Forms.RadioButton();
            this.rb_LastUpdate = new System.Windows.Forms.RadioButton();
            this.rb_ZipCode = new System.Windows.Forms.RadioButton();
            this.rb_DateOfBirth = new System.Windows.Forms.RadioButton();
            this.rb_Profession = new System.Windows.Forms.RadioButton();
            this.dgv_Result = new System.Windows.Forms.DataGridView();
            this.cms_DgvContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_ModifyPatient = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_Seek = new System.Windows.Forms.Button();
            this.gb_Seek = new System.Windows.Forms.GroupBox();
            this.tlp_RangeOfAge = new System.Windows.Forms.TableLayoutPanel();
            this.nud_From = new System.Windows.Forms.NumericUpDown();
            this.nud_To = new System.Windows.Forms.NumericUpDown();
            this.dtp_Date = new System.Windows.Forms.DateTimePicker();
            this.tb_Text = new System.Windows.Forms.TextBox();
            this.pg_Patient = new System.Windows.Forms.PropertyGrid();
            this.ms_Menu = new System.Windows.Forms.MenuStrip();
            this.tsmi_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Options = new System.Windows.Forms.ToolStripMenuItem();
            this.tlp_General.SuspendLayout();
            this.gb_Options.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Result)).BeginInit();
            this.cms_DgvContext.SuspendLayout();
            this.gb_Seek.SuspendLayout();
            this.tlp_RangeOfAge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_From)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_To)).BeginInit();
            this.ms_Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_General
            // 
            this.tlp_General.ColumnCount = 3;
            this.tlp_General.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 155F));
            this.tlp_General.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_General.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 348F));
            this.tlp_General.Controls.Add(this.gb_Options, 0, 0);
            this.tlp_General.Controls.Add(this.dgv_Result, 1, 2);
            this.tlp_General.Controls.Add(this.btn_Seek, 1, 1);
            this.tlp_General.Controls.Add(this.gb_Seek, 1, 0);
            this.tlp_General.Controls.Add(this.pg_Patient, 2, 0);
            this.tlp_General.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_General.Location = new System.Drawing.Point(0, 24);
            this.tlp_General.Name = "tlp_General";
            this.tlp_General.RowCount = 3;
            this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 242F));
            this.tlp_General.Size = new System.Drawing.Size(831, 542);
            this.tlp_General.TabIndex = 0;
            // 
            // gb_Options
            // 
            this.gb_Options.Controls.Add(this.rb_RangeOfAge);
            this.gb_Options.Controls.Add(this.rb_BirthPlace);
            this.gb_Options.Controls.Add(this.rb_LastUpdate);
            this.gb_Options.Controls.Add(this.rb_ZipCode);
            this.gb_Options.Controls.Add(this.rb_DateOfBirth);
            this.gb_Options.Controls.Add(this.rb_Profession);
            this.gb_Options.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Options.Location = new System.Drawing.Point(3, 3);
            this.gb_Options.Name = "gb_Options";
            this.tlp_General.SetRowSpan(this.gb_Options, 3);
            this.gb_Options.Size = new System.Drawing.Size(149, 536);
            this.gb_Options.TabIndex = 0;
            this.gb_Options.TabStop = false;
            this.gb_Options.Text = "Options de recherche";
            // 
            // rb_RangeOfAge
            // 
            this.rb_RangeOfAge.AutoSize = true;
            this.rb_RangeOfAge.Location = new System.Drawing.Point(9, 75);
            this.rb_RangeOfAge.Name = "rb_RangeOfAge";
            this.rb_RangeOfAge.Size = new System.Drawing.Size(109, 17);
            this.rb_RangeOfAge.TabIndex = 5;
            this.rb_RangeOfAge.TabStop = true;
            this.rb_RangeOfAge.Text = "Par tranche d\'age";
            this.rb_RangeOfAge.UseVisualStyleBackColor = true;
            // 
            // rb_BirthPlace
            // 
            this.rb_BirthPlace.AutoSize = true;
            this.rb_BirthPlace.Location = new System.Drawing.Point(9, 98);
            this.rb_BirthPlace.Name = "rb_BirthPlace";
            this.rb_BirthPlace.Size = new System.Drawing.Size(111, 17);
            this.rb_BirthPlace.TabIndex = 4;
            this.rb_BirthPlace.TabStop = true;
            this.rb_BirthPlace.Text = "Lieu de naissance";
            this.rb_BirthPlace.UseVisualStyleBackColor = true;
            this.rb_BirthPlace.CheckedChanged += new System.EventHandler(this.Event_rb_CheckedChanged);
            // 
            // rb_LastUpdate
            // 
            this.rb_LastUpdate.AutoSize = true;
            this.rb_LastUpdate.Location = new System.Drawing.Point(9, 121);
            this.rb_LastUpdate.Name = "rb_LastUpdate";
            this.rb_LastUpdate.Size = new System.Drawing.Size(118, 17);
            this.rb_LastUpdate.TabIndex = 3;
            this.rb_LastUpdate.TabStop = true;
            this.rb_LastUpdate.Text = "Dernière mise à jour";
            this.rb_LastUpdate.UseVisualStyleBackColor = true;
            this.rb_LastUpdate.CheckedChanged += new System.EventHandler(this.Event_rb_CheckedChanged);
            // 
            // rb_ZipCode
            // 
            this.rb_ZipCode.AutoSize = true;
            this.rb_ZipCode.Location = new System.Drawing.Point(9, 144);
            this.rb_ZipCode.Name = "rb_ZipCode";
            this.rb_ZipCode.Size = new System.Drawing.Size(99, 17);
            this.rb_ZipCode.TabIndex = 2;
            this.rb_ZipCode.TabStop = true;
            this.rb_ZipCode.Text = "Par code postal";
            this.rb_ZipCode.UseVisualStyleBackColor = true;
            this.rb_ZipCode.CheckedChanged += new System.EventHandler(this.Event_rb_CheckedChanged);
            // 
            // rb_DateOfBirth
            // 
            this.rb_DateOfBirth.AutoSize = true;
            this.rb_DateOfBirth.Location = new System.Drawing.Point(9, 52);
            this.rb_DateOfBirth.Name = "rb_DateOfBirth";
            this.rb_DateOfBirth.Size = new System.Drawing.Size(131, 17);
            this.rb_DateOfBirth.TabIndex = 1;
            this.rb_DateOfBirth.Text = "Par date de naissance";
            this.rb_DateOfBirth.UseVisualStyleBackColor = true;
            this.rb_DateOfBirth.CheckedChanged += new System.EventHandler(this.Event_rb_CheckedChanged);
            // 
            // rb_Profession
            // 
            this.rb_Profession.AutoSize = true;
            this.rb_Profession.Checked = true;
            this.rb_Profession.Location = new System.Drawing.Point(9, 29);
            this.rb_Profession.Name = "rb_Profession";
            this.rb_Profession.Size = new System.Drawing.Size(92, 17);
            this.rb_Profession.TabIndex = 0;
            this.rb_Profession.TabStop = true;
            this.rb_Profession.Text = "Par profession";
            this.rb_Profession.UseVisualStyleBackColor = true;
            this.rb_Profession.CheckedChanged += new System.EventHandler(this.Event_rb_CheckedChanged);
            // 
            // dgv_Result
            // 
            this.dgv_Result.AllowUserToAddRows = false;
            this.dgv_Result.AllowUserToDeleteRows = false;
            this.dgv_Result.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Result.ContextMenuStrip = this.cms_DgvContext;
            this.dgv_Result.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Result.Location = new System.Drawing.Point(158, 78);
            this.dgv_Result.MultiSelect = false;
            this.dgv_Result.Name = "dgv_Result";
            this.dgv_Result.ReadOnly = true;
            this.dgv_Result.RowHeadersVisible = false;
            this.dgv_Result.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Result.Size = new System.Drawing.Size(322, 461);
            this.dgv_Result.TabIndex = 2;
            this.dgv_Result.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_DGV_MouseDown);
            this.dgv_Result.DoubleClick += new System.EventHandler(this.DoubleClick_DataGridView);
            // 
            // cms_DgvContext
            // 
            this.cms_DgvContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_ModifyPatient});
            this.cms_DgvContext.Name = "cms_DgvContext";
            this.cms_DgvContext.Size = new System.Drawing.Size(136, 26);
            // 
            // tsmi_ModifyPatient
            // 
            this.tsmi_ModifyPatient.Name = "tsmi_ModifyPatient";
            this.tsmi_ModifyPatient.Size = new System.Drawing.Size(135, 22);
            this.tsmi_ModifyPatient.Text = "&Modifier...";
            this.tsmi_ModifyPatient.Click += new System.EventHandler(this.Menu_ModifyPatient);
            // 
            // btn_Seek
            // 
            this.btn_Seek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Seek.Location = new System.Drawing.Point(158, 52);
            this.btn_Seek.Name = "btn_Seek";
            this.btn_Seek.Size = new System.Drawing.Size(322, 20);
            this.btn_Seek.TabIndex = 3;
            this.btn_Seek.Text = "Rechercher";
            this.btn_Seek.UseVisualStyleBackColor = true;
            this.btn_Seek.Click += new System.EventHandler(this.Click_Seek);
            // 
            // gb_Seek
            // 
            this.gb_Seek.Controls.Add(this.tlp_RangeOfAge);
            this.gb_Seek.Controls.Add(this.dtp_Date);
            this.gb_Seek.Controls.Add(this.tb_Text);
            this.gb_Seek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Seek.Location = new System.Drawing.Point(158, 3);
            this.gb_Seek.Name = "gb_Seek";
            this.gb_Seek.Size = new System.Drawing.Size(322, 43);
            this.gb_Seek.TabIndex = 4;
            this.gb_Seek.TabStop = false;
            this.gb_Seek.Text = "Profession:";
            // 
            // tlp_RangeOfAge
            // 
            this.tlp_RangeOfAge.ColumnCount = 2;
            this.tlp_RangeOfAge.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_RangeOfAge.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_RangeOfAge.Controls.Add(this.nud_From, 0, 0);
            this.tlp_RangeOfAge.Controls.Add(this.nud_To, 1, 0);
            this.tlp_RangeOfAge.Location = new System.Drawing.Point(152, 15);
            this.tlp_RangeOfAge.Name = "tlp_RangeOfAge";
            this.tlp_RangeOfAge.RowCount = 1;
            this.tlp_RangeOfAge.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_RangeOfAge.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlp_RangeOfAge.Size = new System.Drawing.Size(200, 22);
            this.tlp_RangeOfAge.TabIndex = 2;
            // 
            // nud_From
            // 
            this.nud_From.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nud_From.Location = new System.Drawing.Point(3, 3);
            this.nud_From.Maximum = new decimal(new int[] {
            125,
            0,
            0,
            0});
            this.nud_From.Name = "nud_From";
            this.nud_From.Size = new System.Drawing.Size(94, 20);
            this.nud_From.TabIndex = 0;
            // 
            // nud_To
            // 
            this.nud_To.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nud_To.Location = new System.Drawing.Point(103, 3);
            this.nud_To.Maximum = new decimal(new int[] {
            125,
            0,
            0,
            0});
            this.nud_To.Name = "nud_To";
            this.nud_To.Size = new System.Drawing.Size(94, 20);
            this.nud_To.TabIndex = 1;
            // 
            // dtp_Date
            // 
            this.dtp_Date.Location = new System.Drawing.Point(69, 15);
            this.dtp_Date.Name = "dtp_Date";
            this.dtp_Date.Size = new System.Drawing.Size(40, 20);
            this.dtp_Date.TabIndex = 1;
            // 
            // tb_Text
            // 
            this.tb_Text.Location = new System.Drawing.Point(3, 16);
            this.tb_Text.Name = "tb_Text";
            this.tb_Text.Size = new System.Drawing.Size(60, 20);
            this.tb_Text.TabIndex = 0;
            // 
            // pg_Patient
            // 
            this.pg_Patient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pg_Patient.Enabled = false;
            this.pg_Patient.Location = new System.Drawing.Point(486, 3);
            this.pg_Patient.Name = "pg_Patient";
            this.tlp_General.SetRowSpan(this.pg_Patient, 3);
            this.pg_Patient.Size = new System.Drawing.Size(342, 536);
            this.pg_Patient.TabIndex = 5;
            // 
            // ms_Menu
            // 
            this.ms_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Help});
            this.ms_Menu.Location = new System.Drawing.Point(0, 0);
            this.ms_Menu.Name = "ms_Menu";
            this.ms_Menu.Size = new System.Drawing.Size(831, 24);
            this.ms_Menu.TabIndex = 1;
            this.ms_Menu.Text = "menuStrip1";
            // 
            // tsmi_Help
            // 
            this.tsmi_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Options});
            this.tsmi_Help.Name = "tsmi_Help";
            this.tsmi_Help.Size = new System.Drawing.Size(40, 20);
            this.tsmi_Help.Text = "&Aide";
            // 
            // tsmi_Options
            // 
            this.tsmi_Options.Name = "tsmi_Options";
            this.tsmi_Options.Size = new System.Drawing.Size(134, 22);
            this.tsmi_Options.Text = "&Options...";
            this.tsmi_Options.Click += new System.EventHandler(this.MenuClick_Options);
            // 
            // fr_DeepPatientSeeker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 566);
            this.Controls.Add(this.tlp_General);
            this.Controls.Add(this.ms_Menu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.ms_Menu;
            this.Name = "fr_DeepPatientSeeker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Phoenix - Eye";
            this.tlp_General.ResumeLayout(false);
            this.gb_Options.ResumeLayout(false);
            this.gb_Options.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Result)).EndInit();
            this.cms_DgvContext.ResumeLayout(false);
            this.gb_Seek.ResumeLayout(false);
            this.gb_Seek.PerformLayout();
            this.tlp_RangeOfAge.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nud_From)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_To)).EndInit();
            this.ms_Menu.ResumeLayout(false);
            this.ms_Menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        private IContainer components;
        private TableLayoutPanel tlp_General;
        private GroupBox gb_Options;
        private RadioButton rb_DateOfBirth;
        private RadioButton rb_Profession;
        private TextBox tb_Text;
        private DataGridView dgv_Result;
        private Button btn_Seek;
        private GroupBox gb_Seek;
        private MenuStrip ms_Menu;
        private ToolStripMenuItem tsmi_Help;
        private ToolStripMenuItem tsmi_Options;
        private DateTimePicker dtp_Date;
        private RadioButton rb_ZipCode;
        private RadioButton rb_LastUpdate;
        private RadioButton rb_BirthPlace;
        private ContextMenuStrip cms_DgvContext;
        private ToolStripMenuItem tsmi_ModifyPatient;
        private PropertyGrid pg_Patient;
        private RadioButton rb_RangeOfAge;
        private TableLayoutPanel tlp_RangeOfAge;
        private NumericUpDown nud_From;
        private NumericUpDown nud_To;
    }
}
