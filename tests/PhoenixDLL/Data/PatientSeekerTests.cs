/*
 * Checks each PatientSeeker search on two patients who differ in every searched field. A search
 * that finds exactly the expected family names therefore matches on its own field. Results are
 * compared through Names.
 */
using System;
using System.Data;
using System.Linq;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using Xunit;

namespace Tests.PhoenixDLL.Data
{
    public class PatientSeekerTests : DataTest
    {
        /// <summary>
        /// Sorts the Nom column and joins it with commas, so the order of the rows does not matter;
        /// for example, both patients give "BLANC,NOIR".
        /// </summary>
        private static string Names(DataSet _Result)
        {
            return string.Join(",", _Result.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["Nom"]).OrderBy(n => n));
        }

        [Fact]
        public void EachSearchFindsItsPatient()
        {
            // Born 35 years and 10 days ago, Bruno is 35 whatever today's date. Anne, born in
            // 1950, is over 40, so 30 to 40 finds only Bruno and 20 to 90 finds both.
            DateTime born = DateTime.Today.AddYears(-35).AddDays(-10);
            new PatientManager
            {
                FamillyName = "Blanc", Surname = "Anne", Profession = "Boulanger", DateOfBirth = new DateTime(1950, 3, 5),
                ZipCode = "69001", PlaceOfBirth = "Lyon"
            }.Add();
            PatientManager bruno = new PatientManager
            {
                FamillyName = "Noir", Surname = "Bruno", Profession = "Peintre", DateOfBirth = born,
                ZipCode = "44000", PlaceOfBirth = "Nantes"
            };
            bruno.Add();
            // LastUpdate is set after Add and saved with Update, so Bruno's date is 2 January 2019
            // while Anne keeps today's, which the search for today finds.
            bruno.LastUpdate = new DateTime(2019, 1, 2);
            bruno.Update();

            Assert.Equal("BLANC", Names(PatientSeeker.SeekByProfession("Boulanger")));
            Assert.Equal("BLANC", Names(PatientSeeker.SeekByDateOfBirth(new DateTime(1950, 3, 5))));
            Assert.Equal("NOIR", Names(PatientSeeker.SeekByRangeOfAge(30, 40)));
            Assert.Equal("BLANC,NOIR", Names(PatientSeeker.SeekByRangeOfAge(20, 90)));
            // A range whose lower bound is above its upper bound is refused.
            Assert.Throws<ArgumentException>(() => PatientSeeker.SeekByRangeOfAge(40, 30));
            Assert.Equal("NOIR", Names(PatientSeeker.SeekByLastUpdate(new DateTime(2019, 1, 2))));
            Assert.Equal("BLANC", Names(PatientSeeker.SeekByLastUpdate(DateTime.Today)));
            Assert.Equal("NOIR", Names(PatientSeeker.SeekByZipCode("44000")));
            Assert.Equal("BLANC", Names(PatientSeeker.SeekByPlaceOfBirth("Lyon")));
        }
    }
}
