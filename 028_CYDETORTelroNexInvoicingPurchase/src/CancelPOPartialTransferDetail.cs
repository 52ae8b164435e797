/*
 * Wraps one detail row of a new "XP" document while it is filled from a detail row of an earlier
 * document, and adds delivery-date accessors to the shared base. Create is the public entry point.
 * The base constructor loads the source row, checks it and copies its values before the object is
 * returned, so the properties already show the copied data.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using CYDETOR.Data;
    using System;
    using System.Data;

    public class CancelPOPartialTransferDetail : GeneralPurchasePartialTransferDetail
    {
        /// <summary>
        /// Passes "XP" as the current document type. With that code, the base builds the UDF target
        /// table names from it and Transferable always reads false.
        /// </summary>
        internal CancelPOPartialTransferDetail(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer) : base(masterTable, detailRow, "XP", dbSetting, masterTransfer)
        {
        }

        public static CancelPOPartialTransferDetail Create(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer)
        {
            return new CancelPOPartialTransferDetail(masterTable, detailRow, dbSetting, masterTransfer);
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
                    // Only the date part is kept, so 5 March 14:30 is stored as 5 March 00:00. A
                    // value with no content stores DBNull rather than a default date.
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
