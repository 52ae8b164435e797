using System;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// Used as the argument of the events below:
    ///  <list type="bullet">
    ///    <item>
    ///    CashSale.ValidateMinMaxSalesPrice
    ///    </item>
    ///  </list>
    /// </summary>
    [Serializable()]
    public class CashSaleValidateMinMaxSalesPriceEventArgs : CashSaleEventArgs
    {
        /// <summary>
        /// Both prompts start enabled; a handler has to clear a flag to hide that warning.
        /// </summary>
        private bool myShowMinPrice = true;
        private bool myShowMaxPrice = true;

        internal CashSaleValidateMinMaxSalesPriceEventArgs(CashSale doc) : base(doc) {   }


        /// <summary>
        /// Set to true to show the prompt message for 
        /// Minimun Selling Price.
        /// <para>Default value: true</para>
        /// </summary>
        public bool ShowMinPrice
        {
            get { return myShowMinPrice; }
            // Setting this false hides only the minimum price prompt; the maximum price prompt
            // stays as it is.
            set { myShowMinPrice = value; }
        }

        /// <summary>
        /// Set to true to show the prompt message 
        /// for Maximum Selling Price.
        /// <para>Default value: true</para>
        /// </summary>
        public bool ShowMaxPrice
        {
            get { return myShowMaxPrice; }
            set { myShowMaxPrice = value; }
        }
    }
}
