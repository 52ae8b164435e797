/*
 * Builds and runs the physical-stock worksheet query, then turns its result into a report data
 * source. Criteria and report options come from saved settings when the helper is built. Inquire
 * or InquireReportBuilder turn the criteria into SQL fragments through GenerateSQLs and
 * GetGroupingSQL. They pass those fragments, with a parameterized SqlCommand, to
 * InventoryPhysicalWorksheet and keep the returned data set. GetReportDataSource then copies the
 * InventoryItemQty table into a "Master" table, updates any sort and group columns changed since
 * the inquiry, and adds a one-row option table, so one of the inquiry methods must run before it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ComponentModel;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheet
{
    public class InventoryPhysicalWorksheetFormHelper
    {
		public const string ReportType = "Inventory Physical Worksheet";

		protected DBSetting myDBSetting;
        protected InventoryPhysicalWorksheetCriteria myCriteria;
        private BasicReportOption myReportOption;
        private DataTable mydtblInventoryPhysicalWorksheet;
        private DataSet mydsInventoryPhysicalWorksheet;
        private string myWhereSQL;
        private string mySelectedColSQL;
        private string mySelectedColSQL1;
        private string myFilterSQL;
        private string myGroupBySQL;
        private string myJoinSQL;
        private string myJoinKeySQL;
        private SqlCommand cmd1 = null;
		/// <summary>
		/// Sort and grouping used by the last Inquire; FilterByReportOption compares against these
		/// to rewrite SortID and the group columns in memory instead of querying again.
		/// </summary>
		private InventorySortByOption mySortIDWhenInquiry;
        private GroupByItemGroupTypeOption myGroupingIDWhenInquiry;

        public InventoryPhysicalWorksheetCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }
        /// <summary>
        /// Returns the InventoryItemQty table of the last inquiry, or null when that inquiry
        /// produced no data set.
        /// </summary>
        public DataTable dtblPurchase
        {
            get { return mydtblInventoryPhysicalWorksheet; }
        }
        public DataSet dsInventoryPhysicalWorksheet
        {
            get { return mydsInventoryPhysicalWorksheet; }
        }

        internal InventoryPhysicalWorksheetFormHelper(DBSetting dbSetting)
		{
            myDBSetting = dbSetting;
            // A restored criteria object is given the current DBSetting; when nothing was saved,
            // default criteria are built for this database.
            myCriteria = (InventoryPhysicalWorksheetCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "InventoryPhysicalWorksheetCriteria.setting");
            if (myCriteria == null)
                myCriteria = new InventoryPhysicalWorksheetCriteria(dbSetting);
            else
                myCriteria.DBSetting = myDBSetting;
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("InventoryPhysicalWorksheetOption.setting");
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
		}

        public void SaveSetting()
        {
            try
            {
                PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "InventoryPhysicalWorksheetCriteria.setting");
            }
            catch (Exception e)
            {
                AppMessage.ShowMessage(e.Message);
            }
        }
        /// <summary>
        /// Unlike SaveSetting, errors here are not caught and reach the caller.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "InventoryPhysicalWorksheetOption.setting");
        }

        public void Inquire()
        {
            mySortIDWhenInquiry = Criteria.SortBy;
            myGroupingIDWhenInquiry = Criteria.GroupBy;
            cmd1 = new SqlCommand();

			SearchCriteria filters = new SearchCriteria();
            filters.AddFilter(myCriteria.ItemCodeFilter);
            filters.AddFilter(myCriteria.ItemGroupFilter);
            filters.AddFilter(myCriteria.ItemTypeFilter);
            filters.AddFilter(myCriteria.ItemLocationFilter);
            filters.AddFilter(myCriteria.ItemBatchNoFilter);

            // BuildSQL returns the combined filter text and adds the filter values to cmd1 as
            // parameters; an empty string means no filter is set.
            myFilterSQL = filters.BuildSQL(cmd1);
            cmd1.Parameters.AddWithValue("@ToDate", Criteria.ToDate);

            myWhereSQL = "";
            // The fragment follows the worksheet's own WHERE i.StockControl = 'T', so it needs a
            // leading AND.
            if (myFilterSQL != "")
            {
                myWhereSQL = " AND " + myFilterSQL;
            }
			if (!myCriteria.IncludeNonTransactionItem)
			{
				// Without non-transaction items, u is the ItemUOM table and batch numbers come
				// from the ItemBatchBalQty join aliased b, so batch filter text written against
				// u.BatchNo is pointed at b.BatchNo. With them, u is a derived set that carries
				// its own BatchNo.
				myWhereSQL = myWhereSQL.Replace("u.BatchNo", "b.BatchNo");
			}
            // No IsActive condition is added when both flags are set; whenever PrintActiveItem is
            // false the inactive filter is used, including when PrintInactiveItem is false as
            // well.
            if (!(Criteria.PrintActiveItem && Criteria.PrintInactiveItem))
            {
                if (Criteria.PrintActiveItem)
                    myWhereSQL += " AND i.IsActive='T'";
                else
                    myWhereSQL += " AND i.IsActive='F'";
            }

            // Fills the select, join, group-by and join-key fields that are passed to the
            // worksheet on the next lines.
            GenerateSQLs();
			InventoryPhysicalWorksheet worksheet = InventoryPhysicalWorksheet.Create(myDBSetting);
			worksheet.Inquire(cmd1, mySelectedColSQL, mySelectedColSQL1, myJoinSQL, myWhereSQL, myGroupBySQL, myJoinKeySQL, Criteria, false);
			mydsInventoryPhysicalWorksheet = worksheet.InventoryPhysicalWorksheetDataSet;

            if (mydsInventoryPhysicalWorksheet != null)
                mydtblInventoryPhysicalWorksheet = mydsInventoryPhysicalWorksheet.Tables["InventoryItemQty"];
            else
                mydtblInventoryPhysicalWorksheet = null;
        }

        /// <summary>
        /// Produces sample data for the report designer. Stock is taken as of now, and no filter or
        /// active-item condition is applied. Location, batch and consignment visibility follow the
        /// licensed modules, and ByLocation is on whenever locations are licensed. The sort and
        /// grouping are not recorded here, so FilterByReportOption compares against whatever those
        /// fields already hold.
        /// </summary>
        public void InquireReportBuilder()
        {
            cmd1 = new SqlCommand();
            cmd1.Parameters.AddWithValue("@ToDate", DateTime.Now);
            Criteria.LocationVisible = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable;
            Criteria.ByLocation = Criteria.LocationVisible;
			Criteria.BatchVisible = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable;
			Criteria.ConsignVisible = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Consignment.Enable;
            GenerateSQLs();
			InventoryPhysicalWorksheet worksheet = InventoryPhysicalWorksheet.Create(myDBSetting);
			worksheet.Inquire(cmd1, mySelectedColSQL, mySelectedColSQL1, myJoinSQL, "", myGroupBySQL, myJoinKeySQL, Criteria, true);
			mydsInventoryPhysicalWorksheet = worksheet.InventoryPhysicalWorksheetDataSet;
			if (mydsInventoryPhysicalWorksheet != null)
                mydtblInventoryPhysicalWorksheet = mydsInventoryPhysicalWorksheet.Tables["InventoryItemQty"];
            else
                mydtblInventoryPhysicalWorksheet = null;
        }

        /// <summary>
        /// Builds the fragments for the three query stages in InventoryPhysicalWorksheetSql.
        /// mySelectedColSQL and myJoinSQL shape the per-UOM detail rows. mySelectedColSQL1 and
        /// myGroupBySQL aggregate those rows into one row per item, and per batch or location when
        /// shown. myJoinKeySQL joins the aggregated rows (b) back to the detail (d).
        /// </summary>
        public void GenerateSQLs()
        {
			myGroupBySQL = "ItemCode";
			mySelectedColSQL1 = "ItemCode, ";
			myJoinKeySQL = "d.ItemCode = b.ItemCode AND d.UOM = b.UOM";
			// GetGroupingSQL resets myJoinSQL to the group and type joins, so it must run before
			// the lines below add to it; this also stops repeated calls from piling up joins.
			mySelectedColSQL = GetGroupingSQL();

			// Resulting join order is ItemUOM u, ItemGroup g, ItemType t, ItemBatchBalQty b, then
			// ItemUOM r for the item's report UOM, which supplies ReportUOMRate.
			myJoinSQL = "INNER JOIN ItemUOM u ON u.ItemCode = i.ItemCode " + myJoinSQL;
			myJoinSQL += "LEFT OUTER JOIN ItemBatchBalQty b ON b.ItemCode = i.ItemCode AND b.UOM = u.UOM ";
			myJoinSQL += "LEFT OUTER JOIN ItemUOM r ON r.ItemCode = i.ItemCode AND r.UOM = i.ReportUOM ";
            // Converts each detail quantity into one UOM before summing. Example: 3 of a UOM with
            // rate 12 sums as 3*12 = 36 in the basic UOM, or 36/6 = 6 when the report UOM has rate
            // 6. COALESCE turns an all-null sum into 0. ShowMultiUOM has no case because the
            // worksheet skips the aggregation stage in that mode.
            switch (myCriteria.UOMOption)
            {
                case ShowUOMOption.ReportUOM:
					mySelectedColSQL1 += "ReportUOM AS UOM, ItemDesc, ItemDesc2, ItemGroup, ItemGroupDesc, ItemType, ItemTypeDesc, GroupID, GroupIDName, GroupIDDescription, SortID, " +
										 "COALESCE(SUM(AvailableQty*UOMRate/ReportUOMRate),0) AS AvailableQty, COALESCE(SUM(ConsignQty*UOMRate/ReportUOMRate),0) AS ConsignQty";
					myGroupBySQL += ", ReportUOM, ItemDesc, ItemDesc2, ItemGroup, ItemGroupDesc, ItemType, ItemTypeDesc, GroupID, GroupIDName, GroupIDDescription, SortID";
                    break;
                case ShowUOMOption.BasicUOM:
					mySelectedColSQL1 += "BasicUOM AS UOM, ItemDesc, ItemDesc2, ItemGroup, ItemGroupDesc, ItemType, ItemTypeDesc, GroupID, GroupIDName, GroupIDDescription, SortID, " +
										 "COALESCE(SUM(AvailableQty*UOMRate),0) AS AvailableQty, COALESCE(SUM(ConsignQty*UOMRate),0) AS ConsignQty";
					myGroupBySQL += ", BasicUOM, ItemDesc, ItemDesc2, ItemGroup, ItemGroupDesc, ItemType, ItemTypeDesc, GroupID, GroupIDName, GroupIDDescription, SortID";
					break;
            }

			string mysubquery1 = "";
			string mysubquery2 = "";
			string extraSelectCols = "";
			string extraFilter = "";
            if (myCriteria.BatchVisible)
            {
				myGroupBySQL += ", BatchNo";
				mySelectedColSQL1 += ", BatchNo";
				// ISNULL maps a missing batch to '' on both sides, since NULL never equals NULL in
				// SQL and unbatched rows would otherwise not join back.
				myJoinKeySQL += " AND ISNULL(d.BatchNo,'') = ISNULL(b.BatchNo,'')";
                // With non-transaction items the derived set u already has a BatchNo column;
                // otherwise the batch comes from b and is added to the select list.
                if (myCriteria.IncludeNonTransactionItem)
                {
					mysubquery1 = "AND ISNULL(s.BatchNo,'') = ISNULL(u.BatchNo,'') ";
                }
                else
                {
                    mySelectedColSQL += ", ISNULL(b.BatchNo,'') AS BatchNo";
					mysubquery1 = "AND ISNULL(s.BatchNo,'') = ISNULL(b.BatchNo,'') ";
                }
				// Each quantity subquery also groups by s.BatchNo and joins ItemBatch so the batch
				// filters below can test ExpiryDate.
				extraSelectCols = ", s.BatchNo";
				mysubquery2 = "LEFT OUTER JOIN ItemBatch bc ON bc.ItemCode = s.ItemCode AND bc.BatchNo = s.BatchNo";
				// These filters apply to stock movements. Empty-batch keeps only unbatched ones.
				// Active keeps unbatched ones or batches expiring on or after @ToDate. Expired
				// keeps batches expiring before @ToDate; unbatched rows have no expiry and drop
				// out. Any other option adds no condition.
				if (myCriteria.BatchOption == PrintBatchOption.PrintEmptyBatch)
				{
					extraFilter = "AND s.BatchNo IS NULL ";
				}
				else if (myCriteria.BatchOption == PrintBatchOption.PrintActiveBatch)
				{
					extraFilter = "AND (s.BatchNo IS NULL OR bc.ExpiryDate >= @ToDate) ";
				}
				else if (myCriteria.BatchOption == PrintBatchOption.PrintExpiredBatch)
				{
					extraFilter = "AND bc.ExpiryDate < @ToDate ";
				}
			}
            // Location follows the same pattern as batch: d and b are matched on location, and the
            // subqueries match s.Location to the u or b location depending on the non-transaction
            // setting.
            if (Criteria.ByLocation)
            {
                myGroupBySQL += ", Location";
                mySelectedColSQL1 += ", Location";
				myJoinKeySQL += " AND d.Location = b.Location";
				string locationFilter = string.Empty;
                if (myCriteria.IncludeNonTransactionItem)
                {
					locationFilter = "AND s.Location = u.Location";
                }
                else
                {
					locationFilter = "AND s.Location = b.Location";
					mySelectedColSQL += ", b.Location";
                }
				// AvailableQty sums StockDtl quantities dated up to @ToDate for this item and UOM,
				// and for the batch and location where set. It stays NULL when no movement
				// matches, which the worksheet uses to drop items without transactions.
				mySelectedColSQL += ", (SELECT SUM(s.Qty) FROM StockDtl s " + mysubquery2 +
					" WHERE s.DocDate<=@ToDate AND s.ItemCode = i.ItemCode AND s.UOM = u.UOM " + extraFilter + mysubquery1 + locationFilter +
					" GROUP BY s.ItemCode, s.UOM" + extraSelectCols + ", s.Location) AS AvailableQty";
				// ConsignQty adds customer and supplier consignment quantities from non-cancelled
				// documents dated up to @ToDate; each side becomes 0 when nothing matches.
				mySelectedColSQL += ", (COALESCE((SELECT SUM(s.Qty) FROM CSGNDTL s INNER JOIN CSGN cs ON cs.DocKey = s.DocKey " + mysubquery2 +
					" WHERE cs.Cancelled='F' AND cs.DocDate<=@ToDate AND s.ItemCode = i.ItemCode AND s.UOM = u.UOM " + extraFilter + mysubquery1 + locationFilter +
					" GROUP BY s.ItemCode, s.UOM" + extraSelectCols + ", s.Location),0) + " +
				 "COALESCE((SELECT SUM(s.Qty) FROM SupplierCSGNDTL s INNER JOIN SupplierCSGN cs ON cs.DocKey = s.DocKey " + mysubquery2 +
					" WHERE cs.Cancelled='F' AND cs.DocDate<=@ToDate AND s.ItemCode = i.ItemCode AND s.UOM = u.UOM " + extraFilter + mysubquery1 + locationFilter +
					" GROUP BY s.ItemCode, s.UOM" + extraSelectCols + ", s.Location),0)) AS ConsignQty";
            }
            else
            {
				// The same two subqueries without the location condition and location grouping.
				mySelectedColSQL += ", (SELECT SUM(s.Qty) FROM StockDtl s " + mysubquery2 +
					" WHERE s.DocDate<=@ToDate AND s.ItemCode = i.ItemCode AND s.UOM = u.UOM " + extraFilter + mysubquery1 +
					" GROUP BY s.ItemCode, s.UOM" + extraSelectCols + ") AS AvailableQty";
				mySelectedColSQL += ", (COALESCE((SELECT SUM(s.Qty) FROM CSGNDTL s INNER JOIN CSGN cs ON cs.DocKey = s.DocKey " + mysubquery2 +
					" WHERE cs.Cancelled='F' AND cs.DocDate<=@ToDate AND s.ItemCode = i.ItemCode AND s.UOM = u.UOM " + extraFilter + mysubquery1 +
					" GROUP BY s.ItemCode, s.UOM" + extraSelectCols + "),0) + " + 
				 "COALESCE((SELECT SUM(s.Qty) FROM SupplierCSGNDTL s INNER JOIN SupplierCSGN cs ON cs.DocKey = s.DocKey " + mysubquery2 +
					" WHERE cs.Cancelled='F' AND cs.DocDate<=@ToDate AND s.ItemCode = i.ItemCode AND s.UOM = u.UOM " + extraFilter + mysubquery1 +
					" GROUP BY s.ItemCode, s.UOM" + extraSelectCols + "),0)) AS ConsignQty";
			}
		}

		/// <summary>
		/// Returns the GroupID, GroupIDName, GroupIDDescription and SortID select columns for the
		/// current criteria. As a side effect it resets myJoinSQL to the ItemGroup and ItemType
		/// joins those columns need. Any GroupBy other than None or ItemGroup is treated as
		/// ItemType. The local myGroupBySQL hides the field of the same name, which this method
		/// leaves unchanged.
		/// </summary>
		public string GetGroupingSQL()
		{
			string myGroupBySQL = "";
            if (Criteria.GroupBy == GroupByItemGroupTypeOption.None)
            {
                myGroupBySQL = ", ' ' AS GroupID, 'None' AS GroupIDName, ' ' AS GroupIDDescription";
            }
            else if (Criteria.GroupBy == GroupByItemGroupTypeOption.ItemGroup)
            {
                myGroupBySQL = ", i.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, g.Description AS GroupIDDescription";
            }
            else
            {
                myGroupBySQL = ", i.ItemType AS GroupID, 'Item Type' AS GroupIDName, t.Description AS GroupIDDescription";
            }

            myJoinSQL = "LEFT OUTER JOIN ItemGroup g ON g.ItemGroup = i.ItemGroup ";
            myJoinSQL += "LEFT OUTER JOIN ItemType t ON t.ItemType = i.ItemType ";

            // Any sort option other than ItemCode sorts on the item description.
            if (Criteria.SortBy == InventorySortByOption.ItemCode)
            {
                myGroupBySQL += ", i.itemCode AS SortID";
            }
            else
            {
				myGroupBySQL += ", i.Description AS SortID";
			}
			return myGroupBySQL;
		}

		public object GetReportDesignerDataSource()
		{
			return GetReportDataSource();
		}

		/// <summary>
		/// Needs a prior Inquire or InquireReportBuilder, because it reads the InventoryItemQty
		/// table from the last result.
		/// </summary>
		private object GetReportDataSource()
		{
			DocumentReportDataSet dataSource = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
			// Working on a copy means that renaming it to Master, dropping columns and refilling
			// sort or group values leave the helper's own table unchanged.
			dataSource.Tables.Add(dsInventoryPhysicalWorksheet.Tables["InventoryItemQty"].Copy());
			dataSource.Tables["InventoryItemQty"].TableName = "Master";
            // When consignment is not shown, both consignment quantity columns are removed from
            // the report data.
            if (!Criteria.ConsignVisible)
            {
                dataSource.Tables["Master"].Columns.Remove("ConsignQty");
                dataSource.Tables["Master"].Columns.Remove("BalQtyAfterConsign");
            }
			dataSource.Tables.Add(ReportOptions());
			// Runs after the option table is added and before the default tables, on the copied
			// Master rows only.
			FilterByReportOption(dataSource.Tables["Master"]);
			dataSource.AddDefaultTables();
			return dataSource;
		}

		/// <summary>
		/// Applies a sort or grouping change to rows already fetched. SortID is refilled from
		/// ItemCode or ItemDesc. The three group columns are refilled from ItemGroup or ItemType
		/// and their description columns. Nothing changes for a null or empty table, or when the
		/// option equals the one used at inquiry.
		/// </summary>
		private void FilterByReportOption(DataTable tblEditTable)
		{
			if (tblEditTable != null && tblEditTable.Rows.Count > 0)
			{
                if (Criteria.SortBy != mySortIDWhenInquiry)
                {
					String SortID = "";
                    switch (Criteria.SortBy)
                    {
                        case InventorySortByOption.ItemCode:
                            SortID = "ItemCode";
                            break;
                        case InventorySortByOption.ItemDescription:
                            SortID = "ItemDesc";
                            break;
                        default:
                            break;
                    }
                    foreach (DataRow row in tblEditTable.Rows)
                    {
						row.BeginEdit();
                        row["SortID"] = row[SortID];
						row.EndEdit();
                    }
                }

                if (Criteria.GroupBy != myGroupingIDWhenInquiry)
                {
                    string groupID = "";
					string groupIDDescription = "";
                    string groupIDName = "";
                    switch (Criteria.GroupBy)
                    {
                        case GroupByItemGroupTypeOption.ItemGroup:
                            groupID = "ItemGroup";
							groupIDDescription = "ItemGroupDesc";
                            groupIDName = "Item Group";
                            break;

                        case GroupByItemGroupTypeOption.ItemType:
                            groupID = "ItemType";
							groupIDDescription = "ItemTypeDesc";
                            groupIDName = "Item Type";
                            break;

                        case GroupByItemGroupTypeOption.None:
                        default:
                            break;
                    }

                    if (Criteria.GroupBy != GroupByItemGroupTypeOption.None)
                    {
                        foreach (DataRow row in tblEditTable.Rows)
                        {
							row.BeginEdit();
                            row["GroupID"] = row[groupID];
                            row["GroupIDDescription"] = row[groupIDDescription];
                            row["GroupIDName"] = groupIDName;
							row.EndEdit();
                        }
                    }
                    else
                    {
                        foreach (DataRow row in tblEditTable.Rows)
                        {
							row.BeginEdit();
                            row["GroupID"] = "";
                            row["GroupIDDescription"] = "";
                            row["GroupIDName"] = "None";
							row.EndEdit();
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Builds a one-row table named "Report Option" holding the criteria's readable text and
        /// Yes/No text for the print flags. The ByLocation, BatchOption and UOMOption columns exist
        /// only when that feature is visible, which ReportTypeHandler checks before reading
        /// UOMOption.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable tblReportOption = new DataTable();
            tblReportOption.TableName = "Report Option";
            createNewColumn(tblReportOption, "Criteria", "Criteria", "System.String");
            createNewColumn(tblReportOption, "PrintActiveItem", "Print Active Item", "System.String");
            createNewColumn(tblReportOption, "PrintInactiveItem", "Print Inactive Item", "System.String");
            createNewColumn(tblReportOption, "IncludeZeroBalance", "Include Zero Balance", "System.String");
            createNewColumn(tblReportOption, "ShowCriteria", "Show Criteria", "System.String");


            DataRow row = tblReportOption.NewRow();
            row.BeginEdit();
            row["Criteria"] = Criteria.ReadableText;
            row["PrintActiveItem"] = Criteria.PrintActiveItem ? "Yes" : "No";
            row["PrintInactiveItem"] = Criteria.PrintInactiveItem ? "Yes" : "No";
            row["ShowCriteria"] = Criteria.IsShowCriteria ? "Yes" : "No";
            row["IncludeZeroBalance"] = Criteria.IncludeZeroBalance ? "Yes" : "No";

            if (Criteria.LocationVisible)
            {
                createNewColumn(tblReportOption, "ByLocation", "By Location", "System.String");
                row["ByLocation"] = Criteria.ByLocation ? "Yes" : "No";
            }
            if (Criteria.BatchVisible)
            {
                createNewColumn(tblReportOption, "BatchOption", "Batch Option", "System.String");
                row["BatchOption"] = myCriteria.BatchOption;
            }

            if (Criteria.UOMVisible)
            {
                createNewColumn(tblReportOption, "UOMOption", "UOM Options", "System.String");
                row["UOMOption"] = Criteria.UOMOption;
            }

            row.EndEdit();
            tblReportOption.Rows.Add(row);
            return tblReportOption;
        }

        /// <summary>
        /// ColumnType is a full type name such as "System.String", resolved with Type.GetType.
        /// </summary>
        public void createNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            DataColumn col = new DataColumn();
            col.DataType = System.Type.GetType(ColumnType);
            col.ColumnName = ColumnName;
            col.Caption = ColumnCaption;
            dtblSelected.Columns.Add(col);
        }

        /// <summary>
        /// Opens the designer with data built from the last inquiry.
        /// </summary>
        public void DesignReport()
        {
			ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
    }
}
