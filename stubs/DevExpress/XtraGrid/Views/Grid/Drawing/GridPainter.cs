// Stand-in for DevExpress GridPainter: paints a GridView's elements; callers reach the element painters (e.g. the group panel) through it.
namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class GridPainter
    {
        private readonly GridView myView;
        private readonly GridElementsPainter myElementsPainter = new GridElementsPainter();

        public GridPainter(GridView view)
        {
            myView = view;
        }

        public GridView View { get { return myView; } }

        public GridElementsPainter ElementsPainter { get { return myElementsPainter; } }
    }
}
