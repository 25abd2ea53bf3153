/*
 * Tests the prescription windows: writing a prescription, its printout, and changing or deleting
 * stored prescriptions. Write adds two drugs of one type, opens the prescription window for a
 * patient, and picks both drugs through the seeker it opens, with a remark on each. Results are
 * read back through the SELECT_PrescriptionOnPatient procedure. For the printout, the page is
 * rendered to an image and searched pixel for pixel for sample lines drawn the same way.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Linq;
using System.Windows.Forms;
using PhoenixCards.GUI;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Seekers;
using Utils.DataBase;
using Xunit;

namespace Tests.PhoenixCards.Windows
{
    public class PrescriptionWindowsTests : WindowTest
    {
        private static DrugsManager Drug(string _Name, DrugsTypeManager _Type)
        {
            DrugsManager drug = new DrugsManager { Name = _Name, Remark = "", DrugsType = _Type };
            drug.Add();
            return drug;
        }

        private static DataTable History(PatientManager _Patient)
        {
            OleDbSql sql = new OleDbSql(Options.Instance.Path);
            sql.PrepareProcedure("SELECT_PrescriptionOnPatient");
            // OLE DB binds parameters by position, so the name written here is not used for
            // matching.
            sql.Parameters.Add("[_ID]", OleDbType.Integer).Value = _Patient.IDPatient;
            DataSet set = new DataSet();
            sql.ExecuteSqlProcedure(ref set);
            return set.Tables[0];
        }

        /// <summary>
        /// Picks the drug in the seeker the window opens, as a double click on its result row does.
        /// </summary>
        private static OnOpen<fr_DrugsSeeker> Pick(string _Name)
        {
            // The handler gives false while the drug is not among the results, and true once it
            // has picked it.
            return new OnOpen<fr_DrugsSeeker>(seeker =>
            {
                DataGridView results = Get<DataGridView>(seeker, "dgv_Results");
                DataGridViewRow row = results.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells["Nom"].Value == _Name);
                if (row == null)
                    return false;
                row.Selected = true;
                // OnCellDoubleClick is protected, so it is called through reflection to raise the
                // grid's double-click event on the chosen row.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(results, new object[] { new DataGridViewCellEventArgs(0, row.Index) });
                return true;
            });
        }

        /// <summary>
        /// The prescription window on the patient, with Arnica and Belladonna picked and remarked.
        /// </summary>
        private static PhoenixPrescription.GUI.fr_Main Write(PatientManager _Patient)
        {
            DrugsTypeManager type = new DrugsTypeManager { Type = "Granules" };
            type.Add();
            Drug("Arnica", type);
            Drug("Belladonna", type);

            PhoenixPrescription.GUI.fr_Main window = new PhoenixPrescription.GUI.fr_Main { SelectedPatient = _Patient };
            window.Show();
            DataGridView drugs = Get<DataGridView>(window, "dgv_Drugs");
            foreach (string name in new[] { "Arnica", "Belladonna" })
                using (Pick(name))
                    Click(window, "btn_AddDrug");
            // Each row shows the drug's name followed by its type in brackets.
            Assert.Equal(new[] { "Arnica (Granules)", "Belladonna (Granules)" }, drugs.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            drugs.Rows[0].Cells["col_Remark"].Value = "Matin";
            drugs.Rows[1].Cells["col_Remark"].Value = "Soir";
            return window;
        }

        [Fact]
        public void APrescriptionWrittenForAPatientLandsInTheTableAndTheHistory()
        {
            PatientManager patient = Patient("Dupont");
            using (PhoenixPrescription.GUI.fr_Main window = Write(patient))
            {
                Click(window, "btn_Save");
                Assert.Equal(DialogResult.OK, window.DialogResult);
            }

            DataTable history = History(patient);
            // The rows are sorted before comparing because the procedure's order is not checked.
            // Each row must carry its own remark.
            Assert.Equal(new[] { "Arnica:Matin", "Belladonna:Soir" }, history.Rows.Cast<DataRow>().Select(r => r["Nom"] + ":" + r["p.Rmq"]).OrderBy(s => s));
            Assert.All(history.Rows.Cast<DataRow>(), r => Assert.Equal(DateTime.Today, (DateTime)r["Date_P"]));
        }

        [Fact]
        public void ThePrintoutOfTwoDrugsHoldsThePatientAndTheDrugs()
        {
            // With this controller, printing draws the pages into images that GetPreviewPageInfo
            // returns, and sends nothing to a printer.
            PreviewPrintController controller = new PreviewPrintController();
            using (PhoenixPrescription.GUI.fr_Main window = Write(Patient("Dupont")))
            using (new OnOpen<PrintPreviewDialog>(preview =>
            {
                preview.Document.PrintController = controller;
                preview.Document.Print();
                preview.Close();
                return true;
            }))
                Click(window, "btn_Preview");

            PreviewPageInfo[] pages = controller.GetPreviewPageInfo();
            Image page = Assert.Single(pages).Image;
            int[] pixels = Pixels(page);
            // Each candidate is a text and a font style separated by "/". The first is the patient
            // line in italic. The drug with another type, "(Gouttes)", is never written, so it
            // must not be found; this shows the search does not match just any text.
            string[] found = new[] { "Pour monsieur  Jean DUPONT/Italic", "Arnica (Granules)/Underline", "Belladonna (Granules)/Underline", "Soir/Regular", "Arnica (Gouttes)/Underline" }
                .Where(t => Holds(pixels, page.Size, t.Split('/')[0], (FontStyle)Enum.Parse(typeof(FontStyle), t.Split('/')[1]))).ToArray();
            Assert.Equal(new[] { "Pour monsieur  Jean DUPONT/Italic", "Arnica (Granules)/Underline", "Belladonna (Granules)/Underline", "Soir/Regular" }, found);
        }

        [Fact]
        public void ThePrescriptionsWindowModifiesAndDeletesThroughThePrescriptionManager()
        {
            PatientManager patient = Patient("Dupont");
            DrugsTypeManager type = new DrugsTypeManager { Type = "Granules" };
            type.Add();
            PrescriptionManager prescription = new PrescriptionManager { PatientManager = patient, DrugsManager = Drug("Arnica", type), Remark = "Matin" };
            prescription.Add();

            using (fr_Prescriptions window = new fr_Prescriptions { PatientManager = patient })
            {
                window.Show();
                DataGridView grid = Get<DataGridView>(window, "dgv_Prescription");
                grid.Rows[0].Selected = true;
                using (new OnOpen<fr_PrescriptionManager>(f => { f.Manager.Remark = "Soir"; Click(f, "btn_OK"); return true; }))
                    Click(window, "btn_Modify");
                Assert.Equal("Soir", PrescriptionManager.Create(prescription.ID).Remark);
                Assert.Equal("Soir", Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells["p.Rmq"].Value);

                grid.Rows[0].Selected = true;
                using (new OnOpen<fr_PrescriptionManager>(f => { Click(f, "btn_OK"); return true; }))
                    Click(window, "btn_Delete");
                Assert.Empty(grid.Rows);
                Assert.Equal(0, History(patient).Rows.Count);
            }
        }

        /// <summary>
        /// True when the text, drawn as the prescription draws it (Times New Roman 8), stands
        /// somewhere on the page pixel for pixel.
        /// </summary>
        private static bool Holds(int[] _Page, Size _PageSize, string _Text, FontStyle _Style)
        {
            using (Font font = new Font("Times New Roman", 8, _Style))
            using (Bitmap stamp = new Bitmap(1 + (int)(font.Size * _Text.Length), font.Height))
            {
                using (Graphics g = Graphics.FromImage(stamp))
                {
                    g.Clear(Color.White);
                    g.DrawString(_Text, font, Brushes.Black, 0, 0);
                }
                int[] ink = Pixels(stamp);
                // The inked pixels are compared first: most places fail on the first one.
                int[] order = Enumerable.Range(0, ink.Length).OrderBy(i => ink[i] == ink[0] ? 1 : 0).ToArray();
                for (int y = 0; y + stamp.Height <= _PageSize.Height; y++)
                    for (int x = 0; x + stamp.Width <= _PageSize.Width; x++)
                    {
                        int n = 0;
                        // order[n] / stamp.Width is the row within the stamp and the remainder is
                        // the column. For example, with a stamp 50 wide, index 123 compares page
                        // pixel (y + 2) × page width + x + 23.
                        while (n < order.Length && _Page[(y + order[n] / stamp.Width) * _PageSize.Width + x + order[n] % stamp.Width] == ink[order[n]])
                            n++;
                        if (n == order.Length)
                            return true;
                    }
                return false;
            }
        }

        private static int[] Pixels(Image _Image)
        {
            using (Bitmap copy = new Bitmap(_Image))
            {
                // Copying into a new bitmap and locking it as 32bpp ARGB gives 4 bytes per pixel
                // with no row padding. That lets Marshal.Copy read width × height ints as one
                // block.
                BitmapData data = copy.LockBits(new Rectangle(Point.Empty, copy.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int[] pixels = new int[copy.Width * copy.Height];
                Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                copy.UnlockBits(data);
                return pixels;
            }
        }
    }
}
