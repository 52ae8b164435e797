/*
 * Converts stock issue documents between database rows and XML for import and export. WriteXML
 * loads the ISS master, ISSDtl detail and SerialNoTrans rows for the given keys and writes them as
 * nested elements. It also gathers the user, item, location, project and department codes they
 * reference into masterXmlDocInput. ParseXML appends each XML fragment it reads into the
 * instance's parse DataSet, so the parse tables, the provided-column list and the new-document
 * counter carry over from one call to the next. SaveData walks a DataSet laid out like those parse
 * tables, applies each row's import action against the database, merges details by GUID, saves,
 * then rewrites the audit columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Stock.StockIssue;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Stock
{
    /// <summary>
    /// Each instance keeps parse state between calls, so one instance is expected to handle a whole
    /// parse run before DS is read.
    /// </summary>
    public class XmlDocConverter_StockIssue : IXmlDocumentConverter
    {
        #region define constant

        /// <summary>
        /// Element name written for each document and also the table name that ReadXml produces in
        /// ParseXML, which the switch there matches on.
        /// </summary>
        public const string DOCUMENTTYPE = "StockIssue";
        /// <summary>
        /// Passed to the writer as the element's first attribute, used as the fallback lookup
        /// column in SaveData, and quoted in every progress and log message.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        #endregion

        #region Private Member variables

        /// <summary>
        /// Exclude lists are used both when writing rows and when CreateParseTables strips columns
        /// from the parse schema; boolean lists go to the writer, parser and UpdateRow for
        /// conversion.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML with the master columns actually present in the XML, then handed to
        /// UpdateRow for master rows in SaveData.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();

        private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();

        /// <summary>
        /// Created empty here and given its schema by CreateParseTables on the first ParseXML call;
        /// exposed through DS.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;
        /// <summary>
        /// Running counter passed to ResetNewDocNo and replaced by its result; reset to 0 whenever
        /// the parse master table is empty.
        /// </summary>
        private int myNewDocCount;

        #endregion

        #region Property "DocumentType", "DS" and "MasterXMLProvidedColumn"

        public string DocumentType
        {
            get
            {
                return DOCUMENTTYPE;
            }
        }

        public DataSet DS
        {
            get
            {
                return myParseDs;
            }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return myMasterXMLProvidedColumns;
            }
        }

        #endregion

        #region Constructor
        public XmlDocConverter_StockIssue()
        {
            // DocKey and ReallocatePurchaseByProjectJEDocKey are kept out of master output and the
            // parse master table; DocNo is listed too but is handed to the writer separately as
            // FIRSTATTRIBUTE.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "ReallocatePurchaseByProjectJEDocKey" });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "CanSync" });

            myDetailExcludeColumn.AddRange(new string[] { "DocKey" });
            myDetailBooleanColumn.AddRange(new string[] { "PrintOut" });

            // Serial rows lose their own TransKey and the parent DocKey and DocType, since
            // SaveData attaches them to the target document's keys.
            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });

            myParseDs = new DataSet();
            myNewDocCount = 0;
        }
        #endregion

        #region write XML related

        /// <summary>
        /// keys are ISS DocKey values. xmlAction applies to every document except those flagged
        /// Cancelled, which are written with Cancel. Referenced codes are appended to
        /// masterXmlDocInput only after all documents are written.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params String[] keys)
        {
            // Reset again for every master row, so a Cancel chosen for one cancelled row does not
            // carry over to the rows after it.
            XmlAction actionBeforeCancelled = xmlAction;

            myDBSetting = dbSetting;

            DataSet dsRef = LoadData(keys);

            // Without a master table nothing is written and masterXmlDocInput is left untouched.
            if (!dsRef.Tables.Contains("master"))
                return;

            DataTable masterRef = dsRef.Tables["master"];
            // DataTableCollection returns null for a missing name, which is why the detail and
            // serial loops below check for null.
            DataTable detailRef = dsRef.Tables["detail"];
            DataTable serialNoTransSubDetail = dsRef.Tables["serialNoTransSubDetail"];

            // Each list holds distinct codes; Contains keeps duplicates out before the lists are
            // handed over as master references.
            List<string> userMasterList = new List<string>();
            List<string> itemMasterList = new List<string>();
            List<string> locationMasterList = new List<string>();
            List<string> projectMasterList = new List<string>();
            List<string> dpetMasterList = new List<string>();

            #region Master (ISS)
            foreach (DataRow dr in masterRef.Rows)
            {
                actionBeforeCancelled = xmlAction;

                // Both the last modifier and the creator are collected; a DBNull value becomes an
                // empty string and is collected like any other.
                if (!userMasterList.Contains(dr["LastModifiedUserID"].ToString()))
                    userMasterList.Add(dr["LastModifiedUserID"].ToString());
                if (!userMasterList.Contains(dr["CreatedUserID"].ToString()))
                    userMasterList.Add(dr["CreatedUserID"].ToString());

                if (Convert.TextToBoolean(dr["Cancelled"]))
                    actionBeforeCancelled = XmlAction.Cancel;

                // The document element is left open so the detail elements below nest inside it;
                // it is closed after the detail loop.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, actionBeforeCancelled, dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                
                #region Detail (ISSDtl)

                if (detailRef != null)
                {
                    // Filter is built by concatenation with the numeric key unquoted, e.g. DocKey
                    // 15 gives "DocKey=15", and details are ordered by seq.
                    foreach (DataRow row in detailRef.Select("DocKey=" + dr["DocKey"].ToString(), "seq"))
                    {
                        if (!itemMasterList.Contains(row["ItemCode"].ToString()))
                            itemMasterList.Add(row["ItemCode"].ToString());
                        if (!locationMasterList.Contains(row["Location"].ToString()))
                            locationMasterList.Add(row["Location"].ToString());
                        if (!dpetMasterList.Contains(row["DeptNo"].ToString()))
                            dpetMasterList.Add(row["DeptNo"].ToString());
                        if (!projectMasterList.Contains(row["projNo"].ToString()))
                            projectMasterList.Add(row["projNo"].ToString());

                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, row, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                        #region SerialNoTransSubDetail

                        if (serialNoTransSubDetail != null)
                        {
                            // Serial rows attach to their detail through DtlKey; no sort is given,
                            // so they come out in table order.
                            foreach (DataRow snRow in serialNoTransSubDetail.Select("DtlKey=" + row["DtlKey"].ToString()))
                            {
                                XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, snRow, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                // Serial elements have no children, so each is closed at once.
                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                        }
                        #endregion

                        // Closes the Detail element after its serial rows have been nested inside
                        // it.
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                #endregion
                XmlDocumentWriter.WriteEndElement(xmlWriter);

            }
            #endregion

            // Hands each distinct code list over under its master type name so the referenced
            // master records can be exported along with the documents.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userMasterList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemMasterList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationMasterList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projectMasterList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(dpetMasterList, ref masterXmlDocInput, "Dept");

        }
        #endregion 

        #region Parse XML related

        /// <summary>
        /// Reads one XML fragment into a fresh DataSet and merges its tables into the persistent
        /// parse tables.
        /// </summary>
        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // Must be set before CreateParseTables, which queries the database for the table
            // schemas.
            myDBSetting = dbSetting;

            // The first call builds the empty master, detail and serial tables from the database
            // schema.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            // With no master rows parsed yet, new-document numbering starts again from 0.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            // For third-party XML, ResetKeyNSeq is given the number of detail rows already
            // accumulated before keys and sequences are reset.
            if (xmlCreator == XmlCreator.ThirdParty)
                XmlDocConverterHelper.ResetKeyNSeq(ds, myParseDs.Tables["detail"].Rows.Count);

            List<string> detailKeyList;
            // Returns the updated counter and the detail key list that the Detail table parse
            // below receives.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(ds, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out detailKeyList);


            // ReadXml names tables after the XML element names; tables other than these three are
            // ignored.
            foreach (DataTable table in ds.Tables)
            {
                switch (table.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns this XML supplied before its rows are
                        // merged in.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);

                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                        break;

                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], table, detailKeyList);
                        break;

                    case "SerialNoTransSubDetail":
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], table, new List<string>());
                        break;
                }
            }
        }

        #endregion

        #region import related

        /// <summary>
        /// Each master row is handled in its own try block, so a failing document is logged and the
        /// rest continue; only AppException is caught, any other exception ends the loop.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> masterDataTypeToSkip = new List<string>();
            List<string> detailDataTypeToSkip = new List<string>();
            bool showProgress = (saveProgress != null);
            string importActionValidation = "";

            #region construct dataTypeToSkip list for master
            // Total and ImportAction are not copied into the document's master row.
            masterDataTypeToSkip.AddRange(new string[] { "Total","ImportAction" });
            #endregion
            #region construct dataTypeToSkip list for detail
            // Detail keys, Guid, the foreignKey0 link and Seq are not copied from the source; the
            // target keeps its own keys and Guid is set separately below.
            detailDataTypeToSkip.AddRange(new string[] { "DtlKey", "Guid", "foreignKey0", "Seq" });
            #endregion

            if (!ds.Tables.Contains("master"))
                return;

            DataTable masterTable = ds.Tables["master"];

            // One command object serves every document in the loop.
            StockIssueCommand saveDoc = StockIssueCommand.Create(dbSetting);

            foreach (DataRow dr in masterTable.Rows)
            {
                // Cleared per row so a previous row's validation result cannot affect this one.
                importActionValidation = "";

                try
                {
                    if (showProgress)
                       saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);


                    string firstAttributeColumnName;

                    // GUID is used when the column exists and is non-empty; otherwise DocNo, e.g.
                    // a blank GUID gives "SELECT DocKey FROM ISS WHERE DocNo=?".
                    if (masterTable.Columns.Contains("GUID") && dr["GUID"].ToString().Length > 0)
                        firstAttributeColumnName = "GUID";
                    else
                        firstAttributeColumnName = FIRSTATTRIBUTE;

                    //check if exist
                    object primaryKeyFound = dbSetting.ExecuteScalar(String.Format("SELECT DocKey FROM ISS WHERE {0}=?", firstAttributeColumnName), dr[firstAttributeColumnName].ToString());

                    int found = 0;
                    // Reduces the lookup to 0 or 1 for ValidateImportAction; a null or empty
                    // result counts as not found.
                    if (primaryKeyFound != null && primaryKeyFound.ToString().Length > 0)
                        found = 1;

                    // An empty result means the action is allowed; otherwise the row is skipped,
                    // with progress stage 2 reported.
                    importActionValidation = XmlDocumentSaveData.ValidateImportAction(found, dr["ImportAction"].ToString());
                    if (importActionValidation != "")
                    {
                        if (showProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 2);

                        // A Reference result skips the row silently; any other result is a format
                        // string filled with the attribute name, its value and the document type,
                        // then logged.
                        if (string.Compare(importActionValidation, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(importActionValidation, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));

                        continue;
                    }

                    // Defaults to the current login user; a non-null LastModifiedUserID on the
                    // source row overrides it.
                    string lastModifiedUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (dr["LastModifiedUserID"] != System.DBNull.Value)
                        lastModifiedUserID = dr["LastModifiedUserID"].ToString();

                    StockIssue doc;
                    if (Convert.ToInt32(found) > 0)
                    {
                        // Loads the existing document so it can be deleted, flagged or overwritten
                        // below.
                        doc = saveDoc.Edit(Convert.ToInt64(primaryKeyFound));

                        // Delete removes the document and skips everything else, including the
                        // audit update and the sleep.
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (showProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);

                            saveDoc.Delete(doc.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (showProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);

                            if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                doc.DataTableMaster.Rows[0]["Cancelled"] = Convert.BooleanToText(true);
                                doc.Save(lastModifiedUserID);
                            }
                            else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                doc.DataTableMaster.Rows[0]["Cancelled"] = Convert.BooleanToText(false);
                                doc.Save(lastModifiedUserID);
                            }

                            continue;
                        }
                        else
                        {
                            // The Cancelled flag is set here and saved together with the full
                            // update from the source row below.
                            if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                doc.DataTableMaster.Rows[0]["Cancelled"] = Convert.BooleanToText(true);
                            }
                            else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                doc.DataTableMaster.Rows[0]["Cancelled"] = Convert.BooleanToText(false);
                            }
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so when none is
                        // found the row is logged and skipped.
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, new string[] { dr["ImportAction"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString() })));
                            continue;
                        }

                        // Any other action on a missing document creates a new one.
                        doc = saveDoc.AddNew();
                    }

                    //for those exist during import, replace all info in master table xml column from source dr
                    XmlDocumentSaveData.UpdateRow(doc.DataTableMaster.Rows[0], dr, masterDataTypeToSkip, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    //Remove all detail records then rewrite from source
                    DataTable detailDT = doc.DataTableDetail;
                    // A temporary Found column marks detail rows matched by the source, and a GUID
                    // primary key enables Rows.Find; both serve only the merge and Found is
                    // removed before saving.
                    detailDT.Columns.Add(new DataColumn("Found", typeof(bool)));
                    detailDT.PrimaryKey = new DataColumn[] { detailDT.Columns["GUID"] };

                    // Same marking for serial rows; any serial row whose Found is not true when
                    // the sweep below runs is deleted.
                    doc.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    doc.DataTableSerialNo.PrimaryKey = new DataColumn[] { doc.DataTableSerialNo.Columns["GUID"] };

                    if (ds.Tables.Contains("detail"))
                    {
                        // Source details link to their parent by foreignKey0 equal to the DocNo
                        // the document has after the master update, quoted through
                        // ToSingleQuoteString, and are taken in Seq order.
                        foreach (DataRow detailSourceDr in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(doc.DocNo) + "'", "Seq"))
                        {
                            if (showProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                            // DataTable column lookups ignore case when the name is unique, so
                            // "GUID" and "Guid" refer to the same column here.
                            DataRow detailRow = detailDT.Rows.Find(detailSourceDr["GUID"]);
                            if (detailRow == null)
                            {
                                // An unmatched source detail becomes a new row whose Guid comes
                                // from the source if given, else a new Guid, so it has a primary
                                // key value.
                                detailRow = doc.AddDetail().Row;
                                if (detailSourceDr["Guid"] != null && detailSourceDr["Guid"] != System.DBNull.Value)
                                    detailRow["Guid"] = new Guid(detailSourceDr["Guid"].ToString());
                                else
                                    detailRow["Guid"] = Guid.NewGuid();
                            }
                            detailRow["Found"] = true;

                            XmlDocumentSaveData.UpdateRow(detailRow, detailSourceDr, detailDataTypeToSkip, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                            #region Add serial no
                            if (ds.Tables.Contains("serialNoTransSubDetail"))
                            {
                                String showProgessHeader = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString());
                                // Source serial rows are matched by the source DtlKey but added
                                // under the target row's DtlKey and the document's DocKey.
                                DataRow[] snList = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + detailSourceDr["DtlKey"].ToString());
                                if (snList.Length > 0)
                                {
                                    XmlDocConverterHelper.AddSerialNoTrans(snList, doc.DataTableSerialNo, doc.DocKey, Convert.ToInt64(detailRow["DtlKey"]), detailRow["ItemCode"].ToString(), System.DBNull.Value, saveProgress, showProgessHeader, dbSetting);
                                }
                            }
                            #endregion

                        }
                    }

                    //go through Detail table in souce to remove all detail rows not in source anymore
                    DataRow[] delDetailDTList =  detailDT.Select("Found=false OR Found IS NULL");
                    foreach (DataRow row in delDetailDTList)
                    {
                        row.Delete();
                    }

                    //go through SN table in souce to remove all Serial No rows not in source anymore
                    DataRow[] delSNList = doc.DataTableSerialNo.Select("Found=false OR Found IS NULL");
                    foreach (DataRow row in delSNList)
                    {
                        row.Delete();
                    }


                    // The helper columns are dropped before Save.
                    detailDT.Columns.Remove("Found");

                    doc.DataTableSerialNo.Columns.Remove("Found");

                    // A DocNo beginning with "<<New" is reset to exactly "<<New>>" before saving.
                    if (doc.DocNo.ToString().StartsWith("<<New"))
                        doc.DocNo = "<<New>>";

                    //to update AutoNo for newly imported record with autono
                    doc.Save(lastModifiedUserID);

                    List<object> sqlParameters;
                    string updateSQL;
                    // Created and modified values from the source are written with a direct UPDATE
                    // after Save, with the saved DocNo appended as the last parameter; an empty
                    // statement means there is nothing to set.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dr, out sqlParameters, out updateSQL);
                    if (updateSQL != "")
                    {
                        sqlParameters.Add(doc.DocNo.ToString());
                        dbSetting.ExecuteNonQuery(String.Format("Update ISS SET {0} WHERE DocNo=?", updateSQL), sqlParameters.ToArray());
                    }

                    // Optional pause after each document that reaches the end of the try block.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (AppException ex)
                {
                    // The stack trace is added to the message only when ShowStackTrack is set.
                    string stackTrack = "";
                    if (importCriteria.ShowStackTrack)
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrack));
                }
            } //foreach
        }
        #endregion

        #region private function(s)

        /// <summary>
        /// "top 0" queries return only the column schema, so the three tables start empty with
        /// database column types.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ISS", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ISSDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));

            // Tables are renamed by index, relying on the order they were added above.
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

            // Extra column for the parent document link; SaveData selects details by it.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Loads every row of the three tables whose DocKey is among the keys, naming the tables as
        /// WriteXML expects.
        /// </summary>
        private DataSet LoadData(params String[] keys)
        {
            DataSet ds = new DataSet();

            string transKeys = "";

            // The keys go to the database as a single comma-string parameter that List(?) expands
            // inside the IN clause.
            transKeys = StringHelper.IListToCommaString(keys);

            string sqlMaster = "SELECT * FROM ISS WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlDetail = "SELECT * FROM ISSDtl WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlSerialNo = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable masterTable = myDBSetting.GetDataTable(sqlMaster, false, transKeys);
            DataTable detailTable = myDBSetting.GetDataTable(sqlDetail, false, transKeys);
            DataTable serialNoTable = myDBSetting.GetDataTable(sqlSerialNo, false, transKeys);

            // These names are the ones WriteXML and SaveData look up, so they must stay in step
            // with those methods.
            masterTable.TableName = "master";
            detailTable.TableName = "detail";
            serialNoTable.TableName = "serialNoTransSubDetail";

            if (masterTable != null)
                ds.Tables.Add(masterTable);
            if (detailTable != null)
                ds.Tables.Add(detailTable);
            if (serialNoTable != null)
                ds.Tables.Add(serialNoTable);

            return ds;
        }

        #endregion
    }
}
