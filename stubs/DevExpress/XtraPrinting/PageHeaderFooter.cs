// Stand-in for DevExpress PageHeaderFooter: a link's page header and footer.
namespace DevExpress.XtraPrinting
{
    public class PageHeaderFooter
    {
        public PageHeaderFooter() : this(new PageHeaderArea(), new PageFooterArea()) { }

        public PageHeaderFooter(PageHeaderArea header, PageFooterArea footer)
        {
            Header = header ?? new PageHeaderArea();
            Footer = footer ?? new PageFooterArea();
        }

        public PageHeaderArea Header { get; private set; }
        public PageFooterArea Footer { get; private set; }
    }
}
