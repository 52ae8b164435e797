using System.Windows.Forms;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter
{
    /// <summary>
    /// XmlDocConverterHelper's questions when an imported sales or purchase document breaks the
    /// debtor's or creditor's credit or overdue limit (the flags they keep are in
    /// XmlDocConverterHelper.cs). Apart from the rest of the class because they use the sales and
    /// purchase credit control (parts 019 and 028) and their limit windows.
    /// </summary>
    public static partial class XmlDocConverterHelper
    {
        /// <summary>
        /// Ask Whether to proceed credit limit control event; Defaults to true
        /// </summary>
        /// <param name="creditControl">Credit control object</param>
        /// <param name="doc">Document to import - InvoicingDocument</param>
        /// <returns>True if to proceed; else false</returns>
        public static bool AskSalesCreditLimitControlEvent(CYDETOR.TelroNex.Invoicing.Sales.CreditControl creditControl, CYDETOR.TelroNex.Invoicing.InvoicingDocument doc)
        {
            if (creditControl.CreditLimitExceed <= 0)
                return true;

            if (IsKeepSalesCreditLimitControlActionForSub) return IsApprovedSalesCreditLimit;

            using (CYDETOR.TelroNex.Invoicing.Sales.FormViolateCreditLimit frmCreditLimit = new CYDETOR.TelroNex.Invoicing.Sales.FormViolateCreditLimit(creditControl, doc, false, true))
            {
                DialogResult dlg = frmCreditLimit.ShowDialog();
                IsKeepSalesCreditLimitControlActionForSub = frmCreditLimit.IsKeepActionForSub;
                if (dlg == DialogResult.OK)
                {
                    IsApprovedSalesCreditLimit = frmCreditLimit.Approve;
                }
                else
                {
                    IsApprovedSalesCreditLimit = false;
                }
                return IsApprovedSalesCreditLimit;
            }
        }

        /// <summary>
        /// Ask Whether to proceed overdue limit control event; Defaults to true
        /// </summary>
        /// <param name="creditControl">Credit control object</param>
        /// <param name="doc">Document to import - InvoicingDocument</param>
        /// <returns>True if to proceed; else false</returns>
        public static bool AskSalesOverdueLimitControlEvent(CYDETOR.TelroNex.Invoicing.Sales.CreditControl creditControl, CYDETOR.TelroNex.Invoicing.InvoicingDocument doc)
        {
            if (creditControl.OverdueLimitExceed <= 0)
                return true;

            if (IsKeepSalesOverdueLimitControlActionForSub) return IsApprovedSalesOverdueLimit;

            using (CYDETOR.TelroNex.Invoicing.Sales.FormViolateOverdueLimit frmOverdueLimit = new CYDETOR.TelroNex.Invoicing.Sales.FormViolateOverdueLimit(creditControl, doc, false, true))
            {
                DialogResult dlg = frmOverdueLimit.ShowDialog();

                IsKeepSalesOverdueLimitControlActionForSub = frmOverdueLimit.IsKeepActionForSub;
                if (dlg == DialogResult.OK)
                {
                    IsApprovedSalesOverdueLimit = frmOverdueLimit.Approve;
                }
                else
                {
                    IsApprovedSalesOverdueLimit = false;
                }
                return IsApprovedSalesOverdueLimit;
            }
        }

        /// <summary>
        /// Ask Whether to proceed credit limit control event
        /// </summary>
        /// <param name="creditControl">Credit control object</param>
        /// <param name="doc">Document to import - InvoicingDocument</param>
        /// <returns>True if to proceed; else false</returns>
        public static bool AskPurchaseCreditLimitControlEvent(CYDETOR.TelroNex.Invoicing.Purchase.CreditControl creditControl, CYDETOR.TelroNex.Invoicing.InvoicingDocument doc)
        {
            if (creditControl.CreditLimitExceed <= 0)
                return true;

            if (IsKeepPurchaseCreditLimitControlActionForSub) return IsApprovedPurchaseCreditLimit;

            using (CYDETOR.TelroNex.Invoicing.Purchase.FormViolateCreditLimit frmCreditLimit = new CYDETOR.TelroNex.Invoicing.Purchase.FormViolateCreditLimit(creditControl, doc, false, true))
            {
                DialogResult dlg = frmCreditLimit.ShowDialog();
                IsKeepPurchaseCreditLimitControlActionForSub = frmCreditLimit.IsKeepActionForSub;
                if (dlg == DialogResult.OK)
                {
                    IsApprovedPurchaseCreditLimit = frmCreditLimit.Approve;
                }
                else
                {
                    IsApprovedPurchaseCreditLimit = false;
                }
                return IsApprovedPurchaseCreditLimit;
            }
        }

        /// <summary>
        /// Ask Whether to proceed overdue limit control event
        /// </summary>
        /// <param name="creditControl">Credit control object</param>
        /// <param name="doc">Document to import - InvoicingDocument</param>
        /// <returns>True if to proceed; else false</returns>
        public static bool AskPurchaseOverdueLimitControlEvent(CYDETOR.TelroNex.Invoicing.Purchase.CreditControl creditControl, CYDETOR.TelroNex.Invoicing.InvoicingDocument doc)
        {
            if (creditControl.OverdueLimitExceed <= 0)
                return true;

            if (IsKeepPurchaseOverdueLimitControlActionForSub) return IsApprovedPurchaseOverdueLimit;

            using (CYDETOR.TelroNex.Invoicing.Purchase.FormViolateOverdueLimit frmOverdueLimit = new CYDETOR.TelroNex.Invoicing.Purchase.FormViolateOverdueLimit(creditControl, doc, false, true))
            {
                DialogResult dlg = frmOverdueLimit.ShowDialog();
                IsKeepPurchaseOverdueLimitControlActionForSub = frmOverdueLimit.IsKeepActionForSub;
                if (dlg == DialogResult.OK)
                {
                    IsApprovedPurchaseOverdueLimit = frmOverdueLimit.Approve;
                }
                else
                {
                    IsApprovedPurchaseOverdueLimit = false;
                }
                return IsApprovedPurchaseOverdueLimit;
            }
        }
    }
}
