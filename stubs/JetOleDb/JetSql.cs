// Stand-in for the Jet OLE DB provider: what the Jet engine does that SQLite does not — its SQL dialect turned into
// SQLite's, values bound and read back with the types Jet gives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace JetOleDb
{
	internal static class JetSql
	{
		private const RegexOptions IC = RegexOptions.IgnoreCase;

		#region Dialect
		/// <summary>
		/// Jet SQL to SQLite. A leading "PARAMETERS [a] Type, [b] Type;" declares the binding order: [a], [b] in the
		/// body become @p1, @p2 (_Order gets their names, else null and plain ? take the values in turn: _Count of them).
		/// </summary>
		internal static string Translate(string _Sql, out List<string> _Order, out int _Count)
		{
			_Order = null;
			_Count = 0;
			string sql = _Sql.Trim();
			Match decl = Regex.Match(sql, @"^PARAMETERS\s+([^;]*);", IC);
			if (decl.Success)
			{
				_Order = new List<string>();
				foreach (string item in decl.Groups[1].Value.Split(','))
				{
					Match name = Regex.Match(item.Trim(), @"^(\[([^\]]*)\]|(\S+))");
					_Order.Add((name.Groups[2].Success ? name.Groups[2].Value : name.Groups[3].Value).ToLowerInvariant());
				}
				sql = sql.Substring(decl.Length).Trim();
			}

			// FORMAT("date text", "yyyy/mm/dd") compared with a date column: the date as the column stores it.
			sql = Regex.Replace(sql, "\\bFORMAT\\s*\\(\\s*\"([^\"]*)\"\\s*,\\s*\"[^\"]*\"\\s*\\)", m => "'" + FormatDate(m.Groups[1].Value) + "'", IC);

			StringBuilder output = new StringBuilder();
			StringBuilder code = new StringBuilder();
			int i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				if (c == '\'' || c == '"' || c == '[' || c == '#')
				{
					char close = c == '[' ? ']' : c;
					int end = i + 1;
					StringBuilder text = new StringBuilder();
					while (end < sql.Length)
					{
						if (sql[end] == close)
						{
							// A doubled quote inside a literal is one quote.
							if (close != ']' && close != '#' && end + 1 < sql.Length && sql[end + 1] == close)
							{
								text.Append(close);
								end += 2;
								continue;
							}
							break;
						}
						text.Append(sql[end]);
						end++;
					}
					output.Append(Code(code.ToString(), ref _Count));
					code.Clear();
					string value = text.ToString();
					if (c == '[')
					{
						int index = _Order == null ? -1 : _Order.IndexOf(value.ToLowerInvariant());
						output.Append(index >= 0 ? "@p" + (index + 1) : "[" + value + "]");
					}
					else if (c == '#')
						output.Append("'" + ToSqliteDate(DateTime.Parse(value, CultureInfo.InvariantCulture)) + "'");
					else
						output.Append("'" + value.Replace("'", "''") + "'");
					i = end + 1;
				}
				else
				{
					code.Append(c);
					i++;
				}
			}
			output.Append(Code(code.ToString(), ref _Count));
			if (_Order != null)
				_Count = _Order.Count;
			return output.ToString();
		}

		/// <summary>
		/// The parts of the statement outside literals and [names].
		/// </summary>
		private static string Code(string _Code, ref int _Count)
		{
			string s = _Code;
			foreach (char c in s)
				if (c == '?')
					_Count++;
			s = Regex.Replace(s, @"\bDELETE\s+\*\s*FROM\b", "DELETE FROM", IC);
			s = Regex.Replace(s, @"@@IDENTITY", "last_insert_rowid()", IC);
			s = Regex.Replace(s, @"\bUCASE\s*\(", "UPPER(", IC);
			s = Regex.Replace(s, @"\bLCASE\s*\(", "LOWER(", IC);
			// Date() + n, Now() - (a*b)...: Jet adds days to a date.
			s = Regex.Replace(s, @"\b(DATE|NOW)\s*\(\s*\)\s*([+-])\s*(\d+|\([^()]*\))", m =>
				(m.Groups[1].Value.ToUpperInvariant() == "DATE" ? "date" : "datetime") +
				"('now','localtime','" + m.Groups[2].Value + "' || (" + m.Groups[3].Value + ") || ' days')", IC);
			s = Regex.Replace(s, @"\bDATE\s*\(\s*\)", "date('now','localtime')", IC);
			s = Regex.Replace(s, @"\bNOW\s*\(\s*\)", "datetime('now','localtime')", IC);
			s = Regex.Replace(s, @"\bTRUE\b", "1", IC);
			s = Regex.Replace(s, @"\bFALSE\b", "0", IC);
			s = s.Replace("&", "||");
			return s;
		}

		private static string FormatDate(string _Text)
		{
			DateTime d;
			if (DateTime.TryParse(_Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
				|| DateTime.TryParse(_Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
				return ToSqliteDate(d);
			return _Text;
		}
		#endregion

		#region Values
		/// <summary>
		/// Dates are stored as sortable text: "yyyy-MM-dd" at midnight, else "yyyy-MM-dd HH:mm:ss".
		/// </summary>
		internal static string ToSqliteDate(DateTime _Date)
		{
			return _Date.TimeOfDay == TimeSpan.Zero ? _Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
				: _Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		internal static object ToSqlite(object _Value)
		{
			if (_Value == null || _Value is DBNull)
				return DBNull.Value;
			if (_Value is DateTime)
				return ToSqliteDate((DateTime)_Value);
			if (_Value is bool)
				return (bool)_Value ? 1L : 0L;
			if (_Value is Enum)
				return Convert.ToInt64(_Value);
			if (_Value is decimal)
				return (double)(decimal)_Value;
			if (_Value is char)
				return _Value.ToString();
			return _Value;
		}

		/// <summary>
		/// The .NET type Jet gives a column of this declared type; null for an expression (its values decide).
		/// </summary>
		internal static Type ColumnType(SqliteDataReader _Reader, int _Index)
		{
			string decl;
			try { decl = _Reader.GetDataTypeName(_Index) ?? ""; }
			catch (Exception) { return null; }
			int paren = decl.IndexOf('(');
			switch ((paren >= 0 ? decl.Substring(0, paren) : decl).Trim().ToUpperInvariant())
			{
				case "INTEGER": case "INT": case "LONG": case "COUNTER": case "AUTOINCREMENT": case "SMALLINT": case "SHORT": case "BYTE":
					return typeof(int);
				case "YESNO": case "BIT": case "BOOLEAN": case "BOOL": case "LOGICAL":
					return typeof(bool);
				case "DATETIME": case "DATE": case "TIME": case "TIMESTAMP":
					return typeof(DateTime);
				case "LONGBINARY": case "OLEOBJECT": case "BLOB": case "BINARY": case "VARBINARY": case "IMAGE": case "GENERAL":
					return typeof(byte[]);
				case "CURRENCY": case "MONEY": case "DECIMAL": case "NUMERIC":
					return typeof(decimal);
				case "DOUBLE": case "FLOAT": case "REAL": case "SINGLE":
					return typeof(double);
				case "TEXT": case "VARCHAR": case "CHAR": case "MEMO": case "LONGTEXT": case "NVARCHAR": case "STRING": case "NOTE":
					return typeof(string);
				default:
					return null;
			}
		}

		internal static object ReadValue(SqliteDataReader _Reader, int _Index, Type _Type)
		{
			if (_Reader.IsDBNull(_Index))
				return DBNull.Value;
			object raw;
			try { raw = _Reader.GetValue(_Index); }
			catch (FormatException) { raw = _Reader.GetString(_Index); }

			if (_Type == null)
				return raw is long && (long)raw >= int.MinValue && (long)raw <= int.MaxValue ? (object)(int)(long)raw : raw;
			if (_Type.IsInstanceOfType(raw))
				return raw;
			if (_Type == typeof(bool))
				return raw is string ? ((string)raw == "-1" || string.Equals((string)raw, "true", StringComparison.OrdinalIgnoreCase)) : Convert.ToDouble(raw, CultureInfo.InvariantCulture) != 0;
			if (_Type == typeof(DateTime))
				return raw is string ? DateTime.Parse((string)raw, CultureInfo.InvariantCulture) : DateTime.FromOADate(Convert.ToDouble(raw, CultureInfo.InvariantCulture));
			if (_Type == typeof(byte[]))
				return Encoding.UTF8.GetBytes(Convert.ToString(raw, CultureInfo.InvariantCulture));
			return Convert.ChangeType(raw, _Type, CultureInfo.InvariantCulture);
		}
		#endregion
	}
}
