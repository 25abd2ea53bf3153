using System;
using System.Collections.Generic;

namespace Utils.Logs
{
    /// <summary>
    /// Cette classe permet de comparer deux LogRow avec leurs dates et heures
    /// </summary>
    public class LogRowDateComparer: System.Collections.IComparer
    {
        /// <summary>
        /// Compare les deux dates
        /// </summary>
        /// <param name="x">La première LogRow</param>
        /// <param name="y">La deuxième LogRow</param>
        /// <returns>1 si la date et heure de x sont plus elevées que celle de y, 0 si elles sont égales et -1 si elle sont inférieures</returns>
        public int Compare(object x, object y)
        {
            // Casts without a type check: a non-LogRow argument throws InvalidCastException, and a
            // null one fails on Date.
            DateTime Xtemp = ((LogRow)x).Date;
            DateTime Ytemp = ((LogRow)y).Date;
            // Only Ticks are compared, so DateTimeKind is ignored.
            if (Xtemp.Ticks > Ytemp.Ticks)
            {
                return 1;
            }
            else if (Xtemp.Ticks == Ytemp.Ticks)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
    }
}
