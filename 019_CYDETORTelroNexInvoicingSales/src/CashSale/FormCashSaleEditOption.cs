/*
 * Carries one boolean option, ShowProceedNewCashSale, which the constructor switches on, so every
 * new instance starts with it true.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
    public class FormCashSaleEditOption {
        public bool ShowProceedNewCashSale { get; set; }

        public FormCashSaleEditOption() {
            ShowProceedNewCashSale = true;
        }
    }
}
