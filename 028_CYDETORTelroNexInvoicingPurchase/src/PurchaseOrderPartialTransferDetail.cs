/*
 * Wraps one detail row of a new "PO" document being filled from an earlier document row, and adds
 * delivery-date accessors to the shared base. Create runs the base constructor, which loads and
 * checks the source row and copies item fields, including the delivery columns when both tables
 * have them. The DeliveryDate setter keeps only the date part.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using CYDETOR.Data;
    using System;
    using System.Data;

    public class PurchaseOrderPartialTransferDetail : GeneralPurchasePartialTransferDetail
    {
        /// <summary>
        /// "PO" here is the current type, so Transferable is allowed. The base Init's "PO" branch
        /// is separate: it tests the source type, FromDocType.
        /// </summary>
        internal PurchaseOrderPartialTransferDetail(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer) : base(masterTable, detailRow, "PO", dbSetting, masterTransfer)
        {
        }

        public static PurchaseOrderPartialTransferDetail Create(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer)
        {
            return new PurchaseOrderPartialTransferDetail(masterTable, detailRow, dbSetting, masterTransfer);
        }

        public CYDETOR.Data.DBDateTime DeliveryDate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["DeliveryDate"]);
            }
            set
            {
                if (value.HasValue)
                {
                    // Example: 5 March 14:30 is stored as 5 March 00:00. A value with no content
                    // stores DBNull.
                    this.myRow["DeliveryDate"] = CYDETOR.Data.Convert.ToDBObject((CYDETOR.Data.DBDateTime) ((DateTime) value).Date);
                }
                else
                {
                    this.myRow["DeliveryDate"] = DBNull.Value;
                }
            }
        }

        public CYDETOR.Data.DBString EstimatedDeliveryDate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["EstimatedDeliveryDate"]);
            }
            set
            {
                this.myRow["EstimatedDeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
    }
}
