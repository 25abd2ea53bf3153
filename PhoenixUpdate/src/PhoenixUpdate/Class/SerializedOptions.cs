/*
 * Holds a serializable options record: an installation path, the time of the last database save,
 * an automatic-save flag and a currency sign.
 */
using System;
using Utils.Misc;

namespace PhoenixUpdate.Class
{
    [Serializable()]
    internal class SerializedOptions : Serializer
    {
        public SerializedOptions()
        {
        }

        public string Path { get; set; }
        public DateTime LastDBSave { get; set; }
        public bool AutomaticDBSave { get; set; }
        public string MoneySign { get; set; }
    }
}
