/*
 * Exception signalling that the application's information differs from what was recorded; the
 * default message suggests several versions of the suite are in use.
 */
using System;

using Utils.Logs;


namespace PhoenixDLL.Class.Exceptions
{
    public class RegistrySetupException : Exception
    {
        public RegistrySetupException()
            : base("Les informations de l'application et celles enregistrée sont différente. " +
            "Peut être utilisez-vous plusieurs version de la suite Phoenix...")
        {
        }

        public RegistrySetupException(string _Message)
            : base(_Message)
        { }
    }
}
