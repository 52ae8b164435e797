/*
 * Wraps one detail row of a purchase order being filled by transfer from an AO line, and exposes
 * typed properties that read and write that row's columns. The constructor uses the row's
 * FromAODtlKey to fetch the source line through TransferHelper.CheckAndGetValidAOTransferItem.
 * CheckIntegrity then rejects a missing source, or a cancelled source when the master document is
 * not cancelled. Init works out the quantity still open on the source and copies ItemCode, DocNo
 * and UOM into the row. Numeric setters round through DecimalSetting before storing, so values
 * read back may differ from the values assigned.
 */
using System;
using System.Data;
using System.Xml.Serialization;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using DbConvert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// Holds no copy of the data: every property reads and writes the DataRow passed to the
    /// constructor, so edits are visible to anyone else holding that row.
    /// </summary>
    public class TransferFromAOToPODetail
    {
        private DBSetting myDBSetting;
        private DataRow myRow;
        /// <summary>
        /// Source line returned by the helper; CheckIntegrity reads its Cancelled and DocNo, and
        /// Init reads its quantities, ItemCode, DocNo and UOM.
        /// </summary>
        private DataRow myBeenTransferedRow;
        protected DataTable myMasterTable;
        /// <summary>
        /// Set once in Init and not recalculated when QtyWantToTransfer changes.
        /// </summary>
        private decimal myRemainingQty;
        /// <summary>
        /// Cached instance used only by the TaxRate setter; the other rounding setters call
        /// DecimalSetting.GetOrCreate each time.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        public decimal RemainingQty { get { return myRemainingQty; } }
        /// <summary>
        /// Read-only here because Init copies it from the source line.
        /// </summary>
        public DBString ItemCode { get { return DbConvert.ToDBString(myRow["ItemCode"]); } }
        public DBString UserUOM { get { return DbConvert.ToDBString(myRow["UserUOM"]); } set { myRow["UserUOM"] = DbConvert.ToDBObject(value); } }
        public DBString UOM { get { return DbConvert.ToDBString(myRow["UOM"]); } set { myRow["UOM"] = DbConvert.ToDBObject(value); } }
        public DBDecimal UnitPrice
        {
            get
            {
                return DbConvert.ToDBDecimal(myRow["UnitPrice"]);
            }
            set
            {
                // Stored at purchase-price precision, so extra decimal places are lost on
                // assignment.
                myRow["UnitPrice"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToPurchasePriceDBObject(value);
            }
        }
        public DBString Discount { get { return DbConvert.ToDBString(myRow["Discount"]); } set { myRow["Discount"] = DbConvert.ToDBObject(value); } }
        public DBString TaxType { get { return DbConvert.ToDBString(myRow["TaxType"]); } set { myRow["TaxType"] = DbConvert.ToDBObject(value); } }
        public DBDecimal TaxRate { get { return DbConvert.ToDBDecimal(myRow["TaxRate"]); } set { myRow["TaxRate"] = myDecimalSetting.RoundToPercentDBObject(value); } }
        public DBDecimal QtyWantToTransfer
        {
            get
            {
                return DbConvert.ToDBDecimal(myRow["Qty"]);
            }
            set
            {
                // The value is cast to a plain decimal before rounding, and this setter does not
                // compare it with RemainingQty.
                decimal value1 = (decimal)value;
                myRow["Qty"] = DecimalSetting.GetOrCreate(myDBSetting).RoundQuantity(value1);
            }
        }
        public DBString FontStyle { get { return DbConvert.ToDBString(myRow["FontStyle"]); } set { myRow["FontStyle"] = DbConvert.ToDBObject(value); } }
        public DBString Numbering { get { return DbConvert.ToDBString(myRow["Numbering"]); } set { myRow["Numbering"] = DbConvert.ToDBObject(value); } }
        public DBString Location { get { return DbConvert.ToDBString(myRow["Location"]); } set { myRow["Location"] = DbConvert.ToDBObject(value); } }
        public DBString Description { get { return DbConvert.ToDBString(myRow["Description"]); } set { myRow["Description"] = DbConvert.ToDBObject(value); } }
        public DBString FurtherDescription
        {
            get
            {
                return DbConvert.ToDBString(myRow["FurtherDescription"]);
            }
            set
            {
                // A value that is present is turned into Arial rich text before it is stored; an
                // absent value is written through ToDBObject instead.
                if (value.HasValue)
                    myRow["FurtherDescription"] = Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["FurtherDescription"] = DbConvert.ToDBObject(value);
            }
        }
        public DBString ProjNo { get { return DbConvert.ToDBString(myRow["ProjNo"]); } set { myRow["ProjNo"] = DbConvert.ToDBObject(value); } }
        public DBString DeptNo { get { return DbConvert.ToDBString(myRow["DeptNo"]); } set { myRow["DeptNo"] = DbConvert.ToDBObject(value); } }
        /// <summary>
        /// These flags are stored as text through BooleanToText and are read back with
        /// TextToBoolean.
        /// </summary>
        public bool AddToSubTotal { get { return DbConvert.TextToBoolean(myRow["AddToSubTotal"]); } set { myRow["AddToSubTotal"] = DbConvert.BooleanToText(value); } }
        public bool PrintOut { get { return DbConvert.TextToBoolean(myRow["PrintOut"]); } set { myRow["PrintOut"] = DbConvert.BooleanToText(value); } }
        public bool MainItem { get { return DbConvert.TextToBoolean(myRow["MainItem"]); } set { myRow["MainItem"] = DbConvert.BooleanToText(value); } }
        public bool Transferable { get { return DbConvert.TextToBoolean(myRow["Transferable"]); } set { myRow["Transferable"] = DbConvert.BooleanToText(value); } }
        public DBString AccNo { get { return DbConvert.ToDBString(myRow["AccNo"]); } set { myRow["AccNo"] = DbConvert.ToDBObject(value); } }
        public DataRow TransferRow { get { return myRow; } }

        public long DtlKey { get { return DbConvert.ToInt64(myRow["DtlKey"]); } }
        public long DocKey { get { return DbConvert.ToInt64(myRow["DocKey"]); } }
        public int Seq { get { return DbConvert.ToInt32(myRow["Seq"]); } }
        public DBDecimal Rate { get { return DbConvert.ToDBDecimal(myRow["Rate"]); } }
        public DBDecimal SmallestQty { get { return DbConvert.ToDBDecimal(myRow["SmallestQty"]); } }
        public DBDecimal DiscountAmt { get { return DbConvert.ToDBDecimal(myRow["DiscountAmt"]); } }
        public DBDecimal Tax 
        {
            get
            {
                return DbConvert.ToDBDecimal(myRow["Tax"]);
            }
            set
            {
                // Rounded with RoundCurrency on a decimal cast, while SubTotal uses
                // RoundToCurrencyDBObject on the DBDecimal itself.
                myRow["Tax"] = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency((decimal)value);
            }
        }
        public DBDecimal SmallestUnitPrice { get { return DbConvert.ToDBDecimal(myRow["SmallestUnitPrice"]); } }
        public DBDecimal SubTotal
        {
            get
            {
                return DbConvert.ToDBDecimal(myRow["SubTotal"]);
            }
            set
            {
                myRow["SubTotal"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value);
            }
        }
        public DBDecimal LocalSubTotal { get { return DbConvert.ToDBDecimal(myRow["LocalSubTotal"]); } }

        public DBString FromDocType { get { return DbConvert.ToDBString(myRow["FromDocType"]); } }
        public DBString FromDocNo { get { return DbConvert.ToDBString(myRow["FromDocNo"]); } }
        /// <summary>
        /// FromAODtlKey must already be set on the row before construction, because the constructor
        /// uses it to find the source line.
        /// </summary>
        public long FromDocDtlKey { get { return DbConvert.ToInt64(myRow["FromDocDtlKey"]); } }
        public long FromAODtlKey { get { return DbConvert.ToInt64(myRow["FromAODtlKey"]); } }

        /// <summary>
        /// Reads or writes any column by name with no conversion or rounding, unlike the typed
        /// properties.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("UDF")]
        public object this[string fieldName]
        {
            get { return myRow[fieldName]; }
            set { myRow[fieldName] = value; }
        }

        /// <summary>
        /// The order matters: the lookup needs FromAODtlKey from the row, and CheckIntegrity must
        /// run before Init because Init dereferences the source row.
        /// </summary>
        internal TransferFromAOToPODetail(DataTable masterTable, DataRow detailRow,DBSetting dbSetting)
        {
            myMasterTable = masterTable;
            myRow = detailRow;
            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);

            myBeenTransferedRow = TransferHelper.CheckAndGetValidAOTransferItem(FromAODtlKey, myDBSetting);

            CheckIntegrity();

            Init();
        }

        /// <summary>
        /// Public factory for callers outside the assembly, since the constructor is internal.
        /// </summary>
        public static TransferFromAOToPODetail Create(DataTable masterTable, DataRow detailRow, DBSetting dbSetting)
        {
            return new TransferFromAOToPODetail(masterTable, detailRow, dbSetting);
        }

        private void CheckIntegrity()
        {
            if (myBeenTransferedRow == null)
                throw new InvalidTransferItemException();

            // Reads Rows[0], so the master table must hold at least one row. For example, a
            // cancelled source with an uncancelled master throws, but when both are cancelled the
            // transfer is allowed.
            if (DbConvert.TextToBoolean(myBeenTransferedRow["Cancelled"]) && !DbConvert.TextToBoolean(myMasterTable.Rows[0]["Cancelled"]))
                throw new DocumentIsCancelledWhenAOToPOTransferException(myBeenTransferedRow["DocNo"].ToString());
        }

        private void Init()
        {
            decimal transferedQty = DbConvert.ToDecimal(myBeenTransferedRow["TransferedQty"]);
            decimal docQty = DbConvert.ToDecimal(myBeenTransferedRow["Qty"]);
            // For example, with Qty 10 and TransferedQty 4, RemainingQty is 6.
            myRemainingQty = docQty - transferedQty;

            myRow["ItemCode"] = myBeenTransferedRow["ItemCode"];
            myRow["FromDocNo"] = myBeenTransferedRow["DocNo"];
            myRow["UOM"] = myBeenTransferedRow["UOM"];
            // Commits the copied fields so that the row is not left in edit mode.
            myRow.EndEdit();
        }


    }
}
