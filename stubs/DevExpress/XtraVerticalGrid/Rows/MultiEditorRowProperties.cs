// Stand-in for DevExpress MultiEditorRowProperties: one of the cells of a MultiEditorRow.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class MultiEditorRowProperties : RowProperties
    {
        public MultiEditorRowProperties() { }
        public MultiEditorRowProperties(string fieldName) : base(fieldName) { }

        public int Width { get; set; } = 100;
    }
}
