// Stand-in for DevExpress XRDesignBarManager: the bar manager of the report designer's menus and toolbars.
using System.ComponentModel;
using DevExpress.XtraBars;

namespace DevExpress.XtraReports.UserDesigner
{
    public class XRDesignBarManager : BarManager
    {
        public XRDesignBarManager() { }

        public XRDesignBarManager(IContainer container) : base(container) { }

        public XRDesignPanel XRDesignPanel { get; set; }
    }
}
