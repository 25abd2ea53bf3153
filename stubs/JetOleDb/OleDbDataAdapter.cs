// Stand-in for the Jet OLE DB provider: the adapter fills a DataSet from its command's rows, with the column
// types Jet gives (Long as Int32, Yes/No as Boolean, dates as DateTime, OLE objects as byte[]).
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace JetOleDb
{
	public sealed class OleDbDataAdapter : IDisposable
	{
		public OleDbDataAdapter(OleDbCommand _SelectCommand)
		{
			SelectCommand = _SelectCommand;
		}

		public OleDbCommand SelectCommand { get; set; }

		/// <summary>
		/// Remplit la table "Table" du DataSet (la crée au besoin) ; ouvre et referme une connexion fermée.
		/// </summary>
		public int Fill(DataSet _DataSet)
		{
			DataTable table = _DataSet.Tables["Table"] ?? _DataSet.Tables.Add("Table");
			return Fill(table);
		}

		public int Fill(DataTable _Table)
		{
			OleDbConnection conn = SelectCommand.Connection;
			bool opened = false;
			if (conn != null && conn.State == ConnectionState.Closed)
			{
				conn.Open();
				opened = true;
			}
			try
			{
				using (SqliteCommand com = SelectCommand.Build("Fill"))
				using (SqliteDataReader reader = com.ExecuteReader())
				{
					int count = reader.FieldCount;
					Type[] types = new Type[count];
					string[] names = new string[count];
					for (int i = 0; i < count; i++)
					{
						types[i] = JetSql.ColumnType(reader, i);
						names[i] = reader.GetName(i);
					}
					List<object[]> rows = new List<object[]>();
					while (reader.Read())
					{
						object[] row = new object[count];
						for (int i = 0; i < count; i++)
						{
							row[i] = JetSql.ReadValue(reader, i, types[i]);
							// A column without a declared type (an expression) takes the type of its first value.
							if (types[i] == null && !(row[i] is DBNull))
								types[i] = row[i].GetType();
						}
						rows.Add(row);
					}

					DataColumn[] columns = new DataColumn[count];
					for (int i = 0; i < count; i++)
					{
						string name = names[i];
						for (int n = 1; _Table.Columns.Contains(name) && Array.IndexOf(columns, _Table.Columns[name]) >= 0; n++)
							name = names[i] + n;
						columns[i] = _Table.Columns.Contains(name) ? _Table.Columns[name]
							: _Table.Columns.Add(name, types[i] ?? typeof(string));
					}
					_Table.BeginLoadData();
					foreach (object[] values in rows)
					{
						DataRow row = _Table.NewRow();
						for (int i = 0; i < count; i++)
							row[columns[i]] = values[i];
						_Table.Rows.Add(row);
					}
					_Table.EndLoadData();
					return rows.Count;
				}
			}
			finally
			{
				if (opened)
					conn.Close();
			}
		}

		public void Dispose()
		{
		}
	}
}
