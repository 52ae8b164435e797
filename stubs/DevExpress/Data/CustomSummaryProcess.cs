// Stand-in for DevExpress CustomSummaryProcess: the stage of a custom summary calculation.
namespace DevExpress.Data
{
    public enum CustomSummaryProcess
    {
        Start,
        Calculate,
        Finalize
    }
}
