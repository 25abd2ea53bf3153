using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;

namespace Utils.Logs
{
	public partial class Log
	{
		/// <summary>
		/// Single shared instance created with the class; the constructor is protected, so callers
		/// go through Instance, GetInstance or InstanceOf.
		/// </summary>
		static readonly Log refLog = new Log();

		private FileInfo vFileToLog;
		private System.Diagnostics.Stopwatch vStopWatch = new System.Diagnostics.Stopwatch();

		#region Constructeurs
		protected Log()
		{

		}
		#endregion

		#region Instance

		/// <summary>
		/// Retourne le singleton de la class, vérifie si le fichier log existe.
		/// </summary>
		/// <returns>Une instance du fichier log</returns>
		public static Log GetInstance()
		{
			// Runs on every access, so the target file is re-chosen each time and a full file is
			// rolled over before the next write; under the lock Write takes, so two threads do not
			// both create the next file.
			lock (refLog)
			{
				refLog.TestFile();
			}

			return refLog;
		}
		#endregion

		#region Write

		/// <summary>
		/// Rajouter une ligne dans le fichier log.
		/// </summary>
		/// <param name="_Msg">Message à écrire dans le journal.</param>
		public void Write(string _Msg)
		{
			try
			{
				Write(_Msg, "", LogType.Miscellaneous);
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Rajouter une ligne dans le fichier log.
		/// </summary>
		/// <param name="_Msg">Message à écrire dans le journal.</param>
		/// <param name="_Title">Titre pour le message.</param>
		public void Write(string _Msg, string _Title)
		{
			try
			{
				Write(_Msg, _Title, LogType.Miscellaneous);
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Rajouter une ligne dans le fichier log.
		/// </summary>
		/// <param name="_Msg">Message à écrire dans le journal.</param>
		/// <param name="_Sender">Sender du message.</param>
		/// <param name="_Type">Type du message.</param>
		public void Write(string _Msg, object _Sender, LogType _Type)
		{
			// Frame 2 skips this method and the Write overload that called it, so the title names
			// the caller of that overload, as with Write(Exception, object, LogType).
			System.Diagnostics.StackFrame stFrame =
				new System.Diagnostics.StackFrame(2, false);

			// Throws if _Sender is null.
			string Title = "[" + _Sender.GetType().ToString() + "] " + stFrame.GetMethod();

			Write(_Msg, Title, _Type);
		}
		/// <summary>
		/// Rajouter une ligne dans le fichier log.
		/// </summary>
		/// <param name="_Ex">Exception à écrire dans le log.</param>
		/// <param name="_Sender">Sender de l'exception.</param>
		/// <param name="_Type">Type du message.</param>
		public void Write(Exception _Ex, object _Sender, LogType _Type)
		{
			Write(_Ex.Message, _Sender, _Type);
		}


		/// <summary>
		/// Rajouter une ligne dans le fichier log.
		/// </summary>
		/// <param name="_Msg">Message à écrire dans le journal.</param>
		/// <param name="_ClassType">Sender du message.</param>
		/// <param name="_Type">Type du message.</param>
		public void Write(string _Msg, System.Type _ClassType, LogType _Type)
		{
			System.Diagnostics.StackFrame stFrame =
				new System.Diagnostics.StackFrame(2, false);

			string Title = "[" + _ClassType.ToString() + "] " + stFrame.GetMethod();

			Write(_Msg, Title, _Type);
		}
		/// <summary>
		/// Rajouter une ligne dans le fichier log.
		/// </summary>
		/// <param name="_Ex">Exception à écrire dans le log.</param>
		/// <param name="_ClassType">Sender de l'exception.</param>
		/// <param name="_Type">Type du message.</param>
		public void Write(Exception _Ex, System.Type _ClassType, LogType _Type)
		{
			Write(_Ex.Message, _ClassType, _Type);
		}


		/// <summary>
		/// Rajouter une ligne dans le fichier log.
		/// </summary>
		/// <param name="_Msg">Message à écrire dans le journal.</param>
		/// <param name="_Title">Titre pour le message.</param>
		/// <param name="_Type">Type du message.</param>
		public void Write(string _Msg, string _Title, LogType _Type)
		{
			lock (this)
			{
				string sType = _Type.ToString();
				// Pads the type name to the length of "Miscellaneous", the longest name the
				// padding assumes, so the columns line up; longer names get no padding.
				int iSpacesNeeded = LogType.Miscellaneous.ToString().Length - sType.Length;
				string strAdd = "";

				for (int i = 0; i < iSpacesNeeded; i++)
				{
					strAdd += " ";
				}
				sType += strAdd;

				strAdd = "";

				// Pads titles to 50 characters; longer titles are kept whole and push the columns
				// out.
				iSpacesNeeded = 50 - _Title.Length;
				for (int i = 0; i < iSpacesNeeded; i++)
				{
					strAdd += " ";
				}

				_Title += strAdd;

				// Separators are removed from the message so one entry stays one line with a fixed
				// number of cells.
				_Msg = _Msg.Replace(CellSeparator, " ");
				_Msg = _Msg.Replace(LineSeparator, " ");

				// Each line ends with a trailing separator, matching the first entry written by
				// TestFile.
				string toWrite = DateTime.Now.ToString() + CellSeparator + sType + CellSeparator +
					_Title + CellSeparator + _Msg + CellSeparator;
				
				StreamWriter log;

				try
				{
					log = vFileToLog.AppendText();

					log.WriteLine(toWrite);

					log.Close();
				}
				catch (System.Threading.ThreadStateException ex1)
				{
					// Calls back into this method through Instance; lock(this) is re-entrant on
					// the same thread, so this does not deadlock.
					Instance.Write(ex1.Message, this, LogType.Error);
				}
				catch (System.Threading.ThreadAbortException)
				{
					//Fermeture du programme;
				}
				catch(Exception ex2)
				{
                    throw new Exception("Erreur dans l'écriture des logs" + ex2.Message);
				}
			}

			// Raised outside the lock, so handlers may log again without holding it; the title
			// passed on already carries its padding.
			LogFiredEventArgs LogFiredArgs = new LogFiredEventArgs(_Msg, _Title, _Type);
			OnLogFired(LogFiredArgs);
		}
		/// <summary>
		/// Rajouter une ligne dans le fichier log.
		/// </summary>
		/// <param name="_Ex">Exception à écrire dans le log.</param>
		/// <param name="_Title">Titre.</param>
		/// <param name="_Type">Type du message.</param>
		public void Write(Exception _Ex, string _Title, LogType _Type)
		{
			Write(_Ex.Message, _Title, _Type);
		}
		#endregion

		#region Chronometer
		/// <summary>
		/// Redémarrer le chronomètre du log.
		/// </summary>
		public void RestartWatch()
		{
			vStopWatch.Reset();
			vStopWatch.Start();
		}
		/// <summary>
		/// Démarrer le chronomètre du log.
		/// </summary>
		/// <returns>Indique si le chronomètre est bien démarré.</returns>
		public bool StartWatch()
		{
			if (vStopWatch.IsRunning)
			{
				return false;
			}
			else
			{
				vStopWatch.Start();
				return true;
			}
		}
		/// <summary>
		/// Arrêter le chronomètre du log et marque automatiquement le temps écoulé.
		/// </summary>
		/// <param name="_Title">Titre associé au temps écoulé.</param>
		/// <returns>Indique si le chronomètre est bien arrêté.</returns>
		public bool StopWatch(string _Title)
		{
			if (!vStopWatch.IsRunning)
			{
				return false;
			}
			else
			{
				vStopWatch.Stop();
				// The hours are counted in the minutes, so 1 h 2 min 3 s reads as "62 min 3 sec".
				Write("Elapsed time: " + (int)vStopWatch.Elapsed.TotalMinutes + " min " + vStopWatch.Elapsed.Seconds + " sec " + vStopWatch.Elapsed.Milliseconds + " msec", _Title, LogType.Debug);
				return true;
			}
		}
		/// <summary>
		/// RESET le chronomètre du log.
		/// </summary>
		public void ResetWatch()
		{
			vStopWatch.Reset();
		}
		#endregion

		#region Fonction internes au log
		/// <summary>
		/// Créer le fichier du log si celui-ci n'existe pas.
		/// </summary>
		private void TestFile()
		{
			try
			{
				// The log folder is the program's folder taken from the command line, plus "Log".
				if (!Directory.Exists(CommandPath + "\\Log"))
				{
					string sCreateDir = CommandPath + "\\Log";
					Console.WriteLine(sCreateDir);

					Directory.CreateDirectory(sCreateDir);
				}

				// The last path is treated as the current log: GetFiles gives no order, so the
				// paths are sorted as Log.wlg, Log_1.wlg, ..., Log_10.wlg.
				if (Directory.GetFiles(CommandPath + "\\Log\\").Length != 0)
				{
					string[] str = Directory.GetFiles(CommandPath + "\\Log\\");
					Array.Sort(str, (a, b) => a.Length != b.Length ? a.Length - b.Length : string.CompareOrdinal(a, b));
					FileInfo fLog = new FileInfo(str[str.Length - 1]);

					// Rolls over past 250000 bytes; the new name follows the current file's number
					// (Log.wlg counts as 0), so after Log_1.wlg comes Log_2.wlg even when older
					// files were deleted.
					if (fLog.Length > 250000)
					{
						int iLast;
						int.TryParse(Path.GetFileNameWithoutExtension(fLog.Name).Replace("Log_", ""), out iLast);
						string sLogPath = CommandPath + "\\Log\\Log_" + (iLast + 1) + ".wlg";
						FileInfo fNewLog = new FileInfo(sLogPath);
						fNewLog.Create().Close();

						StreamWriter sw = fNewLog.AppendText();
						// Every new file starts with the tag line before any entry.
						sw.WriteLine(WLogTag);
						sw.Close();

						vFileToLog = fNewLog;
					}
					else
					{
						vFileToLog = fLog;
					}
				}
				else
				{
					string sLogPath = CommandPath + "\\Log\\Log.wlg";
					FileInfo fFile = new FileInfo(sLogPath);
					fFile.Create().Close();

					StreamWriter sw = fFile.AppendText();
					sw.WriteLine(WLogTag);
					sw.WriteLine(
						DateTime.Now.ToString() + CellSeparator +
						LogType.Information + CellSeparator +
						"First Log" + CellSeparator +
						"First Log" + CellSeparator
					);
					sw.Close();

					vFileToLog = fFile;
				}
			}
			catch (Exception)
			{
				throw;
			}
		}
		private string CommandLine
		{
			get
			{
				return System.Environment.CommandLine;
			}
		}

		private string CommandPath
		{
			get
			{
				string CommandLine = this.CommandLine;

				// Cuts at the last backslash (or slash, under Mono) in the full command line, so a
				// separator in an argument moves the cut into the arguments. A program started by its
				// bare name (no separator) is in the current directory.
				int iCut = CommandLine.LastIndexOfAny(new char[] { '\\', '/' });
				CommandLine = iCut < 0 ? System.Environment.CurrentDirectory : CommandLine.Remove(iCut);

				CommandLine = CommandLine.Trim(new char[] { '\"' });

				return CommandLine;
			}
		}
		#endregion

		#region Propriétés statiques
		public static string CellSeparator
		{
			get
			{
				return "|";
			}
		}

		public static string LineSeparator
		{
			get
			{
				return "\r\n";
			}
		}

		public static string WLogTag
		{
			get
			{
				return "<WLoG File>";
			}
		}
		#endregion

		#region Propriétés
		public string FileToLog
		{
			get
			{
				return vFileToLog.FullName;
			}
		}
		#endregion

		#region Accesseurs
		public static Log Instance
		{
			get
			{
				return GetInstance();
			}
		}
		#endregion




		public static Log InstanceOf(string _Path)
		{
			Log l = new Log();
			// Unlike the singleton, this instance never runs TestFile and never rolls over; the
			// file must already exist.
			l.vFileToLog = new System.IO.FileInfo(_Path);
			if (File.Exists(_Path))
				return l;
			else
				throw new System.IO.FileNotFoundException();
		}




        #region Debug

        public void DebugWrite(string _Msg)
		{
        }

		public void DebugWrite(string _Msg, string _Title)
		{
		}

		public void DebugWrite(string _Msg, object _Sender, LogType _Type)
		{
		}

		public void DebugWrite(Exception _Ex, object _Sender, LogType _Type)
		{
		}

		public void DebugWrite(string _Msg, System.Type _ClassType, LogType _Type)
		{
		}

		public void DebugWrite(Exception _Ex, System.Type _ClassType, LogType _Type)
		{
		}

		public void DebugWrite(string _Msg, string _Title, LogType _Type)
		{
		}

		public void DebugWrite(Exception _Ex, string _Title, LogType _Type)
		{
		}
        #endregion
    }
}
