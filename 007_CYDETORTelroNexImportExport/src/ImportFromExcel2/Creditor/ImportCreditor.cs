/*
 * Imports creditor records from a spreadsheet into the creditor master data in three stages.
 * Create builds the only supported instance, which is SQL Server only. It then sets the required
 * columns and the creditor UDF definitions, builds myImportTable from the declared fields plus the
 * UDF_ columns, and loads lookup data. AssignIntoTable copies each import row into myMasterTable,
 * which is exposed as ImportCreditorTable and shaped like the database creditor table, and Process
 * then tries to key it on CreditorCode. UpdateDataSet validates one master row at a time, looking
 * up known codes to decide between new and existing creditors and flagging repeats of a code. Save
 * then creates or updates each row not marked Error through CreditorDataAccess and writes per-row
 * failures into StatusDesc.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.Application;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Creditor
{
    /// <summary>
    /// Works with two inherited row sets. myImportTable is shaped by myFields and holds the raw
    /// sheet data. myMasterTable is shaped like the database creditor table and holds the rows that
    /// are validated and saved.
    /// </summary>
    public class ImportCreditor : ImportMaster
    {
        /// <summary>
        /// Holds the database creditor table that CreditorTable reads by CREDITORTABLENAME. If no
        /// table of that name is present, the name indexer returns null and AssignIntoTable cannot
        /// clone it.
        /// </summary>
        protected DataSet myDBCreditorDataSet;
        /// <summary>
        /// Creditor user-defined field definitions. They drive the UDF_ columns of the import
        /// table, the copy in SetUDFField, the check in CheckUDFRequiredField and the writes into
        /// creditor.UDF in Save. Create sets this before CreateInternalTable, which depends on it.
        /// </summary>
        private CYDETOR.TelroNex.UDF.UDFTable myCreditorUDFTable;

        /// <summary>
        /// Returns myMasterTable, the validated rows, not myImportTable. AssignIntoTable replaces
        /// it with a fresh clone each time it runs, so references held from earlier runs go stale.
        /// </summary>
        public DataTable ImportCreditorTable
        {
            get
            {
                return myMasterTable;
            }
        }

        /// <summary>
        /// Gives the database creditor table whose structure AssignIntoTable clones for the master
        /// rows.
        /// </summary>
        public DataTable CreditorTable
        {
            get
            {
                return myDBCreditorDataSet.Tables[CREDITORTABLENAME];
            }
        }

        /// <summary>
        /// Factory and the only way to get a configured importer, since the constructor is
        /// internal. The setup order matters: myDBSetting and the UDF table must exist before
        /// CreateInternalTable, because that method adds the UDF columns and loads the schema.
        /// </summary>
        public static ImportCreditor Create(CYDETOR.Data.DBSetting dbSetting)
        {
            ImportCreditor importCreditor = null;
            // Only SQL Server settings produce an instance. Any other server type goes to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                importCreditor = new ImportCreditorSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            importCreditor.myDBSetting = dbSetting;
            // The required column names are given in upper case.
            importCreditor.myFieldMustHave = new string[] { "COMPANYNAME", "CREDITORCODE" };
            importCreditor.myCreditorUDFTable = new CYDETOR.TelroNex.UDF.UDFTable(CREDITORTABLENAME, dbSetting);
            // This builds myImportTable from the constructor fields plus the UDF fields, so it
            // must come after the UDF table is assigned on the line above.
            importCreditor.CreateInternalTable();
            importCreditor.LoadFKDataSet();

            return importCreditor;
        }

        /// <summary>
        /// Declares the spreadsheet columns in the order they are added to myImportTable. Every
        /// entry passes true as its second argument. All but six pass null as the third:
        /// DiscountPercent and TaxRate pass 0, both bank rates pass 1, IsGroupCompany passes false
        /// and IsActive passes true. The names must stay in step with fieldsToAssign in
        /// InsertIntoTable, which lists the same names in the same order.
        /// </summary>
        internal ImportCreditor()
        {
            ColumnField[] fields = new ColumnField[]{
                new StringField("CreditorCode",true,null,""),
                new StringField("CompanyName",true,null,""),
                new StringField("Desc2",true,null,""),
                new StringField("RegisterNo",true,null,""),
                new StringField("Address1",true,null,""),
                new StringField("Address2",true,null,""),
                new StringField("Address3",true,null,""),
                new StringField("Address4",true,null,""),
                new StringField("PostCode",true,null,""),
                new StringField("Attention",true,null,""),
                new StringField("Phone1",true,null,""),
                new StringField("Phone2",true,null,""),
                new StringField("Fax1",true,null,""),
                new StringField("Fax2",true,null,""),
                new StringField("AreaCode",true,null,""),
                new StringField(PURCHASEAGENTTABLENAME,true,null,""),
                new StringField(CREDITORTYPETABLENAME,true,null,""),
                new StringField("NatureOfBusiness",true,null,""),
                new StringField("WebURL",true,null,""),
                new StringField("EmailAddress",true,null,""),
                new StringField(DISPLAYTERMTABLENAME,true,null,""),
                new DecimalField("CreditLimit",true,null,""),
                new StringField("AgingOn",true,null,""),
                new StringField("StatementType",true,null,""),
                new StringField("CurrencyCode",true,null,""),
                new StringField("Note",true,null,""),
                new StringField("ExemptNo",true,null,""),
                new DateTimeField("ExpiryDate",true,null,""),
                new StringField(PRICECATEGORYTABLENAME,true,null,""),
                new StringField(TAXTYPETABLENAME,true,null,""),
                new DateTimeField("GSTStatusVerifiedDate",true,null,""),
                new BoolField("InclusiveTax",true,null,""),
                new DecimalField("DiscountPercent" , true  , 0  , ""),
                new StringField("DetailDiscount",true,null,""),
                new DecimalField("OverdueLimit",true,null,""),
                new BoolField("IsGroupCompany" , true   , false  , ""),
                new BoolField("IsActive" , true , true ,""),
                new DecimalField("BankBuyRate" ,true  , 1 , ""),
                new DecimalField("BankSellRate" , true ,1 , ""),
                new DecimalField("TaxRate" , true , 0 , ""),
                new StringField("TaxAccNo" ,true, null , ""),
                new StringField("Contact" , true , null , ""),
                new StringField(DEPARTMENTTABLENAME , true , null , ""),
                new StringField("Title" , true , null , ""),
                new StringField("MobilePhone" , true , null , ""),
                new StringField("DirectPhone" , true , null , ""),
                new StringField("DirectFax" , true , null , ""),
                new StringField("EmailAddressContact" , true , null , ""),
                new StringField("IMAddress" , true , null , ""),
                new StringField("AccountGroup" , true , null , ""),
                new StringField("TaxRegisterNo" , true , null , ""),
                new StringField("CreditorControlAcc" , true , null , ""),
                new StringField("SelfBilledApprovalNo" , true , null , ""),
                new Int32Field("RowNo" ,true , null , "")
            };

            // These fixed fields come first in myFields, and CreateInternalTable appends the UDF
            // fields after them.
            myFields.AddRange(fields);
        }

        private void CreateInternalTable()
        {
            // Runs before the loop so the UDF fields, prefixed UDF_, are in myFields and get their
            // own import columns. Save reads them back through the same "UDF_" + name.
            AddUDFFields(myCreditorUDFTable, "UDF_");
            // Comes from the virtual LoadTableScheme. The base version returns null, and Create
            // only builds ImportCreditorSQL, so that class's version is what runs.
            DataSet tableScheme = LoadTableScheme();

            // A new table is built on every call, so columns never accumulate across calls.
            myImportTable = new DataTable();
            foreach (ColumnField field in this.myFields)
            {
                // Name, type, null rule and default for each column come straight from the
                // ColumnField.
                myImportTable.Columns.Add(this.AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));
                // Only string columns are passed to SetFieldsLength with the loaded schema.
                // Numeric, date and boolean columns get no length.
                if (field.Type == typeof(string))
                {
                    SetFieldsLength(tableScheme, field);
                }
            }
        }

        protected override bool Process()
        {
            // Fills CreditorCodeTable with the codes already stored. UpdateDataSet looks each code
            // up there to decide whether a row is a new creditor, so this must run before
            // validation.
            LoadCreditorCodeTable();
            InsertIntoDataSet();
            // The key on CreditorCode is set only after all rows are inserted. AssignIntoTable
            // clears the key so duplicate codes in the sheet can first be loaded and then flagged.
            // With duplicates or blank codes present, setting the key throws, so the key is left
            // unset and those rows are flagged during validation instead.
            try
            {
                myMasterTable.PrimaryKey = new DataColumn[] { myMasterTable.Columns["CreditorCode"] };
            }
            catch (ArgumentException)
            {
            }
            catch (DataException)
            {
            }
            // Reports whether anything is left to validate. An empty sheet yields false.
            if (myMasterTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        protected override void AssignIntoTable()
        {
            // Clone copies only the columns and constraints of the database creditor table, never
            // its rows. The master table therefore starts empty, even on a rerun.
            myMasterTable = CreditorTable.Clone();
            myMasterTable.PrimaryKey = new DataColumn[] { };
            // Applied before any row is added, so sheet cells that are blank can be stored as
            // DBNull in columns the database table declares as non-null.
            this.SetColumnAllowNull(myMasterTable);
            // Adds the bookkeeping columns the later stages need. UpdateDataSet and Save read and
            // write Status, StatusDesc and IsImported on these rows, none of which appear in the
            // field lists.
            this.AddInfoColumnToMasterTable();

            #region Insert Into Creditor Table
            // Produces exactly one master row per import row, in sheet order. Nothing is merged or
            // dropped here, even when codes repeat.
            foreach (DataRow rCurrent in myImportTable.Rows)
            {
                InsertIntoTable(rCurrent);
            }
            #endregion
        }

        private void InsertIntoTable(DataRow rCurrent)
        {
            DataRow rDestination = myMasterTable.NewRow();
            // Mirrors the non-UDF fields declared in the constructor, name for name. A new
            // spreadsheet column has to be added to both lists, or it is read but never reaches
            // the master row.
            string[] fieldsToAssign = new string[]
                {
                    "CreditorCode",
                    "CompanyName",
                    "Desc2",
                    "RegisterNo",
                    "Address1",
                    "Address2",
                    "Address3",
                    "Address4",
                    "PostCode",
                    "Attention",
                    "Phone1",
                    "Phone2",
                    "Fax1",
                    "Fax2",
                    "AreaCode",
                    PURCHASEAGENTTABLENAME,
                    CREDITORTYPETABLENAME,
                    "NatureOfBusiness",
                    "WebURL",
                    "EmailAddress",
                    DISPLAYTERMTABLENAME,
                    "CreditLimit",
                    "AgingOn",
                    "StatementType",
                    "CurrencyCode",
                    "Note",
                    "ExemptNo",
                    "ExpiryDate",
                    PRICECATEGORYTABLENAME,
                    TAXTYPETABLENAME,
                    "GSTStatusVerifiedDate",
                    "InclusiveTax",
                    "DiscountPercent",
                    "DetailDiscount",
                    "OverdueLimit",
                    "IsGroupCompany",
                    "IsActive",
                    "BankBuyRate",
                    "BankSellRate",
                    "TaxRate" ,
                    "TaxAccNo" ,
                    "Contact",
                    DEPARTMENTTABLENAME,
                    "Title",
                    "MobilePhone",
                    "DirectPhone",
                    "DirectFax",
                    "EmailAddressContact",
                    "IMAddress",
                    "AccountGroup",
                    "TaxRegisterNo",
                    "CreditorControlAcc",
                    "SelfBilledApprovalNo",
                    "RowNo"
                };

            // Copies the listed columns from the import row into the new master row. It is given
            // myMasterTable so the destination column types and lengths are available for the
            // conversion.
            AssignCorrectDataTypeAndColumnLength(rCurrent, rDestination, myMasterTable, fieldsToAssign);
            // UDF columns are not in the list above, so they are copied separately using the UDF
            // definitions.
            SetUDFField(myCreditorUDFTable, rCurrent, rDestination);
            // The master table has no key at this point, so a repeated CreditorCode is accepted
            // here and only flagged later in UpdateDataSet.
            myMasterTable.Rows.Add(rDestination);
        }

        /// <summary>
        /// Validates one master row and ends by calling UpdateStatus with the overall result and
        /// whether the code is new. Checks that fail clear bValid and continue, so all problems in
        /// a row are collected in one pass. The first master row seen for a code becomes the
        /// candidate, and later rows with that code become errors.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent)
        {
            bool bValid = true;
            bool bIsNew = false;
            // Loaded again on every call, once per validated row, and handed to
            // CheckMasterColumns.
            DataTable tWhereControlAccEqual = LoadCreditorControlAcc();

            // Clears a message left by an earlier validation or a failed save, so re-validating
            // starts clean. An empty string is left as it is.
            if (rCurrent["StatusDesc"] != System.DBNull.Value)
                if (rCurrent["StatusDesc"].ToString().Length != 0)
                    rCurrent["StatusDesc"] = System.DBNull.Value;

            // A code missing from the stored codes means a new creditor. Rows.Find only works if
            // CreditorCodeTable has a primary key. For example, with C001 stored, a row coded C001
            // is an update, while a row coded C099 is new.
            if (CreditorCodeTable.Rows.Find(rCurrent["CreditorCode"]) == null)
                bIsNew = true;

            if (bIsNew)
            {
                string[] iNotAllowNull = new string[]
                {
                    "CurrencyCode",
                    DISPLAYTERMTABLENAME,
                    "AgingOn",
                    "StatementType"
                };
                // For new creditors only, these four columns are passed to CheckNewDocument.
                // Existing creditors already have stored values for them.
                CheckNewDocument(iNotAllowNull, rCurrent, true);
            }

            string[] fieldsAssignDataRow;
            if (bIsNew)
            {
                // New creditors also check CreditorControlAcc and CompanyName. In the
                // existing-creditor list below, both are left out, matching Save, where an
                // existing creditor keeps its stored values when these cells are blank.
                fieldsAssignDataRow = new string[] { 
                    "CreditorControlAcc",
                    "CreditorCodeForeignKey" ,
                    "PurchaseAgentForeignKey" , 
                    "AreaCodeForeignKey",
                    "CreditorTypeForeignKey" , 
                    "DisplayTermForeignKey" , 
                    "CurrencyCodeForeignKey" , 
                    "PriceCategoryForeignKey" , 
                    "TaxTypeForeignKey",
					"CreditorCode",
					"CompanyName",
					"AccountGroup"
                };
            }
            else
            {
                fieldsAssignDataRow = new string[] { 
                    "CreditorCodeForeignKey" , 
                    "PurchaseAgentForeignKey" , 
                    "AreaCodeForeignKey",
                    "CreditorTypeForeignKey" ,
                    "DisplayTermForeignKey" ,
                    "CurrencyCodeForeignKey" , 
                    "PriceCategoryForeignKey" , 
                    "TaxTypeForeignKey",
					"CreditorCode",
					"AccountGroup"
                };
            }

            // Checks the listed columns of this row against lookup data, with
            // tWhereControlAccEqual supplied for the control-account check. It clears bValid on a
            // failure.
            CheckMasterColumns(fieldsAssignDataRow, rCurrent, ref bValid, tWhereControlAccEqual, this.ImportCreditorTable, null, true);


            if (bIsNew)
            {
                string[] strRequiredColumn = new string[]{
                    "CurrencyCode",
                    "StatementType",
                    "AgingOn"
                };
                // Only new creditors must supply these. Save's new-creditor branch assigns all
                // three as given, while its update branch skips blanks.
                CheckRequiredColumn(strRequiredColumn, rCurrent, ref bValid);
            }

            #region Problem Item Check
            // Names given in upper case for the length check against the database column limits.
            string[] strColumnName = new string[]
             {
                "CREDITORCONTROLACC",
                "CREDITORCODE",
                "DESC2" ,
                "REGISTERNO" ,
                "DISPLAYTERM" ,
                "TAXTYPE",
                "ADDRESS1",
                "ADDRESS2" ,
                "ADDRESS3" ,
                "ADDRESS4" ,
                "POSTCODE",
                "PHONE1" ,
                "PHONE2" ,
                "FAX1" ,
                "FAX2" ,
                "ATTENTION",
                "AREACODE",
                "PURCHASEAGENT",
                "CREDITORTYPE",
                "NATUREOFBUSINESS" ,
                "WEBURL" ,
                "EMAILADDRESS" ,
                "DISPLAYTERM" ,
                "CREDITLIMIT" ,
                "STATEMENTTYPE" ,
                "AGINGON" ,
                "CURRENCYCODE",
                "EXEMPTNO" ,
                "PRICECATEGORY",
                "DISCOUNTPERCENT" ,
                "DETAILDISCOUNT" ,
                "OVERDUELIMIT" ,
                "HASBONUSPOINT" ,
                "ISACTIVE" , 
                "ISGROUPCOMPANY" , 
				"ACCOUNTGROUP",
				"TAXREGISTERNO",
                "INCLUSIVETAX",
                "SELFBILLEDAPPROVALNO"
             };

            #region Check String Length
            CheckMasterStringLength(strColumnName, rCurrent, ref bValid);
            #endregion

            // Applies whatever UDF fields the creditor UDF definitions mark as required.
            CheckUDFRequiredField(this.myCreditorUDFTable, rCurrent, ref bValid);

            // Duplicate detection runs only for rows that passed every earlier check.
            if (bValid)
            {
                // Finds rows with the same code that already hold the NEW status. The code is
                // passed through ToSingleQuoteString because it is placed inside a quoted filter
                // string.
                DataRow[] drFound = this.ImportCreditorTable.Select("CreditorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["CreditorCode"].ToString()) + "' and status = 'NEW'");

                // Groups the Status change into one edit on the row.
                rCurrent.BeginEdit();

                // A row that is not itself already New is marked Error when another row with its
                // code is already New. For example, with two rows coded C001, validating the first
                // finds nothing and marks it New. Validating the second then finds the first and
                // marks the second Error. Re-validating the first finds only itself, whose status
                // is New, so it stays.
                if (drFound.Length != 0)
                {
                    if (rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                    {
                        rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                        bValid = false;
                    }
                }
                else
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);

                rCurrent.EndEdit();


            }
            #endregion

            // Receives both the validity and whether the creditor is new, so the final status text
            // is settled there rather than by the New set above.
            UpdateStatus(rCurrent, bValid, bIsNew);
        }

        /// <summary>
        /// Writes every master row not marked Error, creating or updating the creditor through
        /// CreditorDataAccess. Failures are recorded per row, and the loop moves on to the next
        /// row. Returns true if at least one row was saved, even when others failed.
        /// </summary>
        protected override bool Save()
        {
            bool bSuccess = false;
            CreditorDataAccess ac = CreditorDataAccess.Create(myDBSetting);
            CreditorEntity creditor = ac.NewCreditor();

            // Iterates the master rows, not the raw import rows, so only data that went through
            // validation is saved.
            foreach (DataRow drCurrent in ImportCreditorTable.Rows)
            {
                try
                {
                    try
                    {
                        // Any exception from the lookup is treated as "no such creditor", so such
                        // a row goes down the new-creditor branch.
                        creditor = ac.GetCreditor(drCurrent["CreditorCode"].ToString());
                    }
                    catch (Exception)
                    {
                        creditor = null;
                    }

                    // New-creditor branch: starts from an empty entity and assigns every column.
                    // Plain text fields take the cell as given, so a DBNull cell becomes an empty
                    // string through ToString.
                    if (drCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error) && creditor == null)
                    {
                        creditor = ac.NewCreditor();

                        #region Submit/Save

                        #region Header

                        // A blank or missing control account falls back to the inherited
                        // myCreditorControlType.
                        if (drCurrent["CreditorControlAcc"] != System.DBNull.Value && drCurrent["CreditorControlAcc"].ToString().Trim() != "")
                        {
                            creditor.ControlAccount = drCurrent["CreditorControlAcc"].ToString();
                        }
                        else
                        {
                            creditor.ControlAccount = myCreditorControlType;
                        }
                        // The creditor code becomes the account number.
                        creditor.AccNo = drCurrent["CreditorCode"].ToString();
                        creditor.CompanyName = drCurrent["CompanyName"].ToString();
                        creditor.Desc2 = drCurrent["Desc2"].ToString();
                        creditor.Address1 = drCurrent["Address1"].ToString();
                        creditor.Address2 = drCurrent["Address2"].ToString();
                        creditor.Address3 = drCurrent["Address3"].ToString();
                        creditor.Address4 = drCurrent["Address4"].ToString();
                        creditor.PostCode = drCurrent["PostCode"].ToString();
                        creditor.EmailAddress = drCurrent["EmailAddress"].ToString();
                        creditor.NatureOfBusiness = drCurrent["NatureOfBusiness"].ToString();
                        creditor.WebURL = drCurrent["WebURL"].ToString();
                        creditor.Phone1 = drCurrent["Phone1"].ToString();
                        creditor.Phone2 = drCurrent["Phone2"].ToString();
                        creditor.Fax1 = drCurrent["Fax1"].ToString();
                        creditor.Fax2 = drCurrent["Fax2"].ToString();
                        // Lookup codes are trimmed and set only when non-blank. A blank cell
                        // leaves whatever value NewCreditor gave the entity.
                        if (drCurrent["AreaCode"] != System.DBNull.Value)
                        {
                            string tmpValue = drCurrent["AreaCode"].ToString().Trim();
                            if (tmpValue.Length > 0)
                            {
                                creditor.AreaCode = tmpValue;
                            }
                        }
                        if (drCurrent[CREDITORTYPETABLENAME] != System.DBNull.Value)
                        {
                            string tmpValue = drCurrent[CREDITORTYPETABLENAME].ToString().Trim();
                            if (tmpValue.Length > 0)
                            {
                                creditor.CreditorType = tmpValue;
                            }
                        }
                        if (drCurrent[PRICECATEGORYTABLENAME] != System.DBNull.Value)
                        {
                            string tmpValue = drCurrent[PRICECATEGORYTABLENAME].ToString().Trim();
                            if (tmpValue.Length > 0)
                            {
                                creditor.PriceCategory = tmpValue;
                            }
                        }
                        if (drCurrent[PURCHASEAGENTTABLENAME] != System.DBNull.Value)
                        {
                            string tmpValue = drCurrent[PURCHASEAGENTTABLENAME].ToString().Trim();
                            if (tmpValue.Length > 0)
                            {
                                creditor.PurchaseAgent = tmpValue;
                            }
                        }
                        if (drCurrent[TAXTYPETABLENAME] != DBNull.Value)
                        {
                            string tmpValue = drCurrent[TAXTYPETABLENAME].ToString().Trim();
                            if (tmpValue.Length > 0)
                            {
                                creditor.TaxType = tmpValue;
                            }
                        }
                        creditor.AgingOn = drCurrent["AgingOn"].ToString();
                        creditor.StatementType = drCurrent["StatementType"].ToString();
                        creditor.Attention = drCurrent["Attention"].ToString();
                        creditor.CurrencyCode = drCurrent["CurrencyCode"].ToString();
                        creditor.RegisterNo = drCurrent["RegisterNo"].ToString();
                        // A blank display term defaults to "C.O.D.", so a new creditor always gets
                        // one.
                        if (drCurrent[DISPLAYTERMTABLENAME] == System.DBNull.Value || drCurrent[DISPLAYTERMTABLENAME].ToString().Trim() == "")
                        {
                            creditor.DisplayTerm = "C.O.D.";
                        }
                        else
                        {
                            creditor.DisplayTerm = drCurrent[DISPLAYTERMTABLENAME].ToString().Trim();
                        }
                        creditor.ExemptNo = drCurrent["ExemptNo"].ToString();
                        // The raw cell object is passed as is, so a DBNull cell reaches the entity
                        // as DBNull.
                        creditor.ExpiryDate = drCurrent["ExpiryDate"];
                        creditor.Note = drCurrent["Note"].ToString();
                        // Convert here is CYDETOR.Data.Convert, aliased at the top, not
                        // System.Convert.
                        creditor.OverdueLimit = Convert.ToDecimal(drCurrent["OverdueLimit"]);
                        creditor.CreditLimit = Convert.ToDecimal(drCurrent["CreditLimit"]);
                        creditor.DiscountPercent = Convert.ToDecimal(drCurrent["DiscountPercent"]);
                        creditor.GSTStatusVerifiedDate = drCurrent["GSTStatusVerifiedDate"];
                        creditor.InclusiveTax = Convert.TextToBoolean(drCurrent["InclusiveTax"]);
                        if (drCurrent["AccountGroup"] != DBNull.Value)
                        {
                            string tmpValue = drCurrent["AccountGroup"].ToString().Trim();
                            if (tmpValue.Length > 0)
                            {
                                creditor.AccountGroup = tmpValue;
                            }
                        }
                        // These two flags are converted with TextToBoolean only when the cell is
                        // not DBNull. Otherwise the entity's defaults stand.
                        if (drCurrent["IsActive"] != System.DBNull.Value)
                            creditor.IsActive = Convert.TextToBoolean(drCurrent["IsActive"]);

                        if (drCurrent["IsGroupCompany"] != System.DBNull.Value)
                            creditor.IsGroupCompany = Convert.TextToBoolean(drCurrent["IsGroupCompany"]);

                        // Contacts are merged by name. An existing contact with the same Name is
                        // updated, and otherwise a new row is added carrying the creditor code as
                        // AccNo. Nothing is written when ContactTable is null.
                        if (drCurrent["Contact"] != DBNull.Value && drCurrent["Contact"].ToString().Trim().Length != 0)
                        {
                            DataRow drCCP = null;
                            if (creditor.ContactTable != null)
                            {
                                // The contact name is passed through ToSingleQuoteString because
                                // it is placed inside a quoted filter string.
                                DataRow[] drFound = creditor.ContactTable.Select(String.Format("Name = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(drCurrent["Contact"].ToString())));

                                if (drFound.Length != 0)
                                    drCCP = drFound[0];
                                else
                                {
                                    drCCP = creditor.ContactTable.NewRow();
                                    drCCP["Name"] = drCurrent["Contact"];
                                    drCCP["AccNo"] = drCurrent["CreditorCode"];
                                    drCCP["LastUpdate"] = 1;
                                    creditor.ContactTable.Rows.Add(drCCP);
                                }
                                drCCP[DEPARTMENTTABLENAME] = drCurrent[DEPARTMENTTABLENAME];
                                drCCP["Title"] = drCurrent["Title"];
                                drCCP["MobilePhone"] = drCurrent["MobilePhone"];
                                drCCP["DirectPhone"] = drCurrent["DirectPhone"];
                                drCCP["DirectFax"] = drCurrent["DirectFax"];
                                // The sheet's EmailAddressContact column feeds the contact's
                                // EmailAddress column. The sheet's EmailAddress column belongs to
                                // the creditor itself.
                                drCCP["EmailAddress"] = drCurrent["EmailAddressContact"];
                                drCCP["IMAddress"] = drCurrent["IMAddress"];
                                drCCP.EndEdit();
                            }
                        }

                        if (drCurrent["TaxRegisterNo"] != DBNull.Value)
                        {
                            string tmpValue = drCurrent["TaxRegisterNo"].ToString().Trim();
                            if (tmpValue.Length > 0)
                            {
                                creditor.TaxRegisterNo = tmpValue;
                            }
                        }

                        if (drCurrent["SelfBilledApprovalNo"] != DBNull.Value)
                        {
                            string tmpValue = drCurrent["SelfBilledApprovalNo"].ToString().Trim();
                            if (tmpValue.Length > 0)
                            {
                                creditor.SelfBilledApprovalNo = tmpValue;
                            }
                        }
                        #endregion

                        #region UDF
                        // Copies each non-null UDF_ cell into the entity under the UDF field's own
                        // name, without the prefix.
                        for (int iCount = 0; iCount < this.myCreditorUDFTable.Count; iCount++)
                        {
                            CYDETOR.TelroNex.UDF.Field field = this.myCreditorUDFTable[iCount];

                            if (drCurrent["UDF_" + field.Name] != DBNull.Value)
                                creditor.UDF[field.Name] = drCurrent["UDF_" + field.Name];
                        }
                        #endregion

                        #endregion
                    }
                    else if (drCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error) && creditor != null)
                    {
                        #region Update

                        #region Header

                        // Update branch: each field is overwritten only when its cell is
                        // non-blank. A blank cell keeps the stored value, so an import cannot
                        // clear a field of an existing creditor.
                        if (drCurrent["CreditorControlAcc"] != System.DBNull.Value && drCurrent["CreditorControlAcc"].ToString().Trim() != "")
                        {
                            creditor.ControlAccount = drCurrent["CreditorControlAcc"].ToString();
                        }

                        if (drCurrent["CompanyName"] != System.DBNull.Value && drCurrent["CompanyName"].ToString().Trim() != "")
                            creditor.CompanyName = drCurrent["CompanyName"].ToString();

                        if (drCurrent["Desc2"] != System.DBNull.Value && drCurrent["Desc2"].ToString().Trim() != "")
                            creditor.Desc2 = drCurrent["Desc2"].ToString();

                        if (drCurrent["Address1"] != System.DBNull.Value && drCurrent["Address1"].ToString().Trim() != "")
                            creditor.Address1 = drCurrent["Address1"].ToString();

                        if (drCurrent["Address2"] != System.DBNull.Value && drCurrent["Address2"].ToString().Trim() != "")
                            creditor.Address2 = drCurrent["Address2"].ToString();

                        if (drCurrent["Address3"] != System.DBNull.Value && drCurrent["Address3"].ToString().Trim() != "")
                            creditor.Address3 = drCurrent["Address3"].ToString();

                        if (drCurrent["Address4"] != System.DBNull.Value && drCurrent["Address4"].ToString().Trim() != "")
                            creditor.Address4 = drCurrent["Address4"].ToString();

                        if (drCurrent["PostCode"] != System.DBNull.Value && drCurrent["PostCode"].ToString().Trim() != "")
                            creditor.PostCode = drCurrent["PostCode"].ToString();

                        if (drCurrent["EmailAddress"] != System.DBNull.Value && drCurrent["EmailAddress"].ToString().Trim() != "")
                            creditor.EmailAddress = drCurrent["EmailAddress"].ToString();

                        if (drCurrent["NatureOfBusiness"] != System.DBNull.Value && drCurrent["NatureOfBusiness"].ToString().Trim() != "")
                            creditor.NatureOfBusiness = drCurrent["NatureOfBusiness"].ToString();

                        if (drCurrent["WebURL"] != System.DBNull.Value && drCurrent["WebURL"].ToString().Trim() != "")
                            creditor.WebURL = drCurrent["WebURL"].ToString();

                        if (drCurrent["Phone1"] != System.DBNull.Value && drCurrent["Phone1"].ToString().Trim() != "")
                            creditor.Phone1 = drCurrent["Phone1"].ToString();

                        if (drCurrent["Phone2"] != System.DBNull.Value && drCurrent["Phone2"].ToString().Trim() != "")
                            creditor.Phone2 = drCurrent["Phone2"].ToString();

                        if (drCurrent["Fax1"] != System.DBNull.Value && drCurrent["Fax1"].ToString().Trim() != "")
                            creditor.Fax1 = drCurrent["Fax1"].ToString();

                        if (drCurrent["Fax2"] != System.DBNull.Value && drCurrent["Fax2"].ToString().Trim() != "")
                            creditor.Fax2 = drCurrent["Fax2"].ToString();

                        // Lookup codes are trimmed before being stored, as in the new-creditor
                        // branch.
                        if (drCurrent["AreaCode"] != System.DBNull.Value && drCurrent["AreaCode"].ToString().Trim() != "")
                        {
                            if (drCurrent["AreaCode"] == System.DBNull.Value)
                                creditor.AreaCode = null;
                            else
                                creditor.AreaCode = drCurrent["AreaCode"].ToString().Trim();
                        }

                        if (drCurrent[CREDITORTYPETABLENAME] != System.DBNull.Value && drCurrent[CREDITORTYPETABLENAME].ToString().Trim() != "")
                        {
                            if (drCurrent[CREDITORTYPETABLENAME] == System.DBNull.Value)
                                creditor.CreditorType = null;
                            else
                                creditor.CreditorType = drCurrent[CREDITORTYPETABLENAME].ToString().Trim();
                        }

                        if (drCurrent[PRICECATEGORYTABLENAME] != System.DBNull.Value && drCurrent[PRICECATEGORYTABLENAME].ToString().Trim() != "")
                        {
                            if (drCurrent[PRICECATEGORYTABLENAME] == System.DBNull.Value)
                                creditor.PriceCategory = null;
                            else
                                creditor.PriceCategory = drCurrent[PRICECATEGORYTABLENAME].ToString().Trim();
                        }

                        if (drCurrent[PURCHASEAGENTTABLENAME] != System.DBNull.Value && drCurrent[PURCHASEAGENTTABLENAME].ToString().Trim() != "")
                        {
                            if (drCurrent[PURCHASEAGENTTABLENAME] == System.DBNull.Value)
                                creditor.PurchaseAgent = null;
                            else
                                creditor.PurchaseAgent = drCurrent[PURCHASEAGENTTABLENAME].ToString().Trim();
                        }

                        if (drCurrent[TAXTYPETABLENAME] != System.DBNull.Value && drCurrent[TAXTYPETABLENAME].ToString().Trim() != "")
                        {
                            if (drCurrent[TAXTYPETABLENAME] == System.DBNull.Value)
                                creditor.TaxType = null;
                            else
                                creditor.TaxType = drCurrent[TAXTYPETABLENAME].ToString().Trim();
                        }

                        if (drCurrent["AgingOn"] != System.DBNull.Value && drCurrent["AgingOn"].ToString().Trim() != "")
                            creditor.AgingOn = drCurrent["AgingOn"].ToString();

                        if (drCurrent["StatementType"] != System.DBNull.Value && drCurrent["StatementType"].ToString().Trim() != "")
                            creditor.StatementType = drCurrent["StatementType"].ToString();

                        if (drCurrent["Attention"] != System.DBNull.Value && drCurrent["Attention"].ToString().Trim() != "")
                            creditor.Attention = drCurrent["Attention"].ToString();

                        if (drCurrent["CurrencyCode"] != System.DBNull.Value && drCurrent["CurrencyCode"].ToString().Trim() != "")
                            creditor.CurrencyCode = drCurrent["CurrencyCode"].ToString();

                        if (drCurrent["RegisterNo"] != System.DBNull.Value && drCurrent["RegisterNo"].ToString().Trim() != "")
                            creditor.RegisterNo = drCurrent["RegisterNo"].ToString();

                        if (drCurrent[DISPLAYTERMTABLENAME] != System.DBNull.Value && drCurrent[DISPLAYTERMTABLENAME].ToString().Trim() != "")
                            creditor.DisplayTerm = drCurrent[DISPLAYTERMTABLENAME].ToString();

                        if (drCurrent["ExemptNo"] != System.DBNull.Value && drCurrent["ExemptNo"].ToString().Trim() != "")
                            creditor.ExemptNo = drCurrent["ExemptNo"].ToString();

                        if (drCurrent["ExpiryDate"] != System.DBNull.Value && drCurrent["ExpiryDate"].ToString().Trim() != "")
                            creditor.ExpiryDate = drCurrent["ExpiryDate"];

                        if (drCurrent["GSTStatusVerifiedDate"] != System.DBNull.Value && drCurrent["GSTStatusVerifiedDate"].ToString().Trim() != "")
                            creditor.GSTStatusVerifiedDate = drCurrent["GSTStatusVerifiedDate"];

                        if (drCurrent["InclusiveTax"] != System.DBNull.Value && drCurrent["InclusiveTax"].ToString().Trim() != "")
                            creditor.InclusiveTax = Convert.TextToBoolean(drCurrent["InclusiveTax"]);

                        if (drCurrent["Note"] != System.DBNull.Value && drCurrent["Note"].ToString().Trim() != "")
                            creditor.Note = drCurrent["Note"].ToString();

                        if (drCurrent["OverdueLimit"] != System.DBNull.Value && drCurrent["OverdueLimit"].ToString().Trim() != "")
                            creditor.OverdueLimit = Convert.ToDecimal(drCurrent["OverdueLimit"]);

                        if (drCurrent["CreditLimit"] != System.DBNull.Value && drCurrent["CreditLimit"].ToString().Trim() != "")
                            creditor.CreditLimit = Convert.ToDecimal(drCurrent["CreditLimit"]);

                        if (drCurrent["DiscountPercent"] != System.DBNull.Value && drCurrent["DiscountPercent"].ToString().Trim() != "")
                            creditor.DiscountPercent = Convert.ToDecimal(drCurrent["DiscountPercent"]);

                        if (drCurrent["AccountGroup"] != System.DBNull.Value && drCurrent["AccountGroup"].ToString().Trim() != "")
                        {
                            if (drCurrent["AccountGroup"] == System.DBNull.Value)
                                creditor.AccountGroup = null;
                            else
                                creditor.AccountGroup = drCurrent["AccountGroup"].ToString().Trim();
                        }

                        // These flags are checked only for DBNull, not for blank text as the other
                        // fields are.
                        if (drCurrent["IsActive"] != System.DBNull.Value)
                            creditor.IsActive = Convert.TextToBoolean(drCurrent["IsActive"]);

                        if (drCurrent["IsGroupCompany"] != System.DBNull.Value)
                            creditor.IsGroupCompany = Convert.TextToBoolean(drCurrent["IsGroupCompany"]);

                        // Unlike the new-creditor branch, this marks every existing contact row
                        // for deletion and adds a single contact built from the sheet. An existing
                        // creditor ends up with only the imported contact.
                        if (drCurrent["Contact"] != System.DBNull.Value && drCurrent["Contact"].ToString().Trim().Length > 0 && creditor.ContactTable != null)
                        {
                            foreach (DataRow drEach in creditor.ContactTable.Rows)
                                drEach.Delete();

                            DataRow drCCP = creditor.ContactTable.NewRow();
                            drCCP["Name"] = drCurrent["Contact"];
                            drCCP["AccNo"] = drCurrent["CreditorCode"];
                            drCCP["LastUpdate"] = 1;
                            drCCP[DEPARTMENTTABLENAME] = drCurrent[DEPARTMENTTABLENAME];
                            drCCP["Title"] = drCurrent["Title"];
                            drCCP["MobilePhone"] = drCurrent["MobilePhone"];
                            drCCP["DirectPhone"] = drCurrent["DirectPhone"];
                            drCCP["DirectFax"] = drCurrent["DirectFax"];
                            drCCP["EmailAddress"] = drCurrent["EmailAddressContact"];
                            drCCP["IMAddress"] = drCurrent["IMAddress"];
                            creditor.ContactTable.Rows.Add(drCCP);
                        }

                        if (drCurrent["TaxRegisterNo"] != DBNull.Value && drCurrent["TaxRegisterNo"].ToString().Trim() != "")
                        {
                            creditor.TaxRegisterNo = drCurrent["TaxRegisterNo"].ToString();
                        }

                        if (drCurrent["SelfBilledApprovalNo"] != DBNull.Value && drCurrent["SelfBilledApprovalNo"].ToString().Trim() != "")
                        {
                            creditor.SelfBilledApprovalNo = drCurrent["SelfBilledApprovalNo"].ToString();
                        }
                        #endregion

                        #region UDF
                        for (int iCount = 0; iCount < this.myCreditorUDFTable.Count; iCount++)
                        {
                            CYDETOR.TelroNex.UDF.Field field = this.myCreditorUDFTable[iCount];

                            if (drCurrent["UDF_" + field.Name] != DBNull.Value)
                                creditor.UDF[field.Name] = drCurrent["UDF_" + field.Name];
                        }
                        #endregion

                        #endregion
                    }
                    else
                    {
                        // Rows marked Error are skipped. They are not saved and not flagged as
                        // imported.
                        continue;
                    }

                    // Saves the new or updated entity under the ID of the logged-in user for this
                    // database setting.
                    ac.SaveCreditor(creditor, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);

                    // Set only after a successful save, so rows that failed keep IsImported unset
                    // and keep their error text.
                    drCurrent["IsImported"] = true;
                    // Becomes true on the first saved row and never goes back to false.
                    bSuccess = true;
                }
                catch (AppException ex)
                {
                    drCurrent["StatusDesc"] = ex.Message;
                }
                catch (Exception ex)
                {
                    drCurrent["StatusDesc"] = ex.Message;
                }
            }

            // Runs once after the loop on the master table, when IsImported marks the rows that
            // were saved.
            CleanSuccessedRow(ImportCreditorTable);

            return bSuccess;
        }

        /// <summary>
        /// Base hooks that do nothing or return null. LoadTableScheme feeds CreateInternalTable,
        /// LoadCreditorCodeTable fills the code table Process needs, and LoadCreditorControlAcc
        /// supplies UpdateDataSet's control-account table.
        /// </summary>
        protected virtual DataSet LoadTableScheme() { return null; }
        protected virtual void LoadCreditorCodeTable() { }
        protected virtual System.Data.DataTable LoadCreditorControlAcc() { return null; }
    }
}
