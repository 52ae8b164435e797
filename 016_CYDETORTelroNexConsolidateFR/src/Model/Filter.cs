/*
 * Holds a report filter whose Option decides what it exposes: From and To read back only for a
 * Range filter, and List only for an Individual filter. Other options see empty values, but the
 * stored bounds and list are kept, so switching Option back brings them back.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Specialized;
using System.ComponentModel;

namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
	public class Filter
	{
		private FilterOption myOption;
		private string myFrom;
		private string myTo;
		private StringCollection myList;

		[XmlAttribute]
		public FilterOption Option
		{
			get { return myOption; }
			set { myOption = value; }
		}

		[DefaultValue("")]
		public string From
		{
			get
			{
				if (myOption != FilterOption.Range)
				{
					return "";
				}
				else
				{
					return myFrom;
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myFrom = value;
			}
		}

		[DefaultValue("")]
		public string To
		{
			get
			{
				if (myOption != FilterOption.Range)
				{
					return "";
				}
				else
				{
					return myTo;
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myTo = value;
			}
		}

		[XmlElement(Type = typeof(string), IsNullable = true, ElementName = "Item")]
		public StringCollection List
		{
			get
			{
				// Option is an XML attribute, so the serializer reads it before the Item elements.
				// Only when it is Individual do those items reach myList; otherwise they go into a
				// discarded collection.
				if (myOption != FilterOption.Individual)
				{
					return new StringCollection();
				}
				else
				{
					return myList;
				}
			}
		}

		public Filter()
		{
			myFrom = "";
			myTo = "";
			myList = new StringCollection();
		}
	}
}
