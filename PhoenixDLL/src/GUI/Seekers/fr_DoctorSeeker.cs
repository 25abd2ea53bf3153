/*
 * Lets the user pick a doctor, or none, from the shared seeker window. Text typed in tb_Name
 * reaches the base refresh and Enter handlers, which call ProcessSeek to run SEEK_Medecin through
 * Seek. A double-click or the "Aucun médecin" button stores a DoctorManager and lets the base mark
 * the dialog OK.
 */
using System;
using System.Windows.Forms;

using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Seekers.Root;

namespace PhoenixDLL.GUI.Seekers
{
	/// <summary>
	/// Fenêtre permettant la recherche de médecins.
	/// </summary>
	public class fr_DoctorSeeker : fr_RootSeeker
	{
		#region Designer
		private GroupBox gb_Name;
		private TextBox tb_Name;
		/// <summary>
		/// Choisit "aucun médecin"; les appelants le cachent quand il faut un médecin.
		/// </summary>
		public Button btn_NoneDoctor;

		private void InitializeComponent()
		{
			this.gb_Name = new GroupBox();
			this.tb_Name = new TextBox();
			this.btn_NoneDoctor = new Button();
			this.gb_Name.SuspendLayout();
			this.SuspendLayout();
			// 
			// gb_Name
			// 
			this.gb_Name.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gb_Name.Controls.Add(this.tb_Name);
			this.gb_Name.Location = new System.Drawing.Point(3, 3);
			this.gb_Name.Name = "gb_Name";
			this.gb_Name.Size = new System.Drawing.Size(511, 52);
			this.gb_Name.TabIndex = 0;
			this.gb_Name.TabStop = false;
			this.gb_Name.Text = "Nom du médecin";
			// 
			// tb_Name
			// 
			this.tb_Name.Dock = DockStyle.Fill;
			this.tb_Name.Name = "tb_Name";
			this.tb_Name.TabIndex = 0;
			this.tb_Name.KeyUp += new KeyEventHandler(this.KeyUp_TextBoxes);
			this.tb_Name.TextChanged += new EventHandler(this.Event_TextChanged);
			// 
			// btn_NoneDoctor
			// 
			this.btn_NoneDoctor.Location = new System.Drawing.Point(3, 58);
			this.btn_NoneDoctor.Name = "btn_NoneDoctor";
			this.btn_NoneDoctor.Size = new System.Drawing.Size(130, 26);
			this.btn_NoneDoctor.TabIndex = 1;
			this.btn_NoneDoctor.Text = "Aucun médecin";
			this.btn_NoneDoctor.UseVisualStyleBackColor = true;
			this.btn_NoneDoctor.Click += new EventHandler(this.Click_NoneDoctor);
			// 
			// fr_DoctorSeeker
			// 
			this.Controls.Add(this.gb_Name);
			this.Controls.Add(this.btn_NoneDoctor);
			this.Controls.SetChildIndex(this.gb_Name, 0);
			this.Name = "fr_DoctorSeeker";
			this.Text = "Recherche de médecins...";
			this.gb_Name.ResumeLayout(false);
			this.gb_Name.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Constructor
		public fr_DoctorSeeker()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods
		protected override void ProcessSeek()
		{
			// Seek fills the grid before returning, so the header can be renamed at once; the
			// check covers a failed search that left no columns.
			this.Seek("SEEK_Medecin", tb_Name.Text);
			if (dgv_Results.Columns.Contains("Prenom"))
				dgv_Results.Columns["Prenom"].HeaderText = "Prénom";
		}

		protected override void ExecuteDoubleClick()
		{
			if (dgv_Results.SelectedRows.Count < 1)
				return;

			vDoctorManager = DoctorManager.Create((int)dgv_Results.SelectedRows[0].Cells["id_Medecin"].Value);
			base.ExecuteDoubleClick();
		}

		/// <summary>
		/// Ajoute un médecin par sa fenêtre de gestion, puis actualise la liste.
		/// </summary>
		protected override void ExecuteAdd()
		{
			fr_DoctorManager manager = new fr_DoctorManager();
			manager.Manager = new DoctorManager();
			manager.Use = Use.Add;
			manager.Size = new System.Drawing.Size(327, 381);
			manager.ShowDialog();
			this.ProcessSeek();
		}

		private void Click_NoneDoctor(object sender, EventArgs e)
		{
			// An empty DoctorManager stands for "no doctor" and is still returned with
			// DialogResult.OK.
			vDoctorManager = new DoctorManager();
			base.ExecuteDoubleClick();
		}
		#endregion

		#region Accessors & Mutators
		/// <summary>
		/// Obtient le médecin choisi (vide pour "Aucun médecin") par l'utilisateur.
		/// </summary>
		public DoctorManager SelectedItem
		{
			get { return vDoctorManager; }
		}

		private DoctorManager vDoctorManager = new DoctorManager();
		#endregion
	}
}
