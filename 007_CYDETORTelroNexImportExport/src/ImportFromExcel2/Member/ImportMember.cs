/*
 * Imports member records from a spreadsheet in stages. Create builds the import columns and loads
 * foreign-key data, and Process loads the Member data before calling InsertIntoDataSet.
 * AssignIntoTable copies each import row into a master table shaped like the DefaultMember query.
 * UpdateDataSet validates a row and marks it as new or existing, and Save writes every row not
 * marked Error through the member maintenance command. myDBMemberDataSet stays null until
 * LoadMemberTable runs, so DefaultImportMember and MemberTable can only be read after that point.
 */
using System;
using System.Data;
using CYDETOR.Data;
using System.Collections.Generic;
using System.Diagnostics;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Member
{
    public class ImportMember:  ImportMaster
    {
        /// <summary>
        /// Table name under which LoadMemberTable stores the schema-only DefaultMember query.
        /// DefaultImportMember reads it, and AssignIntoTable clones it.
        /// </summary>
        protected const string DEFAULTMEMBERTABLENAME = "DefaultMember";
        
        /// <summary>
        /// Holds the DefaultMember schema and the full Member table, both keyed on MemberNo. It is
        /// filled by LoadMemberTable.
        /// </summary>
        protected DataSet myDBMemberDataSet = null;
        private UDFTable myMemberUDFTable = null;

        #region Import Job Properties
        public DataTable ImportMemberTable
        {
            get { return myMasterTable; }
        }

        public DataTable DefaultImportMember
        {
            get { return myDBMemberDataSet.Tables[DEFAULTMEMBERTABLENAME]; }
        }
        
        #region Define Database Column
        public DataTable MemberTable
        {
            get { return myDBMemberDataSet.Tables[MEMBERTABLENAME]; }
        }
        #endregion

        #endregion

        /// <summary>
        /// Only DBServerType.SQL produces an instance. Any other type calls the setting's exception
        /// method instead. The setting and UDF table are assigned before CreateInternalTable
        /// because it reads both, through AddUDFFields and LoadTableScheme.
        /// </summary>
        public static ImportMember Create(DBSetting dbSetting)
        {
            ImportMember importMember = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                importMember = new ImportMemberSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            importMember.myDBSetting = dbSetting;
            importMember.myMemberUDFTable = new UDFTable(MEMBERTABLENAME, dbSetting);
            
            importMember.CreateInternalTable();
            importMember.LoadFKDataSet();
            
            return importMember;
        }

        internal ImportMember()
        {
            // The nullable flag and default for each import column. OpeningPoints is the only
            // non-nullable field, with a default of 0. RowNo is an Int32 column.
            ColumnField[] columns = new ColumnField[]{
                new StringField("MemberNo", true, "", ""),
                new StringField(MEMBERTYPETABLENAME, true, null, ""),
                new StringField("ID", true, null, ""),
                new StringField("Name", true, null, ""),
                new StringField("Address1", true, null, ""),
                new StringField("Address2", true, null, ""),
                new StringField("Address3", true, null, ""),
                new StringField("Address4", true, null, ""),
                new StringField("PostCode", true, null, ""),
                new StringField("AreaCode", true, null, ""),
                new BoolField("Individual", true, false, ""),
                new StringField(RACETABLENAME, true, null, ""),
                new StringField("DOB", true, null, ""),
                new StringField("DebtorCode", true, null, ""),
                new StringField("CompanyName", true, null, ""),
                new StringField(DEPARTMENTTABLENAME, true, null, ""),
                new StringField("Title", true, null, ""),
                new StringField("MobilePhone", true, null, ""),
                new StringField("DirectPhone", true, null, ""),
                new StringField("DirectFax", true, null, ""),
                new StringField("EmailAddress", true, null, ""),
                new StringField("IMAddress", true, null, ""),
                new StringField("Note", true, null, ""),
                new StringField("Gender", true, null, ""),
                new StringField("CreatedUserID", true, null, ""),
                new StringField("LastModifiedUserID", true, null, ""),
                new StringField("Photo", true, null, ""),
                new BoolField("IsActive", true, false, ""),
                new DateTimeField("RegisterDate", true, null, ""),
                new DateTimeField("ExpiryDate", true, null, ""),
                new DateTimeField("CreatedTime", true, null, ""),
                new DateTimeField("LastModified", true, null, ""),
                new DecimalField("OpeningPoints", false, 0, ""),
                new Int32Field("RowNo", true,null, "")
                    };
            myFields.AddRange(columns);
        }

        private void CreateInternalTable()
        {
            //Create UDF field
            AddUDFFields(myMemberUDFTable, "UDF_");

            //Get the scheme structure
            DataSet TableColumnScheme = LoadTableScheme();

            // One import column per entry in myFields, including any fields AddUDFFields added.
            // String columns also get a maximum length from the schema, so over-long cell text can
            // be caught.
            myImportTable = new DataTable();
            foreach (ColumnField field in myFields)
            {
                myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));
                //if field is string type, eg. nvarchar or varchar, need to get it's DataTypeLength, 
                //to determine how long it can hold
                if (field.Type == typeof(string))
                {
                    SetFieldsLength(TableColumnScheme, field);
                }
            }
        }

        /// <summary>
        /// LoadMemberTable must run first because the later steps read DefaultImportMember and
        /// MemberTable. The result is true when at least one row reached the master table.
        /// </summary>
        protected override bool Process()
        {
            LoadMemberTable();
            
            InsertIntoDataSet();            
                       
            if (myMasterTable.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        protected override void AssignIntoTable()
        {
            //Get file columns from excel
            myMasterTable = DefaultImportMember.Clone();
            SetColumnAllowNull(myMasterTable);

            AddInfoColumnToMasterTable();

            foreach (DataRow rCurrent in myImportTable.Rows)
            {
               InsertIntoTable(rCurrent);
            }
        }

        /// <summary>
        /// Insert into system table
        /// </summary>
        /// <param name="rCurrent">Data to insert</param>
        private void InsertIntoTable(DataRow rCurrent)
        {
            DataRow drTarget = myMasterTable.NewRow();

            // CreatedUserID, LastModifiedUserID, CreatedTime and LastModified are import columns
            // but are left out here. Their spreadsheet values are never copied into the master
            // row.
            string[] columns = new string[]{"MemberNo",
                                  MEMBERTYPETABLENAME,
                                  "ID",                                
                                  "Name",
                                  "Address1",
                                  "Address2",
                                  "Address3",
                                  "Address4",
                                  "PostCode",
                                  "AreaCode",
                                  "Individual",
                                  RACETABLENAME,
                                  "DOB",
                                  "DebtorCode",
                                  "CompanyName",
                                  DEPARTMENTTABLENAME,
                                  "Title",
                                  "MobilePhone",
                                  "DirectPhone",
                                  "DirectFax",
                                  "EmailAddress",
                                  "IMAddress",
                                  "Note",
                                  "Gender",
                                  "Photo",
                                  "IsActive",
                                  "RegisterDate",
                                  "ExpiryDate",
                                  "OpeningPoints",
                                  "RowNo"
                                  };
            
            AssignCorrectDataTypeAndColumnLength(rCurrent, drTarget, myMasterTable, columns);            

            //Assign UDF fields
            SetUDFField(myMemberUDFTable, rCurrent, drTarget);

            myMasterTable.Rows.Add(drTarget);

            
        }

        public override void UpdateDataSet(DataRow rCurrent)
        {
            // The argument name passed to the exception is "row", not the parameter name.
            if (rCurrent == null) throw new ArgumentNullException("row");

            bool isValid = true;
            bool isAdd = false;
            
            // Clears the message from an earlier validation pass, so only messages from this check
            // remain.
            if (rCurrent["StatusDesc"] != DBNull.Value && rCurrent["StatusDesc"].ToString().Length > 0)
                rCurrent["StatusDesc"] = DBNull.Value;

            // The row counts as an add only when MemberNo is non-blank and the key lookup in the
            // loaded Member table misses. A blank MemberNo leaves isAdd false.
            if (rCurrent["MemberNo"].ToString().Trim().Trim().Length > 0)
            {
                if (MemberTable.Rows.Find(rCurrent["MemberNo"]) == null)
                    isAdd = true;                
           }

            //Check valid of master columns
            string[] masterCols = new string[] { "MemberNo", MEMBERTYPETABLENAME, RACETABLENAME, "AddDebtor", "AddArea" };
            // Runs these checks in order and passes isValid by reference, so any failing check can
            // set it to false.
            CheckMasterColumns(masterCols, rCurrent,ref isValid);

            string[] reqCols = new string[] { MEMBERTYPETABLENAME };
            // Member type is the only column required to have a value.
            CheckRequiredColumn(reqCols, rCurrent, ref isValid);

            UpdateStatus(rCurrent, isValid, isAdd);


        }

        protected override bool Save()
        {
            bool ok = false;

            // One command is created and its browse table loaded once, then reused for every row.
            TelroNex.GeneralMaint.MemberMaintenance.MemberCommand cmd = TelroNex.GeneralMaint.MemberMaintenance.MemberCommand.Create(myDBSetting);
            cmd.LoadBrowseTable();

            foreach (DataRow rCurrent in ImportMemberTable.Rows)
            {
                // The Status comparison ignores case, so "error" and "ERROR" also skip the row.
                if (rCurrent["Status"].ToString().Equals("Error", StringComparison.OrdinalIgnoreCase) == false)
                {
                    TelroNex.GeneralMaint.MemberMaintenance.MemberEntity member = cmd.GetMember(rCurrent["MemberNo"].ToString());
                    // An unknown MemberNo gets a fresh entity, so the same loop both inserts and
                    // updates.
                    if (member == null)
                    {
                        member = cmd.NewMember(false);
                    }

                    DataRow mainRow = member.MemberTable.Rows[0];
                    foreach (DataColumn column in ImportMemberTable.Columns)
                    {
                        // Columns are matched by name. CreatedTime and CreatedUserID are never
                        // overwritten, and import columns the member table lacks are skipped.
                        if (!(column.ColumnName.Equals("CreatedTime", StringComparison.OrdinalIgnoreCase) || column.ColumnName.Equals("CreatedUserID", StringComparison.OrdinalIgnoreCase)))
                        {
                            if (member.MemberTable.Columns.Contains(column.ColumnName) == true)
                                mainRow[column.ColumnName] = rCurrent[column.ColumnName];
                        }
                    }

                    //UDF field
                    for (int i = 0; i < myMemberUDFTable.Count; i++)
                    {
                        CYDETOR.TelroNex.UDF.Field udfField = myMemberUDFTable[i];
                        // Only non-null UDF cells are assigned. An empty cell leaves the member's
                        // existing UDF value in place.
                        if (rCurrent["UDF_" + udfField.Name] != DBNull.Value)
                            member.UDF[udfField.Name] = rCurrent["UDF_" + udfField.Name];
                    }
                    

                    // Only ArgumentException is caught and recorded in StatusDesc; other
                    // exceptions leave Save. For example, with three rows where one is Error, one
                    // fails and one saves, the result is true.
                    try
                    {
                        member.Save();
                        rCurrent["IsImported"] = true;
                        ok = true;
                    }
                    catch (ArgumentException e)
                    {
                        rCurrent["StatusDesc"] = e.Message;
                    }

                }
            }

            // Called after the loop, so every row's result is recorded before successful rows are
            // cleaned.
            CleanSuccessedRow(ImportMemberTable);

            return ok;
        }


        //Various table loading
        virtual protected DataSet LoadTableScheme()
        {
            return null;
        }

        /// <summary>
        /// Base version does nothing, leaving myDBMemberDataSet null; the SQL subclass fills it.
        /// </summary>
        virtual protected void LoadMemberTable()
        {
        }

    }
}
