// Stand-in for DevExpress Spreadsheet Alignment: wrapping and horizontal alignment, written to
// every cell of the range it belongs to.
namespace DevExpress.Spreadsheet
{
    public class Alignment
    {
        private readonly Range myRange;

        internal Alignment(Range range) { myRange = range; }

        public bool WrapText
        {
            get { return myRange.First.WrapText; }
            set { myRange.ForEach(c => c.WrapText = value); }
        }

        public HorizontalAlignment Horizontal
        {
            get { return myRange.First.Horizontal; }
            set { myRange.ForEach(c => c.Horizontal = value); }
        }
    }
}
