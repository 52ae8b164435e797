// Stand-in for DevExpress Spreadsheet Font: name, size and weight of a style's or a range's text;
// a range's font writes each change to every cell of the range.
using System;

namespace DevExpress.Spreadsheet
{
    public class Font
    {
        private readonly Action<Font> myChanged;
        private string myName = "Calibri";
        private double mySize = 11;
        private bool myBold;

        public Font() { }

        internal Font(Action<Font> changed) { myChanged = changed; }

        public string Name { get { return myName; } set { myName = value; Changed(); } }
        public double Size { get { return mySize; } set { mySize = value; Changed(); } }
        public bool Bold { get { return myBold; } set { myBold = value; Changed(); } }

        private void Changed()
        {
            if (myChanged != null)
                myChanged(this);
        }
    }
}
