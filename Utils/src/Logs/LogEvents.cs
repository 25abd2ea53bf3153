using System;

namespace Utils.Logs
{
	#region Class log

	#region Delegate d'événements
	public delegate void LogFiredEventHandler(object sender, LogFiredEventArgs args);
	#endregion
	
	/// <summary>
	/// Permet d'écrire des logs.
	/// </summary>
	public partial class Log
	{
		#region Events
		public event LogFiredEventHandler LogFired;

		/// <summary>
		/// Renvoi un évènement de log levé.
		/// </summary>
		/// <param name="args">Arguments associés à l'évènement.</param>
		protected virtual void OnLogFired(LogFiredEventArgs args)
		{
			// Handlers added after this check still see the same event; with none attached nothing
			// is raised.
			if(LogFired != null)
			{
				LogFired(this, args);
			}
		}
		#endregion
	}
	#endregion
}
