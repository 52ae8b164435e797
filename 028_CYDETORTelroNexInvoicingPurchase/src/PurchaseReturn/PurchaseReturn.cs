/*
 * Models a purchase return document held in a DataSet. PurchaseReturn builds on the stock-posting
 * purchase document base. InternalSave runs a chain of checks and normalisations, stamps the
 * master row and then hands the document to its PurchaseReturnCommand's SaveData.
 * UpdateDetailAccountNo picks GL accounts for detail lines. The methods that return
 * PurchaseReturnDetail call the base Internal* helpers and wrap the row they get back. The
 * Run*Event overrides pass base-class hooks on to named script methods.
 * PurchaseReturnCommonMasterRecord exposes master columns over a DataRow, and PurchaseReturnRecord
 * adds a cached array of detail rows that it refreshes after its own adds and deletes.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using System.IO;
using CYDETOR.TelroNex.ContextException;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    /*-------------------------------
    #header-begin
      <subject>
      Purchase Return
      </subject>
      <overview>
      Represents a Purchase Return document.
      </overview>
    #header-end
    -------------------------------*/
    public class PurchaseReturn : PurchaseWithStockDocument, IImportExport
    {
        /// <summary>
        /// Command that created this document. InternalSave uses its DBSetting, NewGlobalUniqueKey
        /// and SaveData, and explicit disposal sets it to null, so none of these can run after
        /// Dispose(true).
        /// </summary>
        private PurchaseReturnCommand myCommand = null;

        /// <summary>
        /// Read from the registry once, in the constructor, so a registry change made later is not
        /// seen by an instance that already exists.
        /// </summary>
        private String myPurchaseAccountID;
        private String myDiscountID;
        /// <summary>
        /// Looked up from CreditorCode as it stands at construction; nothing in this class
        /// refreshes it if the creditor changes later.
        /// </summary>
        private PostingGroup myPostingGroup = null;

        /// <summary>
        /// Raised during save when over-transferred quantities are found; a false return aborts the
        /// save. With no subscriber the save goes on (see ShowOverTransferedQty).
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;

        /// <summary>
        /// Raised with the offending rows just before InternalSave throws InvalidAccNoException; a
        /// handler can inspect the rows but cannot stop the exception.
        /// </summary>
        public event InvalidAccountNoEventHandler InvalidAccountNoEvent;

        private DBString myDetailDiscount = new DBString(DBNull.Value);

        /// <summary>
        /// Passes "PR" as the document type to the base; InternalSave's duplicate supplier CN query
        /// reads the table of the same name.
        /// </summary>
        internal PurchaseReturn(PurchaseReturnCommand command, DataSet ds, Action aAction)
            : base("PR", command, ds, aAction)
        {
            myCommand = command;
            // Name under which period-lock failures for this document are reported.
            myFunctionNameForPeriodLockException = "PurchaseReturn";

            myPurchaseAccountID = myDBReg.GetString(new TelroNex.RegistryID.DefaultAccount.PurchaseReturnAccountID());
            myDiscountID = myDBReg.GetString(new TelroNex.RegistryID.DefaultAccount.PurchaseDiscountAccountID());

            myPostingGroup = InvoicingHelper.GetPostingGroup(CreditorCode, myCommand.DBSetting, true);
        }

        /// <summary>
        /// The command reference is dropped only on explicit disposal (disposing true), and the
        /// base then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                myCommand = null;
            }
            base.Dispose(disposing);
        }

        public PurchaseReturnCommand PurchaseReturnCommand
        {
            get { return myCommand; }
        }

        private decimal[] myFootersOrigAmount = new decimal[3];

        /// <summary>
        /// Runs the base save first, then checks in this order: duplicate supplier CN number,
        /// serial numbers, item packages, over-transfer, secondary and tax dates, currency rates,
        /// line quantities and locations, GL accounts and tax types. Some of these steps also
        /// rewrite fields such as DocDate2, TaxDate and the rates. The audit columns are written
        /// only after every check passes, and SaveData is the last step.
        /// </summary>
        protected override void InternalSave()
        {
            base.InternalSave();

            // When duplicates are not allowed, a non-empty supplier CN number must be unique per
            // creditor among other PR rows. DocKey<>? excludes this document, so saving it again
            // does not match its own row. An empty CN number skips the query.
            if (myAllowDuplicateSupplierDocumentNumber == false)
            {
                if (this.SupplierCNNo.ToString().Length > 0)
                {
                    Object o = myCommand.DBSetting.ExecuteScalar("SELECT DocNo FROM PR WHERE DocKey<>? AND SupplierCNNo=? AND CreditorCode=?",
                        DocKey, this.SupplierCNNo.ToString(), this.CreditorCode.ToString());
                    if (o != null)
                    {
                        // The message carries both the CN number and the DocNo of the document
                        // that already uses it.
                        throw new AppException(Localizer.GetString(PurchaseReturnStringId.ErrorMessage_UnableSaveRecordCNNo, 
                            this.SupplierCNNo.ToString(), o.ToString()));
                    }
                }
            }

            // Serial number quantities are checked only when the return posts to stock.
            if (this.PostToStock == true)
            {
                this.CheckSerialNumberQuantityNotMatch();
            }

            TelroNex.Stock.ItemPackage.ItemPackageHelper.ValidateItemPackage(myCommand.DBSetting, DataTableDetail, DataTablePackageDetail, (DateTime)DocDate, false, false);

            // A null table means no over-transfer was found. Otherwise the handler gets the rows
            // with askConfirmation false and can still veto the save.
            DataTable dt = PartialTransferHelper.GetOverTransferTable(myCommand.DBSetting, DataTableDetail, MasterRow);

            if (dt != null)
            {
                if (ShowOverTransferedQty(dt.DefaultView, false) == false)
                {
                    throw new AbortException();
                }
            }

            // b is true when DocDate is on or after the start of the fiscal year's actual data
            // period. DocDate2 is cleared when the document is earlier than that start, or when it
            // equals DocDate, so an equal second date is stored as null.
            bool b = ((DateTime)DocDate).CompareTo(myCommonCommand.FiscalYear.ActualDataStartPeriod.Date) >= 0;
            if (this.DocDate2.HasValue)
            {
                if (b == false || ((DateTime)this.DocDate).CompareTo((DateTime)this.DocDate2) == 0)
                {
                    this.DocDate2 = (DBDateTime)DBNull.Value;
                }
            }

            // Equal dates were cleared above, so a DocDate2 that is still set must be later than
            // DocDate; an earlier one is rejected.
            if (this.DocDate2.HasValue)
            {
                if (((DateTime)this.DocDate).CompareTo((DateTime)this.DocDate2) < 0)
                {
                    throw new AppException(Localizer.GetString(CommonStringId.ErrorMessage_DocumentDate2MustBeGreaterThanDocumentDate, 
                        myGeneralSetting.FormatDate((DateTime)this.DocDate2)));
                }
            }

            // TaxDate is kept only when the tax base currency is "MYR" and TaxDate differs from
            // DocDate. In every other case it is cleared, so a TaxDate equal to DocDate ends up
            // null.
            if (myCommonCommand.TaxBaseCurrencyCode != "MYR" || (this.TaxDate.HasValue && ((DateTime)this.DocDate).CompareTo((DateTime)this.TaxDate) == 0))
            {
                this.TaxDate = (DBDateTime)DBNull.Value;
            }

            // After the clearing above, a TaxDate that is still set always differs from DocDate.
            // An earlier one fails the first check, and a later one passes only when the
            // CustomFormulaSST setting string is non-empty.
            if (myCommonCommand.TaxBaseCurrencyCode == "MYR")
            {
                if (this.TaxDate.HasValue)
                {
                    if (((DateTime)this.DocDate).CompareTo((DateTime)this.TaxDate) > 0)
                    {
                        throw new AppException(Localizer.GetString(CommonStringId.ErrorMessage_TaxDateMustBeGreaterThanDocumentDate, 
                            myGeneralSetting.FormatDate((DateTime)this.TaxDate)));
                    }

                    if (((DateTime)this.DocDate).CompareTo((DateTime)this.TaxDate) != 0 && GL.GSTSetting.GSTSettingCommand.Create(myDBSetting).GetGSTSettingInString(GL.GSTSetting.GSTSettingName.CustomFormulaSST).Length == 0)
                    {
                        throw new AppException(Localizer.GetString(CommonStringId.ErrorMessage_TaxDateNotEqualToDocumentDate));
                    }
                }
            }

            // A document in local currency always gets rate 1; a stored 1.05, for example, is
            // reset to 1.
            if ((string)this.CurrencyCode == myGeneralSetting.LocalCurrencyCode && (decimal)this.CurrencyRate != 1)
            {
                this.CurrencyRate = (DBDecimal)1m;
            }

            // When the tax base currency is empty or equal to the local currency,
            // ToTaxCurrencyRate is copied from CurrencyRate unless the
            // AllowDifferentGSTCurrencyRate registry flag is set.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                if ((decimal)this.ToTaxCurrencyRate != (decimal)this.CurrencyRate && myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()) == false)
                {
                    this.ToTaxCurrencyRate = this.CurrencyRate;
                }
            }

            // && binds tighter than ||. The tax rate is forced to 1 when no tax base currency is
            // set and the document is in local currency, or when the document's currency is the
            // tax base currency. This runs after the copy above, so in those cases 1 wins over the
            // copied rate.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 && (string)this.CurrencyCode == myGeneralSetting.LocalCurrencyCode ||
                myCommonCommand.TaxBaseCurrencyCode == (string)this.CurrencyCode)
            {
                if ((decimal)this.ToTaxCurrencyRate != 1)
                {
                    this.ToTaxCurrencyRate = (DBDecimal)1m;
                }
            }

            // Only valid detail rows are checked, as returned by GetValidDetailRows.
            DataRow[] details = GetValidDetailRows();

            foreach (DataRow row in details)
            {
                // Qty and FOCQty must both be zero or positive; a negative value throws its own
                // exception type.
                decimal qty = Convert.ToDecimal(row["Qty"]);
                if (qty < 0)
                {
                    throw new NotAllowNegativeQuantityException();
                }
                decimal focQty = Convert.ToDecimal(row["FOCQty"]);
                if (focQty < 0)
                {
                    throw new NotAllowNegativeFOCQuantityException();
                }
                if (qty > 0 && focQty < 0 || qty < 0 && focQty > 0)
                {
                    throw new QtyAndFOCQtyMustHaveSameSignException();
                }

                // A line with an item code needs a location. A line without an item code may leave
                // the location null.
                if (row["ItemCode"] != DBNull.Value && row["Location"] == DBNull.Value)
                {
                    throw new LocationNotAllowDBNullException();
                }
                // A line with a free-of-charge quantity gets a new global key only when it has
                // none, so the key stays the same across later saves.
                if (focQty != 0)
                {
                    if (row["FOCDtlKey"] == DBNull.Value)
                    {
                        row["FOCDtlKey"] = myCommand.NewGlobalUniqueKey();
                    }

                }
            }

            // Checks accounts on non-subtotal lines that have no PackageDocKey and a non-zero
            // SubTotal, in Seq order. Package detail lines are checked only when the main lines
            // yield no abnormal rows, so only one group is reported.
            TelroNex.GL.GL gl = TelroNex.GL.GL.Create(myCommand.DBSetting);
            DataRow[] hdr = DataTableDetail.Select("DtlType <> 'S' AND PackageDocKey IS NULL AND SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
            DataRow[] abnormalRows = gl.GetAbnormalAccountRows(hdr, "AccNo");

            if (abnormalRows == null || abnormalRows.Length == 0)
            {
                DataRow[] packagehdr = DataTablePackageDetail.Select(" SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
                abnormalRows = gl.GetAbnormalAccountRows(packagehdr, "AccNo");
            }

            // Any non-null result raises InvalidAccountNoEvent if it has a subscriber, then always
            // throws.
            if (abnormalRows != null)
            {
                if (this.InvalidAccountNoEvent != null)
                    this.InvalidAccountNoEvent(abnormalRows);
                throw new InvalidAccNoException();
            }

            // CheckIsValueDiscountTaxType must accept both the detail and the package detail
            // tables, otherwise the save fails with TaxTypeNotConsistentBug.
            if (!InvoicingHelper.CheckIsValueDiscountTaxType(mydtDetail, mydtPackageDetail))
            {
                throw new TaxTypeNotConsistentBug();
            }

            DataRow masterRow = this.MasterRow;
            // BeginEdit/EndEdit group the audit-column writes into one row edit.
            masterRow.BeginEdit();

            // Modification stamps are always written for a new document; for an existing one they
            // are skipped when myKeepLastModifiedInfo is set.
            if (this.myKeepLastModifiedInfo == false || myAction == Action.Create)
            {
                masterRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                masterRow["LastModified"] = myDBSetting.GetServerTime();
            }
            // Creation fields are copied from the modification stamp only while they are still
            // empty, so they record the first save and are not overwritten later.
            if (Convert.ToDateTime(masterRow["CreatedTimeStamp"]) == DateTime.MinValue)
                masterRow["CreatedTimeStamp"] = masterRow["LastModified"];
            if (masterRow["CreatedUserID"].ToString().Length == 0)
                masterRow["CreatedUserID"] = masterRow["LastModifiedUserID"];

            // LastUpdate goes up by one on each save, for example from 4 to 5.
            masterRow["LastUpdate"] = Convert.ToInt32(masterRow["LastUpdate"]) + 1;

            masterRow.EndEdit();

            // myAction becomes Modify only if SaveData returns without throwing. In Modify mode
            // AddPartialTransferDetail refuses new lines, and myKeepLastModifiedInfo can keep the
            // old stamps.
            myCommand.SaveData(this);
            myAction = Action.Modify;
        }

        /// <summary>
        /// Chooses a line's GL account in three tiers: the posting account group if one is set,
        /// else the group of the line's item, else the command's defaults. Discount lines ("D" or
        /// "V") prefer a purchase discount account and fall back to the purchase return account;
        /// other lines use the purchase return account.
        /// </summary>
        protected override void UpdateDetailAccountNo(DataRow row)
        {
            string dtlType = row["DtlType"].ToString();

            if (this.myPostingAccountGroupEntity != null)
            {
                if (dtlType == "D" || dtlType == "V")
                {
                    // A posting group with no discount code falls back to its purchase return
                    // code.
                    if (myPostingAccountGroupEntity.PurchaseDiscountCode != DBNull.Value)
                    {
                        row["AccNo"] = myPostingAccountGroupEntity.PurchaseDiscountCode;
                    }
                    else
                    {
                        row["AccNo"] = myPostingAccountGroupEntity.PurchaseReturnCode;
                    }
                }
                else
                {
                    row["AccNo"] = myPostingAccountGroupEntity.PurchaseReturnCode;
                }
            }
            else
            {
                String q;

                if (dtlType == "D" || dtlType == "V")
                {
                    // COALESCE gives discount lines the same preference in SQL: the discount code
                    // if it is not null, else the return code.
                    q = "SELECT COALESCE(A.PurchaseDiscountCode, A.PurchaseReturnCode) FROM ItemGroup A, Item B WHERE A.ItemGroup=B.ItemGroup AND B.ItemCode=?";
                }
                else
                {
                    q = "SELECT A.PurchaseReturnCode FROM ItemGroup A, Item B WHERE A.ItemGroup=B.ItemGroup AND B.ItemCode=?";
                }
                Object o = myDBSetting.ExecuteScalar(q, row["ItemCode"].ToString());

                // No matching row (an unknown item, or an item whose group does not join) or a
                // null account yields DBNull, which sends the line to the defaults below.
                if (o == null || o == DBNull.Value)
                {
                    row["AccNo"] = DBNull.Value;
                }
                else
                {
                    row["AccNo"] = o.ToString();
                }
            }

            // Default accounts also apply when the posting group itself supplied DBNull.
            if (row["AccNo"] == DBNull.Value)
            {
                if (dtlType == "D" || dtlType == "V")
                {
                    string accNo = myCommand.GetDefaultPurchaseDiscountCode().ToString();
                    if (accNo.Length > 0)
                    {
                        row["AccNo"] = accNo;
                    }
                    else
                    {
                        row["AccNo"] = myCommand.GetDefaultPurchaseReturnCode();
                    }
                }
                else
                {
                    row["AccNo"] = myCommand.GetDefaultPurchaseReturnCode();
                }

                // An empty default is stored as DBNull, so the row never holds an empty-string
                // account number.
                if (row["AccNo"].ToString().Length == 0)
                {
                    row["AccNo"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// With no subscriber the over-transfer is accepted; otherwise the handler's answer
        /// decides.
        /// </summary>
        private bool ShowOverTransferedQty(DataView dv, bool askConfirmation)
        {
            if (this.ConfirmOverTransferedQtyEvent == null)
                return true;
            else
                return this.ConfirmOverTransferedQtyEvent(myDBSetting, dv, askConfirmation);
        }

        /// <summary>
        /// This and the Add/Insert/Edit methods below return null when the base helper returns
        /// null; otherwise they wrap the row in a PurchaseReturnDetail tied to this document.
        /// </summary>
        public PurchaseReturnDetail AddDetail()
        {
            InvoicingCommonDetailRecord r = base.InternalAddNormalDetail();
            if (r == null)
            {
                return null;
            }
            return new PurchaseReturnDetail(r.DataRow, this);
        }

        /// <summary>
        /// The subtotal line is inserted before the row at index.
        /// </summary>
        public PurchaseReturnDetail AddSubTotalDetail(int index)
        {
            InvoicingCommonDetailRecord r = base.InternalInsertSubTotalDetailBefore(index);
            if (r == null)
            {
                return null;
            }
            return new PurchaseReturnDetail(r.DataRow, this);
        }

        public PurchaseReturnDetail InsertDetailBefore(int index)
        {
            InvoicingCommonDetailRecord r = base.InternalInsertNormalDetailBefore(index);
            if (r == null)
            {
                return null;
            }
            return new PurchaseReturnDetail(r.DataRow, this);
        }

        /// <summary>
        /// discountPercentage and taxType are passed to the base, which builds a percentage
        /// discount line before index.
        /// </summary>
        public PurchaseReturnDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index)
        {
            InvoicingCommonDetailRecord r = base.InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
            if (r == null)
            {
                return null;
            }
            return new PurchaseReturnDetail(r.DataRow, this);
        }

        /// <summary>
        /// Like AddDiscountDetail, but the discount is a fixed value instead of a percentage.
        /// </summary>
        public PurchaseReturnDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index)
        {
            InvoicingCommonDetailRecord r = base.InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
            if (r == null)
            {
                return null;
            }
            return new PurchaseReturnDetail(r.DataRow, this);
        }

        public PurchaseReturnDetail EditDetail(long dtlKey)
        {
            InvoicingCommonDetailRecord r = base.InternalEditDetail(dtlKey);
            if (r == null)
            {
                return null;
            }
            return new PurchaseReturnDetail(r.DataRow, this);
        }

        public PurchaseReturnDetail AddPackage(long packageDocKey)
        {
            InvoicingCommonDetailRecord r = base.InternalAddPackage(packageDocKey);
            if (r == null)
            {
                return null;
            }
            return new PurchaseReturnDetail(r.DataRow, this);
        }

        public PurchaseReturnDetail AddPackage(string itemPackageCode)
        {
            InvoicingCommonDetailRecord r = base.InternalAddPackage(itemPackageCode);
            if (r == null)
            {
                return null;
            }
            return new PurchaseReturnDetail(r.DataRow, this);
        }

        /// <summary>
        /// Package detail records are returned as the base creates them, without a
        /// PurchaseReturnDetail wrapper.
        /// </summary>
        public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey)
        {
            return InternalAddPackageDetail(dtlKey);
        }

        public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey, int index)
        {
            return InternalInsertPackageDetailBefore(dtlKey, index);
        }

        /// <summary>
        /// Lines can be transferred only from "PI" documents, and only while the document has not
        /// yet been saved (myAction is not Modify). The new line is placed after the last Seq among
        /// the valid rows.
        /// </summary>
        public PurchaseReturnPartialTransferDetail AddPartialTransferDetail(
            string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            if (fromDocType != "PI")
            {
                throw new ArgumentException("fromDocType must be PI.");
            }

            if (myAction == Action.Modify)
            {
                throw new AppException(Localizer.GetString(PurchaseReturnStringId.ErrorMessage_UnableAddPartialTransfer));
            }

            int seq = SeqUtils.GetLastSeq(this.GetValidDetailRows());
            return InternalAddPartialTransferDetail(seq, fromDocType, fromDocDtlKey, transferMaster);
        }

        private PurchaseReturnPartialTransferDetail InternalAddPartialTransferDetail(
            int seq, string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            // When the transferred line belongs to an item package, its package components are
            // transferred as well.
            DataRow row = base.InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);
            PurchaseReturnPartialTransferDetail detail = PurchaseReturnPartialTransferDetail.Create(
                this.mydtMaster, row, myCommand.DBSetting, transferMaster);

            if (row["PackageDocKey"] != DBNull.Value)
            {
                TransferFrom from = TransferHelper.DocumentTypeToTransferFrom(fromDocType);
                this.PerformItemPackageTransfer(from, detail.FromDocDtlKey, detail.DtlKey, true, true);
            }

            return detail;
        }

        /// <summary>
        /// Recomputes account numbers through the base, which can call UpdateDetailAccountNo for
        /// each line.
        /// </summary>
        public void RefreshAccNo()
        {
            base.InternalRefreshAccountNo();
        }

        #region Scripting Method

        /// <summary>
        /// Each Run* override wraps its arguments in a typed event-args object and calls the script
        /// method named in the string. The Before* hooks return the negation of Cancel, so a script
        /// that sets Cancel stops the action.
        /// </summary>
        protected internal override bool RunBeforeEditEvent()
        {
            PurchaseReturnBeforeEditEventArgs e = new PurchaseReturnBeforeEditEventArgs(this);
            this.ScriptObject.RunMethod("BeforeEdit", new Type[] { e.GetType() }, new Object[] { e });
            return !e.Cancel;
        }

        protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            PurchaseReturnDetailColumnChangedEventArgs e1 = new PurchaseReturnDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            this.ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { e1.GetType() }, new Object[] { e1 });
        }

        protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            PurchaseReturnMasterColumnChangedEventArgs e1 = new PurchaseReturnMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            this.ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { e1.GetType() }, new Object[] { e1 });
        }

        protected override void RunNewDetailEvent(DataRow row)
        {
            PurchaseReturnNewDetailEventArgs e = new PurchaseReturnNewDetailEventArgs(this, row);
            this.ScriptObject.RunMethod("OnNewDetail", new Type[] { e.GetType() }, new Object[] { e });
        }

        protected override void RunDetailDeletingEvent(DataRow row)
        {
            PurchaseReturnDetailDeletingEventArgs e = new PurchaseReturnDetailDeletingEventArgs(this, row);
            this.ScriptObject.RunMethod("OnDetailDeleting", new Type[] { e.GetType() }, new Object[] { e });
        }

        protected override void RunDetailDeletedEvent()
        {
            PurchaseReturnDetailDeletedEventArgs e = new PurchaseReturnDetailDeletedEventArgs(this);
            this.ScriptObject.RunMethod("OnDetailDeleted", new Type[] { e.GetType() }, new Object[] { e });
        }

        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            PurchaseReturnNewItemPackageEventArgs e = new PurchaseReturnNewItemPackageEventArgs(this, row, packageDetailRows);
            this.ScriptObject.RunMethod("OnNewItemPackage", new Type[] { e.GetType() }, new Object[] { e });
        }

        protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, 
            TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail)
        {
            PurchaseReturnAssignNewItemPackageDetailEventArgs e = new PurchaseReturnAssignNewItemPackageDetailEventArgs(this, 
                packageMasterRow, new PurchaseReturnPackageDetailRecord(dbSetting, packageDetailRow), ipDetail);
            this.ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { e.GetType() }, new Object[] { e });
        }

        protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {
            PurchaseReturnPackageDetailColumnChangedEventArgs e1 = new PurchaseReturnPackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
            this.ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { e1.GetType() }, new Object[] { e1 });
        }

        protected override bool RunBeforeNewDetailEvent()
        {
            PurchaseReturnBeforeNewDetailEventArgs e = new PurchaseReturnBeforeNewDetailEventArgs(this);
            this.ScriptObject.RunMethod("BeforeNewDetail", new Type[] { e.GetType() }, new Object[] { e });
            return !e.Cancel;
        }

        protected override bool RunBeforeNewPackageDetailEvent()
        {
            PurchaseReturnBeforeNewPackageDetailEventArgs e = new PurchaseReturnBeforeNewPackageDetailEventArgs(this);
            this.ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { e.GetType() }, new Object[] { e });
            return !e.Cancel;
        }

        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            PurchaseReturnNewPackageDetailEventArgs e = new PurchaseReturnNewPackageDetailEventArgs(this, row, parentRow);
            this.ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { e.GetType() }, new Object[] { e });
        }

        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            PurchaseReturnPackageDetailDeletingEventArgs e = new PurchaseReturnPackageDetailDeletingEventArgs(this, row, parentRow);
            this.ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { e.GetType() }, new Object[] { e });
        }

        protected override void RunPackageDetailDeletedEvent()
        {
            PurchaseReturnPackageDetailDeletedEventArgs e = new PurchaseReturnPackageDetailDeletedEventArgs(this);
            this.ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { e.GetType() }, new Object[] { e });
        }

        protected override void RunPartialTransferEvent(DataRow newRow, 
            string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            PurchaseReturnPartialTransferEventArgs e = new PurchaseReturnPartialTransferEventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            this.ScriptObject.RunMethod("OnPartialTransfer", new Type[] { e.GetType() }, new Object[] { e });
        }

        protected override void RunFullTransferOption1Event(DataRow newRow,         
            string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            PurchaseReturnFullTransferOption1EventArgs e = new PurchaseReturnFullTransferOption1EventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            this.ScriptObject.RunMethod("OnFullTransferOption1", new Type[] { e.GetType() }, new Object[] { e });
        }

        protected override void RunFullTransferOption2Event(DataRow newRow,
            string fromDocType, DataRow fromMasterRow)
        {
            PurchaseReturnFullTransferOption2EventArgs e = new PurchaseReturnFullTransferOption2EventArgs(this, newRow, fromDocType, fromMasterRow);
            this.ScriptObject.RunMethod("OnFullTransferOption2", new Type[] { e.GetType() }, new Object[] { e });
        }

        protected override void RunFullTransferOption3Event(DataRow newRow,
            string fromDocType)
        {
            PurchaseReturnFullTransferOption3EventArgs e = new PurchaseReturnFullTransferOption3EventArgs(this, newRow, fromDocType);
            this.ScriptObject.RunMethod("OnFullTransferOption3", new Type[] { e.GetType() }, new Object[] { e });
        }

        /// <summary>
        /// Returns the script's Handled flag, telling the caller whether the script already worked
        /// out the subtotal.
        /// </summary>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            PurchaseReturnCalcSubTotalEventArgs e = new PurchaseReturnCalcSubTotalEventArgs(this, row);
            this.ScriptObject.RunMethod("CalcSubTotal", new Type[] { e.GetType() }, new Object[] { e });
            return e.Handled;
        }

        #endregion

        /// <summary>
        /// Text-held flags below go through TextToBoolean and BooleanToText; DBString values are
        /// written back through ToDBObject.
        /// </summary>
        public DBString SupplierCNNo
        {
            get { return Convert.ToDBString(myRow["SupplierCNNo"]); }
            set { this.myRow["SupplierCNNo"] = Convert.ToDBObject(value); }
        }

        public bool PostToStock
        {
            get { return Convert.TextToBoolean(myRow["PostToStock"]); }
            set { this.myRow["PostToStock"] = Convert.BooleanToText(value); }
        }

        public bool PostToGL
        {
            get { return Convert.TextToBoolean(myRow["PostToGL"]); }
            set { this.myRow["PostToGL"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Read-only here; converted to long from the row on every read.
        /// </summary>
        public long ReferDocKey
        {
            get { return Convert.ToInt64(myRow["ReferDocKey"]); }
        }

        public bool CalcDiscountOnUnitPrice
        {
            get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
            set { this.myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
        }

        public DBString SupplierInvoiceNo
        {
            get { return Convert.ToDBString(myRow["SupplierInvoiceNo"]); }
            set { this.myRow["SupplierInvoiceNo"] = Convert.ToDBObject(value); }
        }

        public DBString Reason
        {
            get { return Convert.ToDBString(myRow["Reason"]); }
            set { this.myRow["Reason"] = Convert.ToDBObject(value); }
        }
    }

    /*-------------------------------
    #body-begin
      <subject>
      Purchase Return Detail
      </subject>
    #body-end
    -------------------------------*/
    public class PurchaseReturnDetail : PurchaseReturnDetailRecord
    {
        /// <summary>
        /// Internal constructor, so callers outside the assembly get instances only through
        /// PurchaseReturn's add and edit methods.
        /// </summary>
        internal PurchaseReturnDetail(DataRow row, PurchaseReturn doc)
            : base(row, doc)
        {
        }

        /// <summary>
        /// Exposes the wrapped row; PurchaseReturnRecord.NewDetail uses it to build a detail record
        /// for the new line.
        /// </summary>
        public DataRow DetailRow
        {
            get { return this.myRow; }
        }
    }

    /*-------------------------------
    #body-begin
      <subject>
      Purchase CommonMasterRecord 
      </subject>
    #body-end
    -------------------------------*/
    public class PurchaseReturnCommonMasterRecord : PurchaseCommonMasterRecord
    {
        /// <summary>
        /// Offers the same master-column accessors as PurchaseReturn, over any master DataRow plus
        /// a DBSetting, without needing a document object.
        /// </summary>
        internal PurchaseReturnCommonMasterRecord(DBSetting dbSetting, DataRow row) : base(dbSetting, row)
        {
        }

        public DBString SupplierCNNo
        {
            get { return Convert.ToDBString(myRow["SupplierCNNo"]); }
            set { this.myRow["SupplierCNNo"] = Convert.ToDBObject(value); }
        }

        public bool PostToStock
        {
            get { return Convert.TextToBoolean(myRow["PostToStock"]); }
            set { this.myRow["PostToStock"] = Convert.BooleanToText(value); }
        }


        public bool PostToGL
        {
            get { return Convert.TextToBoolean(myRow["PostToGL"]); }
            set { this.myRow["PostToGL"] = Convert.BooleanToText(value); }
        }

        public long ReferDocKey
        {
            get { return Convert.ToInt64(myRow["ReferDocKey"]); }
        }

        public bool CalcDiscountOnUnitPrice
        {
            get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
            set { this.myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
        }

        public DBString SupplierInvoiceNo
        {
            get { return Convert.ToDBString(myRow["SupplierInvoiceNo"]); }
            set { this.myRow["SupplierInvoiceNo"] = Convert.ToDBObject(value); }
        }

        public DBString Reason
        {
            get { return Convert.ToDBString(myRow["Reason"]); }
            set { this.myRow["Reason"] = Convert.ToDBObject(value); }
        }
    }


    /*-------------------------------
    #body-begin
      <subject>
      Purchase Return Record object
      </subject>
    #body-end
    -------------------------------*/
    public class PurchaseReturnRecord : PurchaseReturnCommonMasterRecord
    {
        /// <summary>
        /// Document that all detail operations are sent to.
        /// </summary>
        protected PurchaseReturn myPurchaseReturn;
        /// <summary>
        /// Snapshot of the valid detail rows. Indexes passed to GetDetailRecord and
        /// DeleteDetailRecord refer to this array.
        /// </summary>
        protected DataRow[] myDetailRows;

        internal PurchaseReturnRecord(PurchaseReturn doc)
            : base(doc.Command.DBSetting, doc.MasterRow)
        {
            myPurchaseReturn = doc;
            // The snapshot is taken here and refreshed only by this record's own add and delete
            // calls. Lines changed directly on the document afterwards are not reflected until one
            // of those runs.
            myDetailRows = doc.GetValidDetailRows();
        }

        public void SetDocNoFormatName(string formatName)
        {
            // Sets the format name on the document itself, not on this record.
            myPurchaseReturn.DocNoFormatName = formatName;
        }

        public PurchaseReturnDetailRecord GetDetailRecord(int index)
        {
            // Indexes the snapshot directly, so an out-of-range index throws
            // IndexOutOfRangeException from the array.
            return new PurchaseReturnDetailRecord(myDetailRows[index], myPurchaseReturn);
        }

        public PurchaseReturnDetailRecord NewDetail()
        {
            // If AddDetail returns null (a script declined the line), NewDetail returns null.
            PurchaseReturnDetail d = myPurchaseReturn.AddDetail();
            if (d == null)
                return null;
            // The snapshot is refreshed so the new line is counted and can be reached by index.
            myDetailRows = myPurchaseReturn.GetValidDetailRows();
            return new PurchaseReturnDetailRecord(d.DetailRow, myPurchaseReturn);
        }

        public bool DeleteDetailRecord(int index)
        {
            // Checks the index against the snapshot, resolves it to a DtlKey and deletes by key.
            // The snapshot is refreshed only when the delete succeeds.
            if (index < 0 || index >= myDetailRows.Length)
            {
                throw new ArgumentException("index not in valid range.");
            }
            long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            if (myPurchaseReturn.DeleteDetail(dtlKey))
            {
                myDetailRows = myPurchaseReturn.GetValidDetailRows();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes by key with no range check. On success the snapshot is refreshed, which shifts
        /// the indexes of the lines after the deleted one.
        /// </summary>
        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            if (myPurchaseReturn.DeleteDetail(dtlKey))
            {
                myDetailRows = myPurchaseReturn.GetValidDetailRows();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts the snapshot, not the document's current rows.
        /// </summary>
        public int DetailCount
        {
            get { return myDetailRows.Length; }
        }

        public bool IsInPartialTransfer()
        {
            return myPurchaseReturn.IsInPartialTransfer();
        }

        public bool IsInFullTransfer()
        {
            return myPurchaseReturn.IsInFullTransfer();
        }

        /// <summary>
        /// Reads and writes the document's UserData, so the value is shared with the PurchaseReturn
        /// and not stored in this record.
        /// </summary>
        public object UserData
        {
            get
            {
                return myPurchaseReturn.UserData;
            }
            set
            {
                myPurchaseReturn.UserData = value;
            }
        }
    }
}
