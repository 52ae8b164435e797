// Stand-in for DevExpress BandKind: the kind of a report band.
namespace DevExpress.XtraReports.UI
{
    public enum BandKind
    {
        TopMargin,
        ReportHeader,
        PageHeader,
        GroupHeader,
        Detail,
        DetailReport,
        GroupFooter,
        ReportFooter,
        PageFooter,
        BottomMargin
    }
}
