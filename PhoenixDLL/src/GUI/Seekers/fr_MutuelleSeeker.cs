/*
 * Lets the user pick a mutuelle from the shared seeker window. Typing in tb_Name leads through the
 * base handlers to ProcessSeek, which runs SEEK_Honoraire and relabels its Type column. A
 * double-click builds a MutuelleManager from the row's id_honoraire cell and lets the base mark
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
	/// Fenêtre permettant la recherche de mutuelles.
	/// </summary>
	public class fr_MutuelleSeeker : fr_RootSeeker
	{
		#region Designer
		private GroupBox gb_Name;
		private TextBox tb_Name;

		private void InitializeComponent()
		{
			this.gb_Name = new GroupBox();
			this.tb_Name = new TextBox();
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
			this.gb_Name.Text = "Mutuelle";
			// 
			// tb_Name
			// 
			this.tb_Name.Dock = DockStyle.Fill;
			this.tb_Name.Name = "tb_Name";
			this.tb_Name.TabIndex = 0;
			this.tb_Name.KeyUp += new KeyEventHandler(this.KeyUp_TextBoxes);
			this.tb_Name.TextChanged += new EventHandler(this.Event_TextChanged);
			// 
			// fr_MutuelleSeeker
			// 
			this.Controls.Add(this.gb_Name);
			this.Controls.SetChildIndex(this.gb_Name, 0);
			this.Name = "fr_MutuelleSeeker";
			this.Text = "Recherche de mutuelles...";
			this.gb_Name.ResumeLayout(false);
			this.gb_Name.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Constructor
		public fr_MutuelleSeeker()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods
		protected override void ProcessSeek()
		{
			this.Seek("SEEK_Honoraire", tb_Name.Text);
			if (dgv_Results.Columns.Contains("Type"))
				dgv_Results.Columns["Type"].HeaderText = "Mutuelle";
		}

		protected override void ExecuteDoubleClick()
		{
			// With no selected row, the previous choice stays in vMutuelleManager and the dialog
			// stays open.
			if (dgv_Results.SelectedRows.Count < 1)
				return;

			vMutuelleManager = MutuelleManager.Create((int)dgv_Results.SelectedRows[0].Cells["id_honoraire"].Value);
			base.ExecuteDoubleClick();
		}

		/// <summary>
		/// Ajoute une mutuelle par sa fenêtre de gestion, puis actualise la liste.
		/// </summary>
		protected override void ExecuteAdd()
		{
			fr_MutuelleManager manager = new fr_MutuelleManager();
			manager.Manager = new MutuelleManager();
			manager.Use = Use.Add;
			manager.ShowDialog();
			// Searches again after the add dialog closes, so the new entry can show up.
			this.ProcessSeek();
		}
		#endregion

		#region Accessors & Mutators
		/// <summary>
		/// Obtient la mutuelle choisie par l'utilisateur.
		/// </summary>
		public MutuelleManager SelectedItem
		{
			get { return vMutuelleManager; }
		}

		private MutuelleManager vMutuelleManager = new MutuelleManager();
		#endregion
	}
}
