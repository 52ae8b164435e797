// Stand-in for DevExpress GridLevelTree: root of a grid's master-detail levels (its template is the main view).
namespace DevExpress.XtraGrid
{
    public class GridLevelTree : GridLevelNode
    {
    }
}
