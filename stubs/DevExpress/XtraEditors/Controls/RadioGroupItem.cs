// Stand-in for DevExpress RadioGroupItem: one option of a radio group: the value it stands for and the text shown.
namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItem
    {
        public RadioGroupItem() : this(null, "") { }

        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
            Enabled = true;
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }

        public override string ToString()
        {
            return Description ?? "";
        }
    }
}
