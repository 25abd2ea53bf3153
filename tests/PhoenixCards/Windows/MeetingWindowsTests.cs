/*
 * Tests the meeting windows: today's meetings, missed or unpaid meetings, and the debt window.
 * Each test stores meetings or a debt for patients made by the base class, opens a window, and
 * clicks its buttons the way a user would. The result is then read back from the database through
 * new managers, not from the window.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Components.Agenda.Management;
using PhoenixCards.Class;
using PhoenixCards.GUI;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixMoney.GUI;
using Xunit;

namespace Tests.PhoenixCards.Windows
{
    public class MeetingWindowsTests : WindowTest
    {
        /// <summary>
        /// A stored meeting of an hour starting _Start, with the given flags; gives its id.
        /// </summary>
        private static int Meeting(PatientManager _Patient, DateTime _Start, bool _Came, bool _Payed)
        {
            // The new set holds only the row just added, so set[0] is that meeting. The flags are
            // then set through its manager and stored by Update.
            MeetingSet set = new MeetingSet();
            set.Add(new StructsEnums.MeetingRow { IDPatient = _Patient.IDPatient, StartDate = _Start, EndDate = _Start.AddHours(1), Title = "Séance", Message = "" });
            MeetingManager m = MeetingManager.Create(set[0].IDMeeting);
            m.Came = _Came;
            m.Payed = _Payed;
            m.Update();
            return m.IDMeeting;
        }

        [Fact]
        public void TodaysMeetingMarkedAttendedAndPaidLandsInRendezVous()
        {
            PatientManager patient = Patient("Petit");
            // One minute past midnight keeps the meeting today. The one three days back must not
            // appear in the window.
            int today = Meeting(patient, DateTime.Today.AddMinutes(1), false, false);
            Meeting(patient, DateTime.Today.AddDays(-3), false, false);

            using (fr_Today window = new fr_Today { TimeCardManager = new TimeCardManager(patient), MeetingSet = new MeetingSet() })
            {
                window.Show();
                // Single fails unless today's meeting is the only row listed.
                DataGridViewRow row = Get<DataGridView>(window, "dgv_Meetings").Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(today, ((MeetingManager)row.Tag).IDMeeting);
                Click(window, "btn_OK");
                Assert.Equal(DialogResult.OK, window.DialogResult);
            }
            MeetingManager stored = MeetingManager.Create(today);
            Assert.True(stored.Came && stored.Payed);
            // Once marked as attended and paid, the patient has no meeting left waiting.
            Assert.False(new TimeCardManager(patient).HasRendezVous);
        }

        [Theory]
        [InlineData(FrameUse.UNCAME)]
        [InlineData(FrameUse.UNPAYED)]
        public void MissedAndUnpaidListsHoldTheRightMeetingAndSetItsFlag(FrameUse _Use)
        {
            PatientManager patient = Patient("Grand");
            // Only the meeting ten days back counts as missed. Yesterday's meeting, also not
            // attended, is not counted, and neither are the future meeting or the other patient's.
            // Likewise only the one five days back is attended but unpaid.
            int missed = Meeting(patient, DateTime.Today.AddDays(-10), false, false);
            int unpaid = Meeting(patient, DateTime.Today.AddDays(-5), true, false);
            Meeting(patient, DateTime.Today.AddDays(-4), true, true);
            Meeting(patient, DateTime.Today.AddDays(-1).AddHours(9), false, false);
            Meeting(patient, DateTime.Today.AddDays(3), false, false);
            Meeting(Patient("Autre"), DateTime.Today.AddDays(-10), false, false);
            Assert.Equal(1, new TimeCardManager(patient).MissedMeetings);

            int expected = _Use == FrameUse.UNCAME ? missed : unpaid;
            using (fr_HistoryNonCameMeeting window = new fr_HistoryNonCameMeeting())
            {
                window.ActivatePatient(patient.IDPatient);
                window.FrameUse = _Use;
                window.Show();
                DataGridViewRow row = Get<DataGridView>(window, "dgv_Meetings").Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(expected, (int)row.Cells["col_ID"].Value);
                // Ticking the flag and pressing OK marks the listed meeting attended (UNCAME) or
                // paid (UNPAYED).
                row.Cells["col_Flag"].Value = true;
                Click(window, "btn_OK");
            }

            MeetingManager stored = MeetingManager.Create(expected);
            Assert.True(_Use == FrameUse.UNCAME ? stored.Came && !stored.Payed : stored.Came && stored.Payed);
            // Marking the missed meeting attended brings the count to 0. Paying the other meeting
            // leaves the missed one at 1.
            Assert.Equal(_Use == FrameUse.UNCAME ? 0 : 1, new TimeCardManager(patient).MissedMeetings);
        }

        [Fact]
        public void APaymentLowersTheStoredDebtAndAPaymentAboveItIsRefused()
        {
            PatientManager patient = Patient("Dupont");
            patient.UpdateDebt(100);

            using (fr_DebtManager window = new fr_DebtManager { PatientManager = PatientManager.Create(patient.IDPatient) })
            {
                window.Show();
                // A payment of 150 against a debt of 100 is refused. The window stays open, shows
                // an error, and changes neither the manager nor the stored debt.
                Get<NumericUpDown>(window, "nud_Sum").Value = 150;
                Click(window, "btn_OK");
                Assert.True(window.Visible);
                Assert.NotEqual("", Get<Label>(window, "lbl_Error").Text);
                Assert.Equal(100, window.PatientManager.Debt);
                Assert.Equal(100, PatientManager.Create(patient.IDPatient).Debt);

                Get<NumericUpDown>(window, "nud_Sum").Value = 30;
                Click(window, "btn_OK");
                Assert.Equal(DialogResult.OK, window.DialogResult);
                // A payment of 30 lowers the stored debt from 100 to 70.
                Assert.Equal(70, PatientManager.Create(patient.IDPatient).Debt);
            }

            using (fr_DebtManager window = new fr_DebtManager { PatientManager = PatientManager.Create(patient.IDPatient) })
            {
                window.Show();
                // With the new-debt option selected, the amount is added instead: 70 + 20 = 90.
                Get<RadioButton>(window, "rb_NewDebt").Checked = true;
                Get<NumericUpDown>(window, "nud_Sum").Value = 20;
                Click(window, "btn_OK");
                Assert.Equal(90, PatientManager.Create(patient.IDPatient).Debt);
            }
        }
    }
}
