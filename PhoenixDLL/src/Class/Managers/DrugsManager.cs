/*
 * Maps one row of the Medicament table to an editable object. Add, Update and Delete send the ID,
 * name, remark and type ID to stored procedures through one OleDbSql opened on the path held by
 * Options, while Create reads a row back by ID. Create builds a new instance rather than filling
 * the current one. Add sets ID from the value the insert returns, so a new object must be added
 * before Update or Delete can reach its row. The attributes show Remark, Name and DrugsType in a
 * property grid with their own editors, and hide ID and Empty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Design;
using System.Windows.Forms;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.Editors;
using Utils.DataBase;
using Components.TypeEditors.GUI;
using Utils.Logs;
using PhoenixDLL.Class.Interface;

namespace PhoenixDLL.Class.Managers
{
	public class DrugsManager : IManager<DrugsManager>
	{
		public DrugsManager()
		{
		}

		private string vNom;
		/// <summary>
		/// -1 means the drug has not been saved or looked up yet. Add replaces it with the inserted
		/// key, and the static Create sets it before the lookup.
		/// </summary>
		private int vIDMedic = -1;
		private string vRemark = "";
        /// <summary>
        /// Starts with a default type object, so Add and Update can read DrugsType.ID even when no
        /// type was chosen.
        /// </summary>
        private DrugsTypeManager vDrugTypeManager = new DrugsTypeManager();
   
		/// <summary>
		/// Created with each instance from the configured path. Every database call of this
		/// instance goes through it.
		/// </summary>
		private OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
        /// <summary>
        /// Only Create sets this to false, on the instance it fills from a found row.
        /// </summary>
        private bool vEmpty = true;

        /// <summary>
        /// Overwrites the row whose key equals ID with the current type, remark and name. OleDb
        /// binds parameters by position, so the order of the Add calls must match the procedure,
        /// with the ID last.
        /// </summary>
        public void Update()
        {
            try
            {
                SqlManager.PrepareProcedure("UPDATE_Medicament");
                SqlManager.Parameters.Add("[_IDType]", OleDbType.Integer).Value = DrugsType.ID;
                SqlManager.Parameters.Add("[_Rmq]", OleDbType.VarChar).Value = Remark;
                SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar).Value = Name;
                SqlManager.Parameters.Add("[__ID]", OleDbType.Integer).Value = ID;

                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (Exception ex)
            {
                // The error is logged with this instance as its source, then rethrown unchanged so
                // the caller still sees the failure.
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

		public void Add()
		{
            try
            {
                // Each double quote is doubled so the name stays inside the quoted literal. The
                // whole name is compared, and a null name is checked as an empty one.
                string req = "SELECT COUNT(*) FROM Medicament WHERE Nom = \"" + (Name ?? "").Replace("\"", "\"\"") + "\";";
                // The count only decides whether to ask the user. A name that is already stored
                // does not block the insert by itself.
                int nbTuples = (int)SqlManager.ExecuteScalar(req);

                if (nbTuples > 0) // il existe deja un medoc avec le meme nom...
                {
                    DialogResult res = MessageBox.Show(
                    "Une médicament portant ce nom existe déjà. Faut-il l'ajouter malgré tout?",
                        "Attention",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning
                    );

                    // Answering No returns without inserting and leaves ID as it was.
                    if (res == DialogResult.No)
                        return;

                }

				SqlManager.PrepareProcedure("INSERT_Medicament");
                SqlManager.Parameters.Add("[_IDType]", OleDbType.Integer).Value = DrugsType.ID;
                SqlManager.Parameters.Add("[_Rmq]", OleDbType.VarChar).Value = Remark;
                SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar).Value = Name;

				// The insert procedure returns the new key through the ref argument, and that
				// value is cast to int. The new object() only gives the ref argument a starting
				// value.
				object obj = new object();
				SqlManager.ExecuteNonQueryProcedure(ref obj);
                ID = (int)obj;
			}
			catch (Exception ex)
			{
                Log.Instance.Write(ex.Message, this, LogType.Error);
				throw;
			}
		}

		/// <summary>
		/// Removes the row whose key equals ID. The instance keeps its ID and fields afterwards.
		/// </summary>
		public void Delete()
		{
			try
			{
                SqlManager.PrepareProcedure("DELETE_Medicament");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = ID;
                SqlManager.ExecuteNonQueryProcedure();
            }
			catch (OleDbException ex)
			{
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
			}
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
		}

		/// <summary>
		/// Runs SELECT_MedicamentOnID for the current ID and copies the first returned row into a
		/// new DrugsManager. This instance is not changed. When no row matches, the method returns
		/// an instance with ID -1 and Empty true instead of null.
		/// </summary>
		public DrugsManager Create()
		{
			try
			{
                SqlManager.PrepareProcedure("SELECT_MedicamentOnID");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = ID;
                DataSet set = new DataSet();
                int count = SqlManager.ExecuteSqlProcedure(ref set);

				if (count > 0)
				{
                    DrugsManager manager = new DrugsManager();
                    manager.vEmpty = false;
                    manager.ID = (int)set.Tables[0].Rows[0]["id_Medicament"];
                    // A database null in Nom, Rmq or id_Type keeps the default value.
                    if (!set.Tables[0].Rows[0]["Nom"].Equals(DBNull.Value))
                        manager.Name = (string)set.Tables[0].Rows[0]["Nom"];
                    if (!set.Tables[0].Rows[0]["Rmq"].Equals(DBNull.Value))
                        manager.Remark = (string)set.Tables[0].Rows[0]["Rmq"];
                    if (!set.Tables[0].Rows[0]["id_Type"].Equals(DBNull.Value))
                        manager.DrugsType = DrugsTypeManager.Create((int)set.Tables[0].Rows[0]["id_Type"]);
					return manager;

				}

				return new DrugsManager();

			}
			catch (Exception ex)
			{
				Log.Instance.Write(ex.Message, "DrugManager.Update()", LogType.Error);
				throw;
			}

		}

        /// <summary>
        /// Puts the ID on a temporary instance and lets the instance Create do the lookup. For
        /// example, Create(12) gives the drug stored under 12, or an empty instance with ID -1 when
        /// none exists.
        /// </summary>
        public static DrugsManager Create(int _ID)
        {
            DrugsManager manager = new DrugsManager();
            manager.ID = _ID;
            return manager.Create();
        }

		[Browsable(false)]
		public int ID
		{
			get
			{
                return this.vIDMedic;
			}
			set
			{
                this.vIDMedic = value;
			}
		}

		[Editor(typeof(UILongTextEditor),typeof(UITypeEditor)), Description("Donne une remarque sur de médicaments"), Category("Médicament"), DisplayName("Remarque")]
		public string Remark
		{
			get
			{
                return this.vRemark;
			}
			set
			{
                this.vRemark = value;
			}
		}

		[Category("Médicament"), DisplayName("Nom"), Description("Donne le nom du médicaments")]
		public string Name
		{
			get
			{
                return this.vNom;
			}
			set
			{
                this.vNom = value;
			}
		}

		[Editor(typeof(UIDrugsTypeEditor),typeof(UITypeEditor)), Category("Médicament"), Description("Donne le type du médicaments"), DisplayName("Type de médicament")]
		public DrugsTypeManager DrugsType
		{
            get { return this.vDrugTypeManager; }
            set { vDrugTypeManager = value; }
		}

        [Browsable(false)]
        public bool Empty
        {
            get { return vEmpty; }
        }

        /// <summary>
        /// Name is null on a new instance, and also when Nom was null in the database, so ToString
        /// can return null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Converts through ToString, so a drug used as a string gives its name.
        /// </summary>
        public static implicit operator string(DrugsManager _Value)
        {
            return _Value.ToString(); 
        }
    }
}
