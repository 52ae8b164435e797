/*
 * Converts AP invoices between database rows and XML for import and export. WriteXML loads the
 * master and detail rows for the given keys and writes each master row as an element with its
 * Detail elements nested inside. It also collects the distinct codes those rows refer to (agents,
 * creditors, accounts and so on) into masterXmlDocInput. ParseXML adds the XML from each reader it
 * is given to the shared myParseDs, whose master and detail tables are built once from the empty
 * schemas of APInvoice and APInvoiceDtl. SaveData takes a dataset with master and detail tables,
 * details linked by foreignKey0 as in DS, and for each master row chooses by ImportAction and by
 * existence whether to delete, cancel, skip, or build and save an invoice entity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Misc;
using System.Data;
using System.Xml;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
    /// <summary>
    /// One instance keeps parse state between calls, so ParseXML can be called several times before
    /// the accumulated DS is handed to SaveData.
    /// </summary>
    public class XmlDocConverter_APInvoice : IXmlDocumentConverter
    {
        /// <summary>
        /// Holds the parsed master and detail rows across ParseXML calls and is exposed through DS;
        /// its tables are created on the first ParseXML call.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// DocNo is listed here and is also passed separately as the first attribute to both the
        /// XML writer and RemoveExcludeColumn.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Used both when writing XML and when UpdateRow copies imported header values in SaveData.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML with the columns the imported master XML actually carried, then
        /// passed to UpdateRow in SaveData.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();     
        /// <summary>
        /// Set by WriteXML and ParseXML; LoadData and CreateParseTables read it, so they only work
        /// after one of those has run, and SaveData reads it to find the login user.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Running counter passed into ResetNewDocNo and replaced by its return value; it restarts
        /// at zero whenever the parsed master table is empty.
        /// </summary>
        private int myNewDocCount;

        public XmlDocConverter_APInvoice()
        {
            // Keys and source links are left out, so exported XML carries only the document
            // content plus DocNo as its identifying attribute.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "SourceKey", "SourceType", "ReferATMSJEDocKey", "ReferISJEDocKey", "ReferCAJEDocKey" });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "InclusiveTax", "ReferISJEIsPayment", "ReferCAJEIsPayment" });
            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "DtlKey" });

            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        /// <summary>
        /// Used as the XML element name, as the name of the master table ReadXml infers, and in
        /// progress and error messages.
        /// </summary>
        public const string DOCUMENTTYPE = "APInvoice";
        public const string FIRSTATTRIBUTE = "DocNo";
        public string DocumentType { get { return DOCUMENTTYPE; } }
        public DataSet DS { get { return myParseDs; } }
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

        /// <summary>
        /// Writes one element per invoice key, then reports the referenced code lists so the caller
        /// can export that related master data too.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            // Keeps the caller's action, because xmlAction is overwritten with Cancel for
            // cancelled rows and must be restored for the next row.
            XmlAction overrideXmlAction = xmlAction;
            DataSet ds = LoadData(keys);
            // With no master table nothing is written and masterXmlDocInput is left unchanged.
            if (!ds.Tables.Contains("master"))
                return;
            DataTable masterDt = ds.Tables["master"];
            DataTable detailDt = ds.Tables["detail"];

            // Each list gathers distinct codes across all exported invoices; null values become
            // empty strings and are added once.
            List<string> purchaseAgentList = new List<string>();
            List<string> journalList = new List<string>();
            List<string> termList = new List<string>();
            List<string> currencyList = new List<string>();
            List<string> creditor = new List<string>();
            List<string> users = new List<string>();
            List<string> accNos = new List<string>();
            List<string> taxTypes = new List<string>();
            List<string> projects = new List<string>();
            List<string> depts = new List<string>();

            foreach (DataRow dr in masterDt.Rows)
            {
                // Without this reset, one cancelled invoice would make every later invoice export
                // as Cancel.
                xmlAction = overrideXmlAction;

                if (!purchaseAgentList.Contains(dr["purchaseAgent"].ToString()))
                    purchaseAgentList.Add(dr["purchaseAgent"].ToString());

                if (!journalList.Contains(dr["JournalType"].ToString()))
                    journalList.Add(dr["JournalType"].ToString());

                if (!termList.Contains(dr["DisplayTerm"].ToString()))
                    termList.Add(dr["DisplayTerm"].ToString());

                if (!currencyList.Contains(dr["CurrencyCode"].ToString()))
                    currencyList.Add(dr["CurrencyCode"].ToString());

                if (!creditor.Contains(dr["CreditorCode"].ToString()))
                    creditor.Add(dr["CreditorCode"].ToString());

                if (!users.Contains(dr["LastModifiedUserID"].ToString()))
                    users.Add(dr["LastModifiedUserID"].ToString());

                // Creator and last modifier share one list, so a user who appears in both is
                // listed once.
                if (!users.Contains(dr["CreatedUserID"].ToString()))
                    users.Add(dr["CreatedUserID"].ToString());

                // A cancelled invoice always exports with the Cancel action, whatever action the
                // caller asked for.
                if (CYDETOR.Data.Convert.TextToBoolean(dr["Cancelled"]))
                    xmlAction = XmlAction.Cancel;                

                // The master element stays open here so the detail elements written below nest
                // inside it.
                XmlDocumentWriter.WriteStartElement(
                    xmlWriter,
                    DOCUMENTTYPE,
                    FIRSTATTRIBUTE,
                    xmlAction,
                    dr,
                    myMasterExcludeColumn,
                    myMasterBooleanColumn,
                    new List<XmlCustomDataTypeColumnConverter>());

                if (detailDt != null)
                {
                    // Picks this invoice's detail rows in seq order; for DocKey 15 the filter is
                    // DocKey=15, and because the key is not quoted it is compared as a number.
                    foreach (DataRow childDr in detailDt.Select("DocKey=" + dr["DocKey"].ToString(), "seq"))
                    {
                        if (!accNos.Contains(childDr["AccNo"].ToString()))
                            accNos.Add(childDr["AccNo"].ToString());

                        if (!taxTypes.Contains(childDr["TaxType"].ToString()))
                            taxTypes.Add(childDr["TaxType"].ToString());

                        if (!projects.Contains(childDr["ProjNo"].ToString()))
                            projects.Add(childDr["ProjNo"].ToString());

                        if (!depts.Contains(childDr["DeptNo"].ToString()))
                            depts.Add(childDr["DeptNo"].ToString());

                        // Detail elements have no first attribute and always carry NoAction, since
                        // the action applies to the whole invoice.
                        XmlDocumentWriter.WriteStartElement(
                            xmlWriter,
                            "Detail",
                            "",
                            XmlAction.NoAction, // No Action specified in detail
                            childDr,
                            myDetailExcludeColumn,
                            myDetailBooleanColumn,
                            new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // Closes the master element only after all of its details are written.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Runs once after every invoice has been written, passing each list under the category
            // name the caller uses for that kind of master data.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(purchaseAgentList, ref masterXmlDocInput, "PurchaseAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(journalList, ref masterXmlDocInput, "Journal");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(termList, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditor, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(users, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(accNos, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypes, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projects, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(depts, ref masterXmlDocInput, "Dept");
        }

        /// <summary>
        /// Merges one XML document into myParseDs; several documents can be parsed in turn before
        /// saving.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
                        
            // Must follow the assignment above, because CreateParseTables queries the database
            // through myDBSetting.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            // A fresh parse run restarts new-document numbering; later calls continue from the
            // saved count.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet dsTemp = new DataSet();
            // ReadXml infers tables from element names, so invoices arrive in a table named
            // APInvoice and their lines in a table named Detail.
            dsTemp.ReadXml(reader);
            // Detail sequence numbers are reset only for XML marked as produced by a third party.
            if (xmlCreator == XmlCreator.ThirdParty && dsTemp.Tables.Contains("Detail"))
                XmlDocConverterHelper.ResetSeq(dsTemp.Tables["Detail"]);

            List<string> dtlNos = new List<string>();
            // Returns the updated new-document counter and, through dtlNos, a list that is passed
            // on when the detail rows are parsed.
            this.myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(dsTemp, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out dtlNos);
            if (dsTemp.Tables.Contains(DOCUMENTTYPE) && (! dsTemp.Tables[DOCUMENTTYPE].Columns.Contains("ReferISJEIsPayment")))
            {
                // v1.8.0.0 Because the ReferISJEIsPayment is a new field, it may fail to import from old version XML file
                // However it will always import new version XML file, because of the follow code added to make the ReferISJEIsPayment always exist with default value
                System.Data.DataColumn dc = new DataColumn("ReferISJEIsPayment", typeof(string));
                dc.DefaultValue = "true";
                dsTemp.Tables[DOCUMENTTYPE].Columns.Add(dc);
            }

            if (dsTemp.Tables.Contains(DOCUMENTTYPE) && (! dsTemp.Tables[DOCUMENTTYPE].Columns.Contains("ReferCAJEIsPayment")))
            {
                // v1.8.0.0 Because the ReferCAJEIsPayment is a new field, it may fail to import from old version XML file
                // However it will always import new version XML file, because of the follow code added to make the ReferCAJEIsPayment always exist with default value
                System.Data.DataColumn dc = new DataColumn("ReferCAJEIsPayment", typeof(string));
                dc.DefaultValue = "true";
                dsTemp.Tables[DOCUMENTTYPE].Columns.Add(dc);
            }

            // Only the APInvoice and Detail tables are copied; any other table ReadXml infers is
            // ignored.
            foreach (DataTable dt in dsTemp.Tables)
            {
                switch (dt.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records the master columns present in this XML before its rows are
                        // parsed into the master table.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);

                        if (myParseDs.Tables.Contains("master"))
                        {
                            // Master rows are parsed with an empty list, while detail rows get the
                            // dtlNos produced by ResetNewDocNo.
                            XmlDocumentParser.ParseXMLTable(
                                    myParseDs.Tables["master"],
                                    dt,
                                    new List<string>());
                        }
                        break;

                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                        {
                            XmlDocumentParser.ParseXMLTable(
                                    myParseDs.Tables["detail"],
                                    dt,
                                    dtlNos);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Saves each parsed invoice on its own; an AppException for one invoice is logged and the
        /// loop moves on to the next.
        /// </summary>
        public void SaveData(DBSetting dbSetting, System.Data.DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> masterColumnExcluded = new List<string>();
            List<string> detailColumnExcluded = new List<string>();
            bool hasSaveProgress = (saveProgress != null);
            // These columns are not copied from the import row onto the entity; LocalNetTotal may
            // still be applied further down when ImportLocalNetTotal is set.
            masterColumnExcluded.AddRange(new string[] { "ImportAction", "PaymentAmt", "LocalPaymentAmt", "Total", "LocalTotal", "Tax", "LocalTax", "TaxCurrencyTax", "NetTotal", "LocalNetTotal", "LocalTaxableAmt", "TaxCurrencyTaxableAmt" });
            // foreignKey0 and Seq only link and order detail rows in the Select below and are not
            // entity fields.
            detailColumnExcluded.AddRange(new string[] { "foreignKey0", "Seq" });

            if (!ds.Tables.Contains("master"))
                return;
            DataTable masterDt = ds.Tables["master"];
            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess apInvoiceAccess = CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess.Create(dbSetting);
            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDB apInvoiceDb = new CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDB(dbSetting);
            // The same bypass flag is set again on apInvoiceDb before each save.
            apInvoiceAccess.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;

            foreach (DataRow dr in masterDt.Rows)
            {
                string message = "";
                try
                {
                    if (hasSaveProgress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                    // The count of existing invoices with this DocNo decides between updating,
                    // creating, or logging a missing document.
                    object result = dbSetting.ExecuteScalar("SELECT Count(*) FROM APInvoice WHERE DocNo=?", dr[FIRSTATTRIBUTE].ToString());
                    // An empty message means the row goes on; any other message skips it, and only
                    // non-Reference messages are written to the log, formatted with the attribute
                    // name, DocNo and document type.
                    message = XmlDocumentSaveData.ValidateImportAction(result, dr["ImportAction"].ToString());
                    if (message != "")
                    {
                        if (hasSaveProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                        if (string.Compare(message, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(message, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));

                        continue;
                    }

                    CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceEntity entity;
                    // Starts as the login user and is replaced by the row's LastModifiedUserID
                    // when present; it is passed to cancel and uncancel.
                    string userName = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (dr["LastModifiedUserID"] != DBNull.Value)
                        userName = dr["LastModifiedUserID"].ToString();
 
                    if (CYDETOR.Data.Convert.ToInt32(result) > 0)
                    {
                        // Loading the existing invoice makes the import an update of that
                        // document.
                        entity = apInvoiceAccess.GetAPInvoice(dr[FIRSTATTRIBUTE].ToString());

                        // Delete removes the invoice and skips the rest of this row.
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (hasSaveProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);
                            apInvoiceAccess.DeleteAPInvoice(entity.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            // With DoNotUpdateSameDoc, an existing invoice keeps its content and
                            // only a Cancel or UnCancel action is applied to it.
                            if (hasSaveProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);
                            if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                apInvoiceAccess.CancelAPInvoice(dr[FIRSTATTRIBUTE].ToString(), userName);
                            else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                apInvoiceAccess.UncancelAPInvoice(dr[FIRSTATTRIBUTE].ToString(), userName);
                            continue;
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing invoice, so for an unknown
                        // DocNo they are logged and skipped.
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0
                            || string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0
                            || string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dr["ImportAction"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        else
                        {
                            entity = apInvoiceAccess.NewAPInvoice();
                        }
                    }

                    // Copies the header values onto the entity's single master row, leaving out
                    // the columns listed above.
                    XmlDocumentSaveData.UpdateRow(
                        entity.APInvoiceTable.Rows[0],
                        dr,
                        masterColumnExcluded,
                        myMasterBooleanColumn,
                        new List<XmlCustomDataTypeColumnConverter>(),
                        myMasterXMLProvidedColumns);

                    // Existing lines are cleared, so the imported lines replace them rather than
                    // being added to them.
                    entity.ClearDetails();
                    Hashtable drTable = new Hashtable();

                    // AutoValue stays off while the detail fields are assigned and is turned back
                    // on before the tax adjustment.
                    entity.AutoValue = false;
                    if (ds.Tables.Contains("detail"))
                    {
                        // Finds this invoice's lines by DocNo in foreignKey0, passing DocNo
                        // through StringHelper.ToSingleQuoteString inside the quotes, and takes
                        // them in Seq order.
                        foreach (DataRow dr2 in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(entity.DocNo) + "'", "Seq"))
                        {
                            if (hasSaveProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDTLEntity obj = entity.NewDetail();
                            // AccNo is set only when present, while DeptNo, ProjNo and TaxType are
                            // assigned as raw objects, so DBNull values pass through to the
                            // entity.
                            if (dr2["AccNo"] != DBNull.Value)
                                obj.AccNo = dr2["AccNo"].ToString();
                            obj.Amount = CYDETOR.Data.Convert.ToDecimal(dr2["Amount"]);
                            obj.DeptNo = dr2["DeptNo"];
                            obj.Description = dr2["Description"].ToString();
                            obj.ProjNo = dr2["ProjNo"];
                            obj.TaxType = dr2["TaxType"];
                            // TaxRate, TaxAdjustment and LocalTaxAdjustment are read only when the
                            // imported XML has those columns.
                            if (dr2.Table.Columns.Contains("TaxRate") && dr2["TaxRate"] != DBNull.Value)
                                obj.TaxRate = CYDETOR.Data.Convert.ToDecimal(dr2["TaxRate"]);
                            obj.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(dr2["TaxableAmt"]);

                            if (dr2.Table.Columns.Contains("TaxAdjustment"))
                                obj.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(dr2["TaxAdjustment"]);

                            if (dr2.Table.Columns.Contains("LocalTaxAdjustment"))
                                obj.LocalTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(dr2["LocalTaxAdjustment"]);

                            if (dr2["ToAccountRate"] != DBNull.Value)
                                obj.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(dr2["ToAccountRate"]);

                            XmlDocumentSaveData.AssignUDF(obj.APInvoiceDTLTable, dr2);
                            // Maps each new line's DtlKey to its source row for AdjustTaxAmount; a
                            // repeated key keeps its first row.
                            if (!drTable.Contains(obj.DtlKey))
                                drTable.Add(obj.DtlKey, dr2);
                        }
                    }
                    entity.AutoValue = true;

                    XmlDocumentSaveData.AdjustTaxAmount(entity.APInvoiceDTLTable, drTable);

                    // The imported LocalNetTotal replaces the computed one only when they differ
                    // by 0.05 or less; imported 100.03 against computed 100.00 gives 0.03 and is
                    // kept, while 100.10 gives 0.10 and is dropped.
                    if (importCriteria.ImportLocalNetTotal && dr.Table.Columns.Contains("LocalNetTotal"))
                    {
                        decimal origLocNetTotal = CYDETOR.Data.Convert.ToDecimal(dr["LocalNetTotal"]);
                        decimal diff = origLocNetTotal - entity.LocalNetTotal;
                        if (diff >= -0.05m && diff <= 0.05m)
                            entity.LocalNetTotal = origLocNetTotal;
                    }
                    
                    // Any DocNo beginning with <<New is set to exactly <<New>> before saving.
                    if (entity.DocNo.ToString().StartsWith("<<New"))
                        entity.DocNo = "<<New>>";

                    apInvoiceDb.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;
                    apInvoiceDb.Save(entity);
                    
                    // Cancel and uncancel are applied after the save, using the DocNo from the
                    // import row.
                    if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                        apInvoiceAccess.CancelAPInvoice(dr[FIRSTATTRIBUTE].ToString(), userName);
                    else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        apInvoiceAccess.UncancelAPInvoice(dr[FIRSTATTRIBUTE].ToString(), userName);

                    List<object> createdLastModifiedParams;
                    string createdLastModifiedSQL;
                    // Builds a SET clause for the created and last-modified fields taken from the
                    // import row; an empty string means there is nothing to update.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(
                        dr,
                        out createdLastModifiedParams,
                        out createdLastModifiedSQL);

                    if (createdLastModifiedSQL != "")
                    {
                        // DocNo goes last so it matches the WHERE DocNo=? placeholder that follows
                        // the SET clause.
                        createdLastModifiedParams.Add(entity.DocNo.ToString());
                        dbSetting.ExecuteNonQuery(
                            "Update APInvoice SET " + createdLastModifiedSQL + " WHERE DocNo=?",
                            createdLastModifiedParams.ToArray());
                    }

                    // An optional pause after each saved invoice.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (AppException ex)
                {
                    // Only AppException is caught here; any other exception leaves SaveData and
                    // stops the remaining rows.
                    string stackTrack = "";
                    if (importCriteria.ShowStackTrack)
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave_CreditorCode, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), dr["CreditorCode"].ToString(), ex.Message, stackTrack));
                }
            }
        }

        /// <summary>
        /// Called only while myParseDs has no tables, so the two added tables are at index 0 and 1
        /// and can be renamed by position.
        /// </summary>
        private void CreateParseTables()
        {
            // TOP 0 returns no rows, only the column schema of each table.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM APInvoice", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM APInvoiceDtl", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            // foreignKey0 links each parsed detail row to its invoice's DocNo and is the column
            // SaveData selects on.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Loads the invoices and their lines for the given keys, with the keys joined into one
        /// comma list and passed as the single List(?) parameter.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string commadlimittedKey = "";
            commadlimittedKey = StringHelper.IListToCommaString(keys);

            string sqlMaster = "SELECT * FROM APInvoice WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlDetail = "SELECT * FROM APInvoiceDtl WHERE DocKey IN (SELECT * FROM List(?))";
            System.Data.DataTable masterDt = myDBSetting.GetDataTable(sqlMaster, false, commadlimittedKey);
            System.Data.DataTable detailDt = myDBSetting.GetDataTable(sqlDetail, false, commadlimittedKey);

            // WriteXML looks the tables up by these names.
            masterDt.TableName = "master";
            detailDt.TableName = "detail";

            if (masterDt != null)
                ds.Tables.Add(masterDt);

            if (detailDt != null)
                ds.Tables.Add(detailDt);

            return ds;
        }
    }
}
