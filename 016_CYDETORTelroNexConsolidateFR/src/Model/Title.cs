/*
 * Holds a report title's text and its text style. The style is written to XML by name through
 * TitleTextStyleSerialized, and a name read back from XML takes precedence over the assigned style
 * object's name.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
	public class Title
	{
		private string myTitleText;
		private TextStyle myTitleTextStyle;
		private string myTitleTextStyleName;

		public string TitleText
		{
			get { return myTitleText; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myTitleText = value;
			}
		}

		[XmlIgnore]
		public TextStyle TitleTextStyle
		{
			get { return myTitleTextStyle; }
			set { myTitleTextStyle = value; }
		}

		[DefaultValue("")]
		[XmlElement("TitleTextStyle")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string TitleTextStyleSerialized
		{
			get
			{
				// Reads Length, so both constructors set myTitleTextStyleName to "" before
				// anything else.
				if (myTitleTextStyleName.Length > 0)
					return myTitleTextStyleName;
				else if (myTitleTextStyle == null)
					return "";
				else
					return myTitleTextStyle.Name;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myTitleTextStyleName = value;
			}
		}

		public Title()
			: base()
		{
			myTitleTextStyleName = "";
			// Uses the setter, which rejects null, so TitleText is never null.
			this.TitleText = "";
		}

		public Title(string text, TextStyle textStyle)
		{
			myTitleTextStyleName = "";
			this.TitleText = text;
			this.TitleTextStyle = textStyle;
		}
	}
}
