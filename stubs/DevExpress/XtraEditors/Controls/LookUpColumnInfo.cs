// Stand-in for DevExpress LookUpColumnInfo: a column shown in a LookUpEdit's drop-down (field, caption, width, format).
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public class LookUpColumnInfo
    {
        private readonly FormatInfo myFormat = new FormatInfo();

        public LookUpColumnInfo() : this(string.Empty) { }

        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName) { }

        public LookUpColumnInfo(string fieldName, int width) : this(fieldName, fieldName, width) { }

        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName, caption, 20) { }

        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption, width) { }

        public LookUpColumnInfo(string fieldName, string caption, int width)
            : this(fieldName, caption, width, FormatType.None, string.Empty, true, HorzAlignment.Default) { }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment, ColumnSortOrder.None) { }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder)
        {
            FieldName = fieldName ?? string.Empty;
            Caption = caption ?? string.Empty;
            Width = width;
            myFormat.FormatType = formatType;
            myFormat.FormatString = formatString ?? string.Empty;
            Visible = visible;
            Alignment = alignment;
            SortOrder = sortOrder;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public HorzAlignment Alignment { get; set; }
        public ColumnSortOrder SortOrder { get; set; }

        public FormatType FormatType
        {
            get { return myFormat.FormatType; }
            set { myFormat.FormatType = value; }
        }

        public string FormatString
        {
            get { return myFormat.FormatString; }
            set { myFormat.FormatString = value; }
        }

        public FormatInfo FormatInfo
        {
            get { return myFormat; }
        }

        /// <summary>Position in the owning collection, or -1.</summary>
        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        internal LookUpColumnInfoCollection Collection { get; set; }

        /// <summary>A value of this column as it is shown in the drop-down.</summary>
        public string GetDisplayText(object value)
        {
            return myFormat.GetDisplayText(value);
        }
    }
}
