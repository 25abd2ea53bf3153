/*
 * Reads and writes one doctor row through stored procedures, called by name on an OleDb
 * connection. Add, Update and Delete act on the current instance, and each logs and then rethrows
 * any failure. Add and Update share AddFieldParameters, so both procedures get the same fields in
 * the same order. Create does not fill the instance it is called on: it queries by ID and returns
 * a new instance, whose Empty is false only when a row came back. The static Create(int) is the
 * usual entry point: it sets a throwaway instance's ID and returns what that query built.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using Utils.DataBase;
using Utils.Logs;
using PhoenixDLL.Class.Interface;

namespace PhoenixDLL.Class.Managers
{
    /// <summary>
    /// Manager for one row of the Medecin table: a family doctor, a homeopath or both. A new
    /// instance has ID -1 and Empty true until Create loads it.
    /// </summary>
    public class DoctorManager : IManager<DoctorManager>
    {
        #region Attributs

        /// <summary>
        /// -1 marks a doctor that is not yet stored; Add replaces it with the key the insert
        /// returns.
        /// </summary>
        private int vID = -1;
        private string vNom = "";
        private string vPrenom = "";
        private string vAdresse = "";
        private string vCodePostal = "";
        private string vVille = "";
        private string vTelephone = "";
        private string vFax = "";
        private bool vIsHomeo;
        private bool vIsMedecin;
        /// <summary>
        /// Set to false only inside Create, on the instance it returns; Add and Update leave it as
        /// it is.
        /// </summary>
        private bool vEmpty = true;

        /// <summary>
        /// Each instance gets its own OleDbSql, built from the database path that Options holds
        /// when the manager is constructed.
        /// </summary>
        private OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);

        #endregion

        #region Constructeurs

        public DoctorManager()
        {
        }

        #endregion

        #region Ajout, Mise à jour et Suppression

        /// <summary>
        /// Inserts the doctor and keeps the new key in ID.
        /// </summary>
        public void Add()
        {
            try
            {
                SqlManager.PrepareProcedure("INSERT_Medecin");
                AddFieldParameters();

                // The procedure returns the new key through this reference, and the cast below
                // expects it to be an int.
                object obj = new object();
                SqlManager.ExecuteNonQueryProcedure(ref obj);
                ID = (int)obj;
            }
            catch (Exception ex)
            {
                // Only the message is logged; the bare throw keeps the original exception and its
                // stack for the caller.
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Writes every field over the row whose key is ID.
        /// </summary>
        public void Update()
        {
            try
            {
                SqlManager.PrepareProcedure("UPDATE_Medecin");
                AddFieldParameters();
                // Added after the nine field parameters, because UPDATE_Medecin takes the key in
                // the last position.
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
        /// Removes the row whose key is ID.
        /// </summary>
        public void Delete()
        {
            try
            {
                SqlManager.PrepareProcedure("DELETE_Medecin");
                // Only the key is bound, so the field values play no part in a delete.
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
        /// OleDb binds by position: INSERT_Medecin and UPDATE_Medecin take these in this order.
        /// </summary>
        private void AddFieldParameters()
        {
            // The sizes are the VarChar lengths sent with each value: 50 for the names, postal
            // code and city, 100 for the address, and 20 for phone and fax.
            SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar, 50).Value = vNom;
            SqlManager.Parameters.Add("[_Prenom]", OleDbType.VarChar, 50).Value = vPrenom;
            SqlManager.Parameters.Add("[_Adresse]", OleDbType.VarChar, 100).Value = vAdresse;
            SqlManager.Parameters.Add("[_CodePostal]", OleDbType.VarChar, 50).Value = vCodePostal;
            SqlManager.Parameters.Add("[_Ville]", OleDbType.VarChar, 50).Value = vVille;
            SqlManager.Parameters.Add("[_Telephone]", OleDbType.VarChar, 20).Value = vTelephone;
            SqlManager.Parameters.Add("[_Fax]", OleDbType.VarChar, 20).Value = vFax;
            SqlManager.Parameters.Add("[_Homeopathe]", OleDbType.Boolean).Value = vIsHomeo;
            SqlManager.Parameters.Add("[_MedecinTraitant]", OleDbType.Boolean).Value = vIsMedecin;
        }

        #endregion

        #region Create

        /// <summary>
        /// Loads the row for the current ID into a new instance. A NULL column keeps the default;
        /// when no row matches, the result has Empty true and ID -1.
        /// </summary>
        public DoctorManager Create()
        {
            try
            {
                SqlManager.PrepareProcedure("SELECT_MedecinOnID");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = vID;
                DataSet set = new DataSet();
                // The number of rows returned decides between a loaded doctor and an empty one.
                int count = SqlManager.ExecuteSqlProcedure(ref set);

                if (count > 0)
                {
                    // Only the first row is read if several match.
                    DataRow row = set.Tables[0].Rows[0];
                    DoctorManager manager = new DoctorManager();
                    manager.vEmpty = false;
                    manager.ID = (int)row["id_medecin"];
                    manager.Nom = Text(row, "Nom");
                    manager.Prenom = Text(row, "Prenom");
                    manager.Adresse = Text(row, "Adresse");
                    manager.CodePostal = Text(row, "CodePostal");
                    manager.Ville = Text(row, "Ville");
                    manager.Telephone = Text(row, "Telephone");
                    manager.Fax = Text(row, "Fax");
                    // A NULL flag reads as false, so only a stored true sets either specialty.
                    manager.IsHomeo = !row["Homeopathe"].Equals(DBNull.Value) && (bool)row["Homeopathe"];
                    manager.IsMedecin = !row["MedecinTraitant"].Equals(DBNull.Value) && (bool)row["MedecinTraitant"];
                    return manager;
                }

                // A fresh instance, so the result has ID -1 even though the query used the
                // caller's ID.
                return new DoctorManager();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Example: Create(7) queries row 7 and returns that doctor loaded, or an Empty instance
        /// with ID -1 when no row has key 7; the instance built here is then dropped.
        /// </summary>
        public static DoctorManager Create(int _ID)
        {
            DoctorManager manager = new DoctorManager();
            manager.ID = _ID;
            return manager.Create();
        }

        private static string Text(DataRow _Row, string _Column)
        {
            // A NULL column reads as an empty string, which matches the field defaults.
            return _Row[_Column].Equals(DBNull.Value) ? "" : (string)_Row[_Column];
        }

        #endregion

        #region Propriétés

        [Browsable(false)]
        public int ID
        {
            get { return vID; }
            set { vID = value; }
        }

        [Category("1- Identité"), DisplayName("1.1- Nom"), Description("Donne le nom du médecin")]
        public string Nom
        {
            get { return vNom; }
            set { vNom = value; }
        }

        [Category("1- Identité"), DisplayName("1.2- Prénom"), Description("Donne le prénom du médecin")]
        public string Prenom
        {
            get { return vPrenom; }
            set { vPrenom = value; }
        }

        [Category("2- Coordonnées"), DisplayName("2.1- Adresse"), Description("Donne l'adresse du cabinet")]
        public string Adresse
        {
            get { return vAdresse; }
            set { vAdresse = value; }
        }

        [Category("2- Coordonnées"), DisplayName("2.2- Code postal"), Description("Donne le code postal")]
        public string CodePostal
        {
            get { return vCodePostal; }
            set { vCodePostal = value; }
        }

        [Category("2- Coordonnées"), DisplayName("2.3- Ville"), Description("Donne la ville")]
        public string Ville
        {
            get { return vVille; }
            set { vVille = value; }
        }

        [Category("2- Coordonnées"), DisplayName("2.4- Téléphone"), Description("Donne le numéro de téléphone")]
        public string Telephone
        {
            get { return vTelephone; }
            set { vTelephone = value; }
        }

        [Category("2- Coordonnées"), DisplayName("2.5- Fax"), Description("Donne le numéro de fax")]
        public string Fax
        {
            get { return vFax; }
            set { vFax = value; }
        }

        [Category("3- Spécialité"), DisplayName("3.1- Homéopathe"), Description("Indique si le médecin est homéopathe")]
        public bool IsHomeo
        {
            get { return vIsHomeo; }
            set { vIsHomeo = value; }
        }

        [Category("3- Spécialité"), DisplayName("3.2- Médecin traitant"), Description("Indique si le médecin est médecin traitant")]
        public bool IsMedecin
        {
            get { return vIsMedecin; }
            set { vIsMedecin = value; }
        }

        [Browsable(false)]
        public bool Empty
        {
            get { return vEmpty; }
        }

        #endregion

        /// <summary>
        /// Gives the first name followed by the family name, for example "Jean DUPONT".
        /// </summary>
        public override string ToString()
        {
            // Trim removes the space left when the first name is empty, so a doctor with only a
            // family name gives just that name in capitals, and two empty names give an empty
            // string.
            return (vPrenom + " " + vNom.ToUpper()).Trim();
        }
    }
}
