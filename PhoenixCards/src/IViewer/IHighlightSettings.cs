using System;
using System.Drawing;

namespace PhoenixCards.IViewer
{
	/// <summary>
	/// Vue de la gestion de la coloration (fr_HighlightSettings), écoutée par le présentateur
	/// HighlightSettings. Une famille de mots-clés porte le nom de sa couleur.
	/// </summary>
	public interface IHighlightSettings
	{
		#region Events
		event EventHandler KeywordsAdded;
		event EventHandler KeywordsDeleted;
		event EventHandler KeywordsModified;
		#endregion
		#region Properties
		/// <summary>
		/// La famille choisie: sa couleur, dont le nom (Name) est celui de la famille.
		/// </summary>
		Color KeywordsFamily { get; }
		/// <summary>
		/// Les mots-clés de la famille, séparés par des espaces.
		/// </summary>
		string Keywords { get; }
		#endregion
	}
}
