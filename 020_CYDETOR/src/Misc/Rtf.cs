/*
 * Converts plain text into a minimal single-font RTF document and back, using the "{\rtf1\" prefix
 * to tell the two apart so that text already in RTF passes through unchanged.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace CYDETOR.Misc
{
	public class Rtf
	{
		internal Rtf()
		{ }

		public static bool IsRichText(string text)
		{
			return (text.Length >= 7 && text.Substring(0, 7) == @"{\rtf1\");
		}

		public static string ToArialRichText(string text)
		{
			return ToRichText("Arial", 10, text);
		}

		public static string ToRichText(string fontType, int fontSize, string text)
		{
			if (IsRichText(text))
				return text;
			// Changing CRLF to LF first lets one split handle both line-ending styles, so each
			// source line becomes one \par.
			text = text.Replace("\r\n", "\n");
			String[] lines = text.Split('\n');

			// RTF \fs counts half-points, so a size of 10 becomes \fs20.
			fontSize = fontSize << 1;

			string rtfHeader = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fcharset0 " + fontType + @";}}\viewkind4\uc1\pard\f0\fs" + fontSize + " ";

			StringBuilder sb = new StringBuilder();
			sb.Append(rtfHeader);

			foreach (string l in lines)
			{
				// Backslashes are doubled so RTF does not read them as control words; braces are
				// escaped so they are not read as groups.
				sb.Append(l.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}"));
				sb.Append("\\par\r\n");
			}

			sb.Append("}");
			
			return sb.ToString();
		}

		public static string RichTextToPlainText(string richText)
		{
			if (IsRichText(richText))
			{
				using (RichTextBox rtb = new RichTextBox())
				{
					// The WinForms RichTextBox does the RTF parsing, and its Text property gives
					// the plain content.
					rtb.Rtf = richText;
					return rtb.Text;
				}
			}
			return richText;
		}
	}
}
