using System.Data;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Opens the payment window for an invoice.
    /// </summary>
    public delegate bool OpenInvoicePaymentWindowEventHandler(ARPaymentEntity arpayment);

    /// <summary>
    /// Opens the payment window for a sales payment.
    /// </summary>
    public delegate bool OpenPaymentWindowEventHandler(SalesPayment salesPayment, int mode, out bool printReceipt, out decimal changes);

    /// <summary>
    /// Resolves a conflict by choosing a row from the table.
    /// </summary>
    public delegate DataRow ResolveConflictEventHandler(DBSetting dbSetting, DataTable table);

    /// <summary>
    /// Sales credit control event handler.
    /// </summary>
    public delegate void SalesCreditControlEventHandler(CreditControl creditcontrol);

    /// <summary>
    /// Raised when a document violates the credit limit.
    /// </summary>
    public delegate bool ViolateCreditLimitEventHandler(CreditControl creditcontrol, InvoicingDocument doc);

    /// <summary>
    /// Raised when a document violates the overdue limit.
    /// </summary>
    public delegate bool ViolateOverdueLimitEventHandler(CreditControl creditcontrol, InvoicingDocument doc);
}
