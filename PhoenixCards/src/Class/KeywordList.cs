/*
 * Keeps named keyword families in a Hashtable that mirrors an XML file stored next to the
 * executable. Each family is a color name mapped to a space-separated keyword string. The
 * constructor loads the file, creating an empty Highlight root if the file is missing, then
 * rebuilds the array of family names that enumeration walks. Add and DeleteFamily edit the loaded
 * XML tree, save it to disk, then update the Hashtable and rebuild the name array, which keeps all
 * three in step. The indexer splits a family's keywords on single spaces, and the enumerators and
 * Items yield one KeywordItem per family, pairing its color with its keyword string.
 */
using System;

using System.IO;
using System.Xml;
using System.Collections;
using System.Text.RegularExpressions;

using Utils.Misc;
using Utils.Logs;

namespace PhoenixCards.Class
{
    public class KeywordList : IEnumerator, IEnumerable
    {
        /// <summary>
        /// Joined with a literal backslash, so the file lives directly in the directory returned by
        /// ApplicationPath.CommandPath.
        /// </summary>
        private string m_XmlPath = ApplicationPath.CommandPath + @"\Keywords.xml";
        /// <summary>
        /// Maps each family name, taken from a Color element, to that family's raw keyword string;
        /// keys stay unique because Hashtable.Add throws on a duplicate.
        /// </summary>
        private Hashtable m_Keywords = new Hashtable();
        /// <summary>
        /// Snapshot of the Hashtable keys in Hashtable order, replaced by a new array after each
        /// change; both enumerators index into it.
        /// </summary>
        private string[] m_KeywordFamilies;
        /// <summary>
        /// Held for the object's lifetime so Add and DeleteFamily edit the loaded tree and save it
        /// whole rather than reparsing the file.
        /// </summary>
        private XmlDocument m_XmlDocument = new XmlDocument();
        /// <summary>
        /// Position for the hand-written IEnumerator members; -1 means before the first family
        /// because MoveNext pre-increments.
        /// </summary>
        private int m_Index = -1;

        public KeywordList()
        {
            // Must run before m_RefreshList, which copies the keys that m_Load puts into the
            // Hashtable.
            m_Load();
            m_RefreshList();
        }

        private void m_Load()
        {
            FileStream file = null;

            try
            {
                // A missing file is created with an empty Highlight root, so the load below always
                // finds that element and starts with zero families.
                if (!File.Exists(m_XmlPath))
                {
                    try
                    {
                        string toWrite = 
                                      "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
                                      "<Highlight>\r\n" +
                                      // Empty
                                      "</Highlight>";

                        file = File.Create(m_XmlPath);
                        StreamWriter writer = new StreamWriter(file);

                        writer.Write(toWrite);
                        writer.Flush();
                        writer.Close();
                        file.Close();
                    }
                    catch (Exception exception)
                    {
                        Log.Instance.Write(exception, this, LogType.EXCEPTION);
                        // Rethrown after logging, so the outer catch logs it a second time and
                        // construction fails.
                        throw;
                    }
                }

                Log.Instance.Write("Loading of the keywords", this, LogType.Information);

                // Closed in the finally once parsing is done, so Add and DeleteFamily can later
                // save to the same path.
                file = File.Open(m_XmlPath, FileMode.Open, FileAccess.ReadWrite);
                // A null resolver stops the loader from fetching any external DTD or entity the
                // file refers to.
                m_XmlDocument.XmlResolver = null;
                m_XmlDocument.Load(file);

                // Any child of Highlight lacking a Color or Keywords element makes node[...]
                // return null and throws; a repeated Color text throws from Hashtable.Add.
                XmlNodeList keywordList = m_XmlDocument["Highlight"].ChildNodes;

                foreach (XmlNode node in keywordList)
                {
                    m_Keywords.Add(node["Color"].InnerText, node["Keywords"].InnerText);
                }
            }
            catch (Exception exception)
            {
                Log.Instance.Write(exception, this, LogType.EXCEPTION);
                throw;
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
        }

        /// <summary>
        /// Flattens a multi-line keyword block to one line: each CRLF, CR or LF becomes a space,
        /// then each pair of spaces becomes one, so "if\r\nelse" becomes "if else".
        /// </summary>
        private string m_TrimKeywords(string _Keywords)
        {
            _Keywords = _Keywords.Replace("\r\n", " ");
            _Keywords = _Keywords.Replace("\r", " ");
            _Keywords = _Keywords.Replace("\n", " ");
            // Remove double spaces in the keywords
            _Keywords = _Keywords.Replace("  ", " ");

            return _Keywords;
        }

        private void m_RefreshList()
        {
            // Build the array of keyword families
            m_KeywordFamilies = new string[m_Keywords.Keys.Count];

            // Starts at -1 and is pre-incremented, so the first key lands at index 0 and the last
            // at Count - 1.
            int ctrArray = -1;

            foreach (object value in m_Keywords.Keys)
            {
                m_KeywordFamilies[++ctrArray] = (string)value;
            }
        }

        /// <summary>
        /// This method allow you to add a new keyword in the dictionary
        /// </summary>
        /// <param name="_Keyword">The keyword to add in the dictionary</param>
        /// <param name="_KeywordFamily">The keyword family, used to separate words</param>
        public void Add(string _Keyword, string _KeywordFamily)
        {
            try
            {
                // A family that already exists is logged and skipped, leaving both the file and
                // the in-memory data unchanged.
                if (m_Keywords.Contains(_KeywordFamily))
                {
                    Log.Instance.Write(string.Format("This family \"{0}\" already exists. Impossible to add"
                                       , _KeywordFamily), this, LogType.Error);
                    return;
                }

                // The new Family element is appended last, so root.LastChild below is that element
                // and root.LastChild.LastChild is the child just appended to it.
                XmlElement root = m_XmlDocument.DocumentElement;
                XmlElement element = m_XmlDocument.CreateElement("Family");
                root.AppendChild(element);

                // color
                element = m_XmlDocument.CreateElement("Color");

                // The family name becomes the text of Color, the same place m_Load reads keys
                // from.
                XmlText txt = m_XmlDocument.CreateTextNode(_KeywordFamily);
                root.LastChild.AppendChild(element);
                root.LastChild.LastChild.AppendChild(txt);

                // keyword position ...
                element = m_XmlDocument.CreateElement("Keywords");
                // Normalized before storing, so the file and the Hashtable hold the same
                // single-line string.
                _Keyword = m_TrimKeywords(_Keyword);
                txt = m_XmlDocument.CreateTextNode(_Keyword);

                root.LastChild.AppendChild(element);
                root.LastChild.LastChild.AppendChild(txt);

                // If the save throws, the Hashtable and name array are left without the family,
                // although the in-memory XML tree already contains it.
                m_XmlDocument.Save(m_XmlPath);

                Log.Instance.Write(string.Format("The keyword \"{0}\" is added into the file!", _Keyword), this, LogType.Information);

                m_Keywords.Add(_KeywordFamily, _Keyword);
                // Rebuilt so enumeration and Items include the new family.
                m_RefreshList();
            }
            catch (Exception exception)
            {
                Log.Instance.Write(exception, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// This method return an array of keywords for a given keyword family
        /// </summary>
        /// <param name="_Family">The family of keyword to get</param>
        /// <returns></returns>
        public string[] this[string _Family]
        {
            get
            {
                // An unknown family returns null from the Hashtable; it is logged and treated as
                // empty, so the result is a one-element array holding an empty string.
                string keywords = (string)m_Keywords[_Family];

                if (keywords == null)
                {
                    Log.Instance.Write("The keywords string is null!", this, LogType.Error);
                    keywords = "";
                }

                // The space is a regex pattern here; "if else for" yields three entries.
                return Regex.Split(keywords, " ");
            }
        }


        /// <summary>
        /// this method return items list in a array collection!
        /// </summary>
        public KeywordItem[] Items
        {
            get
            {
                System.Collections.Generic.List<KeywordItem> items = new System.Collections.Generic.List<KeywordItem>();
                // Iterates through GetEnumerator, not the m_Index members, so reading Items leaves
                // the Current/MoveNext position unchanged.
                foreach (KeywordItem item in this)
                {
                    items.Add(item);
                }

                return items.ToArray();
            }
        }

        /// <summary>
        /// This method allow you to delete the keyword family
        /// </summary>
        /// <param name="_KeywordFamily">The family to delete</param>
        public void DeleteFamily(string _KeywordFamily)
        {
            try
            {
                // Families are matched by their Color text; the method returns right after
                // removing a match, so the foreach does not continue over the changed child list.
                XmlNodeList nodeList = m_XmlDocument["Highlight"].ChildNodes;

                // Loop all the nodes of keyword
                foreach (XmlNode node in nodeList)
                {
                    // Check if the node exists
                    if (node["Color"].InnerText == _KeywordFamily)
                    {
                        // Delete the family
                        m_XmlDocument["Highlight"].RemoveChild(node);
                        Log.Instance.Write(string.Format("The keyword family \"{0}\" deleted", _KeywordFamily), this, LogType.Information);
                        // Save the file
                        m_XmlDocument.Save(m_XmlPath);
                        // Remove this item from the table
                        try { m_Keywords.Remove(_KeywordFamily); }
                        catch (Exception exception)
                        {
                            Log.Instance.Write(string.Format("Keyword family \"{0}\" not deleted from the memory array! [{1}]",
                                               _KeywordFamily, exception.Message), this, LogType.Error);
                        }
                        m_Keywords.Remove(_KeywordFamily);
                        // Rebuilt so enumeration no longer yields the deleted family.
                        m_RefreshList();

                        return;
                    }
                }

                // With no match, the method logs an error and saves the unchanged document again
                // without throwing.
                Log.Instance.Write(string.Format("The keyword family \"{0}\" does not exist", _KeywordFamily), this, LogType.Error);
                m_XmlDocument.Save(m_XmlPath);
            }
            catch (Exception exception)
            {
                Log.Instance.Write(exception, this, LogType.EXCEPTION);
                throw;
            }
        }

        #region IEnumerator Membres

        public object Current
        {
            get
            {
                if (m_KeywordFamilies == null)
                {
                    InvalidOperationException exception = new InvalidOperationException("The list of keywords families is null");
                    Log.Instance.Write(exception, this, LogType.EXCEPTION);
                    throw exception;
                }

                // A fresh item is built on each read from the family at m_Index; before the first
                // MoveNext or past the end, the array access throws IndexOutOfRangeException.
                KeywordItem item = new KeywordItem();
                item.Keywords = (string)m_Keywords[m_KeywordFamilies[m_Index]];
                item.Color = m_KeywordFamilies[m_Index];

                return item;
            }
        }

        public bool MoveNext()
        {
            if (m_KeywordFamilies == null)
            {
                InvalidOperationException exception = new InvalidOperationException("The list of keywords families is null");
                Log.Instance.Write(exception, this, LogType.EXCEPTION);
                throw exception;
            }

            // From -1, the first call moves to 0; once m_Index reaches the family count this
            // returns false, and it keeps returning false until Reset.
            return (++m_Index < m_KeywordFamilies.Length);
        }

        public void Reset()
        {
            m_Index = -1;
        }

        #endregion

        #region IEnumerable Membres

        /// <summary>
        /// Iterator block: each foreach gets its own state, independent of m_Index, and walks the
        /// array that was current when iteration began, even if Add or DeleteFamily replace it.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            KeywordItem item;

            foreach (string keyFamily in m_KeywordFamilies)
            {
                item = new KeywordItem();
                item.Color = keyFamily;
                item.Keywords = (string)m_Keywords[keyFamily];

                yield return item;
            }
        }

        #endregion
    }
}
