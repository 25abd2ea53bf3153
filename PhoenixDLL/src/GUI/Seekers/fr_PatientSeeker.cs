/*
 * Lets the user pick a patient by last and first name and returns both the patient and the card
 * texts read from the chosen row. ProcessSeek sends both boxes to SEEK_Patient through Seek, then
 * shows at most the Nom, Prenom and DateNaissance columns. The card columns stay in the data but
 * hidden. ExecuteDoubleClick builds a PatientManager from id_Patient, copies eight card columns
 * into a fresh CardsInfo through CellText, and lets the base mark the dialog OK.
 */
using System;
using System.Windows.Forms;

using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Seekers.Root;

namespace PhoenixDLL.GUI.Seekers
{
	/// <summary>
	/// Fenêtre permettant la recherche de patients par nom et prénom. Le patient choisi et ses
	/// fiches sont rendus comme fr_DeepPatientSeeker les rend.
	/// </summary>
	public class fr_PatientSeeker : fr_RootSeeker
	{
		#region Designer
		private GroupBox gb_Name;
		private TextBox tb_Name;
		private GroupBox gb_Surname;
		private TextBox tb_Surname;

		private void InitializeComponent()
		{
			this.gb_Name = new GroupBox();
			this.tb_Name = new TextBox();
			this.gb_Surname = new GroupBox();
			this.tb_Surname = new TextBox();
			this.gb_Name.SuspendLayout();
			this.gb_Surname.SuspendLayout();
			this.SuspendLayout();
			// 
			// gb_Name
			// 
			this.gb_Name.Controls.Add(this.tb_Name);
			this.gb_Name.Location = new System.Drawing.Point(3, 3);
			this.gb_Name.Name = "gb_Name";
			this.gb_Name.Size = new System.Drawing.Size(253, 52);
			this.gb_Name.TabIndex = 0;
			this.gb_Name.TabStop = false;
			this.gb_Name.Text = "Nom";
			// 
			// tb_Name
			// 
			this.tb_Name.Dock = DockStyle.Fill;
			this.tb_Name.Name = "tb_Name";
			this.tb_Name.TabIndex = 0;
			this.tb_Name.KeyUp += new KeyEventHandler(this.KeyUp_TextBoxes);
			this.tb_Name.TextChanged += new EventHandler(this.Event_TextChanged);
			// 
			// gb_Surname
			// 
			this.gb_Surname.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gb_Surname.Controls.Add(this.tb_Surname);
			this.gb_Surname.Location = new System.Drawing.Point(261, 3);
			this.gb_Surname.Name = "gb_Surname";
			this.gb_Surname.Size = new System.Drawing.Size(253, 52);
			this.gb_Surname.TabIndex = 1;
			this.gb_Surname.TabStop = false;
			this.gb_Surname.Text = "Prénom";
			// 
			// tb_Surname
			// 
			this.tb_Surname.Dock = DockStyle.Fill;
			this.tb_Surname.Name = "tb_Surname";
			this.tb_Surname.TabIndex = 0;
			this.tb_Surname.KeyUp += new KeyEventHandler(this.KeyUp_TextBoxes);
			this.tb_Surname.TextChanged += new EventHandler(this.Event_TextChanged);
			// 
			// fr_PatientSeeker
			// 
			this.Controls.Add(this.gb_Name);
			this.Controls.Add(this.gb_Surname);
			this.Controls.SetChildIndex(this.gb_Name, 0);
			this.Controls.SetChildIndex(this.gb_Surname, 1);
			this.Name = "fr_PatientSeeker";
			this.Text = "Recherche de patients...";
			this.gb_Name.ResumeLayout(false);
			this.gb_Name.PerformLayout();
			this.gb_Surname.ResumeLayout(false);
			this.gb_Surname.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Constructor
		public fr_PatientSeeker()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Seuls le nom, le prénom et la date de naissance restent visibles.
		/// </summary>
		protected override void ProcessSeek()
		{
			// The texts become parameters [_Text0] and [_Text1] in that order, each as a LIKE
			// pattern. With IsConformed, "Dup" becomes "Dup%"; with Contains, it becomes "%Dup%".
			this.Seek("SEEK_Patient", tb_Name.Text, tb_Surname.Text);
			// This replaces the base rule that hid only id_ columns, so the card columns read on
			// double-click stay in the rows but out of view.
			foreach (DataGridViewColumn column in dgv_Results.Columns)
			{
				column.Visible = column.Name == "Nom" || column.Name == "Prenom" || column.Name == "DateNaissance";
			}
			if (dgv_Results.Columns.Contains("Prenom"))
			{
				dgv_Results.Columns["Prenom"].HeaderText = "Prénom";
				// Both are renamed together, so the code expects DateNaissance wherever Prenom is
				// present.
				dgv_Results.Columns["DateNaissance"].HeaderText = "Date de naissance";
			}
		}

		/// <summary>
		/// Charge le patient de la ligne choisie et ses fiches.
		/// </summary>
		protected override void ExecuteDoubleClick()
		{
			if (dgv_Results.SelectedRows.Count < 1)
				return;

			DataGridViewRow row = dgv_Results.SelectedRows[0];
			vPatientManager = PatientManager.Create((int)row.Cells["id_Patient"].Value);

			// A new CardsInfo for each pick keeps nothing from an earlier choice.
			vCardsInfo = new CardsInfo();
			vCardsInfo.Cards = CellText(row, "FicheMedicale");
			vCardsInfo.Biodynamics = CellText(row, "Biodynamics");
			vCardsInfo.HE = CellText(row, "HE");
			vCardsInfo.Kinergetique = CellText(row, "Kinergetique");
			vCardsInfo.Tab1 = CellText(row, "FICHE_SUPPL_1");
			vCardsInfo.Tab2 = CellText(row, "FICHE_SUPPL_2");
			vCardsInfo.Tab3 = CellText(row, "FICHE_SUPPL_3");
			vCardsInfo.Tab4 = CellText(row, "FICHE_SUPPL_4");
			vCardsInfo.IsFilled = true;

			base.ExecuteDoubleClick();
		}

		private static string CellText(DataGridViewRow _Row, string _Column)
		{
			object value = _Row.Cells[_Column].Value;
			// Null database values turn into empty strings, and any other value is cast to string.
			return DBNull.Value.Equals(value) ? "" : (string)value;
		}

		/// <summary>
		/// Ajoute un patient par sa fenêtre de gestion, puis actualise la liste.
		/// </summary>
		protected override void ExecuteAdd()
		{
			fr_PatientManager manager = new fr_PatientManager();
			manager.Manager = new PatientManager();
			manager.Text = "Gestion de patient...";
			manager.Use = Use.Add;
			manager.Size = new System.Drawing.Size(manager.Size.Width, 600);
			manager.ShowDialog();
			this.ProcessSeek();
		}
		#endregion

		#region Accessors & Mutators
		/// <summary>
		/// Obtient le patient choisi par l'utilisateur (IDPatient 0 si aucun).
		/// </summary>
		public PatientManager SelectedItem
		{
			get { return vPatientManager; }
		}

		/// <summary>
		/// Obtient les fiches du patient choisi; IsFilled est faux si aucun patient n'est choisi.
		/// </summary>
		public CardsInfo CardsInfo
		{
			get { return vCardsInfo; }
		}

		private PatientManager vPatientManager = new PatientManager();
		private CardsInfo vCardsInfo = new CardsInfo();
		#endregion
	}
}
