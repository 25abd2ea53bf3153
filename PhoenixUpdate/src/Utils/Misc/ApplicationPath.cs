using System;
using System.Collections.Generic;

namespace Utils.Misc
{
    /// <summary>
    /// Classe statique permettant de connaitre la ligne de commande
    /// et le chemin de l'exécutable du programme en cours
    /// </summary>
    public static class ApplicationPath
    {
        /// <summary>Retourne la ligne de commande</summary>
        public static string CommandLine { get { return Environment.CommandLine; } } 

        /// <summary>Retourne le répertoire de l'exécutable</summary>
        public static string CommandPath
        {
            get 
            {
                string[] _Args = Environment.GetCommandLineArgs();
                /* Paramètre, Ligne de Commande
                 * 0, Nom du fichier
                 * 1, Paramètre 1
                 * 2, Paramètre 2
                 * (...) */
                string _CmdLine = _Args[0];
                return GetDirectoryFrom(_CmdLine);
            }
        }

        /// <summary>Retourne le répertoire d'un fichier à partir de son chemin absolu </summary>
        public static string GetDirectoryFrom(string _Path)
        {
            int n = _Path.LastIndexOf("\\");
            if (n > 0)
                _Path = _Path.Remove(n);
            else if (n < 0)
                _Path = Environment.CurrentDirectory;

            return _Path.Trim('\"');
        }
    }
}
