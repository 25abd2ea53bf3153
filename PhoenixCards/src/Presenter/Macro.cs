using System;

namespace PhoenixCards.Presenter
{
	/// <summary>
	/// Une macro: le titre affiché dans le menu et le texte ajouté dans la fiche médicale.
	/// </summary>
	public struct Macro
	{
		public string Title;
		public string Value;
	}
}
