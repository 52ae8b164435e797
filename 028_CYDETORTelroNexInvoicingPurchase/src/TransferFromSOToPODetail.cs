/*
 * Wraps one detail row of a purchase order being filled by transfer from an SO line, exposing
 * typed column properties over that row. Construction fetches the source line by the row's
 * FromSODtlKey through TransferHelper.CheckAndGetValidSOTransferItem. CheckIntegrity refuses a
 * missing source, or a cancelled source under an uncancelled master. Init then records two open
 * quantities, normal and free-of-charge (FOC), and copies ItemCode, DocNo and UOM into the row.
 * Later, FOCQtyWantToTransfer checks each assignment against the open FOC quantity, while other
 * numeric setters only round through DecimalSetting.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using DbConvert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// Every property acts directly on the wrapped DataRow, and FromRow exposes the fetched source
    /// line to callers.
    /// </summary>
    public class TransferFromSOToPODetail
    {
        private DBSetting myDBSetting;
        private DataRow myRow;
        /// <summary>
        /// Source line from the helper; it must not be null after CheckIntegrity, because Init and
        /// FromRow rely on it.
        /// </summary>
        private DataRow myFromRow;
        protected DataTable myMasterTable;
        /// <summary>
        /// Both remaining values are fixed when Init runs and are not updated when the wanted
        /// quantities change.
        /// </summary>
        private decimal myRemainingQty;
        private decimal myRemainingFOCQty;
        /// <summary>
        /// Used only by the TaxRate setter; the other rounding setters fetch DecimalSetting again
        /// on each call.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        public decimal RemainingQty { get { return myRemainingQty; } }
        public decimal RemainingFOCQty { get { return myRemainingFOCQty; } }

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
                // Rounded to purchase-price precision on assignment, so the value read back can
                // differ from the one set.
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
                // Only rounded to quantity precision; unlike the FOC setter, there is no check
                // against RemainingQty here.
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
                // Text that is present is stored as Arial rich text, and an absent value goes
                // through ToDBObject unchanged.
                if (value.HasValue)
                    myRow["FurtherDescription"] = Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["FurtherDescription"] = DbConvert.ToDBObject(value);
            }
        }
        public DBString ProjNo { get { return DbConvert.ToDBString(myRow["ProjNo"]); } set { myRow["ProjNo"] = DbConvert.ToDBObject(value); } }
        public DBString DeptNo { get { return DbConvert.ToDBString(myRow["DeptNo"]); } set { myRow["DeptNo"] = DbConvert.ToDBObject(value); } }
        public DBDecimal FOCQtyWantToTransfer
        { 
            get 
            { 
                return DbConvert.ToDBDecimal(myRow["FOCQty"]); 
            } 
            set 
            { 
                // The unrounded value is compared with the open FOC quantity before it is stored.
                // For example, with 3 FOC units still open, assigning 5 throws and assigning 3
                // stores 3 after quantity rounding.
                if ((decimal)value > myRemainingFOCQty)
                    throw new Exception(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_FOCQtyMoreThanRemainingFOCQty)); 
 
                myRow["FOCQty"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToQuantityDBObject(value);  
            } 
        }
        /// <summary>
        /// Flags are kept as text in the row and are converted with BooleanToText and
        /// TextToBoolean.
        /// </summary>
        public bool AddToSubTotal { get { return DbConvert.TextToBoolean(myRow["AddToSubTotal"]); } set { myRow["AddToSubTotal"] = DbConvert.BooleanToText(value); } }
        public bool PrintOut { get { return DbConvert.TextToBoolean(myRow["PrintOut"]); } set { myRow["PrintOut"] = DbConvert.BooleanToText(value); } }
        public bool MainItem { get { return DbConvert.TextToBoolean(myRow["MainItem"]); } set { myRow["MainItem"] = DbConvert.BooleanToText(value); } }
        public bool Transferable { get { return DbConvert.TextToBoolean(myRow["Transferable"]); } set { myRow["Transferable"] = DbConvert.BooleanToText(value); } }
        public DBString AccNo { get { return DbConvert.ToDBString(myRow["AccNo"]); } set { myRow["AccNo"] = DbConvert.ToDBObject(value); } }

        public DataRow Row { get { return myRow; } }
        public DataRow FromRow { get { return myFromRow; } }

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
                // Uses RoundCurrency on a decimal cast, whereas SubTotal rounds the DBDecimal with
                // RoundToCurrencyDBObject.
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
        public long FromDocDtlKey { get { return DbConvert.ToInt64(myRow["FromDocDtlKey"]); } }
        /// <summary>
        /// Must be filled before construction, because the constructor reads it to look up the
        /// source line.
        /// </summary>
        public long FromSODtlKey { get { return DbConvert.ToInt64(myRow["FromSODtlKey"]); } }

        /// <summary>
        /// Untyped access to any column by name, bypassing the rounding and conversion done by the
        /// named properties.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("UDF")]
        public object this[string fieldName]
        {
            get { return myRow[fieldName]; }
            set { myRow[fieldName] = value; }
        }

        /// <summary>
        /// The lookup depends on FromSODtlKey already being in the row, and CheckIntegrity has to
        /// precede Init, which reads fields of the source row.
        /// </summary>
        internal TransferFromSOToPODetail(DataTable masterTable, DataRow detailRow, DBSetting dbSetting)
        {
            myMasterTable = masterTable;
            myRow = detailRow;
            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);

            myFromRow = TransferHelper.CheckAndGetValidSOTransferItem(FromSODtlKey, myDBSetting);

            CheckIntegrity();

            Init();
        }

        /// <summary>
        /// Public entry point, because the constructor is internal.
        /// </summary>
        public static TransferFromSOToPODetail Create(DataTable masterTable, DataRow detailRow, DBSetting dbSetting)
        {
            return new TransferFromSOToPODetail(masterTable, detailRow, dbSetting);
        }

        private void CheckIntegrity()
        {
            if (myFromRow == null)
                throw new InvalidTransferItemException();

            // Depends on the master table having a first row. A cancelled source is refused only
            // while the master's Cancelled flag is false.
            if (DbConvert.TextToBoolean(myFromRow["Cancelled"]) && !DbConvert.TextToBoolean(myMasterTable.Rows[0]["Cancelled"]))
                throw new DocumentIsCancelledWhenSOToPOTransferException(myFromRow["DocNo"].ToString());
        }

        private void Init()
        {
            decimal transferedQty = DbConvert.ToDecimal(myFromRow["TransferedPOQty"]);
            decimal bySOQty = DbConvert.ToDecimal(myFromRow["Qty"]);
            // The normal quantity open for PO transfer is measured against TransferedPOQty; for
            // example, Qty 12 with 5 already transferred leaves 7.
            myRemainingQty = bySOQty - transferedQty;

            decimal transferedFOCQty = DbConvert.ToDecimal(myFromRow["FOCTransferedPOQty"]);
            decimal bySOFOCQty = DbConvert.ToDecimal(myFromRow["FOCQty"]);
            // The FOC quantity is tracked separately, using FOCQty and FOCTransferedPOQty, and it
            // sets the limit enforced by FOCQtyWantToTransfer.
            myRemainingFOCQty = bySOFOCQty - transferedFOCQty; 

            myRow["ItemCode"] = myFromRow["ItemCode"];
            myRow["FromDocNo"] = myFromRow["DocNo"];
            myRow["UOM"] = myFromRow["UOM"];
            // Ends the edit started by copying the source fields into the row.
            myRow.EndEdit();
        }


    }
}
