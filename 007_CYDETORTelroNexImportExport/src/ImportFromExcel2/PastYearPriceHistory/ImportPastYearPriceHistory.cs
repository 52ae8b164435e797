/*
 * Imports rows of past-year price history from a spreadsheet into the IPHIST table. Create picks
 * the SQL subclass by server type, builds the internal import table from the field list, and sizes
 * its string columns from the IPHIST schema. Process loads the IPHIST data set first, because the
 * DefaultIphistTable and IphistTable properties dereference myDBIphistDataSet, which is only
 * created there. Imported rows are cloned into the master table, checked row by row in
 * UpdateDataSet, and then written by Save. Save copies every row not marked as an error into
 * IphistTable and persists the whole data set in one transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PastYearPriceHistory
{
    public class ImportPastYearPriceHistory : ImportMaster
    {
        protected const string DEFAULTIPHISTTABLENAME = "DefaultIphist";
        protected const string IPHISTTABLENAME = "Iphist";

        /// <summary>
        /// Holds two tables: DefaultIphist, which has the schema only and shapes the master table,
        /// and Iphist, which holds the loaded rows that receive new records in Save. It stays null
        /// until LoadIphistTable runs.
        /// </summary>
        protected DataSet myDBIphistDataSet;

        public DataTable ImportPastYearPriceHistoryTable
        {
            get { return myMasterTable; }
        }
        
        public DataTable DefaultIphistTable
        {
            get { return this.myDBIphistDataSet.Tables[DEFAULTIPHISTTABLENAME]; }
        }
       
        public DataTable IphistTable
        {
            get { return this.myDBIphistDataSet.Tables[IPHISTTABLENAME]; }
        }
        
        /// <summary>
        /// Only the SQL server type produces an instance; any other type goes to the setting's
        /// throw helper. The steps after the switch must run in this order, because
        /// CreateInternalTable reads myDBSetting through LoadTableScheme.
        /// </summary>
        public static ImportPastYearPriceHistory Create(DBSetting dbSetting)
        {
            ImportPastYearPriceHistory result = null;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    result = new ImportPastYearPriceHistorySQL();
                    break;
                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    break;
            }
            result.myDBSetting = dbSetting;
            // DOCTYPE is the one column the source sheet must contain.
            result.myFieldMustHave = new string[] { "DOCTYPE" };
            result.CreateInternalTable();
            result.InitializeData();
            return result;
        }
        
        internal ImportPastYearPriceHistory()
        {
            // The order here is the order of the import table's columns. FromColumns in
            // InsertIntoTable repeats the same 23 names in the same order. Cancelled is the only
            // field with a default (false); every other field defaults to null.
            ColumnField[] fields = new ColumnField[] {
				new StringField("DocNo", true, null, ""),
				new DateTimeField("DocDate",true, null, ""),
                new StringField("DocType", true, null, ""),
                new StringField("AccNo", true, null, ""),
                new StringField("BranchCode",true, null, ""),
                new StringField("ItemCode",true, null, ""),
                new StringField(LOCATIONTABLENAME, true, null, ""),
                new StringField("Agent", true, null, ""),
				new StringField("Description", true, null, ""),
				new StringField("BatchNo", true, null, ""),
				new StringField("ProjNo", true, null, ""),
				new StringField("DeptNo", true, null, ""),
				new StringField("UOM", true, null, ""),
                new DecimalField("Qty",true, null, ""),
				new DecimalField("SmallestQty",true, null, ""),
				new DecimalField("Rate",true, null, ""),
				new DecimalField("UnitPrice",true, null, ""),
				new DecimalField("Discount", true, null, ""),
				new StringField(TAXTYPETABLENAME, true, null, ""),
                new DecimalField("Subtotal",true, null, ""),
				new DecimalField("CurrencyRate", true, null, ""),
				
                new BoolField("Cancelled",true, false, ""),
				new Int32Field("RowNo", true, null, "")};
            myFields.AddRange(fields);
        }

        /// <summary>
        /// The schema is loaded before any column is added so that SetFieldsLength can take each
        /// string column's length from IPHIST. Columns of other types get no length. In the base
        /// class LoadTableScheme returns null, so only a subclass supplies real lengths.
        /// </summary>
        private void CreateInternalTable()
        {
            DataSet ds = LoadTableScheme();
            this.myImportTable = new DataTable();
            foreach (ColumnField field in this.myFields)
            {
                this.myImportTable.Columns.Add(this.AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));
                if (field.Type == typeof(string))
                    SetFieldsLength(ds, field);
            }
        }

        protected override bool Process()
        {
            LoadIphistTable();
            InsertIntoDataSet();
            // Returns true only if at least one row reached the master table. With an empty sheet
            // it returns false.
            return (this.myMasterTable.Rows.Count > 0);
        }

        protected override void AssignIntoTable()
        {
            // Clone copies the columns of the schema-only DefaultIphist table but no rows, so the
            // master table starts empty with IPHIST's column types.
            myMasterTable = DefaultIphistTable.Clone();
            this.AddInfoColumnToMasterTable();
            foreach (DataRow r in this.myImportTable.Rows)
            {
                InsertIntoTable(r);
            }
        }

        private void InsertIntoTable(DataRow rCurrent)
        {
            DataRow rImported = this.myMasterTable.NewRow();

            string[] FromColumns = new string[] { "DocNo", "DocDate", "DocType", "AccNo", "BranchCode", "ItemCode", LOCATIONTABLENAME, "Agent", "Description"
            , "BatchNo", "ProjNo", "DeptNo"
             , "UOM", "Qty", "SmallestQty", "Rate", "UnitPrice", "Discount", TAXTYPETABLENAME, "Subtotal", "CurrencyRate", "Cancelled", "RowNo" };
            // Copies the 23 listed columns from the sheet row into the new row, converting each
            // value to the target column's type and length.
            AssignCorrectDataTypeAndColumnLength(rCurrent, rImported, this.myMasterTable, FromColumns);
            this.myMasterTable.Rows.Add(rImported);
        }

        public override void UpdateDataSet(DataRow rCurrent)
        {
            bool ok = true;
            bool rowOk = true;
            // Clears any message left from an earlier check, so that revalidating a row does not
            // keep a stale description.
            if (rCurrent["StatusDesc"] != System.DBNull.Value && rCurrent["StatusDesc"].ToString().Length != 0)
                rCurrent["StatusDesc"] = System.DBNull.Value;

            string[] Allows = new string[] { "DocType", "DocDate", "AccNo", "BranchCode", 
			"ItemCode", "UOM", "Rate", "BatchNo", "Agent", "ProjNo", "DeptNo", LOCATIONTABLENAME, TAXTYPETABLENAME, "CurrencyRate", "Qty"};
            // Each check can only set ok to false, never back to true. A failure in the first list
            // therefore still marks the row even if the later checks pass.
            CheckMasterColumns(Allows, rCurrent, ref ok);
            // DocNo is required here even though it is missing from the Allows list above.
            string[] NotNullFields = new string[] { "DocType", "DocNo", "DocDate"};
            CheckRequiredColumn(NotNullFields, rCurrent, ref ok);
            // These names are upper case, unlike the mixed-case names in the other lists.
            string[] StringFields = { "DOCTYPE", "ACCNO", "BRANCHCODE", "ITEMCODE", "DOCNO",
			   "LOCATION", "AGENT", "DESCRIPTION", "BATCHNO", "PROJNO", "DEPTNO", "UOM", "QTY", "SMALLESTQTY", "RATE", 
			    "TAXTYPE", "UNITPRICE", "DISCOUNT", "SUBTOTAL", "CURRENCYRATE"};
            CheckMasterStringLength(StringFields, rCurrent, ref ok);
            // rowOk is never changed in this method, so only ok decides the status written here.
            UpdateStatus(rCurrent, ok, rowOk);
        }

        /// <summary>
        /// Walks the master table and adds one IPHIST row per row not marked as an error. A failure
        /// on one row is written to that row's StatusDesc and the loop moves on. SaveData then runs
        /// once for the whole batch, even if no row was added. The return value reports whether
        /// anything was added in memory, and it is fixed before SaveData runs.
        /// </summary>
        protected override bool Save()
        {
            bool Imported = false;
            foreach (DataRow rPYPriceHistory in this.ImportPastYearPriceHistoryTable.Rows)
            {
                try
                {
                    // Rows are skipped by comparing Status with the localized error text, so the
                    // comparison depends on the current language matching the text written during
                    // validation.
                    if ((rPYPriceHistory != null) && rPYPriceHistory["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error))
                    {
                        DataRow rPYPriceHistoryDetail = IphistTable.NewRow();
                        // Each copy runs only when the value's text is not empty. A DBNull source
                        // gives an empty string, so the new row keeps its own column default for
                        // that field.
                        if (rPYPriceHistory["AccNo"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["AccNo"] = rPYPriceHistory["AccNo"];
                        }
                        if (rPYPriceHistory["DocType"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["DocType"] = rPYPriceHistory["DocType"];
                        }
                        if (rPYPriceHistory["DocNo"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["DocNo"] = rPYPriceHistory["DocNo"];
                        }
                        if (rPYPriceHistory["DocDate"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["DocDate"] = rPYPriceHistory["DocDate"];
                        }
                        if (rPYPriceHistory["BranchCode"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["BranchCode"] = rPYPriceHistory["BranchCode"];
                        }
                        if (rPYPriceHistory["ItemCode"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["ItemCode"] = rPYPriceHistory["ItemCode"];
                        }
                        // Location is checked after trimming, unlike the other columns. A value of
                        // only spaces (for example "  ") counts as empty and is replaced by null
                        // rather than copied.
                        if (rPYPriceHistory[LOCATIONTABLENAME].ToString().Trim().Length == 0)
                        {
                            rPYPriceHistoryDetail[LOCATIONTABLENAME] = null;
                        }
                        else { rPYPriceHistoryDetail[LOCATIONTABLENAME] = rPYPriceHistory[LOCATIONTABLENAME]; }
                        if (rPYPriceHistory["Agent"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["Agent"] = rPYPriceHistory["Agent"];
                        }
                        if (rPYPriceHistory["Description"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["Description"] = rPYPriceHistory["Description"];
                        }
                        if (rPYPriceHistory["BatchNo"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["BatchNo"] = rPYPriceHistory["BatchNo"];
                        }
                        if (rPYPriceHistory["ProjNo"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["ProjNo"] = rPYPriceHistory["ProjNo"];
                        }
                        if (rPYPriceHistory["DeptNo"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["DeptNo"] = rPYPriceHistory["DeptNo"];
                        }
                        if (rPYPriceHistory["UOM"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["UOM"] = rPYPriceHistory["UOM"];
                        }
                        if (rPYPriceHistory["Qty"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["Qty"] = rPYPriceHistory["Qty"];
                        }
                        if (rPYPriceHistory["SmallestQty"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["SmallestQty"] = rPYPriceHistory["SmallestQty"];
                        }
                        if (rPYPriceHistory["UnitPrice"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["UnitPrice"] = rPYPriceHistory["UnitPrice"];
                        }
                        if (rPYPriceHistory["Discount"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["Discount"] = rPYPriceHistory["Discount"];
                        }
                        if (rPYPriceHistory["Subtotal"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["Subtotal"] = rPYPriceHistory["Subtotal"];
                        }
                        if (rPYPriceHistory["CurrencyRate"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["CurrencyRate"] = rPYPriceHistory["CurrencyRate"];
                        }
                        if (rPYPriceHistory["Rate"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["Rate"] = rPYPriceHistory["Rate"];
                        }
                        if (rPYPriceHistory[TAXTYPETABLENAME].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail[TAXTYPETABLENAME] = rPYPriceHistory[TAXTYPETABLENAME];
                        }

                        // Every imported row starts with LastUpdate 0 and a fresh Guid.
                        rPYPriceHistoryDetail["LastUpdate"] = 0;

                        if (rPYPriceHistory["Cancelled"].ToString().Length > 0)
                        {
                            rPYPriceHistoryDetail["Cancelled"] = rPYPriceHistory["Cancelled"];
                        }
                       
                        rPYPriceHistoryDetail["Guid"] = Guid.NewGuid();

                        this.IphistTable.Rows.Add(rPYPriceHistoryDetail);
                        // Marks the source row as imported only after the Add succeeds. A row that
                        // throws keeps its previous flag.
                        rPYPriceHistory["IsImported"] = true;
                        Imported = true;
                    }
                }
                catch (AppException appEx)
                {
                    rPYPriceHistory["StatusDesc"] = appEx.Message;
                }
                catch (Exception ex)
                {
                    rPYPriceHistory["StatusDesc"] = ex.Message;
                }


            }
            SaveData();
            // Runs after SaveData so that successful rows are removed only once the batch has been
            // sent to the database.
            CleanSuccessedRow(this.ImportPastYearPriceHistoryTable);
           
            return Imported;
        }

        /// <summary>
        /// These three hooks do nothing in the base class. The SQL subclass overrides them to read
        /// the IPHIST schema, load its rows and write them back.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        protected virtual void LoadIphistTable()
        {
        }


        protected virtual void SaveData()
        {
        }
    }


    class ImportPastYearPriceHistorySQL : ImportPastYearPriceHistory
    {
        /// <summary>
        /// Selects only the columns the import can fill. It is used for schema loads, so no rows
        /// are read through it.
        /// </summary>
        const string LoadDefaultIphisTable = "SELECT DocNo, DocDate, DocType, AccNo, BranchCode, ItemCode, Location, " +
                                            "Agent, Description, BatchNo, ProjNo, DeptNo, UOM, Qty, SmallestQty, Rate, UnitPrice, " +
                                            "Discount, TaxType, Subtotal, CurrencyRate, Cancelled FROM IPHIST ";

        const string LoadIphist_Table = "SELECT * FROM IPHIST";
        
        protected override DataSet LoadTableScheme()
        {
            DataSet dsScheme = new DataSet();
            myDBSetting.LoadSchema(dsScheme, IPHISTTABLENAME, LoadDefaultIphisTable);
            return dsScheme;
        }
        protected override void LoadIphistTable()
        {
            // The data set is reused on later runs. Clear empties the rows of every table but
            // keeps their columns, so the loads below start from no rows.
            if (myDBIphistDataSet == null)
                myDBIphistDataSet = new DataSet();
            myDBIphistDataSet.Clear();
            myDBSetting.LoadSchema(myDBIphistDataSet, DEFAULTIPHISTTABLENAME, LoadDefaultIphisTable);
            // Iphist receives every existing IPHIST row, while DefaultIphist above receives the
            // schema only.
            myDBSetting.LoadDataSet(myDBIphistDataSet, IPHISTTABLENAME, LoadIphist_Table, true);
            // Sorting the default view by DocNo changes only the order of rows seen through that
            // view, not the stored row order.
            myDBIphistDataSet.Tables[IPHISTTABLENAME].DefaultView.Sort = "DocNo";

        }

        protected override void SaveData()
        {
            // The save works on a copy of the data set, so the in-memory tables are left untouched
            // by whatever the save does to the copy.
            DataSet dsPYPriceHistory = myDBIphistDataSet.Copy();
            DBSetting dbSetting = this.myDBSetting.StartTransaction();
            try
            {
                dbSetting.SimpleSaveDataSet(dsPYPriceHistory, IPHISTTABLENAME, LoadIphist_Table);
                // Commit is reached only if the save did not throw. A SqlException goes to
                // DataError instead, and the transaction is never committed.
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // EndTransaction runs on every path, including after a commit, a handled
                // SqlException, or any other exception passing through.
                dbSetting.EndTransaction();
            }
        }
    }
}
