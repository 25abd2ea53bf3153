/*
 * Base class for printable documents. It owns one PrintDocument whose PrintPage event is forwarded
 * to the virtual ProcessPrint, which subclasses override to draw each page and set HasMorePages.
 * Print sends the document to the printer. Preview shows it in a modal preview dialog and disposes
 * the dialog once it closes.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using Utils.Misc;
using Utils.Logs;

using PhoenixDLL.Class.Managers;
using PhoenixDLL.Class.Exceptions;

namespace PhoenixDLL.Print.Root
{
    public class RootPrint
    {
        #region Attributes


        private PrintDocument vDocument = new PrintDocument();


        #endregion


        #region Constructor


        public RootPrint()
        {
            // Wires the handler only to the document created in this field initializer.
            vDocument.PrintPage += new PrintPageEventHandler(Event_PrintPage);
        }


        #endregion


        #region Methode

        public void Print()
        {
            Document.Print();
        }

        public void Preview()
        {
            PrintPreviewDialog p = new PrintPreviewDialog();
            p.ShowIcon = false;
            p.Document = this.Document;
            p.Text = "Visualisation";
            p.ShowDialog();
            p.Dispose();
        }

        protected virtual void ProcessPrint(PrintPageEventArgs e)
        {}


        #endregion


        #region Event


        private void Event_PrintPage(object sender, PrintPageEventArgs e)
        {
            ProcessPrint(e);
        }

        #endregion


        #region Properties


        /// <summary>
        /// Event_PrintPage is attached only in the constructor, so ProcessPrint runs for a document
        /// assigned here only if that handler is attached to it as well.
        /// </summary>
        public PrintDocument Document
        {
            get { return vDocument; }
            set { vDocument = value; }
        }

        /// <summary>
        /// Reads and writes the document's DefaultPageSettings, whose margins reach ProcessPrint
        /// through the page event arguments.
        /// </summary>
        public PageSettings PageSettings
        {
            get { return vDocument.DefaultPageSettings; }
            set { vDocument.DefaultPageSettings = value; }
        }


        #endregion
    }
}
