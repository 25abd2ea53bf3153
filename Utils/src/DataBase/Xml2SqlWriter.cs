using System;
using System.Xml;
using Utils.Logs;

namespace Utils.DataBase
{
    /// <summary>
    /// Permet de modifier le contenu du fichier xml ou se trouvent les requêtes sql.
    /// </summary>
    public class Xml2SqlWriter : Xml2Sql
    {
        /// <summary>
        /// Le document xml
        /// </summary>
        private XmlDocument vXmlDocument;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="_XmlPath">Le chemin d'accès au fichier xml.</param>
        public Xml2SqlWriter(string _XmlPath) : base(_XmlPath)
        {
        }

        /// <summary>
        /// Charge les requêtes
        /// </summary>
        public override void Load()
        {
            this.vXmlDocument = m_Load();
        }

        /// <summary>
        /// Ajoute un query dans le fichier xml.
        /// </summary>
        /// <param name="_SqlQuery">La requete sql à ajouter.</param>
        public void Add(SqlQuery _SqlQuery)
        {
            bool Exists = false;
            foreach (SqlQuery temp in this.vSqlQueries)
            {
                if (temp.Name == _SqlQuery.Name)
                {
                    Exists = true;
                    break;
                }
            }
            if (Exists)
            {
                Utils.Logs.Log.Instance.Write(string.Format("A query with the same name [{0}] already exists", _SqlQuery.Name), this, LogType.Error);
                throw new Exception(string.Format("A query with the same name [{0}] already exists", _SqlQuery.Name));
            }
            XmlElement root = this.vXmlDocument.DocumentElement;
            XmlElement newElement = this.vXmlDocument.CreateElement("SqlQuery");
            root.AppendChild(newElement);
            root = this.vXmlDocument.DocumentElement;
            newElement = this.vXmlDocument.CreateElement("Name");
            XmlText newTextElement = this.vXmlDocument.CreateTextNode(_SqlQuery.Name);
            root.LastChild.AppendChild(newElement); 
            root.LastChild.LastChild.AppendChild(newTextElement);
            newElement = this.vXmlDocument.CreateElement("Type");
            newTextElement = this.vXmlDocument.CreateTextNode(_SqlQuery.Type.ToString());
            root.LastChild.AppendChild(newElement);
            root.LastChild.LastChild.AppendChild(newTextElement);
            newElement = this.vXmlDocument.CreateElement("Sql");
            newTextElement = this.vXmlDocument.CreateTextNode(_SqlQuery.Sql);
            root.LastChild.AppendChild(newElement);
            root.LastChild.LastChild.AppendChild(newTextElement);
            this.vSqlQueries.Add(_SqlQuery);
            Utils.Logs.Log.Instance.Write(string.Format("New query added [{0}]!", _SqlQuery.Name), this, LogType.Information);
        }

        /// <summary>
        /// Met à jour la requête voulue par _Name
        /// </summary>
        /// <param name="_Name"> Le nom de la query que l'on veut modifier</param>
        /// <param name="_SqlQuery">La nouvelle requete remplaçant l'ancienne</param>
        public void Modify(string _Name, SqlQuery _SqlQuery)
        {
            XmlNodeList SqlQueries = this.vXmlDocument["SqlQueries"].ChildNodes;
            foreach (XmlNode node in SqlQueries)
            {
                    if (node["Name"].InnerText == _Name)
                    {
                        node["Name"].InnerText = _SqlQuery.Name;
                        node["Type"].InnerText = _SqlQuery.Type.ToString();
                        node["Sql"].InnerText = _SqlQuery.Sql;
                        SqlQuery refSql = this[_Name];
                        this.m_Replace(_SqlQuery, refSql);
                        Utils.Logs.Log.Instance.Write(string.Format("The node [{0}] modified!", _Name), this, LogType.Information);
                        return;
                    }
            }
            Utils.Logs.Log.Instance.Write(string.Format("The query [{0}] was NOT found. Modification aborded!", _Name), this, LogType.Warning);
        }

        /// <summary>
        /// Supprime la requête identifiée par _Name
        /// </summary>
        /// <param name="_Name">Le nom de la requête à supprimer</param>
        public void Remove(string _Name)
        {
            XmlNodeList SqlQueries = this.vXmlDocument["SqlQueries"].ChildNodes;
            foreach (XmlNode node in SqlQueries)
            {
                if (node["Name"].InnerText == _Name)
                {
                    this.vXmlDocument["SqlQueries"].RemoveChild(node);
                    SqlQuery refSql = this[_Name];
                    this.vSqlQueries.Remove(this.m_GetRefOf(refSql));
                    Utils.Logs.Log.Instance.Write(string.Format("The node [{0}] deleted!", _Name), this, LogType.Information);
                    return;
                }
            }
            Utils.Logs.Log.Instance.Write(string.Format("The query [{0}] was NOT found. Deletion aborded!", _Name), this, LogType.Warning);
        }
        
        /// <summary>
        /// Enregistre les modifications.
        /// </summary>
        public void Commit()
        {
            this.vXmlDocument.Save(this.vXmlFile);
            Utils.Logs.Log.Instance.Write("Modification of the Xml file committed!", this, LogType.Information);
        }

        /// <summary>
        /// Retourne une requete sql identifiée par le nom passé en paramètre.
        /// </summary>
        /// <param name="_SqlName">Le nom de la requete sql</param>
        /// <returns>La requete sql voulue</returns>
        public new SqlQuery this[string _SqlName]
        {
            get
            {
                return base[_SqlName];
            }
        }

        /// <summary>
        /// Retourne le référent d'un SqlQuery
        /// </summary>
        /// <param name="_ThisClone">Le SqlQuery fils</param>
        /// <returns>Le SqlQuery se trouvant dans la collection (parent)</returns>
        private SqlQuery m_GetRefOf(SqlQuery _ThisClone)
        {
            foreach (SqlQuery temp in this.vSqlQueries)
            {
                if (temp.Name == _ThisClone.Name)
                {
                    return temp;
                }
            }
            Utils.Logs.Log.Instance.Write(string.Format("The searched SqlQuery [{0}]does not exists",_ThisClone.Name), this, LogType.Error);
            throw new Exception(string.Format("The searched SqlQuery [{0}]does not exists",_ThisClone.Name));
        }

        /// <summary>
        /// Remplace une requète dans le conteneur de requêtes 
        /// </summary>
        /// <param name="_NewValue">La nouvelle requête</param>
        /// <param name="_OldValue">L'ancienne requête</param>
        private void m_Replace(SqlQuery _NewValue, SqlQuery _OldValue)
        {
            int Index = this.vSqlQueries.IndexOf(this.m_GetRefOf(_OldValue));
            this.vSqlQueries.Remove(this.m_GetRefOf(_OldValue));
            this.vSqlQueries.Insert(Index, _NewValue);
        }
    }
}
