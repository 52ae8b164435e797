/*
 * Holds the criteria and options for the report of serial-numbered lines whose serial count
 * differs from their quantity, runs that query and turns its result into a report data source. The
 * constructor loads saved criteria and options, and the Save methods write them back under the
 * same setting names. Inquire or InquireReportBuilder first builds the item-code WHERE fragment
 * and its command. It then hands them, with the selected document types, to SerialNumberQuantity
 * and keeps the returned DataSet. GetReportDataSource and DesignReport read that DataSet, so one
 * of the inquire methods must run first.
 */
namespace CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;

    public class SerialNumberQtyFormHelper
    {
        /// <summary>
        /// The same text is repeated as literals in DesignReport and GetReportDataSource, so a
        /// change here must be matched there.
        /// </summary>
        public const string ReportType = "Serial Number Quantity Not Matching";
        protected DBSetting myDBSetting;
        protected SerialNumberQuantityCriteria myCriteria;
        private BasicReportOption myReportOption;
        private DataTable mySerialNoQtyTable;
        private DataSet mySerialNoQtyDataSet;
        /// <summary>
        /// ConstructWhereSQL creates a new command on each call and passes it to
        /// SearchCriteria.BuildSQL. The command is then handed to the query together with
        /// myWhereSQL, so both must come from the same call.
        /// </summary>
        private SqlCommand cmd;
        /// <summary>
        /// Either empty or starting with " AND ", so it can be appended directly after the outer
        /// WHERE condition of the query.
        /// </summary>
        private string myWhereSQL;

        internal SerialNumberQtyFormHelper(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            // Criteria are stored per database setting, while report options are a user setting.
            // When a load gives null, a default object takes its place, so neither field is null
            // after construction.
            this.myCriteria = (SerialNumberQuantityCriteria)PersistenceUtil.LoadCriteriaData(this.myDBSetting, "SerialNumberQuantityCriteria.setting");
            if (!((this.myCriteria != null)))
            {
                this.myCriteria = new SerialNumberQuantityCriteria();
            }
            this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("SerialNumberQuantityOption.setting");
            if (!((this.myReportOption != null)))
            {
                this.myReportOption = new BasicReportOption();
            }
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(this.myDBSetting, this.myCriteria, "SerialNumberQuantityCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, "SerialNumberQuantityOption.setting");
        }

        /// <summary>
        /// Builds a one-row table describing the run: the readable criteria text, whether criteria
        /// are shown, and one Yes/No column per entry of each of the four document type lists.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable optionTable = new DataTable();
            optionTable.TableName = "Report Option";
            this.CreateNewColumn(optionTable, "Criteria", "Criteria", "System.String");
            this.CreateNewColumn(optionTable, "ShowCriteria", "Show Criteria", "System.String");
            DataRow optionRow = optionTable.NewRow();
            optionRow.BeginEdit();
            optionRow["Criteria"] = this.Criteria.ReadableText;
            // Each type list is a two-column array, so Length / 2 is its row count: a 4 x 2 array
            // has Length 8 and gives four columns. Column [i,1] supplies the column name, and the
            // value array at the same index holds its flag. A name repeated across lists, or equal
            // to Criteria or ShowCriteria, would make Columns.Add throw DuplicateNameException.
            for (int salesIndex = 0; salesIndex < (this.myCriteria.SalesDocTypeList.Length / 2); salesIndex++)
            {
                this.CreateNewColumn(optionTable, this.myCriteria.SalesDocTypeList[salesIndex, 1], this.myCriteria.SalesDocTypeList[salesIndex, 1], "System.String");
                optionRow[this.myCriteria.SalesDocTypeList[salesIndex, 1]] = (bool)CYDETOR.Data.Convert.ToDBBoolean(this.myCriteria.SalesDocTypeValue[salesIndex]) ? "Yes" : "No";
            }
            for (int purchaseIndex = 0; purchaseIndex < (this.myCriteria.PurchaseDocTypeList.Length / 2); purchaseIndex++)
            {
                this.CreateNewColumn(optionTable, this.myCriteria.PurchaseDocTypeList[purchaseIndex, 1], this.myCriteria.PurchaseDocTypeList[purchaseIndex, 1], "System.String");
                optionRow[this.myCriteria.PurchaseDocTypeList[purchaseIndex, 1]] = (bool)CYDETOR.Data.Convert.ToDBBoolean(this.myCriteria.PurchaseDocTypeValue[purchaseIndex]) ? "Yes" : "No";
            }
            for (int stockIndex = 0; stockIndex < (this.myCriteria.StockDocTypeList.Length / 2); stockIndex++)
            {
                this.CreateNewColumn(optionTable, this.myCriteria.StockDocTypeList[stockIndex, 1], this.myCriteria.StockDocTypeList[stockIndex, 1], "System.String");
                optionRow[this.myCriteria.StockDocTypeList[stockIndex, 1]] = (bool)CYDETOR.Data.Convert.ToDBBoolean(this.myCriteria.StockDocTypeValue[stockIndex]) ? "Yes" : "No";
            }
            for (int openingIndex = 0; openingIndex < (this.myCriteria.OpeningBalanceDocTypeList.Length / 2); openingIndex++)
            {
                this.CreateNewColumn(optionTable, this.myCriteria.OpeningBalanceDocTypeList[openingIndex, 1], this.myCriteria.OpeningBalanceDocTypeList[openingIndex, 1], "System.String");
                optionRow[this.myCriteria.OpeningBalanceDocTypeList[openingIndex, 1]] = (bool)CYDETOR.Data.Convert.ToDBBoolean(this.myCriteria.OpeningBalanceDocTypeValue[openingIndex]) ? "Yes" : "No";
            }
            // ShowCriteriaInReport is a plain bool, so unlike the type flags it needs no
            // ToDBBoolean conversion.
            optionRow["ShowCriteria"] = this.myCriteria.ShowCriteriaInReport ? "Yes" : "No";
            optionRow.EndEdit();
            optionTable.Rows.Add(optionRow);
            return optionTable;
        }

        /// <summary>
        /// ColumnType is a full type name such as "System.String", resolved with Type.GetType; the
        /// caption is set to the same text as the name by every caller here.
        /// </summary>
        public void CreateNewColumn(DataTable table, string ColumnName, string ColumnCaption, string ColumnType)
        {
            DataColumn column = new DataColumn();
            column.DataType = Type.GetType(ColumnType);
            column.ColumnName = ColumnName;
            column.Caption = ColumnCaption;
            table.Columns.Add(column);
        }

        /// <summary>
        /// Calls GetReportDataSource, so an inquiry must have run first or the data set is null.
        /// </summary>
        public void DesignReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Serial Number Quantity Not Matching", this.GetReportDataSource(), this.myDBSetting);
        }

        public object GetReportDesignerDataSource()
        {
            return this.GetReportDataSource();
        }

        /// <summary>
        /// Copies the SerialNoQty table because a DataTable can belong to only one DataSet. The
        /// copy is renamed Master, the name passed to DocumentReportDataSet for its master table.
        /// If no inquiry has run, SerialNoQtyDataSet is null and this throws
        /// NullReferenceException.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(this.myDBSetting, "Serial Number Quantity Not Matching", "Master");
            reportDataSet.Tables.Add(this.SerialNoQtyDataSet.Tables["SerialNoQty"].Copy());
            reportDataSet.Tables["SerialNoQty"].TableName = "Master";
            reportDataSet.Tables.Add(this.ReportOptions());
            reportDataSet.AddDefaultTables();
            return reportDataSet;
        }

        /// <summary>
        /// Only the item-code filter goes into the SearchCriteria. BuildSQL is given the new
        /// command, which is later passed to the query together with the text BuildSQL returns.
        /// </summary>
        public void ConstructWhereSQL()
        {
            this.cmd = new SqlCommand();
            SearchCriteria searchCriteria = new SearchCriteria();
            string whereClause = "";
            searchCriteria.AddFilter(this.myCriteria.ItemCodeFilter);
            whereClause = searchCriteria.BuildSQL(this.cmd);
            // Prefixing " AND " lets SerialNumberQuantity append the fragment after its own
            // mismatch condition, e.g. "WHERE A.SerialNoQty <> ABS(A.Qty) AND ...".
            if (whereClause != "")
            {
                this.myWhereSQL = " AND " + whereClause;
            }
            else
            {
                this.myWhereSQL = "";
            }
        }

        /// <summary>
        /// Runs the full query. InquireReportBuilder differs only in passing true as the last
        /// argument, which limits the result to 30 rows.
        /// </summary>
        public void Inquire()
        {
            this.ConstructWhereSQL();
            SerialNumberQuantity serialNumberQuantity = SerialNumberQuantity.Create(this.myDBSetting);
            serialNumberQuantity.Inquire(this.cmd, this.myWhereSQL, this.myCriteria.SelectedSalesDocType, this.myCriteria.SelectedPurchaseDocType, this.myCriteria.SelectedStockDocType, this.myCriteria.SelectedOpeningBalanceDocType, false);
            this.mySerialNoQtyDataSet = serialNumberQuantity.SerialNumberQuantityDataSet;
            // The table reference is cleared when no DataSet comes back, so SerialNoQtyTable never
            // points at an earlier result.
            if ((this.mySerialNoQtyDataSet != null))
            {
                this.mySerialNoQtyTable = this.mySerialNoQtyDataSet.Tables["SerialNoQty"];
            }
            else
            {
                this.mySerialNoQtyTable = null;
            }
        }

        public void InquireReportBuilder()
        {
            this.ConstructWhereSQL();
            SerialNumberQuantity serialNumberQuantity = SerialNumberQuantity.Create(this.myDBSetting);
            serialNumberQuantity.Inquire(this.cmd, this.myWhereSQL, this.myCriteria.SelectedSalesDocType, this.myCriteria.SelectedPurchaseDocType, this.myCriteria.SelectedStockDocType, this.myCriteria.SelectedOpeningBalanceDocType, true);
            this.mySerialNoQtyDataSet = serialNumberQuantity.SerialNumberQuantityDataSet;
            if ((this.mySerialNoQtyDataSet != null))
            {
                this.mySerialNoQtyTable = this.mySerialNoQtyDataSet.Tables["SerialNoQty"];
            }
            else
            {
                this.mySerialNoQtyTable = null;
            }
        }

        /// <summary>
        /// Assigning a new criteria object changes what the next inquiry and SaveSetting use;
        /// ReportTypeHandler assigns a fresh default here.
        /// </summary>
        public SerialNumberQuantityCriteria Criteria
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

        public DataTable SerialNoQtyTable
        {
            get
            {
                return this.mySerialNoQtyTable;
            }
        }

        public DataSet SerialNoQtyDataSet
        {
            get
            {
                return this.mySerialNoQtyDataSet;
            }
        }
    }
}
