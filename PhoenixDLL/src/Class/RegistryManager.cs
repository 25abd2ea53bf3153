using System;
using Microsoft.Win32;
using Utils.Misc;
using Utils.Logs;

namespace PhoenixDLL.Class
{
	/// <summary>
	/// Classe manipulant la base de registre.
	/// </summary>
	public static class RegistryManager
	{
	
		#region Constants
		/// <summary>
		/// Chemin d'accès (dans l'abre de registre) du logiciel.
		/// </summary>
		private readonly static string RegistryPath = "Software\\Phoenix\\";
		#endregion

		#region Attribut
		/// <summary>
		/// Opened writable; this is null while the key does not exist yet, and ResetDataBase and
		/// Option create it.
		/// </summary>
		private static RegistryKey RKey = Registry.CurrentUser.OpenSubKey(RegistryPath, true);
		#endregion

		#region Méthodes
		#region privées
		/// <summary>
		/// Remet à jour le chemin d'accès vers le logiciel.
		/// </summary>
		private static void ResetPath()
		{
			RKey.SetValue("Path", ApplicationPath.CommandPath);
		}

		/// <summary>
		/// Remet à jour le chemin d'accès vers la base de données
		/// </summary>
		private static void ResetDataBase()
		{
			try
			{
				// CreateSubKey opens the key if it already exists, so this also replaces a null
				// RKey; a key already open is closed first.
				if (RKey != null)
					RKey.Close();
				RKey = Registry.CurrentUser.CreateSubKey(RegistryPath, RegistryKeyPermissionCheck.Default);
				string path = Options.Instance.Path;
				RKey.SetValue("DataBase", path);
			}
			catch (Exception e)
			{
				Log.Instance.Write(e.Message, typeof(RegistryManager), LogType.FILE_AND_CONSOLE);
				throw;
			}
		}

		/// <summary>
		/// Remet à jour les options
		/// </summary>
		private static void ResetOptions()
		{
		}
		#endregion

		#region public
		/// <summary>
		/// Process l'ajout de données dans la base de registre.
		/// </summary>
		public static void ProcessRegistry()
		{
			// ResetDataBase runs first because it opens or creates RKey, which ResetPath then
			// writes to.
			ResetDataBase();
			ResetPath();
			ResetOptions();
		}
		#endregion

		#endregion

		#region Accesseurs et mutateurs

		#region Accesseurs et mutateurs statiques

		#region Attributs renvoyés par les accesseurs
		#region DataBase
		/// <summary>
		/// Obtient le chemin de la base de données.
		/// </summary>
		/// <value>Le chemin de la base de données.</value>
		public static string DataBase
		{
			get
			{
				return Options.Instance.Path;
			}
		}
		#endregion
		#region Path
		/// <summary>
		/// Obtient le chemin d'accès du logiciel.
		/// </summary>
		/// <value>Le chemin du logiciel.</value>
		public static string Path
		{
			get
			{
				try
				{
					// A missing value returns null; any exception while reading yields "".
					return (string)RKey.GetValue("Path");
				}
				catch (Exception)
				{
					return "";
				}
			}
		}
		#endregion
		#region Option
		/// <summary>
		/// Lit le chemin du fichier d'options.
		/// </summary>
		public static string Option
		{
			get
			{
				RegistryKey optionsKey = Registry.CurrentUser.OpenSubKey(RegistryPath, true);

				string temp;
				if(optionsKey == null)
				{
					// First run: the key is created, then the options file, database and
					// application paths are stored. The returned value is Options.FILEPATH, not
					// the stored value.
					optionsKey = Registry.CurrentUser.CreateSubKey(RegistryPath, RegistryKeyPermissionCheck.Default);
					temp = Options.FILEPATH;
					optionsKey.SetValue("Options", ApplicationPath.CommandPath + "\\Options.srz");
					// ResetDataBase runs first because it reassigns RKey to the newly created key,
					// which ResetPath then writes to.
					ResetDataBase();
					ResetPath();
					return temp;
				}
				temp = (string)optionsKey.GetValue("Options");
				// If the value is absent, the default Options.srz under the application folder is
				// stored and returned.
				if(temp == null)
				{
					optionsKey.SetValue("Options", ApplicationPath.CommandPath + "\\Options.srz");
					temp = ApplicationPath.CommandPath + "\\Options.srz";
					return temp;
				}
				else
					return temp;
			}
		}
		#endregion
		#endregion
		#region Attributs propres aux propriétés

		#endregion
		#endregion

		#endregion
	}
}
