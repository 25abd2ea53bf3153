/*
 * Edits keyword families, each a colour name with its keywords, through the IHighlightSettings
 * view. The buttons raise KeywordsAdded, KeywordsModified or KeywordsDeleted, and the
 * HighlightSettings presenter created in the constructor handles them by reading KeywordsFamily
 * and Keywords. After each event the list box is rebuilt from the presenter's current items.
 * Selecting a family copies its colour and keywords back into the editors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PhoenixCards.Class;
using PhoenixCards.IViewer;
using PhoenixCards.Presenter;

namespace PhoenixCards.GUI
{
	/// <summary>
	/// Gestion de la coloration: une famille de mots-clés par couleur, gardée dans Keywords.xml
	/// par le présentateur HighlightSettings.
	/// </summary>
	public class fr_HighlightSettings : System.Windows.Forms.Form, IHighlightSettings
	{
		#region Designer Variables
		private System.Windows.Forms.ListBox lb_Families;
		private System.Windows.Forms.Label lbl_Color;
		private System.Windows.Forms.ComboBox cb_Color;
		private System.Windows.Forms.Label lbl_Keywords;
		private System.Windows.Forms.TextBox tb_Keywords;
		private System.Windows.Forms.Button btn_Add;
		private System.Windows.Forms.Button btn_Modify;
		private System.Windows.Forms.Button btn_Delete;
		private System.Windows.Forms.Button btn_Quit;
		#endregion
		#region Private Members
		private HighlightSettings m_HighlightSettings;
		#endregion
		#region Constructors
		public fr_HighlightSettings()
		{
			InitializeComponent();
			// The combo holds, by name, every known colour that is neither a system colour nor
			// Transparent, so Color.FromName in KeywordsFamily can turn the chosen text back into
			// a Color.
			foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
			{
				if (!Color.FromKnownColor(known).IsSystemColor && known != KnownColor.Transparent)
				{
					this.cb_Color.Items.Add(known.ToString());
				}
			}
			// The presenter subscribes to this form's events, so it is created after the controls.
			m_HighlightSettings = new HighlightSettings(this);
			// This call has to come after the presenter exists, because KeyWordItems reads the
			// families from it.
			m_RefreshList();
		}
		#endregion
		#region Events Handlers
		private void btn_Add_Click(object sender, EventArgs e)
		{
			m_Raise(KeywordsAdded);
		}

		private void btn_Modify_Click(object sender, EventArgs e)
		{
			m_Raise(KeywordsModified);
		}

		private void btn_Delete_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(String.Format("Etes-vous sûr de vouloir supprimer la famille \"{0}\"?", cb_Color.Text), "Question",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			m_Raise(KeywordsDeleted);
			tb_Keywords.Text = "";
		}

		private void btn_Quit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void lb_Families_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lb_Families.SelectedIndex < 0)
			{
				return;
			}
			// List indices match the presenter's array only because m_RefreshList adds one entry
			// per item in array order after every change.
			KeywordItem item = KeyWordItems[lb_Families.SelectedIndex];
			cb_Color.Text = item.Color;
			tb_Keywords.Text = item.Keywords;
		}
		#endregion
		#region Other Event Handlers
		public event EventHandler KeywordsAdded;
		public event EventHandler KeywordsDeleted;
		public event EventHandler KeywordsModified;
		#endregion
		#region Public Properties
		public Color KeywordsFamily
		{
			get { return Color.FromName(cb_Color.Text); }
		}

		public string Keywords
		{
			get { return tb_Keywords.Text; }
		}

		/// <summary>
		/// The families as the presenter holds them now.
		/// </summary>
		public KeywordItem[] KeyWordItems
		{
			get { return m_HighlightSettings.Keywords; }
		}
		#endregion
		#region Private Methods
		private void m_Raise(EventHandler _Event)
		{
			try
			{
				// An empty colour stops every action before any event is raised. Any exception
				// thrown while raising the event is shown in a message box, and in that case the
				// list is not refreshed.
				if (cb_Color.Text == "")
				{
					MessageBox.Show("Veuillez choisir une couleur!", "Attention",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				_Event(this, new EventArgs());
				m_RefreshList();
			}
			catch (Exception ex)
			{
				MessageBox.Show(String.Format("Une erreur est apparue!\r\n[{0}]", ex.Message), "Erreur",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void m_RefreshList()
		{
			lb_Families.Items.Clear();
			foreach (KeywordItem item in KeyWordItems)
			{
				lb_Families.Items.Add(item.Color);
			}
		}
		#endregion
		#region Designer Methods
		private void InitializeComponent()
		{
			this.lb_Families = new System.Windows.Forms.ListBox();
			this.lbl_Color = new System.Windows.Forms.Label();
			this.cb_Color = new System.Windows.Forms.ComboBox();
			this.lbl_Keywords = new System.Windows.Forms.Label();
			this.tb_Keywords = new System.Windows.Forms.TextBox();
			this.btn_Add = new System.Windows.Forms.Button();
			this.btn_Modify = new System.Windows.Forms.Button();
			this.btn_Delete = new System.Windows.Forms.Button();
			this.btn_Quit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lb_Families
			// 
			this.lb_Families.Location = new System.Drawing.Point(8, 8);
			this.lb_Families.Name = "lb_Families";
			this.lb_Families.Size = new System.Drawing.Size(110, 303);
			this.lb_Families.TabIndex = 0;
			this.lb_Families.SelectedIndexChanged += new System.EventHandler(this.lb_Families_SelectedIndexChanged);
			// 
			// lbl_Color
			// 
			this.lbl_Color.AutoSize = true;
			this.lbl_Color.Location = new System.Drawing.Point(127, 8);
			this.lbl_Color.Name = "lbl_Color";
			this.lbl_Color.Text = "Couleur de la famille:";
			// 
			// cb_Color
			// 
			this.cb_Color.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_Color.Location = new System.Drawing.Point(130, 26);
			this.cb_Color.Name = "cb_Color";
			this.cb_Color.Size = new System.Drawing.Size(200, 21);
			this.cb_Color.TabIndex = 1;
			// 
			// lbl_Keywords
			// 
			this.lbl_Keywords.AutoSize = true;
			this.lbl_Keywords.Location = new System.Drawing.Point(127, 56);
			this.lbl_Keywords.Name = "lbl_Keywords";
			this.lbl_Keywords.Text = "Mots-clés (séparés par des espaces):";
			// 
			// tb_Keywords
			// 
			this.tb_Keywords.Location = new System.Drawing.Point(130, 74);
			this.tb_Keywords.Multiline = true;
			this.tb_Keywords.Name = "tb_Keywords";
			this.tb_Keywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tb_Keywords.Size = new System.Drawing.Size(396, 206);
			this.tb_Keywords.TabIndex = 2;
			// 
			// btn_Add
			// 
			this.btn_Add.Location = new System.Drawing.Point(208, 288);
			this.btn_Add.Name = "btn_Add";
			this.btn_Add.Size = new System.Drawing.Size(75, 23);
			this.btn_Add.TabIndex = 3;
			this.btn_Add.Text = "Ajouter";
			this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
			// 
			// btn_Modify
			// 
			this.btn_Modify.Location = new System.Drawing.Point(289, 288);
			this.btn_Modify.Name = "btn_Modify";
			this.btn_Modify.Size = new System.Drawing.Size(75, 23);
			this.btn_Modify.TabIndex = 4;
			this.btn_Modify.Text = "Modifier";
			this.btn_Modify.Click += new System.EventHandler(this.btn_Modify_Click);
			// 
			// btn_Delete
			// 
			this.btn_Delete.Location = new System.Drawing.Point(370, 288);
			this.btn_Delete.Name = "btn_Delete";
			this.btn_Delete.Size = new System.Drawing.Size(75, 23);
			this.btn_Delete.TabIndex = 5;
			this.btn_Delete.Text = "Supprimer";
			this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
			// 
			// btn_Quit
			// 
			this.btn_Quit.Location = new System.Drawing.Point(451, 288);
			this.btn_Quit.Name = "btn_Quit";
			this.btn_Quit.Size = new System.Drawing.Size(75, 23);
			this.btn_Quit.TabIndex = 6;
			this.btn_Quit.Text = "Quitter";
			this.btn_Quit.Click += new System.EventHandler(this.btn_Quit_Click);
			// 
			// fr_HighlightSettings
			// 
			this.ClientSize = new System.Drawing.Size(534, 320);
			this.Controls.Add(this.lb_Families);
			this.Controls.Add(this.lbl_Color);
			this.Controls.Add(this.cb_Color);
			this.Controls.Add(this.lbl_Keywords);
			this.Controls.Add(this.tb_Keywords);
			this.Controls.Add(this.btn_Add);
			this.Controls.Add(this.btn_Modify);
			this.Controls.Add(this.btn_Delete);
			this.Controls.Add(this.btn_Quit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fr_HighlightSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Gestion de la coloration...";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
