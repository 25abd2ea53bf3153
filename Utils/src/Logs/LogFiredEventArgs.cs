/*
 * Carries the message, padded title and type of one log line to LogFired handlers; the values are
 * set once by the constructor and exposed read-only.
 */
using System;

namespace Utils.Logs
{
	#region LogFiredEventArgs
	/// <summary>
	/// Fournis des informations sur l'évènement de log apparu.
	/// </summary>
	public class LogFiredEventArgs : EventArgs
	{
		string vMessage;
		string vTitle;
		LogType vLogType;
		
		public LogFiredEventArgs(string _Message, string _Title, LogType _LogType)
		{
			vMessage = _Message;
			vTitle = _Title;
			vLogType = _LogType;
		}

		public string Message
		{
			get
			{
				return vMessage;
			}
		}

		public string Title
		{
			get
			{
				return vTitle;
			}
		}

		public LogType LogType
		{
			get
			{
				return vLogType;
			}
		}
	}
	#endregion
}
