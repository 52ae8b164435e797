// Stand-in for DevExpress XlsExportOptions: options of an Excel (.xls) export.
namespace DevExpress.XtraPrinting
{
    public class XlsExportOptions
    {
        public XlsExportOptions()
        {
            TextExportMode = TextExportMode.Value;
            ExportHyperlinks = true;
            SheetName = "Sheet1";
        }

        public TextExportMode TextExportMode { get; set; }
        public bool ExportHyperlinks { get; set; }
        public bool ShowGridLines { get; set; }
        public string SheetName { get; set; }
    }
}
