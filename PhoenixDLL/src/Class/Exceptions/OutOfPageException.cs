using System;

using Utils.Logs;

namespace PhoenixDLL.Class.Exceptions
{
    /// <summary>
    /// Raised when an item is too long to fit on a printed page.
    /// </summary>
    public class OutOfPageException : Exception
    {
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public OutOfPageException()
            : base("Au moins une remarque de la liste de prescription est trop longue et ne peut être imprimée!")
        {
        }

        /// <summary>
        /// Constructeur pour affecter le message d'exception
        /// </summary>
        /// <param name="message">Description de l'exception</param>
        public OutOfPageException(string message)
            : base(message)
        {
        }
    }
}
