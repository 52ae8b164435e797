using System;
using System.IO;

namespace CYDETOR.Misc
{
	/// <summary>
	/// Contains common methods that are useful in .NET coding. 
	/// </summary>
	public class Utils
	{	

		/// <summary>
		/// Converts a boolean value to name-value pair string. 
		/// You can use this method to convert boolean values to readable name-value pair text.
		/// </summary>
		/// <param name="caption">The caption text.</param>
		/// <param name="option">The boolean value.</param>
		/// <returns>Name-value pair string.</returns>
		/// <example>
		/// <para>
        /// BooleanToReadableText ("Processed", Processed) returns "Processed: Yes" if Processed is true, "Processed: No" if Processed is false.
		/// </para>
		/// </example>
		public static string BooleanToReadableText (string caption, bool option)
		{
            if (option)
                return caption + ": Yes";
            return caption + ": No";
		}
		
		/// <summary>
		/// Converts a month number to month string.
		/// </summary>
		/// <param name="month">The month number (1-12).</param>
		/// <returns>The full month name.</returns>
		public static string NumberToMonth (int month)
		{
			// The range is checked here so callers get a named argument error instead of the
			// DateTime constructor's exception.
			if (month < 1 || month > 12)
				throw new ArgumentException ("Month must be between 1 and 12.", "month") ; 

			DateTime today = DateTime.Today ;
			// Day 1 exists in every month, so the current year never matters. The name follows the
			// current culture.
			DateTime theMonth = new DateTime (today.Year,  month, 1) ;
			return theMonth.ToString ("MMMM") ;
		}

		/// <summary>
		/// Converts specified company name and remark to valid filename excluded all the invalid filename characters.
		/// </summary>
		/// <param name="companyName">Company name.</param>
		/// <param name="remark">Company extra info or remark</param>
		/// <returns>Valid filename.</returns>
		public static string ConvertCompanyNameRemarkToFilename (string companyName, string remark)
		{
			string filenamePart;

			// A remark is appended in brackets. For example "Name" and "Branch" give "Name
			// [Branch]".
			if (remark.Length>0)
				filenamePart = String.Format("{0} [{1}]", companyName, remark) ;
			else
				filenamePart = companyName ;

			string filename = "" ;
			char[] invalidChars = Path.GetInvalidFileNameChars();

			// Invalid characters are removed, not replaced. Spaces and square brackets are not in
			// GetInvalidFileNameChars, so they stay.
			foreach (char c in filenamePart)
			{
				bool found = false ;
				foreach (char invalidChar in invalidChars)
				{
					if (c==invalidChar)
					{
						found = true;
						break;
					}
				}
				if (found==false)
					filename += c.ToString() ;
			}

			return filename ;
		}


	}
}
