/*
 * Carries two timestamps for a file change event; both default to DateTime.MinValue until set.
 */
using System;

namespace Utils.Logs.Event
{
    public class FileChangedEventArgs
    {
        public DateTime DateTimeOfEvent { set { this.vDateTimeOfEvent = value; } get { return this.vDateTimeOfEvent; } }
        public DateTime DateTimeOfChange { set { this.vDateTimeOfChange = value; } get { return this.vDateTimeOfChange; } }

        private DateTime vDateTimeOfChange = new DateTime();
        private DateTime vDateTimeOfEvent = new DateTime();
    }
}
