/*
 * Represents one patient record for a WinForms property grid and moves it to and from an OLE DB
 * database, mostly through stored procedures and partly through literal SQL statements. Each
 * instance owns an OleDbSql helper built from the path held by Options. Each stored-procedure call
 * follows the same sequence: PrepareProcedure names the procedure, parameters are added in order,
 * then the call runs. Create reads a row by IDPatient into a fresh instance, and Add inserts a row
 * and stores the returned key in IDPatient. Update, Delete and the writing debt methods act on the
 * row whose key is already in IDPatient. Linked doctor, reputation and mutuelle records are held
 * as manager objects and are written back only as their IDs.
 */
using System;
using System.Data;
using System.Data.OleDb;
using PhoenixDLL.Class.Interface;
using PhoenixDLL.Editors;
using System.Windows.Forms;
using Utils.DataBase;
using Utils.Logs;
using System.ComponentModel;
using System.Drawing.Design;
using Utils.Misc;
namespace PhoenixDLL.Class.Managers {
    /// <summary>
    /// The attributes on each property drive how a PropertyGrid shows it. Category groups the
    /// properties, and the numeric prefix in DisplayName orders them within a group.
    /// Browsable(false) hides the key and bookkeeping values, and Editor plugs in custom editors
    /// for the linked records.
    /// </summary>
    public class PatientManager : IManager<PatientManager> {
        public PatientManager() {}

        /// <summary>
        /// Copies the given patient into the new instance through the Manager setter, so the same
        /// validations and the same set of copied values apply as for that setter.
        /// </summary>
        public PatientManager(PatientManager _value) {
            Manager = _value;
        }
        #region field

        private int vIDPatient;
        /// <summary>
        /// Held as a float. The debt methods below add or assign int sums, and Create stores only
        /// the integer part of the stored value.
        /// </summary>
        private float vDette;
        private string vFamilyName = "";
        private string vName = "";
        private string vPlaceOfBirth = "";
        private DateTime vDateOfBirth = new DateTime(1899, 12, 30);
        private Sex vSex = Sex.Femme;
        private string vProfession = "";
        private string vPrivatePhone = "";
        private string vAddress = "";
        private string vCity = "";
        private string vZipCode = "";
        private string vProPhone = "";
        private string vMail = "";
        /// <summary>
        /// These four start as empty managers so their IDs can be read by Add and Update. Create
        /// can replace them with null when the linked column in the row is null.
        /// </summary>
        private DoctorManager vMedicManager = new DoctorManager();
        private DoctorManager vHomeoManager = new DoctorManager();
        private ReputationManager vReputation = new ReputationManager();
        private MutuelleManager vMutuelle = new MutuelleManager();
        private string vMotif1 = "";
        private string vMotif2 = "";
        private int vHonoraire;
        /// <summary>
        /// Both dates start at today's date for a new patient. Add sends today as the last update
        /// whatever vLastUpdate holds.
        /// </summary>
        private DateTime vInscription = DateTime.Today;
        private DateTime vLastUpdate = DateTime.Today;

        #endregion

        #region properties

        [Browsable(false)]
        public int IDPatient {
            get { return vIDPatient; }
            set { vIDPatient = value; }
        }
        [Description("Initialise la dette du paitent"), DisplayName("6.1- Dette"), Category("6- Données Sensibles")]
        public float Debt {
            get { return vDette; }
            set {
                // Only a different value triggers the prompt, and any answer other than Yes keeps
                // the old debt. Because MessageBox.Show is modal, every assignment that changes
                // the value waits on the dialog. The debt methods and Create write vDette directly
                // instead.
                if (vDette != value) {
                    DialogResult answer = MessageBox.Show("Vous êtes sur le point de changer la dette du patient. Voulez-vous vraiment faire cela?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (answer != DialogResult.Yes) return;
                    vDette = value;
                }
            }
        }
        [DisplayName("1.1- Nom de famille"), Description("Initialise le nom de famille"), Category("1- Données personnelles")]
        public string FamillyName {
            get { return vFamilyName; }
            set { vFamilyName = value; }
        }
        [DisplayName("1.2- Prénom"), Category("1- Données personnelles"), Description("Initialise le prénom")]
        public string Surname {
            get { return vName; }
            set { vName = value; }
        }
        [DisplayName("1.3- Lieu de naissance"), Description("Initialise le lieu de naissance"), Category("1- Données personnelles")]
        public string PlaceOfBirth {
            get { return vPlaceOfBirth; }
            set { vPlaceOfBirth = value; }
        }
        [DisplayName("1.4- Date de naissance"), Category("1- Données personnelles"), Description("Initialise la date de naissance")]
        public DateTime DateOfBirth {
            get { return vDateOfBirth; }
            set {
                // Today itself is rejected as well as later dates, because the test is >= against
                // DateTime.Today, which is midnight of the current day. Create and the Manager
                // setter go through this setter too, so a stored birth date of today or later
                // makes them throw.
                if (value >= DateTime.Today)
                    throw new ArgumentException("La date de naissance ne peut pas être dans le futur");
                vDateOfBirth = value;
            }
        }
        [DisplayName("1.5- Sexe"), Description("Initialise le sexe"), Category("1- Données personnelles")]
        public Sex Sex {
            get { return vSex; }
            set { vSex = value; }
        }
        [Category("3- Données professionnelles"), DisplayName("3.1- Profession"), Description("Initialise la profession")]
        public string Profession {
            get { return vProfession; }
            set { vProfession = value; }
        }
        [Category("3- Données professionnelles"), Description("Initialise le numéro de tél professionel"), DisplayName("3.2- Tél. professionel")]
        public string ProPhone {
            get { return vProPhone; }
            set { vProPhone = value; }
        }
        [Description("Initialise le numéro de tél privé"), DisplayName("2.3- Tél. privé"), Category("2- Données privées")]
        public string PrivatePhone {
            get { return vPrivatePhone; }
            set { vPrivatePhone = value; }
        }
        [Description("Iitialise l'adresse"), Category("2- Données privées"), DisplayName("2.1- Adresse")]
        public string Address {
            get { return vAddress; }
            set { vAddress = value; }
        }
        [Category("2- Données privées"), DisplayName("2.2- Ville"), Description("Initialise la ville")]
        public string City {
            get { return vCity; }
            set { vCity = value; }
        }
        [Description("Iitialise le code postal"), DisplayName("2.3- Code postal"), Category("2- Données privées")]
        public string ZipCode {
            get { return vZipCode; }
            set { vZipCode = value; }
        }
        [Category("2- Données privées"), Description("Iitialise le mail"), DisplayName("2.4- Mail")]
        public string Mail {
            get { return vMail; }
            set {
                // An empty string clears the address without validation. Any other value must pass
                // Mailer.IsValid, or the setter throws and keeps the previous mail.
                if (value == "") {
                    vMail = "";
                    return;
                }
                if (Mailer.IsValid(value))
                    vMail = value;
                else throw new ArgumentException("L'adresse email n'est pas valide");
            }
        }
        [DisplayName("4.1- Médecin traitant"), Editor(typeof(UIDoctorEditor), typeof(UITypeEditor)), Category("4- Données externes"), Description("Iitialise le médecin")]
        public DoctorManager MedecinTraitant {
            get { return vMedicManager; }
            set { vMedicManager = value; }
        }
        [Category("4- Données externes"), DisplayName("4.2- Homéopathe"), Description("Initialise l'homéopathe"), Editor(typeof(UIDoctorEditor), typeof(UITypeEditor))]
        public DoctorManager Homeopathe {
            get { return vHomeoManager; }
            set { vHomeoManager = value; }
        }
        [DisplayName("4.3- Réputation"), Editor(typeof(UIReputationEditor), typeof(UITypeEditor)), Description("Initialise la réputation"), Category("4- Données externes")]
        public ReputationManager Reputation {
            get { return vReputation; }
            set { vReputation = value; }
        }
        [Category("4- Données externes"), Editor(typeof(UIMutuelleEditor), typeof(UITypeEditor)), Description("Initialise la mutuelle du patient"), DisplayName("4.4- Mutuelle")]
        public MutuelleManager Mutuelle {
            get { return vMutuelle; }
            set { vMutuelle = value; }
        }
        [DisplayName("5.1- Motif 1"), Category("5- Données diverses"), Description("Initialise le motif 1")]
        public string Motif1 {
            get { return vMotif1; }
            set { vMotif1 = value; }
        }
        [Category("5- Données diverses"), DisplayName("5.2- Motif 2"), Description("Initialise le motif 2")]
        public string Motif2 {
            get { return vMotif2; }
            set { vMotif2 = value; }
        }
        [DisplayName("5.3- Honoraire"), Category("5- Données diverses"), Description("Initialise les honoraires pour ce patient")]
        public int Honoraire {
            get { return vHonoraire; }
            set { vHonoraire = value; }
        }
        [Category("5- Données diverses"), DisplayName("5.4- Date d'inscription"), Description("Initialise la date d'inscription")]
        public DateTime DateInscription {
            get { return vInscription; }
            set { vInscription = value; }
        }
        [DisplayName("5.5- Dernière mise à jour"), Browsable(false), Category("5- Données diverses"), Description("Initialise la dernière mise à jour")]
        public DateTime LastUpdate {
            get { return vLastUpdate; }
            set { vLastUpdate = value; }
        }

        [Browsable(false)]
        public PatientManager Manager {
            // Returns the instance itself, so reading Manager gives the same object, not a copy.
            get { return this; }
            // Copies twenty-one values through the public setters, so DateOfBirth and Mail can
            // throw midway and leave the target partly updated. Debt, Honoraire and Empty are not
            // among the copied values. The four linked managers are assigned by reference, so both
            // patients then share the same doctor, reputation and mutuelle objects.
            set {
                Address = value.Address;
                City = value.City;
                DateInscription = value.DateInscription;
                DateOfBirth = value.DateOfBirth;
                FamillyName = value.FamillyName;
                Homeopathe = value.Homeopathe;
                Mutuelle = value.Mutuelle;
                IDPatient = value.IDPatient;
                Mail = value.Mail;
                MedecinTraitant = value.MedecinTraitant;
                Motif1 = value.Motif1;
                Motif2 = value.Motif2;
                Surname = value.Surname;
                PlaceOfBirth = value.PlaceOfBirth;
                PrivatePhone = value.PrivatePhone;
                Profession = value.Profession;
                ProPhone = value.ProPhone;
                Reputation = value.Reputation;
                Sex = value.Sex;
                ZipCode = value.ZipCode;
                LastUpdate = value.LastUpdate;
            }
        }

        /// <summary>
        /// Each instance creates its own helper on the database path read from the Options
        /// singleton at construction. Every database method except Create uses this shared field.
        /// </summary>
        OleDbSql SqlManager = new OleDbSql( Options.GetInstance().Path);
        /// <summary>
        /// Stays true for objects built by the constructors. Only Create sets it to false, on the
        /// instance it fills from a found row.
        /// </summary>
        bool vEmpty = true;

        [Browsable(false)]
        public bool Empty {
            get { return vEmpty; }
        }
#endregion

#region method

        /// <summary>
        /// Runs SELECT_Reputation with the given ID and maps only the first row's Label and
        /// ID_Reputation. When no row comes back it returns a default ReputationManager rather than
        /// null. Database and invalid-operation errors are logged and then rethrown, so callers
        /// still see them.
        /// </summary>
        public ReputationManager GetReputation(int _ID) {

            int nbLine = 0;
            DataSet returnValue = new DataSet();
            try {
                SqlManager.PrepareProcedure("SELECT_Reputation");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = _ID;
                nbLine = SqlManager.ExecuteSqlProcedure(ref returnValue);
            } catch (OleDbException err) {
                Log.Instance.Write(err.Message,this,LogType.Error);
                throw;
            } catch (InvalidOperationException err) {
                Log.Instance.Write(err.Message, this, LogType.Error);
                throw;
            }
            if (nbLine > 0) {
                ReputationManager m_reputation = new ReputationManager();
                m_reputation.Label = (string)returnValue.Tables[0].Rows[0]["Label"];
                m_reputation.ID = (int)returnValue.Tables[0].Rows[0]["ID_Reputation"];
                return m_reputation;
            } else {
                return new ReputationManager();
            }

        }

        /// <summary>
        /// Maps the first row of SELECT_MedecinOnID into a DoctorManager. Each column is copied
        /// only when it is not DBNull, so null columns keep the DoctorManager defaults. There is no
        /// try block, so OLE DB errors reach the caller without being logged. An ID with no row
        /// yields a default DoctorManager.
        /// </summary>
        public DoctorManager GetDoctor(int _ID) {
            SqlManager.PrepareProcedure("SELECT_MedecinOnID");
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = _ID;
            DataSet returnValue = new DataSet();
            int nbLine = SqlManager.ExecuteSqlProcedure(ref returnValue);
            if (nbLine > 0) {
                DoctorManager m_doctor = new DoctorManager();
                if (!returnValue.Tables[0].Rows[0]["Adresse"].Equals(System.DBNull.Value))
                    m_doctor.Adresse = (string)returnValue.Tables[0].Rows[0]["Adresse"];
                if (!returnValue.Tables[0].Rows[0]["CodePostal"].Equals(System.DBNull.Value))
                    m_doctor.CodePostal = (string)returnValue.Tables[0].Rows[0]["CodePostal"];
                if (!returnValue.Tables[0].Rows[0]["Fax"].Equals(System.DBNull.Value))
                    m_doctor.Fax = (string)returnValue.Tables[0].Rows[0]["Fax"];
                if (!returnValue.Tables[0].Rows[0]["id_medecin"].Equals(System.DBNull.Value))
                    m_doctor.ID = (int)returnValue.Tables[0].Rows[0]["id_medecin"];
                if (!returnValue.Tables[0].Rows[0]["Homeopathe"].Equals(System.DBNull.Value))
                    m_doctor.IsHomeo = (bool)returnValue.Tables[0].Rows[0]["Homeopathe"];
                if (!returnValue.Tables[0].Rows[0]["MedecinTraitant"].Equals(System.DBNull.Value))
                    m_doctor.IsMedecin = (bool)returnValue.Tables[0].Rows[0]["MedecinTraitant"];
                if (!returnValue.Tables[0].Rows[0]["Nom"].Equals(System.DBNull.Value))
                    m_doctor.Nom = (string)returnValue.Tables[0].Rows[0]["Nom"];
                if (!returnValue.Tables[0].Rows[0]["Prenom"].Equals(System.DBNull.Value))
                    m_doctor.Prenom = (string)returnValue.Tables[0].Rows[0]["Prenom"];
                if (!returnValue.Tables[0].Rows[0]["Telephone"].Equals(System.DBNull.Value))
                    m_doctor.Telephone = (string)returnValue.Tables[0].Rows[0]["Telephone"];
                if (!returnValue.Tables[0].Rows[0]["Ville"].Equals(System.DBNull.Value))
                    m_doctor.Ville = (string)returnValue.Tables[0].Rows[0]["Ville"];
                return m_doctor;
            } else {
                return new DoctorManager();
            }

        }

        /// <summary>
        /// Reads SELECT_Honoraire for the ID and returns the first row as a MutuelleManager, taking
        /// Type and id_honoraire. An OleDbException is rethrown without logging, while an
        /// InvalidOperationException is logged first. No row gives a default MutuelleManager.
        /// </summary>
        public MutuelleManager GetHonoraire(int _ID) {
            int nbLine = 0;
            DataSet returnValue = new DataSet();
            try {
                SqlManager.PrepareProcedure("SELECT_Honoraire");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = _ID;
                nbLine = SqlManager.ExecuteSqlProcedure(ref returnValue);
            } catch (OleDbException) {
                throw;
            } catch (InvalidOperationException err) {
                Log.Instance.Write(err.Message, this, LogType.Error);
                throw;
            }
            if (nbLine > 0) {
                MutuelleManager m_mutuelle = new MutuelleManager();
                m_mutuelle.Type = (string)returnValue.Tables[0].Rows[0]["Type"];
                m_mutuelle.ID = (int)returnValue.Tables[0].Rows[0]["id_honoraire"];
                return m_mutuelle;
            } else {
                return new MutuelleManager();
            }

        }

        /// <summary>
        /// Links a doctor to the patient whose key is in IDPatient, so IDPatient must already be
        /// set, for example by Add or Create. _Med carries the doctor ID and _Pat the patient ID.
        /// </summary>
        public void UpdateDoctor( int _IDDoctor ) {
            try {
                SqlManager.PrepareProcedure("UPDATE_MedecinOfPatient");
                SqlManager.Parameters.Add("[_Med]", OleDbType.Integer).Value = _IDDoctor;
                SqlManager.Parameters.Add("[_Pat]", OleDbType.Integer).Value = IDPatient;
                SqlManager.ExecuteNonQueryProcedure();
            } catch (OleDbException) {
                throw;
            } catch (InvalidOperationException err) {
                Log.Instance.Write(err.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Works like UpdateDoctor but runs UPDATE_HomeoOfPatient, which sets the homeopath link
        /// instead.
        /// </summary>
        public void UpdateHomeopath(int _IDDoctor) {
            try {
                SqlManager.PrepareProcedure("UPDATE_HomeoOfPatient");
                SqlManager.Parameters.Add("[_Med]", OleDbType.Integer).Value = _IDDoctor;
                SqlManager.Parameters.Add("[_Pat]", OleDbType.Integer).Value = IDPatient;
                SqlManager.ExecuteNonQueryProcedure();
            } catch (OleDbException) {
                throw;
            } catch (InvalidOperationException err) {
                Log.Instance.Write(err.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Writes every field except the key to the row whose key is IDPatient, through
        /// UPDATE_Patient.
        /// </summary>
        public void Update() {
            // Create sets these four to null when the stored link is null. They are replaced here
            // with empty managers before their IDs are read below, and the replacements stay on
            // the object.
            if (Reputation == null)
                Reputation = new ReputationManager();
            if (Mutuelle == null)
                Mutuelle = new MutuelleManager();
            if (MedecinTraitant == null)
                MedecinTraitant = new DoctorManager();
            if (Homeopathe == null)
                Homeopathe = new DoctorManager();

            // The OleDbType arguments make these OLE DB parameters, which OLE DB binds by position
            // rather than by name. The order of these Add calls must therefore follow the
            // parameter order of UPDATE_Patient.
            SqlManager.PrepareProcedure("UPDATE_Patient");
            SqlManager.Parameters.Add("[_Id]", OleDbType.Integer).Value = IDPatient;
            // The family name is always stored in upper case, so "abc" is saved as "ABC".
            SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar, 50).Value = FamillyName.ToUpper();
            SqlManager.Parameters.Add("[_Prenom]", OleDbType.VarChar, 50).Value = Surname;
            SqlManager.Parameters.Add("[_LieuNaissance]", OleDbType.VarChar, 50).Value = PlaceOfBirth;
            SqlManager.Parameters.Add("[_DateNaissance]", OleDbType.Date).Value = DateOfBirth;
            SqlManager.Parameters.Add("[_Adresse]", OleDbType.VarChar, 100).Value = Address;
            SqlManager.Parameters.Add("[_CodePostal]", OleDbType.VarChar, 50).Value = ZipCode;
            SqlManager.Parameters.Add("[_Profession]", OleDbType.VarChar, 50).Value = Profession;
            SqlManager.Parameters.Add("[_Ville]", OleDbType.VarChar, 50).Value = City;
            SqlManager.Parameters.Add("[_TelephonePrive]", OleDbType.VarChar, 20).Value = PrivatePhone;
            SqlManager.Parameters.Add("[_TelephonePro]", OleDbType.VarChar, 20).Value = ProPhone;
            // Any Sex value other than Femme is stored as "M". Create maps the column back,
            // treating only "M" as Homme.
            string m_str = "M";
            if (Sex == Sex.Femme)
                m_str = "F";
            SqlManager.Parameters.Add("[_Sexe]", OleDbType.Variant, 1).Value = m_str;
            SqlManager.Parameters.Add("[_Mail]", OleDbType.VarChar, 50).Value = Mail;

            // IDs equal to -1, 0 or -999 are sent as DBNull so the link column is left empty, and
            // any other ID is sent as is. Add instead uses the test ID <= 0.
            if (Reputation.ID == -1 || Reputation.ID == 0 || Reputation.ID == -999)
                SqlManager.Parameters.Add("[_Idr]", OleDbType.Integer).Value = System.DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idr]", OleDbType.Integer).Value = vReputation.ID;

            if (Homeopathe.ID == -1 || Homeopathe.ID == 0 || Homeopathe.ID == -999)
                SqlManager.Parameters.Add("[_Idh]", OleDbType.Integer).Value = System.DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idh]", OleDbType.Integer).Value = Homeopathe.ID;

            if (MedecinTraitant.ID == -1 || MedecinTraitant.ID == 0 || MedecinTraitant.ID == -999)
                SqlManager.Parameters.Add("[_Idm]", OleDbType.Integer).Value = System.DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idm]", OleDbType.Integer).Value = MedecinTraitant.ID;

            SqlManager.Parameters.Add("[_Motif1]", OleDbType.Variant).Value = Motif1;
            SqlManager.Parameters.Add("[_Motif2]", OleDbType.Variant).Value = Motif2;
            SqlManager.Parameters.Add("[INSC]", OleDbType.Date).Value = DateInscription;
            // For the mutuelle link only -1 and 0 are sent as DBNull.
            if (vMutuelle.ID == -1 || vMutuelle.ID == 0) {
                SqlManager.Parameters.Add("[_idHO]", OleDbType.Integer).Value = System.DBNull.Value;
            } else {
                SqlManager.Parameters.Add("[_idHO]", OleDbType.Integer).Value = vMutuelle.ID;
            }
            // Sends LastUpdate as held in memory. Update does not set it to today, so a caller
            // that wants a fresh date must assign it first.
            SqlManager.Parameters.Add("[_MAJ]", OleDbType.Date).Value = LastUpdate;
            SqlManager.Parameters.Add("[_Honoraire]", OleDbType.Integer).Value = Honoraire;
            SqlManager.Parameters.Add("[_Dette]", OleDbType.Integer).Value = Debt;
            // Only the execution is guarded. An OleDbException passes through unlogged, while an
            // InvalidOperationException is logged and rethrown.
            try {
                SqlManager.ExecuteNonQueryProcedure();
            } catch (OleDbException) {
                throw;
            } catch (InvalidOperationException err) {
                Log.Instance.Write(err.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Adds the sum in memory and writes the new total straight to the Patient table with a
        /// literal UPDATE. IDs 0 and -1 are rejected with an exception before anything changes.
        /// </summary>
        public void AddToDebt(int _Sum) {
            if (IDPatient != 0 && IDPatient != -1) {
                vDette += _Sum;
                // Invariant culture keeps a dot as the decimal separator in the SQL text. For
                // example, a debt of 12.5 plus 3 is written as 15.5 whatever the machine locale.
                SqlManager.ExecuteNonQuery("UPDATE Patient SET dette_Patient = " + vDette.ToString(System.Globalization.CultureInfo.InvariantCulture) + " WHERE id_Patient = " + IDPatient);
            } else {
                throw new ArgumentException("Erreur identifiant du patient incorrect");
            }
        }

        /// <summary>
        /// Replaces the debt with the given sum, both in memory and in the table, under the same
        /// IDPatient guard as AddToDebt. A sum of 40 sets the stored debt to 40.
        /// </summary>
        public void UpdateDebt(int _Sum) {
            if (IDPatient != 0 && IDPatient != -1) {
                vDette = _Sum;
                SqlManager.ExecuteNonQuery("UPDATE Patient SET dette_Patient = " + vDette + " WHERE id_Patient = " + IDPatient);
            } else {
                throw new ArgumentException("Erreur identifiant du patient incorrect");
            }
        }

        /// <summary>
        /// Inserts the patient as a new row through INSERT_Patient and stores the key it returns in
        /// IDPatient.
        /// </summary>
        public void Add() {
            // Counts rows with the same family name and first name, compared in upper case on both
            // sides. Double quotes inside the names are doubled so they stay inside the quoted SQL
            // string literals.
            string str = "SELECT COUNT(*) FROM Patient WHERE UCASE(Nom) = \"" + FamillyName.ToUpper().Replace("\"", "\"\"") + "\" AND UCASE(Prenom) = \"" + Surname.ToUpper().Replace("\"", "\"\"") + "\"";
            int rv = (int)SqlManager.ExecuteScalar(str);
            // A match only warns. Answering No returns without inserting and leaves IDPatient
            // unchanged, while Yes continues and creates a second row with the same names.
            if (rv > 0) {
                DialogResult answer = MessageBox.Show("Un patient avec le même nom et prénom existe. Voulez-vous faire l'ajout malgré tout?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (DialogResult.No == answer) {
                    return;
                }
            }

            SqlManager.PrepareProcedure("INSERT_Patient");
            SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar, 50).Value = FamillyName.ToUpper();
            SqlManager.Parameters.Add("[_Prenom]", OleDbType.VarChar, 50).Value = Surname;
            SqlManager.Parameters.Add("[_LieuNaissance]", OleDbType.VarChar, 50).Value = PlaceOfBirth;
            SqlManager.Parameters.Add("[_DateNaissance]", OleDbType.Date).Value = DateOfBirth;
            SqlManager.Parameters.Add("[_Adresse]", OleDbType.VarChar, 100).Value = Address;
            SqlManager.Parameters.Add("[_CodePostal]", OleDbType.VarChar, 50).Value = ZipCode;
            SqlManager.Parameters.Add("[_Profession]", OleDbType.VarChar, 50).Value = Profession;
            SqlManager.Parameters.Add("[_Ville]", OleDbType.VarChar, 50).Value = City;
            SqlManager.Parameters.Add("[_TelephonePrive]", OleDbType.VarChar, 20).Value = PrivatePhone;
            SqlManager.Parameters.Add("[_TelephonePro]", OleDbType.VarChar, 20).Value = ProPhone;

            string m_str = "M";
            if (Sex == Sex.Femme)
                m_str = "F";
            SqlManager.Parameters.Add("[_Sexe]", OleDbType.Variant, 1).Value = m_str;
            SqlManager.Parameters.Add("[_Mail]", OleDbType.VarChar, 50).Value = Mail;

            // Any ID of zero or less, including -1 and -999, becomes DBNull. These lines read .ID
            // directly, so the four linked managers must be non-null when Add runs, because Add
            // has no null replacement like the one in Update.
            if (Reputation.ID <= 0)
                SqlManager.Parameters.Add("[_Idr]", OleDbType.Integer).Value = System.DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idr]", OleDbType.Integer).Value = vReputation.ID;

            if (Homeopathe.ID <= 0)
                SqlManager.Parameters.Add("[_Idh]", OleDbType.Integer).Value = System.DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idh]", OleDbType.Integer).Value = Homeopathe.ID;

            if (MedecinTraitant.ID <= 0)
                SqlManager.Parameters.Add("[_Idm]", OleDbType.Integer).Value = System.DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idm]", OleDbType.Integer).Value = MedecinTraitant.ID;

            SqlManager.Parameters.Add("[_Motif1]", OleDbType.Variant).Value = Motif1;
            SqlManager.Parameters.Add("[_Motif2]", OleDbType.Variant).Value = Motif2;
            SqlManager.Parameters.Add("[INSC]", OleDbType.Date).Value = DateInscription;
            if (Mutuelle.ID <= 0) {
                SqlManager.Parameters.Add("[_idho]", OleDbType.Integer).Value = System.DBNull.Value;
            } else {
                SqlManager.Parameters.Add("[_idho]", OleDbType.Integer).Value = Mutuelle.ID;
            }
            // The last-update date of a new row is always today, whatever LastUpdate holds.
            SqlManager.Parameters.Add("[_MAJ]", OleDbType.Date).Value = System.DateTime.Today;
            SqlManager.Parameters.Add("[_Honoraire]", OleDbType.Integer).Value = Honoraire;
            // The cast truncates toward zero, so a debt of 12.7 is inserted as 12.
            SqlManager.Parameters.Add("[_Dette]", OleDbType.Integer).Value = (int)(Debt);
            try {
                object val = new object();
                // The value handed back through the ref argument is cast to int and becomes
                // IDPatient. Later calls to Update, Delete and the debt writers then target the
                // new row.
                SqlManager.ExecuteNonQueryProcedure(ref val);
                IDPatient = (int)(val);
            } catch (OleDbException err) {
                Log.Instance.Write(err.Message, this, LogType.Error);
                throw;
            } catch (InvalidOperationException err) {
                Log.Instance.Write(err.Message, this, LogType.Error);
                throw;
            }
        }
        /// <summary>
        /// Removes the row whose key is IDPatient through DELETE_Patient. The in-memory fields are
        /// left as they were, so IDPatient still holds the deleted key.
        /// </summary>
        public void Delete() {
            SqlManager.PrepareProcedure("DELETE_Patient");
            SqlManager.Parameters.Add("[_Id]", OleDbType.Integer).Value = IDPatient;
            try {
                SqlManager.ExecuteNonQueryProcedure();
            } catch (OleDbException) {
                throw;
            } catch (InvalidOperationException err) {
                Log.Instance.Write(err.Message, this, LogType.Error);
                throw;
            }
        }
        /// <summary>
        /// Loads the row whose key is vIDPatient into a new PatientManager and returns it. This
        /// instance itself is not filled.
        /// </summary>
        public PatientManager Create() {            
            DataSet returnValue = new DataSet();
            // This local helper hides the SqlManager field, so the read uses its own helper on the
            // same options path.
            OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
            // The key is an int concatenated into the SQL text, so only its digits reach the
            // query.
            int nbLine = SqlManager.ExecuteSql("SELECT * FROM Patient WHERE id_Patient = " + vIDPatient + ";", ref returnValue);
            if (nbLine > 0) {
                PatientManager m_patient = new PatientManager();
                // Only a found row marks the result as not empty. The fallback at the end returns
                // an instance whose Empty stays true.
                m_patient.vEmpty = false;
                m_patient.IDPatient = (int)returnValue.Tables[0].Rows[0]["id_patient"];
                // Values go through the public setters. A stored birth date of today or later, or
                // a mail that fails Mailer.IsValid, therefore throws out of Create.
                if (!returnValue.Tables[0].Rows[0]["DateNaissance"].Equals(System.DBNull.Value))
                    m_patient.DateOfBirth = (DateTime)returnValue.Tables[0].Rows[0]["DateNaissance"];
                if (!returnValue.Tables[0].Rows[0]["Nom"].Equals(System.DBNull.Value))
                    m_patient.FamillyName = (string)returnValue.Tables[0].Rows[0]["Nom"];
                if (!returnValue.Tables[0].Rows[0]["Prenom"].Equals(System.DBNull.Value))
                    m_patient.Surname = (string)returnValue.Tables[0].Rows[0]["Prenom"];
                if (!returnValue.Tables[0].Rows[0]["Lieu_Naissance"].Equals(System.DBNull.Value))
                    m_patient.PlaceOfBirth = (string)returnValue.Tables[0].Rows[0]["Lieu_Naissance"];
                if (!returnValue.Tables[0].Rows[0]["Adresse"].Equals(System.DBNull.Value))
                    m_patient.Address = (string)returnValue.Tables[0].Rows[0]["Adresse"];
                if (!returnValue.Tables[0].Rows[0]["Code_Postal"].Equals(System.DBNull.Value))
                    m_patient.ZipCode = (string)returnValue.Tables[0].Rows[0]["Code_Postal"];
                if (!returnValue.Tables[0].Rows[0]["Profession"].Equals(System.DBNull.Value))
                    m_patient.Profession = (string)returnValue.Tables[0].Rows[0]["Profession"];
                if (!returnValue.Tables[0].Rows[0]["Ville"].Equals(System.DBNull.Value))
                    m_patient.City = (string)returnValue.Tables[0].Rows[0]["Ville"];
                if (!returnValue.Tables[0].Rows[0]["Telephone_Professionel"].Equals(System.DBNull.Value))
                    m_patient.ProPhone = (string)returnValue.Tables[0].Rows[0]["Telephone_Professionel"];
                if (!returnValue.Tables[0].Rows[0]["Telephone_Prive"].Equals(System.DBNull.Value))
                    m_patient.PrivatePhone = (string)returnValue.Tables[0].Rows[0]["Telephone_Prive"];
                // The sex defaults to Femme. Only a non-null value equal to "M" after
                // upper-casing, such as "m" or "M", gives Homme.
                Sex sex = Sex.Femme;
                if (!returnValue.Tables[0].Rows[0]["Sexe"].Equals(System.DBNull.Value) && (((string)returnValue.Tables[0].Rows[0]["Sexe"]).ToUpper() == "M"))
                    sex = Sex.Homme;
                m_patient.Sex = sex;
                if (!returnValue.Tables[0].Rows[0]["Mail"].Equals(System.DBNull.Value))
                    m_patient.Mail = (string)returnValue.Tables[0].Rows[0]["Mail"];

                // Each non-null link is loaded with the static Create of its manager. A null
                // column sets the property to null, which Update later replaces with an empty
                // manager.
                if (!returnValue.Tables[0].Rows[0]["id_Homeopathe"].Equals(System.DBNull.Value))
                    m_patient.Homeopathe = DoctorManager.Create((int)returnValue.Tables[0].Rows[0]["id_Homeopathe"]);
                else m_patient.Homeopathe = null;
                if (!returnValue.Tables[0].Rows[0]["id_Medecin"].Equals(System.DBNull.Value))
                    m_patient.MedecinTraitant = DoctorManager.Create((int)returnValue.Tables[0].Rows[0]["id_Medecin"]);
                else m_patient.MedecinTraitant = null;
                if (!returnValue.Tables[0].Rows[0]["id_Reputation"].Equals(System.DBNull.Value))
                    m_patient.Reputation = ReputationManager.Create((int)returnValue.Tables[0].Rows[0]["id_Reputation"]);
                else m_patient.Reputation = null;

                if (!returnValue.Tables[0].Rows[0]["id_honoraire"].Equals(System.DBNull.Value))
                    m_patient.Mutuelle = MutuelleManager.Create((int)returnValue.Tables[0].Rows[0]["id_honoraire"]);
                else m_patient.Mutuelle = null;

                // Prem_Consult is cast without a DBNull check, so the row must hold a date in that
                // column.
                m_patient.DateInscription = (DateTime)returnValue.Tables[0].Rows[0]["Prem_Consult"];

                if (!returnValue.Tables[0].Rows[0]["Motif_1"].Equals(System.DBNull.Value))
                    m_patient.Motif1 = (string)returnValue.Tables[0].Rows[0]["Motif_1"];
                if (!returnValue.Tables[0].Rows[0]["Motif_2"].Equals(System.DBNull.Value))
                    m_patient.Motif2 = (string)returnValue.Tables[0].Rows[0]["Motif_2"];
                if (!returnValue.Tables[0].Rows[0]["Derniere_MAJ"].Equals(System.DBNull.Value))
                    m_patient.LastUpdate = (DateTime)returnValue.Tables[0].Rows[0]["Derniere_MAJ"];

                // The debt cell may arrive as int or float, and either is stored in vDette
                // directly, bypassing the confirmation dialog in the Debt setter. A float is
                // truncated, so 12.9 becomes 12. Any other type, including DBNull, is only logged
                // as a warning, and the debt stays 0.
                object cell = returnValue.Tables[0].Rows[0]["Dette_Patient"];
                if (cell.GetType() == typeof(int)) {
                    m_patient.vDette = (int)cell;
                } else if (cell.GetType() == typeof(float)) {
                    m_patient.vDette = (int)(float)cell;
                } else {
                    Log.Instance.Write("Problème de casting de la dette (" + cell.GetType().ToString() + " to int)", this, LogType.Warning);
                }

                // Honoraire gets the same handling: an int is kept, a float is truncated, and any
                // other type is logged and leaves the fee at 0.
                cell = returnValue.Tables[0].Rows[0]["Honoraire"];
                if (cell.GetType() == typeof(int)) {
                    m_patient.Honoraire = (int)cell;
                } else if (cell.GetType() == typeof(float)) {
                    m_patient.Honoraire = (int)(float)cell;
                } else {
                    Log.Instance.Write("Problème de casting de la dette (" + cell.GetType().ToString() + " to int)", this, LogType.Warning);
                }
                return m_patient;
            } else {
                // No row returns a default instance with Empty true and IDPatient 0, not the
                // requested key.
                return new PatientManager();
            }
        }

        /// <summary>
        /// Puts the ID on a throwaway instance and returns what its instance Create builds. The
        /// result is therefore a different object from pat.
        /// </summary>
        public static PatientManager Create(int _ID) {
            PatientManager pat = new PatientManager();
            pat.IDPatient =_ID;
            return pat.Create();
        }


        /// <summary>
        /// Changes only the value in memory. Nothing is saved until Update, AddToDebt or UpdateDebt
        /// runs. It throws, leaving the debt unchanged, when the sum is larger than the current debt.
        /// </summary>
        public void SubDebt(int _Sum) {
            // The check runs before subtracting, so a failed call changes nothing. A sum equal to
            // the debt is allowed and leaves 0, as with 10 minus 10.
            if (vDette - _Sum < 0) {
                throw new ArgumentException("Tentative de soustraction d'une somme supérieure à la dette.");
            }
            vDette -= _Sum;
        }

        /// <summary>
        /// Accepts negative sums and clamps the result at zero, so a debt of 10 plus -15 gives 0
        /// rather than -5. Like SubDebt, it only changes memory.
        /// </summary>
        public void AddDebt(int _Sum) {
            vDette += _Sum;
            if (vDette < 0) {
                vDette = 0;
            }
        }

        /// <summary>
        /// Assigns the debt without the confirmation dialog of the Debt setter and without writing
        /// to the database. Negative values are kept as given.
        /// </summary>
        public void SetDebt(int _Debt) {
            vDette = _Debt;
        }

        /// <summary>
        /// Gives the first name, a space, then the family name in upper case, so a first name of
        /// "Ab" with a family name of "cd" becomes "Ab CD".
        /// </summary>
        public override string ToString() {
            return vName + " " + vFamilyName.ToUpper();
        }

#endregion
    }
}
