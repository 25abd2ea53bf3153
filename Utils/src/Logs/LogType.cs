namespace Utils.Logs
{
	/// <summary> FR:Énumère les types de log / EN:Shows type of log </summary>
	/// <remarks>Les anciennes orthographes restent comme alias de la valeur qu'elles désignent ; déclarées
	/// avant, elles laissent ToString écrire le nom complet.</remarks>
	[System.Flags]
	public enum LogType
	{
		ERROR = Error,
		ERR = Error,
		ERREUR = Error,
		INFORMATION = Information,
		INFO = Information,
		MESSAGE = Information,
		WARNING = Warning,
		Ex = EXCEPTION,

		Miscellaneous = 0,
		Debug = 1,
		Error = 2,
		Information = 4,
		Warning = 8,
		EXCEPTION = 16,
		FATAL = 32,
		FILE_AND_CONSOLE = 64
	}
}
