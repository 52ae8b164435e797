using System;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    ///  Used as the argument of the events below:
    ///  <list type="bullet">
    ///    <item>
    ///    CashSale.ValidateItemQty
    ///    </item>
    ///  </list>
    /// </summary>
    [Serializable()]
    public class CashSaleValidateItemQtyEventArgs : CashSaleEventArgs
    {

        /// <summary>
        /// Starts false; handlers set it to true to show their own balance quantity result.
        /// </summary>
        private bool myHandled;

        internal CashSaleValidateItemQtyEventArgs(CashSale doc) : base(doc) {   }


        /// <summary>
        /// You requrie to set it to True when showing your 
        /// validation balance qty result.
        /// </summary>
        public bool Handled
        {
            get { return myHandled; }
            // No guard here; the last handler to write decides the value.
            set { myHandled = value; }
        }
    }
}
