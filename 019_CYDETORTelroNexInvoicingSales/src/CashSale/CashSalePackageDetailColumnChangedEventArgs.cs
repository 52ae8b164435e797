using System;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    ///  Used as the argument of the events below:
    ///  <list type="bullet">
    ///    <item>
    ///    CashSale.CashSaleMaintenance.PackageDetailQtyChanged
    ///    </item>
    ///  </list>
    /// </summary>
    [Serializable()]
    public class CashSalePackageDetailColumnChangedEventArgs
    {

        private CashSale myCashSale;
        private string myColumnName;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;


        /// <summary>
        /// The column name comes first here but second in the field list; callers pass it first.
        /// </summary>
        internal CashSalePackageDetailColumnChangedEventArgs(string columnName, CashSale doc,
            DataRow detailRow, DataRow packageMasterRow)
        {
            this.myCashSale = doc;
            this.myColumnName = columnName;
            this.myDetailRow = detailRow;
            this.myPackageMasterRow = packageMasterRow;
        }


        /// <summary>
        /// Get the DBSetting of current business object
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                // The cast throws InvalidCastException if CashSaleCommand is not an
                // InvoicingCommonCommand.
                return ((InvoicingCommonCommand)(this.myCashSale.CashSaleCommand)).DBSetting;
            }
        }


        /// <summary>
        /// The Column Name of CashSalePackageDetail which value is changed.<br />
        ///Unit Quantity = CashSalePackageDetail.Qty 
        /// </summary>
        public string ChangedColumnName
        {
            get
            {
                // This is the name passed in by the raiser. Qty is the documented unit quantity
                // column.
                return myColumnName;
            }
        }


        /// <summary>
        /// The current CashSaleRecord
        /// </summary>
        public CashSaleRecord MasterRecord
        {
            get
            {
                return new CashSaleRecord(this.myCashSale);
            }
        }


        /// <summary>
        /// The current CashSalePackageDetailRecord
        /// </summary>
        public CashSalePackageDetailRecord CurrentPackageDetailRecord
        {
            get
            {
                // Each read builds a new wrapper over the same detail row, so edits through it
                // reach that row.
                return new CashSalePackageDetailRecord(this.DBSetting, myDetailRow);
            }
        }



        /// <summary>
        /// Package Master of the current CashSalePackageDetailRecord besed on ItemCode
        /// </summary>
        public CashSalePackageMasterRecord PackageMasterRecord
        {
            get
            {
                // Each read builds a new wrapper over the same package master row.
                return new CashSalePackageMasterRecord(this.DBSetting, myPackageMasterRow);
            }
        }

    }

}
