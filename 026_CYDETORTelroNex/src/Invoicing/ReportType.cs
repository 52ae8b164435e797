/*
 * Six report kinds plus None, implicitly numbered zero to six.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public enum ReportType
    {
        Batch, DocumentListing, DetailListing, OutstandingByDocument, OutstandingByDetailListing, AllInOneOutstanding, None
    }
}
