using System;

namespace Components.Agenda.Management
{
    /// <summary>
    /// Structures et énumérations de l'agenda.
    /// </summary>
    public class StructsEnums
    {
        /// <summary>
        /// Un rendez-vous tel que l'agenda le garde en mémoire (une ligne de la table RendezVous).
        /// </summary>
        public struct MeetingRow
        {
            public int IDMeeting;
            public int IDPatient;
            public DateTime StartDate;
            public DateTime EndDate;
            public string Title;
            public string Message;

            /// <summary>
            /// Jour, heures de début et de fin, puis le titre, par exemple
            /// "Lundi 3 mars 2008 de 10:00 à 11:00 : Contrôle".
            /// </summary>
            public override string ToString()
            {
                string Result = Utils.Misc.TextManager.FirstUpper(StartDate.ToLongDateString()) + " de " +
                    StartDate.ToShortTimeString() + " à " + EndDate.ToShortTimeString();
                if (!string.IsNullOrEmpty(Title))
                    Result += " : " + Title;
                return Result;
            }
        }
    }
}
