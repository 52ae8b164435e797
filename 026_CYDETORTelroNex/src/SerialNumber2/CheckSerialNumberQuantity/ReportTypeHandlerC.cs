/*
 * Supplies data and print formatting for the serial number quantity report. For the designer,
 * ReportTypeHandler builds a helper with default criteria, runs the report-builder inquiry and
 * returns the assembled data set. Before printing, it registers column formats. The helper loads
 * saved criteria and options when it is built, then turns the item-code filter into a SQL fragment
 * and command. It passes these to SerialNumberQuantity.Inquire and keeps the resulting data set
 * and its "SerialNoQty" table. ConstructWhereSQL fills the cmd and myWhereSQL fields, which both
 * inquiry methods then read.
 */
using System;
using System.Drawing.Printing;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            SerialNumberQtyFormHelper helper = new SerialNumberQtyFormHelper(dbSetting);
            // Replaces the criteria loaded by the constructor with a fresh default object, so
            // designer data does not depend on any saved criteria file.
            helper.Criteria = new SerialNumberQuantityCriteria();
            // Must run before GetReportDesignerDataSource, which copies a table out of
            // mySerialNoQtyDataSet and needs it filled.
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The report is cast to BaseReport only to reach its DBSetting; a report of another
            // type makes this cast throw InvalidCastException.
            CYDETOR.TelroNex.Report.ReportFormatter formatter = new CYDETOR.TelroNex.Report.ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)(report)).DBSetting);

            // Formats are only registered here; InitReport applies them afterwards, so every
            // AddColumnFormat call has to come before it.
            formatter.AddColumnFormat("DocDate", FormatStringType.LongDate);
            formatter.AddColumnFormat("Qty", FormatStringType.Quantity);
            formatter.AddColumnFormat("SerialNoQty", FormatStringType.Quantity);

            formatter.InitReport(report);
        }
    }

    public class SerialNumberQtyFormHelper
    {
        /// <summary>
        /// Serves both as the report type name passed to the designer and as the name given to the
        /// report data set.
        /// </summary>
        public const string ReportType = "Serial Number Quantity Not Matching";

        protected DBSetting myDBSetting;
        protected SerialNumberQuantityCriteria myCriteria;
        private BasicReportOption myReportOption;

        private System.Data.DataTable mySerialNoQtyTable;
        private System.Data.DataSet mySerialNoQtyDataSet;
        private string myWhereSQL;
        /// <summary>
        /// Recreated by ConstructWhereSQL and handed to Inquire together with myWhereSQL, so the
        /// command the filter built travels with the SQL fragment.
        /// </summary>
        private System.Data.SqlClient.SqlCommand cmd;

        public SerialNumberQuantityCriteria Criteria
        {
            get
            {
                return myCriteria;
            }
            set
            {
                myCriteria = value;
            }
        }

        public BasicReportOption ReportOption
        {
            get
            {
                return myReportOption;
            }
        }

        public System.Data.DataTable SerialNoQtyTable
        {
            get
            {
                return mySerialNoQtyTable;
            }
        }

        public System.Data.DataSet SerialNoQtyDataSet
        {
            get
            {
                return mySerialNoQtyDataSet;
            }
        }

        internal SerialNumberQtyFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // Criteria are stored per database setting; when nothing is saved, the load returns
            // null and a default criteria object is used instead.
            myCriteria = (SerialNumberQuantityCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "SerialNumberQuantityCriteria.setting");
            if (myCriteria == null)
            {
                myCriteria = new SerialNumberQuantityCriteria();
            }

            // Report options are a user setting loaded without dbSetting, unlike the criteria.
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("SerialNumberQuantityOption.setting");
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "SerialNumberQuantityCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "SerialNumberQuantityOption.setting");
        }

        /// <summary>
        /// Builds a one-row table describing the current options. It starts with Criteria and
        /// ShowCriteria columns. Each document-type list then adds one column per entry, named
        /// after the entry's caption in column 1, holding "Yes" or "No" from the value at the same
        /// index.
        /// </summary>
        public System.Data.DataTable ReportOptions()
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.TableName = "Report Option";
            CreateNewColumn(table, "Criteria", "Criteria", "System.String");
            CreateNewColumn(table, "ShowCriteria", "Show Criteria", "System.String");

            System.Data.DataRow row = table.NewRow();
            row.BeginEdit();
            row["Criteria"] = Criteria.ReadableText;

            // Length counts every element of the two-column array, so halving it gives the row
            // count; a 3-by-2 list has Length 6 and yields x = 0 to 2. Two lists with the same
            // caption would make Columns.Add throw DuplicateNameException.
            for (int x = 0; x < myCriteria.SalesDocTypeList.Length / 2; x++)
            {
                CreateNewColumn(table, myCriteria.SalesDocTypeList[x, 1], myCriteria.SalesDocTypeList[x, 1], "System.String");
                row[myCriteria.SalesDocTypeList[x, 1]] = CYDETOR.Data.Convert.ToDBBoolean(myCriteria.SalesDocTypeValue[x]) ? "Yes" : "No";
            }

            for (int x = 0; x < myCriteria.PurchaseDocTypeList.Length / 2; x++)
            {
                CreateNewColumn(table, myCriteria.PurchaseDocTypeList[x, 1], myCriteria.PurchaseDocTypeList[x, 1], "System.String");
                row[myCriteria.PurchaseDocTypeList[x, 1]] = CYDETOR.Data.Convert.ToDBBoolean(myCriteria.PurchaseDocTypeValue[x]) ? "Yes" : "No";
            }

            for (int x = 0; x < myCriteria.StockDocTypeList.Length / 2; x++)
            {
                CreateNewColumn(table, myCriteria.StockDocTypeList[x, 1], myCriteria.StockDocTypeList[x, 1], "System.String");
                row[myCriteria.StockDocTypeList[x, 1]] = CYDETOR.Data.Convert.ToDBBoolean(myCriteria.StockDocTypeValue[x]) ? "Yes" : "No";
            }

            for (int x = 0; x < myCriteria.OpeningBalanceDocTypeList.Length / 2; x++)
            {
                CreateNewColumn(table, myCriteria.OpeningBalanceDocTypeList[x, 1], myCriteria.OpeningBalanceDocTypeList[x, 1], "System.String");
                row[myCriteria.OpeningBalanceDocTypeList[x, 1]] = CYDETOR.Data.Convert.ToDBBoolean(myCriteria.OpeningBalanceDocTypeValue[x]) ? "Yes" : "No";
            }

            row["ShowCriteria"] = myCriteria.ShowCriteriaInReport ? "Yes" : "No";
            row.EndEdit();
            table.Rows.Add(row);

            return table;
        }

        public void CreateNewColumn(System.Data.DataTable table, string ColumnName, string ColumnCaption, string ColumnType)
        {
            System.Data.DataColumn column = new System.Data.DataColumn();
            // Takes a type name string such as "System.String" and resolves it with Type.GetType.
            column.DataType = System.Type.GetType(ColumnType);
            column.ColumnName = ColumnName;
            column.Caption = ColumnCaption;
            table.Columns.Add(column);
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
            DocumentReportDataSet data = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            // Copy is used because a DataTable can belong to only one DataSet. Renaming the copy
            // to "Master" matches the master table name given to the data set on the line above.
            data.Tables.Add(mySerialNoQtyDataSet.Tables["SerialNoQty"].Copy());
            data.Tables["SerialNoQty"].TableName = "Master";

            data.Tables.Add(ReportOptions());

            data.AddDefaultTables();
            return data;
        }

        public void ConstructWhereSQL()
        {
            // A new command is made on each call, so no parameters from an earlier filter build
            // carry over.
            cmd = new System.Data.SqlClient.SqlCommand();
            CYDETOR.TelroNex.SearchFilter.SearchCriteria searchCriteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();

            string whereSQL = "";

            searchCriteria.AddFilter(myCriteria.ItemCodeFilter);

            whereSQL = searchCriteria.BuildSQL(cmd);

            // A non-empty filter is prefixed with " AND " so it can be appended to an existing
            // condition. With no item-code filter, myWhereSQL stays empty and nothing is appended.
            if (whereSQL != "")
            {
                myWhereSQL = " AND " + whereSQL;
            }
            else
            {
                myWhereSQL = "";
            }
        }

        /// <summary>
        /// Identical to InquireReportBuilder except for the final false argument passed to
        /// SerialNumberQuantity.Inquire.
        /// </summary>
        public void Inquire()
        {
            ConstructWhereSQL();
            SerialNumberQuantity snqty = SerialNumberQuantity.Create(myDBSetting);

            snqty.Inquire(cmd,
                myWhereSQL,
                myCriteria.SelectedSalesDocType,
                myCriteria.SelectedPurchaseDocType,
                myCriteria.SelectedStockDocType,
                myCriteria.SelectedOpeningBalanceDocType,
                false);

            mySerialNoQtyDataSet = snqty.SerialNumberQuantityDataSet;

            // When the inquiry yields no data set, the table is cleared to null as well, so a
            // table from a previous run is not kept.
            if (mySerialNoQtyDataSet != null)
            {
                mySerialNoQtyTable = mySerialNoQtyDataSet.Tables["SerialNoQty"];
            }
            else
            {
                mySerialNoQtyTable = null;
            }
        }

        /// <summary>
        /// Same flow as Inquire but passes true as the last argument. GetDesignerDataSource uses
        /// this version.
        /// </summary>
        public void InquireReportBuilder()
        {
            ConstructWhereSQL();
            SerialNumberQuantity snqty = SerialNumberQuantity.Create(myDBSetting);

            snqty.Inquire(cmd,
                myWhereSQL,
                myCriteria.SelectedSalesDocType,
                myCriteria.SelectedPurchaseDocType,
                myCriteria.SelectedStockDocType,
                myCriteria.SelectedOpeningBalanceDocType,
                true);

            mySerialNoQtyDataSet = snqty.SerialNumberQuantityDataSet;

            if (mySerialNoQtyDataSet != null)
            {
                mySerialNoQtyTable = mySerialNoQtyDataSet.Tables["SerialNoQty"];
            }
            else
            {
                mySerialNoQtyTable = null;
            }
        }
    }
}
