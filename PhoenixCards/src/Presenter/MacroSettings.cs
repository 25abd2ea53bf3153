/*
 * Presenter behind an IMacroSettings view that stores macros in an XML file and keeps a list of
 * them in memory. The file has a Macros root whose Macro children each hold a Title element and a
 * Value element. On the view's Loaded event it reads the file at XmlPath, or creates one with an
 * empty root, and rebuilds the list. Add, modify and delete read the title, text and selection
 * from the view, change the document, save it and update the list. Failures are logged and
 * rethrown so the view can report them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using PhoenixCards.IViewer;
using Utils.Logs;
using System.Collections.Generic;

namespace PhoenixCards.Presenter
{
	/// <summary>
	/// Class MacroSettings.
	/// </summary>
	public class MacroSettings
	{
		#region Private Members
		private IMacroSettings m_Viewer;
		private XmlDocument m_XmlDocument = new XmlDocument();
		/// <summary>
		/// Macro is a struct, so this list holds copies, and Remove finds an entry by the struct's
		/// Equals.
		/// </summary>
		private List<Macro> m_Macros = new List<Macro>();
		#endregion
		#region Constructors
		/// <summary>
		/// Class Constructor.
		/// </summary>
		public MacroSettings(IMacroSettings _Viewer)
		{
			// With no resolver, loading does not fetch external resources such as DTDs.
			m_XmlDocument.XmlResolver = null;
			m_Viewer = _Viewer;
			m_Viewer.Loaded +=new EventHandler(m_Viewer_Loaded);
			m_Viewer.MacroAdded +=new EventHandler(m_Viewer_MacroAdded);
			m_Viewer.MacroModified +=new EventHandler(m_Viewer_MacroModified);
			m_Viewer.MacroDeleted +=new EventHandler(m_Viewer_MacroDeleted);
		}
		#endregion

		#region Events Handlers
		private void m_Viewer_MacroModified(object sender, EventArgs e)
		{
			// Modification is remove then add, so a new title already taken by another macro is
			// refused first; if the add fails otherwise the old macro is already gone from the file.
			if(m_Viewer.MacroTitle != m_Viewer.SelectedTitleMacro && m_Macros.Exists(lMacro => lMacro.Title == m_Viewer.MacroTitle))
				throw new Exception("This node already exists");
			m_RemoveMacro(m_Viewer.SelectedTitleMacro);
			m_AddMacro(m_Viewer.MacroTitle, m_Viewer.MacroValue);
		}
		private void m_Viewer_MacroAdded(object sender, EventArgs e)
		{
			m_AddMacro(m_Viewer.MacroTitle, m_Viewer.MacroValue);
		}
		private void m_Viewer_MacroDeleted(object sender, EventArgs e)
		{
			// The title passed here only appears in a log line; m_RemoveMacro looks the macro up
			// by SelectedTitleMacro.
			m_RemoveMacro(m_Viewer.MacroTitle);
		}
		private void m_Viewer_Loaded(object sender, EventArgs e)
		{
			m_LoadFrame();
		}
		#endregion
		#region Private Methods
		private void m_AddMacro(string  _Title, string _Value)
		{
			try
			{
				// The macro comes from the view's boxes, not from the parameters. The document
				// must already be loaded, or m_XmlDocument["Macros"] below is null.
				Macro lMacroToAdd= m_SetMacroStruct();
				XmlNodeList lChildNodes = m_XmlDocument["Macros"].ChildNodes;
				foreach(XmlNode lChildNode in lChildNodes)
				{
					// Titles are compared exactly, so a title that differs only in case counts as
					// new; every child must have a Title element.
					if(lChildNode["Title"].InnerText == lMacroToAdd.Title)
					{
						throw new Exception("This node already exists");
					}
				}
				XmlElement lRootNode = m_XmlDocument.DocumentElement;

				// Create a new node in the document
				XmlElement lNode = m_XmlDocument.CreateElement("Macro");
				lRootNode.AppendChild(lNode);

				// Add a first node in the node
				lNode = m_XmlDocument.CreateElement("Title");
				XmlText lTextNode = m_XmlDocument.CreateTextNode(lMacroToAdd.Title);
				// LastChild is the new Macro element, and its own LastChild is the element just
				// appended to it.
				lRootNode.LastChild.AppendChild(lNode);
				lRootNode.LastChild.LastChild.AppendChild(lTextNode);

				lNode = m_XmlDocument.CreateElement("Value");
				lTextNode = m_XmlDocument.CreateTextNode(lMacroToAdd.Value);
				lRootNode.LastChild.AppendChild(lNode);
				lRootNode.LastChild.LastChild.AppendChild(lTextNode);

				// Save the document
				m_XmlDocument.Save(m_Viewer.XmlPath);
				Log.Instance.Write(String.Format("The macro \"{0}\" added into the file!", lMacroToAdd.Title), 
					this, LogType.Information);
				m_Macros.Add(lMacroToAdd);
			}
			catch(Exception ex)
			{
				Log.Instance.Write(ex, this, LogType.FATAL);
				throw ;
			}
		}
		private void m_RemoveMacro(string _Title)
		{
			try
			{
				Macro lMacroToRemove;
				// The result is ignored; when nothing matches, the default Macro's null Title
				// matches no node, so the loop below finds nothing.
				GetMacro(out lMacroToRemove, m_Viewer.SelectedTitleMacro);
				XmlNodeList lChildNodes = m_XmlDocument["Macros"].ChildNodes;
				foreach(XmlNode lChildNode in lChildNodes)
				{
					if(lChildNode["Title"].InnerText == lMacroToRemove.Title)
					{
						// Returning right after the removal avoids going on through a node list
						// that has just changed.
						m_XmlDocument["Macros"].RemoveChild(lChildNode);
						Log.Instance.Write(String.Format("The macro \"{0}\" deleted", lMacroToRemove.Title), 
							this, LogType.Information);
						m_XmlDocument.Save(m_Viewer.XmlPath);
						bool Result = m_Macros.Remove(lMacroToRemove);
						if(! Result)// If the deletion into the array was not made...must not exist!
							Log.Instance.Write(String.Format("Macro \"{0}\" not deleted from the memory array!", _Title), 
								this, LogType.FATAL);
						return;
					}
				}
				Log.Instance.Write(String.Format("The macro \"{0}\" does not exist", lMacroToRemove.Title), 
					this, LogType.FATAL);
				// Reached when no node matched; it only logs and saves the unchanged document.
				m_XmlDocument.Save(m_Viewer.XmlPath);
			}
			catch(Exception ex)
			{
				Log.Instance.Write(ex, this, LogType.Error);
				throw;
			}
		}
		/// <summary>
		/// Loads into the list afresh, so loading twice on the same instance lists each macro once.
		/// </summary>
		private void m_LoadFrame(bool _log)
		{
			FileStream lFileStream = null;
			if(File.Exists(m_Viewer.XmlPath))
			{
				try 
				{
					if(_log)
						Log.Instance.Write("The frame is loading the business data", this, LogType.Information);
					// The stream is closed in finally whether or not loading succeeds.
					lFileStream = File.Open(m_Viewer.XmlPath, FileMode.Open, FileAccess.ReadWrite);
					m_XmlDocument.Load(lFileStream);
					m_LoadMacros();
				}
				catch(Exception ex)
				{Log.Instance.Write(ex, this, LogType.Error); throw;}
				finally
				{
					if(lFileStream != null)
						lFileStream.Close();
				}
			}
			else
			{
				// A missing file is created with an empty Macros root, and the same text is loaded
				// into memory so the file and the document match.
				FileStream lFileStreamCreated = File.Create(m_Viewer.XmlPath);
				StreamWriter lStreamWriter = new StreamWriter(lFileStreamCreated);
				try
				{
					Log.Instance.Write(String.Format("The macro file [{0}] \r\nnot found! Creation of an empty one.", m_Viewer.XmlPath), 
						this, LogType.FATAL);
					string lXmlFirstLine = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
						"<!--\r\nOne macro is a text wich will be append in the " +
						" medical cards text area.\r\nThe Name attribute is the internal name of the menu\r\n" +
						"The Text value is the text to display in the menu\r\n" +
						"The Value attribute is the text to append in the medical card text box.\r\n" + 
						"-->\r\n<Macros>\r\n</Macros>";
					lStreamWriter.Write(lXmlFirstLine);
					lStreamWriter.Flush();
					m_XmlDocument.LoadXml(lXmlFirstLine);
					m_LoadMacros();
				}
				catch(Exception ex)
				{Log.Instance.Write(ex, this, LogType.Error); throw;}
				finally
				{
					if(lFileStreamCreated != null)
						lFileStreamCreated.Close();
				}
			}
		}
		private void m_LoadMacros()
		{
			// Clearing first keeps repeat loads from adding duplicates; every Macro child must
			// have Title and Value elements.
			XmlNodeList lMacroXmlNodeList = m_XmlDocument["Macros"].ChildNodes;
			Macro lMacro;
			m_Macros.Clear();
			foreach(XmlNode lMacroNode in lMacroXmlNodeList)
			{
				lMacro = new Macro();
				lMacro.Title = lMacroNode["Title"].InnerText;
				lMacro.Value = lMacroNode["Value"].InnerText;
				m_Macros.Add(lMacro);
			}
		}
		private void m_LoadFrame()
		{
			// The Loaded event path, which also logs that loading has started.
			m_LoadFrame(true);
		}
		private Macro m_SetMacroStruct()
		{
			Macro lMacro;
			lMacro.Title = m_Viewer.MacroTitle;
			lMacro.Value = m_Viewer.MacroValue;
			return lMacro;
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Searches the document rather than the list and returns the first matching title. On a
		/// miss it returns false and sets a default Macro.
		/// </summary>
		public bool GetMacro(out Macro _Macro, string _Title)
		{
			XmlNodeList lMacroXmlNodeList = m_XmlDocument["Macros"].ChildNodes;
			Macro lMacro;
			foreach(XmlNode lMacroNode in lMacroXmlNodeList)
				if(lMacroNode["Title"].InnerText == _Title)
				{
					Log.Instance.Write(String.Format("The macro \"{0}\" found", _Title), this, LogType.Information);
					lMacro.Title = lMacroNode["Title"].InnerText;
					lMacro.Value = lMacroNode["Value"].InnerText;
					_Macro = lMacro;
					return true;
				}
			Log.Instance.Write(String.Format("The macro \"{0}\" NOT found", _Title), 
				this, LogType.FATAL);
			_Macro = new Macro();
			return false;
		}
		/// <summary>
		/// Rereads the file without the start-of-load log entry; the result is null when the file
		/// holds no macros.
		/// </summary>
		public Macro[] LoadMacros()
		{
			m_LoadFrame(false);
			return Macros;
		}
		#endregion

		#region Properties
		public Macro[] Macros
		{
			get {
				// Callers get null rather than an empty array when the list is empty; otherwise
				// they get a copy of the list.
				if(m_Macros.Count == 0)
					return null;
				return m_Macros.ToArray(); }
		}
		#endregion
	}
}
