// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which cannot run here: the connection opens the
// file named by the Jet connection string's Data Source as an SQLite database through Mono.Data.Sqlite.
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace JetOleDb
{
	/// <summary>
	/// Connexion à la base (fichier .mdb tenu en SQLite).
	/// </summary>
	public sealed class OleDbConnection : IDisposable
	{
		private SqliteConnection vConnection;

		public OleDbConnection() : this("")
		{
		}

		public OleDbConnection(string _ConnectionString)
		{
			ConnectionString = _ConnectionString;
		}

		public string ConnectionString { get; set; }

		/// <summary>
		/// Chemin du fichier nommé par "Data Source=" (entre guillemets ou non).
		/// </summary>
		public string DataSource
		{
			get
			{
				Match m = Regex.Match(ConnectionString ?? "", "Data Source\\s*=\\s*(\"([^\"]*)\"|([^;]*))", RegexOptions.IgnoreCase);
				if (!m.Success)
					return "";
				return (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value).Trim();
			}
		}

		public ConnectionState State
		{
			get { return vConnection == null ? ConnectionState.Closed : vConnection.State; }
		}

		internal SqliteConnection Sqlite
		{
			get { return vConnection; }
		}

		public void Open()
		{
			if (State != ConnectionState.Closed)
				throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");

			string path = DataSource;
			if (Path.DirectorySeparatorChar == '/')
				path = path.Replace('\\', '/');
			// Jet does not create a missing database: neither does the stand-in.
			if (path == "" || !File.Exists(path))
				throw new SqliteException((int)SQLiteErrorCode.CantOpen, "Could not find file '" + DataSource + "'.");

			SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
			builder.DataSource = path;
			builder.Version = 3;
			builder.DefaultTimeout = 30;
			vConnection = new SqliteConnection(builder.ConnectionString);
			vConnection.Open();
		}

		public void Close()
		{
			if (vConnection != null)
			{
				vConnection.Dispose();
				vConnection = null;
			}
		}

		public void Dispose()
		{
			Close();
		}
	}
}
