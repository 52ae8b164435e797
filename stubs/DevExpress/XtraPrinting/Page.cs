// Stand-in for DevExpress Page: one page of a created document and the bricks on it.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace DevExpress.XtraPrinting
{
    public class Page
    {
        private readonly List<Brick> myBricks = new List<Brick>();

        public Page(SizeF pageSize, Margins margins)
        {
            PageSize = pageSize;
            Margins = margins ?? new Margins(100, 100, 100, 100);
        }

        /// <summary>Page size in hundredths of an inch (already turned for landscape).</summary>
        public SizeF PageSize { get; private set; }
        public Margins Margins { get; private set; }
        /// <summary>Zero-based position of the page in its document.</summary>
        public int Index { get; internal set; }
        public IList<Brick> Bricks { get { return myBricks; } }

        public void AddBrick(Brick brick)
        {
            myBricks.Add(brick);
        }

        public BrickEnumerator GetEnumerator()
        {
            return new BrickEnumerator(myBricks);
        }
    }
}
