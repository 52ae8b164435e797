/*
 * Converts stock receive documents between the RCV, RCVDtl and SerialNoTrans tables and XML.
 * WriteXML loads documents by key and writes nested StockReceive, Detail and
 * SerialNoTransSubDetail elements, and collects the users, items, locations, projects and
 * departments they reference. ParseXML adds each XML input to the shared parse dataset, builds
 * that dataset's schema on the first call, and keeps a running new-document count between calls.
 * SaveData walks the master rows and finds each existing document by GUID or DocNo. It then
 * deletes, cancels, uncancels, updates or creates the document, matches detail lines by GUID,
 * saves, and finally patches the created and modified columns. LoadData and CreateParseTables, and
 * the login-user fallback in SaveData, read the database setting stored by WriteXML or ParseXML,
 * so one of those must be called first.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using System.Collections.Generic;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ImportExport.ImportData;
using System.Xml;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Stock
{
    /// <summary>
    /// Handles the StockReceive document type; one instance keeps its parsed data and new-document
    /// count across several ParseXML calls.
    /// </summary>
    public class XmlDocConverter_StockReceive : IXmlDocumentConverter
    {
        /// <summary>
        /// Holds the rows from every ParseXML call, in tables named master, detail and
        /// serialNoTransSubDetail; it is empty until the first ParseXML call and is exposed through
        /// DS.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Assigned in WriteXML and ParseXML only; SaveData takes a DBSetting argument but reads
        /// this field for the default login user.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// DocKey is an internal key and DocNo goes out as the first attribute, so both are left
        /// out of the master attributes and removed from the parsed master schema.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// These columns hold booleans as text (Cancelled is read with TextToBoolean), so the
        /// writer and UpdateRow receive them for conversion.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled with the column names present in each parsed master XML table and passed to
        /// UpdateRow when saving master rows.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();

        /// <summary>
        /// TransKey, DocKey and DocType are not written for serial number rows and are stripped
        /// from the parsed serial schema.
        /// </summary>
        private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();

        public const string DOCUMENTTYPE = "StockReceive";
        public const string FIRSTATTRIBUTE = "DocNo";
        /// <summary>
        /// Count handed to ResetNewDocNo and replaced by its result, so new-document numbering
        /// carries on across ParseXML calls until the parsed master table is empty again.
        /// </summary>
        private int myNewDocCount;

        /// <summary>
        /// Get document type
        /// </summary>
        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        /// <summary>
        /// Get Dataset that store the parsed data
        /// </summary>
        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// Get all master headers XML column name that is handled by XML provided
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        /// <summary>
        /// Only fills the column rule lists and creates an empty dataset; the parse tables are
        /// built later, when the database setting is known.
        /// </summary>
        public XmlDocConverter_StockReceive()
        {
            myMasterExcludeColumn.AddRange(new string[] {"DocKey", FIRSTATTRIBUTE});
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled","CanSync" });

            myDetailExcludeColumn.AddRange(new string[] {"DocKey"});
            myDetailBooleanColumn.AddRange(new string[] { "PrintOut" });

            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });

            //Create Parsed dataset
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        /// <summary>
        /// Call this method to parse the dataset to xml document, it will invoke WriteStartElement, WriteAttributeString, and WriteEndElement methods in sequences.
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <param name="xmlWriter"></param>
        /// <param name="masterXmlDocInput">A master xml document input list, it says the reference from master document to master xml. Ex: Customer AAA reference to Customer ARMaster.xml</param>
        /// <param name="xmlAction"></param>
        /// <param name="keys"></param>
        public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, 
            XmlAction xmlAction, params string[] keys)
        {
            // Stored so that LoadData can query with this setting.
            myDBSetting = dbSetting;
            // Keeps the caller's action, because a cancelled row overwrites xmlAction and the next
            // row must start again from the original value.
            XmlAction targetAction = xmlAction;
            DataSet loadPO = LoadData(keys);

            // When no master table comes back, nothing is written and masterXmlDocInput is left
            // unchanged.
            if (!loadPO.Tables.Contains("master"))
                return;

            DataTable master = loadPO.Tables["master"];
            DataTable detail = loadPO.Tables["detail"];
            DataTable serialNoTransSubDetail = loadPO.Tables["serialNoTransSubDetail"];

            // These lists gather distinct reference codes across all documents; a DBNull value
            // turns into an empty string through ToString and is gathered like any other value.
            List<string> users = new List<string>();
            List<string> itemCodes = new List<string>();
            List<string> locations = new List<string>();
            List<string> projNos = new List<string>();
            List<string> deptNos = new List<string>();

            foreach (DataRow masterRow in master.Rows)
            {
                xmlAction = targetAction;

                if (!users.Contains(masterRow["LastModifiedUserID"].ToString()))
                    users.Add(masterRow["LastModifiedUserID"].ToString());

                if (!users.Contains(masterRow["CreatedUserID"].ToString()))
                    users.Add(masterRow["CreatedUserID"].ToString());

                // A document stored as cancelled is always exported with the Cancel action,
                // whatever action the caller asked for.
                if (CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]))
                    xmlAction = XmlAction.Cancel;

                //Write the MasterRow DOC element <?DOC DocNo="" ImportAction="" .....>
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, masterRow,
                    myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (detail != null)
                {
                    // Filters on the numeric key, for example "DocKey=15", and orders by seq so
                    // that detail elements keep the document's line order.
                    foreach (DataRow detailRow in detail.Select("DocKey=" + masterRow["DocKey"].ToString(),"seq"))
                    {
                        if (!itemCodes.Contains(detailRow["ItemCode"].ToString()))
                            itemCodes.Add(detailRow["ItemCode"].ToString());

                        //Location
                        if (!locations.Contains(detailRow["Location"].ToString()))
                            locations.Add(detailRow["Location"].ToString());

                        //Project
                        if (!projNos.Contains(detailRow["projNo"].ToString()))
                            projNos.Add(detailRow["projNo"].ToString());

                        //Department
                        if (!deptNos.Contains(detailRow["DeptNo"].ToString()))
                            deptNos.Add(detailRow["DeptNo"].ToString());

                        //Write the DetailRow DOCDetail element <DOCDetailElement .....>
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow,
                            myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                        if (serialNoTransSubDetail != null)
                        {
                            // Serial rows are matched to their detail line by DtlKey; each one is
                            // closed straight away, so it sits as a child inside the open Detail
                            // element.
                            foreach (DataRow subDetailRow in serialNoTransSubDetail.Select("DtlKey=" + detailRow["DtlKey"].ToString()))
                            {
                                XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, subDetailRow,
                                    mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                                //Write the end of sub element </SerialNoTransSubDetail>
                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                        }

                        //Write the end of DOCDetail element </DOCDetailElement>
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                //Write the end of DOC element </DOC>
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Runs once after all documents are written, so each distinct code is registered only
            // once per call under its master type name.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(users, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemCodes, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locations, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projNos, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNos, ref masterXmlDocInput, "Dept");
        }

        /// <summary>
        /// This method is used to assign an XmlReader to dataset.
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <param name="reader">target XmlReader</param>
        /// <param name="xmlCreator"></param>
        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // Must be set before CreateParseTables, which reads the schema through this setting.
            myDBSetting = dbSetting;

            //If the parse dataset doesn't have any schema, create it
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            // An empty master table means a new batch, so new-document numbering starts again from
            // zero.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet dsXml = XmlDocConverterHelper.ParseXmlToDataset(reader, DOCUMENTTYPE);

            if (xmlCreator == XmlCreator.ThirdParty)
            {
                // Keys and sequence are reset only for third-party XML; the helper receives the
                // number of detail rows already gathered in the parse dataset.
                XmlDocConverterHelper.ResetKeyNSeq(dsXml, myParseDs.Tables["detail"].Rows.Count);
            }

            List<string> docKeys;
            // Also returns the document keys of this input; only the detail parse is given them.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(dsXml, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out docKeys);
                  
            
            // Tables are chosen by XML element name; any element name other than the three below
            // is ignored.
            foreach (DataTable dt in dsXml.Tables)
            {
                switch (dt.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns this XML actually supplied, for use by
                        // UpdateRow during SaveData.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        //Insert in parse dataset
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        break;
                    case "Detail":
                        //Insert in parse dataset
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, docKeys);
                        break;
                    case "SerialNoTransSubDetail":
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], dt, new List<string>());
                        break;
                }
            }
        }

        /// <summary>
        /// This method begin engine to save all document data to database.
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <param name="ds"></param>
        /// <param name="saveProgress"></param>
        /// <param name="WriteErrorLog"></param>
        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress,
            WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            // Master columns Total and ImportAction, and the detail key, GUID, link and sequence
            // columns, are not copied onto the business object rows.
            List<string> ignoreColumn = new List<string>();
            List<string> ignoreDetailColumn = new List<string>();
            bool displayProcess = saveProgress != null;
            string importAction = "";


            ignoreColumn.AddRange(new string[] { "Total", "ImportAction" });
            ignoreDetailColumn.AddRange(new string[] { "DtlKey", "Guid", "foreignKey0", "Seq" });

            // Without a master table there is nothing to save and no error is logged.
            if (!ds.Tables.Contains("master"))
                return;

            DataTable source = ds.Tables["master"];
            // One command object is created and reused for every document in the loop.
            CYDETOR.TelroNex.Stock.StockReceive.StockReceiveCommand stkReceiveCommand = CYDETOR.TelroNex.Stock.StockReceive.StockReceiveCommand.Create(dbSetting);
            CYDETOR.TelroNex.Stock.StockReceive.StockReceive stkReceive;

            foreach (DataRow row in source.Rows)
            {
                // Cleared for each row so that a skip result from one document does not carry over
                // to the next.
                importAction = "";
                try
                {
                    if (displayProcess)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row["DocNo"].ToString()), 1);

                    // GUID is preferred when the column exists and the row holds a non-empty
                    // value; otherwise the lookup uses DocNo. For example, a row with an empty
                    // GUID is matched by its DocNo.
                    string columnFindDocNo;
                    if (source.Columns.Contains("GUID") && row["GUID"].ToString().Length > 0)
                        columnFindDocNo = "GUID";
                    else
                        columnFindDocNo = FIRSTATTRIBUTE;

                    // Parameterised lookup of the existing document's key in RCV by the chosen
                    // column.
                    object docKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM RCV WHERE {0}=?", columnFindDocNo),
                        row[columnFindDocNo].ToString());

                    int docFound = 0;

                    // A null or empty key means the document does not exist yet (docFound stays
                    // 0).
                    if (docKey != null && docKey.ToString().Length > 0)
                        docFound = 1;

                    // An empty result lets the row go on. Any other result skips the row: a
                    // Reference result is skipped without a log entry, and every other result is
                    // used as a format string filled with DocNo, its value and the document type.
                    importAction = XmlDocumentSaveData.ValidateImportAction(docFound, row["ImportAction"].ToString());
                    if (importAction != "")
                    {
                        if (displayProcess)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row["DocNo"].ToString()), 2);

                        if (string.Compare(importAction, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(importAction, FIRSTATTRIBUTE, row["DocNo"].ToString(), DOCUMENTTYPE));

                        continue;
                    }

                    // Defaults to the login user, looked up through the stored setting; a non-null
                    // LastModifiedUserID in the row takes precedence.
                    string lastModifiedUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (row["LastModifiedUserID"] != DBNull.Value)
                        lastModifiedUserID = row["LastModifiedUserID"].ToString();

                    if(CYDETOR.Data.Convert.ToInt32(docFound) > 0)
                    {
                        stkReceive = stkReceiveCommand.Edit(CYDETOR.Data.Convert.ToInt64(docKey));
                        // A Delete action on an existing document deletes it and skips every later
                        // step for that row.
                        if (string.Compare(row["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (displayProcess)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row["DocNo"].ToString()), 3);

                            stkReceiveCommand.Delete(stkReceive.DocKey);
                            continue;
                        }
                        else
                        {
                            // With DoNotUpdateSameDoc, an existing document only has its Cancelled
                            // flag changed (and saved) for Cancel or UnCancel; its content is
                            // never overwritten.
                            if (importCriteria.DoNotUpdateSameDoc)
                            {
                                if (displayProcess)
                                    saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row["DocNo"].ToString()), 3);

                                if (string.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                {
                                    stkReceive.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                                    stkReceive.Save(lastModifiedUserID);
                                }
                                else if (string.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                {
                                    stkReceive.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                                    stkReceive.Save(lastModifiedUserID);
                                }
                                continue;
                            }
                            else
                            {
                                // Here the Cancelled flag is only set; the document then goes
                                // through the full update and save below.
                                if (string.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                {
                                    stkReceive.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                                }
                                else if (string.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                {
                                    stkReceive.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                                }
                            }
                        }                       
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so for a new one
                        // they are logged as not found and skipped.
                        if (string.Compare(row["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0
                            || string.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0
                            || string.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, row["ImportAction"].ToString(),
                                DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        stkReceive = stkReceiveCommand.AddNew();                        
                    }

                    // Copies the imported header values onto the first (and only) master row of
                    // the business object.
                    XmlDocumentSaveData.UpdateRow(stkReceive.DataTableMaster.Rows[0], row, ignoreColumn,
                        myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    DataTable detailTable = stkReceive.DataTableDetail;
                    // Found is a temporary marker for detail and serial rows reached in this
                    // import. GUID is made the primary key so that Rows.Find can match imported
                    // lines to existing ones.
                    detailTable.Columns.Add(new DataColumn("Found", System.Type.GetType("System.Boolean")));
                    detailTable.PrimaryKey = new DataColumn[] { detailTable.Columns["GUID"] };
                    stkReceive.DataTableSerialNo.Columns.Add(new DataColumn("Found", System.Type.GetType("System.Boolean")));
                    stkReceive.DataTableSerialNo.PrimaryKey = new DataColumn[] { stkReceive.DataTableSerialNo.Columns["GUID"] };
                    if (ds.Tables.Contains("detail"))
                    {
                        // Detail rows are linked to their header through foreignKey0, which must
                        // equal the business object's DocNo. Quotes are escaped to keep the filter
                        // valid, and rows are taken in Seq order.
                        foreach (DataRow detailRow in ds.Tables["detail"].Select("foreignKey0='" +
                            CYDETOR.Misc.StringHelper.ToSingleQuoteString((string)stkReceive.DocNo) + "'", "Seq"))
                        {
                            if (displayProcess)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row["DocNo"].ToString()), 1);

                            // Finds the existing line with the same GUID, so that re-importing a
                            // document updates its lines in place instead of adding copies.
                            DataRow detailDataRow = detailTable.Rows.Find(detailRow["GUID"]);

                            if (detailDataRow == null)
                            {
                                // Unmatched lines are added as new detail rows. They keep the
                                // imported Guid when one is given, or get a fresh one.
                                detailDataRow = stkReceive.AddDetail().Row;
                                if (detailRow["Guid"] != null && detailRow["Guid"] != DBNull.Value)
                                    detailDataRow["Guid"] = new Guid(detailRow["Guid"].ToString());
                                else
                                    detailDataRow["Guid"] = Guid.NewGuid();
                            }
                            // Marks the line as present so that the cleanup below keeps it.
                            detailDataRow["Found"] = true;
                            XmlDocumentSaveData.UpdateRow(detailDataRow, detailRow, ignoreDetailColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), null);

                            if (ds.Tables.Contains("serialNoTransSubDetail"))
                            {
                                string docDescription = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row["DocNo"].ToString());
                                // Serial rows are selected by the import's DtlKey but added under
                                // the business object's own DtlKey and item code.
                                DataRow[] foundSerialDetail = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + detailRow["DtlKey"].ToString());
                                if(foundSerialDetail.Length>0)
                                    XmlDocConverterHelper.AddSerialNoTrans(foundSerialDetail, 
                                        stkReceive.DataTableSerialNo, 
                                        stkReceive.DocKey, CYDETOR.Data.Convert.ToInt64(detailDataRow["DtlKey"]), detailDataRow["ItemCode"].ToString(),
                                        DBNull.Value, saveProgress, docDescription, dbSetting);
                            }
                        }
                    }

                    // Existing lines that no imported row matched are deleted, so the saved
                    // document holds only the lines present in the XML.
                    foreach (DataRow foundRow in detailTable.Select("Found=false OR Found IS NULL"))
                        foundRow.Delete();

                    foreach (DataRow foundRow in stkReceive.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
                        foundRow.Delete();

                    // The temporary Found columns are removed before Save, after the cleanup has
                    // used them.
                    detailTable.Columns.Remove("Found");
                    stkReceive.DataTableSerialNo.Columns.Remove("Found");

                    // Any DocNo that starts with <<New is reset to exactly <<New>> before saving.
                    if (stkReceive.DocNo.ToString().StartsWith("<<New"))
                        stkReceive.DocNo = (CYDETOR.Data.DBString)"<<New>>";

                    stkReceive.Save(lastModifiedUserID);

                    List<object> updateCreatedModifiedParams;
                    string createdLastModifiedUpdateSQLSetting;
                    // Builds the SET clause and its parameters from the row's created and modified
                    // values; an empty clause means there is nothing to patch.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(row, out updateCreatedModifiedParams, out createdLastModifiedUpdateSQLSetting);

                    if (createdLastModifiedUpdateSQLSetting != "")
                    {
                        // The DocNo is read after Save, so the update targets the number stored
                        // for the document.
                        updateCreatedModifiedParams.Add(stkReceive.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update RCV SET " + createdLastModifiedUpdateSQLSetting + " WHERE DocNo=?", updateCreatedModifiedParams.ToArray());
                    }

                    // Optional pause after each saved document, set by the import criteria.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    string stackTrack = "";
                    if (importCriteria.ShowStackTrack)
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE,
                        row["DocNo"].ToString(), ex.Message, stackTrack));
                }
            }
        }

        /// <summary>
        /// Defining tables Columns
        /// </summary>
        private void CreateParseTables()
        {
            //Add table to dataset
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM RCV", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM RCVDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            //Remove columns that we don't need
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            // Strips the excluded columns so that parsed tables carry only importable fields; the
            // master call also receives DocNo as the first attribute.
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

            //Include header foreignkey column
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Joins the keys into one comma-separated string and passes it as the single parameter of
        /// the List(?) subquery, so all three queries select the same documents.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string concatKey = "";
            concatKey = CYDETOR.Misc.StringHelper.IListToCommaString(keys);

            const string masterSQL = "SELECT * FROM RCV WHERE DocKey IN (SELECT * FROM List(?))";
            const string detailSQL = "SELECT * FROM RCVDtl WHERE DocKey IN (SELECT * FROM List(?))";
            const string serialNoTransSQL = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable master = myDBSetting.GetDataTable(masterSQL, false, concatKey);
            DataTable detail = myDBSetting.GetDataTable(detailSQL, false, concatKey);
            DataTable serialNoTransSubDetail = myDBSetting.GetDataTable(serialNoTransSQL, false, concatKey);

            master.TableName = "master";
            detail.TableName = "detail";
            serialNoTransSubDetail.TableName = "serialNoTransSubDetail";

            if (master != null)
                ds.Tables.Add(master);

            if (detail != null)
                ds.Tables.Add(detail);

            if (serialNoTransSubDetail != null)
                ds.Tables.Add(serialNoTransSubDetail);

            return ds;
        }
    }
}
