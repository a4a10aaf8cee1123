/*
 * Parses a date string against a custom mask for a given culture, and provides helpers that
 * normalise the sortable patterns and split a date into named parts. TryParseDateTime rejects an
 * empty input or mask, passes both through ApplyMask, then parses the trimmed text with the
 * culture's DateTimeFormat, falling back to defaultValue on failure. Each method receives the
 * culture as object and casts it to CultureInfo.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DateFormatting
{
    internal partial class DateFormatHelper
    {

        //parse string into date with custom mask
        public static bool TryParseDateTime(object inputString, object inputMask, DateTime defaultValue, object culture, out DateTime result)
        {
            result = defaultValue;
            // A non-string argument makes the cast throw instead of returning false.
            if (String.IsNullOrEmpty((string)inputString)) return false;
            if (String.IsNullOrEmpty((string)inputMask)) return false;
            string tempString = ApplyMask(inputString, inputMask, defaultValue, culture).Trim();
            if (String.IsNullOrEmpty(tempString)) return false;
            bool res = DateTime.TryParse(tempString, ((CultureInfo)culture).DateTimeFormat, DateTimeStyles.None, out result);

            // DateTime.TryParse sets result to DateTime.MinValue on failure, so the caller's
            // default has to be restored.
            if (!res) result = defaultValue;

            return res;

        }


        //remove quotes and the 'T' / 'Z' markers of the sortable patterns from pattern and input
        private static void NormalizeSortablePattern(ref string inputStr, ref string inputPattern, object culture)
        {

            // Only an exact match with the culture's pattern is rewritten. The same replacements
            // are applied to the input so that it stays aligned with the pattern.
            if (inputPattern == ((CultureInfo)culture).DateTimeFormat.SortableDateTimePattern)
            {
                inputPattern = inputPattern.Replace("'", "").Replace("T", " ");
                inputStr = inputStr.Replace("'", "").Replace("T", " ");
            }
            else if (inputPattern == ((CultureInfo)culture).DateTimeFormat.UniversalSortableDateTimePattern)
            {
                inputPattern = inputPattern.Replace("'", "").Replace("Z", "");
                inputStr = inputStr.Replace("'", "").Replace("Z", "");
            }

        }


        //create dictionary of mask params with actual values eg. [Day, 29], [Month, 3], [Year, 2022]
        private static Dictionary<string, string> GetDateParts(DateTime date, object culture)
        {

            var result = new Dictionary<string, string>();

            ((CultureInfo)culture).DateTimeFormat.ShortDatePattern
                .Split(new string[] { ((CultureInfo)culture).DateTimeFormat.DateSeparator }, StringSplitOptions.RemoveEmptyEntries)
                .ToList()
                .ForEach(item =>
                {

                    // The first letter found decides the key, so "MM" gives Month. A segment
                    // containing none of M, d or y gets an empty key.
                    var key =   item.Contains("M") ? "Month" :
                                item.Contains("d") ? "Day" :
                                item.Contains("y") ? "Year" : String.Empty;

                    var value = item.Contains("M") ? date.Month.ToString() :
                                item.Contains("d") ? date.Day.ToString() :
                                item.Contains("y") ? date.Year.ToString() : String.Empty;


                    // Add throws on a repeated key, for example when two segments both map to an
                    // empty key.
                    result.Add(key, value);

                });
            return result;
        }
    }
}
