// Stand-in for DevExpress EditorRow: a vertical grid row with one cell bound to a field.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class EditorRow : BaseRow
    {
        private readonly RowProperties myProperties;

        public EditorRow()
        {
            myProperties = new RowProperties();
        }

        public EditorRow(string fieldName) : this()
        {
            myProperties.FieldName = fieldName ?? string.Empty;
        }

        public override RowProperties Properties { get { return myProperties; } }
    }
}
