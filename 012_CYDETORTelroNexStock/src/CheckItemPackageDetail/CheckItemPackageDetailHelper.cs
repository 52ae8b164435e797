/*
 * Holds the options for the check item package detail report and builds the dataset the report
 * prints from. The constructor loads the saved options, and SaveReportOption writes them back
 * under the same setting name. A caller passes in a dataset through dsCheckItemPackage, and
 * InquireReportBuilder can add a Package-shaped table to it. GetReportDataSource then copies the
 * SubItem and Package tables out of that dataset and adds a one-row options table built from
 * IncludePOSO and CalculateAllUOMs.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace CYDETOR.TelroNex.Stock.CheckItemPackageDetail
{
    public class CheckItemPackageDetailHelper
    {
        public const string ReportType = "Check Item Package Detail";

        protected DBSetting myDBSetting;
        private BasicReportOption myReportOption;
        private bool myIncludePOSO = false;
        private bool myCalculateAllUOMs = false;

        /// <summary>
        /// Supplied only through the write-only dsCheckItemPackage property; while it is null,
        /// GetReportDataSource adds no item or package tables.
        /// </summary>
        private DataSet mydsPriceHistory;

        public DataSet dsCheckItemPackage
        {
            set { mydsPriceHistory = value; }
        }

        public bool IncludePOSO
        {
            get { return myIncludePOSO; }
            set { myIncludePOSO = value; }
        }

        public bool CalculateAllUOMs
        {
            get { return myCalculateAllUOMs; }
            set { myCalculateAllUOMs = value; }
        }

        public CYDETOR.TelroNex.BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        internal CheckItemPackageDetailHelper(DBSetting pDBSetting)
        {
            myDBSetting = pDBSetting;

            // The as-cast gives null both when nothing was saved and when the stored object is not
            // a BasicReportOption, so either case falls back to fresh default options.
            myReportOption = CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("CheckItemPackageDetail.setting") as CYDETOR.TelroNex.BasicReportOption;
            if (myReportOption == null)
                myReportOption = new CYDETOR.TelroNex.BasicReportOption();
        }

        public void SaveReportOption()
        {
            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, "CheckItemPackageDetail.setting");
        }

        public void InquireReportBuilder()
        {
            // Passing an empty code makes ItemInquirySql run its literal PackageCode = '' query,
            // giving a table with the Package columns.
            DataTable dt = CheckItemPackageDetailInquiry.Create(myDBSetting).QueryPackageCode("");
            if (dt != null)
            {
                if (mydsPriceHistory != null)
                {
                    // The table is added only when the dataset has no table of the same name, so
                    // repeated calls do not stack copies.
                    if (!mydsPriceHistory.Tables.Contains(dt.TableName))
                        mydsPriceHistory.Tables.Add(dt);
                }
            }
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        public object GetReportDataSource()
        {
            // Every report table is added under this DocumentReportDataSet, which AddDefaultTables
            // completes once the item, package and option tables are in place.
            DocumentReportDataSet data = new DocumentReportDataSet(myDBSetting, "Check Item Package", "Master");
            if (mydsPriceHistory != null)
            {
                // The dataset must already hold tables named SubItem and Package; Copy duplicates
                // schema and rows, so the report works on its own copies and the caller's tables
                // keep their names.
                data.Tables.Add(mydsPriceHistory.Tables["SubItem"].Copy());
                data.Tables.Add(mydsPriceHistory.Tables["Package"].Copy());
                // SubItem is renamed only after it has been copied into the report dataset, so the
                // item rows reach the report under the name Master.
                data.Tables["SubItem"].TableName = "Master";
            }
            data.Tables.Add(ReportOptions());
            data.AddDefaultTables();
            return data;
        }

        public DataTable ReportOptions()
        {
            DataTable dt = new DataTable();

            dt.TableName = ("Report Option");
            DataColumn dtComumn = new DataColumn();
            
            // IncludeOutstandingPOSO is always present; the value is a localized Yes or No string,
            // not a boolean.
            createNewColumn(dt, "IncludeOutstandingPOSO", "System.String");

            DataRow dr = dt.NewRow();
            dr.BeginEdit();
            dr["IncludeOutstandingPOSO"] = myIncludePOSO ? CYDETOR.Localization.Localizer.GetString(CheckItemPackageDetailString.Yes) : CYDETOR.Localization.Localizer.GetString(CheckItemPackageDetailString.No);
            // The CalculateAllUOMs column exists only when the MultiUOM module is enabled, so
            // report layouts cannot rely on it being there.
            if (TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                createNewColumn(dt, "CalculateAllUOMs", "System.String");
                dr["CalculateAllUOMs"] = myCalculateAllUOMs ? CYDETOR.Localization.Localizer.GetString(CheckItemPackageDetailString.Yes) : CYDETOR.Localization.Localizer.GetString(CheckItemPackageDetailString.No);
            }
            dr.EndEdit();
            dt.Rows.Add(dr);
            return dt; 
        }

        public void createNewColumn(DataTable dtblSelected, string ColumnName, string ColumnType)
        {
            DataColumn col = new DataColumn();
            // The type is looked up from its full name, so callers pass strings such as
            // System.String rather than short aliases.
            col.DataType = Type.GetType(ColumnType);
            col.ColumnName = ColumnName; ;
            dtblSelected.Columns.Add(col);
        }
    }
}
