// Stand-in for DevExpress RepositoryItemCheckEdit: a check-box cell editor; ValueChecked/ValueUnchecked are the cell values it stands for.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public StyleIndeterminate NullStyle { get; set; } = StyleIndeterminate.Grayed;

        /// <summary>True, false or null (indeterminate) for a cell value.</summary>
        public bool? IsChecked(object value)
        {
            if (object.Equals(value, ValueChecked)) return true;
            if (object.Equals(value, ValueUnchecked)) return false;
            if (NullStyle == StyleIndeterminate.Unchecked) return false;
            return null;
        }
    }
}
