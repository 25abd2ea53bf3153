using System;
using System.Xml;
using System.IO;
using Utils.Logs;
using System.Collections.Generic;

namespace Utils.DataBase
{
	/// <summary>
	/// Cette classe fonctionne avec un fichier xml duquel lit les requêtes sql
	/// </summary>
	public class Xml2Sql
	{
		/// <summary>
        /// Conteneur des requêtes
        /// </summary>
        protected List<SqlQuery> vSqlQueries;
		/// <summary>
		/// Le chemin d'accès au fichier xml
		/// </summary>
		protected string vXmlFile = "";

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		/// <param name="_XmlFile">le chemin d'accès au fichier xml</param>
		public Xml2Sql(string _XmlFile)
		{
			vXmlFile = _XmlFile;
		}
		
		/// <summary>
		/// Charge les requetes sql en mémoire
		/// </summary>
		public virtual void Load()
		{
			m_Load();
		}

		/// <summary>
		/// Retourne le document xml
		/// </summary>
		/// <returns>Un document xml se trouvant à l'emplacement spécifié</returns>
		protected XmlDocument m_Load()
		{
			if (File.Exists(vXmlFile))
			{
				FileStream fs = File.Open(this.vXmlFile, FileMode.Open, FileAccess.Read);
				XmlDocument document = new XmlDocument();
				try
				{
					document.Load(fs);
				}
				finally
				{
					fs.Close();
				}
				XmlNodeList SqlQueries = document["SqlQueries"].ChildNodes;
				this.vSqlQueries = new List<SqlQuery>();
				SqlQuery tempSqlQuery;
                foreach (XmlNode node in SqlQueries)
                {
                    tempSqlQuery = new SqlQuery();
                    tempSqlQuery.Name = node["Name"].InnerText;
                    tempSqlQuery.Type = m_GetEnumFromText(node["Type"].InnerText);
                    tempSqlQuery.Sql = node["Sql"].InnerText;
                    vSqlQueries.Add(tempSqlQuery);
                }
				return document;
			}
            else
            {
                if (!File.Exists(vXmlFile))
                {
                    Logs.Log.Instance.Write(string.Format("The Xml file does not exist! Check \"{0}\"", vXmlFile), this, LogType.Error);
                }
                throw new Exception(string.Format("The Xml file does not exist! Check \"{0}\"", vXmlFile));
            } 
		}

        /// <summary>
        /// Retourne l'énumérateur corrspondant au texte passé en paramètre
        /// </summary>
        /// <param name="_Text">Le texte</param>
        /// <returns>Un QueryType</returns>
        private QueryType m_GetEnumFromText(string _Text)
        {
            switch (_Text)
            {
                case "NonQuery": return QueryType.NonQuery;
                case "ErroneousValue": return QueryType.ErroneousValue;
                case "Scalar": return QueryType.Scalar;
                case "Sql": return QueryType.Sql;
                default: throw new ArgumentException(string.Format("{0} does not exist in the QueryType enum!", _Text));
            }
        }

        /// <summary>
        /// Retourne une requete sql identifiée par le nom passé en paramètre.
        /// </summary>
        /// <param name="_SqlName">Le nom de la requete sql</param>
        /// <returns>La requete sql voulue</returns>
        public SqlQuery this[string _SqlName]
        {
            get
            {
                foreach(SqlQuery temp in this.vSqlQueries)
                {
                    if (temp.Name == _SqlName)
                    {
                        return (SqlQuery)temp.Clone();
                    }
                }
                Log.Instance.Write("Impossible to find the query [" + _SqlName + "]", this, LogType.Error);
                throw new ArgumentException("Impossible to find the query [" + _SqlName + "]");
            }
        }

        /// <summary>
        /// Retourne un conteneur de requetes sql.
        /// </summary>
        public SqlQuery[] SqlQueries
        {
            get
            {
                return vSqlQueries.ToArray();
            }
        }

        /// <summary>
        /// Retourne un tableau qui possède les noms des requêtes
        /// </summary>
        public string[] SqlQueriesNames 
        {
            get
            {
                try
                {
                    string[] temp = new string[this.vSqlQueries.Count];
                    for (int i = 0; i < temp.Length; i++)
                    {
                        temp[i] = this.vSqlQueries[i].Name;
                    }
                    return temp;
                }
                catch (Exception ex)
                {
                    Log.Instance.Write(ex, this, LogType.Warning);
                    return null;
                }
                
            }
        }
	}
}
