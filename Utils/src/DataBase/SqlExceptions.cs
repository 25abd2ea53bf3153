using System;

namespace Utils.DataBase
{
    /// <summary>
    /// Raised when a SQL query lacks data it needs. The parameterless form supplies a default
    /// message; the other passes its text through unchanged.
    /// </summary>
    public class SqlDataException : Exception
    {
        public SqlDataException()
            : base("Data is missing for the execution of the Sql Query")
        {
        }

        public SqlDataException(string _Message)
            : base(_Message)
        {
        }
    }

    /// <summary>
    /// Cette exception se produit lorsqu'on essaie d'exécuter une procédure stocké non préparée.
    /// </summary>
    public class ProcedureNonPreparedException : Exception
    {
        /// <summary>
        /// Constructeur par defaut
        /// </summary>
        public ProcedureNonPreparedException()
            : base("The stored procedure cannot be processed!")
        {
        }

        /// <summary>
        /// Constructeur avec paramètre
        /// </summary>
        /// <param name="Message">Message d'erreur</param>
        public ProcedureNonPreparedException(string Message)
            : base(Message)
        {
        }
    }
}
