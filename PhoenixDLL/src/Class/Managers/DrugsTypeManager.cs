/*
 * Reads and writes one drug type row, which is a single text column plus its key, through stored
 * procedures on an OleDb connection. Add stores the key the insert returns, Update and Delete act
 * on the current ID, and each of them logs and then rethrows any failure. Create queries by the
 * current ID and returns a new instance instead of filling this one. The static Create(int) wraps
 * that call for a known key, and PrescriptionManager uses it to attach a type to a loaded drug.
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
    /// Manager for one row of the TypeMedicament table, the kind a drug belongs to. A new instance
    /// has ID -1 and Empty true until Create loads it.
    /// </summary>
    public class DrugsTypeManager : IManager<DrugsTypeManager>
    {
        #region Attributs

        /// <summary>
        /// Stays -1 until Add stores the returned key or a caller sets ID.
        /// </summary>
        private int vID = -1;
        private string vType = "";
        private bool vEmpty = true;

        /// <summary>
        /// Each instance opens its own OleDbSql on the database path that Options holds at
        /// construction.
        /// </summary>
        private OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);

        #endregion

        #region Constructeurs

        public DrugsTypeManager()
        {
        }

        #endregion

        #region Ajout, Mise à jour et Suppression

        /// <summary>
        /// Inserts the type and keeps the new key in ID.
        /// </summary>
        public void Add()
        {
            try
            {
                SqlManager.PrepareProcedure("INSERT_TypeMedicament");
                // The VarChar is sent without a size, unlike the doctor's text fields.
                SqlManager.Parameters.Add("[_Type]", OleDbType.VarChar).Value = vType;

                object obj = new object();
                SqlManager.ExecuteNonQueryProcedure(ref obj);
                // The insert's output is cast straight to int and becomes this instance's key.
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
                // Positional binding: the type, then the ID.
                SqlManager.PrepareProcedure("UPDATE_TypeMedicament");
                SqlManager.Parameters.Add("[_Type]", OleDbType.VarChar).Value = vType;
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
                SqlManager.PrepareProcedure("DELETE_TypeMedicament");
                // Only the key is bound; the Type value plays no part in the delete.
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = vID;
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        #endregion

        #region Create

        /// <summary>
        /// Loads the row for the current ID into a new instance. When no row matches, the result
        /// has Empty true and ID -1.
        /// </summary>
        public DrugsTypeManager Create()
        {
            try
            {
                SqlManager.PrepareProcedure("SELECT_TypeMedicamentOnID");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = vID;
                DataSet set = new DataSet();
                int count = SqlManager.ExecuteSqlProcedure(ref set);

                if (count > 0)
                {
                    DrugsTypeManager manager = new DrugsTypeManager();
                    manager.vEmpty = false;
                    // Only the first returned row is read.
                    manager.ID = (int)set.Tables[0].Rows[0]["id_Type"];
                    // Type is read with a plain cast, so the column must hold text; a NULL there
                    // would throw, and the catch would log and rethrow it.
                    manager.Type = (string)set.Tables[0].Rows[0]["Type"];
                    return manager;
                }

                // When no row matches, the result is a new instance with ID -1, an empty Type and
                // Empty true.
                return new DrugsTypeManager();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        public static DrugsTypeManager Create(int _ID)
        {
            DrugsTypeManager manager = new DrugsTypeManager();
            manager.ID = _ID;
            // Example: Create(3) returns type 3 loaded, or an Empty instance with ID -1 when no
            // row has key 3.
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

        [Category("Type de médicament"), DisplayName("Type"), Description("Donne le nom du type de médicament")]
        public string Type
        {
            get { return vType; }
            set { vType = value; }
        }

        [Browsable(false)]
        public bool Empty
        {
            get { return vEmpty; }
        }

        #endregion

        public override string ToString()
        {
            // A new or unloaded type gives an empty string.
            return vType;
        }
    }
}
