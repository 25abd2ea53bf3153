/*
 * Two log-related exception types, both deriving directly from System.Exception.
 * BadLogParseException wraps any given message as "Impossible to parse the string (message)".
 */
using System;

namespace Utils.Logs.Exceptions
{
    public class LogException : System.Exception
    {
        public LogException()
            : base("An error occured in the logs")
        {
        }

        public LogException(string _Message)
            : base(_Message)
        {
        }
    }

    public class BadLogParseException : System.Exception
    {
        public BadLogParseException()
            : base("Impossible to parse the string")
        {
        }

        public BadLogParseException(string _Message)
            : base("Impossible to parse the string (" + _Message + ")")
        {
        }
    }
}
