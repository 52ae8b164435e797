/*
 * Builds the candidate grids used to pull lines from an earlier purchase document (request, order,
 * goods receive or invoice) into the current PurchaseDocument. There are two modes. Full mode
 * lists whole documents in DataTableFull and pre-ticks those already recorded in the document's
 * FullTransferredTable. Partial mode lists individual lines in DataTablePartial. Their remaining
 * quantities come from database figures adjusted by unsaved edits in the document's detail table,
 * used-up lines and fully transferred documents are hidden, and a column-change handler fills
 * defaults and reprices on unit change. Instances come from Create, which sets the settings, stock
 * helper and detail table the other methods read. The Verify methods throw AppException before the
 * caller takes the selected rows or key lists.
 */
using System;
using System.Data;
using System.Collections.Generic;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.Application;
using DevExpress.XtraGrid.Views.Base;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    public class PurchaseTransferHelper
    {
        protected DBSetting myDBSetting;
        /// <summary>
        /// Selects which source table is queried and which document type code detail lines are
        /// matched against.
        /// </summary>
        protected TransferFrom myTransferFrom;

        PurchaseDocument myDocument;
        StockHelper myStockHelper;
        DecimalSetting myDecimalSetting;
        DataTable myDataTablePartial;
        DataTable myDataTableFull;
        /// <summary>
        /// This is the current document's detail table. Its unsaved added, modified and deleted
        /// rows drive the remaining-quantity adjustments.
        /// </summary>
        DataTable myDetailTable;        

        /// <summary>
        /// Creates empty tables only, so both properties return a table, never null, even before
        /// any Init call.
        /// </summary>
        internal PurchaseTransferHelper()
        {
            myDataTablePartial = new DataTable();
            myDataTableFull = new DataTable();
        }       
    
        /// <summary>
        /// Only the SQL server type constructs a helper. All remaining fields, including the stock
        /// helper and decimal settings used by the event handler and verification, are filled here
        /// after construction.
        /// </summary>
        public static PurchaseTransferHelper Create(DBSetting dbSetting, TransferFrom transferFrom, PurchaseDocument document)
        {
            PurchaseTransferHelper helper = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                helper = new PurchaseTransferHelper();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            helper.myDBSetting = dbSetting;
            helper.myTransferFrom = transferFrom;
            helper.myDocument = document;
            helper.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);            
            helper.myStockHelper = StockHelper.Create(dbSetting);
            helper.myDetailTable = document.DataTableDetail;
            return helper;
        }       
      
        public DataTable DataTablePartial
        {
            get { return myDataTablePartial; }
        }

        public DataTable DataTableFull
        {
            get { return myDataTableFull; }
        }
        
        #region for Full Transfer

        
        public void InitFullTransferItemFromPurchaseTable()
        {
            InitFullTransferItemFromPurchaseTable(null, null);
        }

        public void InitFullTransferItemFromPurchaseTable(string[] purchaseAgentFilter)
        {
            InitFullTransferItemFromPurchaseTable(null, purchaseAgentFilter);
        }

        public void InitFullTransferItemFromPurchaseTable(ColumnView colView)
        {
            InitFullTransferItemFromPurchaseTable(colView, null);
        }

        /// <summary>
        /// Any TransferFrom other than Request, PurchaseOrder or GoodsReceiveNote falls to the PI
        /// query. The detail keys taken by partial transfer and the doc keys ticked in
        /// FullTransferredTable are both passed to the query.
        /// </summary>
        void InitFullTransferItemFromPurchaseTable(ColumnView colView, string[] purchaseAgentFilter)
        {
            long[] partialDtlKeys = GetPartialTransferDetailKeys();
            long[] includeDocKeys = GetIncludeDocKeys();

            if (myTransferFrom == TransferFrom.Request)
                myDataTableFull = DocumentTransferHelper.GetFullTransferItemFromRQTable(myDBSetting, (string)myDocument.CreditorCode, purchaseAgentFilter, colView, includeDocKeys, partialDtlKeys);
            else if (myTransferFrom == TransferFrom.PurchaseOrder)
                myDataTableFull = DocumentTransferHelper.GetFullTransferItemFromPOTable(myDBSetting, (string)myDocument.CreditorCode, purchaseAgentFilter, colView, includeDocKeys, partialDtlKeys);
            else if (myTransferFrom == TransferFrom.GoodsReceiveNote)
                myDataTableFull = DocumentTransferHelper.GetFullTransferItemFromGRTable(myDBSetting, (string)myDocument.CreditorCode, purchaseAgentFilter, colView, includeDocKeys, partialDtlKeys);
            else
                myDataTableFull = DocumentTransferHelper.GetFullTransferItemFromPITable(myDBSetting, (string)myDocument.CreditorCode, purchaseAgentFilter, colView, includeDocKeys, partialDtlKeys);
           
            // The freshly returned table gets its Transfer and IsTransferred columns here, before
            // the loop below writes to them.
            AddDataColumnFull();
            
            foreach (DataRow row in myDocument.FullTransferredTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (Convert.ToBoolean(row["Transfer"]))
                    {
                        // Rows.Find looks up the candidate by DocKey, so this relies on the
                        // returned table having a primary key on that column.
                        DataRow rowToCheck = myDataTableFull.Rows.Find(row["DocKey"].ToString());
                        if (rowToCheck != null)
                        {
                            // Setting both flags marks the starting state. A later untick then
                            // shows as Transfer false with IsTransferred true, while a fresh tick
                            // has IsTransferred null. The selection and key-list methods rely on
                            // this difference.
                            rowToCheck["Transfer"] = true;
                            rowToCheck["IsTransferred"] = true;
                        }
                    }
                }
            }                                      
        }

        /// <summary>
        /// Collects the source line keys of detail lines brought in by partial transfer
        /// (FullTransferOption null) from the current source type. Deleted rows are skipped by
        /// Select's default row state filter.
        /// </summary>
        long[] GetPartialTransferDetailKeys()
        {
            string fromDocType = TransferHelper.TransferFromToDocumentType(myTransferFrom);

            List<long> fromDocDtlKeyList = new List<long>();

            // For example, with PurchaseOrder as the source, only lines whose FromDocType equals
            // the PO type code are collected.
            Array.ForEach(myDetailTable.Select(string.Format("FullTransferOption IS NULL AND FromDocType='{0}'", fromDocType)),
                (r) =>
                {
                    fromDocDtlKeyList.Add(Convert.ToInt64(r["FromDocDtlKey"]));
                }
            );

            return fromDocDtlKeyList.ToArray();
        }

        /// <summary>
        /// Returns the DocKey of every FullTransferredTable row with Transfer true, as passed to
        /// the full-transfer query.
        /// </summary>
        long[] GetIncludeDocKeys()
        {
            string fromDocType = TransferHelper.TransferFromToDocumentType(myTransferFrom);

            List<long> docKeyList = new List<long>();

            Array.ForEach(myDocument.FullTransferredTable.Select("Transfer = 'True'"),
                (r) =>
                {
                    docKeyList.Add(Convert.ToInt64(r["DocKey"]));
                }
            );

            return docKeyList.ToArray();
        }
        #endregion

        #region for Partial Transfer

        public void InitPartialTransferItemFromPurchaseTable()
        {
            InitPartialTransferItemFromPurchaseTable(null);
        }

        /// <summary>
        /// Builds the partial line list. Its order matters: the extra columns are added first so
        /// the loop can write them, and remaining quantities are computed and the row filter set
        /// next. The change handler is attached only after that, so those writes do not trigger it.
        /// SetupUOMValue then writes NewUOM and triggers the handler for every row.
        /// </summary>
        public void InitPartialTransferItemFromPurchaseTable(string[] purchaseAgentFilter)
        {
            string fromDocType = TransferHelper.TransferFromToDocumentType(myTransferFrom);
            long[] partialDtlKeys = GetPartialTransferDetailKeys();

            if (myTransferFrom == TransferFrom.Request)
                myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromRQTable(myDBSetting, (string)myDocument.CreditorCode, purchaseAgentFilter, partialDtlKeys);
            else if (myTransferFrom == TransferFrom.PurchaseOrder)
                myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromPOTable(myDBSetting, (string)myDocument.CreditorCode, purchaseAgentFilter, partialDtlKeys);
            else if (myTransferFrom == TransferFrom.GoodsReceiveNote)
                myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromGRTable(myDBSetting, (string)myDocument.CreditorCode, purchaseAgentFilter, partialDtlKeys);
            else
                myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromPITable(myDBSetting, (string)myDocument.CreditorCode, purchaseAgentFilter, partialDtlKeys);            

            AddDataColumnPartial();            
            foreach (DataRow row in myDataTablePartial.Rows)
            {
                Decimal smallestQty = Convert.ToDecimal(row["SmallestQty"]);
                Decimal transferedQty = Convert.ToDecimal(row["TransferedQty"]);
                // The remaining quantity starts from the database figures, for example SmallestQty
                // 100 minus TransferedQty 30 gives 70.
                row["RemainingSmallestQty"] = smallestQty - transferedQty;

                // Request sources skip FOC figures, so RemainingFOCQty stays null for them.
                if (myTransferFrom != TransferFrom.Request)
                {
                    decimal focQty = Convert.ToDecimal(row["FOCQty"]);
                    decimal foctransferedQty = Convert.ToDecimal(row["FOCTransferedQty"]);
                    row["RemainingFOCQty"] = focQty - foctransferedQty;
                }

                // Unsaved edits in the current document are folded in. Deleted lines give quantity
                // back, added lines take it, and modified lines take the difference, while
                // unchanged lines cause no adjustment.
                foreach (DataRow rowDetail in myDetailTable.Rows)
                {
                    if (rowDetail.RowState == DataRowState.Deleted)
                    {
                        // A deleted row's values can only be read through its Original version,
                        // which is why this branch reads FromDocType, FromDocDtlKey and
                        // SmallestQty that way.
                        if (rowDetail["FromDocType", DataRowVersion.Original].ToString() == fromDocType
                        && Convert.ToInt64(rowDetail["FromDocDtlKey", DataRowVersion.Original]) == Convert.ToInt64(row["DtlKey"]))
                        {
                            // For example, 70 plus a deleted line's original 10 gives 80
                            // remaining.
                            row["RemainingSmallestQty"] = Convert.ToDecimal(row["RemainingSmallestQty"]) + Convert.ToDecimal(rowDetail["SmallestQty", DataRowVersion.Original]);

                            if (myTransferFrom != TransferFrom.Request)
                            {
                                row["RemainingFOCQty"] = Convert.ToDecimal(row["RemainingFOCQty"]) + Convert.ToDecimal(rowDetail["FOCQty", DataRowVersion.Original]);
                            }       
                        }
                    }
                    else if (rowDetail["FullTransferOption"].ToString() == string.Empty
                        &&  rowDetail["FromDocType"].ToString() == fromDocType
                        && Convert.ToInt64(rowDetail["FromDocDtlKey"]) == Convert.ToInt64(row["DtlKey"]))
                    {
                        if (rowDetail.RowState == DataRowState.Added)
                        {
                            // An added line of 20 lowers 70 remaining to 50.
                            row["RemainingSmallestQty"] = Convert.ToDecimal(row["RemainingSmallestQty"]) - Convert.ToDecimal(rowDetail["SmallestQty"]);
                            if (myTransferFrom != TransferFrom.Request)
                            {
                                row["RemainingFOCQty"] = Convert.ToDecimal(row["RemainingFOCQty"]) - Convert.ToDecimal(rowDetail["FOCQty"]);
                            }
                        }
                        else if (rowDetail.RowState == DataRowState.Modified)
                        {
                            decimal newQty = Convert.ToDecimal(rowDetail["SmallestQty"]);
                            decimal originalQty = Convert.ToDecimal(rowDetail["SmallestQty", DataRowVersion.Original]);
                            // A line edited from 20 to 25 gives an offset of 5, so 70 becomes 65.
                            // Lowering it to 15 gives an offset of -5, raising remaining to 75.
                            decimal offsetQty = newQty - originalQty;
                            row["RemainingSmallestQty"] = Convert.ToDecimal(row["RemainingSmallestQty"]) - offsetQty;

                            if (myTransferFrom != TransferFrom.Request)
                            {
                                decimal focqty = Convert.ToDecimal(rowDetail["FOCQty"]);
                                decimal origfocqty = Convert.ToDecimal(rowDetail["FOCQty", DataRowVersion.Original]);
                                decimal offsetfocQty = focqty - origfocqty;
                                row["RemainingFOCQty"] = Convert.ToDecimal(row["RemainingFOCQty"]) - offsetfocQty;
                            }                            
                        }
                    }
                }
            }

            #region

            // Documents ticked for full transfer are excluded from the partial list by DocNo.
            // Single quotes in DocNo are doubled so the value stays a valid filter literal.
            DataRow[] existRows = myDocument.FullTransferredTable.Select("Transfer = true");
            string filter = string.Empty;
            if (existRows.Length > 0)
            {
                foreach (DataRow r in existRows)
                {
                    // Each exclusion is prepended to those already built. The remaining-quantity
                    // test is then placed in front of the whole chain.
                    filter = string.Format("And DocNo <> '{0}'{1}", r["DocNo"].ToString().Replace("'", "''"), filter);
                }

                // If any line has open FOC quantity, rows with quantity or FOC quantity left stay,
                // beside the document exclusions.
                if (myDataTablePartial.Select("RemainingFOCQty > 0").Length > 0)
                {
                    filter = " (RemainingSmallestQty > 0 or RemainingFOCQty > 0) " + filter;
                }
                else
                    filter = " RemainingSmallestQty > 0 " + filter;
            }
            else
                if (myDataTablePartial.Select("RemainingFOCQty > 0").Length == 0)
                    filter = " RemainingSmallestQty > 0";
                else
                    filter = " RemainingSmallestQty > 0 or RemainingFOCQty > 0 ";

            filter = string.Format("({0})", filter);
            // Setting the view's filter leaves rows in the table, so hidden rows still exist for
            // Select calls.
            myDataTablePartial.DefaultView.RowFilter = filter;
            #endregion
            myDataTablePartial.ColumnChanged += new DataColumnChangeEventHandler(myDataTable_ColumnChanged);
            // Assigning NewUOM here triggers the NewUOM branch of the handler. That fills
            // RemainingQty, RemainingUOM, UnitPrice, ModifiedUnitPrice and the on-hand figures for
            // every row.
            SetupUOMValue();
        }

        /// <summary>
        /// Only the Transfer and NewUOM columns are acted on, with case-insensitive name matching.
        /// Changes to any other column are ignored.
        /// </summary>
        void myDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            /// Event dataTablePartial cannot be remove.
            /// All the code reflect to the dataTablePartial event cannot be remove.
            #region Transfer change
            if (string.Compare(e.Column.ColumnName, "Transfer", true) == 0)
            {
                if (Convert.TextToBoolean(e.Row["Transfer"]))
                {
                    // Defaults are filled only when NewQty is empty, so a quantity the user
                    // already typed survives a re-tick. Unticking clears both quantities but keeps
                    // the chosen unit.
                    if (e.Row["NewQty"].ToString() == string.Empty)
                    {
                        e.Row.BeginEdit();
                        e.Row["NewQty"] = e.Row["RemainingQty"];
                        e.Row["NewUOM"] = e.Row["RemainingUOM"];
                        e.Row["NewFOCQty"] = e.Row["RemainingFOCQty"];
                        e.Row["ModifiedUnitPrice"] = e.Row["UnitPrice"];
                        e.Row.EndEdit();
                    }
                }
                else
                {
                    e.Row.BeginEdit();
                    e.Row["NewQty"] = DBNull.Value;
                    e.Row["NewFOCQty"] = DBNull.Value;                    
                    e.Row.EndEdit();
                }                
            }
            #endregion

            #region NewUOM change
            else if (string.Compare(e.Column.ColumnName, "NewUOM", true) == 0)
            {
                string selectedNewUOM = e.Row["NewUOM"].ToString();
                string itemCode = e.Row["ItemCode"].ToString();

                // The rate for the chosen unit comes from the stock helper. A zero result falls
                // back to the row's own Rate.
                decimal rate = myStockHelper.GetItemUOMRate(itemCode, selectedNewUOM);
                if (rate == 0m)
                    rate = Convert.ToDecimal(e.Row["Rate"]);

                decimal remainingSmallestQty = Convert.ToDecimal(e.Row["RemainingSmallestQty"]);
                // The price is taken from UnitPrice's Original version. Because UnitPrice itself
                // is overwritten below, this keeps repeated unit changes computing from the loaded
                // price instead of compounding.
                decimal originalPrice = myDecimalSetting.RoundPurchasePrice(e.Row["UnitPrice", DataRowVersion.Original]);
                decimal originalRate = Convert.ToDecimal(e.Row["Rate"]);                


                e.Row.BeginEdit();
                e.Row["ModifiedUnitPrice"] = CalculateModifiedUnitPrice(originalRate, rate, originalPrice);
                e.Row["UnitPrice"] = e.Row["ModifiedUnitPrice"];
                // The remaining quantity is restated in the chosen unit. For example, 72 smallest
                // units at rate 12 gives 6.
                e.Row["RemainingQty"] = CalculateRemainingQtyBaseRate(remainingSmallestQty, rate);
                e.Row["RemainingUOM"] = e.Row["NewUOM"];

                // When the table has a BatchNo column, on-hand and consignment figures are looked
                // up for that batch; otherwise an empty batch is passed. OnHandQtyAfterCSGN is
                // on-hand minus consignment.
                if ((sender as DataTable).Columns.Contains("BatchNo"))
                {
                    decimal cnqty = myStockHelper.GetConsignmentQty(itemCode, selectedNewUOM, e.Row["Location"].ToString(), e.Row["BatchNo"].ToString());
                    e.Row["OnHandQty"] = myStockHelper.GetOnHandQty(itemCode, selectedNewUOM, e.Row["Location"].ToString(), e.Row["BatchNo"].ToString());
                    e.Row["OnHandQtyAfterCSGN"] = Convert.ToDecimal(e.Row["OnHandQty"]) - cnqty; ;
                }
                else
                {
                    decimal cnqty = myStockHelper.GetConsignmentQty(itemCode, selectedNewUOM, e.Row["Location"].ToString(), "");
                    e.Row["OnHandQty"] = myStockHelper.GetOnHandQty(itemCode, selectedNewUOM, e.Row["Location"].ToString(), "");
                    e.Row["OnHandQtyAfterCSGN"] = Convert.ToDecimal(e.Row["OnHandQty"]) - cnqty; ;
                }
                e.Row.EndEdit();
            }
            #endregion
        }

        /// <summary>
        /// Copies each row's UOM into NewUOM. Because the handler is already attached, every
        /// assignment recalculates that row.
        /// </summary>
        void SetupUOMValue()
        {
            foreach (DataRow row in myDataTablePartial.Rows)
            {
                row["NewUOM"] = row["UOM"];
            }
        }

        void AddDataColumnPartial()
        {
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

        void AddDataColumnFull()
        {
            myDataTableFull.Columns.Add("Transfer", typeof(bool));
            myDataTableFull.Columns.Add("IsTransferred", typeof(bool));
        }       
     
        /// <summary>
        /// Returns only rows whose state changed from the starting state: newly ticked documents
        /// and previously transferred documents that were unticked.
        /// </summary>
        public DataRow[] GetSelectedFullRowList()
        {
            return myDataTableFull.Select("(Transfer = true AND IsTransferred is null) OR (Transfer = false AND IsTransferred = true)");
        }
            
        /// <summary>
        /// Counts every ticked row, including ones already transferred before.
        /// </summary>
        public Boolean HasFullTransferableRecord()
        {
            return myDataTableFull.Select("Transfer = true").Length > 0;
        }
        #endregion

        /// <summary>
        /// Rows with any quantity or FOC entered, ordered by DocNo and then Seq.
        /// </summary>
        public DataRow[] GetSelectedPartialRowList()
        {
            return myDataTablePartial.Select("NewQty > 0 or NewFOCQty > 0", "DocNo, Seq");
        }
        
        #region Verify        
        /// <summary>
        /// Every ticked document must have the same CreditorCode as the first one, otherwise an
        /// AppException with the localized message is thrown.
        /// </summary>
        public void VerifyFull()
        {
            DataRow[] rows = myDataTableFull.Select("Transfer = true");
            if (rows.Length > 0)
            {
                string creditorCode = rows[0]["CreditorCode"].ToString();
                for (int index = 1; index < rows.Length; index++)
                {
                    if (!rows[index]["CreditorCode"].ToString().Equals(creditorCode))
                        throw new AppException(Localizer.GetString((Enum)FormPurchaseDocumentTransferStringId.ErrorMessage_DifferentCreditorCode));
                }
            }
        }

        /// <summary>
        /// Checks each row with NewQty or NewFOCQty above zero. The first failing check records an
        /// error code and the item code and stops the loop, and the matching localized AppException
        /// is thrown afterwards. At most one error is reported.
        /// </summary>
        public void VerifyPartial()
        {
            DataRow[] rows = myDataTablePartial.Select("NewQty > 0 or NewFOCQty > 0");
            int i = 0, errMode = 0;
            string itemCode = string.Empty;

            foreach (DataRow row in rows)
            {
                decimal newQty = Convert.ToDecimal(row["NewQty"]);
                decimal remainingQty = Convert.ToDecimal(row["RemainingSmallestQty"]);
                
                decimal newFocQty = Convert.ToDecimal(row["NewFOCQty"]);
                decimal remainingFocQty = Convert.ToDecimal(row["RemainingFOCQty"]);

                decimal rate;
                // A set NewUOM whose rate lookup returns zero counts as an invalid unit (code 7).
                // Without NewUOM, a row that has an ItemCode fails as an empty unit (code 3).
                if (!System.Convert.IsDBNull(row["NewUOM"]))
                {
                    string newUOM = row["NewUOM"].ToString();
                    string itm = row["ItemCode"].ToString();
                    rate = myStockHelper.GetItemUOMRate(itm, newUOM);
                    if (rate == 0.0m)
                    {
                        errMode = 7;
                        itemCode = row["ItemCode"].ToString();
                        break;
                    }
                }
                else 
                {
                    if (!System.Convert.IsDBNull(row["ItemCode"]))
                    {
                        errMode = 3;
                        itemCode = row["ItemCode"].ToString();
                        break;
                    }
                    rate = Convert.ToDecimal(row["Rate"]);
                }

                // NewQty is converted to smallest units before comparing. For example, 2 units at
                // rate 12 become 24, which fails against 20 remaining unless over-transfer is
                // allowed.
                if(rate != decimal.One)
                    newQty = myDecimalSetting.RoundQuantity(newQty * rate);

                DBRegistry registry = DBRegistry.Create(myDBSetting);
                bool allowoverallowOverTransfer = false;
                // The registry permission applies only to PurchaseOrder and Request sources. Other
                // sources always enforce the quantity limits.
                if (myTransferFrom == TransferFrom.PurchaseOrder)
                    allowoverallowOverTransfer = registry.GetBoolean(new AllowOverTransferOfQtyFromPO());
                else if (myTransferFrom == TransferFrom.Request)
                    allowoverallowOverTransfer = registry.GetBoolean(new AllowOverTransferOfQtyFromRQ());

                if (!allowoverallowOverTransfer)
                {
                    if (newQty > remainingQty)
                    {
                        errMode = 1;
                        itemCode = row["ItemCode"].ToString();
                        break;
                    }
                    else if(newFocQty > remainingFocQty)
                    {
                        errMode = 6;
                        itemCode = row["ItemCode"].ToString();
                        break;
                    }
                }

                if (System.Convert.IsDBNull(row["NewUOM"]) && row["ItemCode"].ToString().Trim().Length > 0)
                {
                    errMode = 3;
                    itemCode = row["ItemCode"].ToString();
                    break;
                }

                if (Convert.ToDecimal(row["NewQty"]) == 0.0m && Convert.ToDecimal(row["NewFOCQty"]) == 0.0m)
                {
                    errMode = 4;
                    itemCode = row["ItemCode"].ToString();
                    break;
                }
                
                if (Convert.ToDecimal(row["NewQty"]) < 0.0m)
                {
                    errMode = 5;
                    itemCode = row["ItemCode"].ToString();
                    break;
                }

                // Each row's CreditorCode is compared with the row before it in the selected
                // array, so any change between rows raises code 2.
                if (i > 0)
                {
                    if (!rows[i]["CreditorCode"].ToString().Equals(rows[i - 1]["CreditorCode"].ToString()))
                    {
                        errMode = 2;
                        itemCode = row["ItemCode"].ToString();
                        break;
                    }                       
                }                
                i++;
            }

            if (errMode > 0)
            {
                if (errMode == 1)
                    throw new AppException(Localizer.GetString((Enum)FormPurchaseDocumentTransferStringId.ErrorMessage_NewQtymorethanExistQty, itemCode));
                else if (errMode == 2)
                    throw new AppException(Localizer.GetString((Enum)FormPurchaseDocumentTransferStringId.ErrorMessage_DifferentSupplierCode));
                else if (errMode == 3)
                    throw new AppException(Localizer.GetString((Enum)FormPurchaseDocumentTransferStringId.ErrorMessage_EmptyUOM, itemCode));
                else if (errMode == 4)
                    throw new AppException(Localizer.GetString((Enum)FormPurchaseDocumentTransferStringId.ErrorMessage_EmptyQuantity, itemCode));
                else if (errMode == 5)
                    throw new AppException(Localizer.GetString((Enum)FormPurchaseDocumentTransferStringId.ErrorMessage_InvalidQuantityForItemCode, itemCode));
                else if (errMode == 6)
                    throw new AppException(Localizer.GetString((Enum)FormPurchaseDocumentTransferStringId.ErrorMessage_InvalidFOCQuantity, itemCode));
                else if(errMode == 7)
                    throw new AppException(Localizer.GetString((Enum)FormPurchaseDocumentTransferStringId.ErrorMessage_InvalidUOM, itemCode));
            }
        }        
        #endregion

        /// <summary>
        /// A zero rate returns zero instead of dividing.
        /// </summary>
        decimal CalculateRemainingQtyBaseRate(decimal remainingSmallestQty, decimal rate)
        {
            if (rate == 0m)
            {
                return 0m;
            }

            decimal remainingQty = remainingSmallestQty / rate;

            return remainingQty;
        }

        /// <summary>
        /// The price is scaled by the ratio of rates and rounded. For example, 12 at original rate
        /// 12 moved to rate 1 gives 12 × 1 / 12 = 1. With an original rate of zero, the price is
        /// returned unrounded and unchanged.
        /// </summary>
        decimal CalculateModifiedUnitPrice(decimal originalRate, decimal rate, decimal unitprice)
        {
            if (originalRate == 0m)
                return unitprice;
            decimal price = (unitprice * rate) / originalRate;
            return myDecimalSetting.RoundPurchasePrice(price);
        }
        
        /// <summary>
        /// Returns the DocKeys of newly ticked documents, those not already transferred, sorted by
        /// DocNo.
        /// </summary>
        public long[] GetFullSelectedDocKeyList()
        {
            DataRow[] rows =
                myDataTableFull.Select("Transfer = true AND IsTransferred is null", "DocNo");

            long[] docKeyList = new long[rows.Length];

            for (int index = 0; index < rows.Length; index++)
            {
                docKeyList[index] = Convert.ToInt64(rows[index]["DocKey"]);
            }
            return docKeyList;
        }

        /// <summary>
        /// Returns the DocKeys of previously transferred documents that are now unticked, sorted by
        /// DocNo.
        /// </summary>
        public long[] GetFullDeselectedDocKeyList()
        {
            DataRow[] rows =
                myDataTableFull.Select("Transfer = false AND IsTransferred = true", "DocNo");

            long[] docKeyList = new long[rows.Length];

            for (int index = 0; index < rows.Length; index++)
            {
                docKeyList[index] = Convert.ToInt64(rows[index]["DocKey"]);
            }
            return docKeyList;
        }
    }   
}
