// The purchase documents' transfer status window (opened from the purchase order, goods received
// note and purchase invoice entries with "PO", "GR", "PI"): the sales window of 019 shows any
// document type, with its default columns for types other than SO, QT and DO, so the purchase one
// is that window under the name the purchase entries use.
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    public class FormTransferStatus : CYDETOR.TelroNex.Invoicing.Sales.FormTransferStatus
    {
        public FormTransferStatus(string docType, DataSet ds, DBSetting dbSetting, string textToDisplay)
            : base(docType, ds, dbSetting, textToDisplay)
        {
        }
    }
}
