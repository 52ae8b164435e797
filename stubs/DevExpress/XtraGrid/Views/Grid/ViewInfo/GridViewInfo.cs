// Stand-in for DevExpress GridViewInfo: the last painted layout of a GridView (column positions, row height, first row) to find cells on screen.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewInfo
    {
        private readonly GridView myView;
        private Rectangle myBounds;
        private int myLeft;
        private int myHeaderHeight;
        private int myRowHeight = 18;
        private int myTopRowIndex;
        private readonly List<GridColumn> myColumns = new List<GridColumn>();
        private readonly List<int> myWidths = new List<int>();

        public GridViewInfo(GridView view)
        {
            myView = view;
        }

        public GridView View { get { return myView; } }
        public Rectangle Bounds { get { return myBounds; } }

        internal void Update(Rectangle bounds, int left, int headerHeight, int rowHeight, ReadOnlyCollection<GridColumn> columns, int[] widths, int topRowIndex)
        {
            myBounds = bounds;
            myLeft = left;
            myHeaderHeight = headerHeight;
            myRowHeight = rowHeight;
            myTopRowIndex = topRowIndex;
            myColumns.Clear();
            myColumns.AddRange(columns);
            myWidths.Clear();
            myWidths.AddRange(widths);
        }

        /// <summary>The cell of a row and column as last painted, or null when it is not on screen.</summary>
        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            int index = myColumns.IndexOf(column);
            if (index < 0 || rowHandle < myTopRowIndex) return null;
            int x = myLeft;
            for (int i = 0; i < index; i++) x += myWidths[i];
            int y = myBounds.Top + myHeaderHeight + (rowHandle - myTopRowIndex) * myRowHeight;
            if (y >= myBounds.Bottom) return null;
            return new GridCellInfo(rowHandle, column, new Rectangle(x, y, myWidths[index], myRowHeight));
        }
    }
}
