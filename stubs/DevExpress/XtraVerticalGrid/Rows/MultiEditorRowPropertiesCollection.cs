// Stand-in for DevExpress MultiEditorRowPropertiesCollection: the cells of a MultiEditorRow.
using System.Collections;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class MultiEditorRowPropertiesCollection : CollectionBase
    {
        public MultiEditorRowProperties this[int index]
        {
            get { return (MultiEditorRowProperties)List[index]; }
        }

        public int Add(MultiEditorRowProperties properties)
        {
            return List.Add(properties);
        }

        public void AddRange(MultiEditorRowProperties[] properties)
        {
            foreach (MultiEditorRowProperties p in properties) Add(p);
        }

        public void Remove(MultiEditorRowProperties properties)
        {
            List.Remove(properties);
        }
    }
}
