// Stand-in for DevExpress CustomSummaryEventHandler: handler of a CustomSummaryCalculate event.
namespace DevExpress.Data
{
    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}
