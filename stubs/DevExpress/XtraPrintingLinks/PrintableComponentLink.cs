// Stand-in for DevExpress PrintableComponentLink: prints a component; a GridControl prints its main view's visible rows.
using DevExpress.XtraExport;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraPrintingLinks
{
    public class PrintableComponentLink : LinkBase
    {
        public PrintableComponentLink() { }

        public PrintableComponentLink(PrintingSystem printingSystem) : base(printingSystem) { }

        /// <summary>The component to print (a GridControl or a view).</summary>
        public object Component { get; set; }

        protected override ExportTable CreatePrintTable()
        {
            BaseView view = Component as BaseView;
            GridControl grid = Component as GridControl;
            if (view == null && grid != null) view = grid.MainView;
            return view == null ? new ExportTable() : view.CreateExportTable();
        }
    }
}
