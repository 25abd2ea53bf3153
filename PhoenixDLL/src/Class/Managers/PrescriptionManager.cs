/*
 * Reads and writes one prescription row, which links a patient and a drug, through stored
 * procedures on an OleDb connection. Add and Update send the patient's IDPatient and the drug's
 * ID, taken from the objects held here, so both objects must be set to stored records first.
 * Create queries by the current ID, then builds the patient, the drug and the drug's type through
 * their own Create calls, so one load can run four queries. Every database operation logs and then
 * rethrows its failure.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Design;
using Utils.DataBase;
using Utils.Logs;
using Components.TypeEditors.GUI;
using PhoenixDLL.Editors;
using PhoenixDLL.Class.Interface;

namespace PhoenixDLL.Class.Managers
{
    /// <summary>
    /// Manager for one row of the Prescription table: a drug prescribed to a patient on a date,
    /// with a remark. A new instance has ID -1 and Empty true until Create loads it.
    /// </summary>
    public class PrescriptionManager : IManager<PrescriptionManager>
    {
        #region Attributs

        /// <summary>
        /// Stays -1 until Add stores the insert's key or Create loads a row.
        /// </summary>
        private int vID = -1;
        /// <summary>
        /// Defaults to midnight of the day the instance is made; Create replaces it with the stored
        /// date.
        /// </summary>
        private DateTime vDate = DateTime.Today;
        /// <summary>
        /// These placeholders keep both properties non-null on a new instance; their IDs are what
        /// AddFieldParameters sends, so they must be replaced before Add.
        /// </summary>
        private PatientManager vPatientManager = new PatientManager();
        private DrugsManager vDrugsManager = new DrugsManager();
        private string vRemark = "";
        private bool vEmpty = true;

        private OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);

        #endregion

        #region Constructeurs

        public PrescriptionManager()
        {
        }

        #endregion

        #region Ajout, Mise à jour et Suppression

        /// <summary>
        /// Inserts the prescription for the patient and drug it holds and keeps the new key in ID.
        /// </summary>
        public void Add()
        {
            try
            {
                SqlManager.PrepareProcedure("INSERT_Prescription");
                AddFieldParameters();

                object obj = new object();
                SqlManager.ExecuteNonQueryProcedure(ref obj);
                // The key returned through obj becomes this prescription's ID.
                ID = (int)obj;
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        public void Update()
        {
            try
            {
                SqlManager.PrepareProcedure("UPDATE_Prescription");
                AddFieldParameters();
                // Added after the four fields, because UPDATE_Prescription takes the key in the
                // last position.
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = vID;
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        public void Delete()
        {
            try
            {
                SqlManager.PrepareProcedure("DELETE_Prescription");
                // Only the key is bound; the patient, drug, remark and date are not sent.
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = vID;
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// OleDb binds by position: INSERT_Prescription and UPDATE_Prescription take these in this
        /// order.
        /// </summary>
        private void AddFieldParameters()
        {
            SqlManager.Parameters.Add("[_IDPatient]", OleDbType.Integer).Value = vPatientManager.IDPatient;
            SqlManager.Parameters.Add("[_IDMedicament]", OleDbType.Integer).Value = vDrugsManager.ID;
            SqlManager.Parameters.Add("[_Rmq]", OleDbType.VarChar).Value = vRemark;
            // The date is sent as OleDbType.Date, so its time part goes with it; default instances
            // carry midnight from DateTime.Today.
            SqlManager.Parameters.Add("[_Date]", OleDbType.Date).Value = vDate;
        }

        #endregion

        #region Create

        /// <summary>
        /// Loads the row for the current ID into a new instance, with its patient, its drug and
        /// the drug's type. When no row matches, the result has Empty true and ID -1.
        /// </summary>
        public PrescriptionManager Create()
        {
            try
            {
                SqlManager.PrepareProcedure("SELECT_PrescriptionOnID");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = vID;
                DataSet set = new DataSet();
                int count = SqlManager.ExecuteSqlProcedure(ref set);

                if (count > 0)
                {
                    DataRow row = set.Tables[0].Rows[0];
                    PrescriptionManager manager = new PrescriptionManager();
                    manager.vEmpty = false;
                    manager.ID = (int)row["id_Prescription"];
                    // Date_P is cast directly, so the row must hold a date; only Rmq is checked
                    // for NULL.
                    manager.Date = (DateTime)row["Date_P"];
                    manager.Remark = row["Rmq"].Equals(DBNull.Value) ? "" : (string)row["Rmq"];
                    // Each related record is loaded by its own Create, and each Create runs its
                    // own query on its own connection object.
                    manager.PatientManager = PatientManager.Create((int)row["id_Patient"]);
                    manager.DrugsManager = DrugsManager.Create((int)row["id_Medicament"]);
                    // The drug's type, read again from the drug's row.
                    if (!row["id_Type"].Equals(DBNull.Value))
                        manager.DrugsManager.DrugsType = DrugsTypeManager.Create((int)row["id_Type"]);
                    // When id_Type is NULL, the drug keeps whatever type DrugsManager.Create gave
                    // it.
                    return manager;
                }

                // When no row matches, the result is a new instance: ID -1, today's date, an empty
                // remark and Empty true.
                return new PrescriptionManager();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Example: Create(15) returns prescription 15 with its patient and drug loaded, or an
        /// Empty instance with ID -1 when no row has that key.
        /// </summary>
        public static PrescriptionManager Create(int _ID)
        {
            PrescriptionManager manager = new PrescriptionManager();
            manager.ID = _ID;
            return manager.Create();
        }

        #endregion

        #region Propriétés

        [Browsable(false)]
        public int ID
        {
            get { return vID; }
            set { vID = value; }
        }

        [Category("Prescription"), DisplayName("1- Date"), Description("Donne la date de la prescription")]
        public DateTime Date
        {
            get { return vDate; }
            set { vDate = value; }
        }

        [Category("Prescription"), DisplayName("2- Patient"), Description("Le patient de la prescription"), ReadOnly(true)]
        public PatientManager PatientManager
        {
            get { return vPatientManager; }
            set { vPatientManager = value; }
        }

        [Category("Prescription"), DisplayName("3- Médicament"), Description("Donne le médicament prescrit"), Editor(typeof(UIDrugsEditor), typeof(UITypeEditor))]
        public DrugsManager DrugsManager
        {
            get { return vDrugsManager; }
            set { vDrugsManager = value; }
        }

        [Category("Prescription"), DisplayName("4- Remarque"), Description("Donne une remarque sur la prescription"), Editor(typeof(UILongTextEditor), typeof(UITypeEditor))]
        public string Remark
        {
            get { return vRemark; }
            set { vRemark = value; }
        }

        [Browsable(false)]
        public bool Empty
        {
            get { return vEmpty; }
        }

        #endregion

        public override string ToString()
        {
            // Gives the date in the current culture's short format, then the drug's own text.
            return vDate.ToShortDateString() + " " + vDrugsManager.ToString();
        }
    }
}
