/*
 * Builds the delivery request processing listing report. Create returns the SQL Server subclass,
 * whose LoadDRProcessing fills the DRProcessing table from either the basic print criteria or the
 * advanced search criteria. InquireBasic and InquireAdvanced pick the mode, run the query and add
 * a Check column. Print, preview, design and the designer source all go through
 * GetReportDataSource, which copies the results into a report DataSet with grouping and sort
 * columns plus a one-row options table. Criteria and report options are loaded from persisted
 * settings, falling back to new defaults when loading fails.
 */
#region Using Directives

using System.Data.SqlClient;
using System.Drawing.Design;
using DevExpress.XtraReports.UI;
using DevExpress.Utils;
using System;
using System.Xml.Schema;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using DataError = CYDETOR.Data.DataError;

#endregion

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
    public class PrintDRProcessing
    {
        protected DBSetting myDBSetting;
        protected DRProcessingPrintCriteria myPrintCriteria;
        protected DRProcessingSearchCriteria mySearchCriteria;
        protected DataSet myResultDataSet;
        /// <summary>
        /// These flags are set by the Inquire methods before loading. The report builder flag adds
        /// TOP 20 to the query, and the advanced flag chooses the search criteria over the print
        /// criteria.
        /// </summary>
        protected bool myIsReportBuilder;
        protected bool myIsAdvanced;
        private BasicReportOption myReportOption;

        public const string ReportType = "DRProcessing Listing";
        public const string ReportTableName = "DRProcessing";

        public DRProcessingPrintCriteria PrintCriteria { get { return myPrintCriteria; } set { myPrintCriteria = value; } }

        public DRProcessingSearchCriteria SearchCriteria { get { return mySearchCriteria; } set { mySearchCriteria = value; } }

        public DataSet ResultDataSet
        {
            get { return myResultDataSet; }
        }
        
        public BasicReportOption ReportOption { get { return myReportOption; } set { myReportOption = value; } }

        /// <summary>
        /// Any failure loading the saved option is ignored, so a missing or unreadable setting
        /// gives a default BasicReportOption.
        /// </summary>
        protected PrintDRProcessing()
        {
            try
            {
                this.ReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("DRProcessingReportOption.setting");
            }
            catch (Exception)
            {
            }

            if (this.ReportOption == null)
            {
                this.ReportOption = new BasicReportOption();
            }

            // Starts empty. LoadDRProcessing replaces it unless the active criteria keep the
            // previous result.
            myResultDataSet = new DataSet();
        }

        /// <summary>
        /// Other server types call ThrowServerTypeNotSupportedException instead of creating an
        /// instance.
        /// </summary>
        public static PrintDRProcessing Create(DBSetting aDBSetting)
        {
            PrintDRProcessing aPrintDRProcessing = null;

            if (aDBSetting.ServerType == DBServerType.SQL)
                aPrintDRProcessing = new PrintDRProcessingSql();
            else
                aDBSetting.ThrowServerTypeNotSupportedException();

            aPrintDRProcessing.myDBSetting = aDBSetting;
            return aPrintDRProcessing;
        }

        /// <summary>
        /// Filters with PrintCriteria, so that must be set before calling, for example by
        /// LoadSetting.
        /// </summary>
        public void InquireBasic(bool isReportBuilder)
        {
            myIsReportBuilder = isReportBuilder;
            myIsAdvanced = false;
            this.LoadDRProcessing();
            this.AddCheckColumn();
        }

        /// <summary>
        /// Needs SearchCriteria for the filter and KeepSearchResult. It also needs PrintCriteria,
        /// because its ShowUnfinishProcessing flag is applied in advanced mode as well.
        /// </summary>
        public void InquireAdvanced()
        {
            myIsReportBuilder = false;
            myIsAdvanced = true;
            this.LoadDRProcessing();
            this.AddCheckColumn();
        }

        private void AddCheckColumn()
        {
            // The column is added only once, so a result table kept between inquiries does not get
            // a second Check column. Rows added later default to true.
            if (ResultDataSet.Tables[ReportTableName].Columns.Contains("Check") == false)
            {
                DataColumn targetColumn = new DataColumn("Check", System.Type.GetType("System.Boolean"));
                targetColumn.DefaultValue = true;
                ResultDataSet.Tables[ReportTableName].Columns.Add(targetColumn);
            }
        }

        /// <summary>
        /// Unlike the report option, print criteria are loaded through the database setting. Any
        /// load error is swallowed and new default criteria are used.
        /// </summary>
        public void LoadSetting()
        {
            try
            {
                myPrintCriteria = (DRProcessingPrintCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "DRProcessingPrintCriteria.setting");
            }
            catch { }

            if (myPrintCriteria == null)
            {
                myPrintCriteria = new DRProcessingPrintCriteria();
            }
        }

        public void LoadReportOption()
        {
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("DRProcessingReportOption.setting");
            }
            catch { }

            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myPrintCriteria, "DRProcessingPrintCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "DRProcessingReportOption.setting");
        }
        
        /// <summary>
        /// Printing and previewing build the same report info from the localized title and the
        /// access right caption and description.
        /// </summary>
        public void PrintReport(bool useDefaultReport)
        {
            ReportInfo aReportInfo = new ReportInfo(Localizer.GetString(BusinessFlowStringId.DRProcessingReportTitle), AccessRightStringId.DRProcessingAccessRightCaption.ToString(),
                AccessRightStringId.DRProcessingAccessRightDescription.ToString(), "");
            ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, useDefaultReport, ReportOption, aReportInfo);
        }

        public void PreviewReport(bool useDefaultReport)
        {
            ReportInfo aReportInfo = new ReportInfo(Localizer.GetString(BusinessFlowStringId.DRProcessingReportTitle), AccessRightStringId.DRProcessingAccessRightCaption.ToString(),
                AccessRightStringId.DRProcessingAccessRightDescription.ToString(), "");
            ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, useDefaultReport, false, ReportOption, aReportInfo);
        }

        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        private object GetReportDataSource()
        {
            // The result table is copied so that renaming it to Master and adding grouping columns
            // leaves myResultDataSet unchanged for later inquiries.
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, "Delivery Request Processing Listing", "Master");
            dsReport.Tables.Add(myResultDataSet.Tables[ReportTableName].Copy());
            dsReport.Tables[ReportTableName].TableName = "Master";
            dsReport.Tables.Add(GenerateReportOptions());
            GenerateGrouping(dsReport);
            dsReport.AddDefaultTables();
            return dsReport;
        }
        
        /// <summary>
        /// Adds four string columns to Master and fills them per row from the print criteria:
        /// GroupID with its label and description drive grouping, and SortID drives sorting. For
        /// example, grouping by Debtor on a row with DebtorCode 300-A1 gives GroupID 300-A1,
        /// GroupIDName set to the localized Debtor label plus a colon, and GroupIDDescription set
        /// to DebtorName.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport)
        {
            dsReport.Tables["Master"].Columns.Add("GroupID", System.Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("SortID", System.Type.GetType("System.String"));
            
            foreach (DataRow aRow in dsReport.Tables["Master"].Rows)
            {
                aRow.BeginEdit();
                
                if (myPrintCriteria != null)
                {
                    // Generate grouping data 
                    if (myPrintCriteria.GroupBy == DebtorGroupByOption.None)
                    {
                        // With no grouping, every row gets empty group values and so falls into a
                        // single group.
                        aRow["GroupID"] = string.Empty;
                        aRow["GroupIDName"] = string.Empty;
                        aRow["GroupIDDescription"] = string.Empty;
                    }
                    else if (myPrintCriteria.GroupBy == DebtorGroupByOption.ItemCode)
                    {
                        // Item code groups show the row's Description, which comes from the joined
                        // sales order line. Item group and item type use the same value for both
                        // ID and description.
                        aRow["GroupID"] = aRow["ItemCode"];
                        aRow["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.ItemCode) + ":";
                        aRow["GroupIDDescription"] = aRow["Description"];

                    }
                    else if (myPrintCriteria.GroupBy == DebtorGroupByOption.ItemGroup)
                    {
                        aRow["GroupID"] = aRow["ItemGroup"];
                        aRow["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.ItemGroup) + ":";
                        aRow["GroupIDDescription"] = aRow["ItemGroup"]; ;
                    }
                    else if (myPrintCriteria.GroupBy == DebtorGroupByOption.ItemType)
                    {
                        aRow["GroupID"] = aRow["ItemType"];
                        aRow["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.ItemType) + ":";
                        aRow["GroupIDDescription"] = aRow["ItemType"]; ;
                    }
                    else if (myPrintCriteria.GroupBy == DebtorGroupByOption.Debtor)
                    {
                        aRow["GroupID"] = aRow["DebtorCode"];
                        aRow["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.Debtor) + ":";
                        aRow["GroupIDDescription"] = aRow["DebtorName"];
                    }

                    // A SortBy value outside these four leaves SortID as DBNull.
                    if (myPrintCriteria.SortBy == DebtorSortByOption.ItemCode)
                        aRow["SortID"] = aRow["ItemCode"];
                    else if (myPrintCriteria.SortBy == DebtorSortByOption.ItemGroup)
                        aRow["SortID"] = aRow["ItemGroup"];
                    else if (myPrintCriteria.SortBy == DebtorSortByOption.ItemType)
                        aRow["SortID"] = aRow["ItemType"];
                    else if (myPrintCriteria.SortBy == DebtorSortByOption.Debtor)
                        aRow["SortID"] = aRow["DebtorCode"];
                }
                else
                {
                    // Without print criteria, the report is ungrouped and sorted by item code.
                    aRow["GroupID"] = string.Empty;
                    aRow["GroupIDName"] = string.Empty;
                    aRow["GroupIDDescription"] = string.Empty;
                    aRow["SortID"] = aRow["ItemCode"];
                }

                aRow.EndEdit();
            }
        }

        /// <summary>
        /// Returns a one-row table describing how the report was produced, using fixed English
        /// texts for the group, sort and yes/no values.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable dtReportOption = new DataTable("Report Option");
            dtReportOption.Columns.Add("GroupBy", typeof(string));
            dtReportOption.Columns.Add("SortBy", typeof(string));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add("Criteria", typeof(string));
            dtReportOption.Columns.Add("ShowUnfinishProcessingOnly", typeof(string));

            if (myPrintCriteria != null)
            {
                DataRow aRow = dtReportOption.NewRow();

                aRow.BeginEdit();

                if (myPrintCriteria.GroupBy == DebtorGroupByOption.None)
                {
                    aRow["GroupBy"] = "None";
                }
                else if (myPrintCriteria.GroupBy == DebtorGroupByOption.ItemCode)
                {
                    aRow["GroupBy"] = "Item Code";

                }
                else if (myPrintCriteria.GroupBy == DebtorGroupByOption.ItemGroup)
                {
                    aRow["GroupBy"] = "Item Group";
                }
                else if (myPrintCriteria.GroupBy == DebtorGroupByOption.ItemType)
                {
                    aRow["GroupBy"] = "Item Type";
                }
                else if (myPrintCriteria.GroupBy == DebtorGroupByOption.Debtor)
                {
                    aRow["GroupBy"] = "Debtor";
                }

                if (myPrintCriteria.SortBy == DebtorSortByOption.ItemCode)
                    aRow["SortBy"] = "Item Code";
                else if (myPrintCriteria.SortBy == DebtorSortByOption.ItemGroup)
                    aRow["SortBy"] = "Item Group";
                else if (myPrintCriteria.SortBy == DebtorSortByOption.ItemType)
                    aRow["SortBy"] = "Item Type";
                else if (myPrintCriteria.SortBy == DebtorSortByOption.Debtor)
                    aRow["SortBy"] = "Debtor";

                aRow["ShowCriteria"] = myPrintCriteria.IsShowCriteria ? "Yes" : "No";
                aRow["ShowUnfinishProcessingOnly"] = myPrintCriteria.ShowUnfinishProcessing ? "Yes" : "No";
                aRow["Criteria"] = myPrintCriteria.ToReadableText;

                aRow.EndEdit();
                dtReportOption.Rows.Add(aRow);
            }
            else
            {
                // These defaults match what GenerateGrouping does without criteria: no grouping,
                // sorted by item code.
                DataRow aRow = dtReportOption.NewRow();
                
                aRow.BeginEdit();
                aRow["GroupBy"] = "None";
                aRow["SortBy"] = "Item Code";
                aRow["Criteria"] = "Default Criteria";
                aRow["ShowUnfinishProcessingOnly"] = "No";
                aRow["ShowCriteria"] = "No";
                aRow.EndEdit();
                dtReportOption.Rows.Add(aRow);
            }

            return dtReportOption;
        }

        /// <summary>
        /// Does nothing in the base class; the SQL Server subclass supplies the query.
        /// </summary>
        protected virtual void LoadDRProcessing() { }
    }

    public class PrintDRProcessingSql : PrintDRProcessing
    {
        /// <summary>
        /// {0} takes an optional TOP prefix and {1} the WHERE clause, both filled by String.Format
        /// in the criteria methods. The inner joins keep only requests with matching Debtor and
        /// Item rows. The left joins to SO and SODTL keep requests without sales order data,
        /// leaving those columns null.
        /// </summary>
        private const string DRProcessingSql =
            @"SELECT {0}
                        ISNULL(A.DebtorCode, 'UNASSIGNED') AS Debtor,
                        A.DebtorCode, 
                        D.DocKey,
                        D.DRPKey,
                        D.SODtlKey, 
                        D.SODocKey,
                        D.DODocKey,
                        D.DODocNo,
                        D.DODtlKey,
                        D.ItemCode,
                        D.DeliveryQty,
                        D.DeliveryUOM,
                        D.DeliveryRate,
                        D.KIV,
                        D.CreatedUserID,
                        D.CreatedTimeStamp,
                        D.LastModified,
                        D.LastModifiedUserID,
                        D.LastUpdate,
                        B.SalesAgent,
                        B.DebtorName,
                        C.YourPONo,
                        C.YourPODate,
                        A.Remark,
                        Item.ItemGroup,
                        Item.ItemType,
                        B.DocNo AS SODocNo,
                        C.DeliveryDate,
                        C.Location,
                        C.ProjNo,
                        C.DeptNo,
                        C.Description,
                        C.UnitPrice
                FROM                   
                        DRProcessingDO D
                        LEFT OUTER JOIN SO B
                        ON B.DocKey = D.SODocKey
                        INNER JOIN DRProcessing A 
                        ON D.DRPKey = A.DocKey
                        LEFT OUTER JOIN SODTL C
                        ON C.DtlKey = D.SODtlKey
                        INNER JOIN Debtor E
                        ON A.DebtorCode = E.AccNo
                        INNER JOIN Item 
                        ON A.ItemCode = Item.ItemCode {1}";

        protected override void LoadDRProcessing()
        {
            // No Commit is called here; EndTransaction in finally ends the transaction after the
            // read.
            DBSetting aDBSetting = myDBSetting.StartTransaction();

            // When KeepSearchResult is true, the old DataSet stays and Fill appends the new rows
            // to the existing DRProcessing table.
            if (myIsAdvanced)
            {
                if (!mySearchCriteria.KeepSearchResult)
                    myResultDataSet = new DataSet();
            }
            else
            {
                if (!myPrintCriteria.KeepSearchResult)
                    myResultDataSet = new DataSet();
            }

            try
            {
                // The command starts with the raw template. The criteria method then passes it to
                // BuildSQL and replaces CommandText with the formatted query.
                SqlCommand mySqlCommand = aDBSetting.CreateCommand(DRProcessingSql);
                if (myIsAdvanced)
                    SetAdvancedCriteriaSql(mySqlCommand);
                else
                    SetBasicCriteriaSql(mySqlCommand);

                SqlDataAdapter mySqlDataAdapter = new SqlDataAdapter(mySqlCommand);

                mySqlDataAdapter.Fill(myResultDataSet, ReportTableName);
            }
            catch (SqlException sqlError)
            {
                DataError.HandleSqlException(sqlError);
            }
            finally
            {
                aDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Combines the item code and debtor filters, and ShowUnfinishProcessing keeps only rows
        /// whose DODocKey is null. For example, a filter F gives WHERE DODocKey IS NULL AND F, and
        /// no filters give WHERE DODocKey IS NULL. Without the flag and with no filters, there is
        /// no WHERE clause at all.
        /// </summary>
        private void SetBasicCriteriaSql(SqlCommand cmd)
        {
            SearchCriteria aCriteria = new SearchCriteria();

            aCriteria.AddFilter(myPrintCriteria.ItemCodeFilter);
            aCriteria.AddFilter(myPrintCriteria.DebtorFilter);

            string filterString = aCriteria.BuildSQL(cmd);

            if (myPrintCriteria.ShowUnfinishProcessing)
            {
                if (filterString.Length > 0)
                    filterString = "WHERE DODocKey IS NULL AND " + filterString;
                else
                    filterString = "WHERE DODocKey IS NULL ";    
            }
            else if (filterString.Length > 0)
                filterString = "WHERE " + filterString;
            
            // TOP 20 limits the rows returned when the data is for the report builder.
            string prefixString = myIsReportBuilder ? "TOP 20 " : "";
            
            cmd.CommandText = String.Format(DRProcessingSql, prefixString, filterString);
        }

        /// <summary>
        /// Builds the same query shape as the basic version, but the filter comes from the advanced
        /// SearchCriteria. Here the DODocKey condition follows the filter, for example WHERE F AND
        /// DODocKey IS NULL.
        /// </summary>
        private void SetAdvancedCriteriaSql(SqlCommand cmd)
        {
            string filterString = mySearchCriteria.BuildSQL(cmd);
            string prefixString = myIsReportBuilder ? "TOP 20 " : "";

            if (filterString.Length > 0)
            {
                string filterCriteria = "WHERE " + filterString;

                if (myPrintCriteria.ShowUnfinishProcessing)
                    filterCriteria += " AND DODocKey IS NULL ";

                cmd.CommandText = String.Format(DRProcessingSql, prefixString, filterCriteria);
            }
            else
            { 
                if (myPrintCriteria.ShowUnfinishProcessing)                
                    cmd.CommandText = String.Format(DRProcessingSql, prefixString, "WHERE DODocKey IS NULL ");
                else
                    cmd.CommandText = String.Format(DRProcessingSql, prefixString, "");            
            }
        }
    }
}
