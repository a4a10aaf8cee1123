/*
 * Turns text into a DateTime guided by a pattern and a culture, falling back to a caller-supplied
 * default. TryParseDate gets date text from GetDateText and parses it with the culture's
 * DateTimeFormat, while the helpers strip sortable-pattern literals and split a date into named
 * month, day and year strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
namespace DateTextParsing
{
    internal partial class DateTextParser
    {
        /// <summary>
        /// Text, pattern and culture arrive as object and are cast to string and CultureInfo, so
        /// any other type throws InvalidCastException.
        /// </summary>
        public static bool TryParseDate(object text,
        object pattern, DateTime defaultDate, object
        culture, out DateTime result) { bool
        success; string dateText; success = false;
        // Result is set to defaultDate before any early return, so every false outcome leaves the
        // default.
        result = defaultDate; if ( string.IsNullOrEmpty(
        (string)text)) return false; if ( string.
        IsNullOrEmpty((string)pattern)) return false;
        // An extraction that is only whitespace becomes empty after Trim and fails the next check.
        dateText = GetDateText(text, pattern, defaultDate,
           culture).Trim();
            // DateTime.TryParse sets result to DateTime.MinValue on failure, so it is reset to the
            // default. The next method drops quotes and turns T into a space for the sortable
            // pattern, and drops quotes and Z for the universal one.
            if ( string.IsNullOrEmpty
            (dateText)) return false; success = DateTime
            .TryParse(dateText, ((CultureInfo)culture)
            .DateTimeFormat, DateTimeStyles.None, out
            result); if (!success) result = defaultDate; return success; } private
            static void NormalizeSortablePatterns(ref string text,
            ref string pattern, object culture) { if ( pattern == ((
            CultureInfo)culture).DateTimeFormat.SortableDateTimePattern)
              { pattern = pattern.Replace("'", "").Replace("T", " "); text =
                text.Replace("'", "").Replace("T", " "); return; } if (
                 pattern == ((CultureInfo)culture).DateTimeFormat.UniversalSortableDateTimePattern)
                { text = text.Replace("'", "").Replace("Z", ""); pattern = pattern.Replace("'", ""
                ).Replace("Z", ""); } } private static Dictionary<string, string> GetDateParts(DateTime
                     date, object culture) { Dictionary<string, string>
              parts = new Dictionary<string, string>(); string shortDatePattern = ((CultureInfo)culture).DateTimeFormat.ShortDatePattern;
           // With short pattern "M/d/yyyy" and separator "/", the pieces map to Month, Day and
           // Year. A piece matching none gets an empty name, and a second such name makes Add
           // throw.
           shortDatePattern.Split(new string[] { ((CultureInfo)culture).DateTimeFormat.DateSeparator},
        StringSplitOptions.RemoveEmptyEntries).ToList().ForEach(item=>{ string value = string.Empty; string name=null; if ( item.Contains("M")) { name="Month";value=date.
            Month.ToString(); }else  if ( item.Contains("d")){name="Day";value
            =date.Day.ToString(); }  else if  ( item.Contains("y")) { name="Year"; value
             = date.Year.ToString(); } else  name=string.Empty; parts.Add(name,value); });return
            parts; } private static string GetValue(KeyValuePair<string, string> e)
        {
            // Returns only the entry's value, such as "12" for Month.
            return e.Value;
        }
    }
}
