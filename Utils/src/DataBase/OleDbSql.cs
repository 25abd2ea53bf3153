/*
 * Runs SQL text and stored procedures against an Access database through OLE DB, filling DataSets
 * or returning a scalar or an affected-row count. The connection string is the Jet provider prefix
 * plus the quoted path given to DbPath. Each call either runs in managed mode, where the current
 * connection is closed and a fresh one is built, opened and closed around the call, or reuses the
 * connection left open by Open. Procedures take three steps: PrepareProcedure builds the command,
 * the caller adds values through Parameters, then one Execute*Procedure method runs it and empties
 * the parameter list.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Utils.DataBase
{
	/// <summary>
	/// Liaison à la base de donnée Ms Access
	/// </summary>
	public sealed class OleDbSql : DbSql
	{
		/// <summary>
		/// Last command built; PrepareProcedure and the Execute*Procedure methods share it, and
		/// Parameters exposes its parameter list.
		/// </summary>
		private OleDbCommand oCom;
		private OleDbConnection oConn = new OleDbConnection();
		private OleDbDataAdapter oDa;
		/// <summary>
		/// Set by PrepareProcedure; the Execute*Procedure methods throw
		/// ProcedureNonPreparedException while it is false.
		/// </summary>
		private bool vIsPreparedProcedure = false;
		/// <summary>
		/// Holds the exception caught by Open until OpenError reads and clears it.
		/// </summary>
		private Exception vOpenError = null;

		#region Constructeur
		/// <summary>
		/// COnstructeur par défaut prenant le chemin de la base Access en paramètre.
		/// </summary>
		/// <param name="_Path">Chemin de la base Access.</param>
		public OleDbSql(string _Path)
		{
			// Must be set before DbPath, whose setter appends the path to this prefix to build
			// vFullString.
			vConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"";
			DbPath = _Path;
		}
		#endregion

		protected override object LastID()
		{
			try
			{
				//Commande sql qui retourne le dernier ID généré par un AutoINC, dans sa propre commande:
				//la requête et la procédure préparée restent.
				//Sépare le string de connexion de la commande.
				OleDbCommand oIdCom = new OleDbCommand("SELECT @@IDENTITY", oConn);
				oIdCom.CommandType = CommandType.Text;

				// Runs on oConn, which must already be open, so it reports the identity created by
				// the last insert on that same connection.
				return oIdCom.ExecuteScalar();
			}
			catch (System.Data.OleDb.OleDbException)
			{
				throw;
			}
			catch (System.InvalidOperationException)
			{
				throw;
			}
		}

		#region Requêtes sql
		public override int ExecuteSql(string _SqlQuery, ref DataSet _ds, bool _IsManagedConnection)
		{
			try
			{
				vSqlQuery = _SqlQuery;

				if (_IsManagedConnection)
				{
					// With a managed connection a new connection is built each time (one left open
					// by Open is closed first); otherwise the one opened by Open is reused.
					this.Close();
					oConn = new OleDbConnection(vFullString);
				}

				oCom = new OleDbCommand(vSqlQuery, oConn);
				oCom.CommandType = CommandType.Text;

				oDa = new OleDbDataAdapter(oCom);

				// Fill opens a closed connection itself and closes it again, so no Open call is
				// needed here; it returns the number of rows added to the DataSet.
				return oDa.Fill(_ds);
			}
			catch (System.Data.OleDb.OleDbException)
			{
				throw;
			}
			catch (System.InvalidOperationException)
			{
				throw;
			}
		}

		public override int ExecuteSql(string _SqlQuery, ref DataSet _ds)
		{
			// Without the flag, every call runs in managed mode.
			return ExecuteSql(_SqlQuery, ref _ds, true);
		}

		public override int ExecuteSql(ref DataSet _ds)
		{
			// Reruns the query last stored by any call or by the SqlQuery setter; an empty one is
			// refused.
			if (vSqlQuery == "")
				throw new ArgumentException("The SQL query is empty!", "vSqlQuery");

			return ExecuteSql(vSqlQuery, ref _ds, true);
		}

		public override object ExecuteScalar(string _SqlQuery, bool _IsManagedConnection)
		{
			try
			{
				vSqlQuery = _SqlQuery;

				if (_IsManagedConnection)
				{
					this.Close();
					oConn = new OleDbConnection(vFullString);
				}

				oCom = new OleDbCommand(vSqlQuery, oConn);
				oCom.CommandType = CommandType.Text;

				if (_IsManagedConnection)
				{
					// ExecuteScalar, unlike Fill, needs an open connection, so managed mode opens
					// it here and the finally block closes it even when the query fails.
					oConn.Open();
				}

				return oCom.ExecuteScalar();
			}
			catch (System.Data.OleDb.OleDbException)
			{
				throw;
			}
			catch (System.InvalidOperationException)
			{
				throw;
			}
			finally
			{
				if (_IsManagedConnection)
				{
					oConn.Close();
				}
			}
		}

		public override object ExecuteScalar(string _SqlQuery)
		{
			return ExecuteScalar(_SqlQuery, true);
		}

		public override object ExecuteScalar()
		{
			if (vSqlQuery == "")
				throw new ArgumentException("The SQL query is empty!", "vSqlQuery");

			return ExecuteScalar(vSqlQuery, true);
		}

		public override int ExecuteNonQuery(string _SqlQuery, bool _IsManagedConnection)
		{
			try
			{
				vSqlQuery = _SqlQuery;

				if (_IsManagedConnection)
				{
					this.Close();
					oConn = new OleDbConnection(vFullString);
				}

				oCom = new OleDbCommand(vSqlQuery, oConn);
				oCom.CommandType = CommandType.Text;

				if (_IsManagedConnection)
				{
					oConn.Open();
				}

				return oCom.ExecuteNonQuery();
			}
			catch (System.Data.OleDb.OleDbException)
			{
				throw;
			}
			catch (System.InvalidOperationException)
			{
				throw;
			}
			finally
			{
				if (_IsManagedConnection)
				{
					oConn.Close();
				}
			}
		}

		public override int ExecuteNonQuery(string _SqlQuery)
		{
			return ExecuteNonQuery(_SqlQuery, true);
		}

		public override int ExecuteNonQuery()
		{
			if (vSqlQuery == "")
				throw new ArgumentException("The SQL query is empty!", "vSqlQuery");

			return ExecuteNonQuery(vSqlQuery, true);
		}

		/// <summary>
		/// Préparer une procédure stockée.
		/// </summary>
		public override void PrepareProcedure(string _ProcedureName, bool _IsManagedConnection)
		{
			// Stored before the command is built so that the later Execute*Procedure call knows
			// whether to open and close the connection itself.
			vIsManagedPrepared = _IsManagedConnection;

			try
			{
				vSqlQuery = _ProcedureName;

				if (_IsManagedConnection)
				{
					this.Close();
					oConn = new OleDbConnection(vFullString);
				}

				oCom = new OleDbCommand(vSqlQuery, oConn);
				// The procedure name is the command text; its parameters are added afterwards
				// through Parameters.
				oCom.CommandType = CommandType.StoredProcedure;

				vIsPreparedProcedure = true;
			}
			catch (System.Data.OleDb.OleDbException)
			{
				throw;
			}
			catch (ArgumentException)
			{
				throw;
			}
		}

		public override void PrepareProcedure(string _ProcedureName)
		{
			PrepareProcedure(_ProcedureName, true);
		}


		public override int ExecuteSqlProcedure(ref DataSet _ds)
		{
			if (!vIsPreparedProcedure)
			{
				throw new ProcedureNonPreparedException();
			}

			try
			{
				// The adapter is built from the prepared command, whether the connection is managed
				// or opened by Open.
				oDa = new OleDbDataAdapter(oCom);

				int iRowsReturned = oDa.Fill(_ds);

				// Clearing after each run lets the same prepared command be run again with new
				// values.
				oCom.Parameters.Clear();

				return iRowsReturned;
			}
			catch (System.Data.OleDb.OleDbException)
			{
				throw;
			}
			catch (System.InvalidOperationException)
			{
				throw;
			}
		}

		public override object ExecuteScalarProcedure()
		{
			if (!vIsPreparedProcedure)
			{
				throw new ProcedureNonPreparedException();
			}

			try
			{
				// The connection mode is the one chosen at PrepareProcedure, not at this call.
				if (vIsManagedPrepared)
				{
					oConn.Open();
				}

				object oReturnValue = oCom.ExecuteScalar();

				oCom.Parameters.Clear();

				return oReturnValue;
			}
			catch (System.Data.OleDb.OleDbException)
			{
				throw;
			}
			catch (System.InvalidOperationException)
			{
				throw;
			}
			finally
			{
				if (vIsManagedPrepared)
				{
					oConn.Close();
				}
			}
		}

		public override int ExecuteNonQueryProcedure()
		{
			if (!vIsPreparedProcedure)
			{
				throw new ProcedureNonPreparedException();
			}

			try
			{
				if (vIsManagedPrepared)
				{
					oConn.Open();
				}

				int iRowsAffected = oCom.ExecuteNonQuery();

				oCom.Parameters.Clear();

				return iRowsAffected;
			}
			catch (System.Data.OleDb.OleDbException)
			{
				throw;
			}
			catch (System.InvalidOperationException)
			{
				throw;
			}
			finally
			{
				if (vIsManagedPrepared)
				{
					oConn.Close();
				}
			}
		}

		public override int ExecuteNonQueryProcedure(ref object _LastID)
		{
			if (!vIsPreparedProcedure)
			{
				throw new ProcedureNonPreparedException();
			}

			try
			{
				if (vIsManagedPrepared)
				{
					oConn.Open();
				}

				int iRowsAffected = oCom.ExecuteNonQuery();	//Doit être placé avant le Last ID.
				// Read while the managed connection is still open; the finally block closes it
				// only afterwards.
				_LastID = LastID();

				oCom.Parameters.Clear();

				return iRowsAffected;
			}
			catch (System.Data.OleDb.OleDbException)
			{
				throw;
			}
			catch (System.InvalidOperationException)
			{
				throw;
			}
			finally
			{
				if (vIsManagedPrepared)
				{
					oConn.Close();
				}
			}
		}
		#endregion

		public override bool Open()
		{
			// An empty connection string gives false without recording an error in OpenError.
			if (vFullString != "")
			{
				try
				{
					oConn = new OleDbConnection(vFullString);
					oConn.Open();

					return true;
				}
				catch (Exception e)
				{
					// Failures are not thrown; the caller sees false and reads the cause once from
					// OpenError.
					vOpenError = e;
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		public override void Close()
		{
			// Closing only when not already closed lets the managed paths call this before
			// replacing oConn.
			if (oConn.State != ConnectionState.Closed)
				oConn.Close();
		}

		#region Paramètres de connexion à la base de donnée
		private string vDBPath = "";

		public string DbPath
		{
			set
			{
				vDBPath = value;
				// Each new path rebuilds the full string; for example the path C:\data\app.mdb
				// gives the prefix followed by C:\data\app.mdb and a closing quote.
				vFullString = vConnectionString + vDBPath + "\"";
			}
			get
			{
				return vDBPath;
			}
		}
		#endregion

		#region Accesseurs
		public OleDbParameterCollection Parameters
		{
			get
			{
				// Returns the collection of the command built last, so values must be added after
				// PrepareProcedure, which replaces that command.
				return oCom.Parameters;
			}
		}

		public override ConnectionState ConnectionState
		{
			get
			{
				return oConn.State;
			}
		}
		
		/// <summary>
		/// Résultat de la dernière erreur.
		/// Supprimé à chaque get.
		/// </summary>
		public override Exception OpenError
		{
			get
			{
				// Read-once: the second read in a row returns null.
				Exception returnErr = vOpenError;
				vOpenError = null;
				return returnErr;
			}
		}
		#endregion

		public override string SqlQuery
		{
			get
			{
				return vSqlQuery;
			}
			set
			{
				vSqlQuery = value;
			}
		}


		#region Variables privées
		private bool vIsManagedPrepared = true;
		#endregion
	}
}
