// Stand-in for DevExpress PrintableComponentLinkBase (the printing of XtraPrinting.PrintableComponentLink): prints a component; a GridControl prints its main view's visible rows, any other
// component that offers CreateExportTable() (tree list, ...) prints the table it returns.
using System;
using System.Reflection;
using DevExpress.XtraExport;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraPrintingLinks
{
    public class PrintableComponentLinkBase : LinkBase
    {
        public PrintableComponentLinkBase() { }

        public PrintableComponentLinkBase(PrintingSystem printingSystem) : base(printingSystem) { }

        /// <summary>The component to print (a GridControl, a view, a tree list, ...).</summary>
        public object Component { get; set; }

        protected override ExportTable CreatePrintTable()
        {
            BaseView view = Component as BaseView;
            GridControl grid = Component as GridControl;
            if (view == null && grid != null) view = grid.MainView;
            if (view != null) return view.CreateExportTable();
            MethodInfo create = Component == null ? null : Component.GetType().GetMethod("CreateExportTable", Type.EmptyTypes);
            if (create != null && typeof(ExportTable).IsAssignableFrom(create.ReturnType))
                return (ExportTable)create.Invoke(Component, null) ?? new ExportTable();
            return new ExportTable();
        }
    }
}
