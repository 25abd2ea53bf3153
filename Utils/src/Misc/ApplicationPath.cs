using System;
using System.Collections.Generic;

namespace Utils.Misc
{
    public static class ApplicationPath
    {
        #region Propriétés
        public static string CommandLine
        {
            get
            {
                return System.Environment.CommandLine;
            }
        }

        public static string CommandPath
        {
            get
            {
                string[] args = System.Environment.GetCommandLineArgs();
                // The first argument is used rather than the raw command line, so arguments cannot
                // shift the cut.
                string commandLine = args[0];

                return GetDirectoryFrom(commandLine);
            }
        }
        #endregion

        public static string GetDirectoryFrom(string _Path)
        {
            // A backslash (or slash, under Mono) at position 0 is not cut, so the path is returned
            // whole apart from quotes. A bare file name (no separator) is in the current directory.
            int pos = _Path.LastIndexOfAny(new char[] { '\\', '/' });
            if (pos > 0)
            {
                _Path = _Path.Remove(pos);
            }
            else if (pos < 0)
            {
                _Path = System.Environment.CurrentDirectory;
            }

            return _Path.Trim(new char[] { '\"' });
        }
    }
}
