/*
 * Maps one row of the Honoraire table: the Type text, shown as the mutuelle's name, and an integer
 * price. Add, Update and Delete call stored procedures through the OleDbSql built in the
 * constructor. Create instead runs a plain query and returns a new instance. Add sets ID from the
 * value the insert returns, so a new object must be added before Update or Delete can reach its
 * row. The price lives in vPrix, which has no public property here, and only Create loads it from
 * a row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Utils.DataBase;
using PhoenixDLL.Class.Interface;
using Utils.Logs;

namespace PhoenixDLL.Class.Managers
{
	public class MutuelleManager : IManager<MutuelleManager>
	{
		private int vPrix;
		private Utils.DataBase.OleDbSql SqlManager;
		/// <summary>
		/// Stays -1 until Add or Create assigns the stored key.
		/// </summary>
		private int vID = -1;
        /// <summary>
        /// The empty default lets Add call ToUpper before any name is set.
        /// </summary>
        private string vType = "";

        private bool vEmpty = true;

		public MutuelleManager()
		{
			this.SqlManager = new OleDbSql(Options.GetInstance().Path);
		}

        /// <summary>
        /// Overwrites the row whose key equals vID with vPrix and vType. The ID is bound last to
        /// match the procedure's positional parameters.
        /// </summary>
        public void Update()
        {
            try
            {
                SqlManager.PrepareProcedure("UPDATE_Honoraire");
                SqlManager.Parameters.Add("[_Prix]", OleDbType.Integer).Value = vPrix;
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

		public void Add()
		{
			try
			{
                // Both sides are upper-cased, so "Abc" and "ABC" count as the same name. Double
                // quotes are doubled so the name stays inside the quoted literal.
                string req = "SELECT COUNT(*) FROM Honoraire WHERE UCASE(Type) = \"" + Type.ToUpper().Replace("\"", "\"\"") + "\"";
                int nbTuples = (int)SqlManager.ExecuteScalar(req);

                // A match only raises a Yes/No warning. Choosing Yes still inserts a second row
                // with the same name.
                if (nbTuples > 0)
                {
                    DialogResult res = MessageBox.Show("Une mutuelle avec le même nom existe. Voulez-vous faire l'ajout malgré tout?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (DialogResult.No == res)
                        return;

                }


				SqlManager.PrepareProcedure("INSERT_Honoraire");
                SqlManager.Parameters.Add("[_Prix]", OleDbType.Integer).Value = vPrix;
                SqlManager.Parameters.Add("[_Type]", OleDbType.VarChar).Value = vType;

                object obj = new object();
                SqlManager.ExecuteNonQueryProcedure(ref obj);
                // The insert procedure returns the new key through the ref argument, and that
                // value is cast to int.
                ID = (int)obj;

			}
			catch (Exception ex)
			{
                Log.Instance.Write(ex.Message, this, LogType.Error);
				throw;
			}
		}

		/// <summary>
		/// Removes the row whose key equals vID. The instance keeps its fields, so calling Add on
		/// it afterwards inserts a new row.
		/// </summary>
		public void Delete()
		{
			try
			{
                SqlManager.PrepareProcedure("DELETE_Honoraire");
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
		/// Uses a separate OleDbSql and a plain query, and returns a new instance with the row's
		/// id_honoraire, Type and Prix.
		/// </summary>
		public MutuelleManager Create()
		{
			try
			{
                OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
                DataSet set = new System.Data.DataSet();
				// vID is appended as a number, so ID 7 gives the query "SELECT * FROM Honoraire
				// WHERE id_honoraire =7".
				int count = SqlManager.ExecuteSql("SELECT * FROM Honoraire WHERE id_honoraire =" + vID, ref set);

				if (count > 0)
                {
                    MutuelleManager manager = new MutuelleManager();
                    manager.vEmpty = false;
                    manager.ID = (int)set.Tables[0].Rows[0]["id_honoraire"];
                    // Type is cast directly. Prix is read only when it is not null, so it
                    // otherwise keeps the default 0.
                    manager.Type = (string)set.Tables[0].Rows[0]["Type"];
                    if (!set.Tables[0].Rows[0]["Prix"].Equals(DBNull.Value))
                        manager.vPrix = (int)set.Tables[0].Rows[0]["Prix"];
					return manager;
                }
	
				// When no row matches, the result has ID -1, an empty Type and Empty true.
				return new MutuelleManager();

			}
			catch (Exception ex)
			{
                Log.Instance.Write(ex.Message, this, LogType.Error);
				throw;
			}
		}

        /// <summary>
        /// Puts the ID on a temporary instance and lets the instance Create run the lookup.
        /// </summary>
        public static MutuelleManager Create(int _ID)
        {
            MutuelleManager manager = new MutuelleManager();
            manager.ID = _ID;
            return manager.Create();
        }

        [Browsable(false)]
		public int ID
		{
			get { return vID; }
			set { vID = value; }
		}

		[Category("Mutuelle"), DisplayName("Nom de la mutuelle"), Description("Donne le nom de la mutuelle")]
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

        /// <summary>
        /// Returns the name, which is "" until one is set or loaded.
        /// </summary>
        public override string ToString()
        {
            return vType;
        }
	}
}
