/*
 * Prints a patient's list of meetings across as many pages as needed. Index and vIsFirstPage
 * persist between the page callbacks of one job: the first page gets a date, a bold patient line
 * and a rule. Later pages start at the top margin. Each page prints items from Index onward until
 * the next one would cross the bottom margin, then sets HasMorePages so printing resumes at that
 * item.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Utils.Misc;

using PhoenixDLL.Print.Root;
using PhoenixDLL.Class.Exceptions;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.Class.Interface;
using PhoenixDLL.Class;


namespace PhoenixDLL.Print
{
    /// <summary>
    /// Imprime un résumé des rendez-vous du patient
    /// </summary>
    public class MeetingPrint : RootPrint
    {
        /* Attributs */
        private int Index;

        private MeetingSet vMeetingSet = new MeetingSet();
        private PatientManager vPatientManager = new PatientManager();
        private bool vIsFirstPage = true;

        /* Début du code */
        /// <summary>
        /// Constructeur
        /// </summary>
		public MeetingPrint()
		{
		
		}

        protected override void ProcessPrint(PrintPageEventArgs e)
        {
            // With no meetings nothing is drawn and HasMorePages stays false, so the job ends
            // after one blank page.
            if (vMeetingSet.MeetingList.Count < 1)
                return;

            Font PrintFont = new Font("Times New Roman", 12F);

            try
            {
                PointF Pos;

                if (vIsFirstPage)
                {
                    // Affichage du nom et prénom du patient
                    string Gender = "madame ";
                    // Any value other than Male gets the "madame" form of address.
                    if (PatientManager.Sex == Sex.Male)
                        Gender = "monsieur ";

                    string TempRRDV = "Rendez-vous de " + Gender + " ";

                    Pos = new PointF(e.PageSettings.Margins.Left, e.PageSettings.Margins.Top);

                    string Date = TextManager.FirstUpper(System.DateTime.Today.ToLongDateString());
                    SizeF DateSize = e.Graphics.MeasureString(Date, PrintFont);
                    // Right-aligns the date: with a page width of 850, a right margin of 100 and a
                    // text width of 200, it starts at x 550.
                    e.Graphics.DrawString(Date, PrintFont, new SolidBrush(Color.Black),
                        new PointF(e.PageBounds.Width - (e.PageSettings.Margins.Right + DateSize.Width), Pos.Y));
                    
                    // Leaves two line heights between the date and the patient line.
                    Pos = new PointF(e.PageSettings.Margins.Left, Pos.Y + PrintFont.Height * 2);

                    // Bold only for the patient line; the regular style is restored right after so
                    // the items print normally.
                    PrintFont = new Font(PrintFont.Name, PrintFont.SizeInPoints, FontStyle.Bold);

                    e.Graphics.DrawString(TempRRDV + vPatientManager.ToString(), PrintFont,
                        new SolidBrush(Color.Black), Pos);

                    PrintFont = new Font(PrintFont.Name, PrintFont.SizeInPoints, FontStyle.Regular);

                    // Prochaine ligne
                    Pos = new PointF(e.PageSettings.Margins.Left, Pos.Y + 2 * PrintFont.Height);

                    // The rule runs from the left margin to the right margin.
                    e.Graphics.DrawLine(new Pen(Color.Gray), Pos, new PointF(e.MarginBounds.Right, Pos.Y));
                    // Cleared so later pages skip the header and start at the top margin.
                    vIsFirstPage = false;
                }
                else
                {
                    Pos = new PointF(e.PageSettings.Margins.Left, e.PageSettings.Margins.Top);
                }

                while (Index < vMeetingSet.Count)
                {
                    // Each item sits two line heights below the previous position, giving one
                    // blank line between entries.
                    Pos = new PointF(e.PageSettings.Margins.Left, Pos.Y + PrintFont.Height * 2);
                    // Stops when three more lines would pass the bottom margin, e.g. with the
                    // bottom margin at 1069 and 19 px a line once Y passes 1012; the item is left
                    // for the next page.
                    if (Pos.Y + PrintFont.Height * 3 > e.MarginBounds.Bottom)
                    {
                        e.HasMorePages = true;
                        break;
                    }

                    // Numbering is 1-based and continues across pages because Index is not reset
                    // between pages.
                    e.Graphics.DrawString((Index + 1) + "- " + vMeetingSet[Index].ToString(), PrintFont,
                        new SolidBrush(Color.Black), Pos);
                    Index++;
                }
            }
            catch (OutOfPageException oopex)
            {
                // Wipes anything already drawn on this page and shows the message instead.
                e.Graphics.Clear(Color.White);
                MessageBox.Show(oopex.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// MeetingSet
        /// </summary>
        public MeetingSet MeetingSet
        {
            get { return vMeetingSet; }
            set { vMeetingSet = value; }
        }

        /// <summary>
        /// Données patient
        /// </summary>
        public PatientManager PatientManager
        {
            get { return vPatientManager; }
            set { vPatientManager = value; }
        }
    }
}
