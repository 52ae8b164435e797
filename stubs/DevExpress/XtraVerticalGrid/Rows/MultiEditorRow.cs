// Stand-in for DevExpress MultiEditorRow: a vertical grid row with several cells, each bound to a field.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class MultiEditorRow : BaseRow
    {
        private readonly MultiEditorRowPropertiesCollection myPropertiesCollection = new MultiEditorRowPropertiesCollection();

        public MultiEditorRowPropertiesCollection PropertiesCollection { get { return myPropertiesCollection; } }

        public override RowProperties Properties
        {
            get { return myPropertiesCollection.Count == 0 ? null : myPropertiesCollection[0]; }
        }
    }
}
