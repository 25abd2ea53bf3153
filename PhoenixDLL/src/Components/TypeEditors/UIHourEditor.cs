using System;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;

namespace Components.TypeEditors
{
    /// <summary>
    /// Property grid editor that picks an hour (text such as "08:30") in a drop-down time picker.
    /// </summary>
    public class UIHourEditor : UITypeEditor
    {
        public UIHourEditor()
        {
        }

        // Redéfinition
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        // Redéfinition
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// The picker starts on the hour held by the property; the picked hour comes back as short
        /// time text, which is what the property parses.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a provider or editor service, the value is returned unchanged.
            if (provider == null) return value;

            IWindowsFormsEditorService _WindowsFormsEditorService =
                (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (_WindowsFormsEditorService == null) return value;

            DateTimePicker dtp_Hour = new DateTimePicker();
            dtp_Hour.Format = DateTimePickerFormat.Time;
            dtp_Hour.ShowUpDown = true;

            DateTime hour;
            if (value is string && DateTime.TryParse((string)value, out hour))
                dtp_Hour.Value = DateTime.Today.Add(hour.TimeOfDay);
            else
                dtp_Hour.Value = DateTime.Today;

            _WindowsFormsEditorService.DropDownControl(dtp_Hour);

            return dtp_Hour.Value.ToShortTimeString();
        }
    }
}
