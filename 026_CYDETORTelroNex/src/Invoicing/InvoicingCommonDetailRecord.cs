/*
 * Wraps one invoicing detail DataRow in typed properties that read and write its columns by name.
 * Getters turn the raw column object into CYDETOR.Data wrapper types through CYDETOR.Data.Convert,
 * and setters turn values back into column objects. Decimal setters send each value through the
 * DecimalSetting fetched in the constructor. Quantity, currency or percent rounding is chosen per
 * column before storing. Attributes on the properties tell the surrounding record framework which
 * columns are keys, read-only, lookups or combo boxes. The only business rule checked here is the
 * ItemCode setter's refusal to change the item on a row that came from a transfer.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Every property works on myRow, the row held by BaseRecord, so a record object is only as
    /// valid as the row it was built with.
    /// </summary>
    public class InvoicingCommonDetailRecord : BaseRecord
    {
        /// <summary>
        /// Set once in the constructor and used by every rounded setter, so all quantities and
        /// amounts on this record follow the same decimal rules for the given database setting.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// The dbSetting is used only to obtain the DecimalSetting and is not kept; the row itself
        /// goes to the base constructor.
        /// </summary>
        public InvoicingCommonDetailRecord(DBSetting dbSetting, DataRow row) : base(row)
        {
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }
        
        /// <summary>
        /// Hands out the wrapped row itself, so writes made through it skip the rounding and the
        /// ItemCode transfer guard that the typed setters apply.
        /// </summary>
        public DataRow DataRow
        {
            get
            {
                return myRow;
            }
        }

        /// <summary>
        /// Marked as primary key and read-only, with a getter only, so the detail key can be read
        /// here but never assigned through this class.
        /// </summary>
        [ReadOnlyRecord(), PrimaryKey()]
        public long DtlKey
        {
            get
            {
                return Convert.ToInt64(myRow["DtlKey"]);
            }
        }

        /// <summary>
        /// Links the detail line to its document header; read-only, with no setter.
        /// </summary>
        [ReadOnlyRecord()]
        public long DocKey
        {
            get
            {
                return Convert.ToInt64(myRow["DocKey"]);
            }
        }

        /// <summary>
        /// Seq is flagged as an import key and read-only, and this class gives no way to renumber a
        /// line.
        /// </summary>
        [ImportKey()]
        [ReadOnlyRecord()]
        public int Seq
        {
            get
            {
                return Convert.ToInt32(myRow["Seq"]);
            }
        }

        public CYDETOR.Data.DBString  Numbering
        {
            get
            {
                return Convert.ToDBString(myRow["Numbering"]);
            }
            set
            {
                myRow["Numbering"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Item lookup: both the stored value and the displayed text are Item.ItemCode,
        /// Item.Description is shown beside it, and the listed Item columns are hidden from the
        /// 500-pixel popup.
        /// </summary>
        [LookUpEditRecord(TableName = "Item", FieldName = "Item.CaptionForTransaction", DisplayMember = "Item.ItemCode", ValueMember = "Item.ItemCode", HideColumnNames = "CreatedTimeStamp, CreatedUserID, IncomeAccNo, CostAccNo, InvAccNo, PurchaseTaxRate, PurchaseTaxType, SalesTaxRate, SalesTaxType, InvalidItem, KitItem, KitItem, LastModified, LastModifiedUserID, MaxDiscount, MinPrice, StockUOM, SalesLocation, BinNo", DescriptionMember = "Item.Description", UseTableDesignSetting = false, AllowSyncColumnWidthByName = true, PopupWidth = 500)]
        [LinkedSourceLookupEditRecord()]
        public CYDETOR.Data.DBString ItemCode
        {
            get
            {
                return Convert.ToDBString(myRow["ItemCode"]);
            }
            set
            {
                // The transfer check runs only when the table has both FromDocType and
                // FullTransferOption columns; on tables without them any item code may be written.
                if(myRow.Table.Columns.Contains("FromDocType") && myRow.Table.Columns.Contains("FullTransferOption"))
                {
                    // Either mark blocks the change. Example: FromDocType "" and
                    // FullTransferOption DBNull lets the write through, while FromDocType with any
                    // text, or any non-null FullTransferOption, throws before the column is
                    // touched.
                    if(myRow["FromDocType"].ToString().Length > 0 || myRow["FullTransferOption"] != DBNull.Value)
                        throw new ItemCodeOfTransferRowNotAllowToChangeException();                    
                }

                myRow["ItemCode"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Two editors are described for the same column: a grid lookup over SelectableLocation and
        /// a plain lookup over Location. In both, the Location code is the stored value and the
        /// description column is shown beside it.
        /// </summary>
        [UseGridLookUpEdit(HideColumns="BinNo, LocationDescription, StockNo", DescriptionMember="LocationDescription", ValueMember="Location", DisplayMember="Location", UseTableDesignSetting=false, DisplayAllValue=false, UseVisibleIndexAsTabIndex=true, AllowSyncColumnWidthByName = true, TableName="SelectableLocation", FieldName="SelectableLocation.Location", PopupWidth=400)]
        [LookUpEditRecord(TableName = "Location", FieldName = "Location.Location", DisplayMember = "Location.Location", ValueMember = "Location.Location", HideColumnNames = "BinNo, StockNo", DescriptionMember = "Location.Description", UseTableDesignSetting = false)]
        public CYDETOR.Data.DBString Location
        {
            get
            {
                return Convert.ToDBString(myRow["Location"]);
            }
            set
            {
                myRow["Location"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Description
        {
            get
            {
                return Convert.ToDBString(myRow["Description"]);
            }
            set
            {
                myRow["Description"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString FurtherDescription
        {
            get
            {
                return Convert.ToDBString(myRow["FurtherDescription"]);
            }
            set
            {
                // A non-null value is converted with Rtf.ToArialRichText before storing, so
                // reading the property back returns the rich-text form rather than the plain
                // string that was assigned. A null value is stored as given.
                if (value.HasValue)
                {
                    myRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                }
                else
                {
                    myRow["FurtherDescription"] = Convert.ToDBObject(value);
                }
            }
        }

        [LookUpEditRecord(TableName = "Project", FieldName = "Project.Code", DisplayMember = "Project.Code", ValueMember = "Project.Code", HideColumnNames = "CreatedTimeStamp, CreatedUserID, IncomeAccNo, CostAccNo, InvAccNo, PurchaseTaxRate, PurchaseTaxType, SalesTaxRate, SalesTaxType,  LastModified, LastModifiedUserID, MaxDiscount, MinPrice", DescriptionMember = "Project.Description", UseTableDesignSetting = false)]
        public CYDETOR.Data.DBString ProjNo
        {
            get
            {
                return Convert.ToDBString(myRow["ProjNo"]);
            }
            set
            {
                myRow["ProjNo"] = Convert.ToDBObject(value);
            }
        }

        [LookUpEditRecord(TableName="Dept", FieldName="Dept.Code", DisplayMember="Dept.Code", ValueMember="Dept.Code", HideColumnNames="CreatedTimeStamp, CreatedUserID, IncomeAccNo, CostAccNo, InvAccNo, PurchaseTaxRate, PurchaseTaxType, SalesTaxRate, SalesTaxType,  LastModified, LastModifiedUserID, MaxDiscount, MinPrice", DescriptionMember="Dept.Description", UseTableDesignSetting=false)]
        public CYDETOR.Data.DBString DeptNo
        {
            get
            {
                return Convert.ToDBString(myRow["DeptNo"]);
            }
            set
            {
                myRow["DeptNo"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// UserUOM is chosen from ItemUOM.UOM with no blank entry allowed. UOM below is a separate
        /// column with no editor attribute and no link to this one in this class.
        /// </summary>
        [UseComboBoxEdit(TableName = "ItemUOM", FieldName = "ItemUOM.UOM", AllowBlankItem=false)]
        public CYDETOR.Data.DBString UserUOM
        {
            get
            {
                return Convert.ToDBString(myRow["UserUOM"]);
            }
            set
            {
                myRow["UserUOM"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString UOM
        {
            get
            {
                return Convert.ToDBString(myRow["UOM"]);
            }
            set
            {
                myRow["UOM"] = Convert.ToDBObject(value);
            }
        }

        [QuantityRecord()]
        public CYDETOR.Data.DBDecimal Qty
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Qty"]);
            }
            set
            {
                // Quantities are stored only after quantity rounding; FOCQty follows the same
                // rule.
                myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value);
            }
        }

        /// <summary>
        /// Rate has no setter, so it can be read through this record but not assigned.
        /// </summary>
        public CYDETOR.Data.DBDecimal Rate
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Rate"]);
            }
        }

        /// <summary>
        /// SmallestQty and SmallestUnitPrice are getter-only and marked read-only.
        /// </summary>
        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal SmallestQty
        {
            get
            {
                return Convert.ToDBDecimal(myRow["SmallestQty"]);
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal SmallestUnitPrice
        {
            get
            {
                return Convert.ToDBDecimal(myRow["SmallestUnitPrice"]);
            }
        }

        /// <summary>
        /// Discount is kept as a string column with no rounding, while DiscountAmt below is a
        /// decimal rounded to currency precision.
        /// </summary>
        public CYDETOR.Data.DBString Discount
        {
            get
            {
                return Convert.ToDBString(myRow["Discount"]);
            }
            set
            {
                myRow["Discount"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBDecimal DiscountAmt
        {
            get
            {
                return Convert.ToDBDecimal(myRow["DiscountAmt"]);
            }
            set
            {
                myRow["DiscountAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        /// <summary>
        /// ValidIfNotInTable=true on this lookup lets the editor accept a tax code that is not
        /// found in TaxCode.
        /// </summary>
        [LookUpEditRecord(TableName="TaxCode", FieldName="TaxCode.Code", DisplayMember="TaxCode.Code", ValueMember="TaxCode.Code", HideColumnNames="CreatedTimeStamp, CreatedUserID, GainPosToAccNo, IsEmptyRow,  GainNegToAccNo, LossPosToAccNo, LossNegToAccNo, LastModified, LastModifiedUserID, MetaData, ValidFrom, ValidTo, SupplyType, IsMain", DescriptionMember="TaxCode.Description", UseTableDesignSetting=false, ValidIfNotInTable=true)]
        public CYDETOR.Data.DBString TaxType
        {
            get
            {
                return Convert.ToDBString(myRow["TaxType"]);
            }
            set
            {
                myRow["TaxType"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBDecimal TaxRate
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxRate"]);
            }
            set
            {
                // The tax rate is written through the currency rounding rule, the same one used
                // for amounts.
                myRow["TaxRate"] = myDecimalSetting.RoundToCurrencyDBObject(value); ;
            }
        }

        public CYDETOR.Data.DBDecimal TaxableAmt
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxableAmt"]);
            }
            set
            {
                myRow["TaxableAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value); ;
            }
        }

        /// <summary>
        /// The local and tax-currency taxable amounts are read-only, with getters only.
        /// </summary>
        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal LocalTaxableAmt
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalTaxableAmt"]);
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal TaxCurrencyTaxableAmt
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxCurrencyTaxableAmt"]);
            }
        }

        /// <summary>
        /// TaxAdjustment carries the NegSignChangeRecord marker and is rounded to currency before
        /// storing.
        /// </summary>
        [NegSignChangeRecord()]
        public CYDETOR.Data.DBDecimal TaxAdjustment
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxAdjustment"]);
            }
            set
            {
                myRow["TaxAdjustment"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        /// <summary>
        /// Marked read-only for editing, yet the code still has a setter that rounds to currency.
        /// </summary>
        [ReadOnlyRecord()]
        [NegSignChangeRecord()]
        public CYDETOR.Data.DBDecimal LocalTaxAdjustment
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalTaxAdjustment"]);
            }
            set
            {
                myRow["LocalTaxAdjustment"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        /// <summary>
        /// Tax, LocalTax and TaxCurrencyTax expose getters only.
        /// </summary>
        public CYDETOR.Data.DBDecimal Tax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Tax"]);
            }
        }

        public CYDETOR.Data.DBDecimal LocalTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalTax"]);
            }
        }

        public CYDETOR.Data.DBDecimal TaxCurrencyTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxCurrencyTax"]);
            }
        }

        public CYDETOR.Data.DBDecimal SubTotal
        {
            get
            {
                return Convert.ToDBDecimal(myRow["SubTotal"]);
            }
            set
            {
                // SubTotal can be written, with currency rounding; SubTotalExTax and LocalSubTotal
                // below are read-only.
                myRow["SubTotal"] = myDecimalSetting.RoundToCurrencyDBObject(value); ;
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal SubTotalExTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["SubTotalExTax"]);
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal LocalSubTotal
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalSubTotal"]);
            }
        }

        /// <summary>
        /// The flag is stored as text: BooleanToText on write and TextToBoolean on read.
        /// </summary>
        public bool PrintOut
        {
            get
            {
                return Convert.TextToBoolean(myRow["PrintOut"]);
            }
            set
            {
                myRow["PrintOut"] = Convert.BooleanToText(value);
            }
        }

        /// <summary>
        /// The combo offers exactly seven types with no blank entry, and "Normal" is the declared
        /// default.
        /// </summary>
        [DefaultValue("Normal")]
        [UseComboBoxEdit(Items = "Normal, Discount, Tax, Charges, Rounding, Deposit, Miscellaneous", AllowBlankItem = false)]
        public CYDETOR.Data.DBString DtlType
        {
            get
            {
                return Convert.ToDBString(myRow["DtlType"]);
            }
            set
            {
                myRow["DtlType"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBDecimal CalcByPercent
        {
            get
            {
                return Convert.ToDBDecimal(myRow["CalcByPercent"]);
            }
            set
            {
                // Percent values use the percent rounding rule, not the currency or quantity one.
                myRow["CalcByPercent"] = myDecimalSetting.RoundToPercentDBObject(value);
            }
        }

        /// <summary>
        /// Marked read-only but still settable in code, stored as text like PrintOut.
        /// </summary>
        [ReadOnlyRecord()]
        public bool AddToSubTotal
        {
            get
            {
                return Convert.TextToBoolean(myRow["AddToSubTotal"]);
            }
            set
            {
                myRow["AddToSubTotal"] = Convert.BooleanToText(value);
            }
        }

        [QuantityRecord()]
        public CYDETOR.Data.DBDecimal FOCQty
        {
            get
            {
                return Convert.ToDBDecimal(myRow["FOCQty"]);
            }
            set
            {
                myRow["FOCQty"] = myDecimalSetting.RoundToQuantityDBObject(value);
            }
        }
    }
}
