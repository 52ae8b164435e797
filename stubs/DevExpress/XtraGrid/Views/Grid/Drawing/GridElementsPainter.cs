// Stand-in for DevExpress GridElementsPainter: the painters of a grid's individual elements.
namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    /// <summary>
    /// All four are plain back-colour fills here, unlike DevExpress's element-specific painters.
    /// </summary>
    public class GridElementsPainter
    {
        private readonly GridElementPainter myGroupPanel = new GridElementPainter();
        private readonly GridElementPainter myColumn = new GridElementPainter();
        private readonly GridElementPainter myFooterPanel = new GridElementPainter();
        private readonly GridElementPainter myIndicator = new GridElementPainter();

        public GridElementPainter GroupPanel { get { return myGroupPanel; } }
        public GridElementPainter Column { get { return myColumn; } }
        public GridElementPainter FooterPanel { get { return myFooterPanel; } }
        public GridElementPainter Indicator { get { return myIndicator; } }
    }
}
