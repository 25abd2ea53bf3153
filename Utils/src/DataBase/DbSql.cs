
namespace Utils.DataBase
{
	/// <summary>
	/// Cette classe contient les methodes de bases de dialogue avec les bases de données.
	/// </summary>
	public abstract class DbSql
	{
		/// <summary>
		/// Chaîne connexion
		/// </summary>
		protected string vConnectionString = "";
		/// <summary>
		/// Chaîne complète de connexion
		/// </summary>
		protected string vFullString = "";
		/// <summary>
		/// Requête en clair
		/// </summary>
		protected string vSqlQuery = "";

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        protected DbSql()
        {
        }
		
		/// <summary>
		/// Retourne le dernier Id
		/// </summary>
		/// <returns>Le dernier Id de l'insert</returns>
		protected abstract object LastID();

		/// <summary>
		/// Execute la requète contenue dans Sql.
		/// </summary>
		/// <param name="_ds">Les données renvoyées par l'execution de la requête</param>
		/// <returns>Un code d'erreur</returns>
		public abstract int ExecuteSql(string _SqlQuery, ref System.Data.DataSet _ds, bool _IsManagedConnection);

        /// <summary>
        /// Execute la requète contenue dans Sql.
        /// </summary>
        /// <param name="_ds">Les données renvoyées par l'execution de la requête</param>
        /// <returns>Un code d'erreur</returns>
        public abstract int ExecuteSql(string _SqlQuery, ref System.Data.DataSet _ds);
		
		/// <summary>
		/// Execute la requête contenue dans Sql.
		/// </summary>
		/// <param name="_ds">Les données renvoyées par l'execution de la requête</param>
		/// <returns>Un code d'erreur</returns>
		public abstract int ExecuteSql(ref System.Data.DataSet _ds);

		/// <summary>
		/// Execute la commande Sql et renvoie un object
		/// </summary>
		/// <returns>L'objet à la premiere colonne de la première ligne</returns>
		public abstract object ExecuteScalar(string _SqlQuery, bool _IsManagedConnection);

        /// <summary>
        /// Execute la commande Sql et renvoie un object
        /// </summary>
        /// <returns>L'objet à la premiere colonne de la première ligne</returns>
        public abstract object ExecuteScalar(string _SqlQuery);

		/// <summary>
		/// Execute la commande Sql et renvoie un object
		/// </summary>
		/// <returns>L'objet à la premiere colonne de la première ligne</returns>
		public abstract object ExecuteScalar();

		/// <summary>
		/// Execute une commande Sql et renvoie un nombre qui représente le nombre de colonnes affectées
		/// </summary>
		/// <returns>Le nombre de colonne(s) affectée(s)</returns>
		public abstract int ExecuteNonQuery(string _SqlQuery, bool _IsManagedConnection);

        /// <summary>
        /// Execute une commande Sql et renvoie un nombre qui représente le nombre de colonnes affectées.
        /// </summary>
        /// <returns>Le nombre de colonne(s) affectée(s)</returns>
        public abstract int ExecuteNonQuery(string _SqlQuery);

		/// <summary>
		/// Execute une commande Sql et renvoie un nombre qui représente le nombre de colonnes affectées.
		/// </summary>
		/// <returns>Le nombre de colonne(s) affectée(s)</returns>
		public abstract int ExecuteNonQuery();

		/// <summary>
		/// Execute une commande Sql et renvoie un nombre qui représente le nombre de colonnes affectées, ainsi que la fonction LastID()
		/// </summary>
		/// <param name="_LastID">Le dernier Id</param>
		/// <returns>Le nombre de colonne(s) affectée(s)</returns>
		public virtual int ExecuteNonQuery(string _SqlQuery, bool _IsManagedConnection, ref object _LastID)
		{
			// LastID reads the connection the query ran on, so a managed connection is opened here
			// and closed only after it.
			if (_IsManagedConnection)
			{
				this.Open();
			}
			try
			{
				int queryResult = this.ExecuteNonQuery(_SqlQuery, false);
				_LastID = this.LastID();
				return queryResult;
			}
			finally
			{
				if (_IsManagedConnection)
				{
					this.Close();
				}
			}
		}

        /// <summary>
        /// Execute une commande Sql et renvoie un nombre qui représente le nombre de colonnes affectées, ainsi que la fonction LastID()
        /// </summary>
        /// <param name="_LastID">Le dernier Id</param>
        /// <returns>Le nombre de colonne(s) affectée(s)</returns>
        public virtual int ExecuteNonQuery(string _SqlQuery, ref object _LastID)
        {
            return this.ExecuteNonQuery(_SqlQuery, true, ref _LastID);
        }
		
		/// <summary>
		/// Execute une commande Sql et renvoie un nombre qui représente le nombre de colonnes affectées, ainsi que la fonction LastID()
		/// </summary>
		/// <param name="_LastID">Le dernier Id</param>
		/// <returns>Le nombre de colonne(s) affectée(s)</returns>
		public virtual int ExecuteNonQuery(ref object _LastID)
		{
			return this.ExecuteNonQuery(this.SqlQuery, true, ref _LastID);
		}

		/// <summary>
		/// Prépare le stored procedure avec sa requête Sql.
		/// </summary>
		public abstract void PrepareProcedure(string _ProcedureName, bool _IsManagedConnection);

        /// <summary>
        /// Prépare le stored procedure avec sa requête Sql.
        /// </summary>
        public abstract void PrepareProcedure(string _ProcedureName);

		/// <summary>
		/// Execute la requête contenue dans Sql.
		/// </summary>
		/// <param name="_ds">Les données renvoyées par l'execution de la requête</param>
		/// <returns>Un code d'erreur</returns>
		public abstract int ExecuteSqlProcedure(ref System.Data.DataSet _ds);

		/// <summary>
		/// Execute la commande Sql et renvoie un object
		/// </summary>
		/// <returns>L'objet à la premiere colonne de la première ligne</returns>
		public abstract object ExecuteScalarProcedure();

        /// <summary>
        /// Execute une commande Sql et renvoie un nombre qui représente le nombre de colonnes affectées
        /// </summary>
        /// <returns>Le nombre de colonne(s) affectée(s)</returns>
        public abstract int ExecuteNonQueryProcedure();

		/// <summary>
		/// Execute une commande Sql et renvoie un nombre qui représente le nombre de colonnes affectées, ainsi que la fonction LastID()
		/// </summary>
		/// <param name="_LastID">Le dernier Id</param>
		/// <returns>Le nombre de colonne(s) affectée(s)</returns>
		public abstract int ExecuteNonQueryProcedure(ref object _LastID);

		/// <summary>
		/// Ouvre la connexion à la base de données
		/// </summary>
		/// <returns>Retourne si l'ouverture á marché ou non.</returns>
		public abstract bool Open();

		/// <summary>
		/// Ferme la connexion à la base de données
		/// </summary>
		public abstract void Close();

		/// <summary>
		/// Retourne le type de la connexion
		/// </summary>
		public abstract System.Data.ConnectionState ConnectionState
		{
			get;
		}

		/// <summary>
		/// Retourne l'exception s'il y a eu un problème au moment de l'ouverture de la connexion
		/// </summary>
		public abstract System.Exception OpenError
		{
			get;
		}

		/// <summary>
		/// Retourne la chaîne de connexion
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return this.vConnectionString;
			}
		}
		
		/// <summary>
		/// Retourne les paramètres pour la procédure
		/// </summary>
		public virtual System.Data.Common.DbParameterCollection Parameters
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// Retourne ou configure la query
		/// </summary>
		public abstract string SqlQuery
		{
			get;
			set;
		}
	}
}
