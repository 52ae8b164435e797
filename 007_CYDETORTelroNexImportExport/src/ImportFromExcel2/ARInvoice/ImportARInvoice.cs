/*
 * Turns rows of a flat import sheet, where each row holds invoice header fields and one detail
 * line, into accounts-receivable invoices and saves them. Create builds the SQL-backed instance,
 * loads the master and detail UDF definitions and builds the import table, with its standard and
 * UDF columns. Process loads existing invoices whose DocNo appears in the sheet, plus the lookup
 * tables, and then calls InsertIntoDataSet. SplitTable groups consecutive sheet rows into master
 * rows and detail rows that share a DocKey, and UpdateDataSet checks each master row. Save then
 * writes every master row not marked Error, either as a new invoice or over an existing one. All
 * of these steps share myImportTable, myMasterTable, myDetailTable and the loaded invoice DataSet.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;
using System.IO;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARInvoice
{
    /// <summary>
    /// Serializable holder for two integer settings, a rich-text font value and a size value. Being
    /// marked Serializable lets them pass through the .NET serializers.
    /// </summary>
    [Serializable]
    public class ImportARInvoiceSetting
    {
        public int RichTextFont;
        public int RichTextSize;
    }

    #region ImportARInvoice
    /// <summary>
    /// Import handler for AR invoices, built on the master/detail import base. Each validated
    /// header becomes one invoice, and the detail lines grouped under it by DocKey become that
    /// invoice's lines.
    /// </summary>
    public class ImportARInvoice : ImportMasterDetail
    {
        /// <summary>
        /// Names the invoice tables inside myDBARInvoiceDataSet. The master name is also the UDF
        /// table name, but detail UDFs are looked up under ARInvoiceDTL instead of ARInvoiceDetail.
        /// </summary>
        protected const string ARINVOICETABLENAME = "ARInvoice";
        protected const string ARINVOICEDETAILTABLENAME = "ARInvoiceDetail";

        /// <summary>
        /// Holds the existing invoices and their details. It is read through ARInvoiceTable and
        /// ARInvoiceDetailTable, so it must be filled before SplitTable, UpdateDataSet or Save run,
        /// or those properties throw NullReferenceException.
        /// </summary>
        protected DataSet myDBARInvoiceDataSet;

        /// <summary>
        /// UDF definitions for the invoice header. CreateInternalTable adds import columns for them
        /// with the UDF_ prefix, and Save copies them onto the entity.
        /// </summary>
        private UDFTable myARInvoiceUDFTable;
        /// <summary>
        /// UDF definitions for invoice lines. Their import columns carry the UDF_DETAIL_ prefix.
        /// </summary>
        private UDFTable myARInvoiceDTLUDFTable;

        /// <summary>
        /// The master table SplitTable builds: one row per grouped invoice, carrying the status
        /// columns set during validation.
        /// </summary>
        public DataTable ImportARInvoiceMasterTable
        {
            get { return myMasterTable; }
        }

        /// <summary>
        /// The detail table SplitTable builds: one row per non-empty sheet line, linked to its
        /// master by DocKey.
        /// </summary>
        public DataTable ImportARInvoiceDetailTable
        {
            get { return myDetailTable; }
        }

        /// <summary>
        /// The DataTableCollection indexer returns null when no table of this name has been loaded
        /// into the DataSet.
        /// </summary>
        public DataTable ARInvoiceTable
        {
            get { return myDBARInvoiceDataSet.Tables[ARINVOICETABLENAME]; }
        }

        public DataTable ARInvoiceDetailTable
        {
            get { return myDBARInvoiceDataSet.Tables[ARINVOICEDETAILTABLENAME]; }
        }

        /// <summary>
        /// Factory that wires the instance in a fixed order. The DB setting and both UDF tables
        /// must be in place before CreateInternalTable, because that method adds UDF columns and
        /// reads the table scheme. InitializeData runs last, on the finished import table.
        /// </summary>
        public static ImportARInvoice Create(DBSetting dbSetting)
        {
            ImportARInvoice thisInstance = null;

            // Only SQL servers get an instance. For any other server type the setting's
            // ThrowServerTypeNotSupportedException is called and thisInstance is never assigned.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                thisInstance = new ImportARInvoiceSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            thisInstance.myDBSetting = dbSetting;

            // DOCNO is the only column the sheet is required to contain.
            thisInstance.myFieldMustHave = new string[] { "DOCNO" };

            thisInstance.myARInvoiceUDFTable = new UDFTable(ARINVOICETABLENAME, dbSetting);
            thisInstance.myARInvoiceDTLUDFTable = new UDFTable("ARInvoiceDTL", dbSetting);

            thisInstance.CreateInternalTable();
            thisInstance.InitializeData();

            return thisInstance;
        }

        /// <summary>
        /// Declares the sheet's columns: the invoice header fields first, then the detail-line
        /// fields. The two BoolFields default to false and ToAccountRate defaults to 1, where every
        /// other field gets null. Because the constructor is internal, Create is the path that
        /// gives instances their DB setting and UDF tables.
        /// </summary>
        internal ImportARInvoice()
        {
            ColumnField[] fields = new ColumnField[] {
                 new StringField("DocNo", true, null, "")
                ,new DateTimeField("DocDate", true, null, "")
                ,new DateTimeField("TaxDate", true, null, "")
                ,new StringField("DebtorCode", true, null, "")
                ,new StringField(JOURNALTYPETABLENAME, true, null, "")
                ,new StringField(DISPLAYTERMTABLENAME, true, null, "")
                ,new StringField(SALESAGENTTABLENAME, true, null, "")
                ,new StringField("Description", true, null, "")
                ,new DecimalField("CurrencyRate", true, null, "")
                ,new DecimalField("ToTaxCurrencyRate", true, null, "")
                ,new StringField("CurrencyCode", true, null, "")
                ,new StringField("Note", true, null, "")
                ,new Int64Field("DocKey", true, null, "")
                ,new StringField("RefNo2", true, null, "")
                ,new BoolField("InclusiveTax", true, false, "")
                ,new DateTimeField("DueDate", true, null, "")
                ,new BoolField("Cancelled", true, false, "")
                //以下是 ARInvoice Detail
                ,new StringField("AccNo", true, null, "")
                ,new DecimalField("ToAccountRate", true, 1, "")
                ,new StringField("DetailDescription", true, null, "")
                ,new StringField("ProjNo", true, null, "")
                ,new StringField("DeptNo", true, null, "")
                ,new StringField(TAXTYPETABLENAME, true, null, "")
                ,new StringField("TaxExportCountry", true, null, "")
                ,new StringField("TaxPermitNo", true, null, "")
                ,new DecimalField("TaxableAmt", true, null, "")
                ,new DecimalField("Tax", true, null, "")
                ,new DecimalField("TaxAdjustment", true, null, "")
                ,new DecimalField("Amount", true, null, "")
                ,new Int32Field("RowNo", true, null, "")
                    };

            // CreateInternalTable later turns every entry in myFields into a column of the import
            // table.
            myFields.AddRange(fields);

        }

        /// <summary>
        /// Builds myImportTable from myFields. The UDF fields are added first, so they get columns
        /// in the same loop as the fixed fields. Each string column then has its length set from
        /// the scheme returned by LoadTableScheme.
        /// </summary>
        private void CreateInternalTable()
        {
            AddUDFFields(myARInvoiceUDFTable, "UDF_");
            AddUDFFields(myARInvoiceDTLUDFTable, "UDF_DETAIL_");

            // In this class LoadTableScheme returns null. Subclasses such as ImportARInvoiceSQL,
            // the type Create returns, can override it to supply the database schema.
            DataSet schemeTable = LoadTableScheme();

            myImportTable = new DataTable();

            foreach (ColumnField field in myFields)
            {
                myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));

                if (field.Type == typeof(string))
                {
                    SetFieldsLength(schemeTable, field);
                }
            }
        }

        /// <summary>
        /// Loads the related data before anything is inserted, because the later checks look up
        /// DocNos in ARInvoiceTable. The return value reflects only whether the sheet had rows, not
        /// whether any were accepted.
        /// </summary>
        protected override bool Process()
        {
            //先把ARInvoice的Table load进去
            LoadARInvoiceRelatedTables();

            InsertIntoDataSet(null, null, ARINVOICETABLENAME);

            if (myImportTable.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Collects the trimmed DocNo of every sheet row, including blanks and repeats, so that
        /// only the invoices the sheet refers to are loaded. Lookup tables such as debtors are then
        /// loaded through LoadFKTable.
        /// </summary>
        private void LoadARInvoiceRelatedTables()
        {
            List<string> aInvoiceList = new List<string>();

            foreach (DataRow importRow in myImportTable.Rows)
            {
                aInvoiceList.Add(importRow["DocNo"].ToString().Trim());
            }

            LoadARInvoiceTable(StringHelper.ToList2String(aInvoiceList.ToArray()));
            LoadFKTable();
        }

        /// <summary>
        /// Groups sheet rows into invoices. A row opens a new master row when any compared header
        /// field differs from the last opened header. A row whose header is blank (see CheckBlank)
        /// continues the current invoice. Every row also yields a detail row. Example: rows INV1,
        /// blank, INV1 with the same header, then INV2 give three lines under the first invoice and
        /// one under the second.
        /// </summary>
        protected override void SplitTable()
        {
            // Clone copies only the schema, so the import tables match the database columns
            // without holding any existing invoices.
            myMasterTable = ARInvoiceTable.Clone();
            // Constraints are removed so that partially filled rows can be added before validation
            // marks them.
            myMasterTable = RemoveDBNullConstrains(myMasterTable);
            AddInfoColumnToMasterTable();

            myDetailTable = ARInvoiceDetailTable.Clone();
            myDetailTable = RemoveDBNullConstrains(myDetailTable);

            // ikey and the header values below remember the last opened invoice. Each new row is
            // compared against them.
            long ikey = 0;
            string docNo = "";
            // The dates start at DateTime.Now, so the first non-blank row almost always differs
            // from them and opens the first invoice.
            DateTime docDate = DateTime.Now;
            DateTime dTaxDate = DateTime.Now;
            string debtorCode = "";
            decimal currencyRate = 0;
            decimal taxcurrencyRate = 0;
            string sJournalType = "";
            string sDisplayTerm = "";
            string sSalesAgent = "";
            string sDescription = "";
            string sNote = "";
            string sCurrencyCode = "";
            string sInclusiveTax = "";

            // One counter supplies both DocKeys and Dtlkeys, so the two never collide within a
            // run. Trace: row 1 opens a header (DocKey 0) and gets Dtlkey 1. Row 2, same header,
            // gets Dtlkey 2. Row 3, new header, gets DocKey 3 and Dtlkey 4.
            int intCounter = 0;

            foreach (DataRow rCurrent in myImportTable.Rows)
            {
                // A blank header row joins the current invoice only once an invoice has started
                // (docNo non-empty). Before that, the row falls through to the comparison below.
                if (CheckBlank(rCurrent) == true && docNo.Length > 0)
                {
                    rCurrent["DocKey"] = ikey;
                }
                else if (rCurrent["DocNo"].ToString() != docNo ||
                    Convert.ToDateTime(rCurrent["DocDate"]) != docDate ||
                    Convert.ToDateTime(rCurrent["TaxDate"]) != dTaxDate ||
                    rCurrent["DebtorCode"].ToString() != debtorCode ||
                    Convert.ToDecimal(rCurrent["CurrencyRate"]) != currencyRate ||
                    rCurrent[JOURNALTYPETABLENAME].ToString() != sJournalType ||
                    rCurrent[DISPLAYTERMTABLENAME].ToString() != sDisplayTerm ||
                    rCurrent[SALESAGENTTABLENAME].ToString() != sSalesAgent ||
                    rCurrent["Description"].ToString() != sDescription ||
                    rCurrent["Note"].ToString() != sNote ||
                    rCurrent["CurrencyCode"].ToString() != sCurrencyCode ||
                    rCurrent["InclusiveTax"].ToString() != sInclusiveTax || Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) != taxcurrencyRate)
                {
                    // The key is written back into the sheet row, and InsertIntoDetailTable copies
                    // it from there into the detail row.
                    ikey = intCounter++;
                    rCurrent["DocKey"] = ikey;
                    docNo = rCurrent["DocNo"].ToString();
                    docDate = Convert.ToDateTime(rCurrent["DocDate"]);
                    dTaxDate = Convert.ToDateTime(rCurrent["TaxDate"]);
                    debtorCode = rCurrent["DebtorCode"].ToString();
                    currencyRate = Convert.ToDecimal(rCurrent["CurrencyRate"]);
                    taxcurrencyRate = Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]);
                    sJournalType = rCurrent[JOURNALTYPETABLENAME].ToString();
                    sDisplayTerm = rCurrent[DISPLAYTERMTABLENAME].ToString();
                    sSalesAgent = rCurrent[SALESAGENTTABLENAME].ToString();
                    sDescription = rCurrent["Description"].ToString();
                    sNote = rCurrent["Note"].ToString();
                    sCurrencyCode = rCurrent["CurrencyCode"].ToString();
                    sInclusiveTax = rCurrent["InclusiveTax"].ToString();

                    // The master row is built from the first row of the group only. Later rows in
                    // the group contribute only their detail fields.
                    InsertIntoMasterTable(rCurrent);

                }
                else
                {
                    // Same header as the previous row, so this row is another line of the current
                    // invoice.
                    rCurrent["DocKey"] = ikey;
                }

                // A counter value is used up even when InsertIntoDetailTable skips an empty line,
                // so Dtlkeys can have gaps.
                InsertIntoDetailTable(rCurrent, intCounter++);
            }
        }

        /// <summary>
        /// Returns true when the row has no header of its own. DocNo must be empty. DocDate must be
        /// null or today's date. TaxDate must be null, the text fields empty and CurrencyRate zero.
        /// RefNo2, InclusiveTax and ToTaxCurrencyRate are not examined here.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0)
            {
                // A DocDate equal to today still counts as blank, so a row whose only header value
                // is today's date is treated as a continuation line.
                if (rCurrent["DocDate"] == DBNull.Value ||
                Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["TaxDate"] == DBNull.Value &&
                        rCurrent["DebtorCode"].ToString().Length == 0 &&
                        rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 &&
                        Convert.ToDecimal(rCurrent["CurrencyRate"]) == decimal.Zero &&
                        rCurrent["Note"].ToString().Length == 0 &&
                        rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0 &&
                        rCurrent[SALESAGENTTABLENAME].ToString().Length == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Creates one master row from the first sheet row of a group. A header that is blank by
        /// the test below produces no master row. Otherwise the listed fields are copied, audit
        /// fields and DueDate are filled in, UDFs are copied, and the row is validated before it is
        /// added to myMasterTable.
        /// </summary>
        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            // This test also requires RefNo2 and InclusiveTax to be empty but does not look at
            // CurrencyRate, so it does not match CheckBlank exactly.
            if (rCurrent["DocNo"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == DBNull.Value ||
                Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["TaxDate"] == DBNull.Value &&
                        rCurrent["DebtorCode"].ToString().Length == 0 &&
                        rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0 &&
                        rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0 &&
                        rCurrent[SALESAGENTTABLENAME].ToString().Length == 0 &&
                        rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["RefNo2"].ToString().Length == 0 &&
                        rCurrent["Note"].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 &&
                        rCurrent["InclusiveTax"].ToString().Length == 0)
                    {
                        return;
                    }
                }
            }

            DataRow rMaster = myMasterTable.NewRow();
            // DueDate is not in this list, so any DueDate in the sheet is replaced by the one
            // computed from the credit term below.
            string[] fieldList = {
                                         "DocKey"
                                         ,"DocNo"
                                         ,"DocDate"
                                         ,"TaxDate"
                                         ,"DebtorCode"
                                         ,"Description"
                                         ,JOURNALTYPETABLENAME
                                         ,"CurrencyCode"
                                         ,"RefNo2"
                                         ,"InclusiveTax"
                                         ,"Note"
                                         ,"Cancelled"
                                         ,"CurrencyRate"
                                         ,"ToTaxCurrencyRate"
                                         ,DISPLAYTERMTABLENAME
                                         ,SALESAGENTTABLENAME

                                         ,"RowNo"
                                        };

            // Copies each named field, converted to the master column's type and fitted to its
            // length.
            AssignCorrectDataTypeAndColumnLength(rCurrent, rMaster, myMasterTable, fieldList);
            DateTime now = DateTime.Now;
            rMaster["LastModified"] = now;
            // The same login user is recorded as both creator and last modifier, with one
            // timestamp for both.
            rMaster["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            rMaster["CreatedTimeStamp"] = now;
            rMaster["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

            CreditTerm myCreditTerm = null;
            // The due date is derived from the row's display term applied to DocDate, using the
            // values already copied into rMaster.
            myCreditTerm = new CreditTerm(rMaster[DISPLAYTERMTABLENAME].ToString());
            rMaster["DueDate"] = myCreditTerm.GetDueDate(Convert.ToDateTime(rMaster["DocDate"]));

            SetUDFField(myARInvoiceUDFTable, rCurrent, rMaster);

            // Validation runs before the row is added to myMasterTable. The in-batch duplicate
            // check in UpdateDataSet therefore sees only earlier master rows, not this one. No
            // detail row is passed, so only the header checks run.
            UpdateDataSet(rMaster, null, "");
            myMasterTable.Rows.Add(rMaster);
        }

        /// <summary>
        /// Adds one line for the current invoice unless every line field is empty or zero.
        /// ToAccountRate is not part of that test because it defaults to 1. dtlkey comes from the
        /// shared counter in SplitTable.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            if (rCurrent["AccNo"].ToString().Length == 0 &&
                rCurrent["DetailDescription"].ToString().Length == 0 &&
                rCurrent["ProjNo"].ToString().Length == 0 &&
                rCurrent["DeptNo"].ToString().Length == 0 &&
                rCurrent[TAXTYPETABLENAME].ToString().Length == 0 &&
                rCurrent["TaxExportCountry"].ToString().Length == 0 &&
                Convert.ToDecimal(rCurrent["TaxableAmt"]) == decimal.Zero &&
                Convert.ToDecimal(rCurrent["Tax"]) == decimal.Zero &&
                Convert.ToDecimal(rCurrent["TaxAdjustment"]) == decimal.Zero &&
                Convert.ToDecimal(rCurrent["Amount"]) == decimal.Zero &&
                rCurrent["TaxPermitNo"].ToString().Length == 0)
            {
                return;
            }

            DataRow rDetail = myDetailTable.NewRow();
            // The line key is set before the field copy, since it is not one of the sheet's
            // columns.
            rDetail["Dtlkey"] = dtlkey;

            string[] fieldList = {
                                         "DocKey"
                                         ,"AccNo"
                                         ,"ToAccountRate"
                                         ,"DetailDescription"
                                         ,"ProjNo"
                                         ,"DeptNo"
                                         ,TAXTYPETABLENAME
                                         ,"TaxExportCountry"
                                         ,"TaxPermitNo"
                                         ,"TaxableAmt"
                                         ,"Tax"
                                         ,"TaxAdjustment"
                                         ,"Amount"

                                        };

            // DocKey is copied from the sheet row, where SplitTable wrote it, and this is what
            // links the line to its master row.
            AssignCorrectDataTypeAndColumnLength(rCurrent, rDetail, myDetailTable, fieldList);

            // The sheet's detail UDF columns carry the UDF_DETAIL_ prefix set in
            // CreateInternalTable.
            SetUDFField(myARInvoiceDTLUDFTable, rCurrent, rDetail, "UDF_DETAIL_");

            myDetailTable.Rows.Add(rDetail);
        }

        /// <summary>
        /// Validates one header row, and a detail row when one is given. Every check takes checkOK
        /// by ref and can only clear it. A non-empty statusDesc makes the row fail from the start.
        /// bNewOK records whether the DocNo is absent from the loaded invoices. That flag decides
        /// which checks apply and is passed to UpdateStatus to set the row's final status.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc)
        {
            bool checkOK = true;
            bool bNewOK = false;

            if (statusDesc.Length > 0)
            {
                checkOK = false;
            }

            // The incoming message is stored first, so later checks can add to it or leave it as
            // is.
            rCurrent["StatusDesc"] = statusDesc;

            //新的DocNo
            if (rCurrent["DocNo"].ToString().Trim().Trim().Length > 0)
            {
                // The trimmed DocNo passes through StringHelper.ToSingleQuoteString before it is
                // placed inside the quotes of the Select filter.
                DataRow[] rows2 = ARInvoiceTable.Select("DocNo ='" +
                                                        StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'");
                if (rows2.Length == 0)
                {
                    bNewOK = true;
                }
            }
            if (bNewOK == true)
            {
                string[] fieldsArray = { 
                                           "DebtorCode"
                                           ,"DocNo"
                                           ,"CurrencyCode"
                                           ,JOURNALTYPETABLENAME
                                           ,DISPLAYTERMTABLENAME
                                       };

                // Only documents absent from the database go through these checks. ARIV is passed
                // as the document-type argument.
                CheckNewDocument(fieldsArray, rCurrent, ref checkOK, true, false, true, "ARIV");
            }

            // These references are checked for every header, whether new or existing.
            string[] newFields = { 
                                           "DebtorCode"
                                           ,"CurrencyRate"
                                           ,"ToTaxCurrencyRate"
                                           ,JOURNALTYPETABLENAME
                                           ,SALESAGENTTABLENAME
                                       };
            //Check 相关的Master Columns, ArgInvalidException
            CheckMasterColumns(newFields, rCurrent, ref checkOK, ARINVOICETABLENAME, null);

            if (rDetail != null)
            {
                string[] newDetailFields = { 
                                           "AccNo"
                                           ,"ToAccountRate"
                                           ,"DocDate"
                                           ,"ProjNo"
                                           ,"DeptNo"
                                           ,TAXTYPETABLENAME
                                     
                                       };
                // Line-level references are checked only when a detail row is supplied.
                CheckDetailColumns(newDetailFields, rCurrent, rDetail, ref checkOK);
            }

            //是Update功能的话，不用CheckRequiredColumn
            if (bNewOK == true)
            {
                //新增Record
                string[] requiredFields = { 
                                              "DocNo"
                                              ,"DocDate"
                                              ,"DebtorCode"
                                              ,JOURNALTYPETABLENAME
                                          };
                //CheckRequiredColumn, CheckSignificantColumn
                CheckRequiredColumn(requiredFields, rCurrent, ref checkOK);

                if (rDetail != null)
                {
                    string[] newDetailFields = { 
                                           "AccNo"
                                           ,"Amount"
                                       };
                    // When DocDate falls before myActualDataStartDate, a line needs only an Amount
                    // and AccNo becomes optional.
                    if (Convert.ToDateTime(rCurrent["DocDate"]) < myActualDataStartDate)
                    {
                        newDetailFields = new string[] { 
                                           "Amount"
                                     };
                    }

                    //CheckRequiredColumn, CheckSignificantColumn,ArgInvalidException
                    CheckRequiredDetailColumn(newDetailFields, rCurrent, rDetail, ref checkOK);
                }
            }

            //字母是否超出Length
            string[] checkMasterFields = { 
								     "DOCNO"
                                     ,"DEBTORCODE"
									 ,"DESCRIPTION"
                                     ,"JOURNALTYPE"
									 ,"CURRENCYCODE"
                                     ,"REFNO2"
									 ,"INCLUSIVETAX"
                                     ,"DISPLAYTERM"
									 ,"SALESAGENT"
			};

            CheckMasterStringLength(checkMasterFields, rCurrent, ref checkOK);

            if (rDetail != null)
            {
                string[] checkDetailFields = { 
								     "ACCNO"
									 ,"DETAILDESCRIPTION"
                                     ,"PROJNO"
                                     ,"DEPTNO"
									 ,"TAXTYPE"
                                     ,"TAXEXPORTCOUNTRY"
									 ,"TAXPERMITNO"
			};

                CheckDetailStringLength(checkDetailFields, rCurrent, rDetail, ref checkOK);
            }

            //重复性
            CheckDuplicateOption(ARInvoiceTable, rCurrent, ref checkOK);

            if (checkOK == true)
            {
                // Looks for an earlier master row in this batch with the same DocNo and status
                // NEW. Example: two groups both numbered INV1 but with different descriptions; the
                // second group finds the first here and is marked Error. <<NEW>> rows are
                // excluded, since each one gets its own number at save time.
                DataRow[] drFilteredMaster = myMasterTable.Select("DocNo <> '<<NEW>>' and  DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and status = 'NEW'");
                rCurrent.BeginEdit();
                if (drFilteredMaster.Length > 0 && rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    checkOK = false;
                }
                rCurrent.EndEdit();
            }
            // UDF required checks run even after an earlier failure, so their messages are
            // recorded as well.
            CheckUDFRequiredField(myARInvoiceUDFTable, rCurrent, ref checkOK);
            CheckUDFDetailRequiredField(myARInvoiceDTLUDFTable, rCurrent, rDetail, ref checkOK);
            UpdateStatus(rCurrent, checkOK, bNewOK);
        }

        /// <summary>
        /// Writes every master row not marked Error. A row is loaded as an existing invoice when
        /// its DocNo is in ARInvoiceTable; otherwise it becomes a new invoice. Its lines are
        /// rebuilt from myDetailTable by DocKey, and the invoice is saved on its own. A failure is
        /// recorded in that row's StatusDesc, and the loop moves on. Returns true if at least one
        /// invoice was saved.
        /// </summary>
        protected override bool Save()
        {
            bool saved = false;

            ARInvoiceDataAccess DA = ARInvoiceDataAccess.Create(base.myDBSetting);
            ARInvoiceEntity entity = DA.NewARInvoice();
            // The bypass flag is copied to the data access object here and to each ARInvoiceDB
            // below, so both honour the import's setting.
            DA.AllowByPassTaxTransSeverity = base.AllowByPassTaxTransSeverity;

            foreach (DataRow masterRow in myMasterTable.Rows)
            {
                try
                {
                    if (masterRow["Status"].ToString()
                        ==
                        Localizer.GetString(ImportExportStringId.Code_Error))
                        continue;

                    try
                    {
                        // Existing invoices are found by DocNo among those Process loaded, then
                        // fetched in full by their DocKey.
                        DataRow[] rows2 = ARInvoiceTable.Select("DocNo ='" +
                                                                StringHelper.ToSingleQuoteString(masterRow["DocNo"].ToString().Trim()) + "'");

                        if (rows2.Length > 0)
                        {
                            entity = DA.GetARInvoice(Convert.ToInt64(rows2[0]["DocKey"]));
                        }
                        else
                        {
                            entity = null;
                        }
                    }
                    catch (Exception)
                    {
                        entity = null;
                    }

                    // New-invoice branch: every header field is assigned from the row, including
                    // blank ones.
                    if (entity == null)
                    {
                        entity = DA.NewARInvoice();
                        entity.DebtorCode = masterRow["DebtorCode"].ToString();

                        // The placeholder is matched after trimming and upper-casing, so <<new>>
                        // is recognized too.
                        if (masterRow["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            // The number is drawn from the IV numbering only at save time, based
                            // on DocDate. It is written back into the master row so the status
                            // display shows the real number.
                            string sNewDocNo = Document.Document.CreateDocument(myDBSetting).IncreaseNextNumber("IV", "", Convert.ToDateTime(masterRow["DocDate"]));
                            masterRow["DocNo"] = sNewDocNo;
                        }

                        entity.DocNo = masterRow["DocNo"].ToString();
                        entity.DocDate
                            =
                            Convert.ToDateTime(masterRow["DocDate"]);
                        entity.TaxDate
                            =
                            Convert.ToDBDateTime(masterRow["TaxDate"]);
                        entity.CurrencyCode = masterRow["CurrencyCode"].ToString();
                        entity.CurrencyRate
                            =
                            Convert.ToDecimal(masterRow["CurrencyRate"]);
                        entity.ToTaxCurrencyRate
                            =
                            Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                        entity.DisplayTerm
                            =
                            masterRow[DISPLAYTERMTABLENAME].ToString();
                        // Blank optional references are stored as null rather than as empty
                        // strings. The detail fields below follow the same rule.
                        if (masterRow[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
                        {
                            entity.SalesAgent = null;
                        }
                        else
                        {
                            entity.SalesAgent
                                =
                                masterRow[SALESAGENTTABLENAME].ToString();
                        }
                        entity.Description = masterRow["Description"].ToString();
                        entity.JournalType
                            =
                            masterRow[JOURNALTYPETABLENAME].ToString();
                        entity.Note = masterRow["Note"].ToString();
                        entity.RefNo2 = masterRow["RefNo2"].ToString();
                        entity.InclusiveTax
                            =
                            Convert.TextToBoolean(masterRow["InclusiveTax"]);

                        // Lines belong to this invoice when they carry the DocKey that SplitTable
                        // gave its group.
                        foreach (DataRow detailRow in myDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'"))
                        {
                            ARInvoiceDTLEntity entity2
                                =
                                entity.NewDetail();

                            if (detailRow["AccNo"].ToString().Trim().Length == 0)
                            {
                                entity2.AccNo = null;
                            }
                            else
                            {
                                entity2.AccNo
                                    =
                                    detailRow["AccNo"].ToString();
                            }

                            entity2.ToAccountRate
                            = Convert.ToDecimal(detailRow["ToAccountRate"]);
                            //is Null System Handle

                            if (detailRow["DetailDescription"].ToString().Trim().Length == 0)
                            {
                                entity2.Description = null;
                            }
                            else
                            {
                                entity2.Description
                                    =
                                    detailRow["DetailDescription"].ToString();
                            }

                            if (detailRow["DeptNo"].ToString().Trim().Length == 0)
                            {
                                entity2.DeptNo
                                    =
                                    null;
                            }
                            else
                            {
                                entity2.DeptNo
                                    =
                                    detailRow["DeptNo"].ToString();
                            }

                            if (detailRow["ProjNo"].ToString().Trim().Length == 0)
                            {
                                entity2.ProjNo
                                    =
                                    null;
                            }
                            else
                            {
                                entity2.ProjNo
                                    =
                                    detailRow["ProjNo"].ToString();
                            }

                            if (detailRow[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                            {
                                entity2.TaxType
                                    =
                                    null;
                            }
                            else
                            {
                                entity2.TaxType
                                    =
                                    detailRow[TAXTYPETABLENAME].ToString();
                            }

                            if (detailRow["TaxExportCountry"].ToString().Trim().Length == 0)
                            {
                                entity2.TaxExportCountry = null;
                            }
                            else
                            {
                                entity2.TaxExportCountry
                                    =
                                    detailRow["TaxExportCountry"].ToString();
                            }

                            if (detailRow["TaxPermitNo"].ToString().Trim().Length == 0)
                            {
                                entity2.TaxPermitNo
                                    =
                                    null;
                            }
                            else
                            {
                                entity2.TaxPermitNo
                                    =
                                    detailRow["TaxPermitNo"].ToString();
                            }

                            // Amount is always assigned. The tax amounts below are assigned only
                            // when present.
                            entity2.Amount
                                = Convert.ToDecimal(detailRow["Amount"].ToString());

                            //is Null System Handle
                            if (detailRow["TaxableAmt"] != DBNull.Value || detailRow["TaxableAmt"].ToString() != "")
                            {
                                entity2.TaxableAmt
                                = Convert.ToDecimal(detailRow["TaxableAmt"].ToString());
                            }
                            if (detailRow["Tax"] != DBNull.Value || detailRow["Tax"].ToString() != "")
                            {
                                entity2.Tax
                                = Convert.ToDecimal(detailRow["Tax"].ToString());
                            }
                            if (detailRow["TaxAdjustment"] != DBNull.Value || detailRow["TaxAdjustment"].ToString() != "")
                            {
                                entity2.TaxAdjustment
                                = Convert.ToDecimal(detailRow["TaxAdjustment"].ToString());
                            }

                            // Detail UDF values are copied as stored. The update branch below
                            // converts CheckBox fields with BooleanToText first.
                            for (int i = 0; i < myARInvoiceDTLUDFTable.Count; i++)
                            {

                                if (detailRow["UDF_" + myARInvoiceDTLUDFTable[i].Name] != DBNull.Value)
                                {

                                    entity2.UDF[myARInvoiceDTLUDFTable[i].Name]
                                        =
                                        detailRow["UDF_" + myARInvoiceDTLUDFTable[i].Name];
                                }
                            }
                        }

                        // Null UDF cells are skipped, so the entity keeps its defaults for them.
                        for (int j = 0; j < myARInvoiceUDFTable.Count; j++)
                        {
                            Field aField = myARInvoiceUDFTable[j];
                            if (masterRow["UDF_" + aField.Name] != DBNull.Value)
                            {

                                entity.UDF[aField.Name] = masterRow["UDF_" + aField.Name];
                            }
                        }
                    }
                    else
                    {
                        if (masterRow["DebtorCode"] != DBNull.Value && masterRow["DebtorCode"].ToString().Trim() != "")
                        {
                            entity.DebtorCode
                                    =
                                    masterRow["DebtorCode"].ToString();

                            // Changing the debtor also resets CurrencyCode to that debtor's
                            // currency; the sheet's CurrencyCode column is not used in this
                            // branch. Rows.Find returns null for an unknown code, and the next
                            // line's NullReferenceException is caught below and reported in
                            // StatusDesc.
                            DataRow rCustomer = DebtorTable.Rows.Find(masterRow["DebtorCode"]);

                            entity.CurrencyCode
                                    =
                                    rCustomer["CurrencyCode"].ToString();
                        }
                        if (masterRow["DocDate"] != DBNull.Value)
                        {
                            entity.DocDate
                                =
                                Convert.ToDateTime(masterRow["DocDate"]);
                        }
                        if (masterRow["TaxDate"] != DBNull.Value)
                        {
                            entity.TaxDate
                                =
                                Convert.ToDBDateTime(masterRow["TaxDate"]);
                        }
                        // A zero rate counts as blank here, so it keeps the stored rate instead of
                        // overwriting it.
                        if (Convert.ToDecimal(masterRow["CurrencyRate"]) != 0 && masterRow["CurrencyRate"] != DBNull.Value && masterRow["CurrencyRate"].ToString().Trim() != "")
                        {
                            entity.CurrencyRate
                            =
                            Convert.ToDecimal(masterRow["CurrencyRate"]);
                        }
                        if (Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]) != 0 && masterRow["ToTaxCurrencyRate"] != DBNull.Value && masterRow["ToTaxCurrencyRate"].ToString().Trim() != "")
                        {
                            entity.ToTaxCurrencyRate
                            =
                            Convert.ToDecimal(masterRow["ToTaxCurrencyRate"].ToString());
                        }

                        if (masterRow["Description"] != DBNull.Value && masterRow["Description"].ToString().Trim() != "")
                        {
                            entity.Description
                                    =
                                    masterRow["Description"].ToString();
                        }

                        if (masterRow[JOURNALTYPETABLENAME] != DBNull.Value && masterRow[JOURNALTYPETABLENAME].ToString().Trim() != "")
                        {
                            entity.JournalType
                                =
                                masterRow[JOURNALTYPETABLENAME].ToString();
                        }
                        if (masterRow[DISPLAYTERMTABLENAME] != DBNull.Value && masterRow[DISPLAYTERMTABLENAME].ToString().Trim() != "")
                        {
                            entity.DisplayTerm
                                    =
                                    masterRow[DISPLAYTERMTABLENAME].ToString();
                        }
                        if (masterRow[SALESAGENTTABLENAME] != DBNull.Value && masterRow[SALESAGENTTABLENAME].ToString().Trim() != "")
                        {
                            entity.SalesAgent
                                =
                                masterRow[SALESAGENTTABLENAME].ToString();
                        }
                        if (masterRow["Note"] != DBNull.Value && masterRow["Note"].ToString().Trim() != "")
                        {
                            entity.Note
                                =
                                masterRow["Note"].ToString();
                        }
                        if (masterRow["RefNo2"] != DBNull.Value && masterRow["RefNo2"].ToString().Trim() != "")
                        {
                            entity.RefNo2
                                =
                                masterRow["RefNo2"].ToString();
                        }
                        // InclusiveTax has no blank test; whatever TextToBoolean returns for the
                        // cell replaces the stored value.
                        entity.InclusiveTax
                            =
                            Convert.TextToBoolean(masterRow["InclusiveTax"]);

                        // Existing lines are discarded, so the saved invoice carries only the
                        // lines in this import. An invoice whose group has no non-empty lines is
                        // saved with none.
                        entity.ClearDetails();
                        foreach (DataRow detailRow in
                                 myDetailTable.Select("DocKey = '" +
                                                      masterRow["DocKey"].ToString() + "'"))
                        {
                            ARInvoiceDTLEntity entity2 = entity.NewDetail();

                            if (detailRow["AccNo"].ToString().Trim().Length == 0)
                            {
                                entity2.AccNo = null;
                            }
                            else
                            {
                                entity2.AccNo
                                    =
                                    detailRow["AccNo"].ToString();
                            }

                            entity2.ToAccountRate
                            = Convert.ToDecimal(detailRow["ToAccountRate"]);

                            //is Null System Handle
                            if (detailRow["DetailDescription"].ToString().Trim().Length == 0)
                            {
                                entity2.Description = null;
                            }
                            else
                            {
                                entity2.Description
                                    =
                                    detailRow["DetailDescription"].ToString();
                            }

                            if (detailRow["DeptNo"].ToString().Trim().Length == 0)
                            {
                                entity2.DeptNo
                                    =
                                    null;
                            }
                            else
                            {
                                entity2.DeptNo
                                    =
                                    detailRow["DeptNo"].ToString();
                            }

                            if (detailRow["ProjNo"].ToString().Trim().Length == 0)
                            {
                                entity2.ProjNo
                                    =
                                    null;
                            }
                            else
                            {
                                entity2.ProjNo
                                    =
                                    detailRow["ProjNo"].ToString();
                            }

                            if (detailRow[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                            {
                                entity2.TaxType
                                    =
                                    null;
                            }
                            else
                            {
                                entity2.TaxType
                                    =
                                    detailRow[TAXTYPETABLENAME].ToString();
                            }

                            if (detailRow["TaxExportCountry"].ToString().Trim().Length == 0)
                            {
                                entity2.TaxExportCountry
                                    =
                                    null;
                            }
                            else
                            {
                                entity2.TaxExportCountry
                                    =
                                    detailRow["TaxExportCountry"].ToString();
                            }

                            if (detailRow["TaxPermitNo"].ToString().Trim().Length == 0)
                            {
                                entity2.TaxPermitNo
                                    =
                                    null;
                            }
                            else
                            {
                                entity2.TaxPermitNo
                                    =
                                    detailRow["TaxPermitNo"].ToString();
                            }

                            entity2.Amount
                                = Convert.ToDecimal(detailRow["Amount"].ToString());

                            //is Null System Handle
                            if (detailRow["TaxableAmt"] != DBNull.Value || detailRow["TaxableAmt"].ToString() != "")
                            {
                                entity2.TaxableAmt
                                = Convert.ToDecimal(detailRow["TaxableAmt"].ToString());
                            }
                            if (detailRow["Tax"] != DBNull.Value || detailRow["Tax"].ToString() != "")
                            {
                                entity2.Tax
                                = Convert.ToDecimal(detailRow["Tax"].ToString());
                            }
                            if (detailRow["TaxAdjustment"] != DBNull.Value || detailRow["TaxAdjustment"].ToString() != "")
                            {
                                entity2.TaxAdjustment
                                = Convert.ToDecimal(detailRow["TaxAdjustment"].ToString());
                            }

                            for (int i = 0; i < myARInvoiceDTLUDFTable.Count; i++)
                            {
                                //UDF
                                Field aField = myARInvoiceDTLUDFTable[i];
                                if (detailRow["UDF_" + aField.Name] != DBNull.Value)
                                {
                                    // CheckBox UDFs are stored as text made from the boolean
                                    // value; other types are copied unchanged.
                                    if (aField.Type == UDFType.CheckBox)
                                    {
                                        entity2.UDF[aField.Name]
                                            = Convert.BooleanToText(Convert.ToBoolean(detailRow["UDF_" + aField.Name]));
                                    }
                                    else
                                    {
                                        entity2.UDF[myARInvoiceDTLUDFTable[i].Name]
                                            = detailRow["UDF_" + myARInvoiceDTLUDFTable[i].Name];
                                    }
                                }
                            }
                        }

                        for (int j = 0; j < myARInvoiceUDFTable.Count; j++)
                        {
                            Field aField = myARInvoiceUDFTable[j];

                            if (masterRow["UDF_" + aField.Name] != DBNull.Value)
                            {
                                if (aField.Type == UDFType.CheckBox)
                                {
                                    entity.UDF[aField.Name] = Convert.BooleanToText(Convert.ToBoolean(masterRow["UDF_" + aField.Name]));
                                }
                                else
                                {
                                    entity.UDF[aField.Name] = masterRow["UDF_" + aField.Name];
                                }
                            }
                        }

                    }

                    // A new ARInvoiceDB is built for each row, with the same bypass flag as the
                    // data access object.
                    ARInvoiceDB theDB = new ARInvoiceDB(base.myDBSetting) { AllowByPassTaxTransSeverity = base.AllowByPassTaxTransSeverity };
                    theDB.Save(entity);

                    saved = true;
                    // Set only after a successful save. ClearRowThatImported runs on both tables
                    // once the loop ends.
                    masterRow["IsImported"] = true;

                }
                catch (CYDETOR.Application.AppException err)
                {
                    masterRow["StatusDesc"] = err.Message;
                }
                catch (Exception err)
                {
                    masterRow["StatusDesc"] = err.Message;
                }
            }

            // Runs once, after every master row has been attempted.
            ClearRowThatImported(myMasterTable, myDetailTable);

            return saved;
        }

        /// <summary>
        /// Passes the loaded invoice table and three fixed flags to the base DebtorChanged.
        /// </summary>
        public void DebtorChanged(DataRow rCurrent)
        {
            DebtorChanged(rCurrent, ARInvoiceTable, true, true, false);
        }

        #region Abstract Function Implement
        /// <summary>
        /// Hooks for subclasses. Here they do nothing and LoadTableScheme returns null, so the
        /// database-specific loading comes from the subclass that Create builds.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        /// <summary>
        /// Receives the DocNo list built by StringHelper.ToList2String in
        /// LoadARInvoiceRelatedTables.
        /// </summary>
        protected virtual void LoadARInvoiceTable(string docNo)
        {

        }

        protected virtual void LoadFKTable()
        {

        }
        #endregion

    }
    #endregion
}
