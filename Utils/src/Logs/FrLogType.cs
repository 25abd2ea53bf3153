namespace Utils.Logs {
	/// <summary> FR:Énumère les type de log / EN:Shows type of log </summary>
	[System.Obsolete("Use LogType in state of FrLogType")] public enum FrLogType {
		/// <summary> FR:Divers / EN:Misc : Misc </summary>
		Divers = 0,
		/// <summary> FR:Déboguage / EN:Debug: Debugging </summary>
		Debug = 1,
		/// <summary> FR:Erreurs / EN:Error : Errors thrown </summary>
		Erreur = 2,
		/// <summary> FR:Information / EN: Infos : Fonctionnality events </summary>
		Information = 3,
		/// <summary> FR:Surveillances / EN:Watch : Application or acceptation Events </summary>
		Rapport = 4
	}
}
