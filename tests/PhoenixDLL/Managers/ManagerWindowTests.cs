using System;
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
		/// Opens the window modally, presses OK (or the given button) once it is shown, and checks
		/// the dialog result and how many rows of the table match.
		/// </summary>
		void Run(fr_RootManager wFrame, Use use, DialogResult? expected, string where, int count, string button = "btn_OK")
		{
			wFrame.Use = use;
			Button ok = (Button)wFrame.Controls.Find(button, true)[0];
			wFrame.Shown += delegate { ok.PerformClick(); };
			DialogResult result = wFrame.ShowDialog();
			if (expected.HasValue)
				Assert.Equal(expected.Value, result);
			Assert.Equal(count, Convert.ToInt32(new OleDbSql(DbPath).ExecuteScalar("SELECT COUNT(*) FROM " + where)));
		}

		int NewPatient()
		{
			PatientManager patient = new PatientManager { FamillyName = "Martin", Surname = "Paul" };
			patient.Add();
			return patient.IDPatient;
		}

		[Fact]
		public void DrugsType()
		{
			fr_DrugsTypeManager add = new fr_DrugsTypeManager { Manager = new DrugsTypeManager { Type = "Granules" } };
			Run(add, Use.ADD, DialogResult.OK, "TypeMedicament WHERE Type = 'Granules'", 1);
			DrugsTypeManager type = DrugsTypeManager.Create(add.Manager.ID);
			type.Type = "Teinture mère";
			Run(new fr_DrugsTypeManager { Manager = type }, Use.MODIFICATION, DialogResult.OK, "TypeMedicament WHERE Type = 'Teinture mère'", 1);
			Run(new fr_DrugsTypeManager { Manager = type }, Use.DELETE, DialogResult.OK, "TypeMedicament", 0);
		}

		[Fact]
		public void Drugs()
		{
			fr_DrugsManager add = new fr_DrugsManager { Manager = new DrugsManager { Name = "Arnica", Remark = "9 CH" } };
			Run(add, Use.ADD, DialogResult.OK, "Medicament WHERE Nom = 'Arnica' AND Rmq = '9 CH'", 1);
			DrugsManager drug = DrugsManager.Create(add.Manager.ID);
			drug.Remark = "15 CH";
			Run(new fr_DrugsManager { Manager = drug }, Use.MODIFICATION, DialogResult.OK, "Medicament WHERE Rmq = '15 CH'", 1);
			Run(new fr_DrugsManager { Manager = drug }, Use.DELETE, DialogResult.OK, "Medicament", 0);
		}

		[Fact]
		public void Mutuelle()
		{
			fr_MutuelleManager add = new fr_MutuelleManager { Manager = new MutuelleManager { Type = "MGEN" } };
			Run(add, Use.ADD, DialogResult.OK, "Honoraire WHERE Type = 'MGEN'", 1);
			MutuelleManager mutuelle = MutuelleManager.Create(add.Manager.ID);
			mutuelle.Type = "MAAF";
			Run(new fr_MutuelleManager { Manager = mutuelle }, Use.MODIFICATION, DialogResult.OK, "Honoraire WHERE Type = 'MAAF'", 1);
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
			Run(add, Use.ADD, null, "Reputation WHERE Label = 'Bouche à oreille'", 1);
			ReputationManager reputation = ReputationManager.Create(add.Manager.ID);
			reputation.Label = "Annuaire";
			Run(new fr_ReputationManager { Manager = reputation }, Use.MODIFICATION, null, "Reputation WHERE Label = 'Annuaire'", 1);
			Run(new fr_ReputationManager { Manager = reputation }, Use.DELETE, null, "Reputation", 0);
		}

		[Fact]
		public void Doctor()
		{
			fr_DoctorManager add = new fr_DoctorManager { Manager = new DoctorManager { Nom = "Durand", IsHomeo = true } };
			Run(add, Use.ADD, DialogResult.OK, "Medecin WHERE Nom = 'Durand' AND Homeopathe = TRUE", 1);
			DoctorManager doctor = DoctorManager.Create(add.Manager.ID);
			doctor.Ville = "Lyon";
			Run(new fr_DoctorManager { Manager = doctor }, Use.MODIFICATION, DialogResult.OK, "Medecin WHERE Ville = 'Lyon'", 1);
			Run(new fr_DoctorManager { Manager = doctor }, Use.DELETE, DialogResult.OK, "Medecin", 0);
		}

		/// <summary>
		/// The add window opens on a blank patient, as PhoenixCards opens it, and hands back the
		/// saved patient with its new id. Annuler saves nothing and gives Cancel.
		/// </summary>
		[Fact]
		public void Patient()
		{
			fr_PatientManager cancel = new fr_PatientManager();
			cancel.Manager.FamillyName = "Dupont";
			Run(cancel, Use.ADD, DialogResult.Cancel, "Patient", 0, "btn_Cancel");
			fr_PatientManager add = new fr_PatientManager();
			add.Manager.FamillyName = "Dupont";
			add.Manager.Surname = "Jean";
			Run(add, Use.ADD, DialogResult.OK, "Patient WHERE Nom = 'DUPONT' AND Prenom = 'Jean'", 1);
			Assert.Equal(add.Manager.IDPatient, Convert.ToInt32(new OleDbSql(DbPath).ExecuteScalar("SELECT id_Patient FROM Patient")));
			PatientManager patient = PatientManager.Create(add.Manager.IDPatient);
			patient.City = "Nantes";
			Run(new fr_PatientManager { Manager = patient }, Use.MODIFICATION, DialogResult.OK, "Patient WHERE Ville = 'Nantes'", 1);
			Run(new fr_PatientManager { Manager = patient }, Use.DELETE, DialogResult.OK, "Patient", 0);
		}

		[Fact]
		public void Meeting()
		{
			MeetingManager meeting = new MeetingManager { Patient = PatientManager.Create(NewPatient()), Title = "Consultation", Message = "",
				Start = DateTime.Today.AddHours(9), End = DateTime.Today.AddHours(10) };
			Run(new fr_MeetingManager { MeetingManager = meeting }, Use.ADD, DialogResult.OK, "RendezVous WHERE Titre = 'Consultation'", 1);
			meeting = MeetingManager.Create(Convert.ToInt32(new OleDbSql(DbPath).ExecuteScalar("SELECT id_Rdv FROM RendezVous")));
			meeting.Came = true;
			Run(new fr_MeetingManager { MeetingManager = meeting }, Use.MODIFICATION, DialogResult.OK, "RendezVous WHERE came_to_rdv = TRUE", 1);
			Run(new fr_MeetingManager { MeetingManager = meeting }, Use.DELETE, DialogResult.OK, "RendezVous", 0);
		}

		[Fact]
		public void Prescription()
		{
			DrugsManager drug = new DrugsManager { Name = "Arnica", Remark = "" };
			drug.Add();
			fr_PrescriptionManager add = new fr_PrescriptionManager { Manager = new PrescriptionManager {
				PatientManager = PatientManager.Create(NewPatient()), DrugsManager = drug, Remark = "3 granules" } };
			Run(add, Use.ADD, DialogResult.OK, "Prescription WHERE Rmq = '3 granules' AND id_Medicament = " + drug.ID, 1);
			PrescriptionManager prescription = PrescriptionManager.Create(add.Manager.ID);
			prescription.Remark = "5 granules";
			Run(new fr_PrescriptionManager { Manager = prescription }, Use.MODIFICATION, DialogResult.OK, "Prescription WHERE Rmq = '5 granules'", 1);
			Run(new fr_PrescriptionManager { Manager = prescription }, Use.DELETE, DialogResult.OK, "Prescription", 0);
		}
	}
}
