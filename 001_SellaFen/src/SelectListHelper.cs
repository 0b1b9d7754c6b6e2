/*
 * Finds the select list item whose Value, parsed as an int, is nearest to a target number.
 */
using SellaFen.Models;
using System;
using System.Collections.ObjectModel;

namespace SellaFen
{
    public static class SelectListHelper
    {
        public static int FindClosestValueFromSelectList(ObservableCollection<SelectListItem> sl, int value)
        {
            // Returned unchanged when the list is empty or no Value parses as an int.
            int closestValue = 0;
            int currentDifference = int.MaxValue;

            foreach (SelectListItem item in sl)
            {
                int itemInt;
                if (int.TryParse(item.Value, out itemInt))
                {
                    int itemDifference = Math.Abs(itemInt - value);
                    // The strict < keeps the first of equally close items: for values 10 and 20
                    // and a target of 15, the result is 10.
                    if (itemDifference < currentDifference)
                    {
                        currentDifference = itemDifference;
                        closestValue = itemInt;
                    }
                }
            }

            return closestValue;
        }
    }
}
