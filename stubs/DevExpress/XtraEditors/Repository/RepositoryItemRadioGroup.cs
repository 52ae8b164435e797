// Stand-in for DevExpress RepositoryItemRadioGroup: the options of a radio group and how many columns they are laid out in.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroupItemCollection myItems = new RadioGroupItemCollection();
        private int myColumns;

        public RepositoryItemRadioGroup()
        {
            myItems.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        public RadioGroupItemCollection Items
        {
            get { return myItems; }
        }

        /// <summary>Options per row; 0 puts them all in one row.</summary>
        public int Columns
        {
            get { return myColumns; }
            set { if (myColumns != value) { myColumns = value; OnPropertiesChanged(); } }
        }

        /// <summary>A value displays as the text of its option.</summary>
        protected override string GetDisplayTextCore(object value)
        {
            int i = myItems.GetItemIndexByValue(value);
            return i >= 0 ? myItems[i].Description : base.GetDisplayTextCore(value);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemRadioGroup source = item as RepositoryItemRadioGroup;
            if (source == null) return;
            myItems.Clear();
            foreach (RadioGroupItem i in source.myItems) myItems.Add(i);
            myColumns = source.myColumns;
        }

        public override BaseEdit CreateEditor()
        {
            RadioGroup edit = new RadioGroup();
            edit.Properties.Assign(this);
            return edit;
        }
    }
}
