/*
 * Loads one patient's upcoming appointments into MeetingManager objects. The constructor checks
 * the patient's ID and runs the query once, so Meetings and HasRendezVous describe the database as
 * it was at construction and are never refreshed. Each row also loads its own patient by ID.
 */
using System;
using System.Data;
using Utils.DataBase;
using PhoenixDLL.Class.Managers;
using System.Windows.Forms;

namespace PhoenixDLL.Class
{
    internal class TimeCardManager
    {
        private PatientManager vPatientManager;
        private OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
        private MeetingManager[] vMeetingList;
        private bool vHasRendezVous;

        public TimeCardManager(PatientManager _PatientManager)
        {
            // A negative ID throws before any query runs.
            if (_PatientManager.IDPatient < 0)
                throw new ArgumentException("The ID cannot be negative!");

            vPatientManager = _PatientManager;
            CalculateMeetings();
        }

        private void CalculateMeetings()
        {
            // Now() is evaluated by the database, so only appointments starting at or after that
            // moment are kept. The patient ID is appended as a number.
            SqlManager.SqlQuery = "SELECT * FROM RendezVous WHERE ID_Patient = " + vPatientManager.IDPatient + " AND Debut >= Now();";
            DataSet set = new DataSet();
            int count = SqlManager.ExecuteSql(ref set);

            if (count > 0)
                vHasRendezVous = true;
            else
                vHasRendezVous = false;


            // The array is sized from the returned rows, so a patient with no upcoming appointment
            // gets an empty array, not null.
            vMeetingList = new MeetingManager[set.Tables[0].Rows.Count];

            for (int i = 0; i < set.Tables[0].Rows.Count; i++)
            {
                vMeetingList[i] = new MeetingManager();
                vMeetingList[i].Came = (bool)set.Tables[0].Rows[i]["came_to_rdv"];
                vMeetingList[i].End = (DateTime)set.Tables[0].Rows[i]["Fin"];
                vMeetingList[i].IDMeeting = (int)set.Tables[0].Rows[i]["id_Rdv"];
                // Null Message and Titre values become "". The other columns are cast directly.
                vMeetingList[i].Message = set.Tables[0].Rows[i]["Message"].Equals(DBNull.Value) ? "" : (string)set.Tables[0].Rows[i]["Message"];
                // Each meeting gets its own PatientManager from PatientManager.Create instead of
                // sharing vPatientManager.
                vMeetingList[i].Patient = PatientManager.Create((int)set.Tables[0].Rows[i]["id_patient"]);
                vMeetingList[i].Payed = (bool)set.Tables[0].Rows[i]["a_paye"];
                vMeetingList[i].Start = (DateTime)set.Tables[0].Rows[i]["Debut"];
                vMeetingList[i].Title = set.Tables[0].Rows[i]["Titre"].Equals(DBNull.Value) ? "" : (string)set.Tables[0].Rows[i]["Titre"];
            }


        }

        public PatientManager PatientManager
        {
            get { return vPatientManager; }
        }

        public MeetingManager[] Meetings
        {
            get { return vMeetingList; }
        }

        public bool HasRendezVous
        {
            get { return vHasRendezVous; }
        }

    }
}
