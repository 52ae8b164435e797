// Stand-in for DevExpress XlsxExportOptions: options of an Excel (.xlsx) export.
namespace DevExpress.XtraPrinting
{
    public class XlsxExportOptions : XlsExportOptions
    {
        public XlsxExportOptions()
        {
            ExportMode = XlsxExportMode.SingleFile;
        }

        public XlsxExportMode ExportMode { get; set; }
    }
}
