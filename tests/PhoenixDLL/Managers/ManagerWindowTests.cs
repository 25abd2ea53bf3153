/*
 * Drives each manager window through add, modify and delete on a fresh database, checking the
 * table after each step. Each test builds a manager object and hands it to a new window with the
 * wanted Use. Run then shows the window modally and presses its button once the window is shown.
 * Between steps the object is reloaded by id with Create, so the next window works on the saved
 * row. The patient test also answers the namesake question with a timer, since ShowDialog blocks
 * the test thread.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Managers.Root;
using Tests.PhoenixDLL.Data;
using Utils.DataBase;
using Xunit;

namespace Tests.PhoenixDLL.Managers
{
	/// <summary>
	/// Each manager window adds, modifies and deletes its row through its OK button, shown as
	/// PhoenixCards shows it (ShowDialog, Use set with PhoenixCards' names), on DataTest's fresh
	/// database.
	/// </summary>
	public class ManagerWindowTests : DataTest
	{

		/// <summary>
		/// Opens the window modally, presses OK (Annuler when Cancel is expected) once it is shown, and
		/// checks the dialog result and how many rows match the table and condition, its ? bound to the values.
		/// </summary>
		void Run(fr_RootManager wFrame, Use use, DialogResult? expected, string where, int count, params object[] values)
		{
			// Use is set before showing, so the window opens in the wanted mode.
			wFrame.Use = use;
			// The button is found before ShowDialog and clicked from Shown, because ShowDialog
			// returns only once the window closes; a null expected result presses OK.
			Button ok = (Button)wFrame.Controls.Find(expected == DialogResult.Cancel ? "btn_Cancel" : "btn_OK", true)[0];
			wFrame.Shown += delegate { ok.PerformClick(); };
			DialogResult result = wFrame.ShowDialog();
			if (expected.HasValue)
				Assert.Equal(expected.Value, result);
			// The table and its condition come as one string after FROM, e.g. "Medecin WHERE Nom =
			// ? AND Homeopathe = ?" with "Durand" and true; with no condition it counts the whole
			// table, 0 after a delete.
			Assert.Equal(count, Convert.ToInt32(TestDatabase.Query(DbPath, "SELECT COUNT(*) FROM " + where, values).Rows[0][0]));
		}

		/// <summary>
		/// Saves a patient that meetings and prescriptions can refer to and returns its id.
		/// </summary>
		int NewPatient()
		{
			PatientManager patient = new PatientManager { FamillyName = "Martin", Surname = "Paul" };
			patient.Add();
			return patient.IDPatient;
		}

		[Fact]
		public void DrugsType()
		{
			// The add window takes its object through Manager, whose ID after Run is the saved
			// row's and is used to reload it.
			fr_DrugsTypeManager add = new fr_DrugsTypeManager { Manager = new DrugsTypeManager { Type = "Granules" } };
			Run(add, Use.ADD, DialogResult.OK, "TypeMedicament WHERE Type = ?", 1, "Granules");
			DrugsTypeManager type = DrugsTypeManager.Create(add.Manager.ID);
			type.Type = "Teinture mère";
			Run(new fr_DrugsTypeManager { Manager = type }, Use.MODIFICATION, DialogResult.OK, "TypeMedicament WHERE Type = ?", 1, "Teinture mère");
			// Deleting through the reloaded object must leave the table empty.
			Run(new fr_DrugsTypeManager { Manager = type }, Use.DELETE, DialogResult.OK, "TypeMedicament", 0);
		}

		[Fact]
		public void Drugs()
		{
			fr_DrugsManager add = new fr_DrugsManager { Manager = new DrugsManager { Name = "Arnica", Remark = "9 CH" } };
			Run(add, Use.ADD, DialogResult.OK, "Medicament WHERE Nom = ? AND Rmq = ?", 1, "Arnica", "9 CH");
			DrugsManager drug = DrugsManager.Create(add.Manager.ID);
			drug.Remark = "15 CH";
			Run(new fr_DrugsManager { Manager = drug }, Use.MODIFICATION, DialogResult.OK, "Medicament WHERE Rmq = ?", 1, "15 CH");
			Run(new fr_DrugsManager { Manager = drug }, Use.DELETE, DialogResult.OK, "Medicament", 0);
		}

		[Fact]
		public void Mutuelle()
		{
			fr_MutuelleManager add = new fr_MutuelleManager { Manager = new MutuelleManager { Type = "MGEN" } };
			Run(add, Use.ADD, DialogResult.OK, "Honoraire WHERE Type = ?", 1, "MGEN");
			MutuelleManager mutuelle = MutuelleManager.Create(add.Manager.ID);
			mutuelle.Type = "MAAF";
			Run(new fr_MutuelleManager { Manager = mutuelle }, Use.MODIFICATION, DialogResult.OK, "Honoraire WHERE Type = ?", 1, "MAAF");
			Run(new fr_MutuelleManager { Manager = mutuelle }, Use.DELETE, DialogResult.OK, "Honoraire", 0);
		}

		/// <summary>
		/// The reputation window closes without setting OK (its callers do not read it), so only the
		/// table is checked.
		/// </summary>
		[Fact]
		public void Reputation()
		{
			fr_ReputationManager add = new fr_ReputationManager { Manager = new ReputationManager { Label = "Bouche à oreille" } };
			Run(add, Use.ADD, null, "Reputation WHERE Label = ?", 1, "Bouche à oreille");
			ReputationManager reputation = ReputationManager.Create(add.Manager.ID);
			reputation.Label = "Annuaire";
			Run(new fr_ReputationManager { Manager = reputation }, Use.MODIFICATION, null, "Reputation WHERE Label = ?", 1, "Annuaire");
			Run(new fr_ReputationManager { Manager = reputation }, Use.DELETE, null, "Reputation", 0);
		}

		[Fact]
		public void Doctor()
		{
			// The homeopath flag is stored in the Homeopathe column, matched against true.
			fr_DoctorManager add = new fr_DoctorManager { Manager = new DoctorManager { Nom = "Durand", IsHomeo = true } };
			Run(add, Use.ADD, DialogResult.OK, "Medecin WHERE Nom = ? AND Homeopathe = ?", 1, "Durand", true);
			DoctorManager doctor = DoctorManager.Create(add.Manager.ID);
			doctor.Ville = "Lyon";
			Run(new fr_DoctorManager { Manager = doctor }, Use.MODIFICATION, DialogResult.OK, "Medecin WHERE Ville = ?", 1, "Lyon");
			Run(new fr_DoctorManager { Manager = doctor }, Use.DELETE, DialogResult.OK, "Medecin", 0);
		}

		/// <summary>
		/// The add window opens on a blank patient, as PhoenixCards opens it, and hands back the
		/// saved patient with its new id. Annuler saves nothing and gives Cancel.
		/// </summary>
		[Fact]
		public void Patient()
		{
			// A blank window comes with its own Manager, on which the name is set directly;
			// Annuler must save nothing.
			fr_PatientManager cancel = new fr_PatientManager();
			cancel.Manager.FamillyName = "O\"Brien";
			Run(cancel, Use.ADD, DialogResult.Cancel, "Patient", 0);
			fr_PatientManager add = new fr_PatientManager();
			add.Manager.FamillyName = "O\"Brien";
			add.Manager.Surname = "Jean";
			// The family name is stored upper-cased with its quote kept, so the row is matched on
			// "O\"BRIEN".
			Run(add, Use.ADD, DialogResult.OK, "Patient WHERE Nom = ? AND Prenom = ?", 1, "O\"BRIEN", "Jean");

			// A namesake, in another case, is asked about first; No saves nothing and the window stays open.
			fr_PatientManager namesake = new fr_PatientManager { Use = Use.ADD };
			// These names differ from the saved patient's only by case.
			namesake.Manager.FamillyName = "o\"brien";
			namesake.Manager.Surname = "JEAN";
			string asked = null;
			// The timer polls every 50 ms for another visible form, the question, which blocks
			// too; it records the question's title and answers No.
			using (Timer no = new Timer { Interval = 50 })
			{
				no.Tick += delegate
				{
					Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != namesake && f.Visible);
					if (question == null)
						return;
					no.Stop();
					asked = question.Text;
					// Setting DialogResult on a modal form closes it, so the question returns No.
					question.DialogResult = DialogResult.No;
				};
				// The timer starts before OK is clicked because the click opens the question and
				// returns only once it is answered. Close then ends the window, which stayed open
				// after No, and ShowDialog gives Cancel.
				namesake.Shown += delegate
				{
					no.Start();
					((Button)namesake.Controls.Find("btn_OK", true)[0]).PerformClick();
					namesake.Close();
				};
				Assert.Equal(DialogResult.Cancel, namesake.ShowDialog());
			}
			// The question is titled "Attention", and the table still holds only the first
			// patient, with its id.
			Assert.Equal("Attention", asked);
			Assert.Equal(1, Convert.ToInt32(new OleDbSql(DbPath).ExecuteScalar("SELECT COUNT(*) FROM Patient")));
			Assert.Equal(add.Manager.IDPatient, Convert.ToInt32(new OleDbSql(DbPath).ExecuteScalar("SELECT id_Patient FROM Patient")));
			PatientManager patient = PatientManager.Create(add.Manager.IDPatient);
			patient.City = "Nantes";
			Run(new fr_PatientManager { Manager = patient }, Use.MODIFICATION, DialogResult.OK, "Patient WHERE Ville = ?", 1, "Nantes");
			Run(new fr_PatientManager { Manager = patient }, Use.DELETE, DialogResult.OK, "Patient", 0);
		}

		[Fact]
		public void Meeting()
		{
			// The meeting points at a saved patient and runs today from 9:00 to 10:00.
			MeetingManager meeting = new MeetingManager { Patient = PatientManager.Create(NewPatient()), Title = "Consultation", Message = "",
				Start = DateTime.Today.AddHours(9), End = DateTime.Today.AddHours(10) };
			Run(new fr_MeetingManager { MeetingManager = meeting }, Use.ADD, DialogResult.OK, "RendezVous WHERE Titre = ?", 1, "Consultation");
			// The id is read from the only row in RendezVous.
			meeting = MeetingManager.Create(Convert.ToInt32(new OleDbSql(DbPath).ExecuteScalar("SELECT id_Rdv FROM RendezVous")));
			meeting.Came = true;
			// Came is stored in came_to_rdv, matched against true.
			Run(new fr_MeetingManager { MeetingManager = meeting }, Use.MODIFICATION, DialogResult.OK, "RendezVous WHERE came_to_rdv = ?", 1, true);
			Run(new fr_MeetingManager { MeetingManager = meeting }, Use.DELETE, DialogResult.OK, "RendezVous", 0);
		}

		[Fact]
		public void Prescription()
		{
			// The drug is saved first so that the prescription's id_Medicament refers to a real
			// row, checked with drug.ID.
			DrugsManager drug = new DrugsManager { Name = "Arnica", Remark = "" };
			drug.Add();
			fr_PrescriptionManager add = new fr_PrescriptionManager { Manager = new PrescriptionManager {
				PatientManager = PatientManager.Create(NewPatient()), DrugsManager = drug, Remark = "3 granules" } };
			Run(add, Use.ADD, DialogResult.OK, "Prescription WHERE Rmq = ? AND id_Medicament = ?", 1, "3 granules", drug.ID);
			PrescriptionManager prescription = PrescriptionManager.Create(add.Manager.ID);
			prescription.Remark = "5 granules";
			Run(new fr_PrescriptionManager { Manager = prescription }, Use.MODIFICATION, DialogResult.OK, "Prescription WHERE Rmq = ?", 1, "5 granules");
			Run(new fr_PrescriptionManager { Manager = prescription }, Use.DELETE, DialogResult.OK, "Prescription", 0);
		}
	}
}
