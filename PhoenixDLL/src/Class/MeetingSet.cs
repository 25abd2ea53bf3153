/*
 * Keeps the agenda's in-memory meeting list in step with the RendezVous table of the database.
 * Add, Remove and Modify first run a stored procedure through the shared SqlManager and only then
 * pass the row to the base class, so a failing database step never reaches the list; the exception
 * is logged and goes back to the caller. Fill and Fill(int) rebuild the list from scratch, the
 * first with every meeting and the second with one patient's meetings. Remove and Modify load the
 * meeting with MeetingManager.Create beforehand, which throws when no row has that identifier.
 */
using System;
using System.Data;
using System.IO;
using Utils.DataBase;

using Components.Agenda.Management;

namespace PhoenixDLL.Class
{
	/// <summary>
	/// Définit un ensemble de rendez-vous.
	/// </summary>
		/// <seealso cref="MeetingSet" />
		/// <seealso cref="Management.MeetingSet" />
		/// <seealso cref="Management.RootMeetingSet" />
		/// <seealso cref="MeetingManager" />
	public class MeetingSet : Components.Agenda.Management.RootMeetingSet
	{
		#region Constructeur
		public MeetingSet()
		{
		}
		#endregion

		protected string conStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"";
		/// <summary>
		/// Built from the database path known at construction; the Path setter keeps its DbPath in
		/// step when the path changes.
		/// </summary>
		protected OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);

		#region Méthodes
		#region public overrides
		/// <summary>
		/// Ajoute un rendez-vous.
		/// </summary>
		/// <param name="_Value">Un rendez-vous.</param>
		public override void Add(StructsEnums.MeetingRow _Value)
		{
			try
			{
				SqlManager.PrepareProcedure("INSERT_Rendezvous");

				SqlManager.Parameters.Add("_IDPatient", System.Data.OleDb.OleDbType.Integer).Value = _Value.IDPatient;
				SqlManager.Parameters.Add("_Debut", System.Data.OleDb.OleDbType.Date).Value = _Value.StartDate;
				SqlManager.Parameters.Add("_Fin", System.Data.OleDb.OleDbType.Date).Value = _Value.EndDate;
				SqlManager.Parameters.Add("_Titre", System.Data.OleDb.OleDbType.Variant).Value = _Value.Title;
				SqlManager.Parameters.Add("_Msg", System.Data.OleDb.OleDbType.Variant).Value = _Value.Message;
				SqlManager.Parameters.Add("_ID", System.Data.OleDb.OleDbType.Integer).Value = _Value.IDMeeting;//Utilisé par référence

				// The procedure's new key comes back through temp, which starts as a boxed 0; the
				// unboxing cast needs temp to hold a boxed int. The key is written into _Value
				// before base.Add, so the in-memory entry carries the identifier that Remove and
				// Modify later look up.
				object temp = 0;
				SqlManager.ExecuteNonQueryProcedure(ref temp);

				_Value.IDMeeting = (int)temp;

				base.Add (_Value);
			}
			catch (Exception e)
			{
				// Logged, then rethrown with its original stack; base.Add is not reached when the
				// database step fails.
				Utils.Logs.Log.Instance.Write(e.Message, this, Utils.Logs.LogType.FILE_AND_CONSOLE);
				throw;
			}
		}

		/// <summary>
		/// Retire un rendez-vous
		/// </summary>
		/// <param name="_Value">Un rendez-vous</param>
		public override void Remove(StructsEnums.MeetingRow _Value)
		{
			try
			{
				// Called only for its check: it throws when no meeting has this identifier, which
				// lands in the catch below before anything is deleted.
				Managers.MeetingManager.Create(_Value.IDMeeting);
				SqlManager.PrepareProcedure("DELETE_RendezVous");

				SqlManager.Parameters.Add("_ID", System.Data.OleDb.OleDbType.Integer).Value = _Value.IDMeeting;

				SqlManager.ExecuteNonQueryProcedure();

				base.Remove(_Value);
			}
			catch (Exception e)
			{
				Utils.Logs.Log.Instance.Write(e.Message, this, Utils.Logs.LogType.FILE_AND_CONSOLE);
				// Unlike Add, the error is wrapped in a new exception that carries only its
				// message, so callers lose the original type and stack.
				throw new System.Exception("Impossible to remove the meeting from the data base:\n" + e.Message);
			}
		}
	
		/// <summary>
		/// Retire un rendez-vous à partir de son identifiant.
		/// </summary>
		/// <param name="_IDMeeting">L'identifiant du rendez-vous à supprimer</param>
		public void Remove(int _IDMeeting)
		{
			try
			{
				Managers.MeetingManager.Create(_IDMeeting);
				SqlManager.PrepareProcedure("DELETE_RendezVous");
				SqlManager.Parameters.Add("_ID", System.Data.OleDb.OleDbType.Integer).Value = _IDMeeting;

				SqlManager.ExecuteNonQueryProcedure();
				// Only the first entry with this identifier is removed, and the loop stops at once
				// because the collection it enumerates has just changed.
				foreach(StructsEnums.MeetingRow _Value in vMeetingList)
				{
					if(_Value.IDMeeting == _IDMeeting)
					{
						vMeetingList.Remove(_Value);
						break;
					}
				}
			}
			catch (Exception e)
			{
				Utils.Logs.Log.Instance.Write(e.Message, this, Utils.Logs.LogType.FILE_AND_CONSOLE);
				throw new System.Exception("Impossible to remove the meeting from the data base:\n" + e.Message);
			}
		}

		/// <summary>
		/// Rafraichit les données de l'agenda à partir de la base de données.
		/// </summary>
		public override void Fill()
		{
			try
			{
				// Cleared before the query, so if the query fails the list stays empty rather than
				// keeping old rows.
				vMeetingList.Clear();
				DataSet setFill = new DataSet();

				SqlManager.PrepareProcedure("SELECT_RendezVous");
				SqlManager.ExecuteSqlProcedure(ref setFill);

				// One row value is reused for the whole loop; each pass overwrites every field
				// before the Add.
				StructsEnums.MeetingRow _Value = new Components.Agenda.Management.StructsEnums.MeetingRow();
				foreach (DataRow tableRow in setFill.Tables[0].Rows)
				{
					_Value.StartDate = (DateTime)tableRow["Debut"];
					_Value.EndDate = (DateTime)tableRow["Fin"];
					// A null title or message becomes an empty string; Debut, Fin and both
					// identifiers are cast directly and must not be null.
					if(tableRow["Titre"].Equals(DBNull.Value))
						_Value.Title = "";
					else
						_Value.Title = (string)tableRow["Titre"];
					if(tableRow["Message"].Equals(DBNull.Value))
						_Value.Message = "";
					else
						_Value.Message = (string)tableRow["Message"];
					_Value.IDMeeting = (int)tableRow["ID_Rdv"];
					// The patient column is read under the name p.ID_Patient, as the result of
					// SELECT_RendezVous labels it, whereas Fill(int) reads plain ID_Patient.
					_Value.IDPatient = (int)tableRow["p.ID_Patient"];
					vMeetingList.Add(_Value);
				}
			}
			catch (ArgumentException e)
			{
				// Each catch only adds the exception type to the log text before rethrowing; the
				// general Exception catch has to stay last, since C# rejects a catch placed after
				// one for its base type.
				Utils.Logs.Log.Instance.Write("ArgumentException: " + e.Message, this, Utils.Logs.LogType.FILE_AND_CONSOLE);
				throw;
			}
			catch (InvalidOperationException e)
			{
				Utils.Logs.Log.Instance.Write("InvalidOperationException: " + e.Message, this, Utils.Logs.LogType.FILE_AND_CONSOLE);
				throw;
			}
			catch (System.Data.OleDb.OleDbException e)
			{
				Utils.Logs.Log.Instance.Write("OleDbException: " + e.Message, this, Utils.Logs.LogType.FILE_AND_CONSOLE);
				throw;
			}
			catch (Exception e)
			{
				Utils.Logs.Log.Instance.Write("Exception: " + e.Message, this, Utils.Logs.LogType.FILE_AND_CONSOLE);
				throw;
			}
		}

		/// <summary>
		/// Modifie un rendez-vous à l'aide du rendez-vous passé en paramètre.
		/// </summary>
		/// <param name="_Value">Un rendez-vous</param>
		public override void Modify(StructsEnums.MeetingRow _Value)
		{
			try
			{
				// Loading the stored meeting both checks that it exists and supplies its current
				// Came and Payed values, which are passed back unchanged so this update leaves
				// those two flags as stored.
				Managers.MeetingManager manager = Managers.MeetingManager.Create(_Value.IDMeeting);

				SqlManager.PrepareProcedure("UPDATE_RendezVous");
				SqlManager.Parameters.Add("_Debut", System.Data.OleDb.OleDbType.Date).Value = _Value.StartDate;
				SqlManager.Parameters.Add("_Fin", System.Data.OleDb.OleDbType.Date).Value = _Value.EndDate;
				SqlManager.Parameters.Add("_Message", System.Data.OleDb.OleDbType.Variant).Value = _Value.Message;
				SqlManager.Parameters.Add("_Titre", System.Data.OleDb.OleDbType.Variant).Value = _Value.Title;
				SqlManager.Parameters.Add("_ID", System.Data.OleDb.OleDbType.Integer).Value = _Value.IDMeeting;
				SqlManager.Parameters.Add("_Came", System.Data.OleDb.OleDbType.Boolean).Value = manager.Came;
				SqlManager.Parameters.Add("_Payed", System.Data.OleDb.OleDbType.Boolean).Value = manager.Payed;


				SqlManager.ExecuteNonQueryProcedure();

				// The base list changes only after the database update has succeeded.
				base.Modify (_Value);
			}
			catch (Exception e)
			{
				Utils.Logs.Log.Instance.Write(e.Message, "MeetingSet.Modify()", Utils.Logs.LogType.FILE_AND_CONSOLE);

				throw;
			}
		}
		#endregion
		#region public

		#region

		/// <summary>
		/// Affiche l'ensemble des rendez-vous d'un patient.
		/// </summary>
		/// <param name="_ID">L'identifiant du patient.</param>
		public void Fill(int _ID)
		{
			try
			{
				// Same mapping as Fill, but the procedure limits the rows to the patient whose
				// identifier is passed; the list is replaced, not merged.
				this.vMeetingList.Clear();

				SqlManager.PrepareProcedure("SELECT_RendezVousOnPatient");
				SqlManager.Parameters.Add("[_ID]", System.Data.OleDb.OleDbType.Integer).Value = _ID;

				DataSet setFill = new DataSet();
				SqlManager.ExecuteSqlProcedure(ref setFill);

				StructsEnums.MeetingRow _Value = new StructsEnums.MeetingRow();
				foreach (DataRow tableRow in setFill.Tables[0].Rows)
				{
					_Value.StartDate = (DateTime)tableRow["Debut"];
					_Value.EndDate = (DateTime)tableRow["Fin"];
					if(tableRow["Titre"].Equals(DBNull.Value))
						_Value.Title = "";
					else
						_Value.Title = (string)tableRow["Titre"];
					if(tableRow["Message"].Equals(DBNull.Value))
						_Value.Message = "";
					else
						_Value.Message = (string)tableRow["Message"];
					_Value.IDMeeting = (int)tableRow["ID_Rdv"];
					_Value.IDPatient = (int)tableRow["ID_Patient"];
					this.vMeetingList.Add(_Value);
				}
			}
			catch (Exception e)
			{
				Utils.Logs.Log.Instance.Write(e.Message, "MeetingSet.Fill(int _ID)", Utils.Logs.LogType.FILE_AND_CONSOLE);
				throw;
			}
		}
		#endregion

		#endregion
		#endregion
		#region Accesseurs et mutateurs
		#region Accesseurs et mutateurs publics

		#region Attributs propres aux propriétés

		#region Path
		/// <summary>
		/// Obtient ou définit le chemin de la base de données.
		/// </summary>
		/// <value>Le chemin de la base de données.</value>
		public string Path
		{
			get
			{
				return Options.GetInstance().Path;
			}
			set
			{
				// Only an existing file is accepted, and then both the options singleton and the
				// SQL helper take the new path so later queries use it; otherwise nothing changes
				// and FileNotFoundException carries the rejected path.
				if(File.Exists(value))
				{
					Options.GetInstance().Path = value;
					SqlManager.DbPath = value;
				}

				else
					throw new FileNotFoundException("La base de données n'a pas été trouvée", value);
			}
		}
		#endregion

		#region DisplayMeetingSet
		/// <summary>
		/// Obtient l'ensemble des rendez-vous, sous forme de date de début et de date de fin sous forme de chaines de caractères.
		/// </summary>
		/// <returns>Un ensemble de chaines de caractères.</returns>
		public System.Collections.Generic.List<string> DisplayMeetingSet
		{
			get
			{
				// A new list is built on every read, one string per meeting in list order: the
				// long date with its first letter passed through TextManager.FirstUpper, then " de
				// " start time " à " end time, in the current culture's formats.
				System.Collections.Generic.List<string> Result = new System.Collections.Generic.List<string>();
				foreach(StructsEnums.MeetingRow _Value in this.vMeetingList)
				{
					Result.Add(Utils.Misc.TextManager.FirstUpper(_Value.StartDate.ToLongDateString()) + " de " + _Value.StartDate.ToShortTimeString() + " à " + _Value.EndDate.ToShortTimeString());
				}
				return Result;
			}
		}
		#endregion
		#endregion
		#endregion
		#endregion
	}
}
