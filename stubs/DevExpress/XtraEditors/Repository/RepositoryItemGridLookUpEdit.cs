// Stand-in for DevExpress RepositoryItemGridLookUpEdit (shipped with the grid): lookup settings whose drop-down is a GridView over the lookup data source.
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        private GridView myView;
        private readonly RepositoryItemCollection myRepositoryItems = new RepositoryItemCollection();

        public RepositoryItemGridLookUpEdit()
        {
            View = new GridView();
        }

        /// <summary>The view listing the lookup rows in the drop-down; bound to DataSource.</summary>
        public GridView View
        {
            get { return myView; }
            set
            {
                myView = value;
                if (myView != null) myView.SetDataSource(DataSource, string.Empty);
            }
        }

        /// <summary>In-place editors used by the drop-down view's columns.</summary>
        public RepositoryItemCollection RepositoryItems
        {
            get { return myRepositoryItems; }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (myView != null && !object.ReferenceEquals(myView.DataSource, DataSource)) myView.SetDataSource(DataSource, string.Empty);
        }
    }
}
