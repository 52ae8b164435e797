// Stand-in for DevExpress BrickEnumerator: walks the bricks of one page in the order they were placed.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraPrinting
{
    public class BrickEnumerator : IEnumerator
    {
        private readonly IList<Brick> myBricks;
        private int myIndex = -1;

        public BrickEnumerator(IList<Brick> bricks)
        {
            myBricks = bricks;
        }

        public Brick Current
        {
            get { return myIndex >= 0 && myIndex < myBricks.Count ? myBricks[myIndex] : null; }
        }

        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext()
        {
            if (myIndex < myBricks.Count) myIndex++;
            return myIndex < myBricks.Count;
        }

        public void Reset()
        {
            myIndex = -1;
        }
    }
}
