// Stand-in for DevExpress PivotGridField: a field of a pivot grid's data source placed in an area, with its cell and value formats.
using DevExpress.Utils;

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridField
    {
        private readonly FormatInfo myCellFormat = new FormatInfo();
        private readonly FormatInfo myValueFormat = new FormatInfo();
        private string myFieldName = string.Empty;

        public PivotGridField()
        {
            Visible = true;
            Name = string.Empty;
        }

        public PivotGridField(string fieldName, PivotArea area) : this()
        {
            FieldName = fieldName;
            Area = area;
        }

        public string Name { get; set; }

        public string FieldName
        {
            get { return myFieldName; }
            set { myFieldName = value ?? string.Empty; }
        }

        public string Caption { get; set; }
        public PivotArea Area { get; set; }
        public int AreaIndex { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }

        /// <summary>Format of the data cells of a data-area field.</summary>
        public FormatInfo CellFormat { get { return myCellFormat; } }

        /// <summary>Format of the row/column values of the field.</summary>
        public FormatInfo ValueFormat { get { return myValueFormat; } }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Caption) ? myFieldName : Caption;
        }
    }
}
