// Stand-in for DevExpress OptionsColumnFilter: whether a column offers filtering.
namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumnFilter
    {
        public OptionsColumnFilter()
        {
            AllowFilter = true;
            AllowAutoFilter = true;
        }

        public bool AllowFilter { get; set; }
        public bool AllowAutoFilter { get; set; }
    }
}
