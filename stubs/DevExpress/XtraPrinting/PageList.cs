// Stand-in for DevExpress PageList: the pages of a document.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraPrinting
{
    public class PageList : IEnumerable<Page>
    {
        private readonly List<Page> myPages = new List<Page>();

        public int Count { get { return myPages.Count; } }

        public Page this[int index] { get { return myPages[index]; } }

        public void Add(Page page)
        {
            page.Index = myPages.Count;
            myPages.Add(page);
        }

        public void Clear()
        {
            myPages.Clear();
        }

        public IEnumerator<Page> GetEnumerator() { return myPages.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return myPages.GetEnumerator(); }
    }
}
