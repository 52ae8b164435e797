// Stand-in for DevExpress ReportStorageExtension: where designed report layouts are kept; the stand-in keeps none (layout persistence is plain).
namespace DevExpress.XtraReports.Extensions
{
    public class ReportStorageExtension
    {
    }
}
