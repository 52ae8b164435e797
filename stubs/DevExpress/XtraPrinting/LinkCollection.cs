// Stand-in for DevExpress LinkCollection: the links (printable sources) of a PrintingSystem.
using System.Collections;

namespace DevExpress.XtraPrinting
{
    public class LinkCollection : CollectionBase
    {
        private readonly PrintingSystem myPrintingSystem;

        public LinkCollection(PrintingSystem printingSystem)
        {
            myPrintingSystem = printingSystem;
        }

        public LinkBase this[int index]
        {
            get { return (LinkBase)List[index]; }
        }

        public int Add(LinkBase link)
        {
            return List.Add(link);
        }

        public void AddRange(object[] links)
        {
            foreach (object o in links) Add((LinkBase)o);
        }

        public void Remove(LinkBase link)
        {
            List.Remove(link);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((LinkBase)value).PrintingSystem = myPrintingSystem;
        }
    }
}
