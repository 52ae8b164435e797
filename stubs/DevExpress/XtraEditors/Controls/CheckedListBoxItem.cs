// Stand-in for DevExpress CheckedListBoxItem: an entry of a CheckedListBoxControl (value, description, check state).
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() : this(null) { }

        public CheckedListBoxItem(object value) : this(value, false) { }

        public CheckedListBoxItem(object value, bool isChecked) : this(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked) { }

        public CheckedListBoxItem(object value, string description) : this(value, description, CheckState.Unchecked) { }

        public CheckedListBoxItem(object value, CheckState checkState) : this(value, null, checkState) { }

        public CheckedListBoxItem(object value, string description, CheckState checkState)
        {
            Value = value;
            Description = description;
            CheckState = checkState;
            Enabled = true;
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Description)) return Description;
            return Value == null ? string.Empty : System.Convert.ToString(Value);
        }
    }
}
