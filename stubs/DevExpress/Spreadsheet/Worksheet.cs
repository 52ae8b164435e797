// Stand-in for DevExpress Spreadsheet Worksheet: a sheet's cells, merged ranges, column widths
// and row heights.
using System;
using System.Collections.Generic;

namespace DevExpress.Spreadsheet
{
    public class Worksheet
    {
        internal readonly SortedDictionary<long, CellData> CellsData = new SortedDictionary<long, CellData>();
        internal readonly List<Range> Merged = new List<Range>();
        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        internal readonly Dictionary<int, double> RowHeights = new Dictionary<int, double>();
        private readonly WorksheetView myView = new WorksheetView();

        internal Worksheet(string name)
        {
            Name = name;
            Cells = new CellCollection(this);
            Range = new RangeProvider(this);
            Rows = new RowCollection(this);
        }

        public string Name { get; set; }
        public CellCollection Cells { get; private set; }
        public RangeProvider Range { get; private set; }
        public RowCollection Rows { get; private set; }
        public WorksheetView ActiveView { get { return myView; } }

        public void MergeCells(Range range)
        {
            if (range.Worksheet != this)
                throw new ArgumentException("The range belongs to another worksheet.");
            Merged.Add(range);
        }

        internal static long Key(int rowIndex, int columnIndex)
        {
            return ((long)rowIndex << 20) | (uint)columnIndex;
        }

        internal CellData Data(int rowIndex, int columnIndex)
        {
            long key = Key(rowIndex, columnIndex);
            CellData data;
            if (!CellsData.TryGetValue(key, out data))
            {
                data = new CellData();
                CellsData[key] = data;
            }
            return data;
        }
    }
}
