/*
 * Wraps one detail row of a new "GT" document being filled from an earlier document row. It adds
 * batch number, delivery date and purchase order reference accessors to the shared base.
 * Construction goes through Create and the base constructor, which loads and checks the source row
 * and copies its values before any of these properties are used. The date setters keep only the
 * date part of a value.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using CYDETOR.Data;
    using System;
    using System.Data;

    public class GoodsReturnPartialTransferDetail : GeneralPurchasePartialTransferDetail
    {
        /// <summary>
        /// With "GT" as the current type, Transferable always reads false and ignores writes,
        /// because the base allows the flag only for "PI", "GR" and "PO".
        /// </summary>
        internal GoodsReturnPartialTransferDetail(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer) : base(masterTable, detailRow, "GT", dbSetting, masterTransfer)
        {
        }

        public static GoodsReturnPartialTransferDetail Create(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer)
        {
            return new GoodsReturnPartialTransferDetail(masterTable, detailRow, dbSetting, masterTransfer);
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

        public CYDETOR.Data.DBDateTime DeliveryDate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["DeliveryDate"]);
            }
            set
            {
                // Example: 5 March 14:30 is stored as 5 March 00:00. A value with no content
                // stores DBNull.
                if (value.HasValue)
                {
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

        /// <summary>
        /// The base Init fills this column from a "PO" source's DocNo, or carries it over from a
        /// "GR" or "PI" source.
        /// </summary>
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

        public CYDETOR.Data.DBDateTime OurPODate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["OurPODate"]);
            }
            set
            {
                // Same date-only rule as DeliveryDate. The base Init fills this column from a "PO"
                // source's DocDate or from a "GR" or "PI" source's OurPODate.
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
    }
}
