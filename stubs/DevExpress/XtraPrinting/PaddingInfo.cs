// Stand-in for DevExpress PaddingInfo: inner spacing of a report control, in units of the given dpi.
namespace DevExpress.XtraPrinting
{
    public struct PaddingInfo
    {
        private int myLeft, myRight, myTop, myBottom;
        private float myDpi;

        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            myLeft = left;
            myRight = right;
            myTop = top;
            myBottom = bottom;
            myDpi = dpi;
        }

        public PaddingInfo(int left, int right, int top, int bottom) : this(left, right, top, bottom, 100f) { }

        public int Left { get { return myLeft; } set { myLeft = value; } }
        public int Right { get { return myRight; } set { myRight = value; } }
        public int Top { get { return myTop; } set { myTop = value; } }
        public int Bottom { get { return myBottom; } set { myBottom = value; } }
        /// <summary>Units per inch of the four values (100 = hundredths of an inch); 0 means 100.</summary>
        public float Dpi { get { return myDpi == 0 ? 100f : myDpi; } set { myDpi = value; } }
    }
}
