/*
 * Wraps one detail row of a new "PR" document being filled from an earlier document row. It adds
 * batch, delivery order, purchase order and account accessors to the shared base. After the base
 * constructor has loaded the source row and copied its values, InitPR sets AccNo. It uses the
 * source row's PurchaseReturnCode, falling back to the registry's PurchaseAccountID entry when
 * that column is DBNull.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using CYDETOR.TelroNex.RegistryID.DefaultAccount;
    using CYDETOR.Data;
    using System;
    using System.Data;

    public class PurchaseReturnPartialTransferDetail : GeneralPurchasePartialTransferDetail
    {
        internal PurchaseReturnPartialTransferDetail(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool transferMaster) : base(masterTable, detailRow, "PR", dbSetting, transferMaster)
        {
            // Runs after the base constructor, so myFromRow has already been loaded and has passed
            // CheckIntegrity.
            this.InitPR();
        }

        public static PurchaseReturnPartialTransferDetail Create(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer)
        {
            return new PurchaseReturnPartialTransferDetail(masterTable, detailRow, dbSetting, masterTransfer);
        }

        private void InitPR()
        {
            // A non-null PurchaseReturnCode is copied as it is. Otherwise the same
            // PurchaseAccountID registry key as in the "CP" and "PI" wrappers supplies the value.
            if (this.myFromRow["PurchaseReturnCode"] != DBNull.Value)
            {
                this.myRow["AccNo"] = this.myFromRow["PurchaseReturnCode"];
            }
            else
            {
                string str = CYDETOR.Data.DBRegistry.Create(this.myDBSetting).GetString(new PurchaseAccountID());
                this.myRow["AccNo"] = str;
            }
        }

        public CYDETOR.Data.DBString BatchNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["BatchNo"]);
            }
            set
            {
                this.myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// The base Init copies neither YourDONo nor YourDODate from the source row directly.
        /// </summary>
        public CYDETOR.Data.DBString YourDONo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["YourDONo"]);
            }
            set
            {
                this.myRow["YourDONo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBDateTime YourDODate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["YourDODate"]);
            }
            set
            {
                // Example: 5 March 14:30 is stored as 5 March 00:00. A value with no content
                // stores DBNull, not a default date.
                if (value.HasValue)
                {
                    this.myRow["YourDODate"] = CYDETOR.Data.Convert.ToDBObject((CYDETOR.Data.DBDateTime) ((DateTime) value).Date);
                }
                else
                {
                    this.myRow["YourDODate"] = DBNull.Value;
                }
            }
        }

        public CYDETOR.Data.DBString OurPONo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["OurPONo"]);
            }
            set
            {
                this.myRow["OurPONo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Same date-only rule as YourDODate. The base Init fills this column from a "PO" source's
        /// DocDate or a "GR" or "PI" source's OurPODate.
        /// </summary>
        public CYDETOR.Data.DBDateTime OurPODate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["OurPODate"]);
            }
            set
            {
                if (value.HasValue)
                {
                    this.myRow["OurPODate"] = CYDETOR.Data.Convert.ToDBObject((CYDETOR.Data.DBDateTime) ((DateTime) value).Date);
                }
                else
                {
                    this.myRow["OurPODate"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Holds the account chosen by InitPR until it is overwritten through this setter or the
        /// UDF indexer.
        /// </summary>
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
    }
}
