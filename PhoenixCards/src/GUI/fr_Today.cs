using System;
using System.Windows.Forms;

using PhoenixCards.Class;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.Print;
using Utils.Logs;

namespace PhoenixCards.GUI
{
	/// <summary>
	/// Les rendez-vous d'aujourd'hui du patient, ceux que le TimeCardManager a trouvés (ni prestés
	/// ni payés). Chaque rendez-vous est marqué venu et payé par MeetingManager.Update lors de la
	/// validation; l'ensemble de rendez-vous sert à imprimer les rendez-vous du patient.
	/// </summary>
	public partial class fr_Today : Form
	{
		#region Attributes

		private TimeCardManager vTimeCardManager;
		private MeetingSet vMeetingSet;

		#endregion

		#region Constructor

		public fr_Today()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// One row a meeting; both flags are checked by default, since the patient is at the card.
		/// </summary>
		private void FillMeetings()
		{
			this.dgv_Meetings.Rows.Clear();
			this.lbl_Patient.Text = "Rendez-vous d'aujourd'hui de " + this.vTimeCardManager.PatientManager.ToString();
			foreach (MeetingManager wMeeting in this.vTimeCardManager.Meetings)
			{
				string wText = wMeeting.ToString();
				if (!string.IsNullOrEmpty(wMeeting.Title))
				{
					wText += " : " + wMeeting.Title;
				}
				int wIndex = this.dgv_Meetings.Rows.Add(wText, true, true);
				this.dgv_Meetings.Rows[wIndex].Tag = wMeeting;
			}
		}

		#endregion

		#region Events

		private void Click_OK(object sender, EventArgs e)
		{
			this.dgv_Meetings.EndEdit();
			try
			{
				foreach (DataGridViewRow wRow in this.dgv_Meetings.Rows)
				{
					MeetingManager wMeeting = (MeetingManager)wRow.Tag;
					wMeeting.Came = (bool)wRow.Cells[this.col_Came.Index].Value;
					wMeeting.Payed = (bool)wRow.Cells[this.col_Payed.Index].Value;
					wMeeting.Update();
				}
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Impossible d'enregistrer les rendez-vous (" + ex.Message + ")",
					"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.Write(ex, this, LogType.Error);
			}
		}

		/// <summary>
		/// The set handed over by the card (a new one when it has none) is filled with the
		/// patient's meetings and printed on the meeting printer of the options.
		/// </summary>
		private void Click_Print(object sender, EventArgs e)
		{
			try
			{
				if (this.vMeetingSet == null)
				{
					this.vMeetingSet = new MeetingSet();
				}
				this.vMeetingSet.Fill(this.vTimeCardManager.PatientManager.IDPatient);

				MeetingPrint wPrint = new MeetingPrint();
				wPrint.MeetingSet = this.vMeetingSet;
				wPrint.PatientManager = this.vTimeCardManager.PatientManager;
				wPrint.Document.PrinterSettings = Options.Instance.PrinterSettingsMeetings;
				wPrint.Print();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Impossible d'imprimer les rendez-vous (" + ex.Message + ")",
					"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.Write(ex, this, LogType.Error);
			}
		}

		#endregion

		#region Properties

		public TimeCardManager TimeCardManager
		{
			get { return this.vTimeCardManager; }
			set
			{
				this.vTimeCardManager = value;
				this.FillMeetings();
			}
		}

		public MeetingSet MeetingSet
		{
			get { return this.vMeetingSet; }
			set { this.vMeetingSet = value; }
		}

		#endregion
	}
}
