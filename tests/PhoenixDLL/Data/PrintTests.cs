using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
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
        public void ARemarkTooLongForAPageStopsThePrint()
        {
            // The print warns through a message box: it is closed as soon as it shows.
            Timer close = new Timer { Interval = 200 };
            close.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
            close.Start();
            try
            {
                Assert.Equal(1, Pages(new PrescriptionPrint(Prescriptions(2, new string('x', 100000)))));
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
        }
    }
}
