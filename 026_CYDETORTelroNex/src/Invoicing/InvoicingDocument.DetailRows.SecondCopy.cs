/*
 * Part of InvoicingDocument that adds, edits and deletes rows in the detail and package-detail
 * tables. Most add paths first refuse View mode, take a Seq from SeqUtils over the current valid
 * rows, then call a private At method. That method runs the before-new event and returns null if
 * the event declines, suspends grid update and undo, builds and adds the DataRow, and wraps it in
 * a record; finally blocks restore state in reverse order. Deleting checks transfer state first.
 * Adding an item package creates a header detail row plus one package row per package line, and
 * removes the whole group if any line is declined.
 */
using System;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.TelroNex.CommonDataService;
using CYDETOR.Cache;
using CYDETOR.TelroNex.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing
{
    public abstract partial class InvoicingDocument : TelroNex.Document.IImportExport, IDisposable
    {
        #region Protected Method

        /// <summary>
        /// Appends a normal detail after the current last row. The Seq comes from the rows
        /// GetValidDetailRows returns, and the work is handed to InternalAddNormalDetailAt.
        /// </summary>
        protected InvoicingCommonDetailRecord InternalAddNormalDetail()
        {
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot add detail in the document which is in View mode.");

            int lastSeq = SeqUtils.GetLastSeq(this.GetValidDetailRows());

            return InternalAddNormalDetailAt(lastSeq);
        }

        #region Add SubTotal Detail

        /// <summary>
        /// Returns null when the before-new-detail event declines, before anything is suspended, so
        /// callers must handle a null record. The row gets DtlType "S", AddToSubTotal false and the
        /// description "SubTotal ".
        /// </summary>
        private InvoicingCommonDetailRecord InternalAddSubTotalDetailAt(int seq)
        {
            if (RunBeforeNewDetailEvent() == false)
                return null;

            // Suspends grid update and undo and disables net-total calculation before the row is
            // built; the finally block re-enables them in reverse order even if adding the row
            // throws.
            SuspendGridUpdateAndUndo(true);
            DisableCalcNetTotal();

            try
            {
                DataRow row = mydtDetail.NewRow();
                row["Seq"] = seq;
                // AddToSubTotal is stored as text produced by BooleanToText, not as a boolean
                // value.
                row["AddToSubTotal"] = CYDETOR.Data.Convert.BooleanToText(false);
                row["DtlType"] = "S";
                row["Description"] = "SubTotal ";

                // The row is added only after all its fields are set, so it enters the table
                // complete.
                mydtDetail.Rows.Add(row);

                return new InvoicingCommonDetailRecord(myDBSetting, row);
            }
            finally
            {
                EnableCalcNetTotal();
                ResumeGridUpdateAndUndo(true);
            }
        }

        /// <summary>
        /// Passes index + 1 to SeqUtils.GetNewSeqAtThisIndex, whereas
        /// InternalInsertPackageDetailBefore passes its index unchanged.
        /// </summary>
        protected InvoicingCommonDetailRecord InternalInsertSubTotalDetailBefore(int index)
        {
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot add sub-total detail in the document which is in View mode.");

            int newSeq = SeqUtils.GetNewSeqAtThisIndex(index + 1, this.GetValidDetailRows());

            return InternalAddSubTotalDetailAt(newSeq);
        }

        #endregion

        #region Add Discount By Percentage Detail

        /// <summary>
        /// Builds a discount row with DtlType "D" and the percentage in CalcByPercent. An empty
        /// taxType leaves TaxType at its column default; a null taxType throws
        /// NullReferenceException at the Length check.
        /// </summary>
        private InvoicingCommonDetailRecord InternalAddDiscountByPercentDetailAt(int seq, string description, decimal discountPercentage, string taxType)
        {
            if (RunBeforeNewDetailEvent() == false)
                return null;

            SuspendGridUpdateAndUndo(true);
            DisableCalcNetTotal();

            try
            {
                DataRow row = mydtDetail.NewRow();
                row["Seq"] = seq;
                row["Description"] = description;

                if (taxType.Length > 0)
                    row["TaxType"] = taxType;

                row["DtlType"] = "D";
                row["CalcByPercent"] = discountPercentage;

                // SupplyPurchase is set only when the detail table has that column. The value is
                // "S" when the master table has a DebtorCode column and "P" otherwise; both tests
                // look at the schema, not at row values.
                if (mydtDetail.Columns.Contains("SupplyPurchase"))
                {
                    if (mydtMaster.Columns.Contains("DebtorCode"))
                        row["SupplyPurchase"] = "S";
                    else
                        row["SupplyPurchase"] = "P";
                }


                mydtDetail.Rows.Add(row);

                return new InvoicingCommonDetailRecord(myDBSetting, row);
            }
            finally
            {
                EnableCalcNetTotal();
                ResumeGridUpdateAndUndo(true);
            }
        }

        /// <summary>
        /// A negative index appends at the last Seq; any other index passes index + 1 to SeqUtils.
        /// </summary>
        protected InvoicingCommonDetailRecord InternalInsertDiscountByPercentDetailBefore(int index, string description, decimal discountPercentage, string taxType)
        {
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot add discount by percentage detail in the document which is in View mode.");

            int newSeq;

            if (index < 0)
                newSeq = newSeq = SeqUtils.GetLastSeq(this.GetValidDetailRows());
            else
                newSeq = SeqUtils.GetNewSeqAtThisIndex(index + 1, this.GetValidDetailRows());

            return InternalAddDiscountByPercentDetailAt(
                newSeq, description, discountPercentage, taxType);
        }

        #endregion

        #region Add Discount By Value Detail

        /// <summary>
        /// Same steps as the percentage discount, but with DtlType "V" and the amount written to
        /// the same CalcByPercent column; DtlType is what tells the two kinds apart.
        /// </summary>
        private InvoicingCommonDetailRecord InternalAddDiscountByValueDetailAt(int seq, string description, decimal discountAmount, string taxType)
        {
            if (RunBeforeNewDetailEvent() == false)
                return null;

            SuspendGridUpdateAndUndo(true);
            DisableCalcNetTotal();

            try
            {
                DataRow row = mydtDetail.NewRow();
                row["Seq"] = seq;
                row["Description"] = description;

                if (taxType.Length > 0)
                    row["TaxType"] = taxType;

                row["DtlType"] = "V";
                row["CalcByPercent"] = discountAmount;

                if (mydtDetail.Columns.Contains("SupplyPurchase"))
                {
                    if (mydtMaster.Columns.Contains("DebtorCode"))
                        row["SupplyPurchase"] = "S";
                    else
                        row["SupplyPurchase"] = "P";
                }


                mydtDetail.Rows.Add(row);

                return new InvoicingCommonDetailRecord(myDBSetting, row);
            }
            finally
            {
                EnableCalcNetTotal();
                ResumeGridUpdateAndUndo(true);
            }
        }

        /// <summary>
        /// Same Seq rule as the percentage insert: a negative index appends, otherwise index + 1 is
        /// used. The third argument becomes the discount amount of the new row.
        /// </summary>
        protected InvoicingCommonDetailRecord InternalInsertDiscountByValueDetailBefore(int index, string description, decimal discountPercentage, string taxType)
        {
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot add discount by value detail in the document which is in View mode.");

            int newSeq;

            if (index < 0)
                newSeq = newSeq = SeqUtils.GetLastSeq(this.GetValidDetailRows());
            else
                newSeq = SeqUtils.GetNewSeqAtThisIndex(index + 1, this.GetValidDetailRows());

            return InternalAddDiscountByValueDetailAt(
                newSeq, description, discountPercentage, taxType);
        }

        #endregion

        #region Detail Edit

        /// <summary>
        /// Looks the row up by primary key in the detail table; Rows.Find throws
        /// MissingPrimaryKeyException if none is defined. Returns null when no row matches and
        /// throws if the row is marked Deleted.
        /// </summary>
        protected InvoicingCommonDetailRecord InternalEditDetail(long dtlKey)
        {
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");

            DataRow row = mydtDetail.Rows.Find(dtlKey);
            if (row == null)
                return null;

            if (row.RowState == DataRowState.Deleted)
                throw new InvalidOperationException("Cannot edit a deleted detail record.");

            return new InvoicingCommonDetailRecord(myDBSetting, row);
        }

        #endregion

        #region Detail Delete

        /// <summary>
        /// Returns false for a missing or already deleted row and true once it is deleted. It
        /// throws when the row's transfer state forbids deletion.
        /// </summary>
        public virtual bool DeleteDetail(long dtlKey)
        {
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

            DataRow row = mydtDetail.Rows.Find(dtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
                return false;

            if (mydtMaster.Columns.Contains("ToDocType") && MasterRow["ToDocType"] != System.DBNull.Value)
            {
                // full-transfer do not allow delete item, except newly created item
                if (row.RowState != DataRowState.Added)
                    throw new UnableToDeleteFullTransferredItemException(MasterRow["ToDocType"].ToString());
            }
            else
            {
                // Otherwise, any non-empty string returned for this key blocks the delete and is
                // passed to the exception.
                string parTransferDocNo = DocumentTransferHelper.IsDetailPartialTransfered(myDBSetting, myDocType, dtlKey);
                if (parTransferDocNo.Length > 0)
                    // item has been full or partial transfered, cannot delete
                    throw new UnableToDeletePartialTransferredItemException(parTransferDocNo);
            }

            // For "SO" documents these checks run after either branch above, so a row can still be
            // blocked by a transfer to "PO" or "AO".
            if (myDocType == "SO")
            {
                if (DocumentTransferHelper.IsSODtlPartialTransferedToPO(myDBSetting, dtlKey))
                    throw new UnableToDeleteTransferredItemException("PO");

                if (DocumentTransferHelper.IsSODtlPartialTransferedToAO(myDBSetting, dtlKey))
                    throw new UnableToDeleteTransferredItemException("AO");
            }

            // In ADO.NET, deleting an Added row removes it from the table; any other row stays in
            // the table marked Deleted until changes are accepted.
            row.Delete();

            return true;
        }

        #endregion

        #region Detail Edit Discount

        /// <summary>
        /// Unlike the add paths, it makes no View-mode check, fires no event and leaves net-total
        /// calculation enabled. DtlType is written only when it differs; for example, byPercent
        /// true on a "V" row sets "D", then CalcByPercent takes discountValue.
        /// </summary>
        public void EditDiscount(DataRow row, string description, decimal discountValue, bool byPercent)
        {
            SuspendGridUpdateAndUndo(true);
            try
            {
                row["Description"] = description;
                if (byPercent == true
                    && row["DtlType"].ToString() != "D")
                {
                    row["DtlType"] = "D";
                }
                else if (byPercent == false
                    && row["DtlType"].ToString() != "V")
                {
                    row["DtlType"] = "V";
                }
                row["CalcByPercent"] = discountValue;
            }
            finally
            {
                ResumeGridUpdateAndUndo(true);
            }
        }

        #endregion

        #region Package

        /// <summary>
        /// Virtual: InternalAddPackageDetailAt builds its return value through this method, so an
        /// override changes the record type that every package-detail add returns.
        /// </summary>
        protected virtual InvoicingPackageDetailRecord CreateInvoicingPackageDetailRecord(DataRow row)
        {
            return new InvoicingPackageDetailRecord(myDBSetting, row);
        }

        /// <summary>
        /// Adds a package line under the detail row dtlKey through ParentDtlKey. It returns null if
        /// the before-new-package event declines. Unlike the other add paths, it does not disable
        /// net-total calculation.
        /// </summary>
        private InvoicingPackageDetailRecord InternalAddPackageDetailAt(int seq, long dtlKey)
        {
            // Run new package detail event
            if (RunBeforeNewPackageDetailEvent() == false)
                return null;

            SuspendGridUpdateAndUndo(true);

            try
            {
                DataRow row = mydtPackageDetail.NewRow();
                row["Seq"] = seq;
                row["ParentDtlKey"] = dtlKey;

                if (mydtDetail.Columns.Contains("SupplyPurchase"))
                {
                    if (mydtMaster.Columns.Contains("DebtorCode"))
                        row["SupplyPurchase"] = "S";
                    else
                        row["SupplyPurchase"] = "P";
                }

                // The tax type is assigned before Rows.Add, so the row is added with it already
                // set.
                this.UpdateNewDetailTaxType(row);

                mydtPackageDetail.Rows.Add(row);

                return this.CreateInvoicingPackageDetailRecord(row);
            }
            finally
            {
                ResumeGridUpdateAndUndo(true);
            }
        }

        /// <summary>
        /// Seq is taken only from the package rows of this parent, so each package header has its
        /// own sequence.
        /// </summary>
        protected InvoicingPackageDetailRecord InternalAddPackageDetail(long dtlKey)
        {
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot add package detail in the document which is in View mode.");

            int lastSeq = SeqUtils.GetLastSeq(this.GetValidPackageDetailRows(dtlKey));
            return InternalAddPackageDetailAt(lastSeq, dtlKey);
        }

        protected InvoicingPackageDetailRecord InternalInsertPackageDetailBefore(long dtlKey, int index)
        {
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot insert package detail in the document which is in View mode.");

            int newSeq = SeqUtils.GetNewSeqAtThisIndex(index, this.GetValidPackageDetailRows(dtlKey));
            return InternalAddPackageDetailAt(newSeq, dtlKey);
        }

        /// <summary>
        /// Deletes every valid package row under dtlKey. Master unit price recalculation is off
        /// during the loop and is re-enabled with the argument -1, where the package-add path
        /// passes the header's dtlKey.
        /// </summary>
        public void DeletePackageDetailByDtlKey(long dtlKey)
        {
            this.DisableCalcItemPackageMasterUnitPrice();

            try
            {
                // Iterates over the array returned, not over the table's row collection, so
                // deleting rows does not disturb the loop.
                Array.ForEach<DataRow>(this.GetValidPackageDetailRows(dtlKey), delegate(DataRow dr) { dr.Delete(); });
            }
            finally
            {
                this.EnableCalcItemPackageMasterUnitPrice(-1);
            }
        }

        /// <summary>
        /// Applies the View-mode check, then adds by package key.
        /// </summary>
        protected InvoicingCommonDetailRecord InternalAddPackage(long packageDocKey)
        {
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot add item package in the document which is in View mode.");

            return InternalAddPackageByPackageDocKey(packageDocKey);
        }

        /// <summary>
        /// Looks up the package key by code and returns null when no row matches. The View check
        /// happens in the long overload. The cast needs the scalar to be a boxed long.
        /// </summary>
        public InvoicingCommonDetailRecord InternalAddPackage(string itemPackageCode)
        {
            object docKeyResult = myDBSetting.ExecuteScalar(string.Format("SELECT DocKey FROM Package WHERE PackageCode=?"), itemPackageCode);
            if (docKeyResult == null)
                return null;

            long packageDocKey = (long)docKeyResult;
            return InternalAddPackage(packageDocKey);
        }

        /// <summary>
        /// Returns null before touching the document when the package or its lines are missing.
        /// Otherwise it adds a header detail row, then one package row per line in Seq order,
        /// collecting them in packageItemRows for the final event.
        /// </summary>
        private InvoicingCommonDetailRecord InternalAddPackageByPackageDocKey(long packageDocKey)
        {
            DataTable dtPackageMaintain = myDBSetting.GetDataTable("SELECT * FROM Package WHERE DocKey = ?", false, packageDocKey);
            if (dtPackageMaintain.Rows.Count == 0)
                return null;

            DataTable dtPackageMaintainDtl = myDBSetting.GetDataTable("SELECT A.*, ItemGroup.* From PackageDtl A LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode LEFT OUTER JOIN ItemGroup on Item.ItemGroup = ItemGroup.ItemGroup WHERE A.DocKey = ? ORDER BY Seq", false, packageDocKey);
            if (dtPackageMaintainDtl.Rows.Count == 0)
                return null;

            DataRow[] packageItemRows = new DataRow[dtPackageMaintainDtl.Rows.Count];

            // Create Invoicing Common Detail Record to return
            InvoicingCommonDetailRecord result;

            SuspendGridUpdateAndUndo(true);
            try
            {
                DataRow row = dtPackageMaintain.Rows[0];

                // The header is a normal detail row. Its DtlKey becomes the ParentDtlKey of every
                // package line and the key used for rollback.
                result = InternalAddNormalDetail();
                long dtlKey = result.DtlKey;

                // never set supply purchase for package head
                if (result.DataRow.Table.Columns.Contains("SupplyPurchase"))
                    result.DataRow["SupplyPurchase"] = DBNull.Value;

                // The header has no tax type; tax is carried by the package lines.
                result.TaxType = DBNull.Value;
                result.Description = row["Description"].ToString();
                result.DataRow["PackageDocKey"] = packageDocKey;
                result.Location = GetMasterLocation();
                result.FurtherDescription = row["FurtherDescription"].ToString();
                result.UserUOM = row["UserUOM"].ToString();
                
                // Set when a line's before-new event declines, so the rows already added can be
                // removed after calculation is re-enabled.
                bool declined = false;
                // Net-total and master unit price calculation stay off while lines are added and
                // are switched back on in finally, with dtlKey identifying the header whose price
                // is recalculated.
                this.DisableCalcNetTotal();
                this.DisableCalcItemPackageMasterUnitPrice();
                try
                {
                    for (int i = 0; i < dtPackageMaintainDtl.Rows.Count; i++)
                    {
                        DataRow dtPackageMaintainDtlRow = dtPackageMaintainDtl.Rows[i];
                        CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail packageDtl = new CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail(myDBSetting, dtPackageMaintainDtlRow);

                        // Prices are divided by the document's currency rate, e.g. UnitPrice 100
                        // at rate 4 becomes 25. A rate of zero makes the decimal division throw
                        // DivideByZeroException. Null prices are left as they are.
                        if (myAutoConvertPriceBasedOnCurrencyRate)
                        {
                            if (packageDtl.PurchasePrice != DBNull.Value)
                                packageDtl.PurchasePrice = (decimal)packageDtl.PurchasePrice / (decimal)CurrencyRate;

                            if (packageDtl.UnitPrice != DBNull.Value)
                                packageDtl.UnitPrice = (decimal)packageDtl.UnitPrice / (decimal)CurrencyRate;
                        }

                        // A null record means the event declined: stop at this line and roll back
                        // the whole package below.
                        InvoicingPackageDetailRecord newPackageDetailRecord = this.InternalAddPackageDetail(dtlKey);
                        if (newPackageDetailRecord == null)
                        {
                            declined = true;
                            break;
                        }
                        newPackageDetailRecord.ItemCode = packageDtl.ItemCode;
                        newPackageDetailRecord.Description = packageDtl.Description;
                        newPackageDetailRecord.Location = result.Location;
                        newPackageDetailRecord.UOM = packageDtl.UOM;
                        newPackageDetailRecord.FurtherDescription = packageDtl.FurtherDescription;
                        // These document types take the package line's purchase price; all others
                        // take its unit price.
                        if (myDocType == "RQ" || myDocType == "PO" || myDocType == "PI" || myDocType == "CP"
                            || myDocType == "GR" || myDocType == "PR" || myDocType == "GT" || myDocType == "XP")
                            newPackageDetailRecord.UnitPrice = packageDtl.PurchasePrice;
                        else
                            newPackageDetailRecord.UnitPrice = packageDtl.UnitPrice;
                        newPackageDetailRecord.Qty = packageDtl.Qty;
                        newPackageDetailRecord.PrintOut = packageDtl.PrintOut;
                        // The package line's tax type is copied only when package tax codes apply,
                        // tax types are in use, tax may run for this document, and
                        // CheckMustCalculateTax agrees.
                        if (myApplyPackageTaxCode && myCommonCommand.UseTaxType && this.IsAllowRunTaxType && CheckMustCalculateTax())
                        {
                            DataRow packageDetailRow = newPackageDetailRecord.DataRow;
                            CYDETOR.TelroNex.Tax.TaxSupplyPurchase currentSP = this.GetTaxSupplyPurchase(packageDetailRow);
                            bool isSupply = mydtMaster.Columns.Contains("DebtorCode");

                            // The account is read from the master row's DebtorCode or CreditorCode
                            // column, and stays empty if the table has neither.
                            string accNo = string.Empty;
                            if (myRow.Table.Columns.Contains("DebtorCode"))
                                accNo = myRow["DebtorCode"].ToString();
                            else if (myRow.Table.Columns.Contains("CreditorCode"))
                                accNo = myRow["CreditorCode"].ToString();

                            // Skips lines with a tax exemption for this account and item.
                            // Otherwise it copies when the master has no account tax type, or when
                            // the row's supply or purchase side is not the opposite of the
                            // document's. For example, a supply document with a Purchase row is
                            // skipped and keeps the tax type UpdateNewDetailTaxType gave it.
                            if (InvoicingHelper.GetTaxExemption(myDBSetting, accNo, packageDetailRow["ItemCode"].ToString()) == null)
                                if (!(this.myMasterAccountTaxType.HasValue) || ((!isSupply || currentSP != CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase) && (isSupply || currentSP != CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply)))
                                    if (isSupply)
                                        newPackageDetailRecord.TaxType = packageDtl.TaxType;
                                    else
                                        newPackageDetailRecord.TaxType = packageDtl.PurchaseTaxType;
                        }

                        // Fires once for each line, with the header row, the new package row and
                        // its source package line.
                        RunAssignNewItemPackageDetailEvent(myDBSetting, result.DataRow, newPackageDetailRecord.DataRow, packageDtl);

                        packageItemRows[i] = newPackageDetailRecord.DataRow;
                    }
                }
                finally
                {
                    this.EnableCalcItemPackageMasterUnitPrice(dtlKey);
                    this.EnableCalcNetTotal();
                }

                // Rollback happens after calculation is re-enabled: the package rows go first,
                // then the header. Null is returned, and the finally block still resumes grid
                // update.
                if (declined)
                {
                    this.DeletePackageDetailByDtlKey(dtlKey);
                    this.DeleteDetail(dtlKey);
                    return null;
                }
            }
            finally
            {
                ResumeGridUpdateAndUndo(true);
            }

            // Runs only on success and after grid update is resumed, passing every new package row
            // in package order.
            RunNewItemPackageEvent(result.DataRow, packageItemRows);
            return result;
        }

        /// <summary>
        /// Finds the package row by its own key and applies the same transfer checks as
        /// DeleteDetail, using that key. If the parent header has no valid package rows left
        /// afterwards, the header is deleted too; removing the last of two lines removes the header
        /// as well.
        /// </summary>
        public virtual void DeletePackageDetail(long dtlKey)
        {
            DataRow row = mydtPackageDetail.Rows.Find(dtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
                return;

            if (mydtMaster.Columns.Contains("ToDocType") && MasterRow["ToDocType"] != System.DBNull.Value)
            {
                // full-transfer
                // do not allow delete item, except newly created item
                if (row.RowState != DataRowState.Added)
                    throw new UnableToDeleteFullTransferredItemException(MasterRow["ToDocType"].ToString());
            }
            else
            {
                string parTransferDocNo = DocumentTransferHelper.IsDetailPartialTransfered(myDBSetting, myDocType, dtlKey);
                if (parTransferDocNo.Length > 0)
                    // item has been full or partial transfered, cannot delete
                    throw new UnableToDeletePartialTransferredItemException(parTransferDocNo);
            }

            if (myDocType == "SO")
            {
                if (DocumentTransferHelper.IsSODtlPartialTransferedToPO(myDBSetting, dtlKey))
                    throw new UnableToDeleteTransferredItemException("PO");

                if (DocumentTransferHelper.IsSODtlPartialTransferedToAO(myDBSetting, dtlKey))
                    throw new UnableToDeleteTransferredItemException("AO");
            }

            // ParentDtlKey is read before Delete because ADO.NET does not allow reading the
            // current values of a row once it is marked Deleted.
            long parentDtlKey = CYDETOR.Data.Convert.ToInt64(row["ParentDtlKey"]);

            row.Delete();

            if (this.GetValidPackageDetailRows(parentDtlKey).Length == 0)
                DeleteDetail(parentDtlKey);
        }

        #endregion

        #region Partial Transfer

        /// <summary>
        /// Adds a raw detail row linked to the source document detail with Rate 1. There is no View
        /// check, event or grid suspension, and it returns the DataRow rather than a record.
        /// </summary>
        protected DataRow InternalAddPartialTransferDetailAt(int seq, string fromDocType, long fromDocDtlKey)
        {
            DataRow result = mydtDetail.NewRow();
            result["Seq"] = seq;
            result["FromDocType"] = fromDocType;
            result["FromDocDtlKey"] = fromDocDtlKey;
            result["Rate"] = 1;

            mydtDetail.Rows.Add(result);
            return result;
        }

        #endregion

        #endregion

    }
}
