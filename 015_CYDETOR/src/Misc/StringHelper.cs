using System;
using System.Collections;
using System.Text;
using System.Data;
using System.IO;

namespace CYDETOR.Misc
{
	/// <summary>
	/// String helper. Static, so ToSingleQuoteString also reads as an extension of string.
	/// </summary>
	public static class StringHelper
	{
		/// <summary>
		/// Converts an IList to a string with values separated by a specified delimiter.
		/// </summary>
		/// <param name="list">The IList object to be converted to string.</param>
		/// <param name="delimiter">The delimiter used to separate the values.</param>
		/// <returns>A string consist of values seperated by delimiter.</returns>
		/// <example>
		/// The example below shows how to call StringHelper.IListToDelimiterString method.
		///  
		/// <code>
		/// ArrayList list = new ArrayList();
		/// list.Add("Value1");
		/// list.Add("Value2");
		/// list.Add("Value3");
		/// StringHelper.IListToDelimiterString (list, ",") ;
		/// </code>
		/// </example>
		public static string IListToDelimiterString (IList list, string delimiter)
		{
			// An empty list gives "". A null element appends nothing but still gets its delimiter.
			if (list==null || delimiter==null)
				throw new ArgumentNullException();
				
			StringBuilder buf = new StringBuilder() ;
		
			for (int i=0; i<list.Count; i++)
			{				
				buf.Append (list[i]) ;
				// Delimiters go only between items, never after the last one.
				if (i!=(list.Count-1))
					buf.Append (delimiter) ;
			}
			return buf.ToString();
		}

		/// <summary>
		/// Converts an IList to a CSV string with values separated by commas.
		/// </summary>
		/// <param name="list">The IList object to be converted to string.</param>
		/// <returns>A CSV string.</returns>
		/// <example>
		/// The example below shows how to call StringHelper.IListToCommaString method.
		///  
		/// <code>
		/// ArrayList list = new ArrayList();
		/// list.Add("Data1");
		/// list.Add("Data2");
		/// list.Add("Data3");
		/// StringHelper.IListToCommaString (list) ;
		/// </code>
		/// </example>
		public static string IListToCommaString (IList list)
		{
			return IListToDelimiterString (list, ",") ;
		}

		/// <summary>
		/// Convert IList to List2 string.
		/// </summary>
		/// <param name="list">The IList.</param>
		/// <returns>An accounting List2 string.</returns>
		public static string IListToList2 (IList list)
		{
			// The separator is LF followed by CR, the same "\n\r" that ToList2String uses.
			return IListToDelimiterString (list, "\n\r") ;
		}

		/// <summary>
		/// Converts an ArrayList to a string with values separated by a specified delimiter.
		/// </summary>
		/// <param name="arrayList">The ArrayList object to be converted to string.</param>
		/// <param name="delimiter">The delimiter used to separate the values.</param>
		/// <returns>A string consist of values seperated by delimiter.</returns>
		public static string ArrayListToDelimiterString (ArrayList arrayList, string delimiter)
		{
			if (arrayList==null || delimiter==null)
				throw new ArgumentNullException();
				
			StringBuilder buf = new StringBuilder() ;
		
			for (int i=0; i<arrayList.Count; i++)
			{				
				buf.Append (arrayList[i]) ;
				if (i!=(arrayList.Count-1))
					buf.Append (delimiter) ;
			}
			return buf.ToString();
		}

		/// <summary>
		/// Converts an ArrayList to a CSV string with values separated by commas.
		/// </summary>
		/// <param name="arrayList">The ArrayList object to be converted to string.</param>
		/// <returns>A CSV string.</returns>
		public static string ArrayListToCommaString (ArrayList arrayList)
		{
			return ArrayListToDelimiterString (arrayList, ",") ;
		}
		

		/// <summary>
		/// Converts an string array to multiple lines.
		/// </summary>
		/// <param name="strings">The string array to be converted.</param>
		/// <param name="delimiter">The delimiter used to separate the values.</param>
		/// <returns>A string consist of values seperated by delimiter.</returns>
		public static string StringArrayToDelimiterString (string[] strings, string delimiter)
		{
			if (strings==null || delimiter==null)
				throw new ArgumentNullException();
				
			StringBuilder buf = new StringBuilder() ;
		
			for (int i=0; i<strings.Length; i++)
			{				
				buf.Append (strings[i]) ;
				if (i!=(strings.Length-1))
					buf.Append (delimiter) ;
			}
			return buf.ToString();
		}

		/// <summary>
		/// Converts a string array into one multi-line string using Environment.NewLine as value separator.
		/// </summary>
		/// <param name="strings">The string array to be converted.</param>
		/// <returns>A multi-line string.</returns>
		public static string StringArrayToMultiLineString (string[] strings)
		{
			return StringArrayToDelimiterString (strings, System.Environment.NewLine) ;
		}

		/// <summary>
		/// Convert a string to a string that be appropriate in C# coding.
		/// </summary>
		/// <param name="aStr">The string to be converted.</param>
		/// <returns>A string that be appropriate in C# coding.</returns>
		public static string ToCSharpString (string aStr)
		{
			if (aStr==null)
				throw new ArgumentNullException () ;

			// Backslashes are doubled first. Otherwise the backslashes added before quotes would
			// be doubled again. For example a\"b becomes a\\\"b.
			aStr = aStr.Replace ("\\", "\\\\") ;
			return aStr.Replace ("\"", "\\\"") ;
		}

		/// <summary>
		/// Convert a string to a string that be in single quote.
		/// </summary>
		/// <param name="aStr">The string to be converted.</param>
		/// <returns>A string that replaced single quote with double single quote, e.g. it's converted to it''s.</returns>
		public static string ToSingleQuoteString (this string aStr)
		{
			if (aStr==null)
				throw new ArgumentNullException () ;

			return aStr.Replace ("'", "''") ;
		}

		/// <summary>
		/// Convert a string to a string that replaced double quote with two double quotes.
		/// </summary>
		/// <param name="aStr">The string to be converted.</param>
		/// <returns>A string that replaced double quote with two double quotes, e.g. abc"7 is converted to abc""7.</returns>
		public static string ToDoubleQuoteString (string aStr)
		{
			if (aStr==null)
				throw new ArgumentNullException () ;

			return aStr.Replace ("\"", "\"\"") ;
		}

		/// <summary>
		/// Convert a string to a that add double quote at the beginning and the end of string 
		/// and replaced double quote with two double quotes.
		/// </summary>
		/// <param name="aStr">The string to be converted.</param>
		/// <returns>A string that add double quote at the beginning and the end of string 
		/// and replaced double quote with two double quotes, e.g. abc"7"1 is converted to "abc""7""1".</returns>
		public static string AddDoubleQuoteString (string aStr)
		{
			if (aStr==null)
				throw new ArgumentNullException () ;

			return "\"" + aStr.Replace ("\"", "\"\"") + "\"";
		}

		/// <summary>
		/// Convert a string to a formatted string that can be used directly in CSV data.
		/// Double quote the string if it contains one or more double quotes or comma.
		/// </summary>
		/// <param name="aStr">The string to be converted.</param>
		/// <returns>A formatted string.</returns>
		public static string ToCSVString (string aStr)
		{
			if (aStr==null)
				throw new ArgumentNullException () ;

			// Only a comma or a double quote triggers quoting. For example a"b becomes "a""b",
			// while abc is returned unchanged.
			if ((aStr.IndexOf (",")>=0) || (aStr.IndexOf ("\"")>=0))
				return "\"" + aStr.Replace("\"", "\"\"") + "\"";

			return aStr;
		}

		/// <summary>
		/// Converts a muti-line string to a string array.
		/// </summary>
		/// <param name="s">The multi-line string to be converted.</param>
		/// <returns>A string array.</returns>
		public static string[] ToMultiLineString (string s)
		{
			if (s==null)
				throw new ArgumentNullException () ;
	
			StringReader reader = new StringReader (s) ;
			ArrayList lines = new ArrayList();
			// ReadLine splits on \n, \r and \r\n. A trailing line break adds no empty entry, and
			// "" gives an empty array.
			while (reader.Peek()>=0)
				lines.Add (reader.ReadLine()) ;
			
			return (string[]) lines.ToArray(Type.GetType("System.String")) ;
		}

		/// <summary>
		/// Converts a string array into one List2 string.
		/// </summary>
		/// <param name="ss">The string array to be converted.</param>
		/// <returns>A List2 string.</returns>
		public static string ToList2String (string[] ss)
		{
			if (ss==null)
				throw new ArgumentNullException () ;
	
			// An empty array returns early because the trim below would use a length of -2.
			if (ss.Length==0)
				return "" ;

			StringBuilder buf = new StringBuilder();
			foreach (string s in ss)
			{
				buf.Append (s) ;
				buf.Append ("\n\r") ;
			}
		
			// Only the final "\n\r" is dropped. For example {"a","b"} gives "a\n\rb".
			return buf.ToString (0, buf.Length-2);
		}



		/// <summary>
		/// Compare two version string.
		/// <para>
		/// Returns 0 if both version strings are the same.
		/// </para>
		/// <para>
		/// Returns a positive value if ver1 is larger than ver2.
		/// </para>
		/// <para>
		/// Returns a negative value if ver1 is less than ver2.
		/// </para>
		/// </summary>
		/// <param name="ver1">The first version string.</param>
		/// <param name="ver2">The second version string.</param>
		/// <returns>An integer that is positive, 0 or negative.</returns>
		public static int CompareVersionString (string ver1, string ver2)
		{
			if (ver1==null || ver2==null)
				throw new ArgumentNullException () ;

            // Empty segments count as 0, so "1..2" compares as 1, 0, 2.
            string[] v1 = ver1.Split(new char[] { '.' });
            string[] v2 = ver2.Split(new char[] { '.' });

			int parts = v1.Length;
			if (parts>v2.Length)
				parts = v2.Length ;

			for (int i=0; i<parts; i++)
			{
				int n1, n2 ;

				if (v1[i].Length==0)
					n1 = 0;
				else
                    n1 = CYDETOR.Data.Convert.ToInt32(v1[i]);

				if (v2[i].Length==0)
					n2 = 0;
				else
                    n2 = CYDETOR.Data.Convert.ToInt32(v2[i]);

				// The numeric difference is returned, not just its sign. For example "1.5" against
				// "1.2" gives 3.
				if (n1!=n2)
					return n1-n2 ;
			}

			// When the common parts are equal, the first extra part decides the result. "1.2.3"
			// against "1.2" gives 3, and "1.2.0" against "1.2" gives 0.
			if (v1.Length>parts)
				return System.Convert.ToInt32 (v1[parts]) ;
			else if (v2.Length>parts)
				return -System.Convert.ToInt32 (v2[parts]);

			return 0 ;
		}

		/// <summary>
		/// Converts tab delimitted text into DataTable.  
		/// </summary>
		/// <param name="tabText">The tab delimitted text.</param>
		/// <returns>A DataTable object.</returns>
		public static DataTable TabDelimittedTextToDataTable(string tabText)
		{
			int maxpos = tabText.Length;
			int maxindex = maxpos - 1; 
			int pos = 0;

			DataTable output = new DataTable();
			// Columns are named by their index, "0", "1" and so on, and are added as rows need
			// them.
			output.Columns.Add(pos.ToString(), typeof(string));

			StringBuilder sb = new StringBuilder(1000);
			int col = 0;
			DataRow dr = output.NewRow();

			while(pos < maxpos)
			{
				char c = tabText[pos];
				if(c == '"')
				{
					// Inside quotes, a doubled quote yields one literal quote. The field ends at a
					// quote not followed by another, and tabs and line breaks inside are kept as
					// data.
					while(++pos < maxpos)
					{
						c = tabText[pos];
						if (c == '"')
						{
							if (pos < maxindex && tabText[pos+1] != '\"')
								break;
							pos++;
						}
						sb.Append(c);
					}
				}
				else if(c == '\t' || c == '\n' || c == '\r')
				{
					if(col + 1 > output.Columns.Count)
					{
						output.Columns.Add(col.ToString());
					}
					// Empty fields are left as DBNull rather than "".
					if(sb.Length > 0)
					{
						dr[col] = sb.ToString();
						sb.Clear();
					}
					col++;
					if(c == '\r' || c == '\n')
					{
						output.Rows.Add(dr);

						dr = output.NewRow();
						col = 0;
					
						// \r\n counts as a single row break.
						if(c == '\r' && pos < maxindex && tabText[pos+1] == '\n')
							pos++;
					}
				}
				else
				{
					while (pos<maxpos)
					{
						c = tabText[pos];
						if(c == '\t' || c == '\n' || c == '\r')
						{
							// This steps back so the outer pos++ lands on the delimiter, which the
							// next pass then handles.
							pos--;
							break;
						}
						sb.Append(c);
						pos++;
					}
				}
				pos++;
			}
			if(col + 1 > output.Columns.Count)
			{
				output.Columns.Add(col.ToString());
			}
			if(sb.Length > 0)
			{
				dr[col++] = sb.ToString();
			}
			// The last row is added only if it has fields. Text ending in a line break therefore
			// adds no empty row.
			if (dr.RowState == DataRowState.Detached && col > 0)
				output.Rows.Add(dr);
			return output;
		}

        /// <summary>
        /// Converts specified file name to valid filename exclude all the invalid filename characters.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>Valid filename.</returns>
        public static string ConvertToValidFilename(string fileName)
        {
            // Invalid characters are dropped, not replaced. A name made only of them gives "".
            char[] invalidChars = Path.GetInvalidFileNameChars();
            StringBuilder validName = new StringBuilder();
            string fileNameStr = fileName;

            foreach (char fileNameChar in fileNameStr)
            {
                bool isValidChar = true;

                foreach (char invalidChar in invalidChars)
                {
                    if (fileNameChar == invalidChar)
                    {
                        isValidChar = false;
                        break;
                    }
                }

                if (isValidChar)
                {
                    validName.Append(fileNameChar);
                }
            }
            return validName.ToString();
        }

        /// <summary>
        /// Compares two key values (item code, location, batch no, UOM) the way the database
        /// compares them: case-insensitive and ignoring trailing spaces, as the stock reports do
        /// when they detect a change of group. A null counts as an empty string. Returns less than
        /// zero, zero or greater than zero like string.Compare.
        /// </summary>
        public static int StringCompare(string str1, string str2)
        {
            return string.Compare((str1 ?? string.Empty).TrimEnd(), (str2 ?? string.Empty).TrimEnd(), true);
        }
    
    }
}
