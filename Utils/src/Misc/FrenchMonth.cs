/*
 * Maps month numbers 1 to 12 to French month names held in public static fields; for example,
 * GetNameOf(8) returns the August field, "Août".
 */
using System;

namespace Utils.Misc
{
    public static class FrenchMonth
    {
        /// <summary>
        /// These fields are not readonly, so assigning one changes what GetNameOf returns from then
        /// on.
        /// </summary>
        public static string January = "Janvier";
        public static string February = "Février";
        public static string March = "Mars";
        public static string April = "Avril";
        public static string May = "Mai";
        public static string June = "Juin";
        public static string July = "Juillet";
        public static string August = "Août";
        public static string September = "Septembre";
        public static string October = "Octobre";
        public static string November = "Novembre";
        public static string December = "Décembre";

        public static string GetNameOf(int i)
        {
            switch(i)
            {
                case 1: return FrenchMonth.January;
                case 2: return FrenchMonth.February;
                case 3: return FrenchMonth.March;
                case 4: return FrenchMonth.April;
                case 5: return FrenchMonth.May;
                case 6: return FrenchMonth.June;
                case 7: return FrenchMonth.July;
                case 8: return FrenchMonth.August;
                case 9: return FrenchMonth.September;
                case 10: return FrenchMonth.October;
                case 11: return FrenchMonth.November;
                case 12: return FrenchMonth.December;
                // Any value outside 1 to 12, such as 0 or 13, throws a plain Exception whose
                // French message includes the value.
                default: throw new Exception("Choisisez une nombre entre 1 et 12. Vous avez choisi: "+i);
            }
        }
    }
}
