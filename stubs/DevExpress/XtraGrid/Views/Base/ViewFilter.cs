// Stand-in for DevExpress ViewFilter: the column filters a view has in force (the stand-in's views filter no column, so it is empty).
namespace DevExpress.XtraGrid.Views.Base
{
    public class ViewFilter
    {
        /// <summary>How many column filters are in force.</summary>
        public int Count
        {
            get { return 0; }
        }
    }
}
