/*
 * Form for finding patient records that have one field left empty and completing them. Checking a
 * radio button builds a SELECT on the Patient table for that field and hands it to ThreadRefresh
 * together with this form. RefreshFromThread binds the resulting DataSet and shows only the name,
 * first name and birth date columns. Pressing the mouse on a row loads that patient into the
 * property grid by its id. Apply saves the edited patient through PatientManager.Update and closes
 * the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Utils.Logs;

using PhoenixDLL.Class.Managers;
using PhoenixDLL.Class;

using Utils.DataBase;

namespace PhoenixDLL.GUI
{
    public class fr_ManageIncomplete : Form
    {
        #region Designer


        private IContainer components;
        private TableLayoutPanel tlp_General;
        private GroupBox gb_Choice;
        private RadioButton rb_FamilyName;
        private RadioButton rb_Mail;
        private RadioButton rb_TelPro;
        private RadioButton rb_PersonalTel;
        private RadioButton rb_City;
        private RadioButton rb_Profession;
        private RadioButton rb_Zip;
        private RadioButton rb_Address;
        private RadioButton rb_DOB;
        private RadioButton rb_POB;
        private RadioButton rb_Surname;
        private PropertyGrid pg_Patient;
        private RadioButton rb_Clear;
        private Button btn_Apply;
        internal DataGridView dgv_Patients;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is a two-column, three-row table. The 153-pixel first column holds the choice
        /// group and the second column holds the property grid, both in the 313-pixel top row. The
        /// patient grid spans both columns in the stretching middle row, and Apply sits in the
        /// 33-pixel bottom row. All twelve radio buttons share one CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fr_ManageIncomplete));
            this.tlp_General = new TableLayoutPanel();
            this.gb_Choice = new GroupBox();
            this.rb_Clear = new RadioButton();
            this.rb_Surname = new RadioButton();
            this.rb_FamilyName = new RadioButton();
            this.rb_Mail = new RadioButton();
            this.rb_TelPro = new RadioButton();
            this.rb_PersonalTel = new RadioButton();
            this.rb_City = new RadioButton();
            this.rb_Profession = new RadioButton();
            this.rb_Zip = new RadioButton();
            this.rb_Address = new RadioButton();
            this.rb_DOB = new RadioButton();
            this.rb_POB = new RadioButton();
            this.dgv_Patients = new DataGridView();
            this.pg_Patient = new PropertyGrid();
            this.btn_Apply = new Button();
            this.tlp_General.SuspendLayout();
            this.gb_Choice.SuspendLayout();
            ((ISupportInitialize)(this.dgv_Patients)).BeginInit();
            this.SuspendLayout();
            // 
            // tlp_General
            // 
            this.tlp_General.ColumnCount = 2;
            this.tlp_General.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 153F));
            this.tlp_General.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp_General.Controls.Add(this.gb_Choice, 0, 0);
            this.tlp_General.Controls.Add(this.dgv_Patients, 0, 1);
            this.tlp_General.Controls.Add(this.pg_Patient, 1, 0);
            this.tlp_General.Controls.Add(this.btn_Apply, 1, 2);
            this.tlp_General.Dock = DockStyle.Fill;
            this.tlp_General.Location = new Point(0, 0);
            this.tlp_General.Name = "tlp_General";
            this.tlp_General.RowCount = 3;
            this.tlp_General.RowStyles.Add(new RowStyle(SizeType.Absolute, 313F));
            this.tlp_General.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlp_General.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            this.tlp_General.Size = new Size(577, 737);
            this.tlp_General.TabIndex = 0;
            // 
            // gb_Choice
            // 
            this.gb_Choice.Controls.Add(this.rb_Clear);
            this.gb_Choice.Controls.Add(this.rb_Surname);
            this.gb_Choice.Controls.Add(this.rb_FamilyName);
            this.gb_Choice.Controls.Add(this.rb_Mail);
            this.gb_Choice.Controls.Add(this.rb_TelPro);
            this.gb_Choice.Controls.Add(this.rb_PersonalTel);
            this.gb_Choice.Controls.Add(this.rb_City);
            this.gb_Choice.Controls.Add(this.rb_Profession);
            this.gb_Choice.Controls.Add(this.rb_Zip);
            this.gb_Choice.Controls.Add(this.rb_Address);
            this.gb_Choice.Controls.Add(this.rb_DOB);
            this.gb_Choice.Controls.Add(this.rb_POB);
            this.gb_Choice.Dock = DockStyle.Fill;
            this.gb_Choice.Location = new Point(3, 3);
            this.gb_Choice.Name = "gb_Choice";
            this.gb_Choice.Size = new Size(147, 307);
            this.gb_Choice.TabIndex = 0;
            this.gb_Choice.TabStop = false;
            this.gb_Choice.Text = "Choix de selection:";
            // 
            // rb_Clear
            // 
            this.rb_Clear.AutoSize = true;
            this.rb_Clear.Location = new Point(10, 270);
            this.rb_Clear.Name = "rb_Clear";
            this.rb_Clear.Size = new Size(105, 17);
            this.rb_Clear.TabIndex = 10;
            this.rb_Clear.TabStop = true;
            this.rb_Clear.Text = "Vider la sélection";
            this.rb_Clear.UseVisualStyleBackColor = true;
            this.rb_Clear.CheckedChanged += new EventHandler(this.Event_RadioButton_CheckedChanged);
            // 
            // rb_Surname
            // 
            this.rb_Surname.AutoSize = true;
            this.rb_Surname.Location = new Point(9, 39);
            this.rb_Surname.Name = "rb_Surname";
            this.rb_Surname.Size = new Size(61, 17);
            this.rb_Surname.TabIndex = 1;
            this.rb_Surname.Text = "Prénom";
            this.rb_Surname.UseVisualStyleBackColor = true;
            this.rb_Surname.CheckedChanged += new EventHandler(this.Event_RadioButton_CheckedChanged);
            // 
            // rb_FamilyName
            // 
            this.rb_FamilyName.AutoSize = true;
            this.rb_FamilyName.Location = new Point(9, 16);
            this.rb_FamilyName.Name = "rb_FamilyName";
            this.rb_FamilyName.Size = new Size(47, 17);
            this.rb_FamilyName.TabIndex = 9;
            this.rb_FamilyName.Text = "Nom";
            this.rb_FamilyName.UseVisualStyleBackColor = true;
            this.rb_FamilyName.CheckedChanged += new EventHandler(this.Event_RadioButton_CheckedChanged);
            // 
            // rb_Mail
            // 
            this.rb_Mail.AutoSize = true;
            this.rb_Mail.Location = new Point(9, 246);
            this.rb_Mail.Name = "rb_Mail";
            this.rb_Mail.Size = new Size(44, 17);
            this.rb_Mail.TabIndex = 8;
            this.rb_Mail.Text = "Mail";
            this.rb_Mail.UseVisualStyleBackColor = true;
            this.rb_Mail.CheckedChanged += new EventHandler(this.Event_RadioButton_CheckedChanged);
            // 
            // rb_TelPro
            // 
            this.rb_TelPro.AutoSize = true;
            this.rb_TelPro.Location = new Point(9, 223);
            this.rb_TelPro.Name = "rb_TelPro";
            this.rb_TelPro.Size = new Size(136, 17);
            this.rb_TelPro.TabIndex = 7;
            this.rb_TelPro.Text = "Téléphone Professionel";
            this.rb_TelPro.UseVisualStyleBackColor = true;
            this.rb_TelPro.CheckedChanged += new EventHandler(this.Event_RadioButton_CheckedChanged);
            // 
            // rb_PersonalTel
            // 
            this.rb_PersonalTel.AutoSize = true;
            this.rb_PersonalTel.Location = new Point(9, 200);
            this.rb_PersonalTel.Name = "rb_PersonalTel";
            this.rb_PersonalTel.Size = new Size(102, 17);
            this.rb_PersonalTel.TabIndex = 6;
            this.rb_PersonalTel.Text = "Téléphone privé";
            this.rb_PersonalTel.UseVisualStyleBackColor = true;
            this.rb_PersonalTel.CheckedChanged += new EventHandler(this.Event_RadioButton_CheckedChanged);
            // 
            // rb_City
            // 
            this.rb_City.AutoSize = true;
            this.rb_City.Location = new Point(9, 177);
            this.rb_City.Name = "rb_City";
            this.rb_City.Size = new Size(44, 17);
            this.rb_City.TabIndex = 5;
            this.rb_City.Text = "Ville";
            this.rb_City.UseVisualStyleBackColor = true;
            this.rb_City.CheckedChanged += new EventHandler(this.Event_RadioButton_CheckedChanged);
            // 
            // rb_Profession
            // 
            this.rb_Profession.AutoSize = true;
            this.rb_Profession.Location = new Point(9, 154);
            this.rb_Profession.Name = "rb_Profession";
            this.rb_Profession.Size = new Size(74, 17);
            this.rb_Profession.TabIndex = 4;
            this.rb_Profession.Text = "Profession";
            this.rb_Profession.UseVisualStyleBackColor = true;
            this.rb_Profession.CheckedChanged += new EventHandler(this.Event_RadioButton_CheckedChanged);
            // 
            // rb_Zip
            // 
            this.rb_Zip.AutoSize = true;
            this.rb_Zip.Location = new Point(9, 131);
            this.rb_Zip.Name = "rb_Zip";
            this.rb_Zip.Size = new Size(81, 17);
            this.rb_Zip.TabIndex = 3;
            this.rb_Zip.Text = "Code postal";
            this.rb_Zip.UseVisualStyleBackColor = true;
            this.rb_Zip.CheckedChanged += new EventHandler(this.Event_RadioButton_CheckedChanged);
            // 
            // rb_Address
            // 
            this.rb_Address.AutoSize = true;
            this.rb_Address.Location = new Point(9, 108);
            this.rb_Address.Name = "rb_Address";
            this.rb_Address.Size = new Size(63, 17);
            this.rb_Address.TabIndex = 2;
            this.rb_Address.Text = "Adresse";
            this.rb_Address.UseVisualStyleBackColor = true;
            this.rb_Address.CheckedChanged += new EventHandler(this.Event_RadioButton_CheckedChanged);
            // 
            // rb_DOB
            // 
            this.rb_DOB.AutoSize = true;
            this.rb_DOB.Location = new Point(9, 85);
            this.rb_DOB.Name = "rb_DOB";
            this.rb_DOB.Size = new Size(114, 17);
            this.rb_DOB.TabIndex = 1;
            this.rb_DOB.Text = "Date de naissance";
            this.rb_DOB.UseVisualStyleBackColor = true;
            this.rb_DOB.CheckedChanged += new EventHandler(this.Event_RadioButton_CheckedChanged);
            // 
            // rb_POB
            // 
            this.rb_POB.AutoSize = true;
            this.rb_POB.Location = new Point(9, 62);
            this.rb_POB.Name = "rb_POB";
            this.rb_POB.Size = new Size(111, 17);
            this.rb_POB.TabIndex = 0;
            this.rb_POB.Text = "Lieu de naissance";
            this.rb_POB.UseVisualStyleBackColor = true;
            this.rb_POB.CheckedChanged += new EventHandler(this.Event_RadioButton_CheckedChanged);
            // 
            // dgv_Patients
            // 
            this.dgv_Patients.AllowUserToAddRows = false;
            this.dgv_Patients.AllowUserToDeleteRows = false;
            this.dgv_Patients.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tlp_General.SetColumnSpan(this.dgv_Patients, 2);
            this.dgv_Patients.Dock = DockStyle.Fill;
            this.dgv_Patients.Location = new Point(3, 316);
            this.dgv_Patients.MultiSelect = false;
            this.dgv_Patients.Name = "dgv_Patients";
            this.dgv_Patients.ReadOnly = true;
            this.dgv_Patients.RowHeadersVisible = false;
            this.dgv_Patients.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Patients.Size = new Size(571, 385);
            this.dgv_Patients.TabIndex = 1;
            this.dgv_Patients.MouseDown += new MouseEventHandler(this.Event_DGV_MouseDown);
            // 
            // pg_Patient
            // 
            this.pg_Patient.Dock = DockStyle.Fill;
            this.pg_Patient.Location = new Point(156, 3);
            this.pg_Patient.Name = "pg_Patient";
            this.pg_Patient.Size = new Size(418, 307);
            this.pg_Patient.TabIndex = 2;
            // 
            // btn_Apply
            // 
            this.btn_Apply.Dock = DockStyle.Fill;
            this.btn_Apply.Location = new Point(156, 707);
            this.btn_Apply.Name = "btn_Apply";
            this.btn_Apply.Size = new Size(418, 27);
            this.btn_Apply.TabIndex = 3;
            this.btn_Apply.Text = "Appliquer";
            this.btn_Apply.UseVisualStyleBackColor = true;
            this.btn_Apply.Click += new EventHandler(this.Click_Apply);
            // 
            // fr_ManageIncomplete
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(577, 737);
            this.Controls.Add(this.tlp_General);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fr_ManageIncomplete";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Gestion des fiches incomplètes";
            this.tlp_General.ResumeLayout(false);
            this.gb_Choice.ResumeLayout(false);
            this.gb_Choice.PerformLayout();
            ((ISupportInitialize)(this.dgv_Patients)).EndInit();
            this.ResumeLayout(false);
        }


        #endregion




        #region Attributes


        OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);


        #endregion




        #region Constructor


        public fr_ManageIncomplete()
        {
            InitializeComponent();
        }


        #endregion




        #region Event


        /// <summary>
        /// CheckedChanged is raised for the button losing the check as well as for the one gaining
        /// it; only the one gaining it refreshes the list.
        /// </summary>
        private void Event_RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
                return;

            // The binding and any leftover rows are both cleared, so the previous result is gone
            // before the new query is handed on.
            dgv_Patients.DataSource = null;
            dgv_Patients.Rows.Clear();

            string Query = "SELECT * FROM Patient WHERE ";
            // Each empty-field choice compares the column with LIKE against an empty string with
            // no wildcard, so only zero-length text matches. The birth-date choice instead lists
            // patients born at least 108*365 = 39420 days before today.
            if (sender == rb_Address)
                Query += "Adresse LIKE \"\";";
            else if (sender == rb_City)
                Query += "Ville LIKE \"\";";
            else if (sender == rb_DOB)
                Query += "DateNaissance <= Date() - (108*365);";
            else if (sender == rb_FamilyName)
                Query += "Nom LIKE \"\";";
            else if (sender == rb_Mail)
                Query += "Mail LIKE \"\";";
            else if (sender == rb_PersonalTel)
                Query += "Telephone_Prive LIKE \"\";";
            else if (sender == rb_POB)
                Query += "Lieu_Naissance LIKE \"\";";
            else if (sender == rb_Profession)
                Query += "Profession LIKE \"\";";
            else if (sender == rb_Surname)
                Query += "Prenom LIKE \"\";";
            else if (sender == rb_TelPro)
                Query += "Telephone_Professionel LIKE \"\";";
            else if (sender == rb_Zip)
                Query += "Code_Postal LIKE \"\";";
            else if (sender == rb_Clear)
                Query = "";

            // For the clear choice the query passed on is an empty string; running it and
            // reporting back through RefreshFromThread is left to ThreadRefresh.
            ThreadRefresh th = new ThreadRefresh(this, Query);
            th.Process();
        }

        private void Event_DGV_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo info = dgv_Patients.HitTest(e.X, e.Y);
            // Clicks on the column headers or on empty space give RowIndex -1 and change nothing.
            if (info.RowIndex > -1)
            {
                // With MultiSelect off, at most one row is selected (none after a ctrl-click). The
                // selection is cleared before the clicked row is selected and loaded by its
                // id_Patient value.
                dgv_Patients.ClearSelection();
                dgv_Patients.Rows[info.RowIndex].Selected = true;
                // The id_Patient cell must hold a boxed int for the cast to succeed. The patient
                // object placed in the grid here is the one Apply later saves.
                this.pg_Patient.SelectedObject = PatientManager.Create((int)dgv_Patients.SelectedRows[0].Cells["id_Patient"].Value);
            }
        }

        private void Click_Apply(object sender, EventArgs e)
        {
            PatientManager p = (PatientManager)pg_Patient.SelectedObject;

            // With no row ever clicked, Yes closes without saving and No keeps the form open.
            if (p == null)
            {
                DialogResult dr = MessageBox.Show("Aucun patient n'est sélectionné. Aucune modification n'aura lieu. \r\nVoulez-vous quiter?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                    this.Close();
            }
            else
            {
                // If Update throws, Close is not reached and the form stays open.
                p.Update();
                this.Close();
            }
        }


        #endregion



        #region Public methode

        /// <summary>
        /// Only the first table of the result is bound, and then the visible columns are reduced.
        /// </summary>
        internal void RefreshFromThread(DataSet _ds)
        {
            dgv_Patients.DataSource = _ds.Tables[0];
            SetDataGridView();
        }


        #endregion


        #region Privated methode


        /// <summary>
        /// Hides every column, then shows only Nom, Prenom and DateNaissance with display headers.
        /// The bound table must contain those three columns, since each is looked up by name.
        /// </summary>
        private void SetDataGridView()
        {
            for (int i = 0; i < dgv_Patients.Columns.Count; i++)
            {
                dgv_Patients.Columns[i].Visible = false;
            }

            dgv_Patients.Columns["Nom"].Visible = true;
                dgv_Patients.Columns["Nom"].HeaderText = "Nom";

            dgv_Patients.Columns["Prenom"].Visible = true;
                dgv_Patients.Columns["Prenom"].HeaderText = "Prénom";

            dgv_Patients.Columns["DateNaissance"].Visible = true;
                dgv_Patients.Columns["DateNaissance"].HeaderText = "Date de naissance";
        }


        #endregion
    }
}
