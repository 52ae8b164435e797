/*
 * Wraps a document's DataSet (one master row plus the detail and package-detail tables held by the
 * base) with purchase-order rules, and saves it through the command object that the constructor
 * receives. InternalSave is the central path. It runs the base save logic and checks quantities,
 * over-transfers, currencies, the creditor and tax types. It then stamps the audit columns, hands
 * the object to the command's SaveData and switches the action to Update, which later blocks the
 * methods that add transfer rows. Detail rows are created either through base Internal* helpers
 * wrapped in PurchaseOrderDetail, or copied from rows of other document types together with their
 * link keys, UDF values and item packages. The Run*Event overrides forward base notifications to
 * script methods of the same name, and the properties map master columns to typed values.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;

using CYDETOR.TelroNex.RegistryID.Misc;

using CYDETOR.TelroNex.ARAP;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    /// <summary>
    /// Master fields are read and written through the inherited myRow, and detail data through the
    /// inherited mydtDetail and mydtPackageDetail tables.
    /// </summary>
    public class PurchaseOrder : PurchaseDocument, IImportExport
    {
        /// <summary>
        /// The same command the base receives, kept with its own type so SaveData and the
        /// PurchaseOrderCommand property can reach it; it is null after Dispose(true).
        /// </summary>
        private PurchaseOrderCommand myCommand;
        /// <summary>
        /// Passes the fixed type code "PO" to the base together with the command, data and starting
        /// action, and stores the name string in the inherited myFunctionNameForPeriodLockException
        /// field.
        /// </summary>
        internal PurchaseOrder(PurchaseOrderCommand command, DataSet ds, Action aAction)
            : base("PO", command, ds, aAction)
        {
            myCommand= command;
            myFunctionNameForPeriodLockException = "PurchaseOrder";
        }

        /// <summary>
        /// Only the command reference is released when disposing; the base dispose always runs
        /// afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                myCommand = null;
            }
            base.Dispose(disposing);
        }

        public PurchaseOrderCommand PurchaseOrderCommand
        {
            get { return myCommand; }
        }

        public override bool IsTransfered
        {
            // Queried from the database through the command's DBSetting and this DocKey each time
            // it is read; nothing is cached.
            get { return DocumentTransferHelper.IsPOTransfered(((InvoicingCommonCommand)myCommand).DBSetting, DocKey); }
        }

        [Obsolete("Use IsTransfered instead.")]
        public bool CheckDocIsTransfered()
        {
            // Returns the same value as IsTransfered.
            return IsTransfered;
        }

        /// <summary>
        /// When no handler is attached, over-transferred quantities are accepted without prompting;
        /// see ShowOverTransferedQty.
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;

        /// <summary>
        /// Returns true, meaning continue, when no handler is subscribed; otherwise the handler's
        /// answer decides, and InternalSave aborts when it is false. askConfirmation passes along
        /// the registry flag for the source type so the handler can act on it.
        /// </summary>
        private bool ShowOverTransferedQty(DataView dv, bool askConfirmation)
        {
            return (ConfirmOverTransferedQtyEvent == null) || ConfirmOverTransferedQtyEvent(myDBSetting, dv, askConfirmation);
        }

        public event UpdateProcessingStatusEventHandler UpdateProcessingStatusEvent;

        /// <summary>
        /// Returns true when nothing is subscribed; otherwise it returns the handler's result for
        /// the given document number.
        /// </summary>
        internal bool UpdateProcessingStatus(object obj, DBSetting dbSetting, string docNo)
        {
            return (UpdateProcessingStatusEvent == null) || UpdateProcessingStatusEvent(obj, dbSetting, docNo);
        }

        protected override void InternalSave()
        {
            // The base save work runs before any check here, so every validation below sees the
            // state it leaves behind.
            base.InternalSave();

            // Compares detail quantities with what has already been transferred out of this
            // document.
            CommonFunction.CheckIsQtyLessThanTransfered(mydtDetail, "PO",((InvoicingCommonCommand)myCommand).DBSetting);

            // Validates package rows against the document date; the two false flags are passed as
            // they stand.
            CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.ValidateItemPackage(((InvoicingCommonCommand)myCommand).DBSetting, DataTableDetail, DataTablePackageDetail, (DateTime)DocDate, false, false);


            DataTable dt;
            // Each of the three lookups returns null when nothing is over-transferred from that
            // source type. A non-null table is shown to the handler, and a false answer throws
            // AbortException, which stops the save before anything is written. For each source, a
            // different registry flag is passed as askConfirmation.
            dt = PartialTransferHelper.GetOverTransferTable(((InvoicingCommonCommand)myCommand).DBSetting, DataTableDetail, MasterRow);
            if (dt != null)
            {
                bool askConfirmation = ((InvoicingCommonCommand)myCommand).DBReg.GetBoolean(new AllowOverTransferOfQtyFromRQ());
                if (!ShowOverTransferedQty(dt.DefaultView, askConfirmation))
                {
                    throw new CYDETOR.TelroNex.ContextException.AbortException();
                }
            }

            dt = PartialTransferHelper.GetOverTransferTableForSOToPO(((InvoicingCommonCommand)myCommand).DBSetting, DataTableDetail, MasterRow);
            if (dt != null)
            {
                bool askConfirmation = ((InvoicingCommonCommand)myCommand).DBReg.GetBoolean(new AllowOverTransferOfQtyFromSO());
                if (!ShowOverTransferedQty(dt.DefaultView, askConfirmation))
                {
                    throw new CYDETOR.TelroNex.ContextException.AbortException();
                }
            }

            dt = PartialTransferHelper.GetOverTransferTableForAOToPO(((InvoicingCommonCommand)myCommand).DBSetting, DataTableDetail, MasterRow);
            if (dt != null)
            {
                bool askConfirmation = ((InvoicingCommonCommand)myCommand).DBReg.GetBoolean(new AllowOverTransferOfQtyFromAO());
                if (!ShowOverTransferedQty(dt.DefaultView, askConfirmation))
                {
                    throw new CYDETOR.TelroNex.ContextException.AbortException();
                }
            }

            // A document in the local currency must carry rate 1. For example, a rate of 4.2 on a
            // document whose code equals LocalCurrencyCode is reset to 1.
            if ((string)CurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                if ((decimal)CurrencyRate != 1)
                {
                    CurrencyRate = (DBDecimal)1m;
                }
            }

            // When tax is based on the local currency (an empty tax base code, or one equal to the
            // local code), the tax rate follows the document rate unless the registry allows them
            // to differ. For example, a rate of 3.5 with a tax rate of 3.2 leaves the tax rate at
            // 3.5.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                if ((decimal)ToTaxCurrencyRate != (decimal)CurrencyRate && !myDBReg.GetBoolean(new AllowDifferentGSTCurrencyRate()))
                {
                    ToTaxCurrencyRate = CurrencyRate;
                }
            }

            // && binds before ||, so the tax rate is forced to 1 either when the tax base is empty
            // and the document is in the local currency, or when the tax base equals the document
            // currency. This runs after the previous step and overrides it: a local document with
            // an empty tax base ends with 1 for both rates.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 && (string)CurrencyCode == myGeneralSetting.LocalCurrencyCode
                || myCommonCommand.TaxBaseCurrencyCode == (string)CurrencyCode)
            {
                if ((decimal)ToTaxCurrencyRate != 1)
                {
                    ToTaxCurrencyRate = (DBDecimal)1m;
                }
            }

            // Only rows returned by GetValidDetailRows are checked, and the first failing row
            // throws and stops the save. A negative Qty or FOCQty is rejected, and so is a row
            // that has an ItemCode but no Location.
            foreach(DataRow detailRow in GetValidDetailRows())
            {
                decimal qty = CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]);
                decimal focQty = CYDETOR.Data.Convert.ToDecimal(detailRow["FOCQty"]);
                if (qty < 0)
                {
                    throw new NotAllowNegativeQuantityException();
                }

                if (focQty < 0)
                {
                    throw new NotAllowNegativeFOCQuantityException();
                }

                if ((qty > 0 && focQty < 0) ||
                    (qty < 0 && focQty > 0))
                {
                    throw new QtyAndFOCQtyMustHaveSameSignException();
                }

                if ((detailRow["ItemCode"]!=DBNull.Value) && (detailRow["Location"]==DBNull.Value))
                {
                    throw new LocationNotAllowDBNullException();
                }
            }

            // A transferred document may still be edited, but its creditor must stay the same. The
            // Original version of CreditorCode is compared as text, and only for a master row
            // already in Modified state, so a new document skips this check.
            if (myRow.RowState == DataRowState.Modified &&
                DocumentTransferHelper.IsPOTransfered(((InvoicingCommonCommand)myCommand).DBSetting, DocKey) &&
                myRow["CreditorCode"].ToString() != myRow["CreditorCode", System.Data.DataRowVersion.Original].ToString())
            {
                throw new TransferedDocNotAllowToChangeCreditorException();
            }

            // The tax types of value-discount lines are checked across the detail and
            // package-detail tables; a mismatch raises TaxTypeNotConsistentBug.
            if (!InvoicingHelper.CheckIsValueDiscountTaxType(mydtDetail, mydtPackageDetail))
            {
                throw new TaxTypeNotConsistentBug();
            }

            // Credit control runs after all data checks and before the audit stamps, so a document
            // rejected here is left unstamped.
            CheckCreditControl();

            // The audit columns are set inside one BeginEdit/EndEdit pair on the single master
            // row.
            DataRow row = mydtMaster.Rows[0];
            row.BeginEdit();
            // The loaded last-modified values are kept only when myKeepLastModifiedInfo is set and
            // the document is not new. New documents are always stamped with the login user and
            // the server time.
            if (!myKeepLastModifiedInfo || myAction == Action.New)
            {
                row["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                row["LastModified"] = myDBSetting.GetServerTime();
            }

            // A row with no creation values copies them from the last-modified values just set or
            // kept, so the created and last-modified values match on first save.
            if (CYDETOR.Data.Convert.ToDateTime(row["CreatedTimeStamp"]) == DateTime.MinValue)
            {
                row["CreatedTimeStamp"] = row["LastModified"];
            }

            if (row["CreatedUserID"].ToString().Length == 0)
            {
                row["CreatedUserID"] = row["LastModifiedUserID"];
            }

            // The update counter rises by one on each save; for example, 3 becomes 4.
            row["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(row["LastUpdate"]) + 1;
            row.EndEdit();

            // Persisting happens only after every check above has passed without throwing.
            myCommand.SaveData(this);

            // From here on the object counts as saved: AddPartialTransferDetail throws, and
            // AddSOToPOTransferDetail and AddAOToPOTransferDetail return null.
            myAction = Action.Update;
        }

        /// <summary>
        /// Each Add, Insert and Edit method below wraps the base record's row in a
        /// PurchaseOrderDetail. A null record from the base reaches the caller as null.
        /// </summary>
        public PurchaseOrderDetail AddDetail()
        {
            InvoicingCommonDetailRecord record = InternalAddNormalDetail();
            if (record == null)
            {
                return null;
            }
            return new PurchaseOrderDetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// index is the position before which the new normal line is inserted.
        /// </summary>
        public PurchaseOrderDetail InsertDetailBefore(int index)
        {
            InvoicingCommonDetailRecord record = InternalInsertNormalDetailBefore(index);
            if (record == null)
            {
                return null;
            }
            return new PurchaseOrderDetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// The subtotal line is inserted before index, even though the method name says Add.
        /// </summary>
        public PurchaseOrderDetail AddSubTotalDetail(int index)
        {
            InvoicingCommonDetailRecord record = InternalInsertSubTotalDetailBefore(index);
            if (record == null)
            {
                return null;
            }
            return new PurchaseOrderDetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// Adds a percentage discount line before index, carrying the given description and tax
        /// type.
        /// </summary>
        public PurchaseOrderDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index)
        {
            InvoicingCommonDetailRecord record = InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
            if (record == null)
            {
                return null;
            }
            return new PurchaseOrderDetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// Works like AddDiscountDetail, but the discount is a fixed value instead of a percentage.
        /// </summary>
        public PurchaseOrderDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index)
        {
            InvoicingCommonDetailRecord record = InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
            if (record == null)
            {
                return null;
            }
            return new PurchaseOrderDetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// dtlKey identifies the existing detail row to edit.
        /// </summary>
        public PurchaseOrderDetail EditDetail(long dtlKey)
        {
            InvoicingCommonDetailRecord record = InternalEditDetail(dtlKey);
            if (record == null)
            {
               return null;
            }
            return new PurchaseOrderDetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// Adds an item package by its document key; the overload below does the same by package
        /// code.
        /// </summary>
        public PurchaseOrderDetail AddPackage(long packageDocKey)
        {
            InvoicingCommonDetailRecord detailRecord = InternalAddPackage(packageDocKey);
            if (detailRecord == null)
            {
                return null;
            }
            return new PurchaseOrderDetail(myDBSetting, detailRecord.DataRow);
        }

        public PurchaseOrderDetail AddPackage(string itemPackageCode)
        {
            InvoicingCommonDetailRecord detailRecord = InternalAddPackage(itemPackageCode);
            if (detailRecord == null)
            {
                return null;
            }
            return new PurchaseOrderDetail(myDBSetting, detailRecord.DataRow);
        }

        /// <summary>
        /// Package-detail methods return the base record directly, without a PurchaseOrder wrapper;
        /// dtlKey names the parent detail row.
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
        /// Only the "RQ" source type is accepted, and other types throw ArgumentException before
        /// the action is checked. Adds after the first save are refused with a localized
        /// AppException. The new row's sequence starts from SeqUtils.GetLastSeq over the valid
        /// rows.
        /// </summary>
        public PurchaseOrderPartialTransferDetail AddPartialTransferDetail(string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            if (fromDocType != "RQ")
            {
                throw new ArgumentException("fromDocType must be RQ.");
            }

            if (myAction == Action.Update)
                throw new AppException(Localizer.GetString(PurchaseOrderStringId.ErrorMessage_UnableAddPartialTransfer));

            var seq = SeqUtils.GetLastSeq(GetValidDetailRows());

            return InternalAddPartialTransferDetail(seq, fromDocType, fromDocDtlKey, transferMaster);
        }

        /// <summary>
        /// The base creates the row at seq. Its package lines are copied from the source detail
        /// only when the new row has a PackageDocKey; the source type is first mapped to a
        /// TransferFrom value, and the two true flags are passed as they stand.
        /// </summary>
        private PurchaseOrderPartialTransferDetail InternalAddPartialTransferDetail(int seq, string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            DataRow row = InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);

            PurchaseOrderPartialTransferDetail rec = PurchaseOrderPartialTransferDetail.Create(mydtMaster, row,
                ((InvoicingCommonCommand)myCommand).DBSetting, transferMaster);

            if (row["PackageDocKey"] != DBNull.Value)
            {
                TransferFrom transferFrom = TransferHelper.DocumentTypeToTransferFrom(fromDocType);

                PerformItemPackageTransfer(transferFrom, rec.FromDocDtlKey, rec.DtlKey, true, true);
            }

            return rec;
        }

        /// <summary>
        /// Copies each given source row into a new detail row. UOM and quantity come from the
        /// source's NewUOM and NewQty columns, and NewFOCQty is copied only when both tables have
        /// the FOC column.
        /// </summary>
        internal void PartialTransferFromSO(DataRow[] dtRowSO, bool transferMasterUDF, bool transferDetailUDF)
        {
            string udfTransferSoInfo = "";
            var seq = SeqUtils.GetLastSeq(GetValidDetailRows());

            // Grid refresh, undo and net-total calculation are paused for the whole batch and
            // restored in finally, even when a row throws.
            SuspendGridUpdateAndUndo(true);

            DisableCalcNetTotal();
            try
            {

                for (int i = 0, soRowCount = dtRowSO.Length; i < soRowCount; i++)
                {
                    DataRow rowSO = dtRowSO[i];

                    DataRow newRow = mydtDetail.NewRow();
                    newRow.BeginEdit();
                    newRow["ItemCode"] = rowSO["ItemCode"];
                    newRow["UOM"] = rowSO["NewUOM"];
                    newRow["Description"] = rowSO["ItemDescription"];
                    newRow["UserUOM"] = rowSO["UserUOM"];
                    newRow["Qty"] = rowSO["NewQty"];
                    if (mydtDetail.Columns.Contains("FOCQty") && rowSO.Table.Columns.Contains("NewFOCQty"))
                    {
                        newRow["FOCQty"] = rowSO["NewFOCQty"];
                    }
                    newRow["FontStyle"] = rowSO["FontStyle"];
                    newRow["Numbering"] = rowSO["Numbering"];
                    newRow["Location"] = rowSO["Location"];
                    if (rowSO["FurtherDescription"] != DBNull.Value)
                    {
                        // The further description is converted to rich text before it is stored.
                        newRow["FurtherDescription"] = Rtf.ToArialRichText(rowSO["FurtherDescription"].ToString());
                    }
                    newRow["ProjNo"] = rowSO["ProjNo"];
                    newRow["DeptNo"] = rowSO["DeptNo"];

                    // Rows that belong to a package get a null tax type; all others take the
                    // default tax type through UpdateNewDetailTaxType.
                    if (rowSO["PackageDocKey"].ToString().Trim().Length == 0)
                    {
                        UpdateNewDetailTaxType(newRow);
                    }
                    else
                    {
                        newRow["TaxType"] = DBNull.Value;
                    }

                    // The source document number and detail key are kept on the row as its link
                    // back to the source.
                    newRow["FromSODocList"] = rowSO["DocNo"];
                    newRow["FromSODtlKey"] = rowSO["DtlKey"];
                    newRow["AddToSubTotal"] = rowSO["AddToSubTotal"];
                    // The first row gets the value GetLastSeq returned and each later row 16 more;
                    // for example, 48, 64, 80.
                    newRow["Seq"] = seq;
                    seq += 16;

                    // Master UDFs are copied once per source row, so when rows carry different
                    // values, the master keeps those of the last row copied.
                    if (transferMasterUDF)
                    {
                        udfTransferSoInfo += PerformUDFTransferSO("SO", "PO", rowSO, MasterRow, myDBSetting, false);
                    }

                    if (transferDetailUDF)
                    {
                        udfTransferSoInfo += PerformUDFTransferSO("SODTL", "PODTL", rowSO, newRow, myDBSetting, true);
                    }
                    
                    // The row is added while still in edit. PackageDocKey is set and the package
                    // transferred only after that, and the transfer reads the new row's DtlKey.
                    mydtDetail.Rows.Add(newRow);

                    newRow["PackageDocKey"] = rowSO["PackageDocKey"];
                    if (rowSO["PackageDocKey"].ToString().Trim().Length > 0)
                    {
                        // The fourth argument is true when the whole source quantity moves, for
                        // example Qty 10 with NewQty 10; a NewQty of 4 gives false.
                        PerformItemPackageTransfer(TransferFrom.SalesOrder, CYDETOR.Data.Convert.ToInt64(rowSO["DtlKey"]), CYDETOR.Data.Convert.ToInt64(newRow["DtlKey"]), CYDETOR.Data.Convert.ToDecimal(rowSO["Qty"]) == CYDETOR.Data.Convert.ToDecimal(rowSO["NewQty"]), false);
                    }

                    newRow.EndEdit();
                }

                // All UDF warnings collected in the loop are reported once, through
                // OnErrorOccurDuringTransferEvent.
                if (udfTransferSoInfo.Length > 0)
                {
                    OnErrorOccurDuringTransferEvent(udfTransferSoInfo);
                }

            }
            finally
            {
                EnableCalcNetTotal();

                ResumeGridUpdateAndUndo(true);
            }
        }

        /// <summary>
        /// Copies UDF values into the target row's UDF_ columns from source columns whose UDF_
        /// prefix is replaced by SODTLUDF_ for detail rows or SOUDF_ for the master; for example,
        /// UDF_Color reads SODTLUDF_Color. A field missing on either side is skipped. A failed
        /// assignment is not thrown; it adds one localized warning line naming the caption and the
        /// item code or document number.
        /// </summary>
        private string PerformUDFTransferSO(string fromTableName, string toTableName, DataRow fromRow, DataRow toRow, CYDETOR.Data.DBSetting dbSetting, bool isDetail)
        {
            string resultMsg = "";
            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting);
            CYDETOR.TelroNex.UDF.UDFColumn[] fromUDFColumn = udfUtil.GetUDF(fromTableName);
            // Returns an empty message when the source table defines no UDFs, and likewise when
            // the target table defines none.
            if (fromUDFColumn == null || fromUDFColumn.Length == 0)
            {
                return "";
            }

            CYDETOR.TelroNex.UDF.UDFColumn[] toUDFColumn = udfUtil.GetUDF(toTableName);
            if (toUDFColumn == null || toUDFColumn.Length == 0)
            {
                return "";
            }
            foreach (CYDETOR.TelroNex.UDF.UDFColumn aUDFColumn in fromUDFColumn)
            {
                if (isDetail)
                {
                    if (toRow.Table.Columns.Contains(aUDFColumn.FieldName) && fromRow.Table.Columns.Contains(aUDFColumn.FieldName.Replace("UDF_", "SODTLUDF_")))
                    {
                        try
                        {
                            toRow[aUDFColumn.FieldName] = fromRow[aUDFColumn.FieldName.Replace("UDF_", "SODTLUDF_")];
                        }
                        catch (Exception)
                        {
                            resultMsg += Localizer.GetString(CommonStringId.UDFUtilityUI_UDFTransferWarning, aUDFColumn.Caption, fromRow["ItemCode"].ToString()) + System.Environment.NewLine;
                        }
                    }
                }
                else
                {
                    if (toRow.Table.Columns.Contains(aUDFColumn.FieldName) && fromRow.Table.Columns.Contains(aUDFColumn.FieldName.Replace("UDF_", "SOUDF_")))
                    {
                        try
                        {
                            toRow[aUDFColumn.FieldName] = fromRow[aUDFColumn.FieldName.Replace("UDF_", "SOUDF_")];
                        }
                        catch (Exception)
                        {
                            resultMsg += Localizer.GetString(CommonStringId.UDFUtilityUI_UDFMasterTransferWarning, aUDFColumn.Caption, fromRow["DocNo"].ToString()) + System.Environment.NewLine;
                        }
                    }
                }

            }
            return resultMsg;
        }

        /// <summary>
        /// Follows the pattern of PartialTransferFromSO, but with no package handling and no master
        /// UDFs. Every row takes the default tax type and links back only through FromAODtlKey.
        /// Detail UDFs go through CommonFunction.PerformUDFTransfer, and each row's edit is ended
        /// before the row is added.
        /// </summary>
        internal void PartialTransferFromAO(DataRow[] dtRowAO)
        {
            string udfTransferAoInfo = "";
            var seq = SeqUtils.GetLastSeq(GetValidDetailRows());

            SuspendGridUpdateAndUndo(true);

            DisableCalcNetTotal();
            try
            {

                for (int i = 0, aoRowCount = dtRowAO.Length; i < aoRowCount; i++)
                {
                    DataRow rowAO = dtRowAO[i];

                    DataRow newRow = mydtDetail.NewRow();
                    newRow.BeginEdit();
                    newRow["ItemCode"] = rowAO["ItemCode"];
                    newRow["UOM"] = rowAO["NewUOM"];
                    newRow["Description"] = rowAO["Description"];
                    newRow["Qty"] = rowAO["NewQty"];
                    if (mydtDetail.Columns.Contains("FOCQty") && rowAO.Table.Columns.Contains("NewFOCQty"))
                    {
                        newRow["FOCQty"] = rowAO["NewFOCQty"];
                    }
                    newRow["Location"] = rowAO["Location"];
                    if (rowAO["FurtherDescription"] != DBNull.Value)
                    {
                        newRow["FurtherDescription"] = Rtf.ToArialRichText(rowAO["FurtherDescription"].ToString());
                    }
                    newRow["ProjNo"] = rowAO["ProjNo"];
                    newRow["DeptNo"] = rowAO["DeptNo"];

                    UpdateNewDetailTaxType(newRow);

                    newRow["FromAODtlKey"] = rowAO["DtlKey"];
                    newRow["Seq"] = seq;
                    // The sequence advances in steps of 16, as in the SO transfer.
                    seq += 16;

                    udfTransferAoInfo += CommonFunction.PerformUDFTransfer("AODTL", "PODTL", rowAO, newRow, myDBSetting, true);

                    newRow.EndEdit();

                    mydtDetail.Rows.Add(newRow);
                }

                if (udfTransferAoInfo.Length > 0)
                {
                    OnErrorOccurDuringTransferEvent(udfTransferAoInfo);
                }
            }
            finally
            {
                EnableCalcNetTotal();

                ResumeGridUpdateAndUndo(true);
            }
        }

        /// <summary>
        /// Returns null instead of throwing once the document is saved; otherwise it adds a bare
        /// linked row at the sequence GetLastSeq returns.
        /// </summary>
        public TransferFromSOToPODetail AddSOToPOTransferDetail(long fromSODocDtlKey)
        {
            if (myAction == Action.Update)
            {
                return null;
            }

            int seq = SeqUtils.GetLastSeq(GetValidDetailRows());

            return InternalAddSOToPOTransferDetail(seq, fromSODocDtlKey);
        }

        /// <summary>
        /// Builds a normal main line with a fresh global DtlKey, the master's DocKey and a
        /// transferred quantity of zero, storing the Boolean flags in text form through
        /// BooleanToText. Only these keys and flags are set here, so the item and quantity columns
        /// stay as NewRow left them.
        /// </summary>
        private TransferFromSOToPODetail InternalAddSOToPOTransferDetail(int seq, long fromSODocDtlKey)
        {
            DataRow row = mydtDetail.NewRow();
            row["DtlKey"] = ((InvoicingCommonCommand)myCommand).NewGlobalUniqueKey();
            // Guid is filled only when the detail table has that column.
            if (row.Table.Columns.Contains("Guid"))
            {
                row["Guid"] = Guid.NewGuid();
            }
            row["DocKey"] = mydtMaster.Rows[0]["DocKey"];
            row["Seq"] = seq;
            row["DtlType"] = "N";
            row["TransferedQty"] = 0;
            row["MainItem"] = CYDETOR.Data.Convert.BooleanToText(true);
            row["Transferable"] = CYDETOR.Data.Convert.BooleanToText(true);
            row["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(true);
            row["AddToSubTotal"] = CYDETOR.Data.Convert.BooleanToText(true);
            row["FromSODtlKey"] = fromSODocDtlKey;

            mydtDetail.Rows.Add(row);

            return TransferFromSOToPODetail.Create(mydtMaster, row, ((InvoicingCommonCommand)myCommand).DBSetting);
        }

        /// <summary>
        /// Mirrors AddSOToPOTransferDetail, including the null return after save, but links the row
        /// through FromAODtlKey.
        /// </summary>
        public TransferFromAOToPODetail AddAOToPOTransferDetail(long fromAODtlKey)
        {
            if (myAction == Action.Update)
            {
                return null;
            }

            int seq = SeqUtils.GetLastSeq(GetValidDetailRows());

            return InternalAddAOToPOTransferDetail(seq, fromAODtlKey);
        }

        private TransferFromAOToPODetail InternalAddAOToPOTransferDetail(int seq, long fromAODtlKey)
        {
            DataRow row = mydtDetail.NewRow();
            row["DtlKey"] = ((InvoicingCommonCommand)myCommand).NewGlobalUniqueKey();
            if (row.Table.Columns.Contains("Guid"))
            {
                row["Guid"] = Guid.NewGuid();
            }
            row["DocKey"] = mydtMaster.Rows[0]["DocKey"];
            row["Seq"] = seq;
            row["DtlType"] = "N";
            row["TransferedQty"] = 0;
            row["MainItem"] = CYDETOR.Data.Convert.BooleanToText(true);
            row["Transferable"] = CYDETOR.Data.Convert.BooleanToText(true);
            row["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(true);
            row["AddToSubTotal"] = CYDETOR.Data.Convert.BooleanToText(true);
            row["FromAODtlKey"] = fromAODtlKey;

            mydtDetail.Rows.Add(row);

            return TransferFromAOToPODetail.Create(mydtMaster, row, ((InvoicingCommonCommand)myCommand).DBSetting);
        }

        /// <summary>
        /// Script hooks: each builds its args and calls the script method of that name with that
        /// argument type. The Before* hooks return the negation of args.Cancel, so a script that
        /// sets Cancel stops the action; the On* hooks return nothing.
        /// </summary>
        protected internal override bool RunBeforeEditEvent()
        {
            PurchaseOrderBeforeEditEventArgs args = new PurchaseOrderBeforeEditEventArgs(this);
            ScriptObject.RunMethod("BeforeEdit", new Type[] { args.GetType() }, new object[] { args });
            return !args.Cancel;
        }

        protected override void RunDetailColumnChangedEvent(System.Data.DataColumnChangeEventArgs e)
        {
            PurchaseOrderDetailColumnChangedEventArgs args = new PurchaseOrderDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunMasterColumnChangedEvent(System.Data.DataColumnChangeEventArgs e)
        {
            PurchaseOrderMasterColumnChangedEventArgs args = new PurchaseOrderMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunNewDetailEvent(DataRow row)
        {
            PurchaseOrderNewDetailEventArgs args = new PurchaseOrderNewDetailEventArgs(this, row);
            ScriptObject.RunMethod("OnNewDetail", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunDetailDeletingEvent(DataRow row)
        {
            PurchaseOrderDetailDeletingEventArgs args = new PurchaseOrderDetailDeletingEventArgs(this, row);
            ScriptObject.RunMethod("OnDetailDeleting", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunDetailDeletedEvent()
        {
            PurchaseOrderDetailDeletedEventArgs args = new PurchaseOrderDetailDeletedEventArgs(this);
            ScriptObject.RunMethod("OnDetailDeleted", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            PurchaseOrderNewItemPackageEventArgs args = new PurchaseOrderNewItemPackageEventArgs(this, row, packageDetailRows);
            ScriptObject.RunMethod("OnNewItemPackage", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail)
        {
            PurchaseOrderAssignNewItemPackageDetailEventArgs args = new PurchaseOrderAssignNewItemPackageDetailEventArgs(this, packageMasterRow, new PurchaseOrderPackageDetailRecord(dbSetting, packageDetailRow), ipDetail);
            ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunPackageDetailColumnChangedEvent(System.Data.DataColumnChangeEventArgs e, DataRow parentRow)
        {
            PurchaseOrderPackageDetailColumnChangedEventArgs args = new PurchaseOrderPackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
            ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override bool RunBeforeNewDetailEvent()
        {
            PurchaseOrderBeforeNewDetailEventArgs args = new PurchaseOrderBeforeNewDetailEventArgs(this);
            ScriptObject.RunMethod("BeforeNewDetail", new Type[] { args.GetType() }, new object[] { args });
            return !args.Cancel;
        }

        protected override bool RunBeforeNewPackageDetailEvent()
        {
            PurchaseOrderBeforeNewPackageDetailEventArgs args = new PurchaseOrderBeforeNewPackageDetailEventArgs(this);
            ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { args.GetType() }, new object[] { args });
            return !args.Cancel;
        }

        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            PurchaseOrderNewPackageDetailEventArgs args = new PurchaseOrderNewPackageDetailEventArgs(this, row, parentRow);
            ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            PurchaseOrderPackageDetailDeletingEventArgs args = new PurchaseOrderPackageDetailDeletingEventArgs(this, row, parentRow);
            ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunPackageDetailDeletedEvent()
        {
            PurchaseOrderPackageDetailDeletedEventArgs args = new PurchaseOrderPackageDetailDeletedEventArgs(this);
            ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunPartialTransferEvent(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            PurchaseOrderPartialTransferEventArgs args = new PurchaseOrderPartialTransferEventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            ScriptObject.RunMethod("OnPartialTransfer", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunFullTransferOption1Event(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            PurchaseOrderFullTransferOption1EventArgs args = new PurchaseOrderFullTransferOption1EventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            ScriptObject.RunMethod("OnFullTransferOption1", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunFullTransferOption2Event(DataRow newRow, string fromDocType, DataRow fromMasterRow)
        {
            PurchaseOrderFullTransferOption2EventArgs args = new PurchaseOrderFullTransferOption2EventArgs(this, newRow, fromDocType, fromMasterRow);
            ScriptObject.RunMethod("OnFullTransferOption2", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunFullTransferOption3Event(DataRow newRow, string fromDocType)
        {
            PurchaseOrderFullTransferOption3EventArgs args = new PurchaseOrderFullTransferOption3EventArgs(this, newRow, fromDocType);
            ScriptObject.RunMethod("OnFullTransferOption3", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Returns args.Handled, which tells the caller whether the script computed the subtotal
        /// itself.
        /// </summary>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            PurchaseOrderCalcSubTotalEventArgs args = new PurchaseOrderCalcSubTotalEventArgs(this, row);
            ScriptObject.RunMethod("CalcSubTotal", new Type[] { args.GetType() }, new object[] { args });
            return args.Handled;
        }

        /// <summary>
        /// Read-only: the column can be read here but not set.
        /// </summary>
        public DBString ToDocType
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ToDocType"]); }
        }

        /// <summary>
        /// Stored as a text flag and converted with TextToBoolean and BooleanToText, as
        /// CalcDiscountOnUnitPrice is.
        /// </summary>
        public bool Transferable
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Transferable"]); }
            set { myRow["Transferable"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Each delivery property maps one-to-one to the master column of the same name, converted
        /// through DBString and ToDBObject.
        /// </summary>
        public DBString DeliverAddr1
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverAddr1"]); }
            set { myRow["DeliverAddr1"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverAddr2
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverAddr2"]); }
            set { myRow["DeliverAddr2"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverAddr3
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverAddr3"]); }
            set { myRow["DeliverAddr3"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverAddr4
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverAddr4"]); }
            set { myRow["DeliverAddr4"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverPhone1
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverPhone1"]); }
            set { myRow["DeliverPhone1"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverFax1
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverFax1"]); }
            set { myRow["DeliverFax1"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverContact
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverContact"]); }
            set { myRow["DeliverContact"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public bool CalcDiscountOnUnitPrice
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
            set { myRow["CalcDiscountOnUnitPrice"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

    }

    /// <summary>
    /// Wraps a detail row for callers and exposes the raw DataRow through DetailRow; only code in
    /// this assembly can construct it.
    /// </summary>
    public class PurchaseOrderDetail : PurchaseOrderDetailRecord
    {
        internal PurchaseOrderDetail(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row) { }

        public DataRow DetailRow { get { return myRow; } }
    }
}
