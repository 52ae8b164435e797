// Stand-in for DevExpress BaseExportLink: sends a view's visible data to an export provider.
using DevExpress.XtraExport;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Export
{
    /// <summary>
    /// Hands the view's export table to the provider in a single call.
    /// </summary>
    public class BaseExportLink
    {
        private readonly BaseView myView;
        private readonly IExportProvider myProvider;

        public BaseExportLink(BaseView view, IExportProvider provider)
        {
            myView = view;
            myProvider = provider;
        }

        public BaseView View { get { return myView; } }
        public IExportProvider Provider { get { return myProvider; } }

        public void ExportTo(bool closeProvider)
        {
            myProvider.Export(myView.CreateExportTable());
        }
    }
}
