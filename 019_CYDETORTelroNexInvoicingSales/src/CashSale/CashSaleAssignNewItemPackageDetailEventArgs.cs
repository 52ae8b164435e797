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
    ///    CashSale.CashSaleMaintenance.AssignNewItemPackageDetail
    ///    </item>
    ///  </list>
    /// </summary>
    [Serializable()]
    public class CashSaleAssignNewItemPackageDetailEventArgs
    {

        /// <summary>
        /// Only the sale is kept, not its DBSetting, so DBSetting is read from the sale's command
        /// each time it is asked for.
        /// </summary>
        private CashSale myCashSale;
        private DataRow myPackageMasterRow;
        private ItemPackageMaintainanceDetail myIPDetail;
        private CashSalePackageDetailRecord myPackageDetail;

        /// <summary>
        /// Internal, so only this assembly raises the event. No argument is checked for null; a
        /// null shows up only when a property that uses it is read.
        /// </summary>
        internal CashSaleAssignNewItemPackageDetailEventArgs(CashSale doc, DataRow packageMasterRow,
            CashSalePackageDetailRecord packageDetail, ItemPackageMaintainanceDetail ipDetail)
        {
            this.myCashSale = doc;
            this.myPackageMasterRow = packageMasterRow;
            this.myIPDetail = ipDetail;
            this.myPackageDetail = packageDetail;
        }

        /// <summary>
        /// Get the DBSetting of current business object
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                // The cast throws InvalidCastException if CashSaleCommand is not an
                // InvoicingCommonCommand.
                return ((InvoicingCommonCommand)this.myCashSale.CashSaleCommand).DBSetting;
            }
        }


        /// <summary>
        /// PackageMasterRecord of CashSalePackageDetailRecord
        /// </summary>
        public CashSalePackageMasterRecord PackageMasterRecord
        {
            get
            {
                // Builds a new wrapper over the same package master row on each read, so two reads
                // give different objects that share one row.
                return new CashSalePackageMasterRecord(this.DBSetting, this.myPackageMasterRow);
            }
        }

        /// <summary>
        /// The current CashSalePackageDetailRecord
        /// </summary>
        public CashSalePackageDetailRecord CurrentPackageDetailRecord
        {
            get
            {
                // Unlike PackageMasterRecord, this returns the same instance that was passed in on
                // every read.
                return this.myPackageDetail;
            }
        }


        /// <summary>
        /// The ItemPackageMaintainanceDetail assiged to current CashSalePackageDetailRecord
        /// </summary>
        public ItemPackageMaintainanceDetail PackageMaintenanceDetail
        {
            get
            {
                return this.myIPDetail;
            }
        }
    }
}
