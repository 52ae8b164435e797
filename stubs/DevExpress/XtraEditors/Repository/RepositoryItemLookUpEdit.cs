// Stand-in for DevExpress RepositoryItemLookUpEdit: settings of a LookUpEdit (lookup data source, value and display members).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        /// <summary>Rows shown at once in the drop-down.</summary>
        public int DropDownRows { get; set; } = 7;

        private readonly DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection myColumns = new DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection();

        public DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection Columns { get { return myColumns; } }
        public int PopupWidth { get; set; }
        public bool UseCtrlScroll { get; set; }
        public bool HotTrackItems { get; set; } = true;
        public DevExpress.XtraEditors.Controls.SearchMode SearchMode { get; set; }

        public new LookUpEdit OwnerEdit { get { return base.OwnerEdit as LookUpEdit; } }
    }
}
