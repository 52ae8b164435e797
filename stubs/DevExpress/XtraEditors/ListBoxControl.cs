// Stand-in for DevExpress ListBoxControl: a list box (System.Windows.Forms.ListBox), bindable through DataSource/DisplayMember/ValueMember.
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class ListBoxControl : System.Windows.Forms.ListBox, ISupportInitialize
    {
        private readonly AppearanceObject myAppearance = new AppearanceObject();
        private readonly UserLookAndFeel myLookAndFeel = new UserLookAndFeel();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get { return myAppearance; } }

        public void BeginInit() { }
        public void EndInit() { }

        public UserLookAndFeel LookAndFeel { get { return myLookAndFeel; } }

        /// <summary>Value of a field of the item at an index (its ValueMember when fieldName is null), or null.</summary>
        public object GetItemValue(int index)
        {
            if (index < 0 || index >= Items.Count) return null;
            return FilterItemOnProperty(Items[index], ValueMember);
        }

        public string GetItemText(int index)
        {
            if (index < 0 || index >= Items.Count) return string.Empty;
            return GetItemText(Items[index]);
        }
    }
}
