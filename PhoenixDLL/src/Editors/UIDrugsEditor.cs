/*
 * Property-grid editor that opens a modal drug search dialog. A confirmed choice replaces the
 * property value; a cancelled dialog returns the old value. The last choice is also kept so
 * ToString can show the drug's name and type.
 */
using System;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;

using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Seekers;

namespace PhoenixDLL.Editors
{
    class UIDrugsEditor : UITypeEditor
    {
        // Medicaments affichés par la propriété!
        private DrugsManager vDrugs = new DrugsManager();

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
            // Without a provider or the Windows Forms editor service the value is returned
            // untouched and no dialog opens.
            if (provider == null) return value;

            IWindowsFormsEditorService _WindowsFormsEditorService =
                (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (_WindowsFormsEditorService == null) return value;

            fr_DrugsSeeker dt_Seeker = new fr_DrugsSeeker();

            if (dt_Seeker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                value = dt_Seeker.SelectedItem;
                vDrugs = dt_Seeker.SelectedItem;
            }

            return value;
        }

        public override string ToString()
        {
            // Before any confirmed choice, this formats the blank DrugsManager the field starts
            // with.
            return vDrugs.Name + " (" + vDrugs.DrugsType.ToString() + ")";
        }
    }
}
