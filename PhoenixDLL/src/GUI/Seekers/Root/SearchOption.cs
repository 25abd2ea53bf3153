namespace PhoenixDLL.GUI.Seekers.Root
{
	/// <summary>
	/// Manière de comparer le texte saisi dans un chercheur.
	/// </summary>
	public enum SearchOption
	{
		/// <summary>
		/// Le champ commence par le texte saisi; la recherche suit la frappe.
		/// </summary>
		IsConformed,
		/// <summary>
		/// Le champ contient le texte saisi; la recherche part sur "ENTREE".
		/// </summary>
		Contains
	}
}
