/*
 * Holds one named SQL text with $name-$ placeholders and a QueryType. Callers fill placeholders
 * through the string indexer, which rewrites Sql in place. IsQuerySet turns true only once Sql is
 * non-empty and contains no '$'. ArgumentNames scans the current Sql for placeholder names. Clone
 * copies Name, Sql and Type into a new instance, so filling the copy leaves the source's text
 * unchanged.
 */
using System;
using System.Collections.Generic;

namespace Utils.DataBase
{
    public class SqlQuery : ICloneable
    {
        private string[] vArgumentNames;
        private string vSql;

        #region Property
        public string Name { get; set; }
        public QueryType Type { get; set; }

        public string Sql
        {
            get
            {
                return this.vSql;
            }
            set
            {
                this.vSql = value;
            }
        }

        public string[] ArgumentNames
        {
            get
            {
                // While vArgumentNames is null, names are rescanned from the current Sql on each
                // get, so the list shrinks as placeholders are filled.
                if (this.vArgumentNames == null)
                {
                    return m_ArgumentNames(-1, new List<string>()).ToArray();
                }
                else
                {
                    return vArgumentNames;
                }
            }
        }

        public string this[string _ArgumentName]
        {
            set
            {
                // Matching is exact and case-sensitive. A missing placeholder is logged as a
                // warning and then raises ArgumentException; otherwise every occurrence is
                // replaced.
                if (!this.Sql.Contains("$" + _ArgumentName + "-$"))
                {
                    Utils.Logs.Log.Instance.Write(string.Format("The argument [{0}] does not exist in the query",_ArgumentName), this, Utils.Logs.LogType.Warning);
                    throw new ArgumentException(string.Format("The argument [{0}] does not exist in the query",_ArgumentName));
                }
                this.Sql = this.Sql.Replace("$" + _ArgumentName + "-$",value);
            }
        }

        public bool IsQuerySet
        {
            get
            {
                // A '$' anywhere, even outside a placeholder, counts as unfilled.
                if (this.Sql == null || this.Sql == "")
                {
                    return false;
                }
                else if (this.Sql.Contains("$"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion

        private List<string> m_ArgumentNames(int _Index, List<string> _Names)
        {
            if (this.Sql == "")
            {
                return new List<string>();
            }
            int OldIndex = _Index;
            // For Sql "a=$id-$", a start of -1 finds '$' at 2. The name is Substring(3, 5-2-1) =
            // "id". Recursion resumes at 6, the closing '$', and the next search from 7 returns
            // -1, which ends the scan.
            _Index = this.Sql.IndexOf("$", _Index+1);
            if (OldIndex < _Index && OldIndex < this.Sql.Length)
            {
                string temp = this.Sql.Substring(_Index+1, this.Sql.IndexOf("-$", _Index) - _Index-1);
                _Names.Add(temp);
                return m_ArgumentNames(_Index + temp.Length+2, _Names);
            }
            else
            {
                return _Names;
            }
        }

        public override string ToString()
        {
            return string.Format("{0} [{1} - {2}]",this.Name,this.Type,this.IsQuerySet? "Set": "Not set");
        }

        #region ICloneable Members

        public object Clone()
        {
            SqlQuery temp = new SqlQuery();
            temp.Name = this.Name;
            temp.Sql = this.Sql;
            temp.Type = this.Type;
            return temp;
        }

        #endregion
    }
}
