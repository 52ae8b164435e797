/*
 * Imports price book rule rows in stages and writes them to the PriceBookRule table. Create picks
 * the database-specific subclass, stores the settings, builds myImportTable from the field list
 * declared in the constructor, and loads foreign-key data. Process reloads the live rules into
 * myDBPriceBookRuleDataSet before the base class's InsertIntoDataSet runs. AssignIntoTable fills
 * myMasterTable, a schema clone of the rules table, with one row per import row. UpdateDataSet
 * decides for each staged row whether it inserts a new rule or updates an existing RuleNo, and it
 * flags duplicates. Save then applies New and Update rows to the in-memory rules table and calls
 * SaveData to persist them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PriceBookRule
{
    /// <summary>
    /// Subclasses supply the database work through LoadTableScheme, LoadPriceBookRuleTable and
    /// SaveData. In this class those three return null or do nothing.
    /// </summary>
    public class ImportPriceBookRule : ImportMaster
    {
        protected const string IMPORTPRICEBOOKRULETABLENAME = "ImportPriceBookRule";

        /// <summary>
        /// Holds the PriceBookRule rows read by LoadPriceBookRuleTable. Save adds and edits rows
        /// here, and SaveData writes them back. It stays null until the first load, so
        /// PriceBookRuleTable must not be read before Process has run LoadPriceBookRuleTable.
        /// </summary>
        protected DataSet myDBPriceBookRuleDataSet;

        /// <summary>
        /// Returns myMasterTable, the staging table built by AssignIntoTable. UpdateDataSet, Save
        /// and the Calculate methods read it, including its Status, StatusDesc and IsImported
        /// columns.
        /// </summary>
        public DataTable ImportPriceBookRuleTable
        {
            get
            {
                return myMasterTable;
            }
        }

        /// <summary>
        /// Returns the live rules table inside myDBPriceBookRuleDataSet. Rows added or edited here
        /// are what SaveData persists.
        /// </summary>
        public DataTable PriceBookRuleTable
        {
            get
            {
                return myDBPriceBookRuleDataSet.Tables[PRICEBOOKRULETABLENAME];
            }
        }

        /// <summary>
        /// Factory method. Only DBServerType.SQL2000 gets an instance, ImportPriceBookRuleSQL;
        /// every other server type goes to ThrowServerTypeNotSupportedException, and the lines
        /// below need a non-null instance.
        /// </summary>
        public static ImportPriceBookRule Create(DBSetting dbSetting)
        {
            ImportPriceBookRule impPriceBookRule = null;

            if (dbSetting.ServerType == DBServerType.SQL2000)
            {
                impPriceBookRule = new ImportPriceBookRuleSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // The settings must be assigned before CreateInternalTable, because the SQL subclass's
            // LoadTableScheme reads myDBSetting to fetch the column schema.
            impPriceBookRule.myDBSetting = dbSetting;

            impPriceBookRule.CreateInternalTable();
            impPriceBookRule.LoadFKDataSet();

            return impPriceBookRule;
        }   
     
        /// <summary>
        /// Declares the 34 columns an import row carries. GEQty, UnitPrice and IsActive are the
        /// only ones given a non-null third argument (1, 0 and true). RowNo travels into the
        /// staging table and lets UpdateDataSet's duplicate filter skip a row's own entry; Save
        /// does not copy it.
        /// </summary>
        internal ImportPriceBookRule()
        {
            ColumnField[] Fields = { new DateTimeField("FromDate", true, null, ""),
                                        new DateTimeField("ToDate", true, null, ""),
                                        new StringField("FromItemType", true, null, ""),
                                        new StringField("ToItemType", true, null, ""),
                                        new StringField("FromItemGroup", true, null, ""),
                                        new StringField("ToItemGroup", true, null, ""),
                                        new StringField("FromItemCode", true, null, ""),
                                        new StringField("ToItemCode", true, null, ""),
                                        new StringField("UOM", true, null, ""),
                                        new StringField("FromLocation", true, null, ""),
                                        new StringField("ToLocation", true, null, ""),
                                        new StringField("FromProjNo", true, null, ""),
                                        new StringField("ToProjNo", true, null, ""),
                                        new StringField("FromDeptNo", true, null, ""),
                                        new StringField("ToDeptNo", true, null, ""),
                                        new StringField("FromSalesAgent", true, null, ""),
                                        new StringField("ToSalesAgent", true, null, ""),
                                        new StringField("FromPriceCategory", true, null, ""),
                                        new StringField("ToPriceCategory", true, null, ""),
                                        new StringField("FromDebtorType", true, null, ""),
                                        new StringField("ToDebtorType", true, null, ""),
                                        new StringField("FromAreaCode", true, null, ""),
                                        new StringField("ToAreaCode", true, null, ""),
                                        new StringField("FromDebtorCode", true, null, ""),
                                        new StringField("ToDebtorCode", true, null, ""),
                                        new StringField("CurrencyCode", true, null, ""),
                                        new StringField("DisplayTerm", true, null, ""),
                                        new DecimalField("GEQty", true, 1, ""),
                                        new DecimalField("UnitPrice", true, 0, ""),
                                        new StringField("Discount", true, null, ""),
                                        new BoolField("IsActive", true, true, ""),
                                        new Int64Field("RuleNo", true, null, ""),
                                        new Int32Field("Priority", true, null, ""),
                                        new Int32Field("RowNo", true, null, "")
                                     };
            // myFields must be filled here, before Create calls CreateInternalTable, which builds
            // one column per entry.
            myFields.AddRange(Fields);
        }

        /// <summary>
        /// Builds myImportTable with one column per myFields entry, taking the name, type,
        /// nullability and default from each field.
        /// </summary>
        private void CreateInternalTable()
        {
            DataSet dsTableScheme = LoadTableScheme();

            // A fresh table each time, so a second call drops any earlier columns and rows.
            myImportTable = new DataTable();

            foreach (ColumnField field in myFields)
            {
                myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));

                // Only string fields get a length from the schema through SetFieldsLength. In this
                // class LoadTableScheme returns null; the SQL subclass returns the PriceBookRule
                // schema.
                if (field.Type == typeof(string))
                {
                    SetFieldsLength(dsTableScheme, field);
                }
            }
        }

        protected override bool Process()
        {
            // The live rules are reloaded first, so later steps that read PriceBookRuleTable, such
            // as the RuleNo lookup in UpdateDataSet, see current data.
            LoadPriceBookRuleTable();
            InsertIntoDataSet();

            // Returns true only if the staging table ends up with at least one row.
            if (myMasterTable.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Rebuilds myMasterTable as an empty clone of the PriceBookRule table, then copies every
        /// row of myImportTable into it. It reads PriceBookRuleTable, so the rules dataset must
        /// already be loaded.
        /// </summary>
        protected override void AssignIntoTable()
        {
            myMasterTable = PriceBookRuleTable.Clone();
            SetColumnAllowNull(myMasterTable);

            // Dropping any primary key copied by Clone lets staging rows repeat or leave empty the
            // key values; duplicates are reported by UpdateDataSet instead.
            myMasterTable.PrimaryKey = null;
            //'fix number precision length issue
            int columnLengthTemp = myMasterTable.Columns["RuleNo"].MaxLength;
            myMasterTable.Columns.Remove("RuleNo");
            myMasterTable.Columns.Add(AddColumn("RuleNo", typeof(Int64), true, null));

            myMasterTable.Columns["RuleNo"].MaxLength = columnLengthTemp;

            // Called after the RuleNo swap and before any row is copied, so every copied row gets
            // the added columns.
            AddInfoColumnToMasterTable();

            // Every import row is copied in order; an empty myImportTable leaves myMasterTable
            // with columns but no rows.
            DataTable dt = myImportTable;

            foreach (DataRow rCurrent in dt.Rows)
            {
                InsertIntoTable(rCurrent);
            }
        }

        /// <summary>
        /// Copies one myImportTable row into a new staging row and appends it to myMasterTable.
        /// </summary>
        private void InsertIntoTable(DataRow rCurrent)
        {
            DataRow rNew = myMasterTable.NewRow();

            string[] fieldsToAssign = { "FromDate","ToDate", "FromItemType", "ToItemType", "FromItemGroup", "ToItemGroup", 
								        "FromItemCode", "ToItemCode", "UOM", "FromLocation", "ToLocation", "FromProjNo", "ToProjNo", 
										"FromDeptNo", "ToDeptNo", "FromSalesAgent", "ToSalesAgent", "FromPriceCategory", "ToPriceCategory", 
										"FromDebtorType", "ToDebtorType", "FromAreaCode", "ToAreaCode", "FromDebtorCode","ToDebtorCode",
										"CurrencyCode", "DisplayTerm","GEQty", "UnitPrice", "Discount", "IsActive", "RuleNo","Priority", 
                                        "RowNo" };

            // The name list matches the 34 columns declared in the constructor.
            // AssignCorrectDataTypeAndColumnLength copies each named value between the two tables'
            // column types.
            AssignCorrectDataTypeAndColumnLength(rCurrent, rNew, myMasterTable, fieldsToAssign);

            myMasterTable.Rows.Add(rNew);
        }

        /// <summary>
        /// Validates one staging row, works out whether it would insert or update, and passes both
        /// outcomes to UpdateStatus.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent)
        {
            bool blnCorrect = true;
            bool blnInsertNew = false;

            // StatusDesc is cleared first because later messages are appended with +=; without
            // this reset, a second call on the same row would repeat them.
            if (rCurrent["StatusDesc"] != DBNull.Value && rCurrent["StatusDesc"].ToString().Length > 0)
                rCurrent["StatusDesc"] = DBNull.Value;

            // When FromDebtorCode, ToDebtorCode, FromItemCode and ToItemCode are all filled, the
            // row is matched against the live rules on those four trimmed values, with single
            // quotes doubled for the filter syntax. For example, FromDebtorCode A'B becomes the
            // literal 'A''B' in the filter.
            if ((rCurrent["FromDebtorCode"].ToString().Trim().Length != 0) &&
                (rCurrent["ToDebtorCode"].ToString().Trim().Length != 0) &&
                (rCurrent["FromItemCode"].ToString().Trim().Length != 0) &&
                (rCurrent["ToItemCode"].ToString().Trim().Length != 0))
            {
                DataRow[] foundRow = PriceBookRuleTable.Select("FromDebtorCode ='" + rCurrent["FromDebtorCode"].ToString().Trim().Replace("'", "''")
                                                               + "' AND ToDebtorCode ='" + rCurrent["ToDebtorCode"].ToString().Trim().Replace("'", "''")
                                                               + "' AND FromItemCode ='" + rCurrent["FromItemCode"].ToString().Trim().Replace("'", "''")
                                                               + "' AND ToItemCode ='" + rCurrent["ToItemCode"].ToString().Trim().Replace("'", "''") + "'");

                // No matching rule means an insert. A match makes this an update and copies the
                // first matched rule's RuleNo onto the row.
                if (foundRow.Length == 0)
                {
                    blnInsertNew = true;
                }
                else
                {
                    rCurrent["RuleNo"] = foundRow[0]["RuleNo"];
                }
            }
            else if (rCurrent["RuleNo"].ToString().Length > 0)
            {
                blnInsertNew = false;
            }
            else
            {
                blnInsertNew = true;
            }

            string[] Field = { "RuleNo", "FromDebtorCode", "ToDebtorCode", 
                                 "FromItemCode", "ToItemCode", "Priority"
                             };

            // Checks the six key columns through the base class. A failure clears blnCorrect by
            // ref rather than stopping this method.
            CheckMasterColumns(Field, rCurrent, ref blnCorrect);

            // Set after the lookup above, so it overrides whatever the lookup decided and every
            // row counts as an insert.
            if (myUseProvidedRuleNo == true)
            {
                blnInsertNew = true;
            }

            // Lists 28 columns for length checking: every import column except FromDate, ToDate,
            // IsActive, RuleNo, Priority and RowNo.
            string[] Field2 = {"FROMITEMTYPE","TOITEMTYPE", "FROMITEMGROUP","TOITEMGROUP", "FROMITEMCODE","TOITEMCODE","UOM",
                               "FROMLOCATION","TOLOCATION","FROMPROJNO","TOPROJNO","FROMDEPTNO","TODEPTNO","FROMSALESAGENT",
                               "TOSALESAGENT","FROMPRICECATEGORY","TOPRICECATEGORY","FROMDEBTORTYPE","TODEBTORTYPE","FROMAREACODE",
                               "TOAREACODE","FROMDEBTORCODE","TODEBTORCODE","CURRENCYCODE","DISPLAYTERM","GEQTY", "UNITPRICE","DISCOUNT",
                              }; 

            // Like CheckMasterColumns, this reports failure only through blnCorrect.
            CheckMasterStringLength(Field2, rCurrent, ref blnCorrect);

            //Duplicate Checking    
            if (DuplicateAction != "Update")
            {
                // "1 = 1" is always true, so every condition below can start with AND.
                string strFilter = " 1 = 1 ";

                // Only DBNull takes the "is null" branch; an empty string is compared as ''.
                if (rCurrent["FromDate"] == DBNull.Value)
                {
                    strFilter += " AND FromDate is null ";
                }
                else
                {
                    strFilter += " AND FromDate = '" + rCurrent["FromDate"].ToString() + "' ";
                }

                if (rCurrent["ToDate"] == DBNull.Value)
                {
                    strFilter += " AND ToDate is null ";
                }
                else
                {
                    strFilter += " AND ToDate = '" + rCurrent["ToDate"].ToString() + "' ";
                }

                if (rCurrent["FromItemType"] == DBNull.Value)
                {
                    strFilter += " AND FromItemType is null ";
                }
                else
                {
                    strFilter += " AND FromItemType = '" + rCurrent["FromItemType"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["ToItemType"] == DBNull.Value)
                {
                    strFilter += " AND ToItemType is null ";
                }
                else
                {
                    strFilter += " AND ToItemType = '" + rCurrent["ToItemType"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["FromItemGroup"] == DBNull.Value)
                {
                    strFilter += " AND FromItemGroup is null ";
                }
                else
                {
                    strFilter += " AND FromItemGroup = '" + rCurrent["FromItemGroup"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["ToItemGroup"] == DBNull.Value)
                {
                    strFilter += " AND ToItemGroup is null ";
                }
                else
                {
                    strFilter += " AND ToItemGroup = '" + rCurrent["ToItemGroup"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["FromItemCode"] == DBNull.Value)
                {
                    strFilter += " AND FromItemCode is null ";
                }
                else
                {
                    strFilter += " AND FromItemCode = '" + rCurrent["FromItemCode"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["ToItemCode"] == DBNull.Value)
                {
                    strFilter += " AND ToItemCode is null ";
                }
                else
                {
                    strFilter += " AND ToItemCode = '" + rCurrent["ToItemCode"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["UOM"] == DBNull.Value)
                {
                    strFilter += " AND UOM is null ";
                }
                else
                {
                    strFilter += " AND UOM = '" + rCurrent["UOM"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["FromLocation"] == DBNull.Value)
                {
                    strFilter += " AND FromLocation is null ";
                }
                else
                {
                    strFilter += " AND FromLocation = '" + rCurrent["FromLocation"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["ToLocation"] == DBNull.Value)
                {
                    strFilter += " AND ToLocation is null ";
                }
                else
                {
                    strFilter += " AND ToLocation = '" + rCurrent["ToLocation"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["FromProjNo"] == DBNull.Value)
                {
                    strFilter += " AND FromProjNo is null ";
                }
                else
                {
                    strFilter += " AND FromProjNo = '" + rCurrent["FromProjNo"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["ToProjNo"] == DBNull.Value)
                {
                    strFilter += " AND ToProjNo is null ";
                }
                else
                {
                    strFilter += " AND ToProjNo = '" + rCurrent["ToProjNo"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["FromDeptNo"] == DBNull.Value)
                {
                    strFilter += " AND FromDeptNo is null ";
                }
                else
                {
                    strFilter += " AND FromDeptNo = '" + rCurrent["FromDeptNo"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["ToDeptNo"] == DBNull.Value)
                {
                    strFilter += " AND ToDeptNo is null ";
                }
                else
                {
                    strFilter += " AND ToDeptNo = '" + rCurrent["ToDeptNo"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["FromSalesAgent"] == DBNull.Value)
                {
                    strFilter += " AND FromSalesAgent is null ";
                }
                else
                {
                    strFilter += " AND FromSalesAgent = '" + rCurrent["FromSalesAgent"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["ToSalesAgent"] == DBNull.Value)
                {
                    strFilter += " AND ToSalesAgent is null ";
                }
                else
                {
                    strFilter += " AND ToSalesAgent = '" + rCurrent["ToSalesAgent"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["FromPriceCategory"] == DBNull.Value)
                {
                    strFilter += " AND FromPriceCategory is null ";
                }
                else
                {
                    strFilter += " AND FromPriceCategory = '" + rCurrent["FromPriceCategory"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["ToPriceCategory"] == DBNull.Value)
                {
                    strFilter += " AND ToPriceCategory is null ";
                }
                else
                {
                    strFilter += " AND ToPriceCategory = '" + rCurrent["ToPriceCategory"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["FromDebtorType"] == DBNull.Value)
                {
                    strFilter += " AND FromDebtorType is null ";
                }
                else
                {
                    strFilter += " AND FromDebtorType = '" + rCurrent["FromDebtorType"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["ToDebtorType"] == DBNull.Value)
                {
                    strFilter += " AND ToDebtorType is null ";
                }
                else
                {
                    strFilter += " AND ToDebtorType = '" + rCurrent["ToDebtorType"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["FromAreaCode"] == DBNull.Value)
                {
                    strFilter += " AND FromAreaCode is null ";
                }
                else
                {
                    strFilter += " AND FromAreaCode = '" + rCurrent["FromAreaCode"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["ToAreaCode"] == DBNull.Value)
                {
                    strFilter += " AND ToAreaCode is null ";
                }
                else
                {
                    strFilter += " AND ToAreaCode = '" + rCurrent["ToAreaCode"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["FromDebtorCode"] == DBNull.Value)
                {
                    strFilter += " AND FromDebtorCode is null ";
                }
                else
                {
                    strFilter += " AND FromDebtorCode = '" + rCurrent["FromDebtorCode"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["ToDebtorCode"] == DBNull.Value)
                {
                    strFilter += " AND ToDebtorCode is null ";
                }
                else
                {
                    strFilter += " AND ToDebtorCode = '" + rCurrent["ToDebtorCode"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["CurrencyCode"] == DBNull.Value)
                {
                    strFilter += " AND CurrencyCode is null ";
                }
                else
                {
                    strFilter += " AND CurrencyCode = '" + rCurrent["CurrencyCode"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["DisplayTerm"] == DBNull.Value)
                {
                    strFilter += " AND DisplayTerm is null ";
                }
                else
                {
                    strFilter += " AND DisplayTerm = '" + rCurrent["DisplayTerm"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["GEQty"] == DBNull.Value)
                {
                    strFilter += " AND GEQty is null ";
                }
                else
                {
                    // GEQty, UnitPrice, IsActive and Priority, like the two dates, use their
                    // ToString text without quote doubling.
                    strFilter += " AND GEQty = '" + rCurrent["GEQty"].ToString() + "' ";
                }

                if (rCurrent["UnitPrice"] == DBNull.Value)
                {
                    strFilter += " AND UnitPrice is null ";
                }
                else
                {
                    strFilter += " AND UnitPrice = '" + rCurrent["UnitPrice"].ToString() + "' ";
                }

                if (rCurrent["Discount"] == DBNull.Value)
                {
                    strFilter += " AND Discount is null ";
                }
                else
                {
                    strFilter += " AND Discount = '" + rCurrent["Discount"].ToString().Replace("'", "''") + "' ";
                }

                if (rCurrent["IsActive"] == DBNull.Value)
                {
                    strFilter += " AND IsActive is null ";
                }
                else
                {
                    strFilter += " AND IsActive = '" + rCurrent["IsActive"].ToString() + "' ";
                }

                if (rCurrent["Priority"] == DBNull.Value)
                {
                    strFilter += " AND Priority is null ";
                }
                else
                {
                    strFilter += " AND Priority = '" + rCurrent["Priority"].ToString() + "' ";
                }

                // Only rows already marked New or Update are compared. RowNo excludes the row's
                // own entry, so a row never counts as its own duplicate.
                strFilter += " AND (Status = 'New' OR Status = 'Update') AND RowNo <> '" + rCurrent["RowNo"].ToString() + "'";

                DataRow[] SearchedRows = ImportPriceBookRuleTable.Select(strFilter);

                // BeginEdit and EndEdit group the Status and StatusDesc changes into one edit of
                // the row.
                rCurrent.BeginEdit();

                // A match sets the localized Error code, clears blnCorrect and appends the
                // duplicate message. Otherwise Status becomes the localized New code before
                // UpdateStatus is called.
                if (SearchedRows.Length > 0)
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    blnCorrect = false;
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateRecord) + Environment.NewLine;
                }
                else
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                }
                rCurrent.EndEdit();
            }

            // Runs for every row, including the case where DuplicateAction is "Update" and Status
            // was not set above.
            UpdateStatus(rCurrent, blnCorrect, blnInsertNew);

        }

        /// <summary>
        /// Applies staged rows to the in-memory rules table and then persists them. Rows whose
        /// trimmed Status is New become new rules, rows marked Update overwrite the rule with the
        /// same RuleNo, and any other status is skipped. The result is true if at least one row was
        /// added or changed in memory; it does not report whether SaveData succeeded.
        /// </summary>
        protected override bool Save()
        {
            bool blnSuccess = false;

            foreach (DataRow dr in ImportPriceBookRuleTable.Rows)
            {
                try
                {
                    // A new rule copies only columns whose text is non-empty. DBNull gives an
                    // empty string, so null cells keep the new row's defaults. RowNo is not
                    // copied.
                    if (dr != null && dr["Status"].ToString().Trim() == "New")
                    {
                        DataRow drNew = PriceBookRuleTable.NewRow();

                        if (dr["FromDate"].ToString().Length > 0) { drNew["FromDate"] = dr["FromDate"]; }
                        if (dr["ToDate"].ToString().Length > 0) { drNew["ToDate"] = dr["ToDate"]; }
                        if (dr["FromItemType"].ToString().Length > 0) { drNew["FromItemType"] = dr["FromItemType"]; }
                        if (dr["ToItemType"].ToString().Length > 0) { drNew["ToItemType"] = dr["ToItemType"]; }
                        if (dr["FromItemGroup"].ToString().Length > 0) { drNew["FromItemGroup"] = dr["FromItemGroup"]; }
                        if (dr["ToItemGroup"].ToString().Length > 0) { drNew["ToItemGroup"] = dr["ToItemGroup"]; }
                        if (dr["FromItemCode"].ToString().Length > 0) { drNew["FromItemCode"] = dr["FromItemCode"]; }
                        if (dr["ToItemCode"].ToString().Length > 0) { drNew["ToItemCode"] = dr["ToItemCode"]; }
                        if (dr["UOM"].ToString().Length > 0) { drNew["UOM"] = dr["UOM"]; }
                        if (dr["FromLocation"].ToString().Length > 0) { drNew["FromLocation"] = dr["FromLocation"]; }
                        if (dr["ToLocation"].ToString().Length > 0) { drNew["ToLocation"] = dr["ToLocation"]; }
                        if (dr["FromProjNo"].ToString().Length > 0) { drNew["FromProjNo"] = dr["FromProjNo"]; }
                        if (dr["ToProjNo"].ToString().Length > 0) { drNew["ToProjNo"] = dr["ToProjNo"]; }
                        if (dr["FromDeptNo"].ToString().Length > 0) { drNew["FromDeptNo"] = dr["FromDeptNo"]; }
                        if (dr["ToDeptNo"].ToString().Length > 0) { drNew["ToDeptNo"] = dr["ToDeptNo"]; }
                        if (dr["FromSalesAgent"].ToString().Length > 0) { drNew["FromSalesAgent"] = dr["FromSalesAgent"]; }
                        if (dr["ToSalesAgent"].ToString().Length > 0) { drNew["ToSalesAgent"] = dr["ToSalesAgent"]; }
                        if (dr["FromPriceCategory"].ToString().Length > 0) { drNew["FromPriceCategory"] = dr["FromPriceCategory"]; }
                        if (dr["ToPriceCategory"].ToString().Length > 0) { drNew["ToPriceCategory"] = dr["ToPriceCategory"]; }
                        if (dr["FromDebtorType"].ToString().Length > 0) { drNew["FromDebtorType"] = dr["FromDebtorType"]; }
                        if (dr["ToDebtorType"].ToString().Length > 0) { drNew["ToDebtorType"] = dr["ToDebtorType"]; }
                        if (dr["FromAreaCode"].ToString().Length > 0) { drNew["FromAreaCode"] = dr["FromAreaCode"]; }
                        if (dr["ToAreaCode"].ToString().Length > 0) { drNew["ToAreaCode"] = dr["ToAreaCode"]; }
                        if (dr["FromDebtorCode"].ToString().Length > 0) { drNew["FromDebtorCode"] = dr["FromDebtorCode"]; }
                        if (dr["ToDebtorCode"].ToString().Length > 0) { drNew["ToDebtorCode"] = dr["ToDebtorCode"]; }
                        if (dr["CurrencyCode"].ToString().Length > 0) { drNew["CurrencyCode"] = dr["CurrencyCode"]; }
                        if (dr["DisplayTerm"].ToString().Length > 0) { drNew["DisplayTerm"] = dr["DisplayTerm"]; }
                        if (dr["GEQty"].ToString().Length > 0) { drNew["GEQty"] = dr["GEQty"]; }
                        if (dr["UnitPrice"].ToString().Length > 0) { drNew["UnitPrice"] = dr["UnitPrice"]; }
                        if (dr["Discount"].ToString().Length > 0) { drNew["Discount"] = dr["Discount"]; }
                        if (dr["IsActive"].ToString().Length > 0) { drNew["IsActive"] = dr["IsActive"]; }
                        if (dr["RuleNo"].ToString().Length > 0) { drNew["RuleNo"] = dr["RuleNo"]; }
                        if (dr["Priority"].ToString().Length > 0) { drNew["Priority"] = dr["Priority"]; }
                       
                        // Adding the row can throw on constraint or type errors; the catch blocks
                        // below then record the message and leave IsImported unset.
                        PriceBookRuleTable.Rows.Add(drNew);

                        // IsImported is set only after the row has been added, so rows that failed
                        // keep it unset.
                        dr["IsImported"] = true;
                        blnSuccess = true;
                    }
                    else if (dr != null && dr["Status"].ToString().Trim() == "Update")
                    {
                        // RuleNo is placed in the filter unquoted, as a number. An empty RuleNo
                        // leaves the expression incomplete, and the resulting exception ends up in
                        // StatusDesc through the catch below.
                        DataRow[] SelectedPriceBookRuleRow = PriceBookRuleTable.Select("RuleNo = " + dr["RuleNo"]);

                        // If no rule has that RuleNo, nothing changes and IsImported stays unset
                        // for the row.
                        if (SelectedPriceBookRuleRow.Length > 0)
                        {
                            // Only non-null, non-blank cells overwrite the stored value, so blank
                            // cells keep the existing rule's data. Most values are written as
                            // strings and converted by the column; GEQty and UnitPrice go through
                            // CYDETOR.Data.Convert.ToDecimal, and IsActive is copied as is.
                            if (dr["FromDate"] != DBNull.Value && dr["FromDate"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["FromDate"] = (dr["FromDate"].ToString()); }
                            if (dr["ToDate"] != DBNull.Value && dr["ToDate"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["ToDate"] = (dr["ToDate"].ToString()); }
                            if (dr["FromItemType"] != DBNull.Value && dr["FromItemType"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["FromItemType"] = (dr["FromItemType"].ToString()); }
                            if (dr["ToItemType"] != DBNull.Value && dr["ToItemType"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["ToItemType"] = (dr["ToItemType"].ToString()); }
                            if (dr["FromItemGroup"] != DBNull.Value && dr["FromItemGroup"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["FromItemGroup"] = (dr["FromItemGroup"].ToString()); }
                            if (dr["ToItemGroup"] != DBNull.Value && dr["ToItemGroup"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["ToItemGroup"] = (dr["ToItemGroup"].ToString()); }
                            if (dr["FromItemCode"] != DBNull.Value && dr["FromItemCode"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["FromItemCode"] = (dr["FromItemCode"].ToString()); }
                            if (dr["ToItemCode"] != DBNull.Value && dr["ToItemCode"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["ToItemCode"] = (dr["ToItemCode"].ToString()); }
                            if (dr["UOM"] != DBNull.Value && dr["UOM"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["UOM"] = (dr["UOM"].ToString()); }
                            if (dr["FromLocation"] != DBNull.Value && dr["FromLocation"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["FromLocation"] = (dr["FromLocation"].ToString()); }
                            if (dr["ToLocation"] != DBNull.Value && dr["ToLocation"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["ToLocation"] = (dr["ToLocation"].ToString()); }
                            if (dr["FromProjNo"] != DBNull.Value && dr["FromProjNo"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["FromProjNo"] = (dr["FromProjNo"].ToString()); }
                            if (dr["ToProjNo"] != DBNull.Value && dr["ToProjNo"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["ToProjNo"] = (dr["ToProjNo"].ToString()); }
                            if (dr["FromDeptNo"] != DBNull.Value && dr["FromDeptNo"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["FromDeptNo"] = (dr["FromDeptNo"].ToString()); }
                            if (dr["ToDeptNo"] != DBNull.Value && dr["ToDeptNo"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["ToDeptNo"] = (dr["ToDeptNo"].ToString()); }
                            if (dr["FromSalesAgent"] != DBNull.Value && dr["FromSalesAgent"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["FromSalesAgent"] = (dr["FromSalesAgent"].ToString()); }
                            if (dr["ToSalesAgent"] != DBNull.Value && dr["ToSalesAgent"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["ToSalesAgent"] = (dr["ToSalesAgent"].ToString()); }
                            if (dr["FromPriceCategory"] != DBNull.Value && dr["FromPriceCategory"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["FromPriceCategory"] = (dr["FromPriceCategory"].ToString()); }
                            if (dr["ToPriceCategory"] != DBNull.Value && dr["ToPriceCategory"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["ToPriceCategory"] = (dr["ToPriceCategory"].ToString()); }
                            if (dr["FromDebtorType"] != DBNull.Value && dr["FromDebtorType"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["FromDebtorType"] = (dr["FromDebtorType"].ToString()); }
                            if (dr["ToDebtorType"] != DBNull.Value && dr["ToDebtorType"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["ToDebtorType"] = (dr["ToDebtorType"].ToString()); }
                            if (dr["FromAreaCode"] != DBNull.Value && dr["FromAreaCode"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["FromAreaCode"] = (dr["FromAreaCode"].ToString()); }
                            if (dr["ToAreaCode"] != DBNull.Value && dr["ToAreaCode"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["ToAreaCode"] = (dr["ToAreaCode"].ToString()); }
                            if (dr["FromDebtorCode"] != DBNull.Value && dr["FromDebtorCode"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["FromDebtorCode"] = (dr["FromDebtorCode"].ToString()); }
                            if (dr["ToDebtorCode"] != DBNull.Value && dr["ToDebtorCode"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["ToDebtorCode"] = (dr["ToDebtorCode"].ToString()); }
                            if (dr["CurrencyCode"] != DBNull.Value && dr["CurrencyCode"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["CurrencyCode"] = (dr["CurrencyCode"].ToString()); }
                            if (dr["DisplayTerm"] != DBNull.Value && dr["DisplayTerm"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["DisplayTerm"] = (dr["DisplayTerm"].ToString()); }
                            if (dr["GEQty"] != DBNull.Value && dr["GEQty"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["GEQty"] = (CYDETOR.Data.Convert.ToDecimal(dr["GEQty"])); }
                            if (dr["UnitPrice"] != DBNull.Value && dr["UnitPrice"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["UnitPrice"] = (CYDETOR.Data.Convert.ToDecimal(dr["UnitPrice"])); }
                            if (dr["Discount"] != DBNull.Value && dr["Discount"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["Discount"] = (dr["Discount"].ToString()); }
                            if (dr["Priority"] != DBNull.Value && dr["Priority"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["Priority"] = (dr["Priority"].ToString()); }
                            if (dr["IsActive"] != DBNull.Value && dr["IsActive"].ToString().Trim() != "") { SelectedPriceBookRuleRow[0]["IsActive"] = dr["IsActive"]; }
                            
                            dr["IsImported"] = true;
                            blnSuccess = true;
                        }
                    }
                }
                catch (CYDETOR.Application.AppException appEx)
                {
                    dr["StatusDesc"] = appEx.Message;
                }
                catch (Exception ex)
                {
                    dr["StatusDesc"] = ex.Message;
                }
            }

            // Persistence happens once, after every row has been applied. In this class SaveData
            // does nothing.
            SaveData();

            // Runs after SaveData on the whole staging table, using the IsImported flags set
            // above.
            CleanSuccessedRow(ImportPriceBookRuleTable);

            // blnSuccess is only ever set to true, so one applied row is enough even if later rows
            // failed.
            return blnSuccess;
        }

        /// <summary>
        /// Looks for objToCheck in one column of checkingTable: DebtorCode for FromDebtorCode or
        /// ToDebtorCode, and ItemCode for any other name, so UOM for example also maps to ItemCode.
        /// Rows are scanned in order with object Equals, so the value's type must match the
        /// column's type. The scan stops at the first match.
        /// </summary>
        public bool IsContainInTable(DataTable checkingTable, string colName, object objToCheck)
        {
            //Return false means not found in the table

            bool blnReturn = false;

            if (colName == "FromDebtorCode" || colName == "ToDebtorCode")
            {
                colName = "DebtorCode";
            }
            else
            {
                colName = "ItemCode";
            }

            foreach (DataRow r in checkingTable.Rows)
            {   
                if (r[colName].Equals(objToCheck))
                {
                    blnReturn = true;
                    break;
                }
            }

            return blnReturn;
        }

        /// <summary>
        /// These counts use the localized status codes, as UpdateDataSet sets them.
        /// </summary>
        public int CalculateNewStatus()
        {
            // Single quotes in the localized text are doubled so that it stays a valid filter
            // literal.
            return ImportPriceBookRuleTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'").Length;
        }

        public int CalculateUpdateStatus()
        {
            return ImportPriceBookRuleTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'").Length;
        }

        public int CalculateErrorStatus()
        {
            return ImportPriceBookRuleTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'").Length;
        }

        /// <summary>
        /// The base version has no schema, so CreateInternalTable passes null to SetFieldsLength
        /// unless a subclass overrides this.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        /// <summary>
        /// Empty here; the SQL subclass fills myDBPriceBookRuleDataSet.
        /// </summary>
        protected virtual void LoadPriceBookRuleTable()
        {
        }

        /// <summary>
        /// Empty here; the SQL subclass writes myDBPriceBookRuleDataSet inside a transaction.
        /// </summary>
        protected virtual void SaveData()
        {
        }
    }
}
