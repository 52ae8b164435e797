/*
 * Builds the data behind printed bar code labels. A caller supplies a master table of stock lines
 * and a detail table of serial-number ranges, and GeneratePrintBarCodeTable expands them into one
 * row for each label. GetReportDataSource wraps a renamed copy of that result in a report data
 * set, which DesignReport and the report designer use. The expanded table is held in a field that
 * each generation call replaces, so MasterWithSerialNoTable reflects only the last call. Report
 * options are read from a user setting file by the three-argument constructor and written back by
 * SaveReportOption.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.PrintBarCode
{
    public class PrintBarCodeFormHelper
    {
        /// <summary>
        /// Report type name under which DesignReport opens the report layout.
        /// </summary>
        public const string ReportType = "Print Bar Code";

        protected DBSetting myDBSetting;
        /// <summary>
        /// Stays null when the helper comes from Create or the one-argument constructor, because
        /// only the three-argument constructor loads or creates it.
        /// </summary>
        private BasicReportOption myReportOption;
        /// <summary>
        /// Output of GeneratePrintBarCodeTable, with one row per label. It has the fixed columns
        /// from CreateMasterWithSerialNoTable plus Item- and ItemUOM-prefixed user-defined field
        /// columns.
        /// </summary>
        protected DataTable myMasterWithSerialNoTable;
        /// <summary>
        /// Stock lines. Each row must carry RowNo, Qty, ItemCode, UOM, Cost and the other columns
        /// copied into the label rows.
        /// </summary>
        protected DataTable myMasterTable;
        /// <summary>
        /// Serial-number ranges, each holding FromSerialNo and Count. A range belongs to the master
        /// row whose RowNo equals its DtlKey.
        /// </summary>
        protected DataTable myDetailTable;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        public BasicReportOption ReportOption
        {
            get
            {
                return this.myReportOption;
            }
        }
        public DataTable MasterWithSerialNoTable
        {
            get
            {
                return this.myMasterWithSerialNoTable;
            }
            set
            {
                this.myMasterWithSerialNoTable = value;
            }
        }
        public DataTable MasterTable
        {
            get
            {
                return this.myMasterTable;
            }
            set
            {
                this.myMasterTable = value;
            }
        }
        public DataTable DetailTable
        {
            get
            {
                return this.myDetailTable;
            }
            set
            {
                this.myDetailTable = value;
            }
        }

        /// <summary>
        /// Leaves the master table, detail table and report option null, so
        /// GeneratePrintBarCodeTable returns null until MasterTable and DetailTable are set.
        /// </summary>
        public PrintBarCodeFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myDecimalSetting = TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Only SQL2000 servers get a helper built here; any other server type is passed to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static PrintBarCodeFormHelper Create(DBSetting dbSetting)
        {
            PrintBarCodeFormHelper helper = null;

            if (dbSetting.ServerType == DBServerType.SQL2000)
            {
                helper = new PrintBarCodeFormHelper(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            helper.myDBSetting = dbSetting;
         
            return helper;
        }

		public PrintBarCodeFormHelper(DataTable Master, DataTable Detail, DBSetting dbSetting)
        {
            this.myMasterTable = Master;
            this.myDetailTable = Detail;
			this.myDBSetting = dbSetting;
			this.myDecimalSetting = TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			// Any failure while loading or casting the saved option is swallowed, which leaves the
			// field null so the default below is used.
			try
			{
				myReportOption = (BasicReportOption)TelroNex.PersistenceUtil.LoadUserSetting("PrintBarCodeReportOption.setting");
			}
			catch (Exception)
			{
			}
			if (myReportOption == null)
				myReportOption = new BasicReportOption();
        }
		/// <summary>
		/// Writes the current option under the same file name that the three-argument constructor
		/// reads from.
		/// </summary>
		public void SaveReportOption()
		{
			TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, "PrintBarCodeReportOption.setting");
		}
        public object GetReportDesignerDataSource()
        {
            return this.GetReportDataSource();
        }
        /// <summary>
        /// Regenerates the label table on every call. The table is copied before renaming so that
        /// the helper's own table keeps its name while the report receives a table called Master.
        /// With no master input, no table is added before AddDefaultTables.
        /// </summary>
        public object GetReportDataSource()
        {
            Report.DocumentReportDataSet ds = new TelroNex.Report.DocumentReportDataSet(myDBSetting, "PrintBarCode", "Master");
            DataTable table = GeneratePrintBarCodeTable();
            if (table != null)
            {
                DataTable copy = table.Copy();
                copy.TableName = "Master";
                ds.Tables.Add(copy);
            }

            ds.AddDefaultTables();
            return ds;
        }
        /// <summary>
        /// Opens the designer with freshly generated data under the Print Bar Code report type.
        /// </summary>
        public void DesignReport()
        {
            TelroNex.Report.ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// Rebuilds the label table from scratch on every call. A master row with no matching
        /// detail rows yields Qty identical rows with no serial number, and a zero or negative Qty
        /// yields none. A master row that has detail rows ignores Qty and yields Count rows per
        /// range instead. For example, Qty 5 with no ranges gives five labels, while two ranges
        /// with Count 2 and 3 give five serialised labels.
        /// </summary>
        public DataTable GeneratePrintBarCodeTable()
        {
            UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
            UDF.UDFColumn[] itemUDFs = udfUtil.GetUDF("Item");
            CreateMasterWithSerialNoTable();

			// User-defined columns get the Item or ItemUOM prefix so they match the column names
			// read from the master rows. The Contains check skips a name that is already present.
			foreach (UDF.UDFColumn udf in itemUDFs)
			{
				if (!myMasterWithSerialNoTable.Columns.Contains("Item" + udf.FieldName))
					myMasterWithSerialNoTable.Columns.Add("Item" + udf.FieldName);
			}


            UDF.UDFColumn[] itemUOMUDFs = udfUtil.GetUDF("ItemUOM");
            foreach (UDF.UDFColumn udf in itemUOMUDFs)
            {
                if (!myMasterWithSerialNoTable.Columns.Contains("ItemUOM" + udf.FieldName))
                    myMasterWithSerialNoTable.Columns.Add("ItemUOM" + udf.FieldName);
            }

            // The schema is built before this check, so with no master table the field still holds
            // an empty table with UDF columns even though null is returned.
            if (myMasterTable == null)
                return null;

            foreach (DataRow stockItemRow in myMasterTable.Rows)
            {
                // The filter is built by string concatenation with RowNo unquoted, so it compares
                // DtlKey as a number. Each master row triggers a separate scan of the detail
                // table.
                DataRow[] serialNoRows = myDetailTable.Select("DtlKey = " + stockItemRow["RowNo"] + "");
                if (serialNoRows == null || serialNoRows.Length == 0)
                {
                    int qty = CYDETOR.Data.Convert.ToInt32(stockItemRow["Qty"]);
                    for (int currentQty = 0; currentQty < qty; currentQty++)
                    {
                        DataRow row = myMasterWithSerialNoTable.NewRow();

                        row.BeginEdit();

                        row["ItemCode"] = stockItemRow["ItemCode"];
                        row["Description"] = stockItemRow["Description"];
                        row["Desc2"] = stockItemRow["Desc2"];
                        row["ItemType"] = stockItemRow["ItemType"];
                        row["ItemGroup"] = stockItemRow["ItemGroup"];
                        row["UOM"] = stockItemRow["UOM"];
                        row["BarCode"] = stockItemRow["BarCode"];
                        row["BatchNo"] = stockItemRow["BatchNo"];
                        row["Location"] = stockItemRow["Location"];
                        row["Price"] = stockItemRow["Price"];
                        row["Price2"] = stockItemRow["Price2"];
						row["Cost"] = stockItemRow["Cost"];

                        // This lookup runs once per label row, not once per master row. When no
                        // ItemUOM row exists, MinSalePrice and MaxSalePrice stay DBNull.
                        DataRow itemUOMRow = myDBSetting.GetFirstDataRow("SELECT MinSalePrice, MaxSalePrice FROM ItemUOM WHERE ItemCode=? AND UOM=?", stockItemRow["ItemCode"].ToString(), stockItemRow["UOM"].ToString());
                        if (itemUOMRow != null)
                        {
                            row["MinSalePrice"] = itemUOMRow["MinSalePrice"];
                            row["MaxSalePrice"] = itemUOMRow["MaxSalePrice"];
                        }
						decimal cost = CYDETOR.Data.Convert.ToDecimal(stockItemRow["Cost"]);
						// The cost is also stored as a string formatted by the decimal setting,
						// alongside the raw Cost column.
						row["EncodedCost"] = myDecimalSetting.FormatEncodedCost(cost);

						// Indexing the master row by these names throws if the master table lacks
						// any of the UDF columns added above.
						foreach (UDF.UDFColumn udf in itemUDFs)
						{
							row["Item" + udf.FieldName] = stockItemRow["Item" + udf.FieldName];
						}

                        foreach (UDF.UDFColumn udf in itemUOMUDFs)
                        {
                            row["ItemUOM" + udf.FieldName] = stockItemRow["ItemUOM" + udf.FieldName];
                        }

                        row.EndEdit();

                        myMasterWithSerialNoTable.Rows.Add(row);
                    }
                }
                else
                {
                    foreach (DataRow serialNoRow in serialNoRows)
                    {
                        int count = CYDETOR.Data.Convert.ToInt32(serialNoRow["Count"]);
                        String fromSerialNo = serialNoRow["FromSerialNo"].ToString();
                        string sFromStripped;
                        string sSNFormat;
                        long iFromNum;

                        // Splits the starting serial into its stripped text, its format and its
                        // numeric part, so later serials in the range can be rebuilt with the
                        // number increased.
                        SerialNumber2.SerialNumberHelper.GetPrefixNumberPostfix(fromSerialNo, out sFromStripped, out sSNFormat, out iFromNum);

                        for (int i = 0; i < count; i++)
                        {
                            string serialNo;
                            // The first label reuses FromSerialNo unchanged, and the rest use
                            // iFromNum + i along with the original serial's length. With iFromNum
                            // 41 and Count 3, the labels get the original serial, then 42, then
                            // 43.
                            if (i == 0)
                            {
                                serialNo = fromSerialNo;
                            }
                            else
                            {
                                serialNo = SerialNumber2.SerialNumberHelper.GetSNNumberInString(fromSerialNo.Length, sFromStripped, sSNFormat, iFromNum + i);
                            }
                            
                            DataRow row = myMasterWithSerialNoTable.NewRow();

                            row.BeginEdit();

                            row["ItemCode"] = stockItemRow["ItemCode"];
                            row["Description"] = stockItemRow["Description"];
                            row["Desc2"] = stockItemRow["Desc2"];
                            row["ItemType"] = stockItemRow["ItemType"];
                            row["ItemGroup"] = stockItemRow["ItemGroup"];
                            row["UOM"] = stockItemRow["UOM"];
                            row["BarCode"] = stockItemRow["BarCode"];
                            row["BatchNo"] = stockItemRow["BatchNo"];
                            row["Location"] = stockItemRow["Location"];
                            row["Price"] = stockItemRow["Price"];
                            row["Price2"] = stockItemRow["Price2"];
							row["Cost"] = stockItemRow["Cost"];

                            DataRow itemUOMRow = myDBSetting.GetFirstDataRow("SELECT MinSalePrice, MaxSalePrice FROM ItemUOM WHERE ItemCode=? AND UOM=?", stockItemRow["ItemCode"].ToString(), stockItemRow["UOM"].ToString());
                            if (itemUOMRow != null)
                            {
                                row["MinSalePrice"] = itemUOMRow["MinSalePrice"];
                                row["MaxSalePrice"] = itemUOMRow["MaxSalePrice"];
                            }
							decimal cost = CYDETOR.Data.Convert.ToDecimal(stockItemRow["Cost"]);
							row["EncodedCost"] = myDecimalSetting.FormatEncodedCost(cost);
							// Only this branch fills SerialNo; rows from the quantity branch leave
							// it DBNull.
							row["SerialNo"] = serialNo;
							foreach (UDF.UDFColumn udf in itemUDFs)
							{
								row["Item" + udf.FieldName] = stockItemRow["Item" + udf.FieldName];
							}

                            foreach (UDF.UDFColumn udf in itemUOMUDFs)
                            {
                                row["ItemUOM" + udf.FieldName] = stockItemRow["ItemUOM" + udf.FieldName];
                            }

                            row.EndEdit();

                            myMasterWithSerialNoTable.Rows.Add(row);
                        }
                    }
                }
            }
            return myMasterWithSerialNoTable;
        }

        /// <summary>
        /// Assigns a new table instead of clearing the old one, so a table obtained from an earlier
        /// call is not changed by later generation.
        /// </summary>
        private void CreateMasterWithSerialNoTable()
        {
            myMasterWithSerialNoTable = new DataTable();
            // Every fixed column allows DBNull and has no default, so fields left unset in a label
            // row stay DBNull.
            myMasterWithSerialNoTable.Columns.AddRange(new DataColumn[]
            {
                AddColumn("ItemCode", typeof(string), true),
                AddColumn("Description", typeof(string), true),
                AddColumn("Desc2", typeof(string), true),
                AddColumn("ItemType", typeof(string), true),
                AddColumn("ItemGroup", typeof(string), true),
                AddColumn("UOM", typeof(string), true),
                AddColumn("BarCode", typeof(string), true),
                AddColumn("BatchNo", typeof(string), true),
                AddColumn("Location", typeof(string), true),
                AddColumn("Price", typeof(decimal), true),
                AddColumn("Price2", typeof(decimal), true),
                AddColumn("Cost", typeof(decimal), true),
                AddColumn("MinSalePrice", typeof(decimal), true),
                AddColumn("MaxSalePrice", typeof(decimal), true),
                AddColumn("EncodedCost", typeof(string), true),
                AddColumn("SerialNo", typeof(string), true)
            } );
        }

        /// <summary>
        /// A null defaultValue leaves the column's default as DBNull. The caption and column name
        /// are set to the same text.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, Boolean allowDBNull, object defaultValue)
        {
            DataColumn col = new DataColumn();
            col.DataType = columnType;
            col.AllowDBNull = allowDBNull;
            if (defaultValue != null)
                col.DefaultValue = defaultValue;
            col.Caption = columnName;
            col.ColumnName = columnName;
            return col;
        }

        private DataColumn AddColumn(string columnName, Type columnType, Boolean allowDBNull)
        {
            return AddColumn(columnName, columnType, allowDBNull, null);
        }
	}
}
