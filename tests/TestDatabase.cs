using System;
using System.IO;
using Mono.Data.Sqlite;

namespace Tests
{
	/// <summary>
	/// A fresh practice database for a test: a temporary .mdb (SQLite, as stubs/JetOleDb opens it) made from
	/// 004_PhoenixDLL/Database/GestionPatient.sql, embedded in the test assembly.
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
	}
}
