/*
 * Converts loose values to int, double or DateTime, returning 0 or DateTime.MinValue instead of
 * throwing when conversion fails.
 */
using System;

namespace EvreTix.Common
{
    public class DataConverter
    {
        public static int CLng(object input)
        {
            // For example "12" gives 12 and "abc" gives 0; a null input also gives 0.
            try { return Convert.ToInt32(input); }
            catch { return 0; }
        }
        public static double CDouble(object input)
        {
            try { return Convert.ToDouble(input); }
            catch { return 0; }
        }
        public static DateTime CDate(object input)
        {
            try { return Convert.ToDateTime(input); }
            catch { return DateTime.MinValue; }
        }
    }
}
