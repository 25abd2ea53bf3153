/*
 * Lets a PropertyGrid edit a MutuelleManager property through a modal dialog rather than a
 * dropdown or inline text. GetEditStyle reports Modal, so the grid shows an ellipsis button. When
 * the user presses it, EditValue opens an fr_MutuelleSeeker and returns its SelectedItem if the
 * dialog ends with OK.
 */
using System.ComponentModel;
using System.Drawing.Design;

namespace PhoenixDLL.Editors
{
    using PhoenixDLL.GUI.Seekers;
    using PhoenixDLL.Class.Managers;
    using System;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// This class provides a modal editor to select a 'MutuelleManager'
    /// </summary>
    internal class UIMutuelleEditor : UITypeEditor
    {
        private MutuelleManager vHonoraire = new MutuelleManager();

        public UIMutuelleEditor()
        {
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// No preview image is painted next to the value in the grid.
        /// </summary>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }


        /// <summary>
        /// Returns the incoming value unchanged in three cases: there is no provider, there is no
        /// editor service, or the dialog ends with anything other than OK. Cancelling therefore
        /// leaves the property as it was.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (provider != null)
            {
                // Access the Property Browser's UI display service
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (editorService != null)
                {
                    fr_MutuelleSeeker form = new fr_MutuelleSeeker();

                    DialogResult answer = form.ShowDialog();

                    if (answer == DialogResult.OK)
                    {
                        value = form.SelectedItem;
                        // The chosen item is also kept in vHonoraire, which lives as long as this
                        // editor instance.
                        vHonoraire = form.SelectedItem;
                    }
                }
            }

            return value;
        }



        public override string ToString()
        {
            throw new Exception("A implémenter");
        }
    }
}
