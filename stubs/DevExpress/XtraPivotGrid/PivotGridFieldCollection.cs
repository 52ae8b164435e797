// Stand-in for DevExpress PivotGridFieldCollection: the fields of a pivot grid.
using System.Collections;

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridFieldCollection : CollectionBase
    {
        public PivotGridField this[int index]
        {
            get { return (PivotGridField)List[index]; }
        }

        /// <summary>The field bound to a data field (or with that name), or null.</summary>
        public PivotGridField this[string fieldName]
        {
            get
            {
                foreach (PivotGridField f in List) if (f.FieldName == fieldName) return f;
                foreach (PivotGridField f in List) if (f.Name == fieldName) return f;
                return null;
            }
        }

        public int Add(PivotGridField field)
        {
            return List.Add(field);
        }

        public PivotGridField Add(string fieldName, PivotArea area)
        {
            PivotGridField f = new PivotGridField(fieldName, area);
            Add(f);
            return f;
        }

        public void AddRange(PivotGridField[] fields)
        {
            foreach (PivotGridField f in fields) Add(f);
        }

        public void Remove(PivotGridField field)
        {
            List.Remove(field);
        }
    }
}
