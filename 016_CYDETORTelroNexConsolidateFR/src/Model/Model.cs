/*
 * Plain layout objects describing a financial report before it is rendered: a table of ColumnInfo
 * columns, stacked ColumnHeaderRow and ValueRow rows whose cells line up with those columns by
 * index, plus TextLine titles and PageInfo header or footer texts. Every constructor goes through
 * the property setters, so the same null and range checks hold whether an object is built in one
 * call or filled in piece by piece. Alignment is always -1, 0 or 1, which XtraReportUtil turns
 * into left, centre and right. Sizes and offsets are plain integers that XtraReportUtil places at
 * 254 dpi, that is, in tenths of a millimetre. The objects keep no references back to their owners
 * and do no layout of their own.
 */
using System;
using System.Collections;
using System.Drawing.Printing;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.AccountBalanceInquiry;

namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
    /// <summary>
    /// One line of title or footer text, stacked below the previous line by its Height when laid
    /// out; when RichText is true, Text is loaded as an RTF document and Alignment and the style
    /// name are not applied to it.
    /// </summary>
    public class TextLine
    {
        /// <summary>
        /// Vertical space this line takes; the next line starts this far below it, so a height of 0
        /// puts the following line at the same position.
        /// </summary>
        int myHeight = 0;
        int myAlignment = 0;
        bool myRichText = false;
        TextStyle myTextStyle = null;
        string myText = null;

        public int Height
        {
            get
            {
                return myHeight;
            }
            set
            {
                myHeight = value;
            }
        }

        public int Alignment
        {
            get
            {
                return myAlignment;
            }
            set
            {
                // Only -1, 0 and 1 are accepted; any other value throws before the field changes,
                // so the previous alignment stays.
                if (value < -1 || value > 1)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                myAlignment = value;
            }
        }

        public bool RichText
        {
            get
            {
                return myRichText;
            }
            set
            {
                myRichText = value;
            }
        }

        public TextStyle TextStyle
        {
            get
            {
                return myTextStyle;
            }
            set
            {
                myTextStyle = value;
            }
        }

        public string Text
        {
            get
            {
                return myText;
            }
            set
            {
                // Null is refused so layout code can read Text.Length and hand it to labels
                // without a null check; an empty string is allowed and draws an empty label.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                myText = value;
            }
        }

        /// <summary>
        /// Sets Text to an empty string so the non-null rule holds from the start; Height and
        /// alignment stay 0 and TextStyle stays null.
        /// </summary>
        public TextLine()
        {
            Text = "";
        }

        /// <summary>
        /// Assigns through the setters, so a null text or an alignment outside -1..1 throws here;
        /// TextStyle may be null, meaning no style sheet entry is made.
        /// </summary>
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
    /// Up to three format strings for the left, centre and right of a page header or footer. An
    /// empty part is skipped when laid out, and a footer with all three parts empty produces no
    /// footer band. Parts may hold several lines separated by '\n' and the placeholders #page,
    /// #pages, #date and #time in any letter case.
    /// </summary>
    public class PageInfo
    {
        string myLeft = null;
        string myCenter = null;
        string myRight = null;

        public string Left
        {
            get
            {
                return myLeft;
            }
            set
            {
                // Null is rejected because layout tests Length to decide whether the part is
                // drawn; use an empty string to leave a part blank.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                myLeft = value;
            }
        }

        public string Center
        {
            get
            {
                return myCenter;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                myCenter = value;
            }
        }

        public string Right
        {
            get
            {
                return myRight;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                myRight = value;
            }
        }

        /// <summary>
        /// All three parts start empty, so a fresh PageInfo draws nothing.
        /// </summary>
        public PageInfo()
        {
            Left = "";
            Center = "";
            Right = "";
        }

        public PageInfo(string left, string center, string right)
        {
            Left = left;
            Center = center;
            Right = right;
        }
    }

    /// <summary>
    /// Horizontal slot of one table column: column i starts LeftOffset past the end of column i-1,
    /// so its x position is the sum of every earlier LeftOffset plus Width, plus its own
    /// LeftOffset. Example: columns (0, 800) and (50, 300) put the second column at 850 and the
    /// next one at 1150.
    /// </summary>
    public class ColumnInfo
    {
        string myName = null;
        string myDescription = null;
        int myLeftOffset = 0;
        int myWidth = 0;

        public string Name
        {
            get
            {
                return myName;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                myName = value;
            }
        }

        public string Description
        {
            get
            {
                return myDescription;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                myDescription = value;
            }
        }

        /// <summary>
        /// Gap before this column, added to the running left edge both when the cell is placed and
        /// when moving on to the next column.
        /// </summary>
        public int LeftOffset
        {
            get
            {
                return myLeftOffset;
            }
            set
            {
                myLeftOffset = value;
            }
        }

        /// <summary>
        /// Width of the value cells and their underlines in this column; header cells use their own
        /// Width instead, so a header label can be wider or narrower than its column.
        /// </summary>
        public int Width
        {
            get
            {
                return myWidth;
            }
            set
            {
                myWidth = value;
            }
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

    /// <summary>
    /// One header label with the same -1..1 alignment rule as text lines; TopBorder draws a line at
    /// the row's top and BottomBorder draws one just below the row's height.
    /// </summary>
    public class ColumnHeaderCell
    {
        int myWidth = 0;
        int myAlignment = 0;
        TextStyle myTextStyle = null;
        bool myTopBorder = false;
        bool myBottomBorder = false;
        string myText = null;

        public int Width
        {
            get
            {
                return myWidth;
            }
            set
            {
                myWidth = value;
            }
        }

        public int Alignment
        {
            get
            {
                return myAlignment;
            }
            set
            {
                if (value < -1 || value > 1)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                myAlignment = value;
            }
        }

        public TextStyle TextStyle
        {
            get
            {
                return myTextStyle;
            }
            set
            {
                myTextStyle = value;
            }
        }

        public bool TopBorder
        {
            get
            {
                return myTopBorder;
            }
            set
            {
                myTopBorder = value;
            }
        }

        public bool BottomBorder
        {
            get
            {
                return myBottomBorder;
            }
            set
            {
                myBottomBorder = value;
            }
        }

        public string Text
        {
            get
            {
                return myText;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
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

        /// <summary>
        /// Returns the label text, which is never null because the setter refuses null.
        /// </summary>
        public override string ToString()
        {
            return myText;
        }
    }

    /// <summary>
    /// One row of the column header. Items must hold one entry per table column, in column order,
    /// because header layout reads indexes 0 to Columns.Count-1. A null entry leaves that column
    /// blank while still advancing the position.
    /// </summary>
    public class ColumnHeaderRow
    {
        int myHeight = 0;
        ArrayList myItems = null;

        /// <summary>
        /// Casts the stored item, so an index past Items.Count throws ArgumentOutOfRangeException
        /// and an item that is not a ColumnHeaderCell throws InvalidCastException; a null item
        /// comes back as null.
        /// </summary>
        public ColumnHeaderCell this[int index]
        {
            get
            {
                return (ColumnHeaderCell)(Items[index]);
            }
        }

        public int Height
        {
            get
            {
                return myHeight;
            }
            set
            {
                myHeight = value;
            }
        }

        /// <summary>
        /// Exposes the list itself without a setter; callers add cells to it directly, and their
        /// order is the column order.
        /// </summary>
        public ArrayList Items
        {
            get
            {
                return myItems;
            }
        }

        public ColumnHeaderRow(int height)
        {
            myItems = new ArrayList();
            Height = height;
        }
    }

    /// <summary>
    /// Query arguments carried by a value cell for drill-down: an account, a date range, project
    /// and department, and flags. Cells whose detail is marked Budget or CashTransaction are drawn
    /// without the drill-down click. UpToDateBalance selects the up-to-date balance type instead of
    /// the normal one.
    /// </summary>
    public class AccountDetail
    {
        bool myBudget = false;
        bool myUpToDateBalance = false;
        bool myCashTransaction = false;
        /// <summary>
        /// Left at default(DateTime) until set; the constructor does not initialise the dates.
        /// </summary>
        DateTime myStartDate;
        DateTime myEndDate;
        Dimension myProject = null;
        Dimension myDepartment = null;
        string myAccount = null;

        public bool Budget
        {
            get
            {
                return myBudget;
            }
            set
            {
                myBudget = value;
            }
        }

        public bool UpToDateBalance
        {
            get
            {
                return myUpToDateBalance;
            }
            set
            {
                myUpToDateBalance = value;
            }
        }

        public bool CashTransaction
        {
            get
            {
                return myCashTransaction;
            }
            set
            {
                myCashTransaction = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return myStartDate;
            }
            set
            {
                // Only the date part is kept, so any time of day passed in is discarded.
                myStartDate = value.Date;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return myEndDate;
            }
            set
            {
                myEndDate = value.Date;
            }
        }

        public Dimension Project
        {
            get
            {
                return myProject;
            }
            set
            {
                // Null is refused because drill-down passes Project and Department to DrillDown;
                // the constructor starts both as new Dimension objects so they are never null.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                myProject = value;
            }
        }

        public Dimension Department
        {
            get
            {
                return myDepartment;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                myDepartment = value;
            }
        }

        public string Account
        {
            get
            {
                return myAccount;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                myAccount = value;
            }
        }

        /// <summary>
        /// Fills every field the setters guard against null, so a new detail already meets those
        /// rules; the flags stay false and the dates stay at their default.
        /// </summary>
        public AccountDetail()
        {
            myProject = new Dimension();
            myDepartment = new Dimension();
            Account = "";
        }
    }

    /// <summary>
    /// One table cell. Text is what is printed, and a '\0' inside it splits the cell into a left
    /// part in a slot sized from its leading whitespace and a right part. Amount and HasAmount are
    /// kept beside Text and are not used to produce it here. Detail, when set on an unsplit cell,
    /// turns the label into a drill-down link unless the detail is a budget or cash transaction.
    /// </summary>
    public class ValueCell
    {
        int myAlignment = 0;
        TextStyle myTextStyle = null;
        UnderlineStyle myUnderline = UnderlineStyle.None;
        string myText = null;
        bool myHasAmount = false;
        decimal myAmount = 0m;
        AccountDetail myDetail = null;

        public int Alignment
        {
            get
            {
                return myAlignment;
            }
            set
            {
                if (value < -1 || value > 1)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                myAlignment = value;
            }
        }

        public TextStyle TextStyle
        {
            get
            {
                return myTextStyle;
            }
            set
            {
                myTextStyle = value;
            }
        }

        /// <summary>
        /// None draws nothing and Full draws one line across the whole column width. Double draws
        /// two lines and any other style draws one line; these non-Full styles start 10 units in
        /// from the left when the column is at least 10 wide.
        /// </summary>
        public UnderlineStyle Underline
        {
            get
            {
                return myUnderline;
            }
            set
            {
                myUnderline = value;
            }
        }

        public string Text
        {
            get
            {
                return myText;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                myText = value;
            }
        }

        public bool HasAmount
        {
            get
            {
                return myHasAmount;
            }
            set
            {
                myHasAmount = value;
            }
        }

        public decimal Amount
        {
            get
            {
                return myAmount;
            }
            set
            {
                myAmount = value;
            }
        }

        public AccountDetail Detail
        {
            get
            {
                return myDetail;
            }
            set
            {
                myDetail = value;
            }
        }

        /// <summary>
        /// Text starts empty to keep it non-null; Underline defaults to None through the field
        /// initialiser and Detail to null.
        /// </summary>
        public ValueCell()
        {
            Text = "";
        }

        /// <summary>
        /// Detail, HasAmount and Amount are not set here and must be assigned afterwards when
        /// needed.
        /// </summary>
        public ValueCell(string text, int alignment, TextStyle textStyle, UnderlineStyle underline)
        {
            Text = text;
            Alignment = alignment;
            TextStyle = textStyle;
            Underline = underline;
        }

        public override string ToString()
        {
            return myText;
        }
    }

    /// <summary>
    /// One table row whose cells are indexed like ColumnHeaderRow and must cover every column. Its
    /// labels sit TopOffset below the running position, which then advances by Height + TopOffset +
    /// 10. Example: TopOffset 20 and Height 50 move the next row 80 lower.
    /// </summary>
    public class ValueRow
    {
        int myTopOffset = 0;
        int myHeight = 0;
        bool myPageBreak = false;
        ArrayList myItems = null;

        public ValueCell this[int index]
        {
            get
            {
                return (ValueCell)(Items[index]);
            }
        }

        public int TopOffset
        {
            get
            {
                return myTopOffset;
            }
            set
            {
                myTopOffset = value;
            }
        }

        public int Height
        {
            get
            {
                return myHeight;
            }
            set
            {
                myHeight = value;
            }
        }

        /// <summary>
        /// When true, a page break is placed one unit below the running position, ahead of this
        /// row's labels, so the row starts a new page.
        /// </summary>
        public bool PageBreak
        {
            get
            {
                return myPageBreak;
            }
            set
            {
                myPageBreak = value;
            }
        }

        public ArrayList Items
        {
            get
            {
                return myItems;
            }
        }

        public ValueRow(int topOffset, int height, bool pageBreak)
        {
            myItems = new ArrayList();
            TopOffset = topOffset;
            Height = height;
            PageBreak = pageBreak;
        }
    }

    /// <summary>
    /// Columns holds ColumnInfo, ColumnHeaderRows holds ColumnHeaderRow and ValueRows holds
    /// ValueRow. The column count decides how many cells are read from every row, so each row must
    /// be at least that long. The lists are created empty and exposed without setters, so callers
    /// fill them in place.
    /// </summary>
    public class ReportTable
    {
        ArrayList myColumns = null;
        ArrayList myColumnHeaderRows = null;
        ArrayList myValueRows = null;

        public ArrayList Columns
        {
            get
            {
                return myColumns;
            }
        }

        public ArrayList ColumnHeaderRows
        {
            get
            {
                return myColumnHeaderRows;
            }
        }

        public ArrayList ValueRows
        {
            get
            {
                return myValueRows;
            }
        }

        public ReportTable()
        {
            myColumns = new ArrayList();
            myColumnHeaderRows = new ArrayList();
            myValueRows = new ArrayList();
        }
    }
}
