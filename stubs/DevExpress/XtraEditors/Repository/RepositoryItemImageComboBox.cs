// Stand-in for DevExpress RepositoryItemImageComboBox: settings of a combo box whose items pair a value with a text and an image; a value displays as its item's text.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemImageComboBox : RepositoryItemPopupBase
    {
        private readonly ImageComboBoxItemCollection myItems = new ImageComboBoxItemCollection();

        public RepositoryItemImageComboBox()
        {
            myItems.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        public ImageComboBoxItemCollection Items
        {
            get { return myItems; }
        }

        /// <summary>Image list (or collection) of the items' small images.</summary>
        public object SmallImages { get; set; }

        /// <summary>Image list (or collection) of the items' large images.</summary>
        public object LargeImages { get; set; }

        /// <summary>Whether a grid cell with this editor can take the focus.</summary>
        public bool AllowFocused { get; set; } = true;

        protected override string GetDisplayTextCore(object value)
        {
            ImageComboBoxItem item = myItems.GetItem(value);
            return item != null ? item.Description : base.GetDisplayTextCore(value);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemImageComboBox source = item as RepositoryItemImageComboBox;
            if (source == null) return;
            myItems.Clear();
            foreach (ImageComboBoxItem i in source.myItems) myItems.Add(i);
            SmallImages = source.SmallImages;
            LargeImages = source.LargeImages;
            AllowFocused = source.AllowFocused;
        }
    }
}
