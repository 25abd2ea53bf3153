using System;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;

namespace Components.TypeEditors.GUI
{
    /// <summary>
    /// Property grid editor that edits a text of several lines in fr_LongTextEditor.
    /// </summary>
    public class UILongTextEditor : UITypeEditor
    {
        public UILongTextEditor()
        {
        }

        // Redéfinition
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        // Redéfinition
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// The window opens on the property's text; cancelling keeps it, OK replaces it.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a provider or editor service, the value is returned unchanged.
            if (provider == null) return value;

            IWindowsFormsEditorService _WindowsFormsEditorService =
                (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (_WindowsFormsEditorService == null) return value;

            fr_LongTextEditor lt_Editor = new fr_LongTextEditor();
            lt_Editor.SelectedText = value as string ?? "";

            if (lt_Editor.ShowDialog() == DialogResult.OK)
                value = lt_Editor.SelectedText;

            return value;
        }
    }
}
