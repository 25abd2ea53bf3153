/*
 * Presenter that keeps a KeywordList in step with an IHighlightSettings view. Each view event
 * reads the view's current family name and its Keywords. Added appends them under that family,
 * deleted drops the family, and modified drops it and adds the new words, which replaces the whole
 * family. GetItem joins one family back into text.
 */
using System;
using Utils.Logs;
using PhoenixCards.IViewer;
using PhoenixCards.Class;

namespace PhoenixCards.Presenter
{
	/// <summary>
	/// Resume description for HightlightSettings.
	/// </summary>
	internal class HighlightSettings
	{
		#region Private Members
		private IHighlightSettings m_Viewer;
		/// <summary>
		/// Starts empty and changes only through the view's events.
		/// </summary>
		private KeywordList m_Keywords;
		#endregion
		#region Constructors
		public HighlightSettings(IHighlightSettings _Viewer)
		{
			m_Keywords = new KeywordList();
			m_Viewer = _Viewer;
			m_Viewer.KeywordsAdded +=new EventHandler(m_Viewer_KeywordsAdded);
			m_Viewer.KeywordsDeleted +=new EventHandler(m_Viewer_KeywordsDeleted);
			m_Viewer.KeywordsModified +=new EventHandler(m_Viewer_KeywordsModified);
		}
		#endregion
		#region Private Methods
		private void m_Viewer_KeywordsModified(object sender, EventArgs e)
		{
			m_Keywords.DeleteFamily(m_Viewer.KeywordsFamily.Name);
			m_Keywords.Add(m_Viewer.Keywords, m_Viewer.KeywordsFamily.Name);
		}
		private void m_Viewer_KeywordsDeleted(object sender, EventArgs e)
		{
			m_Keywords.DeleteFamily(m_Viewer.KeywordsFamily.Name);
		}
		private void m_Viewer_KeywordsAdded(object sender, EventArgs e)
		{
			m_Keywords.Add(m_Viewer.Keywords, m_Viewer.KeywordsFamily.Name);
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Keywords are joined with a space after each one, so "a" and "b" give "a b " with a
		/// trailing space; errors are logged and rethrown.
		/// </summary>
		public string GetItem(string _Family)
		{
			try
			{
				string lResultItem = "";
				foreach(string lKeyword in m_Keywords[_Family])
					lResultItem += lKeyword + " ";
				return lResultItem;
			}
			catch(Exception ex)
			{Log.Instance.Write(ex, this, LogType.Error); throw ex;}
		}
		#endregion
		#region Public Properties
		public KeywordItem[] Keywords
		{
			get {return m_Keywords.Items;}
		}
		#endregion
	}
}
