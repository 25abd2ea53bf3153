/*
 * Checks the patient, drug and fund managers against a fresh database for each test, as DataTest
 * gives one per test instance. Each test saves objects through Add, Update, Delete or the debt
 * methods. It then reloads them by id with Create, or reads the rows straight with
 * TestDatabase.Query, to see what was stored. The Doctor and Patient helpers add a row first so
 * that later objects can point at it. Patient is internal so that MeetingTests and PrintTests
 * reuse it.
 */
using System;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using Xunit;

namespace Tests.PhoenixDLL.Data
{
    public class ManagerTests : DataTest
    {
        /// <summary>
        /// Adds a doctor so a patient can link to it; IsMedecin is the opposite of _IsHomeo, so the
        /// first test links one doctor of each kind.
        /// </summary>
        private static DoctorManager Doctor(string _Nom, bool _IsHomeo)
        {
            DoctorManager d = new DoctorManager { Nom = _Nom, Prenom = "Paul", Ville = "Lyon", IsHomeo = _IsHomeo, IsMedecin = !_IsHomeo };
            d.Add();
            return d;
        }

        /// <summary>
        /// A minimal saved patient; after Add its IDPatient is set, which the debt test and
        /// MeetingTests.Row read.
        /// </summary>
        internal static PatientManager Patient(string _Name)
        {
            PatientManager p = new PatientManager { FamillyName = _Name, Surname = "Jean", DateOfBirth = new DateTime(1970, 5, 3) };
            p.Add();
            return p;
        }

        [Fact]
        public void PatientKeepsItsLinksThroughAddUpdateAndDelete()
        {
            // The fund and the source are saved first so the patient's links point at rows that
            // exist.
            MutuelleManager mutuelle = new MutuelleManager { Type = "MGEN" };
            mutuelle.Add();
            ReputationManager reputation = new ReputationManager { Label = "Annuaire" };
            reputation.Add();
            PatientManager p = new PatientManager
            {
                FamillyName = "Dupont", Surname = "Jean", DateOfBirth = new DateTime(1970, 5, 3), Sex = Sex.Homme,
                Mail = "jean.dupont@example.org", MedecinTraitant = Doctor("Martin", false), Homeopathe = Doctor("Durand", true),
                Reputation = reputation, Mutuelle = mutuelle, Honoraire = 45
            };
            p.Add();

            // Create reloads by id; ToString gives the first name then the family name upper-cased
            // ("Jean DUPONT").
            PatientManager read = PatientManager.Create(p.IDPatient);
            Assert.False(read.Empty);
            Assert.Equal("Jean DUPONT", read.ToString());
            Assert.Equal(Sex.Homme, read.Sex);
            Assert.Equal(new DateTime(1970, 5, 3), read.DateOfBirth);
            Assert.Equal("jean.dupont@example.org", read.Mail);
            Assert.Equal("Paul MARTIN", read.MedecinTraitant.ToString());
            Assert.True(read.Homeopathe.IsHomeo);
            Assert.Equal("Annuaire", read.Reputation.Label);
            Assert.Equal("MGEN", read.Mutuelle.Type);
            Assert.Equal(45, read.Honoraire);

            // Setting MedecinTraitant to null and updating must clear that link while the
            // homeopath link stays as it was.
            read.City = "Nantes";
            read.Sex = Sex.Femme;
            read.MedecinTraitant = null;
            read.Update();
            read = PatientManager.Create(p.IDPatient);
            Assert.Equal("Nantes", read.City);
            Assert.Equal(Sex.Femme, read.Sex);
            Assert.Null(read.MedecinTraitant);
            Assert.Equal("Durand", read.Homeopathe.Nom);

            // After Delete, Create on the old id gives an object with Empty true rather than
            // throwing.
            read.Delete();
            Assert.True(PatientManager.Create(p.IDPatient).Empty);
        }

        [Fact]
        public void DebtIsSavedByAddToDebtAndUpdateDebtAndKeptInMemoryBySubDebtAndAddDebt()
        {
            PatientManager p = Patient("Leroy");
            // AddToDebt writes to the database on each call, so 30 then 15 reads back as 45;
            // UpdateDebt then replaces the stored value with 12.
            p.AddToDebt(30);
            p.AddToDebt(15);
            Assert.Equal(45, PatientManager.Create(p.IDPatient).Debt);
            p.UpdateDebt(12);
            Assert.Equal(12, PatientManager.Create(p.IDPatient).Debt);

            // A patient never added, or with id -1, is refused with ArgumentException by both
            // saving methods.
            Assert.Throws<ArgumentException>(() => new PatientManager().AddToDebt(5));
            Assert.Throws<ArgumentException>(() => new PatientManager { IDPatient = -1 }.UpdateDebt(5));

            // SubDebt and AddDebt change only the value in memory: 12 - 2 gives 10, subtracting 11
            // from 10 throws and leaves 10, adding -50 gives 0 rather than -40, and the stored
            // debt stays 12.
            p.SubDebt(2);
            Assert.Equal(10, p.Debt);
            Assert.Throws<ArgumentException>(() => p.SubDebt(11));
            Assert.Equal(10, p.Debt);
            p.AddDebt(-50);
            Assert.Equal(0, p.Debt);
            Assert.Equal(12, PatientManager.Create(p.IDPatient).Debt);
        }

        /// <summary>
        /// A drug or a fund loaded by Create and saved again keeps what the window does not show:
        /// the drug's type, the fund's fee. A drug saved without a name loads too.
        /// </summary>
        [Fact]
        public void DrugAndMutuelleKeepTheirTypeAndFeeThroughCreateAndUpdate()
        {
            // The type is saved before the drug so the drug's id_Type can refer to it.
            DrugsTypeManager type = new DrugsTypeManager { Type = "Granules" };
            type.Add();
            DrugsManager drug = new DrugsManager { Name = "Arnica", Remark = "9 CH", DrugsType = type };
            drug.Add();
            // Reloading and changing only the remark must still keep the type id, checked in the
            // Medicament row found by the new remark.
            drug = DrugsManager.Create(drug.ID);
            drug.Remark = "15 CH";
            drug.Update();
            Assert.Equal(type.ID, Convert.ToInt32(TestDatabase.Query(DbPath, "SELECT id_Type FROM Medicament WHERE Rmq = ?", "15 CH").Rows[0][0]));
            // A drug added with no property set must still load as not empty.
            DrugsManager nameless = new DrugsManager();
            nameless.Add();
            Assert.False(DrugsManager.Create(nameless.ID).Empty);

            MutuelleManager mutuelle = new MutuelleManager { Type = "MGEN" };
            mutuelle.Add();
            // The fee is written straight into the Honoraire row, outside the manager, so the
            // reload and update show whether Update keeps a value the test never set on the
            // object.
            TestDatabase.Query(DbPath, "UPDATE Honoraire SET Prix = ? WHERE id_honoraire = ?", 45, mutuelle.ID);
            mutuelle = MutuelleManager.Create(mutuelle.ID);
            mutuelle.Type = "MAAF";
            mutuelle.Update();
            Assert.Equal(45, Convert.ToInt32(TestDatabase.Query(DbPath, "SELECT Prix FROM Honoraire WHERE Type = ?", "MAAF").Rows[0][0]));
        }

        [Fact]
        public void DateOfBirthAndMailRefuseBadValues()
        {
            PatientManager p = new PatientManager();
            // Today is refused as a birth date, and so is an address with nothing after the @,
            // each with ArgumentException.
            Assert.Throws<ArgumentException>(() => p.DateOfBirth = DateTime.Today);
            Assert.Throws<ArgumentException>(() => p.Mail = "jean.dupont@");
            p.Mail = "jean@example.org";
            // An empty string is accepted and clears the address set just before.
            p.Mail = "";
            Assert.Equal("", p.Mail);
            // A date never set, or only refused, reads as 30 December 1899, the OLE Automation
            // date zero.
            Assert.Equal(new DateTime(1899, 12, 30), p.DateOfBirth);
        }
    }
}
