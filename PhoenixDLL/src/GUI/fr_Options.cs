/*
 * Edits the shared Options.Instance in place through the property grid. The constructor snapshots
 * the current values before binding the grid. OK saves by calling Dispose on the instance and sets
 * DialogResult to OK only if that call returns. The close handler checks that result to decide
 * whether to restore the snapshot.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Utils.Logs;

using PhoenixDLL.Class;

namespace PhoenixDLL.GUI
{
	/// <summary>
	/// Fenêtre des options: les options partagées (Options.Instance) sont modifiées directement dans
	/// la grille; OK les enregistre, toute autre fermeture remet les valeurs d'avant l'ouverture.
	/// </summary>
	public class fr_Options : Form
	{
		#region Designer
		private IContainer components = null;
		private PropertyGrid pg_Options;
		private Panel pnl_Buttons;
		private Button btn_OK;
		private Button btn_Cancel;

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
			this.pg_Options = new PropertyGrid();
			this.pnl_Buttons = new Panel();
			this.btn_OK = new Button();
			this.btn_Cancel = new Button();
			this.pnl_Buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pg_Options
			// 
			this.pg_Options.Dock = DockStyle.Fill;
			this.pg_Options.Location = new Point(0, 0);
			this.pg_Options.Name = "pg_Options";
			this.pg_Options.Size = new Size(434, 527);
			this.pg_Options.TabIndex = 0;
			// 
			// pnl_Buttons
			// 
			this.pnl_Buttons.Controls.Add(this.btn_OK);
			this.pnl_Buttons.Controls.Add(this.btn_Cancel);
			this.pnl_Buttons.Dock = DockStyle.Bottom;
			this.pnl_Buttons.Location = new Point(0, 527);
			this.pnl_Buttons.Name = "pnl_Buttons";
			this.pnl_Buttons.Size = new Size(434, 35);
			this.pnl_Buttons.TabIndex = 1;
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btn_OK.Location = new Point(266, 6);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new Size(75, 23);
			this.btn_OK.TabIndex = 0;
			this.btn_OK.Text = "OK";
			this.btn_OK.UseVisualStyleBackColor = true;
			this.btn_OK.Click += new EventHandler(this.Click_OK);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btn_Cancel.DialogResult = DialogResult.Cancel;
			this.btn_Cancel.Location = new Point(347, 6);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new Size(75, 23);
			this.btn_Cancel.TabIndex = 1;
			this.btn_Cancel.Text = "Annuler";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			// 
			// fr_Options
			// 
			this.AcceptButton = this.btn_OK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new Size(434, 562);
			this.Controls.Add(this.pg_Options);
			this.Controls.Add(this.pnl_Buttons);
			this.MinimizeBox = false;
			this.Name = "fr_Options";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Options";
			this.pnl_Buttons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Attributes
		/// <summary>
		/// Valeurs des options à l'ouverture de la fenêtre.
		/// </summary>
		private SavedOptions vSavedOptions;
		#endregion

		#region Constructor
		public fr_Options()
		{
			InitializeComponent();

			// Taken before the grid is bound, so Undo returns the values from before any edit.
			vSavedOptions = new SavedOptions();
			pg_Options.SelectedObject = Options.Instance;
		}
		#endregion

		#region Event
		/// <summary>
		/// Enregistre les options dans leur fichier.
		/// </summary>
		private void Click_OK(object sender, EventArgs e)
		{
			try
			{
				Options.Instance.Dispose();
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// On failure DialogResult stays unset and the form remains open, so closing it
				// later restores the snapshot.
				MessageBox.Show("Impossible d'enregistrer les options.\r\n" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.Write(ex, this, LogType.Error);
			}
		}

		/// <summary>
		/// Sans OK, les options reprennent leurs valeurs d'avant l'ouverture.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Cancel, Escape and the close box all reach this point with a result other than OK.
			if (DialogResult != DialogResult.OK)
			{
				vSavedOptions.Undo();
			}
			base.OnFormClosed(e);
		}
		#endregion
	}
}
