/*
 * Two exception types that only pass their message to System.Exception; their type is all that
 * tells them apart.
 */
using System;

namespace Utils.NetworkThread.Exceptions
{
    public class NetworkThreadException : System.Exception
    {
        public NetworkThreadException(string _Message)
            : base(_Message)
        {
        }
    }

    public class DataUnassignedException : System.Exception
    {
        public DataUnassignedException(string _Message)
            : base(_Message)
        {
        }
    }
}
