/*
 * Gives typed, column-by-column access to the DataRow behind a goods received note detail line, a
 * package master row and a package detail row. Each property reads a named column through
 * CYDETOR.Data.Convert and, where a setter exists, writes the converted value back into the same
 * row. The three classes share most column names, but each derives from a different base, which
 * supplies myRow. Date setters keep only the date part and store DBNull when the value is empty.
 * Source-document links and transferred quantities have getters only.
 */
using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// Wraps a detail line row and the note it belongs to; both go to the purchase-with-stock base
    /// class.
    /// </summary>
    public class GoodsReceivedNoteDetailRecord : CYDETOR.TelroNex.Invoicing.Purchase.PurchaseWithStockCommonDetailRecord
    {
        internal GoodsReceivedNoteDetailRecord(System.Data.DataRow row, GoodsReceivedNote doc)
            : base(row, doc)
        {
        }

        /// <summary>
        /// Getters and setters act straight on myRow, so a value written here is in the row at once
        /// and nothing is buffered in this object.
        /// </summary>
        public CYDETOR.Data.DBString OurPONo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["OurPONo"]); }
            set { myRow["OurPONo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Read and written as a nullable DBDateTime; the row holds either a date or DBNull.
        /// </summary>
        public CYDETOR.Data.DBDateTime OurPODate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["OurPODate"]); }
            set
            {
                // Only the date part is stored: a value of 14:30 on some day is written as
                // midnight of that day. An empty value clears the column to DBNull instead of
                // writing a default date.
                if (value.HasValue)
                    myRow["OurPODate"] = CYDETOR.Data.Convert.ToDBObject(value.Value.Date);
                else
                    myRow["OurPODate"] = DBNull.Value;
            }
        }

        public CYDETOR.Data.DBDateTime DeliveryDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DeliveryDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["DeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(value.Value.Date);
                else
                    myRow["DeliveryDate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Unlike DeliveryDate, this is held as a string, so free text is stored as given and no
        /// time part is stripped.
        /// </summary>
        public CYDETOR.Data.DBString EstimatedDeliveryDate
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
            set { myRow["EstimatedDeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Stored as text in the row and turned into a bool by TextToBoolean on read; BooleanToText
        /// performs the reverse conversion on write.
        /// </summary>
        public bool Transferable
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Transferable"]); }
            set { myRow["Transferable"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// This and the next four properties have no setters, so code using this class can read the
        /// link to a source document and the quantities already transferred but cannot change them.
        /// </summary>
        public CYDETOR.Data.DBString FromDocType
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocType"]); }
        }

        public CYDETOR.Data.DBString FromDocNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocNo"]); }
        }

        /// <summary>
        /// Read as a plain long rather than a nullable DB type, through Convert.ToInt64.
        /// </summary>
        public long FromDocDtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDocDtlKey"]); }
        }

        public CYDETOR.Data.DBDecimal TransferedQty
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TransferedQty"]); }
        }
        
        public CYDETOR.Data.DBDecimal FOCTransferedQty
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["FOCTransferedQty"]); }
        }

        /// <summary>
        /// Batch number and serial list are plain strings in the row; no parsing of the list
        /// happens here.
        /// </summary>
        public CYDETOR.Data.DBString BatchNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["BatchNo"]); }
            set { myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString SerialNoList
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SerialNoList"]); }
            set { myRow["SerialNoList"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Both charge columns and Duty are nullable decimals written back through ToDBObject, with
        /// no rounding done here.
        /// </summary>
        public CYDETOR.Data.DBDecimal ForeignCharges
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ForeignCharges"]); }
            set { myRow["ForeignCharges"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBDecimal LocalCharges
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalCharges"]); }
            set { myRow["LocalCharges"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBDecimal Duty
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Duty"]); }
            set { myRow["Duty"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// The package master record has a CNAmt column too, but the package detail record below
        /// has none.
        /// </summary>
        public CYDETOR.Data.DBDecimal CNAmt
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["CNAmt"]); }
            set { myRow["CNAmt"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
    }  

    /// <summary>
    /// Typed view of a package master row. It has the same purchase-order, date, transfer and
    /// charge columns as the detail record but no BatchNo or SerialNoList.
    /// </summary>
    public class GoodsReceivedNotePackageMasterRecord : CYDETOR.TelroNex.Invoicing.InvoicingPackageMasterRecord
    {
        /// <summary>
        /// Built from a DBSetting and a row, not from the note, so it can be created from a bare
        /// DataRow as the event arguments do.
        /// </summary>
        internal GoodsReceivedNotePackageMasterRecord(CYDETOR.Data.DBSetting dbSetting, System.Data.DataRow row)
            : base(dbSetting, row)
        {
        }

        public CYDETOR.Data.DBString OurPONo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["OurPONo"]); }
            set { myRow["OurPONo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Same rule as the detail record: a set value keeps only its date, and an empty value
        /// becomes DBNull.
        /// </summary>
        public CYDETOR.Data.DBDateTime OurPODate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["OurPODate"]); }
            set
            {
                if (value.HasValue)
                    myRow["OurPODate"] = CYDETOR.Data.Convert.ToDBObject(value.Value.Date);
                else
                    myRow["OurPODate"] = DBNull.Value;
            }
        }

        public CYDETOR.Data.DBDateTime DeliveryDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DeliveryDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["DeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(value.Value.Date);
                else
                    myRow["DeliveryDate"] = DBNull.Value;
            }
        }

        public CYDETOR.Data.DBString EstimatedDeliveryDate
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
            set { myRow["EstimatedDeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Text in the row, bool to callers, converted in each direction at every access.
        /// </summary>
        public bool Transferable
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Transferable"]); }
            set { myRow["Transferable"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }        

        /// <summary>
        /// Source-document fields and transferred quantities are read-only here as well.
        /// </summary>
        public CYDETOR.Data.DBString FromDocType
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocType"]); }
        }

        public CYDETOR.Data.DBString FromDocNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocNo"]); }
        }

        public long FromDocDtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDocDtlKey"]); }
        }

        public CYDETOR.Data.DBDecimal TransferedQty
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TransferedQty"]); }
        }

        public CYDETOR.Data.DBDecimal FOCTransferedQty
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["FOCTransferedQty"]); }
        }

        /// <summary>
        /// Charges and Duty use the same nullable-decimal mapping as the detail line.
        /// </summary>
        public CYDETOR.Data.DBDecimal ForeignCharges
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ForeignCharges"]); }
            set { myRow["ForeignCharges"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBDecimal LocalCharges
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalCharges"]); }
            set { myRow["LocalCharges"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBDecimal Duty
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Duty"]); }
            set { myRow["Duty"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBDecimal CNAmt
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["CNAmt"]); }
            set { myRow["CNAmt"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
    }

    /// <summary>
    /// Typed view of one package component row. It carries BatchNo and SerialNoList like a detail
    /// line, but it has no CNAmt.
    /// </summary>
    public class GoodsReceivedNotePackageDetailRecord : CYDETOR.TelroNex.Invoicing.InvoicingPackageDetailRecord
    {
        internal GoodsReceivedNotePackageDetailRecord(CYDETOR.Data.DBSetting dbSetting, System.Data.DataRow row)
            : base(dbSetting, row)
        {
        }

        public CYDETOR.Data.DBString OurPONo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["OurPONo"]); }
            set { myRow["OurPONo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// A set date is cut to its date part; an empty value is stored as DBNull.
        /// </summary>
        public CYDETOR.Data.DBDateTime OurPODate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["OurPODate"]); }
            set 
            {
                if (value.HasValue)
                    myRow["OurPODate"] = CYDETOR.Data.Convert.ToDBObject(value.Value.Date);
                else
                    myRow["OurPODate"] = DBNull.Value;
            }
        }

        public CYDETOR.Data.DBDateTime DeliveryDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DeliveryDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["DeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(value.Value.Date);
                else
                    myRow["DeliveryDate"] = DBNull.Value;
            }
        }

        public CYDETOR.Data.DBString EstimatedDeliveryDate
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
            set { myRow["EstimatedDeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Uses the same text-backed boolean mapping as the other two records.
        /// </summary>
        public bool Transferable
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Transferable"]); }
            set { myRow["Transferable"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }  
      
        public CYDETOR.Data.DBString FromDocType
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocType"]); }
        }

        public CYDETOR.Data.DBString FromDocNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocNo"]); }
        }

        /// <summary>
        /// Like the other records, the source detail key is read-only and returned as a plain long.
        /// </summary>
        public long FromDocDtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDocDtlKey"]); }
        }

        public CYDETOR.Data.DBDecimal TransferedQty
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TransferedQty"]); }
        }

        public CYDETOR.Data.DBDecimal FOCTransferedQty
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["FOCTransferedQty"]); }
        }

        /// <summary>
        /// Batch and serial values are written to this component row only, not to its package
        /// master row.
        /// </summary>
        public CYDETOR.Data.DBString BatchNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["BatchNo"]); }
            set { myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString SerialNoList
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SerialNoList"]); }
            set { myRow["SerialNoList"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBDecimal ForeignCharges
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ForeignCharges"]); }
            set { myRow["ForeignCharges"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBDecimal LocalCharges
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalCharges"]); }
            set { myRow["LocalCharges"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Duty is the last charge column this record maps.
        /// </summary>
        public CYDETOR.Data.DBDecimal Duty
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Duty"]); }
            set { myRow["Duty"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
    }
}
