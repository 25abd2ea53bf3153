/*
 * Reads, inserts, updates and deletes rows of the Reputation table through an OleDbSql helper
 * opened on the configured database path. The static Create(int) puts the ID on a blank instance
 * and calls the instance Create. That method reads the row and returns a new filled object with
 * Empty false, or a blank one when no row matches. Add first counts labels that match regardless
 * of case and asks the user before inserting a duplicate; the insert procedure hands back the new
 * ID. Errors in Add and Update are logged, then rethrown.
 */
using System;

using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;


using Utils.DataBase;
using Utils.Logs;

using PhoenixDLL.Class.Interface;


namespace PhoenixDLL.Class.Managers
{
    public class ReputationManager : IManager<ReputationManager>
    {
        #region Attributs

        private int vID;

        private string vLabel = "";

        /// <summary>
        /// Each instance opens its own helper, using the path read when the object is constructed.
        /// </summary>
        private OleDbSql SqlManager = new OleDbSql(PhoenixDLL.Class.Options.GetInstance().Path);
        /// <summary>
        /// Only Create sets this to false, so objects built any other way report Empty as true.
        /// </summary>
        private bool vEmpty = true;

        #endregion

        #region Constructeurs / Destructeurs

        public ReputationManager()
        {
        }

        /// <summary>
        /// Sets ID and label but leaves vEmpty at true, even though the object now holds data.
        /// </summary>
        public ReputationManager(int _ID, string _Label)
        {
            vID = _ID;
            vLabel = _Label;
        }

        #endregion

        #region Conversion Operator

        public override string ToString()
        {
            return Label;
        }

        /// <summary>
        /// Returns Label; casting a null reference throws NullReferenceException because ToString
        /// is called on it.
        /// </summary>
        public static explicit operator string(ReputationManager _Reputation)
        {
            return _Reputation.ToString();
        }

        #endregion

        #region Ajout, Mise à jour et Suppression

        public virtual void Add()
        {
            // On cherche si la réputation existe déjà...
            string Same = "SELECT COUNT(*) FROM Reputation WHERE UCASE(Label) LIKE \"" +
                Label.ToUpper().Replace("\"", "\"\"") + "\"";

            int Count = (int)SqlManager.ExecuteScalar(Same);

            if (Count > 0)
            {
                DialogResult Confirm = MessageBox.Show("Une réputation avec le même nom existe. " +
                    "Voulez-vous faire l'ajout malgré tout?", "Attention", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);

                // Answering No returns without inserting and without an exception, leaving ID
                // unchanged.
                if (DialogResult.No == Confirm)
                    return;
            }

            SqlManager.PrepareProcedure("INSERT_Reputation");

            SqlManager.Parameters.Add("[_Txt]", OleDbType.Variant).Value = vLabel;

            try
            {
                object _objID = new object();
                SqlManager.ExecuteNonQueryProcedure(ref _objID);
                // The procedure's output value is the identifier of the new row, stored in ID.
                ID = (int)_objID;
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.EXCEPTION);
                throw;
            }
        }

        public virtual void Update()
        {
            SqlManager.PrepareProcedure("Update_Reputation");
            // OleDb binds parameters by position, so _Txt must stay before _ID to match the
            // procedure's parameter order.
            SqlManager.Parameters.Add("[_Txt]", OleDbType.Variant).Value = Label;
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = ID;

            try
            {
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.EXCEPTION);
                throw;
            }
        }

        public void Delete()
        {
            try
            {
                // Deletes by the current ID; with ID 0 on a blank object, only a row with that
                // identifier would match.
                SqlManager.ExecuteNonQuery("DELETE * FROM Reputation WHERE id_Reputation = " + ID);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Create

        public ReputationManager Create()
        {
            try
            {
                DataSet ds = new DataSet();
                // This local hides the field of the same name and opens a separate helper just for
                // the read.
                OleDbSql SqlManager = new OleDbSql(PhoenixDLL.Class.Options.GetInstance().Path);

                int iResult = SqlManager.ExecuteSql("SELECT * FROM Reputation WHERE id_Reputation = " + vID + ";", ref ds);

                if (iResult > 0)
                {
                    // A fresh object is filled and returned, so the caller must use the return
                    // value; the instance Create was called on keeps Empty true.
                    ReputationManager rm = new ReputationManager();
                    rm.vEmpty = false;

                    rm.ID = (int)ds.Tables[0].Rows[0]["id_reputation"];
                    rm.Label = (string)ds.Tables[0].Rows[0]["Label"];

                    return rm;
                }

                // No matching row gives a blank object: ID 0, Label "", Empty true.
                return new ReputationManager();
            }
            catch (SystemException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Equivalent to setting ID on a new instance and calling the instance Create.
        /// </summary>
        public static ReputationManager Create(int _ID)
        {
            ReputationManager manager = new ReputationManager();
            manager.ID = _ID;

            return manager.Create();
        }

        #endregion
        #region Propriétés

        /// <summary>
        /// Identifiant de la réputation
        /// </summary>
        [Browsable(false)]
        public int ID
        {
            set { vID = value; }
            get { return vID; }
        }

        /// <summary>
        /// Libelle de la réputation
        /// </summary>
        [Category("Réputation"),
        Description("Nom de la réputation"),
        DisplayName("Nom de la réputation")]
        public string Label
        {
            set { vLabel = value; }
            get { return vLabel; }
        }

        /// <summary>
        /// Indique si la classe contient des données ou non
        /// </summary>
        [Browsable(false)]
        public bool Empty
        {
            get { return vEmpty; }
        }

        #endregion

    }
}
