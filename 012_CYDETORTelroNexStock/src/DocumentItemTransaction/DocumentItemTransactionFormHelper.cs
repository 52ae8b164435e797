/*
 * Loads saved listing criteria and report options, runs a document item transaction inquiry into a
 * DataTable, and wraps that table in a report data set with grouping and sorting applied from the
 * criteria. The constructor restores settings and falls back to fresh instances, Inquire or
 * InquireReportBuilder then fills the table, and GetReportDesignerDataSource or DesignReport
 * builds the data set from it. An inquiry has to run first, because GetReportDataSource calls Copy
 * on DocumentItemTransactionTable, which stays null until then. myCriteria is shared by every
 * step, and ReportOptions reads the dates the inquiries leave behind.
 */
using System;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using System.Data;
namespace CYDETOR.TelroNex.Stock.DocumentItemTransaction
{
    public class DocumentItemTransactionFormHelper
    {
        /// <summary>
        /// Report name passed both to DocumentReportDataSet and to ReportTool.DesignReport, so the
        /// data set and the designer work under the same report name.
        /// </summary>
        public const string ReportType = "Document Item Transaction Listing";
        protected DBSetting myDBSetting;
        /// <summary>
        /// Non-null after the constructor, but the Criteria setter can replace it with any value,
        /// null included; ReportOptions and GetReportDataSource test for null, while the two
        /// inquiry methods read it directly.
        /// </summary>
        protected DocumentItemTransactionCriteria myCriteria;
        private BasicReportOption myReportOption;
        private DataTable myDocumentItemTransactionTable;
        /// <summary>
        /// Set only by InquireReportBuilder; ReportOptions shows these two dates only when
        /// myCriteria is null, and otherwise they stay at default(DateTime).
        /// </summary>
        private DateTime myFromDate;
        private DateTime myToDate;

        public DocumentItemTransactionCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable DocumentItemTransactionTable
        {
            get { return myDocumentItemTransactionTable; }
        }

        /// <summary>
        /// Criteria are loaded with the DBSetting, while the report option is loaded as a plain
        /// user setting. Any exception, such as a missing file or a failed cast, is swallowed, so
        /// the helper always starts with usable non-null settings.
        /// </summary>
        internal DocumentItemTransactionFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            try
            {
                myCriteria = (DocumentItemTransactionCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "DocumentItemTransactionListingCriteria.setting");
            }
            catch (Exception)
            {
            }

            // Covers both a swallowed exception and a load that returned null.
            if (myCriteria == null)
                myCriteria = new DocumentItemTransactionCriteria();

            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("DocumentItemTransactionListingReportOption.setting");
            }
            catch (Exception)
            {
            }

            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Persists the criteria as they stand, including the FromDate and EndDate written by the
        /// last Inquire call.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "DocumentItemTransactionListingCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "DocumentItemTransactionListingReportOption.setting");
        }

        /// <summary>
        /// Runs the inquiry with the given date range and the criteria filters. The seventeen flags
        /// are not stored anywhere; they are handed to DocumentItemTransaction.Inquire in the same
        /// order, after the filters and IsPrintCancelled.
        /// </summary>
        public void Inquire(
            DateTime fromDate,
            DateTime endDate,
            bool DO,
            bool IV,
            bool CS,
            bool CN,
            bool DN,
            bool DR,
            bool GR,
            bool PI,
            bool CP,
            bool PR,
            bool GT,
            bool ADJ,
            bool ISS,
            bool RCV,
            bool XFER,
            bool UOMConv,
            bool WOFF

            )
        {
            // The dates are written into the criteria before the query, so a later SaveSetting and
            // the option table from ReportOptions show the range of the last inquiry.
            myCriteria.FromDate = fromDate;
            myCriteria.EndDate = endDate;
            // A new DocumentItemTransaction is created on each call, and the table reference below
            // replaces whatever an earlier inquiry left.
            DocumentItemTransaction myItemTransaction = DocumentItemTransaction.Create(myDBSetting);
            myItemTransaction.Inquire(
                fromDate,
                endDate,
                myCriteria.DeliveryOrderNoFilter,
                myCriteria.InvoiceNoFilter,
                myCriteria.CashSaleNoFilter,
                myCriteria.CreditNoteNoFilter,
                myCriteria.DebitNoteNoFilter,
                myCriteria.DeliveryReturnNoFilter,
                myCriteria.GoodsReceivedNoteNoFilter,
                myCriteria.PurchaseInvoiceNoFilter,
                myCriteria.CashPurchaseNoFilter,
                myCriteria.PurchaseReturnNoFilter,
                myCriteria.GoodsReturnNoFilter,
                myCriteria.AdjustmentNoFilter,
                myCriteria.IssueNoFilter,
                myCriteria.ReceiveNoFilter,
                myCriteria.TransferNoFilter,
			    myCriteria.UOMConversionNoFilter,
                myCriteria.WriteOffNoFilter,
                myCriteria.ProjectFilter,
                myCriteria.DepartmentFilter,
                myCriteria.ItemFilter,
                myCriteria.ItemGroupFilter,
                myCriteria.ItemTypeFilter,
                myCriteria.LocationFilter,
                myCriteria.IsPrintCancelled,
                DO,
                IV,
                CS,
                CN,
                DN,
                DR,
                GR,
                PI,
                CP,
                PR,
                GT,
                ADJ,
                ISS,
                RCV,
                XFER,
                UOMConv,
                WOFF);
            myDocumentItemTransactionTable = myItemTransaction.DocumentItemTransactionTable;
        }

        /// <summary>
        /// Queries from January 1 of the current year up to today for the report designer. It does
        /// not touch myCriteria.FromDate or EndDate, so ReportOptions still shows the criteria
        /// dates unless the criteria are null.
        /// </summary>
        public void InquireReportBuilder()
        {
            myFromDate = new DateTime(DateTime.Now.Year, 1, 1);
            // Clamps the start so the range never begins before the first date with actual data;
            // for example, a data start date in March of the current year moves the start from
            // January 1 to that March date.
            DateTime ActualDataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDate < ActualDataStartDate)
                myFromDate = ActualDataStartDate;
            // Date drops the time of day, so the end is midnight at the start of today.
            myToDate = DateTime.Now.Date;
            DocumentItemTransaction myItemTransaction = DocumentItemTransaction.Create(myDBSetting);
            // Same filters as Inquire, but every flag is passed as false.
            myItemTransaction.Inquire(
                myFromDate,
                myToDate,
                myCriteria.DeliveryOrderNoFilter,
                myCriteria.InvoiceNoFilter,
                myCriteria.CashSaleNoFilter,
                myCriteria.CreditNoteNoFilter,
                myCriteria.DebitNoteNoFilter,
                myCriteria.DeliveryReturnNoFilter,
                myCriteria.GoodsReceivedNoteNoFilter,
                myCriteria.PurchaseInvoiceNoFilter,
                myCriteria.CashPurchaseNoFilter,
                myCriteria.PurchaseReturnNoFilter,
                myCriteria.GoodsReturnNoFilter,
                myCriteria.AdjustmentNoFilter,
                myCriteria.IssueNoFilter,
                myCriteria.ReceiveNoFilter,
                myCriteria.TransferNoFilter,
			    myCriteria.UOMConversionNoFilter,
                myCriteria.WriteOffNoFilter,
                myCriteria.ProjectFilter,
                myCriteria.DepartmentFilter,
                myCriteria.ItemFilter,
                myCriteria.ItemGroupFilter,
                myCriteria.ItemTypeFilter,
                myCriteria.LocationFilter,
                myCriteria.IsPrintCancelled,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                false);
            myDocumentItemTransactionTable = myItemTransaction.DocumentItemTransactionTable;
        }

        /// <summary>
        /// Public entry for callers that need the data source; each call builds a new data set from
        /// the current table.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Opens the designer under ReportType with a freshly built data source, so an inquiry must
        /// have filled the table first.
        /// </summary>
        public void DesignReport()
        {
            Report.ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// Builds the report data set from a copy of the inquiry table plus the one-row option
        /// table and the default tables. It then makes sure the grouping columns exist and fills
        /// them row by row from the criteria. The sort goes on the Master table's DefaultView and
        /// not on the row order.
        /// </summary>
        private object GetReportDataSource()
        {
            Report.DocumentReportDataSet dataSet = new Report.DocumentReportDataSet(myDBSetting, ReportType, "Master");
            // Adding a copy leaves the helper's own table untouched by the columns and values
            // added below, so the next call starts again from clean data.
            dataSet.Tables.Add(this.DocumentItemTransactionTable.Copy());
            // The option table is built at this point, so it reflects the criteria as they stand
            // when the data source is made.
            dataSet.Tables.Add(this.ReportOptions());
            dataSet.AddDefaultTables();
            // Each column is added only if missing, so a table that already has one of these
            // columns keeps it and its type. The columns are typed string, so values copied from
            // the source columns are stored as strings.
            if (!dataSet.Tables["Master"].Columns.Contains("GroupIDLevel1"))
                dataSet.Tables["Master"].Columns.Add("GroupIDLevel1", typeof(string));
            if (!dataSet.Tables["Master"].Columns.Contains("GroupIDLevel2"))
                dataSet.Tables["Master"].Columns.Add("GroupIDLevel2", typeof(string));
            
            if (!dataSet.Tables["Master"].Columns.Contains("GroupIDNameLevel1"))
                dataSet.Tables["Master"].Columns.Add("GroupIDNameLevel1", typeof(string));
            if (!dataSet.Tables["Master"].Columns.Contains("GroupIDNameLevel2"))
                dataSet.Tables["Master"].Columns.Add("GroupIDNameLevel2", typeof(string));

            if (!dataSet.Tables["Master"].Columns.Contains("GroupIDDescriptionLevel1"))
                dataSet.Tables["Master"].Columns.Add("GroupIDDescriptionLevel1", typeof(string));
            if (!dataSet.Tables["Master"].Columns.Contains("GroupIDDescriptionLevel2"))
                dataSet.Tables["Master"].Columns.Add("GroupIDDescriptionLevel2", typeof(string));
            if (!dataSet.Tables["Master"].Columns.Contains("SortID"))
                dataSet.Tables["Master"].Columns.Add("SortID", typeof(string));

            // For each row, level 1 and level 2 each take one source column chosen by the group-by
            // option. With None or any option not listed, the row's group columns stay DBNull.
            // Example: with GroupByLevel1 set to ProjectNo and a ProjNo of P1, the row gets
            // GroupIDLevel1 P1, GroupIDNameLevel1 the localized option label followed by " :", and
            // GroupIDDescriptionLevel1 P1.
            foreach (DataRow row in dataSet.Tables["Master"].Rows)
            {
                if (myCriteria != null)
                {
                    if (myCriteria.GroupByLevel1 == DocumentItemTransactionListingGroupByOption.AccNo)
                    {
                        row["GroupIDLevel1"] = row["AccNo"];
                        row["GroupIDNameLevel1"] = Localization.Localizer.GetString(DocumentItemTransactionListingGroupByOption.AccNo) + " :";
                        // ToString on a DBNull cell gives an empty string, so the description
                        // becomes empty while the ID column keeps DBNull.
                        row["GroupIDDescriptionLevel1"] = row["AccNo"].ToString();
                        row.EndEdit();
                    }
                    else if (myCriteria.GroupByLevel1 == DocumentItemTransactionListingGroupByOption.ProjectNo)
                    {
                        row["GroupIDLevel1"] = row["ProjNo"];
                        row["GroupIDNameLevel1"] = Localization.Localizer.GetString(DocumentItemTransactionListingGroupByOption.ProjectNo) + " :";
                        row["GroupIDDescriptionLevel1"] = row["ProjNo"].ToString();
                        row.EndEdit();
                    }
                    else if (myCriteria.GroupByLevel1 == DocumentItemTransactionListingGroupByOption.DepartmentNo)
                    {
                        row["GroupIDLevel1"] = row["DeptNo"];
                        row["GroupIDNameLevel1"] = Localization.Localizer.GetString(DocumentItemTransactionListingGroupByOption.DepartmentNo) + " :";
                        row["GroupIDDescriptionLevel1"] = row["DeptNo"].ToString();
                        row.EndEdit();
                    }
                    else if (myCriteria.GroupByLevel1 == DocumentItemTransactionListingGroupByOption.ItemGroup)
                    {
                        row["GroupIDLevel1"] = row["ItemGroup"];
                        row["GroupIDNameLevel1"] = Localization.Localizer.GetString(DocumentItemTransactionListingGroupByOption.ItemGroup) + " :";
                        row["GroupIDDescriptionLevel1"] = row["ItemGroup"].ToString();
                        row.EndEdit();
                    }
                    else if (myCriteria.GroupByLevel1 == DocumentItemTransactionListingGroupByOption.ItemType)
                    {
                        row["GroupIDLevel1"] = row["ItemType"];
                        row["GroupIDNameLevel1"] = Localization.Localizer.GetString(DocumentItemTransactionListingGroupByOption.ItemType) + " :";
                        row["GroupIDDescriptionLevel1"] = row["ItemType"].ToString();
                        row.EndEdit();
                    }

                    // Level 2 is worked out on its own, so both levels may use the same source
                    // column if the criteria choose the same option twice.
                    if (myCriteria.GroupByLevel2 == DocumentItemTransactionListingGroupByOption.AccNo)
                    {
                        row["GroupIDLevel2"] = row["AccNo"];
                        row["GroupIDNameLevel2"] = Localization.Localizer.GetString(DocumentItemTransactionListingGroupByOption.AccNo) + " :";
                        row["GroupIDDescriptionLevel2"] = row["AccNo"].ToString();
                        row.EndEdit();
                    }
                    else if (myCriteria.GroupByLevel2 == DocumentItemTransactionListingGroupByOption.ProjectNo)
                    {
                        row["GroupIDLevel2"] = row["ProjNo"];
                        row["GroupIDNameLevel2"] = Localization.Localizer.GetString(DocumentItemTransactionListingGroupByOption.ProjectNo) + " :";
                        row["GroupIDDescriptionLevel2"] = row["ProjNo"].ToString();
                        row.EndEdit();
                    }
                    else if (myCriteria.GroupByLevel2 == DocumentItemTransactionListingGroupByOption.DepartmentNo)
                    {
                        row["GroupIDLevel2"] = row["DeptNo"];
                        row["GroupIDNameLevel2"] = Localization.Localizer.GetString(DocumentItemTransactionListingGroupByOption.DepartmentNo) + " :";
                        row["GroupIDDescriptionLevel2"] = row["DeptNo"].ToString();
                        row.EndEdit();
                    }
                    else if (myCriteria.GroupByLevel2 == DocumentItemTransactionListingGroupByOption.ItemGroup)
                    {
                        row["GroupIDLevel2"] = row["ItemGroup"];
                        row["GroupIDNameLevel2"] = Localization.Localizer.GetString(DocumentItemTransactionListingGroupByOption.ItemGroup) + " :";
                        row["GroupIDDescriptionLevel2"] = row["ItemGroup"].ToString();
                        row.EndEdit();
                    }
                    else if (myCriteria.GroupByLevel2 == DocumentItemTransactionListingGroupByOption.ItemType)
                    {
                        row["GroupIDLevel2"] = row["ItemType"];
                        row["GroupIDNameLevel2"] = Localization.Localizer.GetString(DocumentItemTransactionListingGroupByOption.ItemType) + " :";
                        row["GroupIDDescriptionLevel2"] = row["ItemType"].ToString();
                        row.EndEdit();
                    }
                    // The sort is set again for every row, always to the same value. With no rows
                    // the loop never runs and the view stays unsorted, and a SortBy value not
                    // listed here also leaves it unsorted.
                    if (myCriteria.SortBy == DocumentItemTransactionListingSortByOption.DocumentDate)
                    {
                        dataSet.Tables["Master"].DefaultView.Sort = "DocDate";
                    }
                    else if (myCriteria.SortBy == DocumentItemTransactionListingSortByOption.DocumentType)
                    {
                        dataSet.Tables["Master"].DefaultView.Sort = "DocType";
                    }
                    else if (myCriteria.SortBy == DocumentItemTransactionListingSortByOption.AccNo)
                    {
                        dataSet.Tables["Master"].DefaultView.Sort = "AccNo";
                    }
                    else if (myCriteria.SortBy == DocumentItemTransactionListingSortByOption.ItemCode)
                    {
                        dataSet.Tables["Master"].DefaultView.Sort = "ItemCode";
                    }
                    else if (myCriteria.SortBy == DocumentItemTransactionListingSortByOption.ProjectNo)
                    {
                        dataSet.Tables["Master"].DefaultView.Sort = "ProjNo";
                    }
                    else if (myCriteria.SortBy == DocumentItemTransactionListingSortByOption.DepartmentNo)
                    {
                        dataSet.Tables["Master"].DefaultView.Sort = "DeptNo";
                    }
                }
            }
            return dataSet;
        }

        /// <summary>
        /// Returns a one-row table that describes the criteria for the report. The labels are fixed
        /// English strings, unlike the localized group names written into the Master rows. A group
        /// or sort option not matched below leaves its cell DBNull.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable optionTable = new DataTable("Report Option");
            optionTable.Columns.Add("Criteria", typeof(string));
            optionTable.Columns.Add("ShowCriteria", typeof(string));
            optionTable.Columns.Add("GroupByLevel1", typeof(string));
            optionTable.Columns.Add("GroupByLevel2", typeof(string));
            optionTable.Columns.Add("SortBy", typeof(string));
            optionTable.Columns.Add("FromDate", typeof(DateTime));
            optionTable.Columns.Add("ToDate", typeof(DateTime));
         
            if (myCriteria != null)
            {
                DataRow row = optionTable.NewRow();
                row["Criteria"] = myCriteria.ReadableText;
                // Stored as the text Yes or No instead of a boolean, because the column is typed
                // string.
                row["ShowCriteria"] = myCriteria.IsShowCriteria ? "Yes" : "No";
                // These come from the criteria, so they hold the last Inquire range, or whatever
                // was loaded from the saved setting if only InquireReportBuilder has run.
                row["FromDate"] = myCriteria.FromDate;
                row["ToDate"] = myCriteria.EndDate;
                if (myCriteria.GroupByLevel1 == DocumentItemTransactionListingGroupByOption.None)
                    row["GroupByLevel1"] = "None";
                else if (myCriteria.GroupByLevel1 == DocumentItemTransactionListingGroupByOption.AccNo)
                    row["GroupByLevel1"] = "Account No.";
                else if (myCriteria.GroupByLevel1 == DocumentItemTransactionListingGroupByOption.ProjectNo)
                    row["GroupByLevel1"] = "Project No.";
                else if (myCriteria.GroupByLevel1 == DocumentItemTransactionListingGroupByOption.DepartmentNo)
                    row["GroupByLevel1"] = "Department No.";
                else if (myCriteria.GroupByLevel1 == DocumentItemTransactionListingGroupByOption.ItemGroup)
                    row["GroupByLevel1"] = "Item Group";
                else if (myCriteria.GroupByLevel1 == DocumentItemTransactionListingGroupByOption.ItemType)
                    row["GroupByLevel1"] = "Item Type";
                if (myCriteria.GroupByLevel2 == DocumentItemTransactionListingGroupByOption.None)
                    row["GroupByLevel2"] = "None";
                else if (myCriteria.GroupByLevel2 == DocumentItemTransactionListingGroupByOption.AccNo)
                    row["GroupByLevel2"] = "Account No.";
                else if (myCriteria.GroupByLevel2 == DocumentItemTransactionListingGroupByOption.ProjectNo)
                    row["GroupByLevel2"] = "Project No.";
                else if (myCriteria.GroupByLevel2 == DocumentItemTransactionListingGroupByOption.DepartmentNo)
                    row["GroupByLevel2"] = "Department No.";
                else if (myCriteria.GroupByLevel2 == DocumentItemTransactionListingGroupByOption.ItemGroup)
                    row["GroupByLevel2"] = "Item Group";
                else if (myCriteria.GroupByLevel2 == DocumentItemTransactionListingGroupByOption.ItemType)
                    row["GroupByLevel2"] = "Item Type";

                if (myCriteria.SortBy == DocumentItemTransactionListingSortByOption.DocumentDate)
                    row["SortBy"] = "Document Date";
                else if (myCriteria.SortBy == DocumentItemTransactionListingSortByOption.DocumentType)
                    row["SortBy"] = "Document Type";
                else if (myCriteria.SortBy == DocumentItemTransactionListingSortByOption.AccNo)
                    row["SortBy"] = "Account No.";
                else if (myCriteria.SortBy == DocumentItemTransactionListingSortByOption.ItemCode)
                    row["SortBy"] = "Item Code";
                else if (myCriteria.SortBy == DocumentItemTransactionListingSortByOption.ProjectNo)
                    row["SortBy"] = "Project No.";
                else if (myCriteria.SortBy == DocumentItemTransactionListingSortByOption.DepartmentNo)
                    row["SortBy"] = "Department No.";
                optionTable.Rows.Add(row);
            }
            else
            {
                // Reached only when Criteria was set to null. Fixed defaults are shown, along with
                // the range from InquireReportBuilder, or default(DateTime) if that method has not
                // run.
                DataRow row = optionTable.NewRow();
                row["Criteria"] = "Default criteria";
                row["ShowCriteria"] = "No";
                row["FromDate"] = myFromDate;
                row["ToDate"] = myToDate;
                row["GroupByLevel1"] = "None";
                row["GroupByLevel2"] = "None";
                row["SortBy"] = "Document Date";
                optionTable.Rows.Add(row);
            }
            return optionTable;
        }
    }
}
