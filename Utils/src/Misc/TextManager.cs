using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Utils.Misc
{
    /// <summary>
    /// Fonctions de manipulations de chaines
    /// </summary>
    public class TextManager
    {
        /// <summary>
        /// Supprime les accents
        /// </summary>
        /// <param name="_value">La chaine initiale</param>
        /// <returns>La chaîne corrigée</returns>
        public static string RemoveAccent(string _value)
        {
            _value = _value.Replace("é","e");
            _value = _value.Replace("è","e");
            _value = _value.Replace("ê","e");
            _value = _value.Replace("ë","e");
            _value = _value.Replace("û","u");
            _value = _value.Replace("ü","u");
            _value = _value.Replace("ô","o");
            _value = _value.Replace("ö","o");
            _value = _value.Replace("ÿ","y");
            _value = _value.Replace("â","a");
            _value = _value.Replace("ä","a");
            _value = _value.Replace("à","a");
            _value = _value.Replace("î","i");
            _value = _value.Replace("ï","i");
            _value = _value.Replace("ç","c");
            _value = _value.Replace("ñ","n");
            return _value;
        }

        /// <summary>
        /// Supprime les accents
        /// </summary>
        /// <param name="_value">La chaine initiale</param>
        /// <param name="_IsCapital">La chaîne résultat sera-t-elle en capitale?</param>
        /// <returns>La chaîne corrigée</returns>
        public static string RemoveAccent(string _value,bool _IsCapital)
        {
            if (_IsCapital)
            {
                return RemoveAccent(_value).ToUpper();
            }
            else
            {
                return RemoveAccent(_value).ToLower();
            }
        }

        /// <summary>
        /// Met la première lettre du mot en majuscule
        /// </summary>
        /// <param name="_value">Le mot</param>
        /// <returns>Le mot avec son initiale en Capital</returns>
        public static string FirstUpper(string _value)
        {
            string first = _value.Substring(0,1);
            return first.ToUpper()+_value.Remove(0,1);
        }

        /// <summary>
        /// Compte le nombre de fois qu'un(e) ou plusieurs chaîne(s) est présent dans une chaîne
        /// </summary>
        public static int CountIn(string _Value,string[] _SubValue)
        {
            if (_Value == null || _SubValue == null)
            {
                return 0;
            }
            return _Value.Split(_SubValue, System.StringSplitOptions.None).Length;
        }

        /// <summary>
        /// Decontaïnerise les caractères alpha-numériques
        /// </summary>
        /// <param name="_Value">La chaîne à décontaïneriser</param>
        /// <returns>La chaîne là décontaïnerisée</returns>
        public static string Alphanumeric(string _Value)
        {
            return System.Text.RegularExpressions.Regex.Replace(_Value, "\\W*", "");
        }
    }
}
