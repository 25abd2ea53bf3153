using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Utils.DataBase;
using Xunit;

namespace Tests.Jet
{
	/// <summary>
	/// The practice database through Utils' OleDbSql, called as the managers and windows call it, on the Jet stand-in.
	/// </summary>
	public class OleDbSqlTests
	{
		private readonly OleDbSql vSql = new OleDbSql(TestDatabase.Create());

		private int AddPatient(string _Name)
		{
			vSql.ExecuteNonQuery("INSERT INTO Patient (Nom, Prenom, DateNaissance) VALUES (\"" + _Name.Replace("\"", "\"\"") + "\", \"Jean\", #1980/05/17#)");
			return (int)vSql.ExecuteScalar("SELECT MAX(id_Patient) FROM Patient");
		}

		/// <summary>As MeetingSet.Add: six values for the five of INSERT_RendezVous, the id read back.</summary>
		private int AddMeeting(int _Patient, DateTime _Start)
		{
			vSql.PrepareProcedure("INSERT_Rendezvous");
			vSql.Parameters.Add("_IDPatient", OleDbType.Integer).Value = _Patient;
			vSql.Parameters.Add("_Debut", OleDbType.Date).Value = _Start;
			vSql.Parameters.Add("_Fin", OleDbType.Date).Value = _Start.AddMinutes(30);
			vSql.Parameters.Add("_Titre", OleDbType.Variant).Value = "Consultation";
			vSql.Parameters.Add("_Msg", OleDbType.Variant).Value = DBNull.Value;
			vSql.Parameters.Add("_ID", OleDbType.Integer).Value = -1;
			object id = 0;
			vSql.ExecuteNonQueryProcedure(ref id);
			return (int)id;
		}

		[Fact]
		public void MeetingsAreAddedModifiedAndReadBackTyped()
		{
			int patient = AddPatient("DUPONT");
			DateTime start = DateTime.Today.AddDays(3).AddHours(9.5);
			Assert.Equal(1, AddMeeting(patient, start));
			Assert.Equal(2, AddMeeting(patient, start.AddDays(1)));

			// MeetingManager.Update's order (start, end, message, title, id, came, payed) is not the SQL's.
			vSql.PrepareProcedure("UPDATE_RendezVous");
			vSql.Parameters.Add("[_Debut]", OleDbType.Date).Value = start;
			vSql.Parameters.Add("[_Fin]", OleDbType.Date).Value = start.AddHours(1);
			vSql.Parameters.Add("[Message]", OleDbType.VarChar).Value = "Rappeler";
			vSql.Parameters.Add("[_Titre]", OleDbType.VarChar).Value = "Suivi";
			vSql.Parameters.Add("[_ID]", OleDbType.Integer).Value = 1;
			vSql.Parameters.Add("[_Came]", OleDbType.Boolean).Value = true;
			vSql.Parameters.Add("[_Payed]", OleDbType.Boolean).Value = false;
			Assert.Equal(1, vSql.ExecuteNonQueryProcedure());

			DataSet ds = new DataSet();
			vSql.PrepareProcedure("SELECT_RendezVous");
			Assert.Equal(2, vSql.ExecuteSqlProcedure(ref ds));
			DataRow row = ds.Tables[0].Rows[0];
			Assert.Equal(1, (int)row["ID_Rdv"]);
			Assert.Equal(patient, (int)row["p.ID_Patient"]);
			Assert.Equal(start.AddHours(1), (DateTime)row["Fin"]);
			Assert.Equal("Suivi", (string)row["Titre"]);
			Assert.Equal("Rappeler", (string)row["Message"]);
			Assert.True((bool)row["came_to_rdv"]);
			Assert.False((bool)ds.Tables[0].Rows[1]["came_to_rdv"]);
			Assert.Equal(DBNull.Value, ds.Tables[0].Rows[1]["Message"]);
		}

		[Fact]
		public void TodaysMeetingsAndMissedOnesFollowDate()
		{
			int patient = AddPatient("DURAND");
			foreach (double days in new[] { -3, -0.5, 0, 0.75, 1 })
				AddMeeting(patient, DateTime.Today.AddDays(days));

			// PhoenixCards' TimeCardManager: today's meetings, from midnight up to the next one.
			DataSet ds = new DataSet();
			vSql.SqlQuery = "SELECT * FROM RendezVous WHERE ID_Patient = " + patient +
				" AND Debut >= Date() AND Debut < Date() +1 AND came_to_rdv = FALSE AND a_paye = FALSE;";
			Assert.Equal(2, vSql.ExecuteSql(ref ds));
			Assert.Equal(DateTime.Today, (DateTime)ds.Tables[0].Rows[0]["Debut"]);

			vSql.SqlQuery = "SELECT COUNT(*) FROM RendezVous WHERE id_patient = " + patient + " AND came_to_rdv = FALSE AND Debut < DATE()-1 ;";
			Assert.Equal(1, (int)vSql.ExecuteScalar());
		}

		[Fact]
		public void DuplicateCountFormatSearchAndDeleteStar()
		{
			int patient = AddPatient("O\"BRIEN");
			AddPatient("MARTIN");

			// PatientManager.Add's check: upper-cased, double-quoted, quotes doubled.
			string name = "o\"brien".ToUpper().Replace("\"", "\"\"");
			Assert.Equal(1, (int)vSql.ExecuteScalar("SELECT COUNT(*) FROM Patient WHERE UCASE(Nom) LIKE \"" + name + "\" AND UCASE(Prenom) LIKE \"JEAN\""));

			// PatientSeeker's birth date search.
			DataSet ds = new DataSet();
			Assert.Equal(2, vSql.ExecuteSql("SELECT * FROM Patient WHERE DateNaissance = FORMAT(\"1980/05/17\",\"yyyy/mm/dd\");", ref ds));
			Assert.Equal(new DateTime(1980, 5, 17), (DateTime)ds.Tables[0].Rows[0]["DateNaissance"]);

			Assert.Equal(1, vSql.ExecuteNonQuery("DELETE * FROM Patient WHERE id_Patient = " + patient));
			Assert.Equal(1, (int)vSql.ExecuteScalar("SELECT COUNT(*) FROM Patient"));
		}

		[Fact]
		public void PictureIsStoredOnAnOpenConnectionAndReadAsBytes()
		{
			// fr_Main's picture import: Open, then INSERT_Photo prepared on that connection.
			byte[] picture = { 0xFF, 0xD8, 0x00, 0x27, 0xFF, 0xD9 };
			Assert.True(vSql.Open());
			vSql.PrepareProcedure("INSERT_Photo", false);
			vSql.Parameters.Add("[_ID]", OleDbType.Integer).Value = 7;
			vSql.Parameters.Add("[_Pic]", OleDbType.Binary).Value = picture;
			vSql.Parameters.Add("[_Thumb]", OleDbType.Binary).Value = new byte[] { 1 };
			vSql.Parameters.Add("[_Rmq]", OleDbType.Variant).Value = "Radio";
			object id = 0;
			vSql.ExecuteNonQueryProcedure(ref id);
			vSql.Close();

			DataSet ds = new DataSet();
			vSql.SqlQuery = "SELECT * FROM photo WHERE id_photo = " + (int)id;
			vSql.ExecuteSql(ref ds);
			Assert.Equal(picture, (byte[])ds.Tables[0].Rows[0]["BinPic"]);
			Assert.Equal("Radio", (string)ds.Tables[0].Rows[0]["Remarques"]);
		}

		[Fact]
		public void ErrorPaths()
		{
			OleDbSql missing = new OleDbSql("/tmp/phx_no_such_dir/GestionPatient.mdb");
			Assert.False(missing.Open());
			Assert.NotNull(missing.OpenError);

			DataSet ds = new DataSet();
			Assert.Throws<ProcedureNonPreparedException>(() => vSql.ExecuteSqlProcedure(ref ds));

			vSql.PrepareProcedure("SELECT_NoSuchQuery");
			Assert.ThrowsAny<DbException>(() => vSql.ExecuteSqlProcedure(ref ds));
			vSql.PrepareProcedure("DELETE_Patient");
			Assert.ThrowsAny<DbException>(() => vSql.ExecuteNonQueryProcedure());
		}
	}
}
