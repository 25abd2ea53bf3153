using System;
using System.Data;
using System.ComponentModel;

namespace PhoenixDLL.Class.Managers
{
    /// <summary>
    /// Gestion des rendez-vous. On sait qu'il a visiblement un patient référencé
    /// Optimisation de la création d'un gestionnaire de rendez-vous
    /// </summary>
    /// <seealso cref="PatientManager"/>
    public class PartialMeetingManager : MeetingManager
    {
        /// <summary>
        /// Création des données du gestionnaire
        /// </summary>
        /// <returns>Retourne un gestionnaire de rendez-vous rempli</returns>
        public new PartialMeetingManager Create()
        {
            // Needs IDMeeting set beforehand; the static Create sets it.
            string SqlQuery = "SELECT * FROM RendezVous WHERE id_rdv = " + IDMeeting;

            DataSet ds = new DataSet();
            int NbResult = SqlManager.ExecuteSql(SqlQuery, ref ds);
            // Throws when no row matches; the base class is not asked.
            if (NbResult < 1)
                throw (new Exception("Aucun rendez-vous n'existe pour cet identifiant!"));

            PartialMeetingManager mm = new PartialMeetingManager();

            mm.IDMeeting = ((int)ds.Tables[0].Rows[0]["id_Rdv"]);
            // Loads the full patient through a second query.
            mm.Patient = PatientManager.Create((int)ds.Tables[0].Rows[0]["id_Patient"]);
            mm.Came = (bool)ds.Tables[0].Rows[0]["came_to_rdv"];
            mm.Payed = (bool)ds.Tables[0].Rows[0]["a_paye"];
            mm.Start = (DateTime)ds.Tables[0].Rows[0]["Debut"];
            mm.End = (DateTime)ds.Tables[0].Rows[0]["Fin"];
            mm.Title = ds.Tables[0].Rows[0]["Titre"].Equals(DBNull.Value) ? "" : (string)ds.Tables[0].Rows[0]["Titre"];
            mm.Message = ds.Tables[0].Rows[0]["Message"].Equals(DBNull.Value) ? "" : (string)ds.Tables[0].Rows[0]["Message"];

            return mm;
        }

        /// <summary>
        /// Création des données du gestionnaire
        /// </summary>
        /// <param name="_ID">Identifiant du RDV dans la base de données</param>
        /// <returns>Retourne un gestionnaire de rendez-vous rempli</returns>
        static public PartialMeetingManager Create(int _ID)
        {
            PartialMeetingManager mm = new PartialMeetingManager();
            mm.IDMeeting = _ID;

            return mm.Create();
        }

        #region Propriétés

        /// <summary>
        /// Le patient
        /// </summary>
        [ReadOnly(true),
        Category("1- Patient"),
        Description("Selectionne le patient du rendez-vous"),
        DisplayName("Patient")]
        public PatientManager vPatient
        {
            // Private setter; the grid shows it read-only, and it is written only through Patient.
            private set { base.Patient = value; }
            get { return base.Patient; }
        }

        /// <summary>
        /// Hidden from the grid so the patient shows once, as vPatient.
        /// </summary>
        [Browsable(false)]
        public new PatientManager Patient
        {
            set { vPatient = value; }
            get { return vPatient; }
        }

        /// <summary>
        /// Début du rendez-vous
        /// </summary>
        [ReadOnly(true),
        Category("2- Dates"),
        Description("Indique la date de début du rendez-vous"),
        DisplayName("Début du rendez-vous")]
        public new DateTime Start
        {
            set { base.Start = value; }
            get { return base.Start; }
        }

        /// <summary>
        /// Fin du rendez-vous
        /// </summary>
        [ReadOnly(true),
        Category("2- Dates"),
        Description("Indique la date de fin du rendez-vous"),
        DisplayName("Fin du rendez-vous")]
        public new DateTime End
        {
            set { base.End = value; }
            get { return base.End; }
        }

        /// <summary>
        /// Titre du rendez-vous
        /// </summary>
        [ReadOnly(true),
        Category("3- Texte"),
        Description("Indique le titre du rendez-vous"),
        DisplayName("Titre du rendez-vous")]
        public new string Title
        {
            set { base.Title = value; }
            get { return base.Title; }
        }

        /// <summary>
        /// Message du rendez-vous
        /// </summary>
        [ReadOnly(true),
        Category("3- Texte"),
        Description("Indique le message du rendez-vous"),
        DisplayName("Message du rendez-vous")]
        public new string Message
        {
            set { base.Message = value; }
            get { return base.Message; }
        }

        #endregion
    }
}
