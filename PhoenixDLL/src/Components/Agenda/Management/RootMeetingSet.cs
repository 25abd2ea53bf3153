using System.Collections.Generic;

namespace Components.Agenda.Management
{
    /// <summary>
    /// Un ensemble de rendez-vous en mémoire. Les classes dérivées enregistrent chaque changement
    /// dans leur base avant d'appeler ces méthodes, qui ne tiennent que la liste.
    /// </summary>
    public class RootMeetingSet
    {
        #region Attributs

        protected List<StructsEnums.MeetingRow> vMeetingList = new List<StructsEnums.MeetingRow>();

        #endregion

        #region Méthodes

        /// <summary>
        /// Ajoute un rendez-vous à la liste.
        /// </summary>
        public virtual void Add(StructsEnums.MeetingRow _Value)
        {
            vMeetingList.Add(_Value);
        }

        /// <summary>
        /// Retire le rendez-vous de la liste.
        /// </summary>
        public virtual void Remove(StructsEnums.MeetingRow _Value)
        {
            vMeetingList.Remove(_Value);
        }

        /// <summary>
        /// Remplace le rendez-vous de même identifiant par celui passé en paramètre.
        /// </summary>
        public virtual void Modify(StructsEnums.MeetingRow _Value)
        {
            int Index = vMeetingList.FindIndex(row => row.IDMeeting == _Value.IDMeeting);
            if (Index >= 0)
                vMeetingList[Index] = _Value;
        }

        /// <summary>
        /// Remplit la liste; l'ensemble de base n'a pas de source et la laisse telle quelle.
        /// </summary>
        public virtual void Fill()
        {
        }

        #endregion

        #region Propriétés

        public List<StructsEnums.MeetingRow> MeetingList
        {
            get { return vMeetingList; }
        }

        public int Count
        {
            get { return vMeetingList.Count; }
        }

        public StructsEnums.MeetingRow this[int _Index]
        {
            get { return vMeetingList[_Index]; }
        }

        #endregion
    }
}
