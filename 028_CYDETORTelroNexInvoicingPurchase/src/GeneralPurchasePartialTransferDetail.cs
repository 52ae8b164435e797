/*
 * Builds one detail row of a new purchase document from a detail row of an earlier document, and
 * exposes the new row's columns as typed properties. The constructor reads FromDocType and
 * FromDocDtlKey from the new row and loads the source row through TransferHelper. It then rejects
 * a missing or wrongly cancelled source, optionally copies header fields into the first row of the
 * master table, and finally copies item fields and computes the quantities left to transfer.
 * Subclasses pass their own type code and add type-specific columns, and their constructor bodies
 * run after all of this. Setters round quantities, prices, amounts and rates through the decimal
 * settings before storing.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using CYDETOR.Data;
    using System;
    using System.Data;

    /// <summary>
    /// Derived classes supply the current document type code through the constructor. They can rely
    /// on every protected field being set before their own constructor bodies run.
    /// </summary>
    public abstract class GeneralPurchasePartialTransferDetail
    {
        /// <summary>
        /// Type code of the document being created. It names the UDF target tables and decides
        /// whether Transferable is readable and writable.
        /// </summary>
        protected string myCurrentDocType;
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Fetched once in the constructor and used by the TaxRate setter. The other rounding
        /// setters call GetOrCreate again on each write.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Detail row of the source document. The shown code only reads from it. It stays null when
        /// the lookup finds no valid item, which makes CheckIntegrity throw.
        /// </summary>
        protected DataRow myFromRow;
        protected DataTable myMasterTable;
        /// <summary>
        /// Computed once in Init as the source FOCQty minus FOCTransferedQty. It stays 0 for "RQ"
        /// sources and is not recalculated when the new row changes.
        /// </summary>
        protected decimal myRemainingFOCQty;
        /// <summary>
        /// Source Qty minus TransferedQty, fixed at construction. For example, Qty 10 with
        /// TransferedQty 4 gives 6.
        /// </summary>
        protected decimal myRemainingQty;
        /// <summary>
        /// Detail row of the new document. Every property and the UDF indexer read and write this
        /// row, and never myFromRow.
        /// </summary>
        protected DataRow myRow;

        protected GeneralPurchasePartialTransferDetail(DataTable masterTable, DataRow detailRow, string currentDocType, CYDETOR.Data.DBSetting dbSetting, bool transferMaster)
        {
            this.myMasterTable = masterTable;
            this.myRow = detailRow;
            this.myDBSetting = dbSetting;
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            this.myCurrentDocType = currentDocType;
            // FromDocType and FromDocDtlKey are read from the new row itself, so the caller must
            // fill both columns before constructing the object.
            this.myFromRow = TransferHelper.CheckAndGetValidPartialTransferItem((string) this.FromDocType, this.FromDocDtlKey, this.myDBSetting);
            // Runs before InitMaster and Init, so a missing or rejected source throws before any
            // value is copied into the new document.
            this.CheckIntegrity();
            // When transferMaster is false, the master row keeps whatever header values the caller
            // already put there.
            if (transferMaster)
            {
                this.InitMaster();
            }
            // Runs last because it ends the edit on the detail row after all the item values have
            // been copied.
            this.Init();
        }

        protected void CheckIntegrity()
        {
            if (this.myFromRow == null)
            {
                throw new InvalidTransferItemException();
            }
            // A cancelled source is accepted only when the new document is also marked cancelled.
            // Because of the && short-circuit, the master table's first row is read only when the
            // source is cancelled, and Rows[0] then throws if the table is empty.
            if (CYDETOR.Data.Convert.TextToBoolean(this.myFromRow["Cancelled"]) && !CYDETOR.Data.Convert.TextToBoolean(this.myMasterTable.Rows[0]["Cancelled"]))
            {
                throw new DocumentIsCancelledWhenPartialTransferException(this.myFromRow["DocNo"].ToString());
            }
        }

        protected void Init()
        {
            // Example of the remainder computation: Qty 12 with TransferedQty 12 leaves 0, and Qty
            // 12 with TransferedQty 5 leaves 7.
            decimal transferedQty = CYDETOR.Data.Convert.ToDecimal(this.myFromRow["TransferedQty"]);
            decimal qty = CYDETOR.Data.Convert.ToDecimal(this.myFromRow["Qty"]);
            this.myRemainingQty = qty - transferedQty;
            // "RQ" source rows are never read for FOC columns, so myRemainingFOCQty keeps its
            // default of 0 for them.
            if ((string) this.FromDocType != "RQ")
            {
                decimal focTransferedQty = CYDETOR.Data.Convert.ToDecimal(this.myFromRow["FOCTransferedQty"]);
                decimal focQty = CYDETOR.Data.Convert.ToDecimal(this.myFromRow["FOCQty"]);
                this.myRemainingFOCQty = focQty - focTransferedQty;
            }
            this.myRow["ItemCode"] = this.myFromRow["ItemCode"];
            this.myRow["FromDocNo"] = this.myFromRow["DocNo"];
            this.myRow["UOM"] = this.myFromRow["UOM"];
            this.myRow["UserUOM"] = this.myFromRow["UserUOM"];
            this.myRow["UnitPrice"] = this.myFromRow["UnitPrice"];
            this.myRow["Discount"] = this.myFromRow["Discount"];
            this.myRow["TaxType"] = this.myFromRow["TaxType"];
            this.myRow["TaxRate"] = this.myFromRow["TaxRate"];
            this.myRow["FontStyle"] = this.myFromRow["FontStyle"];
            this.myRow["Numbering"] = this.myFromRow["Numbering"];
            this.myRow["Location"] = this.myFromRow["Location"];
            this.myRow["Description"] = this.myFromRow["Description"];
            // A source FurtherDescription is converted to Arial rich text only when it is present.
            // When it is DBNull, the new row's column is left untouched.
            if (this.myFromRow["FurtherDescription"] != DBNull.Value)
            {
                this.myRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(this.myFromRow["FurtherDescription"].ToString());
            }
            this.myRow["ProjNo"] = this.myFromRow["ProjNo"];
            this.myRow["DeptNo"] = this.myFromRow["DeptNo"];
            // Delivery columns are copied only when both the source and target tables have them,
            // because not every document type carries them.
            if (this.myFromRow.Table.Columns.Contains("DeliveryDate") && this.myRow.Table.Columns.Contains("DeliveryDate"))
            {
                this.myRow["DeliveryDate"] = this.myFromRow["DeliveryDate"];
            }
            if (this.myFromRow.Table.Columns.Contains("EstimatedDeliveryDate") && this.myRow.Table.Columns.Contains("EstimatedDeliveryDate"))
            {
                this.myRow["EstimatedDeliveryDate"] = this.myFromRow["EstimatedDeliveryDate"];
            }
            // A "PO" source supplies the order number and date from its own DocNo and DocDate.
            // "GR" and "PI" sources pass on their stored OurPONo, OurPODate and BatchNo. Any other
            // source type copies none of these three.
            if ((string) this.FromDocType == "PO")
            {
                if (this.myRow.Table.Columns.Contains("OurPONo"))
                {
                    this.myRow["OurPONo"] = this.myFromRow["DocNo"];
                }
                if (this.myRow.Table.Columns.Contains("OurPODate"))
                {
                    this.myRow["OurPODate"] = this.myFromRow["DocDate"];
                }
            }
            else if (((string) this.FromDocType == "GR") || ((string) this.FromDocType == "PI"))
            {
                this.myRow["OurPONo"] = this.myFromRow["OurPONo"];
                this.myRow["OurPODate"] = this.myFromRow["OurPODate"];
                this.myRow["BatchNo"] = this.myFromRow["BatchNo"];
            }
            // Copies the user-defined detail fields between tables named by each type code plus
            // "DTL". The header copy in InitMaster uses the bare codes instead.
            CommonFunction.PerformUDFTransfer((((string) this.FromDocType) + "DTL"), (this.myCurrentDocType + "DTL"), this.myFromRow, this.myRow, this.myDBSetting, true);
            this.myRow["PackageDocKey"] = this.myFromRow["PackageDocKey"];
            // Ends the edit on the detail row once all the copies above are done.
            this.myRow.EndEdit();
        }

        private void InitMaster()
        {
            // Joins the source header table to its detail table, both named from FromDocType, so
            // that the one header owning the source detail row is returned with its detail
            // columns.
            string cmdText = "SELECT * From [{0}] A INNER JOIN [{1}] B ON A.DocKey = B.DocKey where B.DtlKey = @DtlKey";
            // Doubling every "]" keeps the code inside the bracketed table name, so a code a]b
            // becomes [a]]b]. The detail key is passed as a SQL parameter rather than formatted
            // into the text.
            string fromDocType = ((string) this.FromDocType).Replace("]", "]]");
            cmdText = string.Format(cmdText, fromDocType, fromDocType + "DTL");
            DataTable dataTable = this.myDBSetting.GetDataTable(cmdText, false, new object[] { new System.Data.SqlClient.SqlParameter("@DtlKey", this.FromDocDtlKey) });
            // When no header matches, the master row is left unchanged and no error is raised.
            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            DataRow row = dataTable.Rows[0];
            DataRow masterRow = this.myMasterTable.Rows[0];
            // BeginEdit and EndEdit wrap all the header copies into a single edit of the first
            // master row.
            masterRow.BeginEdit();
            masterRow["CreditorName"] = row["CreditorName"];
            masterRow["Phone1"] = row["Phone1"];
            masterRow["Fax1"] = row["Fax1"];
            masterRow["Attention"] = row["Attention"];
            masterRow["Ref"] = row["Ref"];
            masterRow["DisplayTerm"] = row["DisplayTerm"];
            masterRow["PurchaseAgent"] = row["PurchaseAgent"];
            masterRow["InvAddr1"] = row["InvAddr1"];
            masterRow["InvAddr2"] = row["InvAddr2"];
            masterRow["InvAddr3"] = row["InvAddr3"];
            masterRow["InvAddr4"] = row["InvAddr4"];
            // A source note is converted to Arial rich text. A DBNull note clears the master row's
            // note rather than keeping an earlier one.
            if (row["Note"] != DBNull.Value)
            {
                masterRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText(row["Note"].ToString());
            }
            else
            {
                masterRow["Note"] = DBNull.Value;
            }
            masterRow["Remark1"] = row["Remark1"];
            masterRow["Remark2"] = row["Remark2"];
            masterRow["Remark3"] = row["Remark3"];
            masterRow["Remark4"] = row["Remark4"];
            masterRow["ExternalLink"] = row["ExternalLink"];
            masterRow["RefDocNo"] = row["RefDocNo"];
            masterRow["CurrencyCode"] = row["CurrencyCode"];
            masterRow["CurrencyRate"] = row["CurrencyRate"];
            // SupplierDONo is copied only when the source document type is "GR" and the new
            // document has the column (a goods return has none).
            if ((string) this.FromDocType == "GR" && masterRow.Table.Columns.Contains("SupplierDONo"))
            {
                masterRow["SupplierDONo"] = row["SupplierDONo"];
            }
            // The check on ShipVia in both tables also governs ShipInfo, which is copied alongside
            // it.
            if (row.Table.Columns.Contains("ShipVia") && masterRow.Table.Columns.Contains("ShipVia"))
            {
                masterRow["ShipVia"] = row["ShipVia"];
                masterRow["ShipInfo"] = row["ShipInfo"];
            }
            // Copies the header user-defined fields between the tables named by the two bare type
            // codes, then ends the master row edit.
            CommonFunction.PerformUDFTransfer((string) this.FromDocType, this.myCurrentDocType, row, masterRow, this.myDBSetting, false);
            masterRow.EndEdit();
        }

        public DataRow FromRow
        {
            get
            {
                return this.myFromRow;
            }
        }

        /// <summary>
        /// Returns 0 for "RQ" sources, which matches Init, where no FOC remainder is computed for
        /// them.
        /// </summary>
        public decimal RemainingFOCQty
        {
            get
            {
                if ((string) this.FromDocType != "RQ")
                {
                    return this.myRemainingFOCQty;
                }
                return decimal.Zero;
            }
        }

        public decimal RemainingQty
        {
            get
            {
                return this.myRemainingQty;
            }
        }

        public DataRow Row
        {
            get
            {
                return this.myRow;
            }
        }

        /// <summary>
        /// The indexer is exposed under the name UDF. It reads or writes any column of the new row
        /// by name with no conversion or rounding, so values must already suit the column.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("UDF")]
        public object this[string fieldName]
        {
            get
            {
                return this.myRow[fieldName];
            }
            set
            {
                this.myRow[fieldName] = value;
            }
        }

        /// <summary>
        /// Flag columns hold text. TextToBoolean and BooleanToText convert on every access, and the
        /// same applies to MainItem and PrintOut.
        /// </summary>
        public bool AddToSubTotal
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["AddToSubTotal"]);
            }
            set
            {
                this.myRow["AddToSubTotal"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }

        public CYDETOR.Data.DBString Description
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["Description"]);
            }
            set
            {
                this.myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString DeptNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["DeptNo"]);
            }
            set
            {
                this.myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Discount
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["Discount"]);
            }
            set
            {
                this.myRow["Discount"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBDecimal DiscountAmt
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["DiscountAmt"]);
            }
        }

        public long DocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(this.myRow["DocKey"]);
            }
        }

        public long DtlKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(this.myRow["DtlKey"]);
            }
        }

        /// <summary>
        /// For "RQ" sources, the getter returns 0 and the setter ignores the value without storing
        /// or throwing.
        /// </summary>
        public CYDETOR.Data.DBDecimal FOCQtyWantToTransfer
        {
            get
            {
                if ((string) this.FromDocType != "RQ")
                {
                    return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["FOCQty"]);
                }
                return (CYDETOR.Data.DBDecimal) decimal.Zero;
            }
            set
            {
                if ((string) this.FromDocType != "RQ")
                {
                    // The limit is the remainder fixed in Init. With FOCQty 5 and FOCTransferedQty
                    // 2, a value of 4 throws the localized error, while 3 is rounded to quantity
                    // precision and stored.
                    if ((decimal) value > this.RemainingFOCQty)
                    {
                        throw new Exception(CYDETOR.Localization.Localizer.GetString((Enum) PurchaseCommonStringId.ErrorMessage_FOCQtyMoreThanRemainingFOCQty, new object[0]));
                    }
                    this.myRow["FOCQty"] = ((CYDETOR.TelroNex.Settings.BaseDecimalSetting) CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(this.myDBSetting)).RoundToQuantityDBObject(value);
                }
            }
        }

        public CYDETOR.Data.DBString FontStyle
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["FontStyle"]);
            }
            set
            {
                this.myRow["FontStyle"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Set by the caller before construction. Both the TransferHelper lookup and the InitMaster
        /// query use this key to find the source row.
        /// </summary>
        public long FromDocDtlKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(this.myRow["FromDocDtlKey"]);
            }
        }

        public CYDETOR.Data.DBString FromDocNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["FromDocNo"]);
            }
        }

        /// <summary>
        /// Source type code. It selects the tables in InitMaster, the branches in Init, and the
        /// "RQ" cases of the FOC members.
        /// </summary>
        public CYDETOR.Data.DBString FromDocType
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["FromDocType"]);
            }
        }

        public CYDETOR.Data.DBString FurtherDescription
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["FurtherDescription"]);
            }
            set
            {
                // Non-null text is converted to Arial rich text. A value with no content goes
                // through ToDBObject unconverted.
                if (value.HasValue)
                {
                    this.myRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText((string) value);
                }
                else
                {
                    this.myRow["FurtherDescription"] = CYDETOR.Data.Convert.ToDBObject(value);
                }
            }
        }

        public CYDETOR.Data.DBString ItemCode
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["ItemCode"]);
            }
        }

        public CYDETOR.Data.DBDecimal LocalSubTotal
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["LocalSubTotal"]);
            }
        }

        public CYDETOR.Data.DBString Location
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["Location"]);
            }
            set
            {
                this.myRow["Location"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public bool MainItem
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["MainItem"]);
            }
            set
            {
                this.myRow["MainItem"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }

        public CYDETOR.Data.DBString Numbering
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["Numbering"]);
            }
            set
            {
                this.myRow["Numbering"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public bool PrintOut
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["PrintOut"]);
            }
            set
            {
                this.myRow["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }

        public CYDETOR.Data.DBString ProjNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["ProjNo"]);
            }
            set
            {
                this.myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// This setter rounds to quantity precision and stores the result. Unlike
        /// FOCQtyWantToTransfer, it does no comparison against RemainingQty.
        /// </summary>
        public CYDETOR.Data.DBDecimal QtyWantToTransfer
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Qty"]);
            }
            set
            {
                this.myRow["Qty"] = ((CYDETOR.TelroNex.Settings.BaseDecimalSetting) CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(this.myDBSetting)).RoundQuantity((decimal) value);
            }
        }

        public CYDETOR.Data.DBDecimal Rate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Rate"]);
            }
        }

        public int Seq
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt32(this.myRow["Seq"]);
            }
        }

        public CYDETOR.Data.DBDecimal SmallestQty
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["SmallestQty"]);
            }
        }

        public CYDETOR.Data.DBDecimal SmallestUnitPrice
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["SmallestUnitPrice"]);
            }
        }

        public CYDETOR.Data.DBDecimal SubTotal
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["SubTotal"]);
            }
            set
            {
                // Amounts are rounded to currency precision before storing, and Tax follows the
                // same rule.
                this.myRow["SubTotal"] = ((CYDETOR.TelroNex.Settings.BaseDecimalSetting) CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(this.myDBSetting)).RoundToCurrencyDBObject(value);
            }
        }

        public CYDETOR.Data.DBDecimal Tax
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Tax"]);
            }
            set
            {
                this.myRow["Tax"] = ((CYDETOR.TelroNex.Settings.BaseDecimalSetting) CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(this.myDBSetting)).RoundToCurrencyDBObject(value);
            }
        }

        public CYDETOR.Data.DBDecimal TaxRate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["TaxRate"]);
            }
            set
            {
                // Rounded to percent precision using the decimal setting cached in the
                // constructor.
                this.myRow["TaxRate"] = ((CYDETOR.TelroNex.Settings.BaseDecimalSetting) this.myDecimalSetting).RoundToPercentDBObject(value);
            }
        }

        public CYDETOR.Data.DBString TaxType
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["TaxType"]);
            }
            set
            {
                this.myRow["TaxType"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Only "PI", "GR" and "PO" documents carry this flag. For any other current type, the
        /// getter returns false and the setter does nothing.
        /// </summary>
        public bool Transferable
        {
            get
            {
                if (((this.myCurrentDocType != "PI") && (this.myCurrentDocType != "GR")) && (this.myCurrentDocType != "PO"))
                {
                    return false;
                }
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["Transferable"]);
            }
            set
            {
                if (((this.myCurrentDocType == "PI") || (this.myCurrentDocType == "GR")) || (this.myCurrentDocType == "PO"))
                {
                    this.myRow["Transferable"] = CYDETOR.Data.Convert.BooleanToText(value);
                }
            }
        }

        public CYDETOR.Data.DBString UOM
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["UOM"]);
            }
            set
            {
                this.myRow["UOM"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString UserUOM
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["UserUOM"]);
            }
            set
            {
                this.myRow["UserUOM"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBDecimal UnitPrice
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["UnitPrice"]);
            }
            set
            {
                // Prices are rounded to purchase price precision, which is separate from the
                // currency rounding used for SubTotal and Tax.
                this.myRow["UnitPrice"] = ((CYDETOR.TelroNex.Settings.BaseDecimalSetting) CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(this.myDBSetting)).RoundToPurchasePriceDBObject(value);
            }
        }
    }
}
