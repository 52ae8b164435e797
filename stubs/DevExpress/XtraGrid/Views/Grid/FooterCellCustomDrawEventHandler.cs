// Stand-in for DevExpress FooterCellCustomDrawEventHandler: handler of CustomDrawFooterCell and CustomDrawRowFooterCell.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);
}
