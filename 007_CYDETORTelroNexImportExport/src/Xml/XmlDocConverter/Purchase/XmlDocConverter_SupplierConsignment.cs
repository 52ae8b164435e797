/*
 * Converts supplier consignment documents between database rows and XML, then imports parsed XML
 * back into the database. WriteXML loads the master, detail and serial-number rows for the given
 * document keys and nests them as SupplierConsignment, Detail and SerialNoTransSubDetail elements.
 * It also gathers the creditor, agent, user, item, location, project and department codes those
 * rows refer to, as master-data inputs. ParseXML merges each incoming XML reader into myParseDs,
 * whose empty tables are built from the database schema on first use, and SaveData later matches
 * documents by GUID or by source document, applies the import action and syncs details and serial
 * numbers. The table names "master", "detail" and "serialNoTransSubDetail" are shared by all of
 * these steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Purchase
{
    /// <summary>
    /// One instance keeps parse state across calls: myParseDs, myNewDocCount and the master columns
    /// seen in the XML. SaveData reads myMasterXMLProvidedColumns, which only ParseXML fills, so
    /// parsing and saving should go through the same instance.
    /// </summary>
    public class XmlDocConverter_SupplierConsignment : IXmlDocumentConverter
    {
        /// <summary>
        /// Used both as the XML element name for master rows and as the table name DataSet.ReadXml
        /// gives those rows, which is how ParseXML's switch recognises them.
        /// </summary>
        public const string DOCUMENTTYPE = "SupplierConsignment";
        /// <summary>
        /// Written as the master element's key attribute and kept out of the ordinary column
        /// output. SaveData uses this value as the document number and to find each master row's
        /// details through their foreignKey0 column.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        /// <summary>
        /// Target of ParseXML. It is created empty in the constructor, gets its tables lazily in
        /// CreateParseTables and is exposed through DS.
        /// </summary>
        private System.Data.DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML. LoadData and CreateParseTables read it, so one of those
        /// entry points must run first. SaveData also falls back on it for the login user.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Master columns left out of the written XML and removed from the parse table.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Names of the master columns present in the last parsed XML. Only the master UpdateRow
        /// call in SaveData receives this list; the detail call passes null.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        /// <summary>
        /// No converter is ever added, so detail columns are written and updated without custom
        /// type conversion.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();
        
        /// <summary>
        /// Serial-number columns left out of the XML and removed from the serial parse table.
        /// </summary>
        List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();        

        /// <summary>
        /// Running count of documents that ParseXML has given new document numbers. It is handed to
        /// ResetNewDocNo and replaced by its result, so numbering continues across calls until the
        /// parse master table is empty again.
        /// </summary>
        private int myNewDocCount = 0;

        public string DocumentType { get { return DOCUMENTTYPE; } }
        public DataSet DS { get { return myParseDs; } }
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }
        
        public XmlDocConverter_SupplierConsignment()
        {
            // DocNo is left out here because it is written separately as the element's key
            // attribute. SourceKey is a local key; the SourceGUID column that LoadData adds
            // carries the source instead, and SaveData resolves it back to a key.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "SourceKey" });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "CanSync" });

            myDetailExcludeColumn.AddRange(new string[] { "DocKey" });
            myDetailBooleanColumn.AddRange(new string[] { });

            // TransKey, DocKey and DocType are left out of each serial element.
            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });            

            myParseDs = new System.Data.DataSet();
            myNewDocCount = 0;
        }

        #region Write XML

        /// <summary>
        /// keys are SupplierCsgn DocKeys. Each document is written with xmlAction unless it is
        /// cancelled. masterXmlDocInput is extended with the master codes those documents use, so
        /// related master data can be exported alongside them.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            System.Data.DataSet ds = LoadData(keys);
            // If LoadData produced no master table, nothing is written and masterXmlDocInput stays
            // unchanged.
            if (!ds.Tables.Contains("master")) { return; }
            XmlAction documentXmlAction = xmlAction;

            System.Data.DataTable dtblMaster = ds.Tables["master"];
            System.Data.DataTable dtblDetail = ds.Tables["detail"];            
            System.Data.DataTable dtblSerialNoSubDetail = ds.Tables["serialNoTransSubDetail"];
                        
            List<string> creditorCodeList = new List<string>();
            List<string> purchaseAgentList = new List<string>();
            List<string> lastModifiedUserIDList = new List<string>();
            List<string> itemCodeList = new List<string>();
            List<string> locationList = new List<string>();
            List<string> projectList = new List<string>();
            List<string> deptList = new List<string>();


            foreach (System.Data.DataRow masterRow in dtblMaster.Rows)
            {
                // Reset for every document so that a Cancel forced by one cancelled document does
                // not carry over to the next.
                documentXmlAction = xmlAction;
                
                // Both creator and last modifier go into the same "Users" list. The Contains check
                // keeps each code only once in a list.
                if (!lastModifiedUserIDList.Contains(masterRow["LastModifiedUserID"].ToString()))
                    lastModifiedUserIDList.Add(masterRow["LastModifiedUserID"].ToString());
                if (!lastModifiedUserIDList.Contains(masterRow["CreatedUserID"].ToString()))
                    lastModifiedUserIDList.Add(masterRow["CreatedUserID"].ToString());

                if (!creditorCodeList.Contains(masterRow["CreditorCode"].ToString()))
                    creditorCodeList.Add(masterRow["CreditorCode"].ToString());

                if (!purchaseAgentList.Contains(masterRow["PurchaseAgent"].ToString()))
                    purchaseAgentList.Add(masterRow["PurchaseAgent"].ToString());

                // A cancelled document is always written with the Cancel action, whatever action
                // the caller asked for.
                if (CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]))
                    documentXmlAction = XmlAction.Cancel;

                // Opens the master element; it is closed after all its details, so details and
                // serial rows nest inside it.
                XmlDocumentWriter.WriteStartElement(xmlWriter, XmlDocConverter_SupplierConsignment.DOCUMENTTYPE, FIRSTATTRIBUTE, documentXmlAction, masterRow, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (dtblDetail != null)
                {
                    // Details belong to a master by DocKey and are written in seq order. DtlKey is
                    // not in the detail exclude list, so it stays in the XML, where serial rows
                    // and AssginSpecialFields refer to it.
                    foreach (System.Data.DataRow detailRow in dtblDetail.Select("DocKey=" + masterRow["DocKey"], "seq"))
                    {
                        if (!itemCodeList.Contains(detailRow["ItemCode"].ToString()))
                            itemCodeList.Add(detailRow["ItemCode"].ToString());
                            
                        if (!locationList.Contains(detailRow["Location"].ToString()))
                            locationList.Add(detailRow["Location"].ToString());
                        
                        if (!deptList.Contains(detailRow["DeptNo"].ToString()))
                            deptList.Add(detailRow["DeptNo"].ToString());
                        
                        if (!projectList.Contains(detailRow["projNo"].ToString()))
                            projectList.Add(detailRow["projNo"].ToString());
                            
                        // Details always carry NoAction; the document-level action governs the
                        // whole import.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);  
                            
                        if (dtblSerialNoSubDetail != null)
                        {
                            // Serial rows are tied to their detail by DtlKey, not by document.
                            foreach (System.Data.DataRow subDetailRow in dtblSerialNoSubDetail.Select("DtlKey=" + detailRow["DtlKey"].ToString()))
                            {
                                XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, subDetailRow, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                // Each serial element is closed right away because it has no child
                                // elements.
                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                        }
                        // Closes the Detail element after its serial rows.
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
            // Runs once after all documents, so each code list covers the whole batch under its
            // master-data type name.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditorCodeList, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(purchaseAgentList, ref masterXmlDocInput, "PurchaseAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lastModifiedUserIDList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemCodeList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projectList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptList, ref masterXmlDocInput, "Dept");
        }

        /// <summary>
        /// Builds the three source tables for WriteXML. All keys are joined into one comma string
        /// and sent as a single parameter that the database's List function splits.
        /// </summary>
        System.Data.DataSet LoadData(params string[] keys)
        {
            System.Data.DataSet ds = new DataSet();
            string keyList = "";
            keyList = CYDETOR.Misc.StringHelper.IListToCommaString(keys);
            // SourceGUID resolves the source document's GUID from PI or CP depending on
            // SourceType. For example, SourceType 'PI' with SourceKey 42 yields the GUID of the PI
            // row whose DocKey is 42; any other SourceType yields NULL.
            string sqlMaster = @"SELECT d.*, SourceGUID = CASE WHEN d.SourceType = 'PI' THEN (SELECT q.GUID FROM PI q WHERE q.DocKey=d.SourceKey) WHEN d.SourceType = 'CP' THEN (SELECT q.GUID FROM CP q WHERE q.DocKey=d.SourceKey) END FROM SupplierCsgn d WHERE d.DocKey IN (SELECT * FROM List(?))";
            string sqlDetail = @"SELECT * FROM SupplierCsgnDtl WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlSerialNoTransSubDetail = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";
            
            System.Data.DataTable dtblMaster = myDBSetting.GetDataTable(sqlMaster, false, keyList);
            System.Data.DataTable dtblDetail = myDBSetting.GetDataTable(sqlDetail, false, keyList);
            System.Data.DataTable dtblSerialNoSubDetail = myDBSetting.GetDataTable(sqlSerialNoTransSubDetail, false, keyList);


            // These names are the ones WriteXML looks up by string.
            dtblMaster.TableName = "master";
            dtblDetail.TableName = "detail";
            dtblSerialNoSubDetail.TableName = "serialNoTransSubDetail";

            if (dtblMaster != null) { ds.Tables.Add(dtblMaster); }
            if (dtblDetail != null) { ds.Tables.Add(dtblDetail); }
            if (dtblSerialNoSubDetail != null) { ds.Tables.Add(dtblSerialNoSubDetail); }
            return ds;
        }
        
        #endregion

        #region Parse XML

        /// <summary>
        /// Can be called repeatedly for one batch. Each call reads one XML fragment and merges its
        /// tables into myParseDs, which SaveData later receives.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;            
            // The parse schema is built once per instance, on the first call.
            if (myParseDs.Tables.Count == 0) { CreateParseTables(); }
            // An empty master table means a new batch, so new-document numbering restarts at zero.
            if (myParseDs.Tables["master"].Rows.Count == 0) { myNewDocCount = 0; }
            
            System.Data.DataSet ds = new DataSet();
            // ReadXml infers one table per element name: SupplierConsignment, Detail and
            // SerialNoTransSubDetail.
            ds.ReadXml(reader);

            if (xmlCreator == XmlCreator.ThirdParty)
            {
                // Only third-party XML has its keys and sequences reset. The count of detail rows
                // already merged is passed as the starting point.
                XmlDocConverterHelper.ResetKeyNSeq(ds, myParseDs.Tables["detail"].Rows.Count);
            }

            List<string> oldNewDocNoList;
            // Renumbers documents marked as new and returns the updated counter. The list of
            // replaced numbers is passed only when parsing Detail rows, since those link to their
            // master by document number.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(ds, XmlDocConverter_SupplierConsignment.DOCUMENTTYPE, XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE, myNewDocCount, out oldNewDocNoList);

            foreach (System.Data.DataTable table in ds.Tables)
            {
                switch (table.TableName)
                {
                    case XmlDocConverter_SupplierConsignment.DOCUMENTTYPE:
                        // Records which master columns this XML actually supplied, for SaveData's
                        // UpdateRow.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);                        
                        if (myParseDs.Tables.Contains("master"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                        }
                        break;

                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], table, oldNewDocNoList);
                        }
                        break;
                        
                    case "SerialNoTransSubDetail":
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], table, new List<string>());
                        }
                        break;
                        
                }
            }
        }

        /// <summary>
        /// SELECT top 0 returns empty tables that carry the database column schema. The index-based
        /// renaming depends on the order in which the three tables are added.
        /// </summary>
        void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM SupplierCsgn", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM SupplierCsgnDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM SerialNoTrans", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            // SourceGUID is not a SupplierCsgn column; it is added so the master parse table can
            // hold the source GUID that WriteXML exports.
            myParseDs.Tables["master"].Columns.Add("SourceGUID");
            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            // The master call gets FIRSTATTRIBUTE as its extra argument; the detail and serial
            // calls get an empty string.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");
            
            // foreignKey0 holds each detail's master document number; SaveData selects details for
            // a master by it.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }      
        
        #endregion

        #region Save Data

        /// <summary>
        /// Each master row is saved in its own try block. An AppException is logged and the loop
        /// moves on to the next document, while any other exception leaves the method. ds is
        /// expected to be shaped like DS after ParseXML.
        /// </summary>
        public void SaveData(DBSetting dbSetting, System.Data.DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> ignoreMasterList = new List<string>();
            List<string> ignoreDetailList = new List<string>();

            bool doProgress = (saveProgress != null);
            string result = "";

            // These master columns are not copied by UpdateRow. Guid and the source fields are set
            // explicitly below, DocNo is set only on new documents, and ImportAction is an
            // instruction, not data.
            ignoreMasterList.AddRange(new string[] { "ImportAction", "SourceKey", "SourceType", "NetTotal", "Guid", XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE });
            ignoreDetailList.AddRange(new string[] { "DtlKey", "foreignKey0", "Seq", "Guid" });

            if (!ds.Tables.Contains("master")) { return; }
            System.Data.DataTable dtblMaster = ds.Tables["master"];
            System.Data.DataTable dtblDetail = null;

            // Details are read from a copy, so the caller's detail table is left unchanged.
            if (ds.Tables.Contains("detail")) { dtblDetail = ds.Tables["detail"].Copy(); }
            
            // One command object serves every document in the loop.
            CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment.SupplierConsignmentCommand command = CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment.SupplierConsignmentCommand.Create(dbSetting);
            CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment.SupplierConsignment record;

            foreach (System.Data.DataRow saveRow in dtblMaster.Rows)
            {
                result = "";
                try
                {
                    if (doProgress) { saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_SupplierConsignment.DOCUMENTTYPE, saveRow[XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE].ToString()), 1); }

                    // Looks up an existing document by the imported GUID.
                    object docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM SupplierCsgn WHERE GUID=?", saveRow["Guid"]);

                    object sourceMasterKey = null;                    
                    // When the XML names a source document, its GUID is resolved to the local key.
                    // Any SourceType other than "PI" is looked up in CP. If no match is found, the
                    // document is logged and skipped.
                    if (saveRow["SourceGUID"] != System.DBNull.Value && saveRow["SourceType"] != System.DBNull.Value)
                    {
                        string query = "SELECT DocKey FROM {0} WHERE GUID=?";
                        if (saveRow["SourceType"].ToString() == "PI")
                        {
                            query = string.Format(query, "PI");
                        }
                        else
                        {
                            query = string.Format(query, "CP");
                        }                        
                        sourceMasterKey = dbSetting.ExecuteScalar(query, saveRow["SourceGUID"].ToString());

                        if (sourceMasterKey == null) 
                        {
                            WriteErrorLog(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveOfCGN_SourceNotFound, saveRow[XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE], saveRow["SourceType"], saveRow["Guid"].ToString()));
                            continue;
                        }
                    }


                    // 1 means the document exists. A GUID match counts first; otherwise a
                    // consignment already made from the same source counts. For example, a new
                    // GUID whose PI already has a consignment is updated, not duplicated.
                    int docExistStatus = 0;
                    if (docKey != null)
                    {
                        docExistStatus = 1;
                    }
                    else
                    {
                        if (sourceMasterKey != null)
                        {
                            docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM SupplierCsgn WHERE SourceKey=? AND SourceType=?", sourceMasterKey, saveRow["SourceType"].ToString());
                            if (docKey != null) { docExistStatus = 1; }
                        }
                        else
                        {
                            docExistStatus = 0;
                        }
                    }
                    // An empty result lets the import continue. A "Reference" result skips the
                    // document silently; any other result is formatted and logged, then the
                    // document is skipped.
                    result = XmlDocumentSaveData.ValidateImportAction(docExistStatus, saveRow["ImportAction"].ToString());
                    
                    if (result != "")
                    {
                        if (doProgress) { saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_SupplierConsignment.DOCUMENTTYPE, saveRow[XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE].ToString()), 3); }
                        if (string.Compare(result, XmlAction.Reference.ToString(), true) != 0) { WriteErrorLog(string.Format(result, XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE, saveRow[XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE], XmlDocConverter_SupplierConsignment.DOCUMENTTYPE)); }
                        continue;
                    }

                    string lastModifiedUserID;
                    if (saveRow["LastModifiedUserID"] != System.DBNull.Value)
                    {
                        lastModifiedUserID = saveRow["LastModifiedUserID"].ToString();
                    }
                    else
                    { 
                        // With no user in the XML, the logged-in user is taken from myDBSetting.
                        lastModifiedUserID = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID; 
                    }

                    // Existing documents: Delete removes the document and stops there.
                    // DoNotUpdateSameDoc allows only the cancel flag to change. Otherwise Cancel
                    // or UnCancel sets the flag and the full update continues.
                    if (docKey != null)//update
                    {
                        long key = CYDETOR.Data.Convert.ToInt64(docKey);
                        record = command.Edit(key);
                        record.AllowInactiveAccNo = true;
                        if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (doProgress) { saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_SupplierConsignment.DOCUMENTTYPE, saveRow[XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE].ToString()), 3); }
                            command.Delete(record.DocKey);
                            continue;
                        }

                        if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (doProgress) { saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_SupplierConsignment.DOCUMENTTYPE, saveRow[XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE].ToString()), 3); }
                            record.DisableCheckInactiveItem();
                            if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0) { record.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true); record.Save(lastModifiedUserID); }
                            else if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0) { record.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false); record.Save(lastModifiedUserID); }
                            continue;
                        }

                        if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0) { record.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true); }
                        else if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0) { record.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false); }
                    }
                    else//new
                    {
                        // Delete, Cancel and UnCancel need an existing document, so for a new one
                        // they are logged as not found.
                        if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            string.Compare(saveRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            string.Compare(saveRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, saveRow["ImportAction"].ToString(), XmlDocConverter_SupplierConsignment.DOCUMENTTYPE, saveRow["Guid"].ToString()));
                            continue;
                        }

                        record = command.AddNew();
                        record.AllowInactiveAccNo = true;
                        // A number starting with "<<New" is stored as "<<New>>"; any other
                        // imported number is kept as given.
                        if (saveRow[XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE].ToString().StartsWith("<<New")) { record.DocNo = "<<New>>"; }
                        else { record.DocNo = saveRow[XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE].ToString(); }
                    }
                    
                    // The imported GUID is stored on both new and updated documents, which lets
                    // the GUID lookup above find it on the next import.
                    record.MasterRow["Guid"] = new Guid(saveRow["Guid"].ToString());

                    //Assign source key
                    if (sourceMasterKey != null) 
                    {
                        record.MasterRow["SourceKey"] = sourceMasterKey;
                        record.MasterRow["SourceType"] = saveRow["SourceType"].ToString();
                    }

                    XmlDocumentSaveData.UpdateRow(record.MasterRow, saveRow, ignoreMasterList, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);
                    
                    System.Data.DataTable dtblMainDetail = record.DataTableDetail;
                    // Found marks detail rows matched by the import. The GUID primary key enables
                    // Rows.Find.
                    dtblMainDetail.Columns.Add(new DataColumn("Found", typeof(bool)));
                    dtblMainDetail.PrimaryKey = new DataColumn[1] { dtblMainDetail.Columns["GUID"] };

                    // The serial table gets the same Found marker and GUID key.
                    record.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    record.DataTableSerialNo.PrimaryKey = new DataColumn[1] { record.DataTableSerialNo.Columns["GUID"] };
                    
                    if (dtblDetail != null)
                    {
                        // Details for this master are selected by foreignKey0 equal to its DocNo,
                        // with quotes escaped, in Seq order.
                        foreach (System.Data.DataRow saveDetailRow in dtblDetail.Select(string.Format("foreignKey0='{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(saveRow[XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE].ToString())), "Seq"))
                        {
                            if (doProgress) { saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_SupplierConsignment.DOCUMENTTYPE, saveRow[XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE].ToString()), 1); }

                            // An existing detail is matched by GUID. Otherwise a new detail is
                            // added, keeping the imported GUID when present or generating one.
                            System.Data.DataRow saveMainDetail = dtblMainDetail.Rows.Find(saveDetailRow["GUID"]);
                            if (saveMainDetail == null)
                            {
                                saveMainDetail = record.AddDetail().Row;
                                if (saveDetailRow["Guid"] != null && saveDetailRow["Guid"] != System.DBNull.Value) { saveMainDetail["Guid"] = new Guid(saveDetailRow["Guid"].ToString()); }
                                else { saveMainDetail["Guid"] = Guid.NewGuid(); }
                            }
                            
                            saveMainDetail["Found"] = true;

                            XmlDocumentSaveData.UpdateRow(saveMainDetail, saveDetailRow, ignoreDetailList, myDetailBooleanColumn, myDetailCustomColumnConverter, null);

                            // Subtotals are recalculated after UpdateRow, so they reflect the
                            // imported quantities and prices.
                            record.CalcSubTotal(saveMainDetail);
                            
                            AssginSpecialFields(saveMainDetail, saveDetailRow, dbSetting, ds, record.DocKey, saveProgress, record.DataTableSerialNo, saveRow[XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE].ToString());
                        }
                    }
                    
                    // Existing details that no imported row matched are deleted. This method never
                    // sets Found on serial rows itself, so a serial row survives only if something
                    // else marks it Found.
                    foreach (System.Data.DataRow notFoundRow in dtblMainDetail.Select("Found=false OR Found IS NULL")) { notFoundRow.Delete(); }
                    
                    foreach (System.Data.DataRow notFoundRow in record.DataTableSerialNo.Select("Found=false OR Found IS NULL")) { notFoundRow.Delete(); }
                    
                    // The helper Found columns are removed before Save.
                    dtblMainDetail.Columns.Remove("Found");
                    record.DataTableSerialNo.Columns.Remove("Found");

                    record.DisableCheckInactiveItem();
                    record.Save(lastModifiedUserID);
                    
                    List<object> newValueList;
                    string updatePart;
                    // Created and last-modified values from the XML are written by a separate
                    // UPDATE after Save, keyed by the document's Guid.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(saveRow, out newValueList, out updatePart);
                    if (updatePart != "")
                    {
                        newValueList.Add(record.MasterRow["Guid"].ToString());
                        dbSetting.ExecuteNonQuery(string.Format("Update SupplierCsgn SET {0} WHERE Guid=?", updatePart), newValueList.ToArray());
                    }

                    // Optional pause between documents, in milliseconds.
                    if (importCriteria.SleepTime > 0) { System.Threading.Thread.Sleep(importCriteria.SleepTime); }
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    string stackTrack;
                    if (importCriteria.ShowStackTrack) { stackTrack = Localization.Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace); }
                    else { stackTrack = ""; }
                    WriteErrorLog(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, XmlDocConverter_SupplierConsignment.DOCUMENTTYPE, saveRow[XmlDocConverter_SupplierConsignment.FIRSTATTRIBUTE].ToString(), ex.Message, stackTrack));
                }
            }
        }

        /// <summary>
        /// Handles only serial numbers. Imported serial rows are matched by the XML detail's
        /// DtlKey, but they are attached under the saved detail's DtlKey and the saved document's
        /// key.
        /// </summary>
        private void AssginSpecialFields(System.Data.DataRow saveRow, System.Data.DataRow sourceRow, DBSetting dbSetting, System.Data.DataSet ds, long docKey, ProgressSaveTableUpdateDelegate saveProgress, System.Data.DataTable dtblSerialNo, string docNo)
        {
            //Serial No
            if (ds.Tables.Contains("serialNoTransSubDetail"))
            {
                string docDesc = Localization.Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_SupplierConsignment.DOCUMENTTYPE, docNo);

                // The filter is built by concatenation, so it relies on DtlKey being numeric.
                System.Data.DataRow[] rowList = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"]);
                                
                //Serial No
                if (rowList.Length > 0)
                {
                    XmlDocConverterHelper.AddSerialNoTrans(rowList, dtblSerialNo, docKey, CYDETOR.Data.Convert.ToInt64(saveRow["DtlKey"]), saveRow["ItemCode"].ToString(), System.DBNull.Value, saveProgress, docDesc, dbSetting);                    
                }                
            }            
        }        
        #endregion
        
    }
}
