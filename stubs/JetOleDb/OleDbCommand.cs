// Stand-in for the Jet OLE DB provider: a command runs its Jet SQL, or the saved query it names
// (CommandType.StoredProcedure, read from the table SavedQueries), on SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace JetOleDb
{
	public sealed class OleDbCommand : IDisposable
	{
		private OleDbParameterCollection vParameters = new OleDbParameterCollection();

		public OleDbCommand() : this("", null)
		{
		}

		public OleDbCommand(string _CommandText) : this(_CommandText, null)
		{
		}

		public OleDbCommand(string _CommandText, OleDbConnection _Connection)
		{
			CommandText = _CommandText;
			Connection = _Connection;
			CommandType = CommandType.Text;
		}

		public string CommandText { get; set; }

		public CommandType CommandType { get; set; }

		public OleDbConnection Connection { get; set; }

		public OleDbParameterCollection Parameters
		{
			get { return vParameters; }
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand com = Build("ExecuteNonQuery"))
				return com.ExecuteNonQuery();
		}

		/// <summary>
		/// Première colonne de la première ligne (null sans ligne), typée comme Jet la rend.
		/// </summary>
		public object ExecuteScalar()
		{
			using (SqliteCommand com = Build("ExecuteScalar"))
			using (SqliteDataReader reader = com.ExecuteReader())
			{
				if (!reader.Read() || reader.FieldCount == 0)
					return null;
				return JetSql.ReadValue(reader, 0, JetSql.ColumnType(reader, 0));
			}
		}

		/// <summary>
		/// The SQLite command for this one: the text (or the saved query's body) in SQLite's dialect, the values
		/// bound by position.
		/// </summary>
		internal SqliteCommand Build(string _Method)
		{
			if (Connection == null || Connection.State != ConnectionState.Open)
				throw new InvalidOperationException(_Method + " requires an open and available Connection. The connection's current state is closed.");

			string sql = CommandText ?? "";
			if (CommandType == CommandType.StoredProcedure)
				sql = SavedQuery(sql);

			List<string> order;
			int count;
			string text = JetSql.Translate(sql, out order, out count);
			// Jet binds the values by position and leaves out those beyond the query's parameters.
			if (vParameters.Count < count)
				throw new SqliteException((int)SQLiteErrorCode.Error, "No value given for one or more required parameters.");
			SqliteCommand com = Connection.Sqlite.CreateCommand();
			com.CommandText = text;
			for (int i = 0; i < count; i++)
			{
				SqliteParameter p = com.CreateParameter();
				// Declared PARAMETERS are named @p1, @p2... in the translation; plain ? take the values in turn.
				if (order != null)
					p.ParameterName = "@p" + (i + 1);
				p.Value = JetSql.ToSqlite(vParameters[i].Value);
				com.Parameters.Add(p);
			}
			return com;
		}

		private string SavedQuery(string _Name)
		{
			using (SqliteCommand com = Connection.Sqlite.CreateCommand())
			{
				com.CommandText = "SELECT Body FROM SavedQueries WHERE Name = @Name COLLATE NOCASE";
				com.Parameters.Add(new SqliteParameter("@Name", _Name.Trim()));
				object body = com.ExecuteScalar();
				if (body == null || body is DBNull)
					throw new SqliteException((int)SQLiteErrorCode.Error, "The Microsoft Jet database engine cannot find the input table or query '" + _Name + "'.");
				return (string)body;
			}
		}

		public void Dispose()
		{
		}
	}
}
