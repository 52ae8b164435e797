using System;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    ///  Used as the argument of the events below:
    ///  <list type="bullet">
    ///    <item>
    ///    CashSale.BeforeNewPackageDetail
    ///    </item>
    ///  </list>
    /// </summary>
    [Serializable()]
    public class CashSaleBeforeNewPackageDetailEventArgs
    {
        /// <summary>
        /// Only the sale is held; handlers get the master record and nothing about the package line
        /// that is about to be added.
        /// </summary>
        private CashSale myCashSale;
        /// <summary>
        /// Starts false, so the package line is added unless a handler sets Cancel.
        /// </summary>
        private bool myCancel;


        internal CashSaleBeforeNewPackageDetailEventArgs(CashSale doc)
        {
            this.myCashSale = doc;
        }

        /// <summary>
        /// Get the DBSetting of current business object
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                return ((InvoicingCommonCommand)this.myCashSale.CashSaleCommand).DBSetting;
            }
        }

        /// <summary>
        /// The current CashSaleRecord
        /// </summary>
        public CashSaleRecord MasterRecord
        {
            get
            {
                // Each read builds a new CashSaleRecord over the same sale.
                return new CashSaleRecord(this.myCashSale);
            }
        }


        /// <summary>
        /// Set to true to cancel the New Package Detail.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this.myCancel;
            }
            set
            {
                // The last handler to write wins; a later handler can set this back to false.
                this.myCancel = value;
            }
        }
    }
}
