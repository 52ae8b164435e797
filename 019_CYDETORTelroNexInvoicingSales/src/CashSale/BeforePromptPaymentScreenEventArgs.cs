using System;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// Used as the argument of the events below:
    ///  <list type="bullet">
    ///    <item>
    ///    CashSale.BeforePromptPaymentScreen 
    ///    </item>
    ///  </list>
    /// </summary>
    [Serializable()]
    public class BeforePromptPaymentScreenEventArgs : CashSaleEventArgs
    {
        /// <summary>
        /// Adds nothing to CashSaleEventArgs; the sale is the only data handlers receive.
        /// </summary>
        internal BeforePromptPaymentScreenEventArgs(CashSale doc) : base(doc) { }
    }
}
