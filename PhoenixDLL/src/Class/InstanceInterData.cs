/*
 * Holds two boolean flags shared across the process through one static instance, created eagerly
 * when the type is first used. Both flags start true and use plain getters and setters with no
 * locking.
 */
using Utils.Logs;

namespace PhoenixDLL.Class
{
    public class InstanceInterData
    {
        /// <summary>
        /// Built once by the static initializer; Instance always returns this same object.
        /// </summary>
        private static readonly InstanceInterData refInstanceData = new InstanceInterData();

        // Empêche la manipulation de la classe
        protected InstanceInterData()
        { }

        public static InstanceInterData Instance
        {
            get
            {
                return refInstanceData;
            }
        }

        private bool vStataAskReboot = true;
        public bool Stata_AskReboot
        {
            get { return vStataAskReboot; }
            set { vStataAskReboot = value; }
        }

        private bool vStataAskAskReboot = true;
        public bool Stata_AskAskReboot
        {
            get { return vStataAskAskReboot; }
            set { vStataAskAskReboot = value; }
        }
    }
}
