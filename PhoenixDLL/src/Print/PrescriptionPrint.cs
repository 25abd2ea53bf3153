/*
 * Lays out a prescription over as many printed pages as it needs. On the first page call it draws
 * the date, the configured header text, a rule and the patient line. It then fills Buffer with
 * each prescription's drug label, as name and type, and its remark flattened to one paragraph.
 * Every call draws Buffer rows until one no longer fits; the remaining rows then replace Buffer,
 * HasMorePages is set, and vHeaderDone makes the next call skip the header. The last page ends
 * with a signature label and clears vHeaderDone, so the next print starts over.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Utils.Misc;
using Utils.Logs;
using System.Drawing.Printing;

using PhoenixDLL.Class;
using PhoenixDLL.Print.Root;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.Class.Exceptions;

namespace PhoenixDLL.Print
{
    public class PrescriptionPrint : RootPrint
    {
        #region Attributes


        /// <summary>
        /// True between pages of one print job; while it is set, Buffer holds only the rows still
        /// to print.
        /// </summary>
        private bool vHeaderDone;
        /// <summary>
        /// One row per pending prescription: column 0 holds the drug label and column 1 the remark.
        /// </summary>
        private string[,] Buffer;
        private SizeF MaxWidth;
        private List<PrescriptionManager> vList = new List<PrescriptionManager>();
        /// <summary>
        /// Read once at construction; RefreshHeader re-reads it after the option changes.
        /// </summary>
        private string vHeader = Options.Instance.PrintPrescriptionHeader;


        #endregion


        #region Constructors


        public PrescriptionPrint()
        {}
        public PrescriptionPrint(List<PrescriptionManager> _Prescriptions)
        {
            vList = _Prescriptions;
        }


        #endregion


        /// <summary>
        /// Called by RootPrint for each page. Position restarts at (10, 10) on every page, and
        /// continuation pages draw their rows in the regular 8-point font.
        /// </summary>
        protected override void ProcessPrint(PrintPageEventArgs e)
        {
            try
            {
                Font fnt = new Font("Times New Roman", 8);
                PointF Position = new PointF(10, 10);

                if (!vHeaderDone)
                {
                    Buffer = new string[vList.Count, 2];

                    MaxWidth = new SizeF(e.PageSettings.Margins.Left, 0);

                    fnt = new Font(fnt.Name, fnt.SizeInPoints, FontStyle.Bold);


                    string tmp;

                    // The date printed is that of the first prescription, or today's date when the
                    // list is empty.
                    if (vList.Count > 0)
                        tmp = vList[0].Date.ToLongDateString();
                    else
                        tmp = DateTime.Today.ToLongDateString();
                    SizeF size = e.Graphics.MeasureString(tmp, fnt);
                    // Right-aligned 10 units from the page edge by subtracting the measured text
                    // width.
                    e.Graphics.DrawString(tmp, fnt, new SolidBrush(Color.Black), new PointF(e.PageBounds.Width - size.Width - 10, Position.Y));


                    e.Graphics.DrawString(vHeader, fnt, new SolidBrush(Color.Black), new PointF(Position.X, Position.Y + size.Height));


                    fnt = new Font(fnt.Name, fnt.SizeInPoints, FontStyle.Regular);


                    string[] str = { "\r\n", "\n" };
                    int LineCount = TextManager.CountIn(vHeader, str);




                    // Moves down one regular font height per line break counted in the header
                    // text, plus 20, before drawing the rule.
                    Position = new PointF(10, Position.Y + fnt.Height * LineCount + 20);
                    e.Graphics.DrawLine(new Pen(Color.Gray), Position, new PointF(Position.X + e.PageSettings.Margins.Right, Position.Y));


                    // An empty list prints only the date, header and rule, leaves Buffer empty,
                    // and requests no further page.
                    if (vList.Count < 1)
                        return;

                    fnt = new Font(fnt.Name, fnt.SizeInPoints, FontStyle.Italic);

                    Position = new PointF(Position.X, Position.Y + fnt.Height);

                    #region Sex


                    string sex = "madame ";
                    // Any value other than Sex.Man prints "madame ".
                    if (vList[0].PatientManager.Sex == Class.Sex.Man)
                        sex = "monsieur ";


                    #endregion

                    e.Graphics.DrawString("Pour " + sex + " " + vList[0].PatientManager.ToString(), fnt, new SolidBrush(Color.Black), Position);


                    fnt = new Font(fnt.Name, fnt.SizeInPoints, FontStyle.Regular);
                    Position = new PointF(Position.X, Position.Y + fnt.Height * 2);
                    e.Graphics.DrawLine(new Pen(Color.Gray), Position, new PointF(Position.X + e.PageSettings.Margins.Right, Position.Y));

                    for (int i = 0; i < vList.Count; i++)
                    {
                        Buffer[i, 0] = vList[i].DrugsManager.Name + " (" + vList[i].DrugsManager.DrugsType.Type + ")";
                        // Line breaks in the remark become spaces, so it wraps as a single
                        // paragraph.
                        Buffer[i, 1] = vList[i].Remark.Replace("\r\n", " ");
                    }
                }





                // Buffer.Length counts both columns, so half of it is the row count; for example,
                // 5 prescriptions give a Length of 10 and rows 0 to 4.
                for (int i = 0; i < Buffer.Length / 2; i++)
                {


                    #region Calc

                    SizeF TextSize = e.Graphics.MeasureString(Buffer[i, 1], fnt);
                    // Each block starts two font heights below the previous content.
                    Position = new PointF(Position.X, Position.Y + fnt.Height * 2);

                    int line = 1;
                    if (TextSize.Width > e.PageBounds.Width - 20 - 20)
                    {
                        // Wrapped line count: the remark is measured wrapped at the width of the
                        // rectangle it is drawn in below, and its height is rounded up to whole
                        // lines of the font.
                        SizeF Wrapped = e.Graphics.MeasureString(Buffer[i, 1], fnt, e.PageBounds.Width - 20 - 20);
                        // For example, a wrapped height of 30 with a font height of 12 gives 2
                        // whole lines, and the remainder of 6 adds one more, for 3.
                        line = (int)(Wrapped.Height / fnt.Height);
                        if (Wrapped.Height % fnt.Height != 0)
                            line += 1;
                    }

                    // A remark too tall to fit even at the top of a new page could never be
                    // printed, so printing stops here instead of requesting pages endlessly.
                    if (10 + fnt.Height * 2 + fnt.Height * line + 60 > e.MarginBounds.Height)
                        throw new OutOfPageException();

                    #endregion




                    // Keeps a 60-unit reserve below the block. When the block does not fit, rows
                    // from i onward are copied to the start of a smaller Buffer; for example,
                    // breaking at i = 3 of 5 rows keeps rows 3 and 4 as rows 0 and 1.
                    if (Position.Y + fnt.Height * line + 60 > e.MarginBounds.Height)
                    {
                        string[,] tmp = new string[Buffer.Length / 2 - i, 2];
                        int j = 0;
                        for (int k = i; k < Buffer.Length / 2; k++)
                        {
                            tmp[j, 0] = Buffer[k, 0];
                            tmp[j, 1] = Buffer[k, 1];
                            j += 1;
                        }
                        Buffer = tmp;
                        i = 0;

                        e.HasMorePages = true;
                        vHeaderDone = true;
                        return;
                    }



                    // The drug label is underlined, and the remark is indented by 20 on the next
                    // line.
                    fnt = new Font(fnt.Name, fnt.SizeInPoints, FontStyle.Underline);
                    e.Graphics.DrawString(Buffer[i, 0], fnt, new SolidBrush(Color.Black), Position);

                    fnt = new Font(fnt.Name, fnt.SizeInPoints, FontStyle.Regular);
                    Position = new PointF(Position.X + 20, Position.Y + fnt.Height);
                    // The rectangle height equals the wrapped line count times the font height, so
                    // the wrapped remark stays inside its block.
                    e.Graphics.DrawString(Buffer[i, 1], fnt, new SolidBrush(Color.Black), new RectangleF(Position, new SizeF(e.PageBounds.Width - 20 - 20, line * fnt.Height)));

                    // Removes the indent and moves below the remark's lines, so the next block is
                    // measured from here.
                    Position = new PointF(Position.X - 20, Position.Y + line * fnt.Height);
                }








                // Reaching this point means every row was drawn. Resetting vHeaderDone makes the
                // next Print or Preview redraw the header and rebuild Buffer.
                e.HasMorePages = false;
                vHeaderDone = false;

                fnt = new Font(fnt, FontStyle.Bold);


                // The signature label sits two bold font heights below the last remark.
                e.Graphics.DrawString("Signature:", fnt, new SolidBrush(Color.Black), new PointF(10, Position.Y + fnt.Height * 2));
            }
            catch (OutOfPageException OutPage)
            {
                // The partly drawn page is blanked and no further page is requested; a later Print
                // or Preview starts again from the header.
                vHeaderDone = false;
                e.Graphics.Clear(Color.White);
                MessageBox.Show(OutPage.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Log.Instance.Write(OutPage.Message, this, LogType.Warning);
            }
        }

        /// <summary>
        /// Reloads the header option; the change shows on the next first page.
        /// </summary>
        public void RefreshHeader()
        {
            vHeader = Options.Instance.PrintPrescriptionHeader;
        }


        #region Properties


        /// <summary>
        /// A list set here is read when the next first page builds Buffer; a job already between
        /// pages keeps printing from Buffer.
        /// </summary>
        public List<PrescriptionManager> PrescriptionList
        {
            get { return vList; }
            set { vList = value; }
        }


        #endregion
    }
}
