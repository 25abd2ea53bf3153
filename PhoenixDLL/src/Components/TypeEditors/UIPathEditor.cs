/*
 * Lets a property grid pick a file path: the grid shows a button for the property, and EditValue
 * opens an open-file dialog that starts on the current path when that file exists, then returns
 * the chosen file name or the value it was given.
 */
using System;

using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;

namespace Components.TypeEditors
{
    /// <summary>
    /// Property grid editor that picks a database file in an open-file dialog.
    /// </summary>
    public class UIPathEditor : UITypeEditor
    {
        public UIPathEditor()
        {
        }

        // Redéfinition
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the grid show a "..." button that calls EditValue, which opens its own
            // dialog.
            return UITypeEditorEditStyle.Modal;
        }

        // Redéfinition
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// Cancelling keeps the old path; only OK replaces it with the chosen file.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // With no provider or no editor service, the value passes through unchanged, so the
            // property keeps its path.
            if (provider == null) return value;

            IWindowsFormsEditorService _WindowsFormsEditorService =
                (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (_WindowsFormsEditorService == null) return value;

            OpenFileDialog ofd_Path = new OpenFileDialog();
            ofd_Path.Title = "Choix de la base de données";
            ofd_Path.Filter = "Base de données (*.mdb)|*.mdb|Tous les fichiers (*.*)|*.*";
            ofd_Path.CheckFileExists = true;
            // Only a path to an existing file seeds the dialog; for C:\Data\base.mdb the folder
            // C:\Data and the name base.mdb are set separately.
            if (value is string && File.Exists((string)value))
            {
                ofd_Path.InitialDirectory = Path.GetDirectoryName((string)value);
                ofd_Path.FileName = Path.GetFileName((string)value);
            }

            if (ofd_Path.ShowDialog() == DialogResult.OK)
                value = ofd_Path.FileName;

            return value;
        }
    }
}
