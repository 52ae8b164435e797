/*
 * Event arguments for the package detail rows of a cash sale. The main class keeps the document,
 * the detail row and its package master row. It builds DBSetting, the master record and both
 * package records on every read. The deleting arguments reuse the main class unchanged through its
 * constructor. The deleted arguments derive from CashSaleEventArgs instead and carry only the
 * document.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    ///  Used as the argument of the events below:
    ///  <list type="bullet">
    ///    <item>
    ///    CashSale.CashSaleMaintenance.NewPackageDetail
    ///    </item>
    ///  </list>
    /// </summary>
    [Serializable()]
    public class CashSaleNewPackageDetailEventArgs
    {

        private CashSale myCashSale;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        internal CashSaleNewPackageDetailEventArgs(CashSale doc, DataRow detailRow,
            DataRow packageMasterRow)
        {
            this.myDetailRow = detailRow;
            this.myCashSale = doc;
            this.myPackageMasterRow = packageMasterRow;
        }


        /// <summary>
        /// Get the DBSetting of current business object
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                // The cast throws InvalidCastException if CashSaleCommand is not an
                // InvoicingCommonCommand. Both package record getters call DBSetting, so they fail
                // the same way.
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
                // Each read constructs a new record over the stored row, reading DBSetting again
                // first.
                return new CashSalePackageDetailRecord(this.DBSetting, this.myDetailRow);
            }
        }


        /// <summary>
        /// Package Master of the current CashSalePackageDetailRecord besed on ItemCode
        /// </summary>
        public CashSalePackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new CashSalePackageMasterRecord(this.DBSetting, this.myPackageMasterRow);
            }
        }
    }

    [Serializable()]
    public class CashSalePackageDetailDeletingEventArgs : CashSaleNewPackageDetailEventArgs {
        internal CashSalePackageDetailDeletingEventArgs(CashSale doc, DataRow detailRow, DataRow packageMasterRow)
            : base(doc, detailRow, packageMasterRow) { 
        }
    }

    [Serializable()]
    public class CashSalePackageDetailDeletedEventArgs : CashSaleEventArgs
    {
        /// <summary>
        /// Only the document is passed, so these arguments hold no row of the deleted package
        /// detail.
        /// </summary>
        internal CashSalePackageDetailDeletedEventArgs(CashSale doc) : base(doc) {
        }
    }
}
