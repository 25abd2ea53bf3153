/*
 * The caller picks the patient with ActivatePatient and the list kind with FrameUse before showing
 * the form. On Load, FillMeetings sets the title and the check column header, runs one of two
 * stored procedures for that patient, and adds one unchecked row per meeting. On validation, each
 * checked row's meeting is loaded by its ID, marked as came or paid according to FrameUse, and
 * saved. Failures in either step are shown and logged, and the form stays open.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using Utils.DataBase;
using Utils.Logs;

namespace PhoenixMoney.GUI
{
	/// <summary>
	/// Les rendez-vous passés du patient qui n'ont pas été prestés (UNCAME) ou pas été payés
	/// (UNPAYED). Les rendez-vous cochés reçoivent le drapeau correspondant lors de la validation.
	/// </summary>
	public partial class fr_HistoryNonCameMeeting : Form
	{
		#region Attributes

		/// <summary>
		/// Stays -1 until ActivatePatient is called, and the query then runs with -1.
		/// </summary>
		private int vIDPatient = -1;
		/// <summary>
		/// Defaults to the missed list when FrameUse is never set.
		/// </summary>
		private FrameUse vFrameUse = FrameUse.UNCAME;

		#endregion

		#region Constructor

		public fr_HistoryNonCameMeeting()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Choisit le patient dont les rendez-vous sont listés à l'ouverture.
		/// </summary>
		public void ActivatePatient(int _IDPatient)
		{
			this.vIDPatient = _IDPatient;
		}

		/// <summary>
		/// The missed list follows the card's count (TimeCardManager.MissedMeetings: not attended,
		/// before yesterday); the unpaid list holds the attended meetings before today.
		/// </summary>
		private void FillMeetings()
		{
			// The title and header are chosen here, at Load time, so FrameUse must be set before
			// the form is shown.
			if (this.vFrameUse == FrameUse.UNCAME)
			{
				this.Text = "Rendez-vous non prestés";
				this.col_Flag.HeaderText = "Venu";
			}
			else
			{
				this.Text = "Rendez-vous non payés";
				this.col_Flag.HeaderText = "Payé";
			}
			// Clearing first keeps rows from being listed twice if the list is filled again.
			this.dgv_Meetings.Rows.Clear();

			OleDbSql wSqlManager = new OleDbSql(Options.Instance.Path);
			wSqlManager.PrepareProcedure(this.vFrameUse == FrameUse.UNCAME ? "SELECT_RendezVousUncameOnPatient" : "SELECT_RendezVousUnpayedOnPatient");
			wSqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = this.vIDPatient;
			DataSet wDataSet = new DataSet();
			wSqlManager.ExecuteSqlProcedure(ref wDataSet);

			// Only the first result table is read.
			foreach (DataRow wRow in wDataSet.Tables[0].Rows)
			{
				// Only the date of Debut is written, so Fin shows as a time on that same day.
				string wText = "Le " + ((DateTime)wRow["Debut"]).ToShortDateString() + " de " + ((DateTime)wRow["Debut"]).ToShortTimeString() + " à " + ((DateTime)wRow["Fin"]).ToShortTimeString();
				// The DBNull test must come first, because casting DBNull to string would throw.
				if (!wRow["Titre"].Equals(DBNull.Value) && (string)wRow["Titre"] != "")
				{
					wText += " : " + (string)wRow["Titre"];
				}
				// The hidden col_ID keeps the meeting ID that Click_OK reloads.
				this.dgv_Meetings.Rows.Add((int)wRow["ID_Rdv"], wText, false);
			}
		}

		#endregion

		#region Events

		private void Event_Load(object sender, EventArgs e)
		{
			try
			{
				this.FillMeetings();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Impossible de lire les rendez-vous (" + ex.Message + ")",
					"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.Write(ex, this, LogType.Error);
			}
		}

		private void Click_OK(object sender, EventArgs e)
		{
			// Commits a checkbox still in edit, so its last click is seen in Value.
			this.dgv_Meetings.EndEdit();
			try
			{
				foreach (DataGridViewRow wRow in this.dgv_Meetings.Rows)
				{
					// The cast holds because every row was added with false.
					if (!(bool)wRow.Cells[this.col_Flag.Index].Value)
					{
						continue;
					}
					MeetingManager wMeeting = MeetingManager.Create((int)wRow.Cells[this.col_ID.Index].Value);
					if (this.vFrameUse == FrameUse.UNCAME)
					{
						wMeeting.Came = true;
					}
					else
					{
						wMeeting.Payed = true;
					}
					wMeeting.Update();
				}
				// If an update throws partway, meetings saved before it stay saved.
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

		#endregion

		#region Properties

		public FrameUse FrameUse
		{
			get { return this.vFrameUse; }
			set { this.vFrameUse = value; }
		}

		#endregion
	}
}
