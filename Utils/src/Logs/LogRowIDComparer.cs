using System.Collections.Generic;

namespace Utils.Logs
{
    /// <summary>
    /// Cette classe permet de comparer deux LogRow avec leurs ID
    /// </summary>
    public class LogRowIDComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Compare les deux ID
        /// </summary>
        /// <param name="x">La première LogRow</param>
        /// <param name="y">La deuxième LogRow</param>
        /// <returns>1 si l'ID de x est plus elevé que celle de y, 0 si elles sont égales et -1 si elle est inférieure</returns>
        public int Compare(object x, object y)
        {
            // Both arguments must be LogRow; otherwise the cast or the ID access throws.
            int Xtemp = ((LogRow)x).ID;
            int Ytemp = ((LogRow)y).ID;
            // Branching rather than returning Xtemp - Ytemp avoids overflow for IDs near
            // int.MinValue or int.MaxValue.
            if (Xtemp > Ytemp)
            {
                return 1;
            }
            else if (Xtemp == Ytemp)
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
