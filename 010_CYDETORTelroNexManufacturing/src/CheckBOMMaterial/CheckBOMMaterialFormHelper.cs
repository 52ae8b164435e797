/*
 * Holds the options for the Check BOM Material report and turns a prepared dataset into the
 * report's data source. The caller assigns DsCheckBOMMaterial, a dataset holding "SubItem" and
 * "Summary" tables, and sets IncludePOSO, CalculateAllUOMs and QtyManufactured.
 * GetReportDataSource copies those two tables into a report dataset, renaming SubItem to Master,
 * and adds a one-row "Report Option" table built from the flags. Report options are kept per user
 * in a settings file, loaded by the constructor and written back by SaveReportOption.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Manufacturing.CheckBOMMaterial {
    /// <summary>
    /// Helper class for Check BOM Material Form
    /// </summary>
    public class CheckBOMMaterialFormHelper {

        #region "Member Variable"
        /// <summary>
        /// The class report
        /// </summary>
        public const string ReportType = "Check BOM Material";
        /// <summary>
        /// Used for decimal rounding, the license check, the item inquiry and the report dataset,
        /// so it must be set before any of them runs.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// Filled only through DsCheckBOMMaterial. When it is not null, it must hold tables named
        /// "SubItem" and "Summary": the collection indexer gives null for a missing name, and Copy
        /// on that throws NullReferenceException.
        /// </summary>
        private DataSet myDsPriceHistory;
        private BasicReportOption myReportOption = null;

        private bool myIncludePOSO;
        private bool myCalculateAllUOMs;
        private decimal myQtyManufactured;
        #endregion

        #region "Public Property"

        /// <summary>
        /// Write-only: the dataset is read back only through GetReportDataSource and
        /// InquireReportBuilder.
        /// </summary>
        public DataSet DsCheckBOMMaterial {
            set { myDsPriceHistory = value; }
        }

        public bool IncludePOSO {
            get { return myIncludePOSO; }
            set { myIncludePOSO = value; }
        }

        public bool CalculateAllUOMs {
            get { return myCalculateAllUOMs; }
            set { myCalculateAllUOMs = value; }
        }

        public decimal QtyManufactured {
            get { return myQtyManufactured; }
            set {
                // The setter rounds with the database's quantity decimal setting, so the getter
                // returns the rounded value and not the raw input.
                BaseDecimalSetting qtyDecimalSetting =
                    Settings.DecimalSetting.GetOrCreate(myDBSetting);
                myQtyManufactured = qtyDecimalSetting.RoundQuantity(value);
            }
        }

        public BasicReportOption ReportOption {
            get { return myReportOption; }
        }

        #endregion

        #region "Constructor/Save Report Option"

        /// <summary>
        /// Class Constructor
        /// </summary>
        internal CheckBOMMaterialFormHelper(DBSetting dbSetting) {
            // Assigned first because the QtyManufactured setter and ReportOptions both read it.
            myDBSetting = dbSetting;
            // Load the user setting (if any)
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(
                "CheckBOMMaterial.setting");
            // With no saved settings file, or a null stored object, defaults are used, so
            // ReportOption is never null after construction.
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Save the user current setting
        /// </summary>
        public void SaveReportOption() {
            PersistenceUtil.SaveUserSetting(myReportOption, "CheckBOMMaterial.setting");
        }
        #endregion

        #region "Report Builder"

        /// <summary>
        /// Loads the item row picked by QueryItem("") into the dataset. It does nothing when no
        /// dataset has been assigned or the query gave null.
        /// </summary>
        public void InquireReportBuilder() {

            DataTable itemList = CheckBOMMaterialItemInquiry.Create(myDBSetting)
                 .QueryItem("");

            if (itemList != null && myDsPriceHistory != null) {
                // A DataSet refuses a second table with the same name (DuplicateNameException), so
                // the table is added only when no table of that name is there yet.
                if (myDsPriceHistory.Tables.Contains(itemList.TableName)) {
                }
                else {
                    myDsPriceHistory.Tables.Add(itemList);
                }
            }
        }

        public object GetReportDesignerDataSource() {
            return this.GetReportDataSource();
        }

        public object GetReportDataSource() {
            DocumentReportDataSet reportDs = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            if (myDsPriceHistory != null) {
                // Copies are added because a DataTable can belong to only one DataSet; adding the
                // originals would throw ArgumentException.
                reportDs.Tables.Add(myDsPriceHistory.Tables["SubItem"].Copy());

                reportDs.Tables.Add(myDsPriceHistory.Tables["Summary"].Copy());
                // Renamed after adding, so the sub-item rows appear under the "Master" name that
                // the constructor was given.
                reportDs.Tables["SubItem"].TableName = "Master";
            }
            // The option table is added even when no dataset was assigned, so the report always
            // has its option values.
            reportDs.Tables.Add(this.ReportOptions());
            
            reportDs.AddDefaultTables();
            return reportDs;
        }
        #endregion

        #region "Report Option"

        /// <summary>
        /// Builds a single-row table that shows the flags as "Yes" or "No". The CalculateAllUOMs
        /// column exists only when the multi-UOM module is enabled. The row is created before that
        /// column is added and joins the table only at Rows.Add.
        /// </summary>
        public DataTable ReportOptions() {
            //Create the report option table
            DataTable dtblReport = new DataTable();
            dtblReport.TableName = "Report Option";
            this.createNewColumn(dtblReport, "IncludeOutstandingPOSO", "System.String");
            DataRow row = dtblReport.NewRow();
            row.BeginEdit();
            row["IncludeOutstandingPOSO"] = this.myIncludePOSO? "Yes" : "No";

            // Multi-UOM Feature
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                this.createNewColumn(dtblReport, "CalculateAllUOMs", "System.String");
                row["CalculateAllUOMs"] = myCalculateAllUOMs ? "Yes" : "No";
            }

            row.EndEdit();
            dtblReport.Rows.Add(row);

            return dtblReport;
        }

        public void createNewColumn(DataTable dtblSelected, string ColumnName, string ColumnType) {
            DataColumn cmp_Column = new DataColumn();
            // Type.GetType resolves the name given, so ColumnType has to be a full type name such
            // as "System.String".
            cmp_Column.DataType = System.Type.GetType(ColumnType);
            cmp_Column.ColumnName = ColumnName;
            dtblSelected.Columns.Add(cmp_Column);
        }
        #endregion

        #region "Design Report"
        public void DesignReport()
        {
            // The designer gets the same data source that is used at print time, so tables and
            // columns match between design and output.
            ReportTool.DesignReport(ReportType, this.GetReportDataSource(), myDBSetting);
        }
        #endregion
    }


}
