// Stand-in for DevExpress BandedGridColumnCollection: the columns of a banded view (BandedGridColumn items).
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(ColumnView view) : base(view) { }

        public new BandedGridColumn this[int index]
        {
            get { return (BandedGridColumn)base[index]; }
        }

        public new BandedGridColumn this[string fieldName]
        {
            get { return (BandedGridColumn)base[fieldName]; }
        }

        protected override GridColumn CreateColumn()
        {
            return new BandedGridColumn();
        }

        public new BandedGridColumn AddField(string fieldName)
        {
            return (BandedGridColumn)base.AddField(fieldName);
        }

        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            if (!(value is BandedGridColumn)) throw new System.ArgumentException("A banded view holds only BandedGridColumn columns.");
        }
    }
}
