/*
 * Produces the current local time as text in a few fixed layouts, and rewrites date strings given
 * in several layouts into day/month/year plus time. Now always formats the clock with the
 * invariant culture, so the starting text has the same shape whatever the machine's culture. It
 * then cuts that text apart with CustomString.String_split and reassembles the pieces.
 * ErrorLog.WriteToLog calls Now with its default format to stamp its lines.
 * ConvertToDateTimeFormat splits its input first into date and time, then splits the date into
 * three parts, and falls back to the current time when the input holds no digit.
 */
using System;

namespace BRIRITIX
{
    public class CustomDate
    {
        /// <summary>
        /// Format picks the layout: "u" gives DD/MM/YYYY hh:mm:ss, "d" gives YYYY-MM-DD, "t" gives
        /// the time alone, and any other value, including the default "dt", gives
        /// YYYY-MM-DD@hh:mm:ss.
        /// </summary>
        public static string Now(string Format = "dt")
        {
            // The same string as DateTime.Now.ToString() under a German culture (DD.MM.YYYY hh:mm:ss), whatever the current culture

            string localDateTime = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

            // If a split throws, the exception text replaces GlobalConfig.ErrorString.
            // localDateTime is only reassigned in the final branches, so the invariant dd.MM.yyyy
            // HH:mm:ss text is returned unchanged.
            try
            {
                // The invariant pattern holds exactly one space, so splitting it always gives the
                // date at [0] and the time at [1].
                string[] splitSignFirst = new[] { " ", "\t" };
                string[] dateAndTime = CustomString.String_split(localDateTime, splitSignFirst); // dateAndTime[0] -> Date; dateAndTime[1] -> Time

                string date = dateAndTime[0].Trim(); // Date Value
                string time = dateAndTime[1].Trim(); // Time Value
                string[] dateParts;

                // Reusing the array keeps the tab as a second separator. The date part holds no
                // tab, so only the dots split it into three parts.
                splitSignFirst[0] = ".";
                dateParts = CustomString.String_split(date, splitSignFirst); // dateParts[0] -> DD; dateParts[1] -> MM; dateParts[2] -> YYYY

                date = dateParts[2] + "-" + dateParts[1] + "-" + dateParts[0]; // YYYY-MM-DD

                if (Format == "u")
                {
                    localDateTime = dateParts[0] + "/" + dateParts[1] + "/" + dateParts[2] + " " + time; // DateTime-Format DD/MM/YYYY hh:mm:ss
                }
                else if (Format == "d")
                {
                    localDateTime = date; // DateTime-Format US YYYY-MM-DD
                }
                else if (Format == "t")
                {
                    localDateTime = time; // DateTime-Format HH:mm:ss
                }
                else
                {
                    localDateTime = date + "@" + time; // DateTime-Format US YYYY-MM-DD@HH:mm:ss for Logging
                }                
            }
            catch (Exception Err) 
            {
                GlobalConfig.ErrorString = Err.ToString();
            }

            return localDateTime;
        }

        /// <summary>
        /// The result is always in day/month/year order. A four-character first date part is taken
        /// as year-first and reversed, a two-character one keeps its order, and any other length
        /// gives 01/01/1900. A missing time becomes 00:00:00, and a given time is passed on as
        /// written.
        /// </summary>
        public static string ConvertToDateTimeFormat(string CustomDate)
        {
            // convert string to DateTime format

            string  DatePart = "01/01/1900",
                    TimePart = "00:00:00",
                    ResultingDateTime = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

            // Input with no digit at all leaves ResultingDateTime at the current time in
            // dd/MM/yyyy HH:mm:ss form. So does any exception, which is logged at level 1.
            try
            {
                if (CustomString.IsNumInString(CustomDate))
                {
                    string[] splitSignDateTime = new[] { "T", "@", " " };
                    string[] splitRaw;
                    string raw;
                    
                    raw = CustomDate;                 

                    // Empty pieces are dropped, so a doubled separator still yields two parts.
                    // Note that every capital T in the input also acts as a separator.
                    splitRaw = CustomString.String_split(raw, splitSignDateTime);
                    

                    raw = splitRaw[0];

                    // Exactly two parts means date and time. One part, or three or more, uses
                    // midnight.
                    if(splitRaw.Length == 2)
                    {
                        TimePart = splitRaw[1];
                    }
                    else
                    {
                        TimePart = "00:00:00";
                    }                    

                    // Only "-" and "." are swapped in; the space in the third slot stays. A date
                    // with fewer than three parts fails on the index access below and ends in the
                    // catch.
                    splitSignDateTime[0] = "-";
                    splitSignDateTime[1] = ".";

                    splitRaw = CustomString.String_split(raw, splitSignDateTime);

                    if (splitRaw[0].Length == 4)
                    {
                        // RAW Input: YYYY-MM-DD
                        DatePart = splitRaw[2] + "/" + splitRaw[1] + "/" + splitRaw[0];
                    }
                    else if (splitRaw[0].Length == 2)
                    {
                        // DD-MM-YYYY or DD.MM.YYYY is already in day/month/year order, so the
                        // parts are only joined with "/".
                        DatePart = splitRaw[0] + "/" + splitRaw[1] + "/" + splitRaw[2];
                    }
                    else
                    {
                        DatePart = "01/01/1900";
                    }                   

                    ResultingDateTime = DatePart + " " + TimePart;
                }
            }
            catch (Exception Err)
            {
                ErrorLog.WriteToLog(Err.ToString(), 1);
            }
        
            return ResultingDateTime;
        }
    }
}
