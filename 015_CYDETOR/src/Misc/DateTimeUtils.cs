/*
 * Turns a date string into a DateTime, using DateFormat to decide which of three numbers is the
 * day, month or year. It starts from today's date and replaces only the parts it finds, so a
 * missing or zero part keeps today's value. A string of only digits is cut at fixed widths. Any
 * other string is split into runs of digits.
 */
using System;
using System.Text ;

namespace CYDETOR.Misc
{
	/// <summary>
	/// Date and time utilities.
	/// </summary>
	public class DateTimeUtils
	{
		/// <summary>
		/// Date format.  
		/// </summary>
		public enum DateFormat
		{
			/// <summary>
			/// Day, month, year
			/// </summary>
			DDMMYY,

			/// <summary>
			/// Month, day, year.
			/// </summary>
			MMDDYY,

			/// <summary>
			/// Year, month, day.
			/// </summary>
			YYMMDD,

			/// <summary>
			/// Day, year, month.
			/// </summary>
			DDYYMM,

			/// <summary>
			/// Month, year, day.
			/// </summary>
			MMYYDD,

			/// <summary>
			/// Year, day, month.
			/// </summary>
			YYDDMM
		}

		/// <summary>
		/// The ParseDate function parses a string and returns a DateTime value based on the specified date format.  
		/// </summary>
		/// <param name="str">The date string to be parsed.</param>
		/// <param name="dateFormat">The DateFormat .</param>
		/// <returns>A DateTime value.</returns>
		/// <example>
		/// ParseDate ("23-11-2004", DateTimeUtils.DateFormat.DDMMYY);
		/// </example>
		public static DateTime ParseDate (string str, DateFormat dateFormat)
		{
			int year, month, day ;
			DateTime today = DateTime.Today ;
			year = today.Year;
			month = today.Month;
			day = today.Day;

			int parsed = 0 ;
			int numDecoded = 0 ;
			int strLen = str.Length ;
			
			// Holds up to three numbers in the order they appear in the string; a slot left at 0
			// is skipped below.
			int[] parsedValues = new int[3] ;
			bool isAllDigit = true ;

			foreach (char c in str)
			{
				if (!char.IsDigit (c)) 
				{
					isAllDigit = false ;
					break ;
				} 
			}

			if (isAllDigit)
			{
				// Eight digits carry a four-digit year, placed where the format puts it;
				// "23112004" with DDMMYY gives 23, 11, 2004.
				if (strLen == 8)
				{
					if (dateFormat==DateFormat.DDMMYY || dateFormat==DateFormat.MMDDYY)
					{
						parsedValues[0] = System.Convert.ToInt32 (str.Substring (0,2)) ;
						parsedValues[1] = System.Convert.ToInt32 (str.Substring (2,2)) ;
						parsedValues[2] = System.Convert.ToInt32 (str.Substring (4,4)) ;
						
					}
					else if (dateFormat==DateFormat.DDYYMM || dateFormat==DateFormat.MMYYDD)
					{
						parsedValues[0] = System.Convert.ToInt32 (str.Substring (0,2)) ;
						parsedValues[1] = System.Convert.ToInt32 (str.Substring (2,4)) ;
						parsedValues[2] = System.Convert.ToInt32 (str.Substring (6,2)) ;
						
					}
					else
					{
						parsedValues[0] = System.Convert.ToInt32 (str.Substring (0,4)) ;
						parsedValues[1] = System.Convert.ToInt32 (str.Substring (4,2)) ;
						parsedValues[2] = System.Convert.ToInt32 (str.Substring (6,2)) ;
					}
					
				}
				else if (strLen == 6)
				{
					// Six digits are always split into three pairs, whatever the format. Any other
					// all-digit length, including the empty string, leaves all three slots at
					// zero, so the result is today.
					parsedValues[0] = System.Convert.ToInt32 (str.Substring (0,2)) ;
					parsedValues[1] = System.Convert.ToInt32 (str.Substring (2,2)) ;
					parsedValues[2] = System.Convert.ToInt32 (str.Substring (4,2)) ;
				}
				
			} 
			else 
			{
				// Skips separators, then reads one run of digits. It stops after three numbers, so
				// any further ones are ignored; "23-11-2004" gives 23, 11, 2004. A very long run
				// makes Convert.ToInt32 throw OverflowException.
				while ((parsed < strLen) && (numDecoded<3))
				{
					while ((parsed < strLen) && !char.IsDigit(str[parsed])) 
						parsed++ ;					

					StringBuilder digits = new StringBuilder (4) ;
					while ((parsed < strLen) && char.IsDigit(str[parsed]))
					{
						digits.Append (str[parsed++]) ;
					}
					
					// Trailing separators leave an empty run, which is not stored.
					if (digits.Length > 0)
						parsedValues [numDecoded++] = System.Convert.ToInt32(digits.ToString()) ;
				}
				
			}


			// Each slot becomes day or month when the format puts one there, and otherwise the
			// year.
			if (parsedValues[0] > 0)
			{
				if (dateFormat==DateFormat.DDMMYY || dateFormat==DateFormat.DDYYMM)
				{
					day = parsedValues[0] ;
				}
				else if (dateFormat==DateFormat.MMDDYY || dateFormat==DateFormat.MMYYDD)
				{
					month = parsedValues[0] ;
				}
				else
				{
					// Years below 50 map to 2000 onward, 50 to 99 to the 1900s, and larger values
					// stay as they are; 98 becomes 1998.
					if (parsedValues[0]<50)
						year = 2000 + parsedValues[0] ;
					else if (parsedValues[0]<100)
						year = 1900 + parsedValues[0] ;
					else
						year = parsedValues[0] ;
				}
			}
			if (parsedValues[1] > 0)
			{
				if (dateFormat==DateFormat.MMDDYY || dateFormat==DateFormat.YYDDMM)
				{
					day = parsedValues[1] ;
				}
				else if (dateFormat==DateFormat.DDMMYY || dateFormat==DateFormat.YYMMDD)
				{
					month = parsedValues[1] ;
				}
				else
				{
					if (parsedValues[1]<50)
						year = 2000 + parsedValues[1] ;
					else if (parsedValues[1]<100)
						year = 1900 + parsedValues[1] ;
					else
						year = parsedValues[1] ;
				}
			}
			if (parsedValues[2] > 0)
			{
				if (dateFormat==DateFormat.MMYYDD || dateFormat==DateFormat.YYMMDD)
				{
					day = parsedValues[2] ;
				}
				else if (dateFormat==DateFormat.DDYYMM || dateFormat==DateFormat.YYDDMM)
				{
					month = parsedValues[2] ;
				}
				else
				{
					if (parsedValues[2]<50)
						year = 2000 + parsedValues[2] ;
					else if (parsedValues[2]<100)
						year = 1900 + parsedValues[2] ;
					else
						year = parsedValues[2] ;
				}
			}

			// Throws ArgumentOutOfRangeException if the parts do not form a real date, such as day
			// 31 of month 2 or a month of 13.
			return new DateTime (year, month, day);
		}
					


	}
}
