/*
 * Gives days per month from one shared Gregorian calendar; a leap-year February gives 29.
 */
using System.Globalization;

namespace Utils.Misc
{
    public static class Month
    {
        private static Calendar cal = new GregorianCalendar();
        public static int GetDaysInMonth(int _Year,int _Month)
        {
            return cal.GetDaysInMonth(_Year, _Month);
        }
    }
}
