// Stand-in for DevExpress TreeListOptionsPrint: what a printed tree list includes (held, the stand-in prints plainly).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsPrint
    {
        public bool PrintRowFooterSummary { get; set; }
    }
}
