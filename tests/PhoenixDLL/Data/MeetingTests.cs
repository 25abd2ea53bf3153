/*
 * Checks the meeting list, MeetingSet, and the two meeting loaders against a fresh database for
 * each test. Meetings are built by Row, which PrintTests also uses, and saved through
 * MeetingSet.Add. The tests then read them back with Fill, for one patient or for all, or load one
 * by id with MeetingManager and PartialMeetingManager.
 */
using System;
using Components.Agenda.Management;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using Xunit;

namespace Tests.PhoenixDLL.Data
{
    public class MeetingTests : DataTest
    {
        /// <summary>
        /// Builds a one-hour meeting from 9:00 to 10:00 on the given day of January 2030. For
        /// example, day 7 gives 2030-01-07 09:00 to 10:00. _Day must be 1 to 31, or the DateTime
        /// constructor throws. Only the patient's IDPatient is copied, so the patient is added
        /// first.
        /// </summary>
        internal static StructsEnums.MeetingRow Row(PatientManager _Patient, int _Day, string _Title)
        {
            return new StructsEnums.MeetingRow
            {
                IDPatient = _Patient.IDPatient, StartDate = new DateTime(2030, 1, _Day, 9, 0, 0),
                EndDate = new DateTime(2030, 1, _Day, 10, 0, 0), Title = _Title, Message = "RAS"
            };
        }

        [Fact]
        public void MeetingSetAddsFillsModifiesAndRemoves()
        {
            // Two patients, so that Fill for one patient can be told apart from Fill of all
            // meetings.
            PatientManager anne = ManagerTests.Patient("Petit"), bruno = ManagerTests.Patient("Grand");
            MeetingSet set = new MeetingSet();
            // Add sets IDMeeting on the rows held in the set, growing with each add, as the next
            // assert checks.
            set.Add(Row(anne, 7, "Bilan"));
            set.Add(Row(bruno, 8, "Suivi"));
            Assert.Equal(2, set.Count);
            Assert.True(set[0].IDMeeting > 0 && set[1].IDMeeting > set[0].IDMeeting);

            // A second set filled from the database sees both rows, which shows that Add wrote
            // them to the table.
            MeetingSet all = new MeetingSet();
            all.Fill();
            Assert.Equal(2, all.Count);
            Assert.Contains(all.MeetingList, r => r.IDPatient == bruno.IDPatient && r.Title == "Suivi" && r.Message == "RAS");

            MeetingSet annes = new MeetingSet();
            annes.Fill(anne.IDPatient);
            StructsEnums.MeetingRow row = Assert.Single(annes.MeetingList);
            Assert.Equal(set[0].IDMeeting, row.IDMeeting);
            Assert.Equal(new DateTime(2030, 1, 7, 9, 0, 0), row.StartDate);

            // Modify stores both the new title and the end moved from 10:00 to 11:00, and updates
            // the set's own copy; refilling another set shows the stored values.
            row.Title = "Bilan annuel";
            row.EndDate = row.EndDate.AddHours(1);
            annes.Modify(row);
            Assert.Equal("Bilan annuel", annes[0].Title);
            all.Fill(anne.IDPatient);
            Assert.Equal("Bilan annuel", all[0].Title);
            Assert.Equal(new DateTime(2030, 1, 7, 11, 0, 0), all[0].EndDate);

            // Remove takes the row out of the set and the table; removing it again must throw
            // Exception itself, as Assert.Throws accepts no subclass.
            annes.Remove(row);
            Assert.Equal(0, annes.Count);
            all.Fill();
            Assert.Equal("Suivi", Assert.Single(all.MeetingList).Title);
            Assert.Throws<Exception>(() => annes.Remove(row));
        }

        [Fact]
        public void PartialMeetingManagerLoadsAMeetingWithItsPatient()
        {
            MeetingSet set = new MeetingSet();
            set.Add(Row(ManagerTests.Patient("Petit"), 7, "Bilan"));

            // Create by id loads the patient too, so its name prints; a new meeting has Came
            // false.
            PartialMeetingManager meeting = PartialMeetingManager.Create(set[0].IDMeeting);
            Assert.Equal("Jean PETIT", meeting.Patient.ToString());
            Assert.Equal(new DateTime(2030, 1, 7, 9, 0, 0), meeting.Start);
            Assert.Equal("Bilan", meeting.Title);
            Assert.False(meeting.Came);
            // An id past the last one added makes Create throw.
            Assert.ThrowsAny<Exception>(() => PartialMeetingManager.Create(set[0].IDMeeting + 1));
        }

        [Fact]
        public void AMeetingWithNoTitleNorMessageLoads()
        {
            // A null title and message must load back as empty strings from both loaders.
            StructsEnums.MeetingRow row = Row(ManagerTests.Patient("Petit"), 7, null);
            row.Message = null;
            MeetingSet set = new MeetingSet();
            set.Add(row);

            MeetingManager meeting = MeetingManager.Create(set[0].IDMeeting);
            Assert.Equal("", meeting.Title);
            Assert.Equal("", meeting.Message);
            Assert.Equal("", PartialMeetingManager.Create(set[0].IDMeeting).Message);
        }
    }
}
