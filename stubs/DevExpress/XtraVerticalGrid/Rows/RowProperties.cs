// Stand-in for DevExpress RowProperties: the field, caption and editor of one cell kind in a vertical grid row.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public RowProperties()
        {
            FieldName = string.Empty;
            Caption = string.Empty;
        }

        public RowProperties(string fieldName) : this()
        {
            FieldName = fieldName ?? string.Empty;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public RepositoryItem RowEdit { get; set; }
        public bool ReadOnly { get; set; }

        private readonly DevExpress.Utils.FormatInfo myFormat = new DevExpress.Utils.FormatInfo();

        /// <summary>Display format of the row's cells.</summary>
        public DevExpress.Utils.FormatInfo Format { get { return myFormat; } }
    }
}
