using System;
using System.Collections;

namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
	/// <summary>
	/// A Line of a text.
	/// </summary>
	public class TextLine
	{
		private int myHeight;
		private int myAlignment;
		private bool myRichText;
		private TextStyle myTextStyle;
		private string myText;

		/// <summary>
		/// The height of the line.
		/// </summary>
		public int Height
		{
			get { return myHeight; }
			set { myHeight = value; }
		}

		/// <summary>
		/// The text alignment.
		/// </summary>
		public int Alignment
		{
			get { return myAlignment; }
			set
			{
				// Only -1 (left), 0 (centre) and 1 (right) are allowed.
				if (value < -1 || value > 1)
					throw new ArgumentOutOfRangeException("value");
				myAlignment = value;
			}
		}

		/// <summary>
		/// Indicates whether the text is rich text.
		/// </summary>
		public bool RichText
		{
			get { return myRichText; }
			set { myRichText = value; }
		}

		public TextStyle TextStyle
		{
			get { return myTextStyle; }
			set { myTextStyle = value; }
		}

		/// <summary>
		/// The text.
		/// </summary>
		public string Text
		{
			get { return myText; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myText = value;
			}
		}

		public TextLine()
		{
			// Text starts as an empty string so that it is never null.
			Text = "";
		}

		public TextLine(string text, int height, bool richText, int alignment, TextStyle textStyle)
		{
			Text = text;
			Height = height;
			RichText = richText;
			Alignment = alignment;
			TextStyle = textStyle;
		}
	}

	/// <summary>
	/// Define the page information to displayed in the header and footer of the report.
	/// We main divide can break it into three segments: Left, Center and Right.
	/// string segment can define the page header/footer contents.
	/// Available macros:
	///		#Page - Current page number. E.g. 1
	///		#Pages - Total number of page. E.g. 10
	///		#Date - Printing date. E.g. 23/07/1998
	///		#Time - Printing time. E.g. 10:21:47 AM
	/// </summary>
	public class PageInfo
	{
		private string myLeft;
		private string myCenter;
		private string myRight;

		/* Left segment method */
		public string Left
		{
			get { return myLeft; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myLeft = value;
			}
		}

		/* Center segment method */
		public string Center
		{
			get { return myCenter; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myCenter = value;
			}
		}

		/* Right segment method. */
		public string Right
		{
			get { return myRight; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myRight = value;
			}
		}

		public PageInfo()
		{
			// The segments start as empty strings, and an empty segment is skipped when rendering.
			Left = "";
			Center = "";
			Right = "";
		}

		/// <summary>
		/// Initialize an instance of PageInfo with the specified left, center and right string.
		/// </summary>
		/// <param name="left">Left segment</param>
		/// <param name="center">Center segment</param>
		/// <param name="right">Right segment</param>
		public PageInfo(string left, string center, string right)
		{
			Left = left;
			Center = center;
			Right = right;
		}
	}

	public class ColumnInfo
	{
		private string myName;
		private string myDescription;
		private int myLeftOffset;
		private int myWidth;

		public string Name
		{
			get { return myName; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myName = value;
			}
		}

		public string Description
		{
			get { return myDescription; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myDescription = value;
			}
		}

		/// <summary>
		/// The gap before the cell within the column. Each following column starts after LeftOffset
		/// plus Width.
		/// </summary>
		public int LeftOffset
		{
			get { return myLeftOffset; }
			set { myLeftOffset = value; }
		}

		public int Width
		{
			get { return myWidth; }
			set { myWidth = value; }
		}

		public ColumnInfo()
		{
			Name = "";
			Description = "";
		}

		public ColumnInfo(string name, string description, int leftOffset, int width)
		{
			Name = name;
			Description = description;
			LeftOffset = leftOffset;
			Width = width;
		}
	}

	public class ColumnHeaderCell
	{
		private int myWidth;
		private int myAlignment;
		private TextStyle myTextStyle;
		private bool myTopBorder;
		private bool myBottomBorder;
		private string myText;

		public int Width
		{
			get { return myWidth; }
			set { myWidth = value; }
		}

		/// <summary>
		/// The text alignment.
		/// </summary>
		public int Alignment
		{
			get { return myAlignment; }
			set
			{
				if (value < -1 || value > 1)
					throw new ArgumentOutOfRangeException("value");
				myAlignment = value;
			}
		}

		public TextStyle TextStyle
		{
			get { return myTextStyle; }
			set { myTextStyle = value; }
		}

		/// <summary>
		/// Indicates whether to draw a line on the top line of the cell.
		/// </summary>
		public bool TopBorder
		{
			get { return myTopBorder; }
			set { myTopBorder = value; }
		}

		/// <summary>
		/// Indicates whether to draw a line on the bottom line of the cell.
		/// </summary>
		public bool BottomBorder
		{
			get { return myBottomBorder; }
			set { myBottomBorder = value; }
		}

		/// <summary>
		/// The text.
		/// </summary>
		public string Text
		{
			get { return myText; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myText = value;
			}
		}

		public ColumnHeaderCell()
		{
			Text = "";
		}

		public ColumnHeaderCell(string text, int width, int alignment, TextStyle textStyle, bool topBorder, bool bottomBorder)
		{
			Text = text;
			Width = width;
			Alignment = alignment;
			TextStyle = textStyle;
			TopBorder = topBorder;
			BottomBorder = bottomBorder;
		}

		public override string ToString()
		{
			return myText;
		}
	}

	public class ColumnHeaderRow
	{
		private int myHeight;
		private ArrayList myItems;

		public ColumnHeaderCell this[int index]
		{
			// Index is the column position. It throws if the row has fewer items than the table
			// has columns.
			get { return (ColumnHeaderCell)Items[index]; }
		}

		public int Height
		{
			get { return myHeight; }
			set { myHeight = value; }
		}

		public ArrayList Items
		{
			get { return myItems; }
		}

		public ColumnHeaderRow(int height)
		{
			myItems = new ArrayList();
			Height = height;
		}
	}

	public class AccountDetail
	{
		private bool myBudget;
		private bool myUpToDateBalance;
		private bool myCashTransaction;
		private DateTime myStartDate;
		private DateTime myEndDate;
		private Dimension myProject;
		private Dimension myDepartment;
		private string myAccount;

		public bool Budget
		{
			get { return myBudget; }
			set { myBudget = value; }
		}

		public bool UpToDateBalance
		{
			get { return myUpToDateBalance; }
			set { myUpToDateBalance = value; }
		}

		public bool CashTransaction
		{
			get { return myCashTransaction; }
			set { myCashTransaction = value; }
		}

		public DateTime StartDate
		{
			get { return myStartDate; }
			// The time of day is dropped, so only whole dates reach the drill-down.
			set { myStartDate = value.Date; }
		}

		public DateTime EndDate
		{
			get { return myEndDate; }
			set { myEndDate = value.Date; }
		}

		public Dimension Project
		{
			get { return myProject; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myProject = value;
			}
		}

		public Dimension Department
		{
			get { return myDepartment; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myDepartment = value;
			}
		}

		public string Account
		{
			get { return myAccount; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myAccount = value;
			}
		}

		public AccountDetail()
		{
			// Dimensions and Account are never null; they get default values here.
			myProject = new Dimension();
			myDepartment = new Dimension();
			myAccount = "";
		}
	}
}
