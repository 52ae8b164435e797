/*
 * Imports past-year price history lines from tab-delimited text whose first row is a header,
 * validates each line, and marks it as succeeded or in error. ImportFromTabDelimitedText builds
 * the working rows, then calls the overridable LoadIphistTable and LoadFKTable hooks, and finally
 * runs UpdateDataSet on each row against the lookup tables in myFKDataSet. Validation results live
 * on the rows themselves: Successed, Status and StatusDesc, plus column errors set while parsing.
 * SaveDataSet passes the rows to the overridable PriceHistory hook and, on success, removes rows
 * flagged IsImported. The base hooks do nothing, so loading lookups and saving depend on the
 * subclass chosen by Create.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.PastYearPriceHistory
{
    /// <summary>
    /// Instances keep state between calls: UpdateDataSet and SaveDataSet reuse the working table,
    /// header names and column positions left by the last import.
    /// </summary>
    public class ImportPastYearPriceHistory
    {
        #region "Table Names"

        /// <summary>
        /// Keys into myDBIphistDataSet (Iphist) and myFKDataSet (all the others); the
        /// table-returning properties below look tables up by these names.
        /// </summary>
        protected const string IPHISTTABLENAME = "Iphist";
        protected const string DEBTORTABLENAME = "Debtor";
        protected const string CREDITORTABLENAME = "Creditor";
        protected const string BRANCHTABLENAME = "Branch";
        protected const string ITEMTABLENAME = "Item";
        protected const string ITEMUOMTABLENAME = "ItemUOM";
        protected const string LOCATIONTABLENAME = "Location";
        protected const string SALESAGENTTABLENAME = "SalesAgent";
        protected const string PURCHASEAGENTTABLENAME = "PurchaseAgent";
        protected const string ITEMBATCHTABLENAME = "ItemBatch";        
        protected const string PROJECTTABLENAME = "Project";
        protected const string DEPARTMENTTABLENAME = "Department";
        protected const string TAXTYPETABLENAME = "TaxType";
        #endregion

        /// <summary>
        /// Connection settings assigned by Create; used for the fiscal-year start date, code sizes
        /// and the systypes query.
        /// </summary>
        protected DBSetting myDBSetting;

        // ----- Data -----
        private DataTable myImportPastYearPriceHistoryTable;
        /// <summary>
        /// Holds the Iphist table; filling it is left to LoadIphistTable or the DBIphistDataSet
        /// setter.
        /// </summary>
        protected DataSet myDBIphistDataSet;
        /// <summary>
        /// Lookup tables for UpdateDataSet; each needs a primary key matching its lookup (a single
        /// code, or pairs such as AccNo plus BranchCode), because DataRowCollection.Contains and
        /// Find search by primary key.
        /// </summary>
        protected DataSet myFKDataSet;
        /// <summary>
        /// Upper-cased, trimmed header names in source column order; the col*Index fields are
        /// positions in this array, not in the DataTable.
        /// </summary>
        private String[] myTextCols;

        /// <summary>
        /// Each holds the position of its header in myTextCols, or -1 when the upload lacks that
        /// column; set by TextColumnIndex and read by CheckStringLength.
        /// </summary>
        private Int32 colDocTypeIndex;
        private Int32 colAccNoIndex;
        private Int32 colBranchCodeIndex;
        private Int32 colItemCodeIndex;
        private Int32 colDocNoIndex;
        private Int32 colDocDateIndex;
        private Int32 colLocationIndex;
        private Int32 colAgentIndex;
        private Int32 colDescriptionIndex;
        private Int32 colBatchNoIndex;        
        private Int32 colProjNoIndex;
        private Int32 colDeptNoIndex;
        private Int32 colUOMIndex;
        private Int32 colTaxTypeIndex;
        private Int32 colRateIndex;
        private Int32 colQtyIndex;
        private Int32 colSmallestQtyIndex;
        private Int32 colUnitPriceIndex;
        private Int32 colDiscountIndex;
        private Int32 colSubtotalIndex;
        private Int32 colCurrencyRateIndex;

        /// <summary>
        /// Messages for unknown header names, one per line; reset at the start of each import.
        /// </summary>
        private string myError;
        /// <summary>
        /// Cast to DateTimeUtils.DateFormat to choose how DocDate text is parsed.
        /// </summary>
        public Int32 DateTimeOption;

        /// <summary>
        /// The Col*Index properties expose positions from the last import, -1 for an absent header.
        /// </summary>
        public Int32 ColDocTypeIndex
        {
            get { return colDocTypeIndex; }
        }

        public Int32 ColAccNoIndex
        {
            get { return colAccNoIndex; }
        }

        public Int32 ColBranchCodeIndex
        {
            get { return colBranchCodeIndex; }
        }

        public Int32 ColItemCodeIndex
        {
            get { return colItemCodeIndex; }
        }

        public Int32 ColDocNoIndex
        {
            get { return colDocNoIndex; }
        }

        public Int32 ColDocDateIndex
        {
            get { return colDocDateIndex; }
        }

        public Int32 ColLocationIndex
        {
            get { return colLocationIndex; }
        }

        public Int32 ColAgentIndex
        {
            get { return colAgentIndex; }
        }

        public Int32 ColDescriptionIndex
        {
            get { return colDescriptionIndex; }
        }

        public Int32 ColBatchNoIndex
        {
            get { return colBatchNoIndex; }
        }

        public Int32 ColProjNoIndex
        {
            get { return colProjNoIndex; }
        }

        public Int32 ColDeptNoIndex
        {
            get { return colDeptNoIndex; }
        }

        public Int32 ColUOMIndex
        {
            get { return colUOMIndex; }
        }

        public Int32 ColTaxTypeIndex
        {
            get { return colTaxTypeIndex; }
        }

        public Int32 ColRateIndex
        {
            get { return colRateIndex; }
        }

        public Int32 ColQtyIndex
        {
            get { return colQtyIndex; }
        }

        public Int32 ColSmallestQtyIndex
        {
            get { return colSmallestQtyIndex; }
        }

        public Int32 ColUnitPriceIndex
        {
            get { return colUnitPriceIndex; }
        }

        public Int32 ColDiscountIndex
        {
            get { return colDiscountIndex; }
        }

        public Int32 ColSubtotalIndex
        {
            get { return colSubtotalIndex; }
        }

        public Int32 ColCurrencyRateIndex
        {
            get { return colCurrencyRateIndex; }
        }
        
        /// <summary>
        /// The setter replaces the working table outright, so a replacement must carry the columns
        /// built by CreatePastYearPriceHistoryTable.
        /// </summary>
        public DataTable ImportPastYearPriceHistoryTable
        {
            get { return myImportPastYearPriceHistoryTable; }
            set { myImportPastYearPriceHistoryTable = value; }
        }

        /// <summary>
        /// Requires myDBIphistDataSet to be assigned first.
        /// </summary>
        public DataTable IphistTable
        {
            get { return myDBIphistDataSet.Tables[IPHISTTABLENAME]; }
        }

        /// <summary>
        /// The lookup properties index myFKDataSet by name; DataTableCollection returns null for a
        /// name it lacks, so LoadFKTable must add every table before validation runs.
        /// </summary>
        public DataTable DebtorTable
        {
            get { return myFKDataSet.Tables[DEBTORTABLENAME]; }
        }

        public DataTable CreditorTable
        {
            get { return myFKDataSet.Tables[CREDITORTABLENAME]; }
        }

        public DataTable BranchTable
        {
            get { return myFKDataSet.Tables[BRANCHTABLENAME]; }
        }

        public DataTable ItemTable
        {
            get { return myFKDataSet.Tables[ITEMTABLENAME]; }
        }

        public DataTable ItemUOMTable
        {
            get { return myFKDataSet.Tables[ITEMUOMTABLENAME]; }
        }

        public DataTable LocationTable
        {
            get { return myFKDataSet.Tables[LOCATIONTABLENAME]; }
        }

        public DataTable SalesAgentTable
        {
            get { return myFKDataSet.Tables[SALESAGENTTABLENAME]; }
        }

        public DataTable PurchaseAgentTable 
        {
            get { return myFKDataSet.Tables[PURCHASEAGENTTABLENAME]; }
        }

        public DataTable ItemBatchTable
        {
            get { return myFKDataSet.Tables[ITEMBATCHTABLENAME]; }
        }

        public DataTable ProjectTable
        {
            get { return myFKDataSet.Tables[PROJECTTABLENAME]; }
        }

        public DataTable DepartmentTable
        {
            get { return myFKDataSet.Tables[DEPARTMENTTABLENAME]; }
        }
        
        public DataTable TaxTypeTable
        {
            get { return myFKDataSet.Tables[TAXTYPETABLENAME]; }
        }
        
        public DataSet DBIphistDataSet
        {
            get { return myDBIphistDataSet; }
            set { myDBIphistDataSet = value; }
        }

        /// <summary>
        /// Replacing TextCols does not recompute the col*Index fields; only InsertIntoDataSet does
        /// that.
        /// </summary>
        public string[] TextCols
        {
            get { return myTextCols; }
            set { myTextCols = value; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        public string Error
        {
            get { return myError; }
            set { myError = value; }
        }

        /// <summary>
        /// Internal so that instances come from Create or a subclass; the working table's columns
        /// exist from construction on.
        /// </summary>
        internal ImportPastYearPriceHistory()
        {
            CreatePastYearPriceHistoryTable();
        }

        /// <summary>
        /// Only the SQL2000 server type yields an instance, of ImportPastYearPriceHistorySQL; for
        /// any other type the DBSetting is asked to throw its not-supported exception.
        /// </summary>
        public static ImportPastYearPriceHistory Create(DBSetting dbSetting)
        {
            ImportPastYearPriceHistory importPastYearPriceHistory = null;
            if (dbSetting.ServerType == DBServerType.SQL2000)
            {
                importPastYearPriceHistory = new ImportPastYearPriceHistorySQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // The settings are stored before the instance is returned, since the hooks and
            // validation read them.
            importPastYearPriceHistory.myDBSetting = dbSetting;

            return importPastYearPriceHistory;
        }

        /// <summary>
        /// Returns false when the text has no rows or no DOCTYPE header; otherwise parses every
        /// data row, validates it, and returns true if any row was added. Unknown headers do not
        /// stop the import; they are only listed in Error.
        /// </summary>
        public bool ImportFromTabDelimitedText(String tabText)
        {
            myError = "";

            // Row 0 of the converted table is the header; data starts at row 1.
            DataTable convertTable = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (convertTable.Rows.Count == 0) return false;

            myTextCols = new String[convertTable.Columns.Count];

            for (int j = 0; j < convertTable.Columns.Count; j++)
            {
                // Upper-casing lets headers in any case match; DataColumnCollection name lookups
                // fall back to a case-insensitive match, so DOCNO still finds the DocNo column.
                myTextCols[j] = convertTable.Rows[0][j].ToString().ToUpperInvariant().Trim();
            }

            // Drops rows from any earlier import but keeps the columns.
            myImportPastYearPriceHistoryTable.Clear();

            // The flag turns true when a DOCTYPE header is present; without one the import stops
            // here, after the unknown-header messages are recorded.
            Boolean colMissing;
            colMissing = false;
            foreach (String fieldName in myTextCols)
            {
                if (fieldName == "DOCTYPE")
                {
                    colMissing = true;
                }
                if (!myImportPastYearPriceHistoryTable.Columns.Contains(fieldName))
                {
                    myError = myError + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, fieldName) + Environment.NewLine;
                }
            }
            if (!colMissing)
            {
                return false;
            }

            // Each source row becomes one table row even when none of its cells convert; RowNo
            // keeps the data row number, e.g. the third line of text (index 2) gets RowNo 2.
            for (Int32 row = 1; row < convertTable.Rows.Count; row++)
            {
                DataRow importRow = convertTable.Rows[row];
                DataRow DataTableRow = myImportPastYearPriceHistoryTable.NewRow();

                DataTableRow.BeginEdit();
                for (Int32 col = 0; col < myTextCols.Length; col++)
                {
                    string columnName = myTextCols[col];
                    // Source columns with no matching table column (IndexOf returns -1) are
                    // skipped without any message here.
                    Int32 colIndex = myImportPastYearPriceHistoryTable.Columns.IndexOf(columnName);

                    if (colIndex >= 0)
                    {
                        try
                        {
                            // DOCDATE is parsed with the format chosen by DateTimeOption instead
                            // of the column's own conversion.
                            if (columnName == "DOCDATE")
                            {
                                DateTimeUtils.DateFormat dateFormat = (DateTimeUtils.DateFormat)DateTimeOption;
                                DataTableRow[columnName] = DateTimeUtils.ParseDate(importRow[col].ToString(), dateFormat);
                                DateTimeOption = (Int32)dateFormat;
                            }
                            else
                            {
                                // Other values are stored as end-trimmed text; for Decimal columns
                                // the DataRow converts the text, and non-numeric text throws into
                                // the catch below, leaving the cell DBNull.
                                DataTableRow[colIndex] = importRow[col].ToString().TrimEnd();
                            }
                        }

                        catch (Exception ex)
                        {
                            // A blank cell stays empty; only a value that cannot be stored is
                            // reported by UpdateDataSet.
                            if (importRow[col].ToString().Trim().Length != 0)
                                DataTableRow.SetColumnError(colIndex, ex.Message);
                        }
                    }
                }

                DataTableRow["RowNo"] = row;
                DataTableRow.EndEdit();

                myImportPastYearPriceHistoryTable.Rows.Add(DataTableRow);
            }

            // The hooks must run before InsertIntoDataSet, because validation reads the tables
            // they load into myFKDataSet.
            LoadIphistTable();
            LoadFKTable();            
            InsertIntoDataSet();

            // Validation has already run, so its results are committed together with the parsed
            // values.
            myImportPastYearPriceHistoryTable.AcceptChanges();

            if (myImportPastYearPriceHistoryTable.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes every row whose IsImported is true; rows holding false or DBNull there stay in
        /// the table.
        /// </summary>
        private void ClearRowThatImported()
        {
            DataRow[] rowsToBeRemove = myImportPastYearPriceHistoryTable.Select("IsImported = True");

            foreach (DataRow rowToBeRemove in rowsToBeRemove)
            {
                myImportPastYearPriceHistoryTable.Rows.Remove(rowToBeRemove);
            }
        }

        /// <summary>
        /// Column positions come first because CheckStringLength, called from UpdateDataSet,
        /// depends on them.
        /// </summary>
        private void InsertIntoDataSet()
        {
            TextColumnIndex();

            for (int i = 0; i < myImportPastYearPriceHistoryTable.Rows.Count; i++)
            {
                DataRow rCurrent = myImportPastYearPriceHistoryTable.Rows[i];

                UpdateDataSet(rCurrent, true);
            }
        }

        /// <summary>
        /// Returns true only when the PriceHistory hook reports success, and only then removes
        /// imported rows; the base hook returns false.
        /// </summary>
        public Boolean SaveDataSet()
        {
            if (PriceHistory())
            {
                ClearRowThatImported();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Validates one row in place and records the outcome in Successed, Status and StatusDesc;
        /// every check runs even after a failure, so StatusDesc lists all problems at once. Being
        /// public, it can re-check an edited row, relying on column positions from the last import.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, Boolean isFirstRun)
        {
            Boolean canUpdate = true;
            Boolean toInsert = true;                        
                        
            // Clearing earlier messages keeps a re-check from appending to stale text.
            if (rCurrent["StatusDesc"] != DBNull.Value)
            {
                if (rCurrent["StatusDesc"].ToString().Length != 0)
                {
                    rCurrent["StatusDesc"] = DBNull.Value;
                }
            }

            // A column error whose cell is still DBNull means the text never converted, so it
            // blocks the row; once the cell holds a value, the error is cleared.
            foreach (DataColumn errorColumn in rCurrent.GetColumnsInError())
            {
                if (rCurrent[errorColumn] == DBNull.Value)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    // Concatenating DBNull with a string yields just the string, so the first
                    // message starts the list.
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + rCurrent.GetColumnError(errorColumn) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent.SetColumnError(errorColumn, String.Empty);
                }
            }

            // These three must be non-empty; a DBNull cell counts as empty.
            CheckRequiredColumn("DocType", rCurrent, ref canUpdate);
            CheckRequiredColumn("DocNo", rCurrent, ref canUpdate);
            CheckRequiredColumn("DocDate", rCurrent, ref canUpdate);

            // A non-blank DocType, after trimming, must exactly match one of these seventeen
            // codes, case included; a blank one is reported by the required-column and
            // one-character checks instead.
            if (rCurrent["DocType"].ToString().Trim().Length != 0
                && rCurrent["DocType"].ToString().Trim() != "QT"
                && rCurrent["DocType"].ToString().Trim() != "SO"
                && rCurrent["DocType"].ToString().Trim() != "DO"
                && rCurrent["DocType"].ToString().Trim() != "IV"
                && rCurrent["DocType"].ToString().Trim() != "CS"
                && rCurrent["DocType"].ToString().Trim() != "CN"
                && rCurrent["DocType"].ToString().Trim() != "DN"
                && rCurrent["DocType"].ToString().Trim() != "DR"
                && rCurrent["DocType"].ToString().Trim() != "XS"
                && rCurrent["DocType"].ToString().Trim() != "RQ"
                && rCurrent["DocType"].ToString().Trim() != "PO"
                && rCurrent["DocType"].ToString().Trim() != "GR"
                && rCurrent["DocType"].ToString().Trim() != "PI"
                && rCurrent["DocType"].ToString().Trim() != "CP"
                && rCurrent["DocType"].ToString().Trim() != "PR"
                && rCurrent["DocType"].ToString().Trim() != "GT"
                && rCurrent["DocType"].ToString().Trim() != "XP"
               )
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DocumentTypeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // A DocDate later than the fiscal year's actual data start date fails, while a date
            // equal to it passes.
            DateTime actualStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (rCurrent["DocDate"] != DBNull.Value
                && CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) > actualStartDate)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DocDateLargerThanActualStartDate) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // The account may be either a debtor or a creditor.
            if (rCurrent["AccNo"].ToString().Trim().Length != 0
                && !(DebtorTable.Rows.Contains(rCurrent["AccNo"]))
                && !(CreditorTable.Rows.Contains(rCurrent["AccNo"]))
                )
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Branches are keyed by account plus branch code, so the same branch code under
            // another account does not match.
            if (rCurrent["BranchCode"].ToString().Trim().Length != 0
                && !(BranchTable.Rows.Contains(new object[] { rCurrent["AccNo"], rCurrent["BranchCode"] })))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_BranchCodeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["ItemCode"].ToString().Trim().Length != 0
                && !(ItemTable.Rows.Contains(rCurrent["ItemCode"])))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // UOM is checked against that item's own units through the ItemCode and UOM key.
            if (rCurrent["UOM"].ToString().Trim().Length != 0
                && !(ItemUOMTable.Rows.Contains(new object[] { rCurrent["ItemCode"], rCurrent["UOM"] })))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_UOMNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // A blank Rate is filled from the item's unit record when one exists; e.g. ItemCode A
            // with UOM BOX whose Rate is 12 gets Rate 12. This must precede the SmallestQty step,
            // which needs a Rate.
            if (rCurrent["Rate"].ToString().Trim().Length == 0
                && ItemUOMTable.Rows.Contains(new object[] { rCurrent["ItemCode"], rCurrent["UOM"] }))
            {
                DataRow foundRow = ItemUOMTable.Rows.Find(new object[] { rCurrent["ItemCode"], rCurrent["UOM"] });
                if (rCurrent["ItemCode"].ToString().Length != 0 && rCurrent["UOM"].ToString().Length != 0)
                {
                    rCurrent["Rate"] = foundRow["Rate"];
                }
                else
                {
                    rCurrent["Rate"] = 1;
                }
            }

            // Batches are looked up per item through the ItemCode and BatchNo key.
            if (rCurrent["BatchNo"].ToString().Trim().Length != 0
                && !(ItemBatchTable.Rows.Contains(new object[] { rCurrent["ItemCode"], rCurrent["BatchNo"] })))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_BatchNoNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // The agent may be a sales agent or a purchase agent.
            if (rCurrent["Agent"].ToString().Trim().Length != 0
                && !(SalesAgentTable.Rows.Contains(rCurrent["Agent"]))
                && !(PurchaseAgentTable.Rows.Contains(rCurrent["Agent"])))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AgentNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["ProjNo"].ToString().Trim().Length != 0
                && !(ProjectTable.Rows.Contains(rCurrent["ProjNo"])))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ProjectNoNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["DeptNo"].ToString().Trim().Length != 0
                && !(DepartmentTable.Rows.Contains(rCurrent["DeptNo"])))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["Location"].ToString().Trim().Length != 0
                && !(LocationTable.Rows.Contains(rCurrent["Location"])))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_LocationNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["TaxType"].ToString().Trim().Length != 0
                && !(TaxTypeTable.Rows.Contains(rCurrent["TaxType"])))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Only a blank value is tested; text that failed Decimal conversion is DBNull and so
            // also counts as blank.
            if (rCurrent["CurrencyRate"].ToString().Trim().Length <= 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyRateMustLargerThan0) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // SmallestQty is recomputed as Qty times Rate whenever both exist, replacing any
            // imported value; e.g. Qty 3 at Rate 12 gives 36. It runs even on rows that already
            // failed.
            if (rCurrent["Qty"].ToString().Trim().Length != 0
                && rCurrent["Rate"].ToString().Length != 0)
            {
                Decimal qty = CYDETOR.Data.Convert.ToDecimal(rCurrent["Qty"]);
                Decimal rate = CYDETOR.Data.Convert.ToDecimal(rCurrent["Rate"]);
                rCurrent["SmallestQty"] = qty * rate;
            }
            
            // A blank DocType gets this message in addition to the required-column one.
            if (rCurrent["DocType"].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DocTypeMustAtLeastHave1Char) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // The discount text is parsed by applying it to an amount of 0 and discarding the
            // result; only AppException is caught, so any other exception leaves this method.
            if (rCurrent["Discount"].ToString().Trim().Length != 0)
            {
                try
                {
                    CYDETOR.Parser.MarkupDiscountParser.CalcDiscount(0, rCurrent["Discount"].ToString());
                }
                catch (AppException ex)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDiscountValue, ex.Message) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }


            
            // Limits are checked on the stored value's text; for Decimal columns that is the
            // formatted number, so Qty 1234567.50 (10 characters) exceeds 9. DocType allows 2
            // characters.
            CheckStringLength(colDocTypeIndex, rCurrent, 2, ref canUpdate);
            
            CheckStringLength(colAccNoIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colBranchCodeIndex, rCurrent, 20, ref canUpdate);
            // The ItemCode and ProjNo limits are read from the database; the others are fixed
            // here.
            CheckStringLength(colItemCodeIndex, rCurrent, GetUserDefinedDataTypeLength("d_ItemCode", 30), ref canUpdate);
            CheckStringLength(colDocNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colLocationIndex, rCurrent, 8, ref canUpdate);
            CheckStringLength(colAgentIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colDescriptionIndex, rCurrent, 100, ref canUpdate);
            CheckStringLength(colBatchNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colProjNoIndex, rCurrent, CodeSize.GetProjNoSize(myDBSetting), ref canUpdate);
            CheckStringLength(colDeptNoIndex, rCurrent, 10, ref canUpdate);
            CheckStringLength(ColUOMIndex, rCurrent, 8, ref canUpdate);
            CheckStringLength(colQtyIndex, rCurrent, 9, ref canUpdate);
            CheckStringLength(colSmallestQtyIndex, rCurrent, 9, ref canUpdate);
            CheckStringLength(colRateIndex, rCurrent, 9, ref canUpdate);
            CheckStringLength(colTaxTypeIndex, rCurrent, 8, ref canUpdate);
            CheckStringLength(colUnitPriceIndex, rCurrent, 19, ref canUpdate);
            CheckStringLength(colDiscountIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colSubtotalIndex, rCurrent, 9, ref canUpdate);
            CheckStringLength(colCurrencyRateIndex, rCurrent, 9, ref canUpdate);

            // A passing row is marked Successed with a status code; a failing one gets the Error
            // code while StatusDesc keeps the reasons.
            if (canUpdate)
            {
                if (toInsert)
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Update);
                    rCurrent.EndEdit();
                }
            }
            else
            {
                rCurrent.BeginEdit();
                rCurrent["Successed"] = false;
                rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Reads the precision of a SQL Server user-defined type by name from systypes, restricted
        /// to xusertype above 256, and falls back to defaultLength when no row matches. It runs a
        /// query on each call, which here means once per validated row.
        /// </summary>
        private int GetUserDefinedDataTypeLength(String dataTypeName, Int32 defaultLength)
        {
            object len = myDBSetting.ExecuteScalar("SELECT prec FROM systypes WHERE xusertype > 256 AND name = ?", dataTypeName);
            if (len != null)
                defaultLength = CYDETOR.Data.Convert.ToInt32(len);

            return defaultLength;
        }

        /// <summary>
        /// Skips columns the upload lacked (index -1); otherwise finds the table column by header
        /// name, which matches case-insensitively, and fails the row when the text is longer than
        /// length.
        /// </summary>
        private void CheckStringLength(Int32 textColIndex, DataRow rCurrent, Int32 length, ref Boolean canUpdate)
        {
            if (textColIndex == -1) return;

            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rCurrent[myTextCols[textColIndex]].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit2, myTextCols[textColIndex]) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// A column absent from the table is skipped rather than reported.
        /// </summary>
        private void CheckRequiredColumn(string columnName, DataRow rCurrent, ref bool canUpdate)
        {
            if (!rCurrent.Table.Columns.Contains(columnName)) return;

            if (rCurrent[columnName].ToString().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Exact, case-sensitive matches against the upper-cased headers; a missing header yields
        /// -1.
        /// </summary>
        private void TextColumnIndex()
        {            
            colDocTypeIndex = Array.IndexOf<string>(myTextCols, "DOCTYPE");
            colAccNoIndex = Array.IndexOf<string>(myTextCols, "ACCNO");
            colBranchCodeIndex = Array.IndexOf<string>(myTextCols, "BRANCHCODE");
            colItemCodeIndex = Array.IndexOf<string>(myTextCols, "ITEMCODE");
            colDocNoIndex = Array.IndexOf<string>(myTextCols, "DOCNO");
            colDocDateIndex = Array.IndexOf<string>(myTextCols, "DOCDATE");
            colLocationIndex = Array.IndexOf<string>(myTextCols, "LOCATION");
            colAgentIndex = Array.IndexOf<string>(myTextCols, "AGENT");
            colDescriptionIndex = Array.IndexOf<string>(myTextCols, "DESCRIPTION");
            colBatchNoIndex = Array.IndexOf<string>(myTextCols, "BATCHNO");            
            colProjNoIndex = Array.IndexOf<string>(myTextCols, "PROJNO");
            colDeptNoIndex = Array.IndexOf<string>(myTextCols, "DEPTNO");
            colUOMIndex = Array.IndexOf<string>(myTextCols, "UOM");
            colRateIndex = Array.IndexOf<string>(myTextCols, "RATE");
            colQtyIndex = Array.IndexOf<string>(myTextCols, "QTY");
            colSmallestQtyIndex = Array.IndexOf<string>(myTextCols, "SMALLESTQTY");
            colTaxTypeIndex = Array.IndexOf<string>(myTextCols, "TAXTYPE");
            colUnitPriceIndex = Array.IndexOf<string>(myTextCols, "UNITPRICE");
            colDiscountIndex = Array.IndexOf<string>(myTextCols, "DISCOUNT");
            colSubtotalIndex = Array.IndexOf<string>(myTextCols, "SUBTOTAL");
            colCurrencyRateIndex = Array.IndexOf<string>(myTextCols, "CURRENCYRATE");

        }
        
        /// <summary>
        /// Builds the working table: the imported fields first, then bookkeeping columns (RowNo,
        /// Successed, Status, StatusDesc, IsImported) that the import fills itself. Every column
        /// allows DBNull, so blank cells need no default. Quantities and amounts are Decimal, so
        /// non-numeric text fails conversion; Discount stays text because the discount parser reads
        /// it.
        /// </summary>
        private void CreatePastYearPriceHistoryTable()
        {
            myImportPastYearPriceHistoryTable = new DataTable();
            myImportPastYearPriceHistoryTable.Columns.AddRange(new DataColumn[]
            {
                AddColumn("DocNo", typeof(String), true),
                AddColumn("DocDate", typeof(DateTime), true),
                AddColumn("DocType", typeof(String), true),
                AddColumn("AccNo", typeof(String), true),
                AddColumn("BranchCode", typeof(String), true),
                AddColumn("ItemCode", typeof(String), true),
                AddColumn("Location", typeof(String), true),
                AddColumn("Agent", typeof(String), true),    
                AddColumn("Description", typeof(String), true),                
                AddColumn("BatchNo", typeof(String), true),                
                AddColumn("ProjNo", typeof(String), true),
                AddColumn("DeptNo", typeof(String), true),
                AddColumn("UOM", typeof(String), true),
                AddColumn("Qty", typeof(Decimal), true),
                AddColumn("SmallestQty", typeof(Decimal), true),
                AddColumn("Rate", typeof(Decimal), true),                
                AddColumn("UnitPrice", typeof(Decimal), true),
                AddColumn("Discount", typeof(String), true),
                AddColumn("TaxType", typeof(String), true),
                AddColumn("Subtotal", typeof(Decimal), true),
                AddColumn("CurrencyRate", typeof(Decimal), true),
                AddColumn("Cancelled", typeof(String), true, 'F'),
                AddColumn("RowNo", typeof(Int32), true),
                AddColumn("Successed", typeof(Boolean), true),
                AddColumn("Status", typeof(String), true),
                AddColumn("StatusDesc", typeof(String), true),
                AddColumn("IsImported", typeof(Boolean), true)
            });
        }

        private DataColumn AddColumn(string columnName, Type columnType, Boolean allowDBNull)
        {
            return AddColumn(columnName, columnType, allowDBNull, null);

        }

        /// <summary>
        /// A null defaultValue leaves the column default at DBNull; only Cancelled passes one.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, Boolean allowDBNull, object defaultValue)
        {
            DataColumn column = new DataColumn();
            column.DataType = columnType;
            column.AllowDBNull = allowDBNull;
            if (defaultValue != null)
            {
                column.DefaultValue = defaultValue;
            }
            column.Caption = columnName;
            column.ColumnName = columnName;
            return column;
        }

        /// <summary>
        /// Hook for filling the Iphist data; the base does nothing.
        /// </summary>
        protected virtual void LoadIphistTable()
        {
        }

        /// <summary>
        /// Hook that must fill myFKDataSet with keyed lookup tables before validation; the base
        /// does nothing.
        /// </summary>
        protected virtual void LoadFKTable()
        {
        }

        /// <summary>
        /// Hook that saves the validated rows and reports success; the base saves nothing and
        /// returns false.
        /// </summary>
        protected virtual bool PriceHistory()
        {
            return false;
        }
    }
}
