using System;

namespace PhoenixCards.IViewer
{
	/// <summary>
	/// Vue de la gestion des macros (fr_MacroSettings), lue et écoutée par le présentateur
	/// MacroSettings.
	/// </summary>
	public interface IMacroSettings
	{
		#region Events
		event EventHandler Loaded;
		event EventHandler MacroAdded;
		event EventHandler MacroModified;
		event EventHandler MacroDeleted;
		#endregion
		#region Properties
		/// <summary>
		/// Titre saisi de la macro (texte du menu).
		/// </summary>
		string MacroTitle { get; }
		/// <summary>
		/// Texte saisi de la macro (ajouté dans la fiche médicale).
		/// </summary>
		string MacroValue { get; }
		/// <summary>
		/// Chemin du fichier des macros.
		/// </summary>
		string XmlPath { get; }
		/// <summary>
		/// Titre de la macro choisie dans la liste.
		/// </summary>
		string SelectedTitleMacro { get; }
		#endregion
	}
}
