/*
 * Sorts a list in place, ascending by CompareTo.
 */
using System;
using System.Collections.Generic;

namespace Utils.Misc
{
    public static class Sort
    {
        public static void BubbleSort<T>(IList<T> array) where T : IComparable<T>
        {
            // Each pass bubbles the largest remaining item to index i; [3,1,2] becomes [1,2,3] in
            // the first pass.
            for (int i = array.Count - 1; i > 0; i--)
            {
                for (int j = 0; j < i; j++)
                {
                    if (array[j].CompareTo(array[j + 1]) > 0)
                    {
                        T temp = array[j];
                        array[j] = array[j + 1];
                        array[j + 1] = temp;
                    }
                }
            }
        }
    }
}
