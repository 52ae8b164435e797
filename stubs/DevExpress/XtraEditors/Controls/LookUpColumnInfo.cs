// Stand-in for DevExpress LookUpColumnInfo: a column of a lookup editor's drop-down (field, caption, width).
namespace DevExpress.XtraEditors.Controls
{
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }

        public LookUpColumnInfo(string fieldName, string caption, int width)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
        }

        public LookUpColumnInfo(string fieldName, int width, string caption)
            : this(fieldName, caption, width)
        {
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
    }
}
