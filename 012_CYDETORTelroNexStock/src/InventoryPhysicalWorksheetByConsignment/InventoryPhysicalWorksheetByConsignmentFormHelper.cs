/*
 * Builds the data for the inventory physical worksheet by consignment report, sitting between the
 * form and an InventoryPhysicalWorksheetByConsignment object that runs the queries. Create builds
 * the helper, loads the saved criteria and report option, and creates that object; DebtorCreditor
 * then loads the debtor and creditor tables, each given a ToBeUpdate tick column. Inquire or
 * InquireReportBuilder runs the query with the current criteria and commits the ticks as a
 * baseline. GetReportDataSource copies the result into a report data set and adds a one-row
 * options table whose per-account header names follow the ticked accounts. The tick tables, branch
 * list and result data set are instance state shared by these steps, so the load, then inquire,
 * then report order matters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Inquiry;

namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheetByConsignment
{
    //Interface layer handling code for form InventoryPhysicalWorksheetByConsignmentForm
    public class InventoryPhysicalWorksheetByConsignmentFormHelper
    {
        /// <summary>
        /// Report type name passed to the report data set and the report designer, so both look up
        /// the same report layouts.
        /// </summary>
        public const string ReportType = "Inventory Physical Worksheet By Consignment";

        protected CYDETOR.Data.DBSetting myDBSetting;
        protected InventoryPhysicalWorksheetByConsignmentFormCriteria myCriteria;

        private BasicReportOption myReportOption;

        /// <summary>
        /// Result of the last inquiry; stays null until Inquire or InquireReportBuilder runs, and
        /// GetReportDataSource reads it without a null check.
        /// </summary>
        private DataSet mydsInventoryPhysicalWorksheetByConsignment = null;
        /// <summary>
        /// Date control last used for an inquiry; InquireReportBuilder replaces it with a new
        /// control set to today.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit myToDate;

        protected DataTable myMasterDataTable;

        /// <summary>
        /// Debtor and creditor lists with an added boolean ToBeUpdate column that marks the
        /// accounts chosen as report columns; both stay null until DebtorCreditor runs.
        /// </summary>
        protected DataTable myDebtorTable = null;
        protected DataTable myCreditorTable = null;
        /// <summary>
        /// Branch rows last returned by GetBranchCodeList; ReportOptions and GetReportDataSource
        /// add its row count to the column total when showing by branch.
        /// </summary>
        private DataTable myBranchListTable = null;

        /// <summary>
        /// Query object created in Create; every inquiry, debtor/creditor load and branch lookup
        /// goes through it.
        /// </summary>
        private InventoryPhysicalWorksheetByConsignment myInventoryPhysicalWorksheetByConsignment;

        public InventoryPhysicalWorksheetByConsignmentFormCriteria Criteria
        {
            get
            {
                return this.myCriteria;
            }
            set
            {
                this.myCriteria = value;
            }
        }

        public BasicReportOption ReportOption
        {
            get
            {
                return this.myReportOption;
            }
        }

        public DataTable MasterDataTable
        {
            get
            {
                return this.myMasterDataTable;
            }
            set
            {
                this.myMasterDataTable = value;
            }
        }

        public DataTable DebtorTable
        {
            get
            {
                return this.myDebtorTable;
            }
            set
            {
                this.myDebtorTable = value;
            }
        }

        public DataTable CreditorTable
        {
            get
            {
                return this.myCreditorTable;
            }
            set
            {
                this.myCreditorTable = value;
            }
        }

        public DataTable BranchListTable
        {
            get
            {
                return myBranchListTable;
            }
            set
            {
                myBranchListTable = value;
            }
        }

        /// <summary>
        /// Read-only; replaced on each inquiry, so a caller holding an older instance keeps the
        /// older results.
        /// </summary>
        public DataSet dsInventoryPhysicalWorksheetByConsignment
        {
            get
            {
                return mydsInventoryPhysicalWorksheetByConsignment;
            }                                                
        }
        /// <summary>
        /// Restores the last saved criteria for this database setting, falling back to a new
        /// criteria object when loading throws or returns null. Failures are ignored on purpose, so
        /// a missing or unreadable settings file gives defaults instead of stopping the form.
        /// </summary>
        internal InventoryPhysicalWorksheetByConsignmentFormHelper(CYDETOR.Data.DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            try
            {
                this.myCriteria = (InventoryPhysicalWorksheetByConsignmentFormCriteria)PersistenceUtil.LoadCriteriaData(this.myDBSetting, "InventoryPhysicalWorksheetByConsignmentFormCriteria.setting");
            }
            catch (Exception)
            {
            }

            if (this.myCriteria == null)
            {
                this.myCriteria = new InventoryPhysicalWorksheetByConsignmentFormCriteria(this.myDBSetting);
            }
            else
            {
                // A restored criteria object gets the current database setting, so it works
                // against the connection in use now rather than whatever it held when saved.
                this.myCriteria.DBSetting = this.myDBSetting;
            }

            try
            {
                // The report option is a per-user setting with no database setting, unlike the
                // criteria, and falls back to a fresh BasicReportOption in the same way.
                this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("InventoryPhysicalWorksheetByConsignmentReportOption.setting");
            }
            catch (Exception)
            {
            }

            if (this.myReportOption == null)
            {
                this.myReportOption = new BasicReportOption();
            }
        }

        #region Object Provider
        public void CreateInventoryPhysicalWorksheetByConsignment()
        {
            myInventoryPhysicalWorksheetByConsignment = InventoryPhysicalWorksheetByConsignment.Create(myDBSetting);
        }

        /// <summary>
        /// The helper is only constructed for a SQL2000 server type; any other type goes to
        /// ThrowServerTypeNotSupportedException. After construction it creates the query object, so
        /// a caller gets a helper ready for DebtorCreditor and Inquire.
        /// </summary>
        public static InventoryPhysicalWorksheetByConsignmentFormHelper Create(CYDETOR.Data.DBSetting dbSetting)
        {
            InventoryPhysicalWorksheetByConsignmentFormHelper obj = null;
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL2000)
            {
                obj = new InventoryPhysicalWorksheetByConsignmentFormHelper(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            obj.CreateInventoryPhysicalWorksheetByConsignment();
            return obj;
        }
        #endregion

        /// <summary>
        /// Writes the criteria to the same file name the constructor reads, so the next Create
        /// restores these filters.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(this.myDBSetting, this.myCriteria, "InventoryPhysicalWorksheetByConsignmentFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, "InventoryPhysicalWorksheetByConsignmentReportOption.setting");
        }

        #region Object Codes

        /// <summary>
        /// Stores the chosen date in the criteria so ReportOptions shows it, then runs the query
        /// with every filter and option from the criteria. DebtorCreditor must have run first,
        /// because both tick tables are used here. AcceptChanges then makes the current ticks the
        /// baseline that GetReportDataSource goes back to with RejectChanges, so ticks changed
        /// after this call do not reach the report.
        /// </summary>
        public void Inquire(DevExpress.XtraEditors.DateEdit toDate)
        {
            myToDate = toDate;
            myCriteria.ToDate = toDate.DateTime;

            myInventoryPhysicalWorksheetByConsignment.Inquire(myToDate, myCriteria.LocationFilter, myCriteria.ItemCodeFilter, 
                        myCriteria.ItemGroupFilter, myCriteria.ItemTypeFilter,myCriteria.ShowByLocation,myCriteria.ShowByBranch,
                        myCriteria.UseDesc2,myCriteria.UOMOption,myCriteria.BatchOption,myCriteria.PrintActiveItem,myCriteria.PrintInactiveItem,
                        myCriteria.IncludeZeroBalance);
            // Keeps the master table null when the query gives no data set, so the form can tell
            // no result from an empty one.
            mydsInventoryPhysicalWorksheetByConsignment = myInventoryPhysicalWorksheetByConsignment.DsInventoryPhysicalWorksheetByConsignment;

            if (mydsInventoryPhysicalWorksheetByConsignment != null)
            { 
                myMasterDataTable = mydsInventoryPhysicalWorksheetByConsignment.Tables["InventoryPhysicalWorksheetByConsignment"];
            }
            else
            {
                myMasterDataTable = null;
            }
            myDebtorTable.AcceptChanges();
            myCreditorTable.AcceptChanges();
        }

        /// <summary>
        /// Same query as Inquire but without a form control: it builds its own date control set to
        /// today and loads the debtor and creditor tables only when neither is loaded yet. Unlike
        /// Inquire, it does not copy the date into the criteria, so ReportOptions still shows the
        /// saved ToDate.
        /// </summary>
        public void InquireReportBuilder()
        {
            myToDate = new DevExpress.XtraEditors.DateEdit();
            myToDate.DateTime = DateTime.Now.Date;

            if (myDebtorTable == null && myCreditorTable == null)
            {
                DebtorCreditor();
            }
            myInventoryPhysicalWorksheetByConsignment.Inquire(myToDate, myCriteria.LocationFilter, myCriteria.ItemCodeFilter,
                        myCriteria.ItemGroupFilter, myCriteria.ItemTypeFilter, myCriteria.ShowByLocation,myCriteria.ShowByBranch,
                        myCriteria.UseDesc2,myCriteria.UOMOption,myCriteria.BatchOption,myCriteria.PrintActiveItem,myCriteria.PrintInactiveItem,
                        myCriteria.IncludeZeroBalance);
            mydsInventoryPhysicalWorksheetByConsignment = myInventoryPhysicalWorksheetByConsignment.DsInventoryPhysicalWorksheetByConsignment;

            if (mydsInventoryPhysicalWorksheetByConsignment != null)
            {
                myMasterDataTable = mydsInventoryPhysicalWorksheetByConsignment.Tables["InventoryPhysicalWorksheetByConsignment"];
            }
            else
            {
                myMasterDataTable = null;
            }
            myDebtorTable.AcceptChanges();
            myCreditorTable.AcceptChanges();
        }

        /// <summary>
        /// Builds a one-row table describing the report settings for printing, plus one "ColumnN
        /// name" column per header, holding the label for each consignment account column. Only
        /// accounts whose ToBeUpdate tick is set are used, debtors sorted by DebtorCode first, then
        /// creditors sorted by CreditorCode.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dt = new DataTable("Report Option");

            dt.Columns.Add("Criteria", typeof(string));
            dt.Columns.Add("ToDate", typeof(DateTime));
            dt.Columns.Add("SortBy", typeof(string));
            dt.Columns.Add("GroupBy", typeof(string));
            dt.Columns.Add("ShowCriteria",typeof(string));
            dt.Columns.Add("BatchOption",typeof(string));
            dt.Columns.Add("PrintActiveItem", typeof(string));
            dt.Columns.Add("PrintInactiveItem", typeof(string));
            dt.Columns.Add("ShowByLocation", typeof(string));
            dt.Columns.Add("ShowByBranch",typeof(string));
            dt.Columns.Add("UseDesc2forHeader", typeof(string));
            dt.Columns.Add("IncludeZeroBalance", typeof(string));
            dt.Columns.Add("UOMOption",typeof(string));
            dt.Columns.Add("TotalNumber", typeof(string));
            dt.Columns.Add("Other", typeof(string));

            DataRow[] foundRows = DebtorTable.Select("ToBeUpdate = true", "DebtorCode ASC");
            DataRow[] foundRows1 = CreditorTable.Select("ToBeUpdate = true", "CreditorCode ASC");
            DataTable dtBranch = null;

            // When showing by branch, the ticked debtor and creditor codes are joined into one
            // quoted, comma-separated list for the branch query. For example, debtor D1 and
            // creditor C1 give 'D1','C1' after the trailing comma is cut. Each code goes through
            // ToSingleQuoteString before it is wrapped in quotes.
            if (myCriteria.ShowByBranch == true)
            {
                string accListStr = "";
                
                foreach (DataRow dr in foundRows)
                {
                    accListStr += "'" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr["DebtorCode"].ToString()) + "',";  
                }
                foreach (DataRow dr in foundRows1)
                {
                    accListStr += "'" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr["CreditorCode"].ToString()) + "',";
                }
                if (accListStr.EndsWith(","))
                {
                    accListStr = accListStr.Substring(0, accListStr.Length - 1);
                }
                dtBranch = GetBranchCodeList(accListStr);
            }

            // Header column count: one per branch row returned when showing by branch, otherwise
            // one per ticked account. For example, 2 ticked debtors and 1 ticked creditor without
            // branches give Column0 name to Column2 name.
            int columnItemNumber = 0;

            if (myCriteria.ShowByBranch == true)
            {
                columnItemNumber = dtBranch.Rows.Count ;
            }
            else
            {
                columnItemNumber = foundRows.Length + foundRows1.Length;
            }

            for (int i = 0; i < columnItemNumber; i++)
            {
                dt.Columns.Add(new System.Data.DataColumn("Column" + i + " name", typeof(string)));
            }

            DataRow drList = dt.NewRow();
            // With criteria present, each enum option is turned into a display string and each
            // flag into Yes or No. An option value with no matching branch, such as an unlisted
            // sort or UOM value, leaves that cell empty, except BatchOption, whose last branch
            // gives Print Empty Batch.
            if ((Criteria != null))
            {
                string strCriteria = "";
                // Each readable criteria line is followed by a newline, so the report prints one
                // filter per line.
                foreach (string criteria in Criteria.ReadableTextArray)
                {
                    strCriteria = strCriteria + criteria + "\n";
                }
                drList["Criteria"] = strCriteria;
                drList["ToDate"] = myCriteria.ToDate;

                if (myCriteria.SortBy == InventorySortByOption.ItemCode)
                { drList["SortBy"] = "Item Code"; }
                else if (myCriteria.SortBy == InventorySortByOption.ItemDescription)
                { drList["SortBy"] = "Item Description"; }

                if (myCriteria.GroupBy == GroupByItemGroupTypeOption.None)
                {
                    drList["GroupBy"] = "None";
                }
                else if (myCriteria.GroupBy == GroupByItemGroupTypeOption.ItemGroup)
                {
                    drList["GroupBy"] = "Item Group";
                }
                else if (myCriteria.GroupBy == GroupByItemGroupTypeOption.ItemType)
                {
                    drList["GroupBy"] = "Item Type";
                }

                drList["ShowCriteria"] = myCriteria.IsShowCriteria ? "Yes" : "No";

                if (myCriteria.BatchOption == PrintBatchOption.PrintActiveBatch)
                {
                    drList["BatchOption"] = "Print Active Batch";
                }
                else if (myCriteria.BatchOption == PrintBatchOption.PrintAllBatch)
                {
                    drList["BatchOption"] = "Print All Batch";
                }
                else if (myCriteria.BatchOption == PrintBatchOption.PrintExpiredBatch)
                {
                    drList["BatchOption"] = "Print Expired Batch";
                }
                else 
                {
                    drList["BatchOption"] = "Print Empty Batch";
                } 

                drList["PrintActiveItem"] = myCriteria.PrintActiveItem ? "Yes" : "No";
                drList["PrintInactiveItem"] = myCriteria.PrintInactiveItem ? "Yes" : "No";

                drList["ShowByLocation"] = myCriteria.ShowByLocation ? "Yes" : "No";

                drList["ShowByBranch"] = myCriteria.ShowByBranch ? "Yes" : "No";

                drList["UseDesc2forHeader"] = myCriteria.UseDesc2 ? "Yes" : "No";

                drList["IncludeZeroBalance"] = myCriteria.IncludeZeroBalance ? "Yes" : "No";

                if (myCriteria.UOMOption == ShowUOMOption.ShowMultiUOM)
                {
                    drList["UOMOption"] = "Show Multi-UOM "; 
                }
                else if (myCriteria.UOMOption == ShowUOMOption.ShowDefaultReportUOM)
                {
                    drList["UOMOption"] = "Show Default Report UOM ";
                }
                else if (myCriteria.UOMOption == ShowUOMOption.ShowSmallestUOM)
                {
                    drList["UOMOption"] = "Show Smallest UOM ";
                } 
                drList["Other"] = "Other";
                
            }
            else
            {
                // Fixed fallback texts used only when Criteria has been set to null through the
                // property; ToDate is still read from myCriteria here.
                drList["Criteria"] = "Default criteria";
                drList["ToDate"] =  myCriteria.ToDate;
                drList["SortBy"] = "Batch No";
                drList["GroupBy"] = "Item Group";
                drList["ShowCriteria"] = "No";
                drList["BatchOption"] = "Print Active Batch";
                drList["PrintActiveItem"] = "No";
                drList["PrintInactiveItem"] = "No";
                drList["ShowByLocation"] = "No";
                drList["ShowByBranch"] = "No";
                drList["UseDesc2forHeader"] = "No";
                drList["IncludeZeroBalance"] = "No";
                drList["UOMOption"] = "Show Multi-UOM";
                drList["Other"] = "Other";
            }

            int allColumn = 0;
            if (myCriteria.ShowByBranch && myBranchListTable != null)
            {
                allColumn = myBranchListTable.Rows.Count + foundRows.Length + foundRows1.Length;
            }
            else
            {
                allColumn = foundRows.Length + foundRows1.Length;
            }
                    
            // Counts branch rows plus ticked accounts when shown by branch, otherwise ticked
            // accounts only.
            drList["TotalNumber"] = allColumn;

            // i_num runs across both loops, so creditor headers continue numbering after the
            // debtor headers, in the same order used to count the columns.
            int i_num = 0;
            foreach (DataRow dr in foundRows)
            {
                // In branch mode an account gets one header per matching branch row, labelled as
                // name plus branch in brackets. For example, debtor D1 with branches B1 and B2
                // fills two columns, D1(B1) and D1(B2). An account with no branch rows adds no
                // header.
                if (myCriteria.ShowByBranch == true)
                {
                    DataRow[] drs = dtBranch.Select("AccNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr["DebtorCode"].ToString()) + "'");
                    for (int i = 0; i < drs.Length; i++)
                    {
                        DataRow drBranch = drs[i];
                        // The label prefers Desc2, then DebtorName when UseCompanyName is set, and
                        // otherwise the debtor code.
                        if (myCriteria.UseDesc2 == true)
                        {
                            drList["Column" + i_num++ + " name"] = dr["Desc2"].ToString() + "(" + drBranch["BranchCode"].ToString() + ")";
                        }
                        else if (myCriteria.UseCompanyName == true)
                        {
                            drList["Column" + i_num++ + " name"] = dr["DebtorName"].ToString() + "(" + drBranch["BranchCode"].ToString() + ")";
                        }
                        else
                        {
                            drList["Column" + i_num++ + " name"] = dr["DebtorCode"].ToString() + "(" + drBranch["BranchCode"].ToString() + ")";
                        }
                    }
                }
                else
                {
                    if (myCriteria.UseDesc2 == true)
                    {
                        drList["Column" + i_num++ + " name"] = dr["Desc2"].ToString();
                    }
                    else if (myCriteria.UseCompanyName == true)
                    {
                        drList["Column" + i_num++ + " name"] = dr["DebtorName"].ToString();
                    }
                    else
                    {
                        drList["Column" + i_num++ + " name"] = dr["DebtorCode"].ToString();
                    }
                }
            }
            // Creditors follow the same label rules as debtors, using CreditorName and
            // CreditorCode in place of the debtor fields.
            foreach (DataRow dr in foundRows1)
            {
                if (myCriteria.ShowByBranch == true)
                {
                    DataRow[] drs = dtBranch.Select("AccNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr["CreditorCode"].ToString()) + "'");
                    for (int i = 0; i < drs.Length; i++)
                    {
                        DataRow drBranch = drs[i];
                        if (myCriteria.UseDesc2 == true)
                        {
                            drList["Column" + i_num++ + " name"] = dr["Desc2"].ToString() + "(" + drBranch["BranchCode"].ToString() + ")";
                        }
                        else if (myCriteria.UseCompanyName == true)
                        {
                            drList["Column" + i_num++ + " name"] = dr["CreditorName"].ToString() + "(" + drBranch["BranchCode"].ToString() + ")";
                        }
                        else
                        {
                            drList["Column" + i_num++ + " name"] = dr["CreditorCode"].ToString() + "(" + drBranch["BranchCode"].ToString() + ")";
                        }
                    }
                }
                else
                {
                    if (myCriteria.UseDesc2 == true)
                    {
                        drList["Column" + i_num++ + " name"] = dr["Desc2"].ToString();
                    }
                    else if (myCriteria.UseCompanyName == true)
                    {
                        drList["Column" + i_num++ + " name"] = dr["CreditorName"].ToString();
                    }
                    else
                    {
                        drList["Column" + i_num++ + " name"] = dr["CreditorCode"].ToString();
                    }
                }
            }
           
            dt.Rows.Add(drList);

            return dt;
        }


        /// <summary>
        /// Public entry for the report designer; it returns the same data set used for design and
        /// printing.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Needs a completed inquiry, because it copies the result table. The copy is renamed
        /// Master so report layouts bind to a fixed name, and the original result stays unchanged.
        /// </summary>
        private object GetReportDataSource()
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet ds = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, ReportType, "Master");

            //Add data table
            ds.Tables.Add(dsInventoryPhysicalWorksheetByConsignment.Tables["InventoryPhysicalWorksheetByConsignment"].Copy());
            ds.Tables["InventoryPhysicalWorksheetByConsignment"].TableName = "Master";     

            //Assigning GroupIDs for report
            ds.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDDisplay", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (Criteria != null)
                {
                    // SortID is left empty for a sort option other than item code or description,
                    // and the group columns stay empty when GroupBy is None.
                    if (Criteria.SortBy == InventorySortByOption.ItemCode)
                    {
                        row["SortID"] = row["ItemCode"].ToString();
                    }
                    else if (Criteria.SortBy == InventorySortByOption.ItemDescription)
                    {
                        row["SortID"] = row["ItemCodeDescription"].ToString();
                    }

                    if (Criteria.GroupBy != GroupByItemGroupTypeOption.None)
                    {
                        if (Criteria.GroupBy == GroupByItemGroupTypeOption.ItemGroup)
                        {
                            row["GroupID"] = row["ItemGroup"];
                            row["GroupIDName"] = Localization.Localizer.GetString(GroupByItemGroupTypeOption.ItemGroup) + " :";
                            row["GroupIDDescription"] = row["ItemGroupDescription"].ToString();
                            row.EndEdit();
                        }
                        else if (Criteria.GroupBy == GroupByItemGroupTypeOption.ItemType)
                        {
                            row["GroupID"] = row["ItemType"];
                            row["GroupIDName"] = Localization.Localizer.GetString(GroupByItemGroupTypeOption.ItemType) + " :";
                            row["GroupIDDescription"] = row["ItemTypeDescription"].ToString();
                            row.EndEdit();
                        }
                    }
                }
                else
                {
                    // With no criteria the report groups by item group and sorts by item code.
                    row["GroupID"] = row["ItemGroup"];
                    row["GroupIDName"] = Localization.Localizer.GetString(GroupByItemGroupTypeOption.ItemGroup) + " :";
                    row["GroupIDDescription"] = row["ItemGroupDescription"].ToString();
                    row["SortID"] = row["ItemCode"].ToString();
                    row.EndEdit();
                }
            }

            // RejectChanges puts the ToBeUpdate ticks back to the state committed by the last
            // inquiry, so the columns counted here and labelled in ReportOptions match the
            // accounts the query used.
            myDebtorTable.RejectChanges();
            myCreditorTable.RejectChanges();
            DataRow[] foundRows = myDebtorTable.Select("ToBeUpdate = True");
            DataRow[] foundRows1 = myCreditorTable.Select("ToBeUpdate = True");

            // Same total as in ReportOptions: branch rows plus ticked accounts in branch mode,
            // otherwise ticked accounts only.
            int allColumn = 0;
            if (myCriteria.ShowByBranch && myBranchListTable != null)
            {
                allColumn = myBranchListTable.Rows.Count + foundRows.Length + foundRows1.Length;
            }
            else
            {
                allColumn = foundRows.Length + foundRows1.Length;
            }

            // Adds blank ColumnN placeholders from the total up to Column99, so the layout can
            // bind to a fixed set of 100 numbered column names. For example, a total of 3 adds
            // Column3 to Column99, which is 97 columns. A total of 100 or more adds none.
            for (int column = allColumn; column < 100; column++)
            {
                ds.Tables[0].Columns.Add(new DataColumn("Column" + column, typeof(string)));
            }

            // Both Other consignment columns are dropped only when present, so a result without
            // them does not throw.
            if (ds.Tables[0].Columns.IndexOf("OtherSalesConsignment") >= 0)
            {
                ds.Tables[0].Columns.Remove(ds.Tables[0].Columns["OtherSalesConsignment"]);
            }

            if (ds.Tables[0].Columns.IndexOf("OtherPurchaseConsignment") >= 0)
            {
                ds.Tables[0].Columns.Remove(ds.Tables[0].Columns["OtherPurchaseConsignment"]);
            }

            // The options table is built after the rollback above, so its header labels come from
            // the same ticks.
            ds.Tables.Add(ReportOptions());

            ds.AddDefaultTables();
            return ds;
        }

        /// <summary>
        /// Opens the designer with freshly built data, so the same preconditions apply: the tick
        /// tables are loaded and an inquiry has run.
        /// </summary>
        public void DesignReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// Fetches the debtor and creditor lists through the query object and gives each a
        /// ToBeUpdate column, with every account unticked at first. It replaces any earlier tables
        /// and their ticks.
        /// </summary>
        public void DebtorCreditor()
        {
            myInventoryPhysicalWorksheetByConsignment.GetDebtorCreditor();
            this.myDebtorTable = this.myInventoryPhysicalWorksheetByConsignment.DebtorTable;
            AddNewColumnDebtor();

            this.myCreditorTable = this.myInventoryPhysicalWorksheetByConsignment.CreditorTable;
            AddNewColumnCreditor();
        }

        /// <summary>
        /// Ticks every debtor row. Like any tick change, it stays pending until the next inquiry
        /// commits it; GetReportDataSource rolls back changes not committed.
        /// </summary>
        public void CheckAllforSalesConsignment()
        {
            
            foreach( object obj in myDebtorTable.Rows)
            {
                ((DataRow)obj)["ToBeUpdate"] = true;
            }
        }

        /// <summary>
        /// Unticks every debtor row; still pending until the next inquiry.
        /// </summary>
        public void UncheckAllforSalesConsignment()
        {
            foreach (object obj in myDebtorTable.Rows)
            {
                ((DataRow)obj)["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// Ticks every creditor row; still pending until the next inquiry.
        /// </summary>
        public void CheckAllforPurchaseConsignment()
        {
            foreach (object obj in myCreditorTable.Rows)
            {
                ((DataRow)obj)["ToBeUpdate"] = true;
            }
        }

        /// <summary>
        /// Unticks every creditor row; still pending until the next inquiry.
        /// </summary>
        public void UncheckAllforPurchaseConsignment()
        {
            foreach (object obj in myCreditorTable.Rows)
            {
                ((DataRow)obj)["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// ToBeUpdate defaults to false, so rows start unticked. The Select filters in
        /// ReportOptions and GetReportDataSource rely on this exact column name.
        /// </summary>
        private void AddNewColumnDebtor()
        {
            DataColumn newColumn = new DataColumn();
            newColumn.DataType = typeof(System.Boolean);
            newColumn.AllowDBNull = true;
            newColumn.Caption = "Check";
            newColumn.ColumnName ="ToBeUpdate";
            newColumn.DefaultValue = false;
            myDebtorTable.Columns.Add(newColumn);
        }

        private void AddNewColumnCreditor()
        {
            DataColumn newColumn = new DataColumn();
            newColumn.DataType = typeof(System.Boolean);
            newColumn.AllowDBNull = true;
            newColumn.Caption = "Check";
            newColumn.ColumnName ="ToBeUpdate";
            newColumn.DefaultValue = false;
            myCreditorTable.Columns.Add(newColumn);
        }
        /// <summary>
        /// Expects an already quoted, comma-separated account list like the one ReportOptions
        /// builds. It also stores the result in myBranchListTable, which the column totals later
        /// read.
        /// </summary>
        public DataTable GetBranchCodeList(string accList)
        {
            myBranchListTable = myInventoryPhysicalWorksheetByConsignment.QueryBranchCodeList(accList);
            return myBranchListTable;
        }

        #endregion
    }


}
