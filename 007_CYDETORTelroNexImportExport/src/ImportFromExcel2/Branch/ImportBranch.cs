/*
 * Imports branch records, each keyed by an account number plus a branch code, from an import table
 * into the Branch table. Create builds the SQL subclass, sets the settings, the must-have columns
 * and the UDF table, then builds the import table. Process reloads the branch tables and fills the
 * master table, which AssignIntoTable shapes like the database's Branch columns. UpdateDataSet
 * validates one master row and sets its status, and Save inserts or updates every row not marked
 * as an error before SaveData writes the changes. The shared myDBBranchDataSet stays null until
 * LoadBranchTable runs, so the DefaultImportBranch and BranchTable properties depend on that call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Branch
{
    public class ImportBranch : ImportMaster
    {
        /// <summary>
        /// Name of the table in myDBBranchDataSet that holds the Branch schema, which
        /// AssignIntoTable uses as the shape of the master table.
        /// </summary>
        protected const string DEFAULTBRANCHTABLE = "DefaultBranch";
        /// <summary>
        /// Holds both the schema table and the Branch data table; a subclass creates and fills it
        /// in LoadBranchTable.
        /// </summary>
        protected DataSet myDBBranchDataSet = null;
        /// <summary>
        /// UDF definitions for the branch table; their values travel in columns named "UDF_" plus
        /// the field name.
        /// </summary>
        UDFTable myBranchUDFTable;

        public DataTable ImportBranchTable
        {
            get { return myMasterTable; }
        }

        public DataTable DefaultImportBranch
        {
            get { return myDBBranchDataSet.Tables[DEFAULTBRANCHTABLE]; }
        }

        public DataTable BranchTable
        {
            get { return myDBBranchDataSet.Tables[BRANCHTABLENAME]; }
        }

        /// <summary>
        /// Only the SQL server type yields an instance; any other type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static ImportBranch Create(DBSetting dbSetting)
        {
            ImportBranch result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new ImportBranchSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            result.myDBSetting = dbSetting;
            result.myFieldMustHave = new string[] { "ACCNO", "BRANCHCODE" };

            result.myBranchUDFTable = new UDFTable(BRANCHTABLENAME, dbSetting);

            // Must follow the assignments above, because it adds the UDF fields and loads the
            // schema through myDBSetting.
            result.CreateInternalTable();
            result.LoadFKDataSet();
            return result;
        }

        /// <summary>
        /// Declares the fixed import columns. RowNo is the only one that InsertIntoTable does not
        /// copy into the master table.
        /// </summary>
        internal ImportBranch()
        {
            ColumnField[] fields = new ColumnField[]{
            new StringField("AccNo", true, null, ""),
            new StringField("BranchCode", true, null, ""),            
			new StringField("BranchName", true, null, ""),
			new StringField("Address1", true, null,""),
			new StringField("Address2", true, null,""),
			new StringField("Address3", true, null,""),
			new StringField("Address4", true, null,""),
			new StringField("PostCode", true, null,""),
			new StringField("Contact", true, null,""),
			new StringField("Phone1", true, null,""),
			new StringField("Phone2", true, null,""),
			new StringField("Fax1", true, null,""),
			new StringField("Fax2", true, null,""),
			new StringField("AreaCode", true, null,""),
			new StringField(SALESAGENTTABLENAME, true, null,""),
			new StringField(PURCHASEAGENTTABLENAME, true, null,""),
			new BoolField("IsActive", true,true, ""),
			new StringField("EmailAddress", true, null,""),
			new Int32Field("RowNo", true, null, "")
		    };
            myFields.AddRange(fields);
        }

        private void CreateInternalTable()
        {
            // Runs before the column loop, so any fields it appends to myFields also get columns.
            AddUDFFields(myBranchUDFTable, "UDF_");

            // The base version returns null; ImportBranchSQL loads the Branch schema, including
            // its UDF columns.
            DataSet tableScheme = LoadTableScheme();

            myImportTable = new DataTable();
            foreach (ColumnField field in myFields)
            {
                myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));

                // Only string columns take their maximum length from the schema.
                if (field.Type == typeof(string))
                {
                    SetFieldsLength(tableScheme, field);
                }
            }
        }

        /// <summary>
        /// Returns true only when at least one row reached the master table; with an empty import
        /// it returns false.
        /// </summary>
        protected override bool Process()
        {
            LoadBranchTable();
            InsertIntoDataSet();

            if (myMasterTable.Rows.Count > 0)
                return true;

            return false;
        }

        protected override void AssignIntoTable()
        {
            // Clone copies the column structure of the database schema table but none of its rows,
            // so master columns get Branch types before nulls are allowed for incomplete input.
            myMasterTable = DefaultImportBranch.Clone();
            SetColumnAllowNull(myMasterTable);
            AddInfoColumnToMasterTable();

            foreach (DataRow rCurrent in myImportTable.Rows)
            {
                InsertIntoTable(rCurrent);
            }
        }

        private void InsertIntoTable(DataRow rCurrent)
        {
            DataRow rMaster = myMasterTable.NewRow();
            // UDF columns are not listed here; SetUDFField copies them separately below.
            string[] ColumnFields = new string[]{	"AccNo",
													"BranchCode",
													"BranchName",
													"Address1",
													"Address2",
													"Address3",
													"Address4",
													"PostCode",
													"Contact",
													"Phone1",
													"Phone2",
													"Fax1",
													"Fax2",
													"AreaCode",
													SALESAGENTTABLENAME,
													PURCHASEAGENTTABLENAME,
													"IsActive",
													"EmailAddress"
												};
            AssignCorrectDataTypeAndColumnLength(rCurrent, rMaster, myMasterTable, ColumnFields);

            SetUDFField(myBranchUDFTable, rCurrent, rMaster);

            myMasterTable.Rows.Add(rMaster);
        }

        /// <summary>
        /// Validation builds up isContinue across several checks, and any check can clear it.
        /// isNewRow records whether the key pair is missing from the database, and UpdateStatus
        /// receives both flags.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent)
        {
            bool isContinue = true;
            bool isNewRow = false;

            // The old description is cleared first, so the += below does not stack messages from
            // an earlier validation pass.
            if ((rCurrent["StatusDesc"] != System.DBNull.Value) && (rCurrent["StatusDesc"].ToString().Length != 0))
            {
                rCurrent["StatusDesc"] = System.DBNull.Value;
            }

            // A row counts as new only when AccNo is non-empty and no database branch has the
            // trimmed AccNo and BranchCode; values are escaped for the Select filter. With an
            // empty AccNo the row is never new, so the required-column check is skipped.
            if ((rCurrent["AccNo"].ToString().Trim().Trim().Length != 0) && (BranchTable.Select("AccNo ='" + StringHelper.ToSingleQuoteString(rCurrent["AccNo"].ToString().Trim()) + "' AND BranchCode ='" + StringHelper.ToSingleQuoteString(rCurrent["BranchCode"].ToString().Trim()) + "'").Length == 0))
            {
                isNewRow = true;
            }

            string[] FKColumns = new string[] { "AccNo", "AreaCode", SALESAGENTTABLENAME, PURCHASEAGENTTABLENAME };
            CheckMasterColumns(FKColumns, rCurrent, ref isContinue);

            // The required check runs only for new rows; updates to existing branches may leave
            // these cells empty.
            if (isNewRow)
            {
                string[] RequiredCols = new string[] { "BranchCode", "AccNo" };
                CheckRequiredColumn(RequiredCols, rCurrent, ref isContinue);
            }

            // EmailAddress and RowNo are not in this length check.
            string[] MaxLengthCols = new string[] { 	"ACCNO",
													"BRANCHCODE",
													"BRANCHNAME",
													"ADDRESS1",
													"ADDRESS2",
													"ADDRESS3",
													"ADDRESS4",
													"POSTCODE",
													"CONTACT",
													"PHONE1",
													"PHONE2",
													"FAX1",
													"FAX2",
													"AREACODE",
													"SALESAGENT",
													"PURCHASEAGENT",
													"ISACTIVE"
												};

            CheckMasterStringLength(MaxLengthCols, rCurrent, ref isContinue);

            CheckUDFRequiredField(myBranchUDFTable, rCurrent, ref isContinue);

            if (isContinue == true)
            {
                // Looks for rows in the import that have the same untrimmed key and status NEW.
                // For example, if two rows both carry AccNo A1 and BranchCode HQ, the first one
                // validated becomes NEW, and the second then finds it and is marked as an error.
                DataRow[] ExistRows = ImportBranchTable.Select("BranchCode = '" + StringHelper.ToSingleQuoteString(rCurrent["BranchCode"].ToString()) + "' and AccNo = '" + StringHelper.ToSingleQuoteString(rCurrent["AccNo"].ToString()) + "' and status = 'NEW'");

                rCurrent.BeginEdit();
                // The row may match its own filter, so it is excluded from the duplicate test.
                if (Array.Exists(ExistRows, delegate(DataRow r) { return r != rCurrent; }))
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    rCurrent["StatusDesc"] += "Account Number and Branch Code exists in another row.";
                    isContinue = false;
                }
                else
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                }

                rCurrent.EndEdit();
            }

            UpdateStatus(rCurrent, isContinue, isNewRow);
        }

        /// <summary>
        /// Rows whose status is the localized error code are skipped; every other row is inserted
        /// or updated. IsImported is set on them before SaveData writes and CleanSuccessedRow runs.
        /// </summary>
        protected override bool Save()
        {
            foreach (DataRow rCurrent in ImportBranchTable.Rows)
            {
                // Find relies on the AccNo plus BranchCode primary key set in LoadBranchTable;
                // null means the branch is new.
                DataRow rBranch = BranchTable.Rows.Find(new object[] { rCurrent["AccNo"], rCurrent["BranchCode"] });

                if (rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error))
                {
                    if (rBranch == null)
                    {
                        DataRow rNewBranch = BranchTable.NewRow();
                        AssignBranch(rNewBranch, rCurrent, true);
                        BranchTable.Rows.Add(rNewBranch);
                    }
                    else
                    {
                        AssignBranch(rBranch, rCurrent, false);
                    }
                    rCurrent["IsImported"] = true;
                }
            }

            SaveData();
            CleanSuccessedRow(ImportBranchTable);
            return true;
        }
        
        /// <summary>
        /// The key columns and LastUpdate 0 are written only for new rows. Each optional text
        /// column receives the import value, or DBNull when its text is empty, so a blank cell
        /// clears existing data in an update.
        /// </summary>
        private void AssignBranch(DataRow rBranch, DataRow rCurrent, bool isNew)
        {
            rBranch.BeginEdit();

            if (isNew)
            {
                rBranch["AccNo"] = rCurrent["AccNo"];
                rBranch["BranchCode"] = rCurrent["BranchCode"];                
                rBranch["IsActive"] = rCurrent["IsActive"];
                rBranch["LastUpdate"] = 0;
            }

            if (rCurrent["BranchName"].ToString().Length > 0)
            {
                rBranch["BranchName"] = rCurrent["BranchName"];
            }
            else
            {
                rBranch["BranchName"] = System.DBNull.Value;
            }

            if (rCurrent["Address1"].ToString().Length > 0)
            {
                rBranch["Address1"] = rCurrent["Address1"];
            }
            else
            {
                rBranch["Address1"] = System.DBNull.Value;
            }

            if (rCurrent["Address2"].ToString().Length > 0)
            {
                rBranch["Address2"] = rCurrent["Address2"];
            }
            else
            {
                rBranch["Address2"] = System.DBNull.Value;
            }

            if (rCurrent["Address3"].ToString().Length > 0)
            {
                rBranch["Address3"] = rCurrent["Address3"];
            }
            else
            {
                rBranch["Address3"] = System.DBNull.Value;
            }

            if (rCurrent["Address4"].ToString().Length > 0)
            {
                rBranch["Address4"] = rCurrent["Address4"];
            }
            else
            {
                rBranch["Address4"] = System.DBNull.Value;
            }

            if (rCurrent["PostCode"].ToString().Length > 0)
            {
                rBranch["PostCode"] = rCurrent["PostCode"];
            }
            else
            {
                rBranch["PostCode"] = System.DBNull.Value;
            }

            if (rCurrent["Contact"].ToString().Length > 0)
            {
                rBranch["Contact"] = rCurrent["Contact"];
            }
            else
            {
                rBranch["Contact"] = System.DBNull.Value;
            }

            if (rCurrent["Phone1"].ToString().Length > 0)
            {
                rBranch["Phone1"] = rCurrent["Phone1"];
            }
            else
            {
                rBranch["Phone1"] = System.DBNull.Value;
            }

            if (rCurrent["Phone2"].ToString().Length > 0)
            {
                rBranch["Phone2"] = rCurrent["Phone2"];
            }
            else
            {
                rBranch["Phone2"] = System.DBNull.Value;
            }

            if (rCurrent["Fax1"].ToString().Length > 0)
            {
                rBranch["Fax1"] = rCurrent["Fax1"];
            }
            else
            {
                rBranch["Fax1"] = System.DBNull.Value;
            }

            if (rCurrent["Fax2"].ToString().Length > 0)
            {
                rBranch["Fax2"] = rCurrent["Fax2"];
            }
            else
            {
                rBranch["Fax2"] = System.DBNull.Value;
            }

            if (rCurrent["AreaCode"].ToString().Length > 0)
            {
                rBranch["AreaCode"] = rCurrent["AreaCode"];
            }
            else
            {
                rBranch["AreaCode"] = System.DBNull.Value;
            }

            if (rCurrent[SALESAGENTTABLENAME].ToString().Length > 0)
            {
                rBranch[SALESAGENTTABLENAME] = rCurrent[SALESAGENTTABLENAME];
            }
            else
            {
                rBranch[SALESAGENTTABLENAME] = System.DBNull.Value;
            }

            if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Length > 0)
            {
                rBranch[PURCHASEAGENTTABLENAME] = rCurrent[PURCHASEAGENTTABLENAME];
            }
            else
            {
                rBranch[PURCHASEAGENTTABLENAME] = System.DBNull.Value;
            }

            // Only the exact text "T" stays active. "t", "True", "Y" or an empty cell all become
            // "F".
            if (rCurrent["IsActive"].ToString() == "T")
            {
                rBranch["IsActive"] = "T";
            }
            else
            {
                rBranch["IsActive"] = "F";
            }

            if (rCurrent["EmailAddress"].ToString().Length > 0)
            {
                rBranch["EmailAddress"] = rCurrent["EmailAddress"];
            }
            else
            {
                rBranch["EmailAddress"] = System.DBNull.Value;
            }

            // UDF values are copied only when not DBNull, so a null UDF cell keeps the branch's
            // existing value.
            for (int j = 0; j < myBranchUDFTable.Count; j++)
            {
                Field udf = myBranchUDFTable[j];
                if (rCurrent["UDF_" + udf.Name] != System.DBNull.Value)
                {
                    rBranch["UDF_" + udf.Name] = rCurrent["UDF_" + udf.Name];
                }
            }

            rBranch.EndEdit();
        }
        
        /// <summary>
        /// Hooks for the database-specific subclass; the base versions return null or do nothing.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        protected virtual void LoadBranchTable()
        {
        }

        protected virtual void SaveData()
        {
        }
    }
}
