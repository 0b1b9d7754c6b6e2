/*
 * Compares two comma-separated strings as sets, ignoring item order, duplicates and spaces around
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SellaFen
{
    public static class ExtensionMethods
    {
        public static bool AreEqualCSV(this string strCSV1, string strCSV2)
        {
            HashSet<string> tempA = new HashSet<string>();
            if (!String.IsNullOrEmpty(strCSV1))
            {
                tempA = new HashSet<string>(strCSV1.Split(',').Select(t => t.Trim()));
            }
            HashSet<string> tempB = new HashSet<string>();
            if (!String.IsNullOrEmpty(strCSV2))
            {
                tempB = new HashSet<string>(strCSV2.Split(',').Select(t => t.Trim()));
            }
            // Null or empty input counts as an empty set, so null equals an empty string, and "a,
            // b,a" equals "b,a"; but " , " trims to one empty item, so it does not equal an empty
            // string.
            return tempA.SetEquals(tempB);
        }
    }
}
