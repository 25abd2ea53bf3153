/*
 * Builds a prescription for one patient from a grid of drugs, then sends it to printing or to the
 * database. Each drug picked in fr_DrugsSeeker becomes a grid row whose Tag holds its
 * DrugsManager. GetPrescriptions turns the rows into PrescriptionManager objects and is called
 * again for every preview, print or save, so edits made since the last call are included.
 * SelectedPatient must be set before any of these, since every prescription takes its patient from
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Seekers;
using PhoenixDLL.Print;
using Utils.Logs;

namespace PhoenixPrescription.GUI
{
	/// <summary>
	/// Rédige une prescription pour le patient choisi: des médicaments pris dans fr_DrugsSeeker,
	/// une remarque pour chacun. Elle s'imprime par PrescriptionPrint (aperçu, puis impression) et
	/// s'enregistre en une ligne de prescription par médicament.
	/// </summary>
	public partial class fr_Main : Form
	{
		#region Attributes

		/// <summary>
		/// Set only through SelectedPatient and null until then; it is copied into every
		/// PrescriptionManager built from the grid.
		/// </summary>
		private PatientManager vSelectedPatient;

		#endregion

		#region Constructor

		public fr_Main()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// One prescription a row of the grid, dated today, with the remark as typed.
		/// </summary>
		private List<PrescriptionManager> GetPrescriptions()
		{
			// Commits a remark still being typed in its cell; without this, the value read below
			// would be the one from before the edit.
			this.dgv_Drugs.EndEdit();
			List<PrescriptionManager> wList = new List<PrescriptionManager>();
			foreach (DataGridViewRow wRow in this.dgv_Drugs.Rows)
			{
				PrescriptionManager wPrescription = new PrescriptionManager();
				wPrescription.PatientManager = this.vSelectedPatient;
				// The cast relies on Click_AddDrug having put a DrugsManager in each row's Tag.
				wPrescription.DrugsManager = (DrugsManager)wRow.Tag;
				wPrescription.Date = DateTime.Today;
				// An untouched remark cell holds null, which becomes an empty string here.
				wPrescription.Remark = (string)wRow.Cells[this.col_Remark.Index].Value ?? "";
				wList.Add(wPrescription);
			}
			return wList;
		}

		/// <summary>
		/// The document goes to the prescription printer of the options.
		/// </summary>
		private PrescriptionPrint GetPrint()
		{
			PrescriptionPrint wPrint = new PrescriptionPrint(this.GetPrescriptions());
			wPrint.Document.PrinterSettings = Options.Instance.PrinterSettingsPrescriptions;
			return wPrint;
		}

		/// <summary>
		/// Called after each add or remove, so removing, previewing, printing and saving are
		/// disabled while the grid is empty.
		/// </summary>
		private void RefreshButtons()
		{
			bool wHasDrugs = this.dgv_Drugs.Rows.Count > 0;
			this.btn_RemoveDrug.Enabled = wHasDrugs;
			this.btn_Preview.Enabled = wHasDrugs;
			this.btn_Print.Enabled = wHasDrugs;
			this.btn_Save.Enabled = wHasDrugs;
		}

		/// <summary>
		/// A failure while building or printing the document is shown to the user and logged, and
		/// the form stays open.
		/// </summary>
		private void PrintOrPreview(bool _Preview)
		{
			try
			{
				if (_Preview)
				{
					this.GetPrint().Preview();
				}
				else
				{
					this.GetPrint().Print();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Impossible d'imprimer la prescription (" + ex.Message + ")",
					"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.Write(ex, this, LogType.Error);
			}
		}

		#endregion

		#region Events

		private void Click_AddDrug(object sender, EventArgs e)
		{
			fr_DrugsSeeker wSeeker = new fr_DrugsSeeker();
			// Nothing is added when the search is cancelled or its selection has a negative ID.
			if (wSeeker.ShowDialog() != DialogResult.OK || wSeeker.SelectedItem.ID < 0)
			{
				return;
			}
			int wIndex = this.dgv_Drugs.Rows.Add(wSeeker.SelectedItem.Name + " (" + wSeeker.SelectedItem.DrugsType.Type + ")", "");
			// GetPrescriptions casts this Tag back to DrugsManager, so every row needs one.
			this.dgv_Drugs.Rows[wIndex].Tag = wSeeker.SelectedItem;
			this.RefreshButtons();
		}

		private void Click_RemoveDrug(object sender, EventArgs e)
		{
			if (this.dgv_Drugs.CurrentRow != null)
			{
				this.dgv_Drugs.Rows.Remove(this.dgv_Drugs.CurrentRow);
			}
			this.RefreshButtons();
		}

		private void Click_Preview(object sender, EventArgs e)
		{
			this.PrintOrPreview(true);
		}

		private void Click_Print(object sender, EventArgs e)
		{
			this.PrintOrPreview(false);
		}

		private void Click_Save(object sender, EventArgs e)
		{
			try
			{
				// Each prescription is inserted on its own. If one fails, this code does not undo
				// the ones inserted before it, and the form stays open.
				foreach (PrescriptionManager wPrescription in this.GetPrescriptions())
				{
					wPrescription.Add();
				}
				// Reached only when every insert succeeded, so a caller that sees OK knows all
				// rows were saved.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Impossible d'enregistrer la prescription (" + ex.Message + ")",
					"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.Write(ex, this, LogType.Error);
			}
		}

		#endregion

		#region Properties

		public PatientManager SelectedPatient
		{
			get { return this.vSelectedPatient; }
			set
			{
				this.vSelectedPatient = value;
				// value.ToString() is called directly, so the patient given must not be null.
				this.lbl_Patient.Text = "Prescription pour " + value.ToString();
			}
		}

		#endregion
	}
}
