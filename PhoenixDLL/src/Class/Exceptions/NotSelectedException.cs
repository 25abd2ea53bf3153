/*
 * Exception for a missing selection; without arguments it carries a fixed French message asking
 * the user to pick an option.
 */
using System;

using Utils.Logs;

namespace PhoenixDLL.Class.Exceptions
{
    public class NotSelectedException : Exception
    {
        public NotSelectedException()
            : base("Veuillez selectionner une option")
        {
        }

        public NotSelectedException(string _Message)
            : base(_Message)
        { }
    }
}
