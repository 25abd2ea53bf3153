using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Mono.Data.Sqlite;

namespace Tests
{
	/// <summary>
	/// A fresh practice database for a test: a temporary .mdb (SQLite, as stubs/JetOleDb opens it) made from
	/// PhoenixDLL/Database/GestionPatient.sql, embedded in the test assembly.
	/// </summary>
	public static class TestDatabase
	{
		public static string Create()
		{
			string script;
			using (Stream stream = typeof(TestDatabase).Assembly.GetManifestResourceStream("GestionPatient.sql"))
			using (StreamReader reader = new StreamReader(stream))
				script = reader.ReadToEnd();

			string path = Path.Combine(Path.GetTempPath(), "phx_" + Guid.NewGuid().ToString("N") + ".mdb");
			using (SqliteConnection conn = new SqliteConnection("Data Source=" + path + ";Version=3"))
			{
				conn.Open();
				using (SqliteCommand com = conn.CreateCommand())
				{
					com.CommandText = script;
					com.ExecuteNonQuery();
				}
			}
			return path;
		}

		/// <summary>
		/// Runs Jet SQL on a test database through the Jet stand-in, as the program's queries run, each ? bound to the
		/// next value; gives the rows read (none for an UPDATE).
		/// </summary>
		public static DataTable Query(string _Path, string _Sql, params object[] _Values)
		{
			JetOleDb.OleDbCommand com = new JetOleDb.OleDbCommand(_Sql, new JetOleDb.OleDbConnection("Data Source=\"" + _Path + "\""));
			foreach (object value in _Values)
				com.Parameters.Add("?", OleDbType.Variant).Value = value;
			DataTable table = new DataTable();
			new JetOleDb.OleDbDataAdapter(com).Fill(table);
			return table;
		}
	}
}
