using System;
using System.Text.RegularExpressions;

namespace Utils.Misc
{
    public static class Mailer
    {
        /// <summary>
        /// Vérifie qu'une adresse mail est bien formée (nom@domaine.ext).
        /// </summary>
        /// <param name="_Mail">L'adresse à vérifier</param>
        /// <returns>Vrai si l'adresse est valide</returns>
        public static bool IsValid(string _Mail)
        {
            if (string.IsNullOrEmpty(_Mail))
            {
                return false;
            }
            return Regex.IsMatch(_Mail, @"^[\w.+-]+@[\w-]+(\.[\w-]+)*\.[a-zA-Z]{2,}$");
        }
    }
}
