// Stand-in for DevExpress RepositoryItemGridLookUpEdit: lookup settings whose drop-down is a grid view (View) over DataSource.
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        private GridView myView;

        /// <summary>The grid view shown in the drop-down.</summary>
        public GridView View
        {
            get
            {
                if (myView == null) myView = new GridView();
                return myView;
            }
            set { myView = value; }
        }

        public override BaseEdit CreateEditor()
        {
            GridLookUpEdit edit = new GridLookUpEdit();
            edit.Properties.Assign(this);
            return edit;
        }

        private readonly RepositoryItemCollection myRepositoryItems = new RepositoryItemCollection();

        /// <summary>In-place editors used by the drop-down grid view's columns.</summary>
        public RepositoryItemCollection RepositoryItems { get { return myRepositoryItems; } }
    }
}
