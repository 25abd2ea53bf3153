/*
 * Property-grid editor that opens a modal drug-type search dialog. A confirmed choice replaces the
 * property value, and a cancelled dialog returns the old value. The last choice is also stored so
 * ToString can return its Type text.
 */
using System;

using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;

using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Seekers;

namespace PhoenixDLL.Editors
{
    class UIDrugsTypeEditor : UITypeEditor
    {
        // Type de médicament afficher par la propriété!
        private DrugsTypeManager vDrugsType = new DrugsTypeManager();
        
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
            // Without a provider or the Windows Forms editor service, the value comes back
            // unchanged and no dialog is shown.
            if (provider == null) return value;

            IWindowsFormsEditorService _WindowsFormsEditorService =
                (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (_WindowsFormsEditorService == null) return value;

            fr_DrugsTypeSeeker dt_Seeker = new fr_DrugsTypeSeeker();
            
             if (dt_Seeker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
             {
                value = dt_Seeker.SelectedItem;
                vDrugsType = dt_Seeker.SelectedItem;
             }
            
            return value;
        }

        public override string ToString()
        {
            // Until a choice is confirmed, this returns the Type of the blank DrugsTypeManager
            // created with the field.
            return vDrugsType.Type;
        }
    }
}
