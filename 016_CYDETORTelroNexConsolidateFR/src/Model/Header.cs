/*
 * Describes one header cell: its text, an optional text style referenced by name in XML, an
 * alignment limited to -1..1, a non-negative width, and flags for lines above and below. The text
 * style is kept both as an object and as a stored name, and the stored name wins when writing XML.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
	public class Header
	{
		private string myHeaderText;

		private TextStyle myHeaderTextStyle;
		[XmlIgnore]
		public TextStyle HeaderTextStyle
		{
			get
			{
				return myHeaderTextStyle;
			}
			set
			{
				myHeaderTextStyle = value;
			}
		}
		[DefaultValue("")]
		[XmlElement("HeaderTextStyle")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string HeaderTextStyleSerialized
		{
			get
			{
				// Example: with no stored name and a style named "Bold" assigned, this returns
				// "Bold". With neither, it returns an empty string, which DefaultValue lets the
				// serializer omit.
				if (myHeaderTextStyleName.Length > 0)
				{
					return myHeaderTextStyleName;
				}
				else
				{
					if (myHeaderTextStyle == null)
					{
						return "";
					}
					else
					{
						return myHeaderTextStyle.Name;
					}
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myHeaderTextStyleName = value;
			}
		}
		private string myHeaderTextStyleName;

		private int myAlignment;
		private int myWidth;
		private bool myTopLine;
		private bool myBottomLine;

		public string HeaderText
		{
			get
			{
				return myHeaderText;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myHeaderText = value;
			}
		}
		[DefaultValue(0)]
		public int Alignment
		{
			get
			{
				return myAlignment;
			}
			set
			{
				// Accepts only -1, 0 and 1; any other value throws before the field changes.
				if ((value < -1) || (value > 1))
				{
					throw new ArgumentOutOfRangeException("value");
				}

				myAlignment = value;
			}
		}
		[DefaultValue(0)]
		public int Width
		{
			get
			{
				return myWidth;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}

				myWidth = value;
			}
		}
		[DefaultValue(false)]
		public bool TopLine
		{
			get
			{
				return myTopLine;
			}
			set
			{
				myTopLine = value;
			}
		}
		[DefaultValue(false)]
		public bool BottomLine
		{
			get
			{
				return myBottomLine;
			}
			set
			{
				myBottomLine = value;
			}
		}

		public Header()
		{
			// Set first, because reading HeaderTextStyleSerialized tests Length on this field.
			myHeaderTextStyleName = "";
			HeaderText = "";
		}

		public Header(string text, TextStyle textStyle, int alignment, int width, bool topLine, bool bottomLine)
		{
			myHeaderTextStyleName = "";

			// Passing through the setters applies their checks, so a null text or an out-of-range
			// alignment or width throws from this constructor.
			HeaderText = text;
			HeaderTextStyle = textStyle;
			Alignment = alignment;
			Width = width;
			TopLine = topLine;
			BottomLine = bottomLine;
		}
	}
}
