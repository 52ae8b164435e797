/*
 * Keeps item opening balances in step with stock costing, serial number tracking and the audit
 * trail. Create picks a subclass by server type; the load and save entry points are virtual and
 * have no behaviour here. The SQL helpers combine the criteria's item, group, type and location
 * filters into a condition string, using the SqlCommand the caller passes in. The posting helpers
 * read one DataSet, whose "ItemOpeningTable" rows carry their row states and original values.
 * LoadSerialNoData adds the "SerialNoTransTable" that the serial number check and
 * PostToSerialNumber read. Every instance shares the DBSetting and DecimalSetting kept by the
 * constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.Item
{
	/// <summary>
	/// Data-access layer for item opening balances. Each posting helper works from row states and
	/// original row versions, so it has to run before AcceptChanges clears them.
	/// </summary>
	public class ItemOpeningDataAccess
	{
        /// <summary>
        /// Raised by CheckSerialNumberQuantityNotMatch with the table of mismatched lines. A
        /// handler that returns false stops the save by throwing AbortException. With no handler
        /// attached, mismatches are ignored.
        /// </summary>
        public event ConfirmSerialNumberQuantityNotMatchEventHandler ConfirmSerialNumberQuantityNotMatchEvent;       

        /// <summary>
        /// Connection settings this instance was created with. The serial number check and audit
        /// date formatting use them, while the posting methods take their own DBSetting argument.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Rounding and formatting rules for quantities and money. Fetched once per instance and
        /// used by the serial number quantity check and the audit text.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// Not public, so outside callers build instances through Create.
        /// </summary>
        protected internal ItemOpeningDataAccess(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Factory for the server-specific subclass. Only DBServerType.SQL is handled, and it
        /// produces an ItemOpeningDataAccessSql. Any other server type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static ItemOpeningDataAccess Create(DBSetting dbSetting)
        {
            ItemOpeningDataAccess result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new ItemOpeningDataAccessSql(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();


            return result;
        }        

		/// <summary>
		/// Builds one condition from the item code, item group and item type filters, and adds the
		/// location filter only when withLocation is true. The command is passed to BuildSQL so the
		/// condition is built against it.
		/// </summary>
		protected string SearchCriteriaSql(ItemOpeningCriteria itemOpeningCriteria, SqlCommand cmd, bool withLocation)
		{
			SearchCriteria searchCriteria = new SearchCriteria();

			searchCriteria.AddFilter(itemOpeningCriteria.ItemCodeFilter);
			searchCriteria.AddFilter(itemOpeningCriteria.ItemGroupFilter);
			searchCriteria.AddFilter(itemOpeningCriteria.ItemTypeFilter);

			if (withLocation)
				searchCriteria.AddFilter(itemOpeningCriteria.LocationFilter);

			return searchCriteria.BuildSQL(cmd);
		}
		
		/// <summary>
		/// Same as SearchCriteriaSql with withLocation false: only the three item filters are
		/// combined.
		/// </summary>
		protected string ItemFilterSql(ItemOpeningCriteria itemOpeningCriteria, SqlCommand cmd)
		{
			SearchCriteria searchCriteria = new SearchCriteria();

			searchCriteria.AddFilter(itemOpeningCriteria.ItemCodeFilter);
			searchCriteria.AddFilter(itemOpeningCriteria.ItemGroupFilter);
			searchCriteria.AddFilter(itemOpeningCriteria.ItemTypeFilter);

			return searchCriteria.BuildSQL(cmd);
		}

        /// <summary>
        /// Builds a condition on the item code alone, written against the "ItemUOM" prefix.
        /// </summary>
        protected string ItemUomFilterSql(ItemOpeningCriteria itemOpeningCriteria, SqlCommand cmd)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            // The filter is copied before its Prefix changes, so the criteria's own item code
            // filter keeps its original prefix for the other helpers.
            ItemOpeningFilter itemCodeFilter = itemOpeningCriteria.ItemCodeFilter.Copy();
            itemCodeFilter.Prefix = "ItemUOM";

            searchCriteria.AddFilter(itemCodeFilter);

            return searchCriteria.BuildSQL(cmd);
        }

		/// <summary>
		/// Wraps a single filter, such as a location filter, in its own condition.
		/// </summary>
		protected string LocationFilterSql(Filter filter, SqlCommand cmd)
		{
			SearchCriteria searchCriteria = new SearchCriteria();
 
			searchCriteria.AddFilter(filter);

			return searchCriteria.BuildSQL(cmd);
		}

        /// <summary>
        /// Collects each distinct DocKey in the opening table and loads the serial number
        /// transactions stored for those documents under the "OB" document type. The result is
        /// added to the DataSet as "SerialNoTransTable".
        /// </summary>
        protected void LoadSerialNoData(DBSetting dbSetting, DataSet dsItemOpening)
        {
            // Despite the name this is a list. Contains keeps each DocKey only once, so rows 5, 5,
            // 7 give the keys [5, 7].
            List<Int64> dictDocKey = new List<long>();

            foreach (DataRow row in dsItemOpening.Tables["ItemOpeningTable"].Rows)
            {
                Int64 docKey = Convert.ToInt64(row["DocKey"]);
                if (!dictDocKey.Contains(docKey))
                    dictDocKey.Add(docKey);
            }

            DataTable dtSN = new SerialNumberHelper(dbSetting, "OB").GetSNTransByDocKey(dictDocKey.ToArray());
            dtSN.TableName = "SerialNoTransTable";
            // DataTableCollection.Add throws on a duplicate table name, so this may run only once
            // per DataSet.
            dsItemOpening.Tables.Add(dtSN);
        }       

        /// <summary>
        /// Sends opening balances to stock costing in two passes over the same view. The first pass
        /// uses deleted rows, the second current rows. The same StockCosting instance receives a
        /// StockTrans from both passes, one per DocKey.
        /// </summary>
        protected void PostToStockCosting(DataSet dsItemOpening, DataTable itemUomTable, DBSetting newDbSetting)
        {
            StockTrans stockTrans       = null;
            DBRegistry regitry          = DBRegistry.Create(newDbSetting);
            StockCosting stockCosting   = StockCosting.Create(newDbSetting);

            // Sorting by DocKey first puts each document's rows next to each other, so each loop
            // below sees a DocKey change only once per document.
            dsItemOpening.Tables["ItemOpeningTable"].DefaultView.Sort = "DocKey, UOM, Location, BatchNo, Seq";
            // First pass: only deleted rows are visible, and they are read through their original
            // values.
            dsItemOpening.Tables["ItemOpeningTable"].DefaultView.RowStateFilter = DataViewRowState.Deleted;
            
            Int64 itemOpeningDocKey = -1;

            for (int j = 0; j < dsItemOpening.Tables["ItemOpeningTable"].DefaultView.Count; j++)
            {
                DataRowView rowView = dsItemOpening.Tables["ItemOpeningTable"].DefaultView[j];
                // Acts on the first row of each document only. Later rows with the same DocKey are
                // skipped.
                if (itemOpeningDocKey != Convert.ToInt64(rowView["DocKey"]))
                {
                    itemOpeningDocKey = Convert.ToInt64(rowView["DocKey"]);

                    DataRow[] openingRow = dsItemOpening.Tables["ItemOpeningTable"].Select("DocKey = " + itemOpeningDocKey.ToString(), "", DataViewRowState.CurrentRows);

                    // Only when every row of the document was deleted does costing get a
                    // StockTrans with no lines for it. A document that still has current rows is
                    // handled in the second pass.
                    if ((openingRow == null) || (openingRow.Length == 0))
                    {
                        stockTrans = new StockTrans(newDbSetting, "OB", itemOpeningDocKey);
                        stockCosting.Add(stockTrans);
                    }
                }
            }

            // Second pass: switch the view to current rows and reset the DocKey tracker so the
            // first current row starts a new group.
            dsItemOpening.Tables["ItemOpeningTable"].DefaultView.RowStateFilter = DataViewRowState.CurrentRows;
            itemOpeningDocKey = -1;
            for (int j = 0; j < dsItemOpening.Tables["ItemOpeningTable"].DefaultView.Count; j++)
            {
                DataRowView rowView = dsItemOpening.Tables["ItemOpeningTable"].DefaultView[j];
                if (itemOpeningDocKey != Convert.ToInt64(rowView["DocKey"]))
                {
                    itemOpeningDocKey = Convert.ToInt64(rowView["DocKey"]);

                    stockTrans = new StockTrans(newDbSetting, "OB", itemOpeningDocKey);
                    // The rows of one document, in the same UOM, Location, BatchNo, Seq order the
                    // view used.
                    DataRow[] itemOpeningLoc = dsItemOpening.Tables["ItemOpeningTable"].Select("DocKey = " + itemOpeningDocKey, "UOM, Location, BatchNo, Seq");

                    bool renumItemOpeningKey = false;
                    Int64 itemOpeningKey = -1;

                    // Checks that ItemOpeningKey never decreases along that order. For keys 10,
                    // 12, 11 the check stops at 11 because 11 < 12 and asks for renumbering. Equal
                    // neighbouring keys do not trigger it.
                    foreach (DataRow row in itemOpeningLoc)
                    {
                        Int64 nextItemOpeningKey = Convert.ToInt64(row["ItemOpeningKey"]);
                        if (nextItemOpeningKey < itemOpeningKey)
                        {
                            renumItemOpeningKey = true;
                            break;
                        }
                        else
                            itemOpeningKey = nextItemOpeningKey;
                    }

                    if (renumItemOpeningKey)
                    {
                        // When renumbering is needed, every row of the document gets a new key
                        // from the registry counter, assigned in sort order. The rows become
                        // Modified with a changed ItemOpeningKey, which PostToSerialNumber detects
                        // by comparing current and original keys.
                        GlobalUniqueKey gKey = new GlobalUniqueKey();
                        foreach (DataRow row in itemOpeningLoc)
                        {
                            row.BeginEdit();
                            row["ItemOpeningKey"] = regitry.IncOne(gKey);
                            row.EndEdit();
                        }
                    }

                    foreach (DataRow row in itemOpeningLoc)
                    {
                        // Conversion applies only when basic multi-UOM is on and advanced
                        // multi-UOM is off. Otherwise each row is posted in its own UOM.
                        if (ModuleControl.GetOrCreate(newDbSetting).ModuleController.BasicMultiUOM.Enable && !ModuleControl.GetOrCreate(newDbSetting).ModuleController.AdvancedMultiUOM.Enable)
                        {
                            // Rows.Find needs itemUomTable's primary key to be (ItemCode, UOM). A
                            // row whose pair is not found adds nothing to stockTrans.
                            DataRow itemUomRow = itemUomTable.Rows.Find(new object[] { row["ItemCode"], row["UOM"] });
                            if (itemUomRow != null)
                            {
                                // A row already in the base UOM, compared case-insensitively, is
                                // posted unchanged.
                                if (string.Compare(itemUomRow["UOM"].ToString(), itemUomRow["BaseUOM"].ToString(), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                    AddNormalUomTransaction(Convert.ToDateTime(row["DocDate"]), stockTrans, row);
                                else
                                {
                                    // Looks up the item's base UOM row. The item code goes through
                                    // ToSingleQuoteString before being placed inside the quoted
                                    // filter. The item needs a row whose UOM equals its BaseUOM,
                                    // or baseUomRow[0] throws.
                                    DataRow[] baseUomRow = itemUomTable.Select(string.Format("ItemCode = '{0}' AND UOM = BaseUOM", row["ItemCode"].ToString().ToSingleQuoteString()));
                                    // Restates the line in the base UOM: quantity is multiplied by
                                    // the UOM rate and unit cost is divided by it. With rate 12,
                                    // Qty 2 and Cost 24, the posting is Qty 24 at cost 2, so the
                                    // total value stays 48.
                                    stockTrans.Add(Convert.ToInt64(row["ItemOpeningKey"]), System.Convert.ToString(row["ItemCode"]), System.Convert.ToString(baseUomRow[0]["UOM"]), 
                                        System.Convert.ToString(row["Location"]), row["BatchNo"], row["ProjNo"], row["DeptNo"], Convert.ToDateTime(row["DocDate"]), 
                                        Convert.ToDecimal(row["Qty"]) * Convert.ToDecimal(itemUomRow["Rate"]), Convert.ToDecimal(row["Cost"]) / Convert.ToDecimal(itemUomRow["Rate"]), 0);
                                }
                            }
                        }
                        else
                            AddNormalUomTransaction(Convert.ToDateTime(row["DocDate"]), stockTrans, row);                        
                    }
                    
                    // One StockTrans per document, holding every line added above, whether
                    // converted or not.
                    stockCosting.Add(stockTrans);
                }       
            }           
        }

        /// <summary>
        /// Posts a row in its own UOM with unconverted quantity and cost, dated with the given
        /// opening date.
        /// </summary>
        private static void AddNormalUomTransaction(DateTime openingDate, StockTrans stockTrans, DataRow dtRow)
        {
            stockTrans.Add(Convert.ToInt64(dtRow["ItemOpeningKey"]), System.Convert.ToString(dtRow["ItemCode"]), System.Convert.ToString(dtRow["UOM"]), 
                System.Convert.ToString(dtRow["Location"]), dtRow["BatchNo"], dtRow["ProjNo"], dtRow["DeptNo"], openingDate, 
                Convert.ToDecimal(dtRow["Qty"]), Convert.ToDecimal(dtRow["Cost"]), 0);
        }

        /// <summary>
        /// Needs "SerialNoTransTable" in the DataSet. The event is raised only when at least one
        /// serialised line's quantity differs from its serial number count.
        /// </summary>
        protected void CheckSerialNumberQuantityNotMatch(DataSet dsItemOpening)
        {
            DataTable snNotMatchTable = GetSerialNumberNotMatchTable(dsItemOpening);
            if (snNotMatchTable != null)
            {
                if (ConfirmSerialNumberQuantityNotMatchEvent != null)
                {
                    if (!ConfirmSerialNumberQuantityNotMatchEvent(myDBSetting, snNotMatchTable))
                        throw new AbortException();
                }
            }
        }

        /// <summary>
        /// Compares, for each current line of an item that has serial numbers, the stock quantity
        /// against the total Count of its serial number transactions. Transactions are matched by
        /// DtlKey = ItemOpeningKey. Returns the mismatched lines, or null when there are none.
        /// </summary>
        private DataTable GetSerialNumberNotMatchTable(DataSet dsItemOpening)
        {
            DataTable dtSN = dsItemOpening.Tables["SerialNoTransTable"];
            DataTable dtOB = dsItemOpening.Tables["ItemOpeningTable"];

            // The columns are untyped, so the values stored here become strings. This table is
            // only shown to the event handler.
            DataTable snNotMatchTable = new DataTable();
            snNotMatchTable.Columns.Add("ItemCode");
            snNotMatchTable.Columns.Add("UOM");
            snNotMatchTable.Columns.Add("Location");
            snNotMatchTable.Columns.Add("BatchNo");
            snNotMatchTable.Columns.Add("Qty");
            snNotMatchTable.Columns.Add("SNQty");

            // Sorting by item, UOM, location, batch and Seq sets the order of the mismatch rows
            // shown to the handler.
            foreach (DataRow rowOB in dtOB.Select("", "ItemCode, UOM, Location, BatchNo, Seq", DataViewRowState.CurrentRows))
            {
                if (rowOB.RowState != DataRowState.Deleted)
                {                                       
                    if (InvoicingHelper.HasSerialNo(myDBSetting, rowOB["ItemCode"].ToString()))
                    {                        
                        // Adds up Count over the serial number rows that belong to this opening
                        // line.
                        Int64 rowOBSNTotalQty = Convert.ToInt64(dtSN.Compute("Sum(Count)", "DtlKey = " + rowOB["ItemOpeningKey"].ToString()));
                        Decimal rowOBRate = Convert.ToDecimal(rowOB["Rate"]);
                        // The expected count is the quantity in base units: Rate times Qty,
                        // rounded by the quantity setting and then made whole.
                        Int64 rowOBTotalQty = System.Convert.ToInt64(myDecimalSetting.RoundQuantity(rowOBRate * Convert.ToDecimal(rowOB["Qty"])));

                        // Negative quantities still need that many serial numbers. Rate 12 and Qty
                        // -2 give -24, which becomes 24. If the serial rows add up to 20, a row
                        // with Qty 24 and SNQty 20 is recorded.
                        if (rowOBTotalQty < 0)
                            rowOBTotalQty = 0 - rowOBTotalQty;

                        if (rowOBTotalQty != rowOBSNTotalQty)
                        {
                            DataRow row = snNotMatchTable.NewRow();
                            row["ItemCode"] = rowOB["ItemCode"];
                            row["UOM"] = rowOB["UOM"];
                            row["Location"] = rowOB["Location"];
                            row["BatchNo"] = rowOB["BatchNo"];
                            row["Qty"] = rowOBTotalQty;
                            row["SNQty"] = rowOBSNTotalQty;
                            snNotMatchTable.Rows.Add(row);
                        }
                    }
                }
            }

            if (snNotMatchTable.Rows.Count == 0)
                return null;
            else
                return snNotMatchTable;
        }

        /// <summary>
        /// Writes serial number changes for each opening line, chosen by the states of both rows.
        /// Added serial rows are inserted, and edited ones are updated. Unchanged ones under an
        /// edited line are re-posted, and deleted ones are reversed. Lines that were deleted have
        /// their serial rows reversed through their original key.
        /// </summary>
        protected void PostToSerialNumber(DataSet dsItemOpening, DBSetting newDbSetting)
        {
            SerialNumberHelper snHelper = new SerialNumberHelper(newDbSetting, "OB");
            foreach (DataRow rowOB in dsItemOpening.Tables["ItemOpeningTable"].Rows)
            {
                if (rowOB.RowState != DataRowState.Deleted)
                {
                    if (rowOB.RowState != DataRowState.Detached)
                    {
                        
                        //Retrieve serial nos belongs to OpeningBalance
                        DataRow[] rowSNList = dsItemOpening.Tables["SerialNoTransTable"].Select("DtlKey = " + rowOB["ItemOpeningKey"].ToString());
                        if (rowSNList != null && rowSNList.Length > 0)
                        {
                            foreach (DataRow rowSN in rowSNList)
                            {
                                if (rowSN.RowState == DataRowState.Added) //new serial number created
                                {
                                    AddSerialNo(rowOB, rowSN, snHelper, newDbSetting);                                        
                                }
                                else if (rowSN.RowState == DataRowState.Modified) //Update existing serial number created
                                {
                                    // The serial range or one of its descriptive fields changed.
                                    // Dates are compared with Equals on the boxed values, so two
                                    // DBNull values count as equal.
                                    if (rowSN["FromSerialNo", DataRowVersion.Original].ToString() != rowSN["FromSerialNo", DataRowVersion.Current].ToString()
                                            || rowSN["ToSerialNo", DataRowVersion.Original].ToString() != rowSN["ToSerialNo", DataRowVersion.Current].ToString()
                                            || !rowSN["ManufacturedDate", DataRowVersion.Original].Equals(rowSN["ManufacturedDate", DataRowVersion.Current])
                                            || !rowSN["ExpiryDate", DataRowVersion.Original].Equals(rowSN["ExpiryDate", DataRowVersion.Current])
                                            || !rowSN["LastSalesDate", DataRowVersion.Original].Equals(rowSN["LastSalesDate", DataRowVersion.Current])
                                            || rowSN["Remarks", DataRowVersion.Original].ToString() != rowSN["Remarks", DataRowVersion.Current].ToString()
                                            || rowSN["Note", DataRowVersion.Original].ToString() != rowSN["Note", DataRowVersion.Current].ToString())
                                    {                                        
                                        UpdateSerialNumber(snHelper, rowOB, rowSN); // Updated serial info
                                    }
                                    else if (rowOB.RowState == DataRowState.Modified && !rowOB["ItemOpeningKey", DataRowVersion.Current].Equals(rowOB["ItemOpeningKey", DataRowVersion.Original]))
                                    {                
                                        //Add back to new itemopeningkey
                                        SerialNumberInfo snInfo = new SerialNumberInfo(rowOB["ItemCode"].ToString(), rowOB["BatchNo"].ToString(),
                                            rowOB["Location"].ToString(), rowSN["Remarks"].ToString(),
                                            Convert.ToDBDateTime(rowSN["ManufacturedDate"]),
                                            Convert.ToDBDateTime(rowSN["ExpiryDate"]),
                                            Convert.ToDBDateTime(rowSN["LastSalesDate"]),
                                            Convert.ToInt64(rowOB["DocKey"]),
                                            Convert.ToInt64(rowOB["ItemOpeningKey"]),
                                            null,
                                            Convert.ToGuid(rowSN["Guid"]),
                                            rowSN["Note"].ToString(),
                                            Convert.ToDBDecimal(rowOB["Cost"]),
                                            Convert.ToDBDateTime(rowOB["DocDate"]),
                                            true);
                                        snHelper.UpdateSNTrans(Convert.ToInt64(rowSN["TransKey"]), rowSN["FromSerialNo"].ToString(), rowSN["ToSerialNo"].ToString(), snInfo, true);
                                    }
             
                                }
                                else if (rowSN.RowState == DataRowState.Unchanged && rowOB.RowState == DataRowState.Modified) // Activate back the deleted serial number
                                {
                                    UpdateSerialNumber(snHelper, rowOB, rowSN);
                                }
                            }
                        }

                        //handle existing serial number deleted
                        DataRow[] rowSNListDeleted = dsItemOpening.Tables["SerialNoTransTable"].Select("DtlKey = " + rowOB["ItemOpeningKey"].ToString(), "", DataViewRowState.Deleted);
                        UpdateDeletedSerialNo(rowOB, rowSNListDeleted, snHelper);

                    }
                }
                else
                {
                    // A deleted line can only be read through its original values, so its original
                    // ItemOpeningKey finds the serial rows deleted along with it.
                    DataRow[] rowSNListDeleted = dsItemOpening.Tables["SerialNoTransTable"].Select("DtlKey = " + rowOB["ItemOpeningKey", DataRowVersion.Original].ToString(), "", DataViewRowState.Deleted);
                    UpdateDeletedSerialNo(rowOB, rowSNListDeleted, snHelper);                    
                }
            }
        }

        /// <summary>
        /// Pushes an edited serial row, or an edited line's new values, to the serial number store.
        /// snInfoCurrent always holds current values. snInfoOriginal depends on the line's state.
        /// </summary>
        private static void UpdateSerialNumber(SerialNumberHelper snHelper, DataRow rOBal, DataRow rSN)
        {
            SerialNumberInfo snInfoCurrent = new SerialNumberInfo(rOBal["ItemCode"].ToString(), rOBal["BatchNo"].ToString(), rOBal["Location"].ToString(), 
                rSN["Remarks"].ToString(), Convert.ToDBDateTime(rSN["ManufacturedDate"]), Convert.ToDBDateTime(rSN["ExpiryDate"]), 
                Convert.ToDBDateTime(rSN["LastSalesDate"]), Convert.ToInt64(rOBal["DocKey"]), Convert.ToInt64(rOBal["ItemOpeningKey"]), null, 
                Convert.ToGuid(rSN["Guid"]), rSN["Note"].ToString(), Convert.ToDBDecimal(rOBal["Cost"]), Convert.ToDBDateTime(rOBal["DocDate"]), true);
            SerialNumberInfo snInfoOriginal = null;

            // The flag is true only for a positive Qty. Zero and negative quantities give false.
            Boolean snCurrentIsSingleUnit = Convert.ToDecimal(rOBal["Qty"]) > 0;
            Boolean statusChanged = false;
            // For an edited line, the original info is built from the original versions of both
            // the line and the serial row. statusChanged is set when the Qty sign test differs
            // between versions. A change from 5 to -5 sets it, and a change from 5 to 3 does not.
            if (rOBal.RowState == DataRowState.Modified)
            {
                snInfoOriginal = new SerialNumberInfo(rOBal["ItemCode", DataRowVersion.Original].ToString(), rOBal["BatchNo", DataRowVersion.Original].ToString(),
                    rOBal["Location", DataRowVersion.Original].ToString(), rSN["Remarks", DataRowVersion.Original].ToString(),
                    Convert.ToDBDateTime(rSN["ManufacturedDate", DataRowVersion.Original]), Convert.ToDBDateTime(rSN["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(rSN["LastSalesDate", DataRowVersion.Original]),
                    Convert.ToInt64(rOBal["DocKey", DataRowVersion.Original]), Convert.ToInt64(rOBal["ItemOpeningKey", DataRowVersion.Original]), null, Convert.ToGuid(rSN["Guid", DataRowVersion.Original]),
                    rSN["Note", DataRowVersion.Original].ToString(), Convert.ToDBDecimal(rOBal["Cost", DataRowVersion.Original]), Convert.ToDBDateTime(rOBal["DocDate", DataRowVersion.Original]), true);

                Boolean snOriginalIsSingleUnit = Convert.ToDecimal(rOBal["Qty", DataRowVersion.Original]) > 0;
                statusChanged = snOriginalIsSingleUnit != snCurrentIsSingleUnit;
            }
            else if (rOBal.RowState == DataRowState.Unchanged)
            {
                // For an unchanged line, only the serial row's fields come from their original
                // version. The line's values are current, and the last argument is false instead
                // of true.
                snInfoOriginal = new SerialNumberInfo(rOBal["ItemCode"].ToString(), rOBal["BatchNo"].ToString(), rOBal["Location"].ToString(), 
                rSN["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(rSN["ManufacturedDate", DataRowVersion.Original]), 
                Convert.ToDBDateTime(rSN["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(rSN["LastSalesDate", DataRowVersion.Original]), 
                Convert.ToInt64(rOBal["DocKey"]), Convert.ToInt64(rOBal["ItemOpeningKey"]), null, Convert.ToGuid(rSN["Guid", DataRowVersion.Original]), 
                rSN["Note", DataRowVersion.Original].ToString(), Convert.ToDBDecimal(rOBal["Cost"]), Convert.ToDBDateTime(rOBal["DocDate"]), false);
            }

            if (!statusChanged)
            {
                // Same direction as before: a single UOM-range update from the original From/To
                // numbers to the current ones.
                snHelper.UpdateSNRange(Convert.ToInt64(rSN["TransKey"]), rSN["FromSerialNo", DataRowVersion.Original].ToString(),
                    rSN["FromSerialNo", DataRowVersion.Current].ToString(),rSN["ToSerialNo", DataRowVersion.Original].ToString(),
                    rSN["ToSerialNo", DataRowVersion.Current].ToString(), false, false, true, snCurrentIsSingleUnit, snInfoCurrent, snInfoOriginal);
            }
            else
            {
                // Direction flipped: the old range is reversed by passing the negation of its
                // original flag. The new range is then applied with the current flag, and the
                // transaction record is rewritten. The two ManageSNRange calls must stay in this
                // order.
                Boolean snOriginalIsSingleUnit = Convert.ToDecimal(rOBal["Qty", DataRowVersion.Original]) > 0;

                snHelper.ManageSNRange(rSN["FromSerialNo", DataRowVersion.Original].ToString(), rSN["ToSerialNo", DataRowVersion.Original].ToString(),
                    snInfoOriginal, !snOriginalIsSingleUnit, false, false, false, true);

                snHelper.ManageSNRange(rSN["FromSerialNo"].ToString(), rSN["ToSerialNo"].ToString(),
                    snInfoCurrent, snCurrentIsSingleUnit, false, false, false, true);

                snHelper.UpdateSNTrans(Convert.ToInt64(rSN["TransKey"]), rSN["FromSerialNo"].ToString(), rSN["ToSerialNo"].ToString(),
                    snInfoCurrent, false);
            }
        }

        /// <summary>
        /// Registers a new serial range for an opening line and then reads back the TransKey the
        /// store created. Later edits and deletes of this serial row find their transaction through
        /// that key.
        /// </summary>
        private static void AddSerialNo(DataRow rOBal, DataRow rSN, SerialNumberHelper snHelper, DBSetting dbSetting)
        {
            SerialNumberInfo snInfo = new SerialNumberInfo(rOBal["ItemCode"].ToString(), rOBal["BatchNo"].ToString(), rOBal["Location"].ToString(), rSN["Remarks"].ToString(), 
                Convert.ToDBDateTime(rSN["ManufacturedDate"]), Convert.ToDBDateTime(rSN["ExpiryDate"]), Convert.ToDBDateTime(rSN["LastSalesDate"]), 
                Convert.ToInt64(rOBal["DocKey"]), Convert.ToInt64(rOBal["ItemOpeningKey"]), null, Convert.ToGuid(rSN["Guid"]), rSN["Note"].ToString(),
                Convert.ToDBDecimal(rOBal["Cost"]), Convert.ToDBDateTime(rOBal["DocDate"]), true);

            Boolean snCurrentIsSingleUnit = Convert.ToDecimal(rOBal["Qty"]) > 0;
            // The fourth flag is true for a positive Qty, and the seventh argument is true here
            // but false in the update and delete paths.
            snHelper.ManageSNRange(rSN["FromSerialNo"].ToString(), rSN["ToSerialNo"].ToString(), snInfo, snCurrentIsSingleUnit, false, false, true, true);
        
            // The new transaction is found by its first serial number, line key and document key.
            // If no row matches, TransKey keeps its old value.
            Object newTransKey = dbSetting.ExecuteScalar("SELECT TransKey FROM SerialNoTrans WHERE FromSerialNo=? AND DtlKey=? AND DocKey=?", rSN["FromSerialNo"].ToString(), snInfo.DtlKey, snInfo.DocKey);
            if (newTransKey != null)
                rSN["TransKey"] = Convert.ToInt64(newTransKey);           
        }

        /// <summary>
        /// Reverses each deleted serial row. Everything is read from original versions, because the
        /// line may itself be deleted and deleted rows expose only original values. Cost and
        /// document date are passed as DBNull.
        /// </summary>
        private static void UpdateDeletedSerialNo(DataRow rOBal, DataRow[] rSNListDeleted, SerialNumberHelper snHelper)
        {            
            if (rSNListDeleted != null && rSNListDeleted.Length > 0)
            {
                foreach (DataRow rowSN in rSNListDeleted)
                {
                    SerialNumberInfo snInfo = new SerialNumberInfo(rOBal["ItemCode", DataRowVersion.Original].ToString(), rOBal["BatchNo", DataRowVersion.Original].ToString(),
                        rOBal["Location", DataRowVersion.Original].ToString(), rowSN["Remarks", DataRowVersion.Original].ToString(),
                        Convert.ToDBDateTime(rowSN["ManufacturedDate", DataRowVersion.Original]), Convert.ToDBDateTime(rowSN["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(rowSN["LastSalesDate", DataRowVersion.Original]),
                        Convert.ToInt64(rOBal["DocKey", DataRowVersion.Original]), Convert.ToInt64(rOBal["ItemOpeningKey", DataRowVersion.Original]), null, Convert.ToGuid(rowSN["Guid", DataRowVersion.Original]),
                        rowSN["Note", DataRowVersion.Original].ToString(), DBNull.Value, DBNull.Value, false);

                    // This flag tests Qty < 0, the opposite of the Qty > 0 test used when adding
                    // or updating. A range added with Qty 5 (true) is reversed here with false.
                    Boolean snOriginalIsSingleUnit = Convert.ToDecimal(rOBal["Qty", DataRowVersion.Original]) < 0;
                    snHelper.ManageSNRange(rowSN["FromSerialNo", DataRowVersion.Original].ToString(), rowSN["ToSerialNo", DataRowVersion.Original].ToString(),
                        snInfo, snOriginalIsSingleUnit, false, false, false, true);

                    // The transaction record is removed only after its range has been reversed.
                    snHelper.DeleteSNTrans(Convert.ToInt64(rowSN["TransKey", DataRowVersion.Original]));
                }
            }
        }        

        /// <summary>
        /// In this class it returns null without reading anything.
        /// </summary>
        public virtual ItemOpeningEntities LoadItemOpening(ItemOpeningCriteria itemOpeningCriteria)
        {
            return null;
        }

        /// <summary>
        /// In this class it returns null without reading anything.
        /// </summary>
        public virtual DataTable LoadAutoGenerateTable(ItemOpeningCriteria itemOpeningCriteria)
        {
            return null;
        }

        /// <summary>
        /// In this class it does nothing.
        /// </summary>
        internal virtual void RefreshFilterTable(ItemOpeningEntities itemOpeningEntities, DataTable itemFilterTable, DataTable locationFilterTable)
        {

        }

        /// <summary>
        /// In this class it saves nothing, and none of the posting helpers are called from here.
        /// </summary>
        public virtual void Save(ItemOpeningEntities itemOpeningEntities)
        {
            
        }

        /// <summary>
        /// Writes the opening table's changes to the audit trail, grouped by item. Text is built
        /// for each changed row, joined per ItemCode, and logged as one Edit entry on the item's
        /// own record.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting)
        {
            DataTable dtb = ds.Tables["ItemOpeningTable"];
            AuditColumnMap colMap = new AuditColumnMap(Localizer.GetString(ItemOpeningDataAccessColumnStringId.ItemOpening), ds.Tables["ItemOpeningTable"]);

            // UOM is the only key column, so an edit's header names the line by its original UOM.
            colMap.AddColumn("UOM", Localizer.GetString(ItemOpeningDataAccessColumnStringId.UOM), DocumentAuditTrail.ColumnType.Text, true);
            colMap.AddColumn("Location", Localizer.GetString(ItemOpeningDataAccessColumnStringId.Location), DocumentAuditTrail.ColumnType.Text);
            colMap.AddColumn("BatchNo", Localizer.GetString(ItemOpeningDataAccessColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.Text);
            colMap.AddColumn("Seq", Localizer.GetString(ItemOpeningDataAccessColumnStringId.Seq), DocumentAuditTrail.ColumnType.Integer);

            colMap.AddColumn("Qty", Localizer.GetString(ItemOpeningDataAccessColumnStringId.Qty), DocumentAuditTrail.ColumnType.Quantity);
            colMap.AddColumn("Cost", Localizer.GetString(ItemOpeningDataAccessColumnStringId.Cost), DocumentAuditTrail.ColumnType.Cost);

            DataTable messageTB = new DataTable("AuditTrail");
            messageTB.Columns.Add("ItemCode", typeof(System.String));
            messageTB.Columns.Add("Description", typeof(System.String));
            // Keying by ItemCode lets Rows.Find merge every changed line of the same item into one
            // description.
            messageTB.PrimaryKey = new DataColumn[] { messageTB.Columns[0] };

            AuditTrail auditTrail = new AuditTrail(dbSetting);

            for (int j = 0; j < dtb.Rows.Count; j++)
            {
                //For deleted row use original value since deleted row maintain current and original both value
                DataRowVersion dtbVersion;
                // A deleted row throws when its current values are read, so its ItemCode comes
                // from the original version.
                if (dtb.Rows[j].RowState == DataRowState.Deleted)
                    dtbVersion = DataRowVersion.Original;
                else
                    dtbVersion = DataRowVersion.Current;

                AuditTrail.EventType eventType;
                // Rows that are neither deleted nor added, including unchanged ones, are treated
                // as edits. An unchanged row produces empty text and is skipped.
                if (dtb.Rows[j].RowState == DataRowState.Deleted)
                    eventType = AuditTrail.EventType.Delete;
                else if (dtb.Rows[j].RowState == DataRowState.Added)
                    eventType = AuditTrail.EventType.Add;
                else
                    eventType = AuditTrail.EventType.Edit;

                String debug = BuildAuditLogFromAuditColumnMap(auditTrail, colMap, eventType, dtb.Rows[j]);

                // An empty char array makes TrimEnd strip white space, so text that is only line
                // breaks is not logged.
                if (debug.TrimEnd(new char[] { }).Length > 0)
                {
                    DataRow row = messageTB.Rows.Find(dtb.Rows[j]["ItemCode", dtbVersion]);

                    if (row == null)
                    {
                        //Not found create one
                        row = messageTB.NewRow();
                        row["ItemCode"] = dtb.Rows[j]["ItemCode", dtbVersion];
                        messageTB.Rows.Add(row);
                    }

                    // On a new row Description is DBNull. Concatenating it with a string gives
                    // just the string, so the first piece is not prefixed.
                    row["Description"] = row["Description"] + debug;
                    row.EndEdit();
                }
            }

            foreach (DataRow row in messageTB.Rows)
            {
                
                // Items with no matching row in Item get no audit entry.
                Object result = dbSetting.ExecuteScalar("SELECT DocKey FROM Item WHERE ItemCode = ?", row["ItemCode"]);
                if (result != null)
                    AuditTrail.Log(dbSetting, "I1", Convert.ToInt64(result), AuditTrail.EventType.Edit, Localizer.GetString(ItemOpeningDataAccessStringId.EditItem, row["ItemCode"]), row["Description"].ToString());
                
            }
        }

        /// <summary>
        /// Turns one row into audit text by event type. Add lists current values, Delete lists
        /// original values, and Edit lists only changed columns under a header that names the line
        /// by its key columns. Returns "", or text ending with an extra line break.
        /// </summary>
        private string BuildAuditLogFromAuditColumnMap(AuditTrail auditTrail, AuditColumnMap columnMap, AuditTrail.EventType eventType, DataRow row)
        {
            String columnTextVal;
            StringBuilder sbResult = new StringBuilder();

            if (eventType == AuditTrail.EventType.Add)
            {
                String seperator = "";

                // A row whose state does not match the event type produces no text.
                if (row.RowState == DataRowState.Added)
                {
                    sbResult.Append("Add " + columnMap.DisplayName + Environment.NewLine);

                    for (int i = 0; i < columnMap.Count; i++)
                    {
                        columnTextVal = this.GetColumnValue(columnMap[i], row);
                        if (columnTextVal.Length > 0)
                            sbResult.Append(seperator + columnTextVal);
                    }
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    sbResult.Append("Delete " + columnMap.DisplayName + Environment.NewLine);

                    String seperator = "";

                    for (int i = 0; i < columnMap.Count; i++)
                    {
                        if (row.RowState == DataRowState.Deleted)
                            columnTextVal = this.GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                        else
                            columnTextVal = this.GetColumnValue(columnMap[i], row);

                        if (columnTextVal.Length > 0)
                            sbResult.Append(seperator + columnTextVal);
                    }
                }
            }
            else if (eventType == AuditTrail.EventType.Edit)
            {
                if (row.RowState == DataRowState.Modified)
                {
                    String editVal;
                    String editKey = "";
                    Boolean isDetailChanged;

                    //Build Edit Text
                    for (int i = 0; i < columnMap.Count; i++)
                    {
                        // Builds the key part of the edit header from the original values of the
                        // key columns, joined with ", ".
                        if (columnMap[i].IsKeyColumn)
                        {
                            if (editKey.Length > 0 && !editKey.EndsWith(", "))
                                editKey += ", ";

                            String value = this.GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                            // Cuts the last two characters, the line break that GetColumnValue
                            // ends each value with, so "UOM: BOX" plus the line break gives the
                            // header "Edit <name>: UOM: BOX". An empty key value drops the
                            // separator added just before it.
                            if (value.Length >= 2)
                                value = value.Substring(0, value.Length - 2);
                            else if (value.Length == 0 && editKey.Length >= 2)
                                editKey = editKey.Substring(0, editKey.Length - 2);

                            editKey += value;
                        }
                    }

                    if (editKey.Length > 0)
                        editVal = "Edit " + columnMap.DisplayName + ": " + editKey + Environment.NewLine;
                    else
                        editVal = "Edit " + columnMap.DisplayName + Environment.NewLine;

                    //Build Detail Text
                    isDetailChanged = false;

                    // The AuditTrail helpers decide each column's text. The edit is logged only if
                    // at least one of them returns text.
                    for (int i = 0; i < columnMap.Count; i++)
                    {
                        columnTextVal = this.GetEditColumnValue(auditTrail, columnMap[i], row);
                        if (columnTextVal.Length > 0)
                        {
                            editVal += columnTextVal;
                            isDetailChanged = true;
                        }

                    }

                    if (isDetailChanged)
                        sbResult.Append(editVal);
                }
            }

            String resultStr = sbResult.ToString();

            if (resultStr.TrimEnd(new char[] { }).Length > 0)
                resultStr += Environment.NewLine;

            return resultStr;
        }

        private string GetColumnValue(AuditColumn col, DataRow row)
        {
            return GetColumnValue(col, row, DataRowVersion.Current);
        }

        /// <summary>
        /// Formats one column as "DisplayText: value" plus a line break, using the requested row
        /// version. The ItemCode column and DBNull values give "", because the item code is already
        /// the grouping key in PostAuditLog.
        /// </summary>
        private string GetColumnValue(AuditColumn col, DataRow row, DataRowVersion version)
        {
            String result;
            String columnName = col.Name;
            if (columnName == "ItemCode" || row[columnName, version] == System.DBNull.Value)
                return "";

            String displayText = col.DisplayText;
            switch (col.ColumnType)
            {
                case DocumentAuditTrail.ColumnType.Boolean:
                    result = CYDETOR.Data.Convert.TextToBoolean(row[columnName, version]) ? "True" : "False";
                    break;
                case DocumentAuditTrail.ColumnType.Date:
                    result = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row[columnName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.Integer:
                    result = CYDETOR.Data.Convert.ToInt32(row[columnName, version]).ToString();
                    break;
                case DocumentAuditTrail.ColumnType.Text:
                    result = row[columnName, version].ToString();
                    // An empty text value gives "", so it adds nothing to the audit text.
                    if (result.Length == 0)
                        return "";
                    break;
                case DocumentAuditTrail.ColumnType.Cost:
                    result = myDecimalSetting.FormatCost(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.Currency:
                    result = myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.CurrencyRate:
                    result = myDecimalSetting.FormatCurrencyRate(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.Percent:
                    result = myDecimalSetting.FormatPercent(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.SalesPrice:
                    result = myDecimalSetting.FormatSalesPrice(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.Quantity:
                    result = myDecimalSetting.FormatQuantity(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;
                default:
                    result = row[columnName, version].ToString();
                    if (result.Length == 0)
                        return "";
                    break;
            }

            // The trailing line break is what the key-column code in
            // BuildAuditLogFromAuditColumnMap strips off.
            return displayText + ": " + result + Environment.NewLine;
        }

        /// <summary>
        /// Hands each column type to the matching AuditTrail helper, which compares the row's
        /// versions. Types not listed here return "" and so never appear in edit text.
        /// </summary>
        private string GetEditColumnValue(AuditTrail auditTrail, AuditColumn col, DataRow row)
        {
            String columnName = col.Name;
            String displayText = col.DisplayText;
            switch (col.ColumnType)
            {
                case DocumentAuditTrail.ColumnType.Boolean:
                    return auditTrail.GetAuditBoolean(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Date:
                    return auditTrail.GetAuditDate(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Integer:
                    return auditTrail.GetAuditInt32(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Text:
                    return auditTrail.GetAuditString(row, columnName, displayText);

                case DocumentAuditTrail.ColumnType.Cost:
                    return auditTrail.GetAuditCost(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Currency:
                    return auditTrail.GetAuditCurrency(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.CurrencyRate:
                    return auditTrail.GetAuditCurrencyRate(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Percent:
                    return auditTrail.GetAuditPercent(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.SalesPrice:
                    return auditTrail.GetAuditPrice(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Quantity:
                    return auditTrail.GetAuditQuantity(row, columnName, displayText);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps a UDF type to an audit column type: Money becomes Currency, Number becomes Integer,
        /// and any type not listed becomes Text.
        /// </summary>
        private DocumentAuditTrail.ColumnType GetType(UDFType type)
        {
            if (type == UDFType.Boolean)
                return DocumentAuditTrail.ColumnType.Boolean;
            else if (type == UDFType.Date)
                return DocumentAuditTrail.ColumnType.Date;
            else if (type == UDFType.Money)
                return DocumentAuditTrail.ColumnType.Currency;
            else if (type == UDFType.Number)
                return DocumentAuditTrail.ColumnType.Integer;
            else
                return DocumentAuditTrail.ColumnType.Text;
        }
	}
}
