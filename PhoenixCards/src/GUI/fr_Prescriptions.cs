/*
 * Lists one patient's prescriptions in a read-only grid and lets the user modify or delete the
 * selected one through fr_PrescriptionManager. PatientManager has to be set before the form loads,
 * because Event_Load uses it for the title, and FillWithPrescription passes its IDPatient to
 * SELECT_PrescriptionOnPatient. The grid is reloaded from the database after each dialog.
 * Selection changes enable both buttons only while exactly one row is selected.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;
using Utils.DataBase;

namespace PhoenixCards.GUI
{
	/// <summary>
	/// Les prescriptions du patient, comme les montre l'onglet des prescriptions de la fiche, avec
	/// la même modification et la même suppression par fr_PrescriptionManager.
	/// </summary>
	public partial class fr_Prescriptions : Form
	{
		#region Attributes

		private PatientManager vPatientManager;

		#endregion

		#region Constructor

		public fr_Prescriptions()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// The columns of SELECT_PrescriptionOnPatient are hidden but Nom, p.Rmq and Date_P, sorted
		/// by date.
		/// </summary>
		private void FillWithPrescription()
		{
			try
			{
				// A failed query or a missing expected column is reported as a warning, and the
				// grid keeps whatever had been set before the failure.
				OleDbSql wSqlManager = new OleDbSql(Options.Instance.Path);
				wSqlManager.PrepareProcedure("SELECT_PrescriptionOnPatient");
				wSqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = this.vPatientManager.IDPatient;
				DataSet wDataSet = new DataSet();
				wSqlManager.ExecuteSqlProcedure(ref wDataSet);
				this.dgv_Prescription.DataSource = wDataSet.Tables[0];

				// Every column is hidden first, so only the three named below appear whatever else
				// the procedure returns. Their DisplayIndex values of 0, 1 and 2 fix the order:
				// medicine, remarks, date.
				for (int i = 0; i < this.dgv_Prescription.Columns.Count; i++)
				{
					this.dgv_Prescription.Columns[i].Visible = false;
				}
				this.dgv_Prescription.Columns["Nom"].Visible = true;
				this.dgv_Prescription.Columns["Nom"].HeaderText = "Médicament";
				this.dgv_Prescription.Columns["Nom"].DisplayIndex = 0;
				this.dgv_Prescription.Columns["p.Rmq"].Visible = true;
				this.dgv_Prescription.Columns["p.Rmq"].HeaderText = "Remarques";
				this.dgv_Prescription.Columns["p.Rmq"].DisplayIndex = 1;
				this.dgv_Prescription.Columns["Date_P"].Visible = true;
				this.dgv_Prescription.Columns["Date_P"].HeaderText = "Date de prescription";
				this.dgv_Prescription.Columns["Date_P"].DisplayIndex = 2;
				this.dgv_Prescription.Sort(this.dgv_Prescription.Columns["Date_P"], ListSortDirection.Ascending);
			}
			catch (Exception excpt)
			{
				MessageBox.Show(excpt.Message, "Exclamation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Opens fr_PrescriptionManager on the selected prescription, then reloads the grid
		/// whatever the dialog's outcome.
		/// </summary>
		private void ManagePrescription(Use _Use)
		{
			if (this.dgv_Prescription.SelectedRows.Count != 1)
			{
				return;
			}
			// The hidden id_Prescription column still carries the row's key, and its value is read
			// as an int.
			int wIDPrescription = (int)this.dgv_Prescription.SelectedRows[0].Cells["id_Prescription"].Value;
			fr_PrescriptionManager wFrame = new fr_PrescriptionManager();
			wFrame.Use = _Use;
			wFrame.Manager = PrescriptionManager.Create(wIDPrescription);
			// Only the dialog's height is forced to 250; its designed width is kept.
			wFrame.Size = new Size(wFrame.Size.Width, 250);
			wFrame.ShowDialog();
			this.FillWithPrescription();
		}

		#endregion

		#region Events

		private void Event_Load(object sender, EventArgs e)
		{
			this.Text = "Prescriptions de " + this.vPatientManager.ToString();
			this.FillWithPrescription();
		}

		private void Click_Modify(object sender, EventArgs e)
		{
			this.ManagePrescription(Use.MODIFICATION);
		}

		private void Click_Delete(object sender, EventArgs e)
		{
			this.ManagePrescription(Use.DELETE);
		}

		private void Event_SelectionChanged(object sender, EventArgs e)
		{
			bool wOne = this.dgv_Prescription.SelectedRows.Count == 1;
			this.btn_Modify.Enabled = wOne;
			this.btn_Delete.Enabled = wOne;
		}

		#endregion

		#region Properties

		public PatientManager PatientManager
		{
			get { return this.vPatientManager; }
			set { this.vPatientManager = value; }
		}

		#endregion
	}
}
