// Stand-in for DevExpress XlsxExportMode: one workbook for the whole document, or one per page.
namespace DevExpress.XtraPrinting
{
    public enum XlsxExportMode
    {
        SingleFile,
        SingleFilePageByPage,
        DifferentFiles
    }
}
