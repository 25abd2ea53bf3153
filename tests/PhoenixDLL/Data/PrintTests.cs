using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Components.Agenda.Management;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.Print;
using PhoenixDLL.Print.Root;
using Xunit;

namespace Tests.PhoenixDLL.Data
{
    public class PrintTests : DataTest
    {
        /// <summary>
        /// Renders the document into pages in memory, as the preview window does. Mono prints
        /// only to an installed printer: a CUPS queue must exist (see the README).
        /// </summary>
        private static int Pages(RootPrint _Print)
        {
            PreviewPrintController controller = new PreviewPrintController();
            _Print.Document.PrintController = controller;
            _Print.PageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            // A print that would never end is stopped after 50 pages.
            int printed = 0;
            _Print.Document.PrintPage += (s, e) => e.Cancel = ++printed > 50;
            _Print.Print();
            return controller.GetPreviewPageInfo().Length;
        }

        private static List<PrescriptionManager> Prescriptions(int _Count, string _Remark)
        {
            PatientManager patient = new PatientManager { FamillyName = "Dupont", Surname = "Jean", Sex = Sex.Homme };
            DrugsManager drug = new DrugsManager { Name = "Arnica", DrugsType = new DrugsTypeManager { Type = "Granules" } };
            return Enumerable.Range(0, _Count)
                .Select(i => new PrescriptionManager { PatientManager = patient, DrugsManager = drug, Remark = _Remark })
                .ToList();
        }

        [Fact]
        public void PrescriptionsGoOnAsManyPagesAsTheyNeedEachTime()
        {
            Assert.Equal(1, Pages(new PrescriptionPrint(Prescriptions(3, "Matin\r\net soir"))));
            Assert.Equal(1, Pages(new PrescriptionPrint()));

            PrescriptionPrint many = new PrescriptionPrint(Prescriptions(60, "Matin et soir"));
            int pages = Pages(many);
            Assert.True(pages > 1);
            Assert.Equal(pages, Pages(many));
        }

        [Fact]
        public void ARemarkKeepsRoomForEveryLineItWrapsTo()
        {
            // Words a bit over a third of the remark's width: two fit on a line, so five wrap to
            // three lines as six do, though the five measure less than two lines.
            string word = new string('m', 36) + " ";
            Assert.Equal(Pages(new PrescriptionPrint(Prescriptions(60, string.Concat(Enumerable.Repeat(word, 6))))),
                Pages(new PrescriptionPrint(Prescriptions(60, string.Concat(Enumerable.Repeat(word, 5))))));
        }

        [Fact]
        public void ARemarkTooLongForAPageStopsThePrint()
        {
            // The print warns through a message box: it is closed as soon as it shows.
            Timer close = new Timer { Interval = 200 };
            close.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
            close.Start();
            try
            {
                Assert.Equal(1, Pages(new PrescriptionPrint(Prescriptions(2, new string('x', 100000)))));
                // Shorter than the page, but taller than the room under its top margin.
                string remark = string.Concat(Enumerable.Repeat("Prendre trois granules le matin ", 480));
                Assert.Equal(1, Pages(new PrescriptionPrint(Prescriptions(1, remark))));
            }
            finally
            {
                close.Dispose();
            }
        }

        [Fact]
        public void MeetingsOfAPatientGoOnAsManyPagesAsTheyNeed()
        {
            PatientManager patient = ManagerTests.Patient("Petit");
            MeetingSet set = new MeetingSet();
            for (int day = 1; day <= 31; day++)
                set.Add(MeetingTests.Row(patient, day, "Séance " + day));

            Assert.Equal(1, Pages(new MeetingPrint { PatientManager = patient, MeetingSet = new MeetingSet() }));
            Assert.True(Pages(new MeetingPrint { PatientManager = patient, MeetingSet = set }) > 1);

            // The date, the patient and the rule head the first page only: the next one holds more.
            List<StructsEnums.MeetingRow> rows = Enumerable.Range(0, 80).Select(i => MeetingTests.Row(patient, i % 31 + 1, "Séance " + i)).ToList();
            Func<int, int> pages = n =>
            {
                MeetingSet some = new MeetingSet();
                some.MeetingList.AddRange(rows.Take(n));
                return Pages(new MeetingPrint { PatientManager = patient, MeetingSet = some });
            };
            int first = Enumerable.Range(1, rows.Count).First(n => pages(n) > 1) - 1;
            Assert.Equal(2, pages(2 * first + 1));
        }
    }
}
