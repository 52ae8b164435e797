namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// Options a caller passes to the POS cash sale entry form (FormPOSCashSaleEntry), as
    /// FormCashSaleEditOption does for the cash sale entry form.
    /// </summary>
    public class FormPOSCashSaleEditOption {
        public bool ShowProceedNewPOSCashSale { get; set; }

        public FormPOSCashSaleEditOption() {
            // The proceed-to-new-POS-cash-sale choice is shown unless a caller turns it off.
            ShowProceedNewPOSCashSale = true;
        }
    }
}
