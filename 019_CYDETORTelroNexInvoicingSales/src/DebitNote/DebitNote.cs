/*
 * Models a sales debit note on top of SalesWithStockDocument. It validates and stamps the master
 * and detail rows, then hands the whole document to DebitNoteCommand.SaveData. It wraps detail
 * rows created by the base-class helpers as DebitNoteDetail objects, and forwards data and row
 * events to script methods of fixed names. InternalSave is the core path: base save checks,
 * tax-date and currency-rate rules, per-row quantity and location checks, account-number
 * validation, credit control and audit fields, in that order, before saving and switching the
 * action to Modify. Master row fields are exposed as typed properties that convert between the
 * stored values and .NET types.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Data;

using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.CommonAccounting;

using Convert = CYDETOR.Data.Convert;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    public class DebitNote : SalesWithStockDocument, IImportExport
    {
        DebitNoteCommand myCommand;
        bool myIsApplyBonusPoint;
        PostingGroup myPostingGroup;

        /// <summary>
        /// Raised from InternalSave with the rows returned by GetAbnormalAccountRows, right before
        /// InvalidAccNoException is thrown; a handler cannot prevent that exception.
        /// </summary>
        public event InvalidAccountNoEventHandler InvalidAccountNoEvent;
        public event EnterTotalCostEventHandler EnterTotalCostEvent;

        #region Constructor and Destructor

        /// <summary>
        /// Passes the fixed "DN" string to the base together with the command, data set and action.
        /// Bonus-point support is decided once here from whether MemberNo has a value. The posting
        /// group is looked up for the debtor code held at construction time.
        /// </summary>
        internal DebitNote(DebitNoteCommand command, DataSet ds, Action aAction)
            : base("DN", command, ds, aAction)
        {
            this.myCommand = command;
            this.myFunctionNameForPeriodLockException = "DebitNote";
            this.myIsApplyBonusPoint = base.MemberNo.HasValue;
            this.myPostingGroup = InvoicingHelper.GetPostingGroup(this.DebtorCode, this.myCommand.DBSetting, false);
        }


        /// <summary>
        /// Drops the command reference only on explicit disposal; the base call stays last so its
        /// cleanup still runs after this class has released its own field.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                myCommand = null;
            }
            base.Dispose(disposing); //base must be in tail
        }

        /// <summary>
        /// The command this document was created with; it is null after Dispose(true).
        /// </summary>
        public DebitNoteCommand DebitNoteCommand
        {
            get { return myCommand; }
        }

        /// <summary> This property is now obsolete. Use "Action" property instead.</summary>
        [Obsolete("Use Action property instead.")]
        public Action DebitNoteAction
        {
            get { return myAction; }
        }
        /// <summary> This property is now obsolete. Use "DataSet" property instead.</summary>
        [Obsolete("Use DataSet property instead.")]
        public DataSet DebitNoteDataSet
        {
            get { return myDataSet; }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Validates and normalises the document, then saves it through DebitNoteCommand. A thrown
        /// exception stops the save before SaveData is called, but fields adjusted by earlier
        /// steps, such as the tax date, rates and FOC keys, stay changed on the rows.
        /// </summary>
        protected override void InternalSave()
        {
            // The base checks run first, so every check below only sees a document the base save
            // already accepted.
            base.InternalSave();

            // Serial-number quantity checks apply only when the note posts to stock.
            if (this.PostToStock)
                this.CheckSerialNumberQuantityNotMatch();

            CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.ValidateItemPackage(this.myCommand.DBSetting, base.DataTableDetail, base.DataTablePackageDetail, this.DocDate, true, true);

            // A tax date is kept only when the tax base currency is "MYR" and the tax date differs
            // from the document date; otherwise it is cleared, so a tax date equal to the document
            // date is stored as null.
            if (myCommonCommand.TaxBaseCurrencyCode != "MYR" || (this.TaxDate.HasValue && this.DocDate.Value.CompareTo(this.TaxDate.Value) == 0))
            {
                this.TaxDate = DBNull.Value;
            }

            // Any tax date left here differs from the document date. An earlier tax date is
            // rejected. A later one is rejected unless the GST setting
            // DocDateAndTaxDateDifferentRefDocList holds a non-empty value. For example, document
            // day 10 with tax day 5 throws TaxDateLesserThanCurrentDocLmt, while tax day 15 passes
            // only when that setting is filled.
            if (myCommonCommand.TaxBaseCurrencyCode == "MYR")
            {
                if (this.TaxDate.HasValue)
                {
                    if (this.DocDate.Value.CompareTo(this.TaxDate.Value) > 0)
                    {
                        throw new AppException(Localizer.GetString(CommonStringId.TaxDateLesserThanCurrentDocLmt, myGeneralSetting.FormatDate(this.TaxDate.Value)));
                    }
                    else if (this.DocDate.Value.CompareTo(this.TaxDate.Value) != 0 && CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(myDBSetting).GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.DocDateAndTaxDateDifferentRefDocList).Length == 0)
                    {
                        throw new AppException(Localizer.GetString(CommonStringId.TaxDateDifferentRefDocListExist));
                    }
                }
            }

            // A document in the local currency always carries rate 1. This runs before the
            // tax-rate steps so that they copy the corrected rate.
            if ((this.CurrencyCode == myGeneralSetting.LocalCurrencyCode) && this.CurrencyRate != 1)
            {
                this.CurrencyRate = 1;
            }

            // When tax is based on the local currency, or no tax base currency is set, the tax
            // conversion rate follows the document rate unless the AllowDifferentGSTCurrencyRate
            // registry flag is on. For example, a foreign-currency note at rate 4.2 with
            // ToTaxCurrencyRate 4.0 is set to 4.2.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                if (this.ToTaxCurrencyRate != this.CurrencyRate && !myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
                {
                    this.ToTaxCurrencyRate = this.CurrencyRate;
                }
            }

            // When the document is already in the tax currency, no conversion applies and the tax
            // rate is forced to 1, overriding the step above. An empty tax base currency counts as
            // the local currency here.
            if ((myCommonCommand.TaxBaseCurrencyCode.Length == 0 && this.CurrencyCode == myGeneralSetting.LocalCurrencyCode)
                 || myCommonCommand.TaxBaseCurrencyCode == this.CurrencyCode)
            {
                if (this.ToTaxCurrencyRate != 1)
                {
                    this.ToTaxCurrencyRate = 1;
                }
            }

            foreach (System.Data.DataRow row in this.GetValidDetailRows())
            {
                decimal foc = Convert.ToDecimal(row["FOCQty"]);
                decimal qty = Convert.ToDecimal(row["Qty"]);
                // Qty and FOCQty must not have opposite signs: 5 and -1 throws, while 5 and 0, or
                // 0 and -1, pass.
                if (qty > 0 && foc < 0 || qty < 0 && foc > 0)
                {
                    throw new QtyAndFOCQtyMustHaveSameSignException();
                }

                // A row with an item code needs a location; rows without an item code may leave it
                // empty.
                if (row["ItemCode"] != DBNull.Value && row["Location"] == DBNull.Value)
                {
                    throw new LocationNotAllowDBNullException();
                }

                CommonFunction.CheckDiscountFormat(row["Discount"].ToString(), row["ItemCode"].ToString());

                //set focdtlkey here
                if (foc != 0 && row["FOCDtlKey"] == DBNull.Value)
                {
                    // Rows with a free quantity get a new global key only once; an existing
                    // FOCDtlKey is kept across saves.
                    row["FOCDtlKey"] = myCommand.NewGlobalUniqueKey();
                }
            }

            CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myCommand.DBSetting);
            // Account numbers are checked only on rows that are not of type 'S', do not belong to
            // a package and have a non-zero subtotal, taken in Seq order.
            DataRow[] rows = this.DataTableDetail.Select("DtlType <> 'S' AND PackageDocKey IS NULL" +
                " AND SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);

            DataRow[] abAccountRow = gl.GetAbnormalAccountRows(rows, "AccNo");
            // Package detail rows are checked only when the detail rows produced no result, so at
            // most one of the two sets is reported.
            if (abAccountRow == null || abAccountRow.Length == 0)
            {
                DataRow[] packageRow = this.DataTablePackageDetail.Select(" SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
                abAccountRow = gl.GetAbnormalAccountRows(packageRow, "AccNo");
            }

            // A non-null result notifies InvalidAccountNoEvent subscribers with those rows and
            // then aborts the save with InvalidAccNoException.
            if (abAccountRow != null)
            {
                if (InvalidAccountNoEvent != null)
                {
                    InvalidAccountNoEvent(abAccountRow);
                }

                throw new InvalidAccNoException();
            }

            // Credit control runs after all row checks and before any audit field is stamped.
            this.CheckCreditControl();

            // Discount and tax types across the detail and package tables must be consistent; a
            // mismatch is raised as TaxTypeNotConsistentBug.
            if (!InvoicingHelper.CheckIsValueDiscountTaxType(mydtDetail, mydtPackageDetail))
            {
                throw new TaxTypeNotConsistentBug();
            }

            DataRow masterRow = this.MasterRow;
            masterRow.BeginEdit();
            // The modification user and the server time are stamped on every save, except a modify
            // while myKeepLastModifiedInfo is set; a new document is always stamped.
            if (!myKeepLastModifiedInfo || this.myAction == Action.New)
            {
                masterRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                masterRow["LastModified"] = myDBSetting.GetServerTime();
            }
            // Creation fields are filled only when empty, copied from the modification fields, so
            // a first save records the same user and time in both.
            if (Convert.ToDateTime(masterRow["CreatedTimeStamp"]) == DateTime.MinValue)
            {
                masterRow["CreatedTimeStamp"] = masterRow["LastModified"];
            }
            if (masterRow["CreatedUserID"].ToString().Length == 0)
            {
                masterRow["CreatedUserID"] = masterRow["LastModifiedUserID"];
            }
            // LastUpdate goes up by one on every save; for example, 3 becomes 4.
            masterRow["LastUpdate"] = Convert.ToInt32(masterRow["LastUpdate"]) + 1;
            masterRow.EndEdit();
            // SaveData receives the whole document. Setting the action to Modify afterwards makes
            // any further save an update of the stored note.
            myCommand.SaveData(this);
            this.myAction = Action.Modify;
        }

        /// <summary>
        /// Appends a normal detail row and wraps it as a DebitNoteDetail; returns null when the
        /// base helper returns no record.
        /// </summary>
        public DebitNoteDetail AddDetail()
        {
            InvoicingCommonDetailRecord detail = this.InternalAddNormalDetail();
            if (detail == null)
            {
                return null;
            }
            return new DebitNoteDetail(detail.DataRow, this);
        }

        /// <summary>
        /// Same as AddDetail, but the new normal row is inserted before position index.
        /// </summary>
        public DebitNoteDetail InsertDetailBefore(int index)
        {
            InvoicingCommonDetailRecord dt = this.InternalInsertNormalDetailBefore(index);
            if (dt == null)
            {
                return null;
            }
            return new DebitNoteDetail(dt.DataRow, this);
        }

        /// <summary>
        /// Despite its name, this inserts the subtotal row before position index rather than
        /// appending it.
        /// </summary>
        public DebitNoteDetail AddSubTotalDetail(int index)
        {
            InvoicingCommonDetailRecord dt = this.InternalInsertSubTotalDetailBefore(index);
            if (dt == null)
            {
                return null;
            }
            return new DebitNoteDetail(dt.DataRow, this);
        }

        /// <summary>
        /// Inserts a percentage discount row before index with the given description and tax type;
        /// AddValueDiscountDetail below takes a fixed amount instead.
        /// </summary>
        public DebitNoteDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index)
        {
            InvoicingCommonDetailRecord dt = this.InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
            if (dt == null)
            {
                return null;
            }
            return new DebitNoteDetail(dt.DataRow, this);
        }

        public DebitNoteDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index)
        {
            InvoicingCommonDetailRecord dt = this.InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
            if (dt == null)
            {
                return null;
            }
            return new DebitNoteDetail(dt.DataRow, this);
        }

        /// <summary>
        /// Wraps the existing detail row with key dtlKey for editing; returns null when the base
        /// finds no such row.
        /// </summary>
        public DebitNoteDetail EditDetail(long dtlKey)
        {
            InvoicingCommonDetailRecord row = this.InternalEditDetail(dtlKey);
            if (row == null)
            {
                return null;
            }
            return new DebitNoteDetail(row.DataRow, this);
        }

        /// <summary>
        /// Adds an item package by package document key; the overload below takes the package code.
        /// Both return the package's row in the detail table, or null.
        /// </summary>
        public DebitNoteDetail AddPackage(long packageDocKey)
        {
            InvoicingCommonDetailRecord row = this.InternalAddPackage(packageDocKey);
            if (row == null)
            {
                return null;
            }

            return new DebitNoteDetail(row.DataRow, this);
        }

        public DebitNoteDetail AddPackage(string itemPackageCode)
        {
            InvoicingCommonDetailRecord row = this.InternalAddPackage(itemPackageCode);
            if (row == null)
            {
                return null;
            }

            return new DebitNoteDetail(row.DataRow, this);
        }

        /// <summary>
        /// Returns the base package detail record for the package row dtlKey without a debit-note
        /// wrapper.
        /// </summary>
        public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey)
        {
            return InternalAddPackageDetail(dtlKey);
        }

        public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey, int index)
        {
            return InternalInsertPackageDetailBefore(dtlKey, index);
        }
        #endregion

        #region Document Scripting

        /// <summary>
        /// Each script hook builds debit-note event arguments and calls the script method of that
        /// name, matched by the argument type. BeforeEdit lets a script veto editing by setting
        /// Cancel.
        /// </summary>
        protected internal override bool RunBeforeEditEvent()
        {
            DebitNoteBeforeEditEventArgs e = new DebitNoteBeforeEditEventArgs(this);
            ScriptObject.RunMethod("BeforeEdit", new Type[] { e.GetType() }, new object[] { e });
            return !e.Cancel;
        }

        protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            DebitNoteDetailColumnChangedEventArgs args = new DebitNoteDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }
        protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            DebitNoteMasterColumnChangedEventArgs args = new DebitNoteMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }
        protected override void RunNewDetailEvent(DataRow row)
        {
            DebitNoteNewDetailEventArgs e = new DebitNoteNewDetailEventArgs(this, row);
            ScriptObject.RunMethod("OnNewDetail", new Type[] { e.GetType() }, new object[] { e });
        }
        protected override void RunDetailDeletingEvent(DataRow row)
        {
            DebitNoteDetailDeletingEventArgs e = new DebitNoteDetailDeletingEventArgs(this, row);
            ScriptObject.RunMethod("OnDetailDeleting", new Type[] { e.GetType() }, new object[] { e });
        }
        protected override void RunDetailDeletedEvent()
        {
            DebitNoteDetailDeletedEventArgs e = new DebitNoteDetailDeletedEventArgs(this);
            ScriptObject.RunMethod("OnDetailDeleted", new Type[] { e.GetType() }, new object[] { e });
        }

        //for packages.
        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            DebitNoteNewItemPackageEventArgs e = new DebitNoteNewItemPackageEventArgs(this, row, packageDetailRows);
            this.ScriptObject.RunMethod("OnNewItemPackage", new Type[] { e.GetType() }, new object[] { e });
        }
        protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, ItemPackageMaintainanceDetail ipDetail)
        {
            // The package detail row is wrapped in a DebitNotePackageDetailRecord so the script
            // works with typed fields.
            DebitNoteAssignNewItemPackageDetailEventArgs e = new DebitNoteAssignNewItemPackageDetailEventArgs(this, packageMasterRow, new DebitNotePackageDetailRecord(dbSetting, packageDetailRow), ipDetail);
            this.ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { e.GetType() }, new object[] { e });
        }
        protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {
            DebitNotePackageDetailColumnChangedEventArgs args = new DebitNotePackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
            ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Returns false when the script set Cancel, which refuses the new detail row.
        /// </summary>
        protected override bool RunBeforeNewDetailEvent()
        {
            DebitNoteBeforeNewDetailEventArgs e = new DebitNoteBeforeNewDetailEventArgs(this);
            ScriptObject.RunMethod("BeforeNewDetail", new Type[] { e.GetType() }, new object[] { e });
            return !e.Cancel;
        }
        /// <summary>
        /// Returns false when the script set Cancel, which refuses the new package detail row.
        /// </summary>
        protected override bool RunBeforeNewPackageDetailEvent()
        {
            DebitNoteBeforeNewPackageDetailEventArgs e = new DebitNoteBeforeNewPackageDetailEventArgs(this);
            ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { e.GetType() }, new object[] { e });
            return !e.Cancel;
        }
        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            DebitNoteNewPackageDetailEventArgs e = new DebitNoteNewPackageDetailEventArgs(this, row, parentRow);
            ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { e.GetType() }, new object[] { e });
        }
        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            DebitNotePackageDetailDeletingEventArgs e = new DebitNotePackageDetailDeletingEventArgs(this, row, parentRow);
            ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { e.GetType() }, new object[] { e });
        }
        protected override void RunPackageDetailDeletedEvent()
        {
            DebitNotePackageDetailDeletedEventArgs e = new DebitNotePackageDetailDeletedEventArgs(this);
            ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { e.GetType() }, new object[] { e });
        }
        /// <summary>
        /// Returns true only when the script set Handled for this row's subtotal.
        /// </summary>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            DebitNoteCalcSubTotalEventArgs e = new DebitNoteCalcSubTotalEventArgs(this, row);
            ScriptObject.RunMethod("CalcSubTotal", new Type[] { e.GetType() }, new object[] { e });
            return e.Handled;
        }
        #endregion

        #region Bonus Point
        /// <summary>
        /// Shows or hides the master and detail bonus-point controls based on whether MemberNo had
        /// a value when this document was constructed; later changes to MemberNo do not affect it.
        /// </summary>
        public void ShowBonusPointControls()
        {
            this.ShowMasterBonusPointControls(myIsApplyBonusPoint);
            this.ShowDetailBonusPointControls(myIsApplyBonusPoint);
        }
        #endregion

        #region Account Template
        /// <summary>
        /// Public entry point to the base account-number refresh.
        /// </summary>
        public void RefreshAccNo()
        {
            base.InternalRefreshAccountNo();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Read-only; the stored value is converted to a long.
        /// </summary>
        public long ReferDocKey
        {
            get { return Convert.ToInt64(this.myRow["ReferDocKey"]); }
        }
        /// <summary>
        /// Boolean flags are stored as text and converted with TextToBoolean and BooleanToText.
        /// InternalSave reads this flag to decide on serial-number checks.
        /// </summary>
        public bool PostToStock
        {
            get { return Convert.TextToBoolean(this.myRow["PostToStock"]); }
            set { this.myRow["PostToStock"] = Convert.BooleanToText(value); }
        }
        public bool PostToGL
        {
            get { return Convert.TextToBoolean(this.myRow["PostToGL"]); }
            set { this.myRow["PostToGL"] = Convert.BooleanToText(value); }
        }
        /// <summary>
        /// DBString properties read through ToDBString and write through ToDBObject.
        /// </summary>
        public DBString OurInvoiceNo
        {
            get { return Convert.ToDBString(this.myRow["OurInvoiceNo"]); }
            set { this.myRow["OurInvoiceNo"] = Convert.ToDBObject(value); }
        }
        public bool ReallocatePurchaseByProject
        {
            get { return Convert.TextToBoolean(this.myRow["ReallocatePurchaseByProject"]); }
            set { this.myRow["ReallocatePurchaseByProject"] = Convert.BooleanToText(value); }
        }
        /// <summary>
        /// Read-only on this document; no setter is exposed.
        /// </summary>
        public long ReallocatePurchaseByProjectJEDocKey
        {
            get { return Convert.ToInt64(this.myRow["ReallocatePurchaseByProjectJEDocKey"]); }
        }
        public DBString ReallocatePurchaseByProjectNo
        {
            get { return Convert.ToDBString(this.myRow["ReallocatePurchaseByProjectNo"]); }
            set { this.myRow["ReallocatePurchaseByProjectNo"] = Convert.ToDBObject(value); }
        }
        public bool CalcDiscountOnUnitPrice
        {
            get { return Convert.TextToBoolean(this.myRow["CalcDiscountOnUnitPrice"]); }
            set { this.myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
        }
        public DBString TaxDocNo
        {
            get { return Convert.ToDBString(this.myRow["TaxDocNo"]); }
            set { this.myRow["TaxDocNo"] = Convert.ToDBObject(value); }
        }
        public DBString Reason
        {
            get { return Convert.ToDBString(this.myRow["Reason"]); }
            set { this.myRow["Reason"] = Convert.ToDBObject(value); }
        }
        public DBString DNType
        {
            get { return Convert.ToDBString(this.myRow["DNType"]); }
            set { this.myRow["DNType"] = Convert.ToDBObject(value); }
        }
        #endregion
    }
}
