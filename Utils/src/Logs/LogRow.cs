using System;
using Exceptions = Utils.Logs.Exceptions;

namespace Utils.Logs
{
    /// <summary>
    /// Cette classe implémente une ligne du fichier de log
    /// </summary>
    public class LogRow
    {
        /// <summary>
        /// La date et heure de l'entrée de log
        /// </summary>
        private DateTime vDate;
        /// <summary>
        /// Le type du message
        /// </summary>
        private LogType vType;
        /// <summary>
        /// Le titre du message
        /// </summary>
        private string vTitle;
        /// <summary>
        /// Le message
        /// </summary>
        private string vMessage;
        /// <summary>
        /// L'ID dans la liste des logs.
        /// </summary>
        private int vID = -1;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public LogRow()
        {
            
        }

        /// <summary>
        /// Construciteur avec parser automatique
        /// </summary>
        /// <param name="_LogEntry"></param>
        public LogRow(string _LogEntry)
        {
            try
            {
                this.Fill(_LogEntry);
            }
            catch(Exceptions.BadLogParseException)
            {
                throw;
            }
        }

        /// <summary>
        /// L'ID dans la liste des logs
        /// </summary>
        public int ID
        {
            set
            {
                this.vID = value;
            }
            get
            {
                return this.vID;
            }
        }

        /// <summary>
        /// La date et heure de l'entrée de log
        /// </summary>
        public DateTime Date
        {
            set
            {
                this.vDate = value;
            }
            get
            {
                return this.vDate;
            }
        }

        /// <summary>
        /// Cahîne de caractères qui représente les informations de la date
        /// </summary>
        public string ParsedDate
        {
            get
            {
                return this.vDate.ToString("dd/MM/yyyy [HH:mm:ss]");
            }
        }

        /// <summary>
        /// Le type du message
        /// </summary>
        public LogType Type
        {
            set
            {
                this.vType = value;
            }
            get
            {
                return this.vType;
            }
        }

        /// <summary>
        /// Le titre du message
        /// </summary>
        public string Title
        {
            set
            {
                this.vTitle = value;
            }
            get
            {
                return this.vTitle;
            }
        }

        /// <summary>
        /// Le message
        /// </summary>
        public string Message
        {
            set
            {
                this.vMessage = value;
            }
            get
            {
                return this.vMessage;
            }
        }

        public string[] Entry
        {
            get
            {
                string temp = this.Date.ToShortDateString() + "["+this.Date.ToLongTimeString()+"]";
                return new string[] { temp, this.Type.ToString(), this.Title, this.Message };
            }
        }

        /// <summary>
        /// Essaie de remplir la ligne donnée
        /// </summary>
        /// <param name="_LogEntry">La ligne de log</param>
        public bool TryFill(string _LogEntry)
        {
            LogRow temp = new LogRow();
            bool result = TryParse(ref temp, _LogEntry);
            if (result)
            {
                this.Date = temp.Date;
                this.Type = temp.Type;
                this.Title = temp.Title;
                this.Message = temp.Message;
            }
            return result;
        }

        /// <summary>
        /// Remplie les propriétées Date, Type, Title et Message avec les informations
        /// de la ligne donnée
        /// </summary>
        /// <param name="_LogEntry">La ligne de log</param>
        public void Fill(string _LogEntry)
        {
            LogRow temp = Parse(_LogEntry);
            this.Date = temp.Date;
            this.Type = temp.Type;
            this.Title = temp.Title;
            this.Message = temp.Message;
        }

        /// <summary>
        /// Remlpie les informations de la LogRow avec la ligne de log passée en paramètre
        /// </summary>
        /// <param name="_LogRow">La LogRow à remplir</param>
        /// <param name="_LogEntry">La ligne de log</param>
        /// <returns>Une valeur booléenne qui informe si oui ou non l'opération a réussi</returns>
        public static bool TryParse(ref LogRow _LogRow, string _LogEntry)
        {
            _LogEntry = _LogEntry.Replace(Log.LineSeparator, "");
            string[] LogRowSplited = _LogEntry.Split(new string[] { Log.CellSeparator }, StringSplitOptions.RemoveEmptyEntries);
            if (LogRowSplited.Length != 4)
            {
                return false;
            }
            DateTime date;
            if (!DateTime.TryParse(LogRowSplited[0], out date))
            {
                return false;
            }
            _LogRow.Date = date;
            bool FindType = false;
            foreach (LogType temp in Enum.GetValues(typeof(LogType)))
            {
                LogRowSplited[1] = LogRowSplited[1].Trim();
                if (LogRowSplited[1] == temp.ToString())
                {
                    _LogRow.Type = temp;
                    FindType = true;
                    break;
                }
            }
            if (!FindType)
            {
                return false;
            }
            _LogRow.Title = LogRowSplited[2].TrimEnd(new char[] { ' ' });
            _LogRow.Message = LogRowSplited[3].TrimEnd(new char[] { ' ' });
            return true;
        }

        /// <summary>
        /// Remplie une LogRow depuis une chaine de caractère et la retourne
        /// </summary>
        /// <param name="_LogEntry">La chaine de caractère</param>
        /// <returns>Le résultat du parsing</returns>
        public static LogRow Parse(string _LogEntry)
        {
            LogRow Temp = new LogRow();
            bool Result = TryParse(ref Temp, _LogEntry);
            if (!Result)
            {
                throw new Exceptions.BadLogParseException("Impossible to parse de LogRow");
            }
            return Temp;
        }

        /// <summary>
        /// Transforme cette LogRow en chaîne de caractères
        /// </summary>
        /// <returns>La chaîne de caractère</returns>
        public override string ToString()
        {
            return this.Date.ToString()
                + Log.CellSeparator
                + this.Type.ToString()
                + Log.CellSeparator
                + this.Title
                + Log.CellSeparator
                + this.Message
                + Log.CellSeparator
                + Log.LineSeparator;
        }

        /// <summary>
        /// Converti une LogRow en string
        /// L'appel à cette méthode revient à appeller le ToString de la LogRow
        /// </summary>
        /// <param name="_LogRow">La LogRow à convertir</param>
        /// <returns>Le résultat de _LogRow.ToString();</returns>
        public static implicit operator string(LogRow _LogRow)
        {
            return _LogRow.ToString();
        }
    }
}
