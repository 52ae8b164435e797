// Stand-in for DevExpress Document: the pages a PrintingSystem has created (from a report or a link).
namespace DevExpress.XtraPrinting
{
    public class Document
    {
        private readonly PageList myPages = new PageList();

        public Document()
        {
            Name = "Document";
        }

        public PageList Pages { get { return myPages; } }
        public int PageCount { get { return myPages.Count; } }
        public bool IsEmpty { get { return myPages.Count == 0; } }
        /// <summary>Default file name for exports.</summary>
        public string Name { get; set; }
    }
}
