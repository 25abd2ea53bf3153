using System;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using Xunit;

namespace Tests.PhoenixDLL.Data
{
    public class ManagerTests : DataTest
    {
        private static DoctorManager Doctor(string _Nom, bool _IsHomeo)
        {
            DoctorManager d = new DoctorManager { Nom = _Nom, Prenom = "Paul", Ville = "Lyon", IsHomeo = _IsHomeo, IsMedecin = !_IsHomeo };
            d.Add();
            return d;
        }

        internal static PatientManager Patient(string _Name)
        {
            PatientManager p = new PatientManager { FamillyName = _Name, Surname = "Jean", DateOfBirth = new DateTime(1970, 5, 3) };
            p.Add();
            return p;
        }

        [Fact]
        public void DoctorIsAddedReadUpdatedAndDeleted()
        {
            DoctorManager d = Doctor("Martin", true);
            DoctorManager read = DoctorManager.Create(d.ID);
            Assert.False(read.Empty);
            Assert.Equal("Paul MARTIN", read.ToString());
            Assert.True(read.IsHomeo);
            Assert.False(read.IsMedecin);
            Assert.Equal("Lyon", read.Ville);

            read.Telephone = "0102030405";
            read.IsMedecin = true;
            read.Update();
            read = DoctorManager.Create(d.ID);
            Assert.Equal("0102030405", read.Telephone);
            Assert.True(read.IsMedecin);

            read.Delete();
            Assert.True(DoctorManager.Create(d.ID).Empty);
        }

        [Fact]
        public void DrugAndItsTypeAreAddedReadUpdatedAndDeleted()
        {
            DrugsTypeManager type = new DrugsTypeManager { Type = "Granules" };
            type.Add();
            DrugsManager drug = new DrugsManager { Name = "Arnica", Remark = "5 CH", DrugsType = type };
            drug.Add();

            Assert.Equal("Granules", DrugsTypeManager.Create(type.ID).ToString());
            DrugsManager read = DrugsManager.Create(drug.ID);
            Assert.Equal("Arnica", read.Name);
            Assert.Equal("5 CH", read.Remark);

            type.Type = "Gouttes";
            type.Update();
            read.Remark = "9 CH";
            read.DrugsType = type;
            read.Update();
            Assert.Equal("Gouttes", DrugsTypeManager.Create(type.ID).Type);
            Assert.Equal("9 CH", DrugsManager.Create(drug.ID).Remark);

            read.Delete();
            type.Delete();
            Assert.True(DrugsManager.Create(drug.ID).Empty);
            Assert.True(DrugsTypeManager.Create(type.ID).Empty);
        }

        [Fact]
        public void MutuelleAndReputationAreAddedReadUpdatedAndDeleted()
        {
            MutuelleManager mutuelle = new MutuelleManager { Type = "MGEN" };
            mutuelle.Add();
            ReputationManager reputation = new ReputationManager { Label = "Bouche à oreille" };
            reputation.Add();
            Assert.Equal("MGEN", MutuelleManager.Create(mutuelle.ID).Type);
            Assert.Equal("Bouche à oreille", ReputationManager.Create(reputation.ID).Label);

            mutuelle.Type = "MAAF";
            mutuelle.Update();
            reputation.Label = "Annuaire";
            reputation.Update();
            Assert.Equal("MAAF", MutuelleManager.Create(mutuelle.ID).Type);
            Assert.Equal("Annuaire", ReputationManager.Create(reputation.ID).Label);

            mutuelle.Delete();
            reputation.Delete();
            Assert.True(MutuelleManager.Create(mutuelle.ID).Empty);
            Assert.True(ReputationManager.Create(reputation.ID).Empty);
        }

        [Fact]
        public void PatientKeepsItsLinksThroughAddUpdateAndDelete()
        {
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

            read.City = "Nantes";
            read.Sex = Sex.Femme;
            read.MedecinTraitant = null;
            read.Update();
            read = PatientManager.Create(p.IDPatient);
            Assert.Equal("Nantes", read.City);
            Assert.Equal(Sex.Femme, read.Sex);
            Assert.Null(read.MedecinTraitant);
            Assert.Equal("Durand", read.Homeopathe.Nom);

            read.Delete();
            Assert.True(PatientManager.Create(p.IDPatient).Empty);
        }

        [Fact]
        public void DebtIsSavedByAddToDebtAndUpdateDebtAndKeptInMemoryBySubDebtAndAddDebt()
        {
            PatientManager p = Patient("Leroy");
            p.AddToDebt(30);
            p.AddToDebt(15);
            Assert.Equal(45, PatientManager.Create(p.IDPatient).Debt);
            p.UpdateDebt(12);
            Assert.Equal(12, PatientManager.Create(p.IDPatient).Debt);

            Assert.Throws<ArgumentException>(() => new PatientManager().AddToDebt(5));
            Assert.Throws<ArgumentException>(() => new PatientManager { IDPatient = -1 }.UpdateDebt(5));

            p.SubDebt(2);
            Assert.Equal(10, p.Debt);
            Assert.Throws<ArgumentException>(() => p.SubDebt(11));
            p.AddDebt(-50);
            Assert.Equal(0, p.Debt);
            Assert.Equal(12, PatientManager.Create(p.IDPatient).Debt);
        }

        [Fact]
        public void DateOfBirthAndMailRefuseBadValues()
        {
            PatientManager p = new PatientManager();
            Assert.Throws<ArgumentException>(() => p.DateOfBirth = DateTime.Today);
            Assert.Throws<ArgumentException>(() => p.Mail = "jean.dupont@");
            p.Mail = "jean@example.org";
            p.Mail = "";
            Assert.Equal("", p.Mail);
            Assert.Equal(new DateTime(1899, 12, 30), p.DateOfBirth);
        }

        [Fact]
        public void PrescriptionIsAddedReadUpdatedAndDeleted()
        {
            DrugsTypeManager type = new DrugsTypeManager { Type = "Granules" };
            type.Add();
            DrugsManager drug = new DrugsManager { Name = "Arnica", Remark = "", DrugsType = type };
            drug.Add();
            PrescriptionManager prescription = new PrescriptionManager
            {
                PatientManager = Patient("Moreau"), DrugsManager = drug, Date = new DateTime(2020, 2, 14), Remark = "3 fois par jour"
            };
            prescription.Add();

            PrescriptionManager read = PrescriptionManager.Create(prescription.ID);
            Assert.False(read.Empty);
            Assert.Equal("Jean MOREAU", read.PatientManager.ToString());
            Assert.Equal("Arnica", read.DrugsManager.Name);
            Assert.Equal("Granules", read.DrugsManager.DrugsType.Type);
            Assert.Equal(new DateTime(2020, 2, 14), read.Date);
            Assert.Equal("3 fois par jour", read.Remark);

            read.Remark = "Le soir";
            read.Update();
            Assert.Equal("Le soir", PrescriptionManager.Create(prescription.ID).Remark);
            read.Delete();
            Assert.True(PrescriptionManager.Create(prescription.ID).Empty);
        }
    }
}
