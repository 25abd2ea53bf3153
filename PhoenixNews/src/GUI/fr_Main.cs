/*
 * Main window that loads the configured feed when the form loads. It lists the items either in a
 * grid or in a tree grouped by timestamp, chosen by the ViewMode property. Selecting an item calls
 * DisplayHtml, which fills the header labels, stores the item's HTML in vHtml and navigates the
 * browser to a blank page. Event_DocumentCompleted then writes that stored HTML into the page. If
 * loading fails, every control is hidden and the window collapses to an error caption.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using PhoenixNews.Class;

namespace PhoenixNews.GUI
{
	public enum ViewMode
	{
		DataGridView = 0,
		TreeView
	}
	public class fr_Main : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer sc_SplitContainer;
		private System.Windows.Forms.TreeView tv_List;
		private System.Windows.Forms.TableLayoutPanel tlp_General;
		private System.Windows.Forms.WebBrowser wb_Browser;
		private System.Windows.Forms.TableLayoutPanel tlp_Titles;
		private System.Windows.Forms.Label lbl_Subject;
		private System.Windows.Forms.Label lbl_Date;
		private System.Windows.Forms.Label lbl_Site;
		private System.Windows.Forms.Label lbl_TitleData;
		private System.Windows.Forms.Label lbl_DateData;
		private System.Windows.Forms.LinkLabel llbl_Web;
		private System.Windows.Forms.DataGridView dgv_List;
		private System.Windows.Forms.Button btn_Forum;
		private System.Windows.Forms.Button btn_Bug;

		public ViewMode vViewMode;
		private System.Windows.Forms.HtmlDocument vHtmlDocument;
		/// <summary>
		/// HTML waiting to be written into the next blank page. A null value means nothing is
		/// pending, so completions of other navigations leave the page alone.
		/// </summary>
		private string vHtml;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Méthodes génrées par le concepteur Windows Form

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fr_Main));
			this.sc_SplitContainer = new System.Windows.Forms.SplitContainer();
			this.dgv_List = new System.Windows.Forms.DataGridView();
			this.tv_List = new System.Windows.Forms.TreeView();
			this.tlp_General = new System.Windows.Forms.TableLayoutPanel();
			this.btn_Bug = new System.Windows.Forms.Button();
			this.wb_Browser = new System.Windows.Forms.WebBrowser();
			this.tlp_Titles = new System.Windows.Forms.TableLayoutPanel();
			this.lbl_Subject = new System.Windows.Forms.Label();
			this.lbl_Date = new System.Windows.Forms.Label();
			this.lbl_Site = new System.Windows.Forms.Label();
			this.lbl_TitleData = new System.Windows.Forms.Label();
			this.lbl_DateData = new System.Windows.Forms.Label();
			this.llbl_Web = new System.Windows.Forms.LinkLabel();
			this.btn_Forum = new System.Windows.Forms.Button();
			this.sc_SplitContainer.Panel1.SuspendLayout();
			this.sc_SplitContainer.Panel2.SuspendLayout();
			this.sc_SplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_List)).BeginInit();
			this.tlp_General.SuspendLayout();
			this.tlp_Titles.SuspendLayout();
			this.SuspendLayout();
			// 
			// sc_SplitContainer
			// 
			this.sc_SplitContainer.BackColor = System.Drawing.SystemColors.Control;
			this.sc_SplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sc_SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sc_SplitContainer.Location = new System.Drawing.Point(0, 0);
			this.sc_SplitContainer.Name = "sc_SplitContainer";
			this.sc_SplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// sc_SplitContainer.Panel1
			// 
			this.sc_SplitContainer.Panel1.Controls.Add(this.dgv_List);
			this.sc_SplitContainer.Panel1.Controls.Add(this.tv_List);
			this.sc_SplitContainer.Panel1MinSize = 0;
			// 
			// sc_SplitContainer.Panel2
			// 
			this.sc_SplitContainer.Panel2.Controls.Add(this.tlp_General);
			this.sc_SplitContainer.Size = new System.Drawing.Size(574, 535);
			this.sc_SplitContainer.SplitterDistance = 78;
			this.sc_SplitContainer.TabIndex = 0;
			// 
			// dgv_List
			// 
			this.dgv_List.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgv_List.ColumnHeadersVisible = false;
			this.dgv_List.Location = new System.Drawing.Point(237, 3);
			this.dgv_List.MultiSelect = false;
			this.dgv_List.Name = "dgv_List";
			this.dgv_List.ReadOnly = true;
			this.dgv_List.RowHeadersVisible = false;
			this.dgv_List.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgv_List.ShowEditingIcon = false;
			this.dgv_List.Size = new System.Drawing.Size(330, 68);
			this.dgv_List.TabIndex = 1;
			this.dgv_List.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Event_MouseUp_DataGridView);
			this.dgv_List.Resize += new System.EventHandler(this.Event_Resize_DataGridView);
			// 
			// tv_List
			// 
			this.tv_List.Location = new System.Drawing.Point(280, 0);
			this.tv_List.Name = "tv_List";
			this.tv_List.Size = new System.Drawing.Size(290, 74);
			this.tv_List.TabIndex = 0;
			this.tv_List.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.Event_NodeClick);
			// 
			// tlp_General
			// 
			this.tlp_General.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
			this.tlp_General.ColumnCount = 1;
			this.tlp_General.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_General.Controls.Add(this.btn_Bug, 0, 1);
			this.tlp_General.Controls.Add(this.wb_Browser, 0, 3);
			this.tlp_General.Controls.Add(this.tlp_Titles, 0, 2);
			this.tlp_General.Controls.Add(this.btn_Forum, 0, 0);
			this.tlp_General.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlp_General.Location = new System.Drawing.Point(0, 0);
			this.tlp_General.Name = "tlp_General";
			this.tlp_General.RowCount = 4;
			this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
			this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
			this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
			this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlp_General.Size = new System.Drawing.Size(570, 449);
			this.tlp_General.TabIndex = 1;
			// 
			// btn_Bug
			// 
			this.btn_Bug.BackColor = System.Drawing.Color.MistyRose;
			this.btn_Bug.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_Bug.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_Bug.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_Bug.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn_Bug.Location = new System.Drawing.Point(5, 36);
			this.btn_Bug.Name = "btn_Bug";
			this.btn_Bug.Size = new System.Drawing.Size(560, 23);
			this.btn_Bug.TabIndex = 3;
			this.btn_Bug.Text = "Cliquez ici pour aller sur le rapporteur de BUG";
			this.btn_Bug.UseVisualStyleBackColor = false;
			this.btn_Bug.Click += new System.EventHandler(this.Click_UrlShortCut);
			// 
			// wb_Browser
			// 
			this.wb_Browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wb_Browser.Location = new System.Drawing.Point(5, 125);
			this.wb_Browser.MinimumSize = new System.Drawing.Size(20, 20);
			this.wb_Browser.Name = "wb_Browser";
			this.wb_Browser.Size = new System.Drawing.Size(560, 319);
			this.wb_Browser.TabIndex = 0;
			this.wb_Browser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.Event_DocumentCompleted);
			// 
			// tlp_Titles
			// 
			this.tlp_Titles.ColumnCount = 2;
			this.tlp_Titles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.39286F));
			this.tlp_Titles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 86.60714F));
			this.tlp_Titles.Controls.Add(this.lbl_Subject, 0, 0);
			this.tlp_Titles.Controls.Add(this.lbl_Date, 0, 1);
			this.tlp_Titles.Controls.Add(this.lbl_Site, 0, 2);
			this.tlp_Titles.Controls.Add(this.lbl_TitleData, 1, 0);
			this.tlp_Titles.Controls.Add(this.lbl_DateData, 1, 1);
			this.tlp_Titles.Controls.Add(this.llbl_Web, 1, 2);
			this.tlp_Titles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlp_Titles.Location = new System.Drawing.Point(5, 67);
			this.tlp_Titles.Name = "tlp_Titles";
			this.tlp_Titles.RowCount = 3;
			this.tlp_Titles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tlp_Titles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
			this.tlp_Titles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
			this.tlp_Titles.Size = new System.Drawing.Size(560, 50);
			this.tlp_Titles.TabIndex = 1;
			// 
			// lbl_Subject
			// 
			this.lbl_Subject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_Subject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_Subject.Location = new System.Drawing.Point(3, 0);
			this.lbl_Subject.Name = "lbl_Subject";
			this.lbl_Subject.Size = new System.Drawing.Size(69, 16);
			this.lbl_Subject.TabIndex = 0;
			this.lbl_Subject.Text = "Titre:";
			this.lbl_Subject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl_Date
			// 
			this.lbl_Date.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_Date.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_Date.Location = new System.Drawing.Point(3, 16);
			this.lbl_Date.Name = "lbl_Date";
			this.lbl_Date.Size = new System.Drawing.Size(69, 16);
			this.lbl_Date.TabIndex = 1;
			this.lbl_Date.Text = "Date:";
			this.lbl_Date.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl_Site
			// 
			this.lbl_Site.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_Site.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_Site.Location = new System.Drawing.Point(3, 32);
			this.lbl_Site.Name = "lbl_Site";
			this.lbl_Site.Size = new System.Drawing.Size(69, 18);
			this.lbl_Site.TabIndex = 2;
			this.lbl_Site.Text = "Site web:";
			this.lbl_Site.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl_TitleData
			// 
			this.lbl_TitleData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_TitleData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_TitleData.Location = new System.Drawing.Point(78, 0);
			this.lbl_TitleData.Name = "lbl_TitleData";
			this.lbl_TitleData.Size = new System.Drawing.Size(479, 16);
			this.lbl_TitleData.TabIndex = 3;
			this.lbl_TitleData.Text = "label4";
			this.lbl_TitleData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_DateData
			// 
			this.lbl_DateData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_DateData.Location = new System.Drawing.Point(78, 16);
			this.lbl_DateData.Name = "lbl_DateData";
			this.lbl_DateData.Size = new System.Drawing.Size(479, 16);
			this.lbl_DateData.TabIndex = 4;
			this.lbl_DateData.Text = "label5";
			this.lbl_DateData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// llbl_Web
			// 
			this.llbl_Web.Dock = System.Windows.Forms.DockStyle.Fill;
			this.llbl_Web.Location = new System.Drawing.Point(78, 32);
			this.llbl_Web.Name = "llbl_Web";
			this.llbl_Web.Size = new System.Drawing.Size(479, 18);
			this.llbl_Web.TabIndex = 5;
			this.llbl_Web.TabStop = true;
			this.llbl_Web.Text = "linkLabel1";
			this.llbl_Web.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.llbl_Web.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Web_LinkClicked);
			// 
			// btn_Forum
			// 
			this.btn_Forum.BackColor = System.Drawing.Color.MistyRose;
			this.btn_Forum.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_Forum.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_Forum.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_Forum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn_Forum.Location = new System.Drawing.Point(5, 5);
			this.btn_Forum.Name = "btn_Forum";
			this.btn_Forum.Size = new System.Drawing.Size(560, 23);
			this.btn_Forum.TabIndex = 2;
			this.btn_Forum.Text = "Cliquez ici pour aller sur le forum";
			this.btn_Forum.UseVisualStyleBackColor = false;
			this.btn_Forum.Click += new System.EventHandler(this.Click_UrlShortCut);
			// 
			// fr_Main
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(574, 535);
			this.Controls.Add(this.sc_SplitContainer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "fr_Main";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Nouvelles";
			this.Load += new System.EventHandler(this.Frame_Load);
			this.sc_SplitContainer.Panel1.ResumeLayout(false);
			this.sc_SplitContainer.Panel2.ResumeLayout(false);
			this.sc_SplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgv_List)).EndInit();
			this.tlp_General.ResumeLayout(false);
			this.tlp_Titles.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Only Frame_Load reads this, so it must be set before the form is shown. If left unset it
		/// is DataGridView, the enum value 0.
		/// </summary>
		public ViewMode ViewMode { get; set; }

		public fr_Main()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region EVENTS

		private void Frame_Load(object sender, System.EventArgs e)
		{
			NewsReader reader = null;
			try
			{
				reader = new NewsReader(Properties.Settings.Default.RSSURL);
				reader.LoadNews();

				switch (ViewMode)
				{
					case ViewMode.DataGridView:
						dgv_List.Dock = DockStyle.Fill;
						dgv_List.Visible = true;

						tv_List.Dock = DockStyle.None;
						tv_List.Visible = false;

						// Binding the struct array creates one column per public property. All of
						// them are hidden except date and title. The hidden Link, Html and
						// Description columns are still read back when a row is selected.
						dgv_List.DataSource = reader.News;
						for (int i = 0; i < dgv_List.Columns.Count; i++) dgv_List.Columns[i].Visible = false;

						dgv_List.Columns["PublicationDate"].Visible = true;
						dgv_List.Columns["PublicationDate"].DisplayIndex = 0;
						dgv_List.Columns["PublicationDate"].Width = 100;

						dgv_List.Columns["Title"].Visible = true;
						dgv_List.Columns["Title"].DisplayIndex = 1;
						// Title takes the grid width minus 120, next to the 100-pixel date column.
						// For example, a 570-wide grid gives a 450-wide title.
						dgv_List.Columns["Title"].Width = dgv_List.Width - 120;

						if (dgv_List.Rows.Count > 0)
						{
							// Rebuilds the first row's item from its bound cells so it is shown at
							// start-up.
							PieceOfNews pn = new PieceOfNews();

							pn.PublicationDate = (DateTime)dgv_List.Rows[0].Cells["PublicationDate"].Value;
							pn.Link = (string)dgv_List.Rows[0].Cells["Link"].Value;
							pn.Html = (string)dgv_List.Rows[0].Cells["Html"].Value;
							pn.Description = (string)dgv_List.Rows[0].Cells["Description"].Value;
							pn.Title = (string)dgv_List.Rows[0].Cells["Title"].Value;

							DisplayHtml(pn);
							dgv_List.Rows[0].Selected = true;
						}
						break;

					case ViewMode.TreeView:
						dgv_List.Dock = DockStyle.None;
						dgv_List.Visible = false;

						tv_List.Dock = DockStyle.Fill;
						tv_List.Visible = true;

						// Creates one parent node per distinct timestamp. Its label shows only the
						// date, so same-day items with different times sit under separate nodes
						// that have the same label.
						foreach (DateTime dt in reader.Dates)
						{
							List<TreeNode> tnl = new List<TreeNode>();
							foreach (PieceOfNews pn in reader.GetNewsAt(dt))
							{
								TreeNode tn = new TreeNode(pn.Title);
								// The Tag carries the item so a click can display it. Date nodes
								// have no Tag.
								tn.Tag = pn;

								tnl.Add(tn);
							}

							TreeNode tnDate = new TreeNode(dt.ToShortDateString(), tnl.ToArray());
							tv_List.Nodes.Add(tnDate);
						}

						// Each date comes from at least one item, so any root node has a first
						// child.
						if (tv_List.Nodes.Count > 0) DisplayHtml((PieceOfNews)tv_List.Nodes[0].Nodes[0].Tag);
						break;
					default:
						throw new Exception("Unexpected error");
				}
			}
			catch (Exception err)
			{
				Utils.Logs.Log.Instance.Write(err, this, Utils.Logs.LogType.Error);
				// Reached on any failure, including download, parse or a missing column. The
				// window shrinks to a 350-wide, zero-height client area.
				foreach (Control c in Controls) c.Visible = false;
				ClientSize = new Size(350, 0);
				Text = "Impossible de lire les nouvelles!";
				MaximizeBox = false;
				MinimizeBox = false;
				FormBorderStyle = FormBorderStyle.Fixed3D;
			}
		}

		private void Event_NodeClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			// Only item leaves carry a Tag, so clicks on date nodes do nothing.
			if (e.Node.Tag != null)
			{
				DisplayHtml((PieceOfNews)e.Node.Tag);
			}
		}

		private void Event_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			if (vHtml == null) return;
			vHtmlDocument = wb_Browser.Document;
			vHtmlDocument.Write(vHtml);
			// Clearing the pending HTML before the refresh keeps any later completion from writing
			// it again.
			vHtml = null;
			wb_Browser.Refresh();
		}

		private void Event_MouseUp_DataGridView(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				PieceOfNews pn = new PieceOfNews();

				// MultiSelect is off, so there is at most one selected row. When none is selected
				// this throws and the message box is shown.
				pn.PublicationDate = (DateTime)dgv_List.SelectedRows[0].Cells["PublicationDate"].Value;
				pn.Link = (string)dgv_List.SelectedRows[0].Cells["Link"].Value;
				pn.Html = (string)dgv_List.SelectedRows[0].Cells["Html"].Value;
				pn.Description = (string)dgv_List.SelectedRows[0].Cells["Description"].Value;
				pn.Title = (string)dgv_List.SelectedRows[0].Cells["Title"].Value;

				DisplayHtml(pn);
			}
			catch (Exception err)
			{
				Utils.Logs.Log.Instance.Write(err, this, Utils.Logs.LogType.Error);
				MessageBox.Show("Impossible de sélectionner la nouvelle", "Erreur", MessageBoxButtons.OK,
				MessageBoxIcon.Information);
				Utils.Logs.Log.Instance.Write(err, this, Utils.Logs.LogType.Error);
			}
		}

		private void Web_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Uri uri;
				// Only absolute http or https links are opened with the system handler. Anything
				// else is ignored without a message.
				if (Uri.TryCreate(this.llbl_Web.Text, UriKind.Absolute, out uri)
					&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
				{
					System.Diagnostics.Process.Start(uri.AbsoluteUri);
				}
			}
			catch (Exception err)
			{
				MessageBox.Show("Impossible d'aficher le forum", "Erreur", MessageBoxButtons.OK,
				MessageBoxIcon.Information);
				Utils.Logs.Log.Instance.Write(err, this, Utils.Logs.LogType.Error);
			}
		}

		private void Event_Resize_DataGridView(object sender, System.EventArgs e)
		{
			try
			{
				// Resize can fire before binding, while the grid has no columns yet.
				if (dgv_List.Columns.Count <= 0) return;
				dgv_List.Columns["PublicationDate"].Visible = true;
				dgv_List.Columns["PublicationDate"].DisplayIndex = 0;
				dgv_List.Columns["PublicationDate"].Width = 100;

				dgv_List.Columns["Title"].Visible = true;
				dgv_List.Columns["Title"].DisplayIndex = 1;
				dgv_List.Columns["Title"].Width = dgv_List.Width - 120;
			}
			catch (Exception err)
			{
				Utils.Logs.Log.Instance.Write(err, this, Utils.Logs.LogType.Error);
			}
		}

		private void Click_UrlShortCut(object sender, System.EventArgs e)
		{
			string sUrl = "";
			// A sender that is neither button leaves the URL empty.
			if (sender == this.btn_Forum) sUrl = "http://www.suite-project.example/forum/";
			else if (sender == this.btn_Bug) sUrl = "http://www.suite-project.example/bugs/index.php?do=index&project=2&status[]=";

			this.wb_Browser.ScriptErrorsSuppressed = true;
			this.wb_Browser.Navigate(sUrl);
		}

		#endregion

		#region FUNCTIONS

		private void DisplayHtml(PieceOfNews _PieceOfNews)
		{
			// Drops the time of day, so an item published at any time today turns the title
			// background red.
			DateTime dt = new DateTime(_PieceOfNews.PublicationDate.Year, _PieceOfNews.PublicationDate.Month, _PieceOfNews.PublicationDate.Day);
			if (dt == DateTime.Today) lbl_TitleData.BackColor = Color.Red;
			else lbl_TitleData.BackColor = SystemColors.Control;

			lbl_DateData.Text = _PieceOfNews.PublicationDate.ToString();
			llbl_Web.Text = _PieceOfNews.Link;
			lbl_TitleData.Text = _PieceOfNews.Title;

			vHtml = _PieceOfNews.Html;
			// The HTML is written once this blank page finishes loading, in
			// Event_DocumentCompleted.
			wb_Browser.Navigate("about:blank");
		}

		#endregion
	}
}
