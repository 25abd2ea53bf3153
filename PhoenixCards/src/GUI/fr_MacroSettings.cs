/*
 * Macro editing window, acting as the IMacroSettings view for a MacroSettings presenter. It shows
 * macro titles on the left and the selected macro's title and text on the right. Each button
 * checks its input, raises its event so the presenter can update the XML file, then rebuilds the
 * list from the presenter's Macros. The presenter reads the boxes, the selected title and XmlPath
 * back through this form's properties. Errors the presenter throws reach the handlers here and are
 * shown in message boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PhoenixCards.Presenter;
using PhoenixCards.IViewer;
using Utils.Logs;
using Utils.Misc;

namespace PhoenixCards.GUI
{
	/// <summary>
	/// Macro settings form.
	/// </summary>
	public class fr_MacroSettings : System.Windows.Forms.Form, IMacroSettings
	{
		#region Designer Variables
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tlp_General;
		private System.Windows.Forms.ListView lv_Macros;
		private System.Windows.Forms.Panel pnl_Data;
		private System.Windows.Forms.Label lbl_Value;
		private System.Windows.Forms.Label lbl_MenuName;
		private System.Windows.Forms.TextBox tb_Value;
		private System.Windows.Forms.TextBox tb_MacroTitle;
		private System.Windows.Forms.Button btn_Quit;
		private System.Windows.Forms.Button btn_Add;
		private System.Windows.Forms.Button btn_Modify;
		private System.Windows.Forms.Button btn_Delete;

		#endregion
		#region Private Members
		/// <summary>
		/// The presenter subscribes to this form's events; the form also calls it directly for
		/// lookups and the macro list.
		/// </summary>
		private MacroSettings m_MacroSettings;
		/// <summary>
		/// The title of the last macro picked in the list, with "" meaning nothing has been picked;
		/// only the selection handler sets it.
		/// </summary>
		private string m_SelectedTitleMacro = "";
		#endregion
		#region Constructors, Destructor and Initialization
		/// <summary>
		/// Class Constructor.
		/// </summary>
		public fr_MacroSettings()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			// Created after InitializeComponent and before the form loads, so the Loaded and edit
			// events have a subscriber when they are raised.
			m_MacroSettings = new MacroSettings(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Events Handlers
		private void btn_Add_Click(object sender, EventArgs e)
		{
			try
			{
				// Both boxes must be non-empty; a blank made only of spaces still passes.
				if(tb_MacroTitle.Text == "" || tb_Value.Text == "")
				{
					MessageBox.Show("Veuillez entrer un titre et du texte pour la macro!", "Attention",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// The presenter builds the macro from the boxes; a duplicate title throws, and the
				// catch below shows that error.
				MacroAdded(this, new EventArgs());
				m_RefreshListView();
			}
			catch(Exception ex)
			{MessageBox.Show(
				 String.Format("Une erreur est apparue!\r\n[{0}]", ex.Message), "Erreur", 
				 MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		private void btn_Delete_Click(object sender, EventArgs e)
		{
			try
			{
				if(m_SelectedTitleMacro == "")
				{
					MessageBox.Show("Veuillez selectionner une macro!", "Attention",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// The prompt names the title in the box, but the presenter removes the macro found
				// under SelectedTitleMacro.
				DialogResult Question = MessageBox.Show(String.Format("Etes-vous sûr de vouloir supprimer \"{0}\"?", tb_MacroTitle.Text), "Question",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(Question == DialogResult.No)
					return;
				MacroDeleted(this, new EventArgs());
				// Only the text boxes are emptied; the selected title is kept.
				m_Clear();
				m_RefreshListView();
			}
			catch(Exception ex)
			{
				MessageBox.Show(
					String.Format("Une erreur est apparue!\r\n[{0}]", ex.Message), "Erreur", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		private void btn_Modify_Click(object sender, EventArgs e)
		{
			try
			{
				if(m_SelectedTitleMacro == "")
				{
					MessageBox.Show("Veuillez selectionner une macro!", "Attention",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// The presenter removes the selected macro and adds one built from the boxes, so
				// both the title and the text can change.
				MacroModified(this, new EventArgs());
				m_RefreshListView();
			}
			catch(Exception ex)
			{MessageBox.Show(
				 String.Format("Une erreur est apparue!\r\n[{0}]", ex.Message), "Erreur", 
				 MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		private void btn_Quit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void Frame_Load(object sender, EventArgs e)
		{
			try
			{
				// The presenter reads or creates Macros.xml here; the list is filled only after
				// that succeeds.
				Loaded(this, new EventArgs());
				m_RefreshListView();
			}
			catch(System.IO.FileNotFoundException)
			{
				MessageBox.Show(
					String.Format("Impossible de trouver le fichier contenant les macros!\r\nUn fichier \"Macros.xml\" devrait se trouver dans le répertoire\r\n{0}", 
					              ApplicationPath.CommandPath), "Erreur", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Any load failure closes the window, because the presenter has no document to
				// edit.
				Close();
			}
			catch(Exception ex)
			{
				MessageBox.Show(
				String.Format("Une erreur est apparue!\r\n[{0}]", ex.Message), "Erreur", 
				MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
			}

		}

		private void lv_Macros_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The event also fires when the selection is cleared; that case is ignored so the
				// boxes keep their values.
				if(lv_Macros.SelectedItems.Count <= 0)
					return;
				string lItemName = lv_Macros.SelectedItems[0].Text;
				Macro lMacro;
				// The lookup uses the list item's text, so titles serve as keys.
				bool lResult = m_MacroSettings.GetMacro(out lMacro, lItemName);
				if(!lResult)
				{
					MessageBox.Show(String.Format("La macro \"{0}\" n'existe pas!", lItemName), "Attention",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				tb_MacroTitle.Text = lMacro.Title;
				tb_Value.Text = lMacro.Value;
				m_SelectedTitleMacro = lMacro.Title;
			}
			catch(Exception ex)
			{
				MessageBox.Show(String.Format(
					"Une erreur inconnue s'est produite\r\n[{0}]", ex.Message), "Erreur", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
		#region Other Event Handlers
		/// <summary>
		/// This event is fired when the form is loaded.
		/// </summary>
		public event EventHandler Loaded;
		/// <summary>
		/// This event is fired when a macro has to be added.
		/// </summary>
		public event EventHandler MacroAdded;
		/// <summary>
		/// This event is fired when a macro has to be modified.
		/// </summary>
		public event EventHandler MacroModified;
		/// <summary>
		/// This event is fired when a macro has to be deleted.
		/// </summary>
		public event EventHandler MacroDeleted;
		#endregion
		#region Public Properties
		public string MacroTitle
		{
			get {return tb_MacroTitle.Text;}
		}

		public string MacroValue
		{
			get {return tb_Value.Text;}
		}

		public string XmlPath
		{
			// The presenter reads and saves the macro file at this path, next to the application.
			get {return ApplicationPath.CommandPath + "\\Macros.xml"; }
		}

		public string SelectedTitleMacro
		{
			get {return m_SelectedTitleMacro;}
		}

		public Macro[] Macros
		{
			// Null when no macros are loaded.
			get {return m_MacroSettings.Macros;}
		}
		#endregion
		#region Private Methods
		private void m_RefreshListView()
		{
			lv_Macros.Items.Clear();
			// The presenter returns null instead of an empty array when there are no macros, so
			// the list is left empty.
			if(m_MacroSettings.Macros == null)
				return;
			foreach(Macro tMacro in m_MacroSettings.Macros)
				lv_Macros.Items.Add(tMacro.Title);
		}
		private void m_Clear()
		{
			tb_MacroTitle.Text = "";
			tb_Value.Text = "";
		}
		#endregion
		#region Designer Methods
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fr_MacroSettings));
			this.tlp_General = new System.Windows.Forms.TableLayoutPanel();
			this.lv_Macros = new System.Windows.Forms.ListView();
			this.pnl_Data = new System.Windows.Forms.Panel();
			this.btn_Delete = new System.Windows.Forms.Button();
			this.btn_Modify = new System.Windows.Forms.Button();
			this.btn_Quit = new System.Windows.Forms.Button();
			this.btn_Add = new System.Windows.Forms.Button();
			this.lbl_Value = new System.Windows.Forms.Label();
			this.lbl_MenuName = new System.Windows.Forms.Label();
			this.tb_Value = new System.Windows.Forms.TextBox();
			this.tb_MacroTitle = new System.Windows.Forms.TextBox();
			this.tlp_General.SuspendLayout();
			this.pnl_Data.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlp_General
			// 
			this.tlp_General.ColumnCount = 2;
			this.tlp_General.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.39574F));
			this.tlp_General.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 79.60426F));
			this.tlp_General.Controls.Add(this.lv_Macros, 0, 0);
			this.tlp_General.Controls.Add(this.pnl_Data, 1, 0);
			this.tlp_General.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlp_General.Location = new System.Drawing.Point(0, 0);
			this.tlp_General.Name = "tlp_General";
			this.tlp_General.RowCount = 1;
			this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlp_General.Size = new System.Drawing.Size(533, 328);
			this.tlp_General.TabIndex = 0;
			// 
			// lv_Macros
			// 
			this.lv_Macros.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lv_Macros.Location = new System.Drawing.Point(3, 3);
			this.lv_Macros.Name = "lv_Macros";
			this.lv_Macros.Size = new System.Drawing.Size(102, 322);
			this.lv_Macros.TabIndex = 0;
			this.lv_Macros.UseCompatibleStateImageBehavior = false;
			this.lv_Macros.View = System.Windows.Forms.View.List;
			this.lv_Macros.SelectedIndexChanged += new System.EventHandler(this.lv_Macros_SelectedIndexChanged);
			// 
			// pnl_Data
			// 
			this.pnl_Data.Controls.Add(this.btn_Delete);
			this.pnl_Data.Controls.Add(this.btn_Modify);
			this.pnl_Data.Controls.Add(this.btn_Quit);
			this.pnl_Data.Controls.Add(this.btn_Add);
			this.pnl_Data.Controls.Add(this.lbl_Value);
			this.pnl_Data.Controls.Add(this.lbl_MenuName);
			this.pnl_Data.Controls.Add(this.tb_Value);
			this.pnl_Data.Controls.Add(this.tb_MacroTitle);
			this.pnl_Data.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnl_Data.Location = new System.Drawing.Point(111, 3);
			this.pnl_Data.Name = "pnl_Data";
			this.pnl_Data.Size = new System.Drawing.Size(419, 322);
			this.pnl_Data.TabIndex = 1;
			// 
			// btn_Delete
			// 
			this.btn_Delete.Location = new System.Drawing.Point(256, 291);
			this.btn_Delete.Name = "btn_Delete";
			this.btn_Delete.Size = new System.Drawing.Size(75, 23);
			this.btn_Delete.TabIndex = 9;
			this.btn_Delete.Text = "Supprimer";
			this.btn_Delete.UseVisualStyleBackColor = true;
			this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
			// 
			// btn_Modify
			// 
			this.btn_Modify.Location = new System.Drawing.Point(175, 291);
			this.btn_Modify.Name = "btn_Modify";
			this.btn_Modify.Size = new System.Drawing.Size(75, 23);
			this.btn_Modify.TabIndex = 8;
			this.btn_Modify.Text = "Modifier";
			this.btn_Modify.UseVisualStyleBackColor = true;
			this.btn_Modify.Click += new System.EventHandler(this.btn_Modify_Click);
			// 
			// btn_Quit
			// 
			this.btn_Quit.Location = new System.Drawing.Point(337, 291);
			this.btn_Quit.Name = "btn_Quit";
			this.btn_Quit.Size = new System.Drawing.Size(75, 23);
			this.btn_Quit.TabIndex = 7;
			this.btn_Quit.Text = "Quitter";
			this.btn_Quit.UseVisualStyleBackColor = true;
			this.btn_Quit.Click += new System.EventHandler(this.btn_Quit_Click);
			// 
			// btn_Add
			// 
			this.btn_Add.Location = new System.Drawing.Point(94, 291);
			this.btn_Add.Name = "btn_Add";
			this.btn_Add.Size = new System.Drawing.Size(75, 23);
			this.btn_Add.TabIndex = 6;
			this.btn_Add.Text = "Ajouter";
			this.btn_Add.UseVisualStyleBackColor = true;
			this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
			// 
			// lbl_Value
			// 
			this.lbl_Value.AutoSize = true;
			this.lbl_Value.Location = new System.Drawing.Point(13, 45);
			this.lbl_Value.Name = "lbl_Value";
			this.lbl_Value.Size = new System.Drawing.Size(37, 13);
			this.lbl_Value.TabIndex = 5;
			this.lbl_Value.Text = "Texte:";
			// 
			// lbl_MenuName
			// 
			this.lbl_MenuName.AutoSize = true;
			this.lbl_MenuName.Location = new System.Drawing.Point(13, 6);
			this.lbl_MenuName.Name = "lbl_MenuName";
			this.lbl_MenuName.Size = new System.Drawing.Size(253, 13);
			this.lbl_MenuName.TabIndex = 4;
			this.lbl_MenuName.Text = "Nom de la macro (tel qu\'apparaissant dans le menu):";
			// 
			// tb_Value
			// 
			this.tb_Value.Location = new System.Drawing.Point(16, 61);
			this.tb_Value.Multiline = true;
			this.tb_Value.Name = "tb_Value";
			this.tb_Value.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tb_Value.Size = new System.Drawing.Size(396, 224);
			this.tb_Value.TabIndex = 2;
			// 
			// tb_MacroTitle
			// 
			this.tb_MacroTitle.Location = new System.Drawing.Point(16, 22);
			this.tb_MacroTitle.Name = "tb_MacroTitle";
			this.tb_MacroTitle.Size = new System.Drawing.Size(250, 20);
			this.tb_MacroTitle.TabIndex = 1;
			// 
			// fr_MacroSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(533, 328);
			this.Controls.Add(this.tlp_General);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fr_MacroSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Gestion des macros...";
			this.Load += new System.EventHandler(this.Frame_Load);
			this.tlp_General.ResumeLayout(false);
			this.pnl_Data.ResumeLayout(false);
			this.pnl_Data.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
