/*
 * Wraps one detail row of a new "CP" document being filled from an earlier document row. It adds
 * an account number and a consignment flag to the batch, charge and date fields of its parent.
 * After the base constructor has copied the source values, InitCP sets AccNo. It uses the source
 * row's PurchaseCode, or the registry's PurchaseAccountID entry when that column is DBNull.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.RegistryID.DefaultAccount;
    using CYDETOR.Data;
    using System;
    using System.Data;

    public class CashPurchasePartialTransferDetail : PartialTransferDetailWithBatchNoInfo
    {
        internal CashPurchasePartialTransferDetail(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer) : base(masterTable, detailRow, "CP", dbSetting, masterTransfer)
        {
            // Runs only after the whole base constructor has finished, so myFromRow is already
            // loaded and has passed CheckIntegrity here.
            this.InitCP();
        }

        public static CashPurchasePartialTransferDetail Create(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer)
        {
            return new CashPurchasePartialTransferDetail(masterTable, detailRow, dbSetting, masterTransfer);
        }

        private void InitCP()
        {
            // A non-null PurchaseCode is copied as it is. Any other source falls back to the
            // registry default, so AccNo is set in both cases.
            if (this.myFromRow["PurchaseCode"] != DBNull.Value)
            {
                this.myRow["AccNo"] = this.myFromRow["PurchaseCode"];
            }
            else
            {
                string str = CYDETOR.Data.DBRegistry.Create(this.myDBSetting).GetString(new PurchaseAccountID());
                this.myRow["AccNo"] = str;
            }
            // Commits the AccNo write. The base Init has already ended its own edit of the row
            // before this runs.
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
                // The column holds text, which is read through TextToBoolean and then wrapped as a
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
