/*
 * Lets a property grid pick a médecin: the grid shows a button, and EditValue opens a doctor
 * seeker as a modal dialog, handing back its SelectedItem on OK or the unchanged value otherwise.
 */
using System;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;

using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Seekers;

namespace PhoenixDLL.Editors
{
    /// <summary>
    /// Property grid editor that picks a médecin from a modal seeker.
    /// </summary>
    class UIDoctorEditor : UITypeEditor
    {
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

        // Redéfinition
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // With no provider, or no editor service from it, no seeker is opened and the value
            // stays as it was.
            if (provider == null) return value;

            IWindowsFormsEditorService _WindowsFormsEditorService =
                (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (_WindowsFormsEditorService == null) return value;

            fr_DoctorSeeker seeker = new fr_DoctorSeeker();

            // Any result other than OK, such as closing the seeker, keeps the previous value.
            if (seeker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                value = seeker.SelectedItem;
            }

            return value;
        }
    }
}
