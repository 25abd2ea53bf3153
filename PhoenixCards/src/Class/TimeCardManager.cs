/*
 * Finds the given patient's appointments that start today and are neither attended nor paid, and
 * wraps each row in a MeetingManager. The constructor checks the patient and runs that query at
 * once, so Meetings and HasRendezVous show the state at construction time. MissedMeetings runs a
 * fresh count each time it is read. Both queries share one OleDbSql instance: each sets SqlQuery
 * and then executes it straight away.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using Utils.DataBase;
using Utils.Logs;

namespace PhoenixCards.Class
{
    public class TimeCardManager
    {

        #region Private Members

        
        private PatientManager vPatientManager;
        /// <summary>
        /// Built from Options.Instance.Path when the object is created, and shared by the meeting
        /// query and the missed-meeting count.
        /// </summary>
        private OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
        /// <summary>
        /// Filled only by CalculateMeetings and never cleared; the Meetings property hands out this
        /// same list.
        /// </summary>
        private ArrayList vMeetings = new ArrayList();
        private bool vHasRendezVous;

        #endregion

        #region Constructors

        public TimeCardManager(PatientManager _PatientManager)
        {
            // A null patient or a negative ID throws; an ID of 0 is accepted.
            if (_PatientManager == null || _PatientManager.IDPatient < 0)
                throw new ArgumentException("The ID cannot be negative!");
            vPatientManager = _PatientManager;
            CalculateMeetings();
        }

        #endregion

        #region Private Methods

        private void CalculateMeetings()
        {

            // Debut from Date() up to Date()+1 keeps only the appointments that start on the
            // current day.
            SqlManager.SqlQuery = "SELECT * FROM RendezVous WHERE " +
                "ID_Patient = " + vPatientManager.IDPatient +
                " AND Debut >= Date() AND Debut < Date() +1 AND came_to_rdv = FALSE AND a_Paye = FALSE;";
            
            DataSet lDataSet = new DataSet();
            int lResult = SqlManager.ExecuteSql(ref lDataSet);
            // Rows are read and vHasRendezVous set to true only when ExecuteSql returns a positive
            // value; otherwise the list stays empty.
            if (lResult > 0)
            {
                vHasRendezVous = true;
                for (int i = 0; i < lDataSet.Tables[0].Rows.Count; i++)
                {
                    MeetingManager lMeetingManager = new MeetingManager();
                    // A null Message or Titre becomes ""; the other read columns must never be null.
                    lMeetingManager.Came = (bool)lDataSet.Tables[0].Rows[i]["Came_To_Rdv"];
                    lMeetingManager.End = (DateTime)lDataSet.Tables[0].Rows[i]["Fin"];
                    lMeetingManager.IDMeeting = (int)lDataSet.Tables[0].Rows[i]["ID_Rdv"];
                    lMeetingManager.Message = lDataSet.Tables[0].Rows[i]["Message"].Equals(DBNull.Value) ? "" : (string)lDataSet.Tables[0].Rows[i]["Message"];
                    // Every meeting shares the manager's current patient object.
                    lMeetingManager.Patient = PatientManager;
                    lMeetingManager.Payed = (bool)lDataSet.Tables[0].Rows[i]["a_paye"];
                    lMeetingManager.Start = (DateTime)lDataSet.Tables[0].Rows[i]["Debut"];
                    lMeetingManager.Title = lDataSet.Tables[0].Rows[i]["Titre"].Equals(DBNull.Value) ? "" : (string)lDataSet.Tables[0].Rows[i]["Titre"];
                    vMeetings.Add(lMeetingManager);
                }
            }
            else
                vHasRendezVous = false;
        }

        #endregion

        #region Public Properties

        public PhoenixDLL.Class.Managers.PatientManager PatientManager
        {
            get { return vPatientManager; }
            // Setting a new patient does not rerun CalculateMeetings, so Meetings still holds the
            // first patient's rows while MissedMeetings queries the new one.
            set { vPatientManager = value; }
        }

        public ArrayList Meetings
        {
            get { return vMeetings; }
        }

        public bool HasRendezVous
        {
            get { return vHasRendezVous; }
        }

        public Int32 MissedMeetings
        {
            get
            {
                try
                {
                    // Debut < DATE()-1 counts only appointments that started before yesterday
                    // began, so unattended ones from yesterday and today are left out.
                    SqlManager.SqlQuery = 
                        "SELECT COUNT(*) FROM RendezVous WHERE id_patient = " 
                        + vPatientManager.IDPatient 
                        + " AND came_to_rdv = FALSE AND Debut < DATE()-1 ;";
                    // Any failure is logged and reported as -1, so callers must treat a negative
                    // count as an error.
                    return (int)SqlManager.ExecuteScalar();
                }
                catch (Exception ex) { Log.Instance.Write(ex, this, LogType.Error); return -1; }
            }
        }

        #endregion
    }

}
