/*
 * Starts the WinForms application with the main form. If an exception escapes the message loop, it
 * is logged and shown in an error dialog with mailing turned off, after which the program ends.
 */
using System;
using System.Windows.Forms;

using Components.ErrorCatching;

using PhoenixCards.GUI;

using Utils.Logs;
using PhoenixDLL.Class;

namespace PhoenixCards
{
    static class Program
    {
        /// <summary>
        /// WinForms requires a single-threaded apartment on the UI thread for its COM-based
        /// features such as the clipboard and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must be called before any window is created in the process, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);

            //
            // Exception handling management
            //
            try
            {
                Application.Run(new fr_Main());
            }
            catch (Exception exception)
            {
                fr_ErrorCatching frame = new fr_ErrorCatching();

                Log.Instance.Write(exception, typeof(Program), LogType.EXCEPTION);
                // Called only for its side effect; the returned instance is discarded.
                Options.GetInstance();

                frame.IsMailable = false;
                frame.ExceptionToDisplay = exception;
                frame.Remark = "Une erreur non traitée est survenue. " +
                               "Voulez-vous envoyer ces informations au développeur?";

                frame.ShowDialog();
            }
        }
    }
}
