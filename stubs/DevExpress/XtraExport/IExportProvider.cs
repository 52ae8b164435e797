// Stand-in for DevExpress IExportProvider: a destination that writes exported grid data.
namespace DevExpress.XtraExport
{
    public interface IExportProvider
    {
        void Export(ExportTable table);
    }
}
