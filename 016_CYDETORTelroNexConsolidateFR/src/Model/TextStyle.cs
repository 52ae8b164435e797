/*
 * Describes a named text style: font, foreground colour and background colour. The Font and Color
 * objects are kept out of XML. The font is stored as name, size and style, and the colours are
 * written as hex ARGB strings, so a style can be saved and rebuilt from plain values. Like
 * ReportColumn and Variable, it checks its name against its owning UniqueCollection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Xml.Serialization;



namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
	/// <summary>
	/// Text style, having attributes like font and colour.
	/// </summary>
	[Serializable]
	public class TextStyle
	{
		/// <summary>
		/// Assigned by UniqueCollection.OnInsert; lets Name reject a new name already used in the
		/// same collection, ignoring case.
		/// </summary>
		private UniqueCollection myParentCollection;
		private string myName;
		private string myFontName;
		private float myFontSize;
		private FontStyle myFontStyle;
		private Color myForeColor;
		private Color myBackColor;

		[XmlIgnore]
		public UniqueCollection ParentCollection
		{
			get { return myParentCollection; }
			set { myParentCollection = value; }
		}

		public string Name
		{
			get { return myName; }
			set
			{
				if (!UniqueCollection.IsValidName(value))
					throw new ArgumentException("Invalid style name.", "value");
				if ((myName != value) && (myParentCollection != null) && myParentCollection.IsNameExist(value))
					throw new InvalidOperationException("Duplicate style name: " + value);
				myName = value;
			}
		}

		[XmlIgnore]
		public Font Font
		{
			// Builds a new Font on every read, so each caller owns the Font it gets and it never
			// reflects later edits.
			get { return new Font(myFontName, myFontSize, myFontStyle);}
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				// Keeps only name, size and style; the caller may dispose the Font passed in.
				myFontName = value.Name;
				myFontSize = value.Size;
				myFontStyle = value.Style;
			}
		}
		[XmlIgnore]
		public Color ForeColor
		{
			get { return myForeColor; }
			set { myForeColor = value; }
		}
		[XmlIgnore]
		public Color BackColor
		{
			get { return myBackColor; }
			set { myBackColor = value; }
		}

		/// <summary>
		/// Gets/sets font name.
		/// </summary>
		public string FontName
		{
			get { return myFontName; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myFontName = value;
			}
		}

		/// <summary>
		/// Gets/sets font size, in unit of point.
		/// </summary>
		public float FontSize
		{
			get { return myFontSize; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				myFontSize = value;
			}
		}

		public FontStyle FontStyle
		{
			get { return myFontStyle; }
			set { myFontStyle = value; }
		}

		/// <summary>
		/// Gets/sets the foreground colour as a hexadecimal value.
		/// </summary>
		[XmlElement("ForeColor")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string ForeColorSerialized
		{
			// Color.Black has ARGB value FF000000, so this yields "0xFF000000"; Transparent yields
			// "0x00FFFFFF".
			get { return "0x" + myForeColor.ToArgb().ToString("X8", CultureInfo.InvariantCulture.NumberFormat); }
			// Convert.ToInt32 with base 16 accepts the "0x" prefix and reads FF000000 as the
			// negative int that ToArgb returned, so the value round-trips exactly.
			set { myForeColor = Color.FromArgb(Convert.ToInt32(value, 16)); }
		}

		/// <summary>
		/// Gets/sets the background colour as a hexadecimal value.
		/// </summary>
		[XmlElement("BackColor")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string BackColorSerialized
		{
			get { return "0x" + myBackColor.ToArgb().ToString("X8", CultureInfo.InvariantCulture.NumberFormat); }
			set { myBackColor = Color.FromArgb(Convert.ToInt32(value, 16)); }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public TextStyle()
		{
			// 9.75 is in points, Font's default unit.
			this.Name = "Style";
			this.Font = new Font("Times New Roman", 9.75f);
			this.ForeColor = Color.Black;
			this.BackColor = Color.Transparent;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">Text style name</param>
		/// <param name="font">Font</param>
		/// <param name="foreColor">Foreground colour</param>
		/// <param name="backColor">Background colour</param>
		public TextStyle(string name, Font font, Color foreColor, Color backColor)
		{
			// Goes through the setters, so an invalid name throws ArgumentException and a null
			// font throws ArgumentNullException.
			this.Name = name;
			this.Font = font;
			this.ForeColor = foreColor;
			this.BackColor = backColor;
		}
	}
}
