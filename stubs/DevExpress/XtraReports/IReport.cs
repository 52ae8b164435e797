// Stand-in for DevExpress IReport: a report that creates its document in a PrintingSystem.
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports
{
    public interface IReport
    {
        PrintingSystem PrintingSystem { get; }
        void CreateDocument();
    }
}
