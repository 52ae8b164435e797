/*
 * Wraps one detail row of a new "PI" document being filled from an earlier document row. It adds
 * an account number and a consignment flag to its parent's batch, charge and date fields. After
 * the base constructor has copied the source values, InitPI sets AccNo. It uses the source row's
 * PurchaseCode, or the registry's PurchaseAccountID entry when that column is DBNull.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.RegistryID.DefaultAccount;
    using CYDETOR.Data;
    using System;
    using System.Data;

    public class PurchaseInvoicePartialTransferDetail : PartialTransferDetailWithBatchNoInfo
    {
        internal PurchaseInvoicePartialTransferDetail(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer) : base(masterTable, detailRow, "PI", dbSetting, masterTransfer)
        {
            // Runs only after the whole base constructor, so myFromRow has been loaded and has
            // passed CheckIntegrity by this point.
            this.InitPI();
        }

        public static PurchaseInvoicePartialTransferDetail Create(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer)
        {
            return new PurchaseInvoicePartialTransferDetail(masterTable, detailRow, dbSetting, masterTransfer);
        }

        private void InitPI()
        {
            // A non-null PurchaseCode wins. Otherwise the registry default is used, so AccNo is
            // set in both cases.
            if (this.myFromRow["PurchaseCode"] != DBNull.Value)
            {
                this.myRow["AccNo"] = this.myFromRow["PurchaseCode"];
            }
            else
            {
                string str = CYDETOR.Data.DBRegistry.Create(this.myDBSetting).GetString(new PurchaseAccountID());
                this.myRow["AccNo"] = str;
            }
            // Commits the AccNo write. The base Init has already ended its own edit before this
            // method runs.
            this.myRow.EndEdit();
        }

        public CYDETOR.Data.DBString AccNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["AccNo"]);
            }
            set
            {
                this.myRow["AccNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBBoolean ForConsignment
        {
            get
            {
                // The column stores text, which TextToBoolean converts before it is wrapped as a
                // DBBoolean.
                return (CYDETOR.Data.DBBoolean) CYDETOR.Data.Convert.TextToBoolean(this.myRow["ForConsignment"]);
            }
            set
            {
                this.myRow["ForConsignment"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
    }
}
