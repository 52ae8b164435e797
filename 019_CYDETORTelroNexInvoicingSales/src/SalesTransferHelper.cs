/*
 * Builds the two pick lists a sales document uses when copying items from an upstream quotation,
 * sales order, delivery order or invoice. One is a full table of whole documents; the other is a
 * partial table of detail lines with their still-open quantities. Create must be called first,
 * since it binds the database setting, the source kind and the target document whose detail and
 * full-transfer tables are read. An Init method loads a table through DocumentTransferHelper and
 * adds editing columns, and the partial table then tracks user edits through a ColumnChanged
 * handler. The Verify methods check the user's choices, and the Get methods return the chosen rows
 * or document keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Utils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    public class SalesTransferHelper
    {
        #region Protected Instance Variable

        protected DBSetting myDBSetting;
        /// <summary>
        /// The kind of upstream document being transferred. It picks the DocumentTransferHelper
        /// query and, through TransferHelper, the FromDocType string matched against detail rows.
        /// </summary>
        protected TransferFrom myTransferFrom;
        protected SalesDocument myDocument;

        #endregion

        #region Private Instance Variable

        private StockHelper myStockHelper;
        private DecimalSetting myDecimalSetting;
        /// <summary>
        /// Detail lines that can still be partly transferred. Each
        /// InitPartialTransferItemFromSalesTable call replaces this table.
        /// </summary>
        private DataTable myDataTablePartial;
        private DataTable myDataTableFull;
        /// <summary>
        /// The target document's detail table. It is read to find which upstream lines the document
        /// already takes items from, including its pending row changes.
        /// </summary>
        private DataTable myDetailTable;

        #endregion

        #region Property

        /// <summary>
        /// This is the full table for TransferringItemPartialForm only
        /// </summary>
        public DataTable DataTablePartial
        {
            get { return myDataTablePartial; }
        }
        /// <summary>
        /// This is the full table for TransferringItemFullForm only
        /// </summary>        
        public DataTable DataTableFull
        {
            get { return myDataTableFull; }
        }

        #endregion
        
        #region Constructor

        /// <summary>
        /// Internal, so instances come from Create, which sets the fields the other methods rely
        /// on.
        /// </summary>
        internal SalesTransferHelper()
        {
            myDataTablePartial = new DataTable();
            myDataTableFull = new DataTable();
        }

        /// <summary>
        /// Creates a new instance of SalesTransferHelper for the given transfer source and document.
        /// </summary>
        public static SalesTransferHelper Create(DBSetting dbSetting, TransferFrom transferFrom, SalesDocument document)
        {
            SalesTransferHelper helper = null;
            // Only the SQL2005 server type is handled here. Any other type is passed to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL2005)
            {
                helper = new SalesTransferHelper();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            helper.myDBSetting = dbSetting;
            helper.myTransferFrom = transferFrom;
            helper.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            helper.myStockHelper = StockHelper.Create(dbSetting);
            helper.myDocument = document;
            // The detail table reference is captured once and reused by every later key lookup and
            // remaining-quantity calculation.
            helper.myDetailTable = document.DataTableDetail;
            return helper;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// 6/6/2011 wait for some design changed, this method don't apply the sales agent filter
        /// </summary>
        public void InitFullTransferItemFromSalesTable()
        {
            InitFullTransferItemFromSalesTable(null, null);
        }

        public void InitFullTransferItemFromSalesTable(string[] salesAgentFilter)
        {
            InitFullTransferItemFromSalesTable(null, salesAgentFilter);
        }


        public void InitFullTransferItemFromSalesTable(ColumnView colView)
        {
            InitFullTransferItemFromSalesTable(colView, null);
        }

        /// <summary>
        /// Loads whole upstream documents for the document's debtor. It passes the documents
        /// already chosen and the lines already taken partly to the helper query. Then it checks
        /// the documents the target already takes in full.
        /// </summary>
        private void InitFullTransferItemFromSalesTable(ColumnView colView, string[] salesAgentFilter)
        {
            long[] fromDocDtlKeyList = GetPartialTransferDetailKeys();
            long[] includeDocKeyList = GetIncludeDocKeys();

            // get all records of QT from current debtor
            if (myTransferFrom == TransferFrom.Quotation)
            {
                myDataTableFull = DocumentTransferHelper.GetFullTransferItemFromQTTable(
                    myDBSetting, myDocument.DebtorCode, salesAgentFilter, colView, includeDocKeyList, fromDocDtlKeyList);
            }
            // get all records of SO from current debtor
            else if (myTransferFrom == TransferFrom.SalesOrder)
            {
                myDataTableFull = DocumentTransferHelper.GetFullTransferItemFromSOTable(
                    myDBSetting, myDocument.DebtorCode, salesAgentFilter, colView, includeDocKeyList, fromDocDtlKeyList);
            }
            // get all records of DO from current debtor
            else if (myTransferFrom == TransferFrom.DeliveryOrder)
            {
                myDataTableFull = DocumentTransferHelper.GetFullTransferItemFromDOTable(
                    myDBSetting, myDocument.DebtorCode, salesAgentFilter, colView, includeDocKeyList, fromDocDtlKeyList);
            }
            else
            {
                // Every TransferFrom value other than the three above loads invoices.
                myDataTableFull = DocumentTransferHelper.GetFullTransferItemFromIVTable(
                    myDBSetting, myDocument.DebtorCode, salesAgentFilter, colView, includeDocKeyList, fromDocDtlKeyList);
            }

            // The Transfer and IsTransferred columns are added after loading, so they start as
            // null on every row.
            AddDataColumnFull();

            //we need to set the transfer checkbox column as true
            foreach (DataRow row in myDocument.FullTransferredTable.Rows)
            {
                // Deleted rows are skipped because their current values cannot be read. Unchecked
                // rows are left unmarked.
                if (row.RowState == DataRowState.Deleted) continue;
                if (Convert.ToBoolean(row["Transfer"]) == false) continue;
                // Find looks up the row by the full table's primary key using the DocKey value.
                // Documents not in the loaded list are ignored.
                DataRow record = myDataTableFull.Rows.Find(row["DocKey"].ToString());
                if (record != null)
                {
                    // Setting both flags marks a document as checked and already held.
                    // GetSelectedFullRowList treats a row as changed only when the two differ:
                    // Transfer false with IsTransferred true means the user unchecked a held
                    // document.
                    record["Transfer"] = true;
                    record["IsTransferred"] = true;
                }
            }

        }

        /// <summary>
        /// this method will return a long list of the selected document's partial transfer item detail keys </br></br>
        /// only full transfer info detail will be included
        /// </summary>
        /// <returns>list of partial tranfer detail keys of selected document record from full transfer table</returns>
        private long[] GetPartialTransferDetailKeys()
        {
            // Collects the FromDocDtlKey of detail lines with no FullTransferOption whose
            // FromDocType matches the source kind. For example, with source SO, a line with
            // FromDocType 'SO' and FromDocDtlKey 42 adds 42. Select skips deleted lines, so a line
            // removed in this edit no longer counts.
            string docType = TransferHelper.TransferFromToDocumentType(myTransferFrom);
            List<long> fromDocDtlKeyList = new List<long>();
            Array.ForEach(myDetailTable.Select(string.Format("FullTransferOption IS NULL AND FromDocType='{0}'", docType)),
                (r) => fromDocDtlKeyList.Add(Convert.ToInt64(r["FromDocDtlKey"])));
            return fromDocDtlKeyList.ToArray();
        }

        /// <summary>
        /// this method will return a long list of the selected document's doc keys
        /// </summary>
        private long[] GetIncludeDocKeys()
        {
            string docType = TransferHelper.TransferFromToDocumentType(myTransferFrom);
            List<long> docKeyList = new List<long>();
            // Collects the DocKey of every document checked for full transfer in the target
            // document's full-transfer table.
            Array.ForEach(myDocument.FullTransferredTable.Select("Transfer = 'True'"),
                (r) => docKeyList.Add(Convert.ToInt64(r["DocKey"])));
            return docKeyList.ToArray();
        }

        /// <summary>
        /// 6/6/2011 wait for some design changed, this method don't apply the sales agent filter
        /// </summary>
        public void InitPartialTransferItemFromSalesTable()
        {
            InitPartialTransferItemFromSalesTable(null);
        }

        /// <summary>
        /// Loads the debtor's open detail lines of the source kind, leaving out lines the target
        /// already takes one by one. It then works out how much of each line is still open after
        /// the target's pending changes, filters the view and hooks the edit handler.
        /// </summary>
        public void InitPartialTransferItemFromSalesTable(string[] salesAgentFilter)
        {
            string docType = TransferHelper.TransferFromToDocumentType(myTransferFrom);
            long[] detailkeyToExcludeList = GetPartialTransferDetailKeys();

            if (myTransferFrom == TransferFrom.Quotation)
            {
                myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromQTTable(myDBSetting,
                    myDocument.DebtorCode, salesAgentFilter, detailkeyToExcludeList);
            }
            else if (myTransferFrom == TransferFrom.SalesOrder)
            {
                myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromSOTable(myDBSetting,
                    myDocument.DebtorCode, salesAgentFilter, detailkeyToExcludeList);
            }
            else if (myTransferFrom == TransferFrom.DeliveryOrder)
            {
                myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromDOTable(myDBSetting,
                    myDocument.DebtorCode, salesAgentFilter, detailkeyToExcludeList);
            }
            else
            {
                myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromIVTable(myDBSetting,
                    myDocument.DebtorCode, salesAgentFilter, detailkeyToExcludeList);
            }

            AddDataColumnPartial();

            foreach (DataRow row in myDataTablePartial.Rows)
            {
                // Remaining quantity starts as the stored quantity minus what is recorded as
                // transferred: SmallestQty 10 and TransferedQty 4 give 6. FOC quantities are
                // computed only when the source is not a quotation, so for quotations
                // RemainingFOCQty stays null.
                decimal smallestQty = Convert.ToDecimal(row["SmallestQty"]);
                decimal transferedQty = Convert.ToDecimal(row["TransferedQty"]);
                row["RemainingSmallestQty"] = smallestQty-transferedQty;
                if (myTransferFrom != TransferFrom.Quotation)
                {
                    decimal focQty = Convert.ToDecimal(row["FOCQty"]);
                    decimal focTransferedQty = Convert.ToDecimal(row["FOCTransferedQty"]);
                    row["RemainingFOCQty"] = focQty - focTransferedQty;
                }

                // The target's own detail lines that point at this upstream line are then folded
                // in by row state. Unchanged lines alter nothing.
                foreach (DataRow detRow in myDetailTable.Rows)
                {
                    //handle the deleted row
                    if (detRow.RowState == DataRowState.Deleted)
                    {
                        // A deleted line can only be read through its Original version. Its
                        // quantity is added back, so removing a line of 3 raises 6 to 9.
                        if (detRow["FromDocType", DataRowVersion.Original].ToString() == docType 
                             && Convert.ToInt64(detRow["FromDocDtlKey", DataRowVersion.Original]) == Convert.ToInt64(row["DtlKey"]))
                        {
                            row["RemainingSmallestQty"] = Convert.ToDecimal(row["RemainingSmallestQty"])
                                + Convert.ToDecimal(detRow["SmallestQty", DataRowVersion.Original]);
                            if (myTransferFrom != TransferFrom.Quotation)
                            {
                                row["RemainingFOCQty"] = Convert.ToDecimal(row["RemainingFOCQty"])
                                    + Convert.ToDecimal(detRow["FOCQty", DataRowVersion.Original]);
                            }
                        }
                    }
                    else if (detRow["FullTransferOption"].ToString() == string.Empty
                                && detRow["FromDocType"].ToString() == docType 
                                && Convert.ToInt64(detRow["FromDocDtlKey"]) == Convert.ToInt64(row["DtlKey"]))
                    {
                        //handle the added row
                        if (detRow.RowState == DataRowState.Added)
                        {
                            // A newly added line takes its whole quantity off: 6 minus 2 leaves 4.
                            // A null FullTransferOption reads as an empty string here, so it
                            // counts as a line-by-line transfer.
                            row["RemainingSmallestQty"] = Convert.ToDecimal(row["RemainingSmallestQty"])
                                - Convert.ToDecimal(detRow["SmallestQty"]);
                            if (myTransferFrom != TransferFrom.Quotation)
                            {
                                row["RemainingFOCQty"] = Convert.ToDecimal(row["RemainingFOCQty"])
                                    - Convert.ToDecimal(detRow["FOCQty"]);
                            }
                        }
                        //handle the modified row
                        else if (detRow.RowState == DataRowState.Modified)
                        {
                            // A modified line takes off only the change from its original value.
                            // An original of 2 raised to 5 takes off 3, while a lowered quantity
                            // gives a negative change that adds back.
                            decimal smallestQtyModified = 
                                Convert.ToDecimal(detRow["SmallestQty"]);
                            decimal smallestQtyOriginal = 
                                Convert.ToDecimal(detRow["SmallestQty", DataRowVersion.Original]);
                            decimal updatedSmallestQty = smallestQtyModified - smallestQtyOriginal;
                            row["RemainingSmallestQty"] = Convert.ToDecimal(row["RemainingSmallestQty"])
                                - updatedSmallestQty;

                            if (myTransferFrom != TransferFrom.Quotation)
                            {
                                decimal focQtyModified =
                                    Convert.ToDecimal(detRow["FOCQty"]);
                                decimal focQtyOriginal = 
                                    Convert.ToDecimal(detRow["FOCQty", DataRowVersion.Original]);
                                decimal updatedFOCQty = focQtyModified - focQtyOriginal;
                                row["RemainingFOCQty"] = Convert.ToDecimal(row["RemainingFOCQty"])
                                    - updatedFOCQty;
                            }
                        }
                    }
                }
            }

            // Rows from documents already chosen for full transfer are hidden from the partial
            // view, and so are rows with nothing open.
            DataRow[] selectedDocRecords = myDocument.FullTransferredTable.Select("Transfer = true");
            string rejectFilterString = string.Empty;
            if (selectedDocRecords.Length > 0)
            {
                foreach (DataRow eachSelectedDocRow in selectedDocRecords)
                {
                    // Each chosen DocNo, with single quotes doubled for filter syntax, is placed
                    // in front of the clauses built so far. For DocNo A then B this gives And
                    // DocNo <> 'B'And DocNo <> 'A'.
                    rejectFilterString = string.Format("And DocNo <> '{0}'{1}", eachSelectedDocRow["DocNo"].ToString().Replace("'", "''"), rejectFilterString);
                }
                // The FOC test is included only when some row has open FOC quantity. Rows whose
                // RemainingFOCQty is null never pass a > 0 test.
                if (myDataTablePartial.Select("RemainingFOCQty > 0").Length > 0)
                {
                    // In this branch rows are kept when quantity or FOC is still open.
                    rejectFilterString = " (RemainingSmallestQty > 0 or RemainingFOCQty > 0) " + rejectFilterString;
                }
                else
                {
                    rejectFilterString = " RemainingSmallestQty > 0 " + rejectFilterString;
                }
            }
            else if (myDataTablePartial.Select("RemainingFOCQty > 0").Length == 0)
            {
                rejectFilterString = " RemainingSmallestQty > 0";
            }
            else
            {
                rejectFilterString = " RemainingSmallestQty > 0 or RemainingFOCQty > 0 ";
            }

            // The whole condition is wrapped in parentheses. With no document chosen and no open
            // FOC, the filter is ( RemainingSmallestQty > 0).
            rejectFilterString = string.Format("({0})", rejectFilterString);
            // Only the DefaultView is filtered. The table keeps every row, so Select calls such as
            // GetSelectedPartialRowList still see hidden rows.
            myDataTablePartial.DefaultView.RowFilter = rejectFilterString; 
            // The handler is attached after the computed columns are filled, so those earlier
            // writes do not trigger it.
            myDataTablePartial.ColumnChanged += 
                new DataColumnChangeEventHandler(myDataTable_ColumnChanged);

            // Runs after the handler is attached, so copying UOM into NewUOM on each row fires the
            // NewUOM branch. That branch fills RemainingQty, RemainingUOM, the prices and the
            // stock figures for every row.
            SetupUOMValue();
        }

        /// <summary>
        /// Reacts to edits in the partial table. Checking Transfer pre-fills the new quantities,
        /// and changing NewUOM converts the remaining quantity, price and stock figures to that
        /// UOM.
        /// </summary>
        private void myDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, "Transfer", true) == 0)
            {
                //auto fill the NewQty columns when check the transfer
                if (Convert.TextToBoolean(e.Row["Transfer"]))
                {
                    // Only an empty NewQty is filled, so a quantity typed before checking the box
                    // is kept.
                    if (e.Row["NewQty"].ToString() == string.Empty)
                    {
                        e.Row.BeginEdit();
                        // The remaining quantity, its UOM, the remaining FOC and the current unit
                        // price become the defaults for the transfer.
                        e.Row["NewQty"] = e.Row["RemainingQty"];
                        e.Row["NewUOM"] = e.Row["RemainingUOM"];
                        e.Row["NewFOCQty"] = e.Row["RemainingFOCQty"];
                        e.Row["ModifiedUnitPrice"] = e.Row["UnitPrice"];
                        e.Row.EndEdit();
                    }
                }
                else
                {
                    // Unchecking clears both quantities, which drops the row from
                    // GetSelectedPartialRowList. NewUOM is left as it is.
                    e.Row.BeginEdit();
                    e.Row["NewQty"] = DBNull.Value;
                    e.Row["NewFOCQty"] = DBNull.Value;
                    e.Row.EndEdit();
                }
            }

            else if (string.Compare(e.Column.ColumnName, "NewUOM", true) == 0)
            {
                string neUOM = e.Row["NewUOM"].ToString();
                string itemCode = e.Row["ItemCode"].ToString();
                // The rate converts the chosen UOM to the smallest unit. A zero from the lookup
                // falls back to the row's own Rate.
                decimal rate = myStockHelper.GetItemUOMRate(
                    itemCode, neUOM);
                if (rate == 0)
                {
                    rate = Convert.ToDecimal(e.Row["Rate"]);
                }
                decimal remainingSmallestQty = Convert.ToDecimal(e.Row["RemainingSmallestQty"]);
                // Reading the Original version of UnitPrice means each UOM change converts from
                // the same starting price rather than from the last converted one.
                decimal originalTransferingDocumentUnitPrice = Convert.ToDecimal(
                    myDecimalSetting.RoundSalesPrice(e.Row["UnitPrice", DataRowVersion.Original]));
                // Rate is not overwritten here, so it stays the base rate for every conversion of
                // this row.
                decimal originalRate = Convert.ToDecimal(e.Row["Rate"]);

                e.Row.BeginEdit();
                e.Row["ModifiedUnitPrice"] = CalculateModifiedUnitPrice(originalRate, rate, originalTransferingDocumentUnitPrice);
                e.Row["UnitPrice"] = e.Row["ModifiedUnitPrice"];
                // For example, 24 remaining in smallest units at rate 12 gives 2 in the new UOM.
                e.Row["RemainingQty"] = CalculateRemainingQtyBaseRate(remainingSmallestQty,rate);
                e.Row["RemainingUOM"] = e.Row["NewUOM"];


                // Stock is looked up per batch only when the table has a BatchNo column; otherwise
                // an empty batch is passed. OnHandQtyAfterCSGN is on-hand minus consignment, so 50
                // minus 8 gives 42.
                if ((sender as DataTable).Columns.Contains("BatchNo"))
                {
                    decimal consignmentQty = myStockHelper.GetConsignmentQty(itemCode, neUOM, e.Row["Location"].ToString(), e.Row["BatchNo"].ToString());
                    e.Row["OnHandQty"] = myStockHelper.GetOnHandQty(itemCode, neUOM, e.Row["Location"].ToString(), e.Row["BatchNo"].ToString());
                    e.Row["OnHandQtyAfterCSGN"] = Convert.ToDecimal(e.Row["OnHandQty"]) - consignmentQty;
                }
                else
                {
                    decimal consignmentQty = myStockHelper.GetConsignmentQty(itemCode, neUOM, e.Row["Location"].ToString(), string.Empty);
                    e.Row["OnHandQty"] = myStockHelper.GetOnHandQty(itemCode, neUOM, e.Row["Location"].ToString(), string.Empty);
                    e.Row["OnHandQtyAfterCSGN"] = Convert.ToDecimal(e.Row["OnHandQty"]) - consignmentQty;
                }
                e.Row.EndEdit();
            }
        }

        private void SetupUOMValue()
        {
            foreach (DataRow row in myDataTablePartial.Rows)
            {
                // Starts every row's NewUOM at the line's own UOM.
                row["NewUOM"] = row["UOM"];
            }
        }
        #region add data columns
        private void AddDataColumnPartial()
        {
            // Remaining columns are filled by the init loop and the NewUOM handler. The New
            // columns and Transfer are set by the user or the Transfer handler, and the OnHand
            // columns by the NewUOM handler.
            myDataTablePartial.Columns.Add("RemainingQty", typeof(decimal));
            myDataTablePartial.Columns.Add("RemainingUOM", typeof(string));
            myDataTablePartial.Columns.Add("NewQty", typeof(decimal));
            myDataTablePartial.Columns.Add("NewUOM", typeof(string));
            myDataTablePartial.Columns.Add("Transfer", typeof(bool));
            myDataTablePartial.Columns.Add("RemainingSmallestQty", typeof(decimal));
            myDataTablePartial.Columns.Add("ModifiedUnitPrice", typeof(decimal));
            myDataTablePartial.Columns.Add("NewFOCQty", typeof(decimal));
            myDataTablePartial.Columns.Add("RemainingFOCQty", typeof(decimal));
            myDataTablePartial.Columns.Add("OnHandQty", typeof(decimal));
            myDataTablePartial.Columns.Add("OnHandQtyAfterCSGN", typeof(decimal));
        }
        private void AddDataColumnFull()
        {
            myDataTableFull.Columns.Add("Transfer", typeof(bool));
            myDataTableFull.Columns.Add("IsTransferred", typeof(bool));
        }
        #endregion

        public DataRow[] GetSelectedFullRowList()
        {
            // Returns only changed rows: newly checked documents, whose IsTransferred is null, and
            // held documents the user unchecked.
            return myDataTableFull.Select("(Transfer = true AND IsTransferred is null) OR (Transfer = false AND IsTransferred = true)");
        }

        public bool HasFullTransferableRecord()
        {
            // Counts every checked row, including ones the target already held.
            return myDataTableFull.Select("Transfer = true").Length > 0;
        }

        public DataRow[] GetSelectedPartialRowList()
        {
            // A row counts as selected by having a new quantity or FOC quantity, whatever Transfer
            // says. Rows are ordered by DocNo, then Seq.
            return myDataTablePartial.Select("NewQty > 0 or NewFOCQty > 0", "DocNo, Seq");
        }

        public void VerifyFull()
        {
            // All checked documents must share the first one's DebtorCode. The first mismatch
            // throws.
            DataRow[] rowList = myDataTableFull.Select("Transfer = true");
            if (rowList.Length > 0)
            {
                string debtorCode = rowList[0]["DebtorCode"].ToString();
                for (int i = 1; i < rowList.Length; i++)
                {
                    if (rowList[i]["DebtorCode"].ToString().Equals(debtorCode) == false)
                    {
                        throw new CYDETOR.Application.AppException(Localizer.GetString((FormSalesDocumentTransferStringId.ErrorMessage_DifferentDebtorCode)));
                    }
                }
            }
        }

        /// <summary>
        /// Checks each selected partial row and stops at the first problem, recording an error
        /// number. After the loop that number picks the localized message to throw. With no rows or
        /// no problem, nothing is thrown.
        /// </summary>
        public void VerifyPartial()
        {
            DataRow[] rowList = myDataTablePartial.Select("NewQty > 0 or NewFOCQty > 0");
            int index = 0;
            int errorID = 0;
            string errorItemCode = string.Empty;


            foreach (DataRow row in rowList)
            {
                decimal newQty = Convert.ToDecimal(row["NewQty"]);
                decimal remainingQty = Convert.ToDecimal(row["RemainingSmallestQty"]);
                decimal newFOCQty = Convert.ToDecimal(row["NewFOCQty"]);
                decimal remainingFOCQty = Convert.ToDecimal(row["RemainingFOCQty"]);
                decimal rate;
                // With a NewUOM, its rate must be found, or the row fails with error 7. Without
                // one, a row that has an ItemCode fails with error 3, and only a row without an
                // ItemCode falls back to the line's Rate.
                if (System.Convert.IsDBNull(row["NewUOM"]) == false)
                {
                    string uom = row["NewUOM"].ToString();
                    string itemCode = row["ItemCode"].ToString();
                    rate = myStockHelper.GetItemUOMRate(itemCode, uom);
                    if (rate == 0)
                    {
                        errorID = 7;
                        errorItemCode = row["ItemCode"].ToString();
                        break;
                    }
                }
                else
                {
                    if (System.Convert.IsDBNull(row["ItemCode"]) == false)
                    {
                        errorID = 3;
                        errorItemCode = row["ItemCode"].ToString();
                        break;
                    }
                    rate = Convert.ToDecimal(row["Rate"]);
                }

                // NewQty is converted to smallest units before it is compared with
                // RemainingSmallestQty. For example, 2 at rate 12 gives 24 against 30 remaining,
                // which passes. NewFOCQty is compared without conversion.
                if (rate != 1)
                {
                    newQty = myDecimalSetting.RoundQuantity(newQty * rate);
                }

                // The over-transfer switch is read from the registry only for sales orders and
                // quotations. Other sources always enforce both limits.
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                bool allowOverTransferOfQty = false;
                if (myTransferFrom == TransferFrom.SalesOrder)
                {
                    allowOverTransferOfQty = registry.GetBoolean(new AllowOverTransferOfQtyFromSO());
                }
                else if (myTransferFrom == TransferFrom.Quotation)
                {
                    allowOverTransferOfQty = registry.GetBoolean(new AllowOverTransferOfQtyFromQT());
                }

                if (allowOverTransferOfQty == false)
                {
                    if (newQty > remainingQty)
                    {
                        errorID = 1;
                        errorItemCode = row["ItemCode"].ToString();
                        break;
                    }

                    if (newFOCQty > remainingFOCQty)
                    {
                        errorID = 6;
                        errorItemCode = row["ItemCode"].ToString();
                        break;
                    }
                }

                if (System.Convert.IsDBNull(row["NewUOM"]) == true
                    && row["ItemCode"].ToString().Trim().Length>0)
                {
                    errorID = 3;
                    errorItemCode = row["ItemCode"].ToString();
                    break;
                }

                // NewQty is read again from the row without conversion. Both quantities at zero is
                // error 4, and a negative NewQty is error 5.
                if (Convert.ToDecimal(row["NewQty"]) == 0 && Convert.ToDecimal(row["NewFOCQty"]) == 0)
                {
                    errorID = 4;
                    errorItemCode = row["ItemCode"].ToString();
                    break;
                }

                if (Convert.ToDecimal(row["NewQty"]) < 0)
                {
                    errorID = 5;
                    errorItemCode = row["ItemCode"].ToString();
                    break;
                }

                // Each row's DebtorCode must equal the previous row's, so all selected rows share
                // one debtor, or the row fails with error 2. index tracks the row's position in
                // rowList.
                if (index > 0 && rowList[index]["DebtorCode"].ToString().Equals(rowList[index - 1]["DebtorCode"].ToString()) == false)
                {
                    errorID = 2;
                    errorItemCode = row["ItemCode"].ToString();
                    break;
                }
                index++;
            }
            // Each error number maps to one message. All except the debtor mismatch include the
            // offending item code.
            if (errorID != 0)
            {
                if (errorID == 1)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(
                        (FormSalesDocumentTransferStringId.ErrorMessage_NewQtymorethanExistQty),errorItemCode));
                }
                else if (errorID == 2)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(
                        (FormSalesDocumentTransferStringId.ErrorMessage_DifferentCustomerCode)));
                }
                else if (errorID == 3)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(
                        (FormSalesDocumentTransferStringId.ErrorMessage_EmptyUOM),errorItemCode));
                }
                else if (errorID == 4)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(
                        (FormSalesDocumentTransferStringId.ErrorMessage_EmptyQuantity),errorItemCode));
                }
                else if (errorID == 5)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(
                        (FormSalesDocumentTransferStringId.ErrorMessage_InvalidQuantityForItemCode),errorItemCode));
                }
                else if (errorID == 6)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(
                        (FormSalesDocumentTransferStringId.ErrorMessage_InvalidFOCQuantity), errorItemCode));
                }
                else if (errorID == 7)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(
                        (FormSalesDocumentTransferStringId.ErrorMessage_InvalidUOM), errorItemCode));
                }
            }
        }

        /// <summary>
        /// For example, 24 at rate 12 gives 2. A zero rate returns 0 instead of dividing.
        /// </summary>
        private decimal CalculateRemainingQtyBaseRate(decimal remainingSmallestQty, decimal rate)
        {
            if (rate == 0)
            {
                return 0;
            }
            return remainingSmallestQty / rate;
        }

        /// <summary>
        /// Scales a price by the new UOM's rate over the line's rate. A price of 12 per dozen (rate
        /// 12) moved to a unit of rate 1 gives 12 × 1 / 12 = 1. A zero original rate returns the
        /// price unchanged.
        /// </summary>
        private decimal CalculateModifiedUnitPrice(decimal originalRate, decimal rate, decimal unitprice)
        {
            // Because orginaltransferringdocumentunitprice is base on original rate.
            // When transferring to new UOM. We need to modified it.
            //
            if (originalRate == 0)
            {
                return unitprice;
            }
            return unitprice * rate / originalRate;

            // Example :
            //      Orginal UOM = ROLL -> RATE = 5,000
            //      Original TransferringDocument Unit Price = 0.0192
            //      The true unit price base on this transferring document is 0.0192*5,000 = 96
            //
            //      For the transferring target document M or MET, its rate is 1
            //      if transferring document unit price keep 0.0192, that mean the unit price of target document is 0.0192 as well. 
            //      that cause, sdocument total amount mismatch with transferring document total amount.
            //      by using this method the unit price remains the same, but the remaining qty is convert base on rate

        }

        #region to get keys of full document selected
        public long[] GetFullSelectedDocKeyList()
        {
            // Newly checked documents, whose IsTransferred is null, in DocNo order.
            DataRow[] rows = myDataTableFull.Select("Transfer = true AND IsTransferred is null", "DocNo");
            long[] docKeyList = new long[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                docKeyList[i] = Convert.ToInt64(rows[i]["DocKey"]);
            }
            return docKeyList;
        }

        public long[] GetFullDeselectedDocKeyList()
        {
            // Documents the target held that the user has unchecked, in DocNo order.
            DataRow[] rows = myDataTableFull.Select("Transfer = false AND IsTransferred = true", "DocNo");
            long[] docKeyList = new long[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                docKeyList[i] = Convert.ToInt64(rows[i]["DocKey"]);
            }
            return docKeyList;
        }
        #endregion

        #endregion
    }
}
