/*
 * Converts stock write-off documents between database rows and nested XML, and saves imported rows
 * back through the stock write-off command. On export, WriteXML asks LoadData for master (WOFF),
 * detail (WOFFDtl) and serial-number (SerialNoTrans) rows for the given DocKeys. It writes them as
 * nested elements and gathers the users, items, locations, projects and departments they reference
 * into the shared master input list. On import, ParseXML appends the rows of each XML reader into
 * myParseDs, whose empty tables CreateParseTables copies from the database schema once. SaveData
 * then matches each master row to an existing document by GUID or DocNo and adds, edits, cancels,
 * uncancels or deletes it. myNewDocCount persists between ParseXML calls, so new-document
 * numbering continues across files until the parsed master table is empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using CYDETOR.TelroNex.Stock.StockWriteOff;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Stock
{
    public class XmlDocConverter_StockWriteOff : IXmlDocumentConverter
    {
        /// <summary>
        /// Holds parsed rows across ParseXML calls; its tables are created on the first call only
        /// and the set is exposed through DS.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;
        /// <summary>
        /// Running count handed to ResetNewDocNo and replaced by its return value; it goes back to
        /// zero when a parse starts with no master rows.
        /// </summary>
        private int myNewDocCount;
        /// <summary>
        /// Used as the document element name, as the name of the parsed master table in ParseXML,
        /// and in progress and log text.
        /// </summary>
        public const string DOCUMENTTYPE = "StockWriteOff";
        /// <summary>
        /// DocNo is written as the element's first attribute, is the fallback match key in SaveData
        /// and fills the log messages.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        public string DocumentType { get { return DOCUMENTTYPE; } }
        public DataSet DS { get { return myParseDs; } }
        /// <summary>
        /// Filled in ParseXML from the columns of the parsed master element and passed as the last
        /// argument to UpdateRow in SaveData.
        /// </summary>
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

        /// <summary>
        /// Exclude lists name columns left out when writing XML and removed from the parse tables;
        /// boolean lists name columns the writer, parser and UpdateRow receive as boolean columns.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();

        private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();

        public XmlDocConverter_StockWriteOff()
        {
            // DocNo is in the master exclude list because WriteStartElement and
            // RemoveExcludeColumn also receive FIRSTATTRIBUTE separately.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled","CanSync" });

            myDetailExcludeColumn.AddRange(new string[] { "DocKey" });
            myDetailBooleanColumn.AddRange(new string[] { "PrintOut" });
            
            // Serial-number rows drop their own key and owning-document columns; in SaveData,
            // AddSerialNoTrans is given DocKey and DtlKey directly.
            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[]{"TransKey","DocKey","DocType"});
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[]{"Cancelled"});

            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        /// <summary>
        /// keys are DocKeys. xmlAction applies to every document except cancelled ones, and the
        /// referenced codes are appended to masterXmlDocInput once, after all documents are
        /// written.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;

            // Keeps the caller's action so the Cancel override for one cancelled document does not
            // carry into the next row; the loop restores it at its top.
            XmlAction tempAction = xmlAction;

            DataSet dataSource = LoadData(keys);
            // With no master table nothing is written and masterXmlDocInput is left unchanged.
            if (!dataSource.Tables.Contains("master"))
                return;
            DataTable masterTable = dataSource.Tables["master"];
            DataTable detailTable = dataSource.Tables["detail"];
            DataTable serialNoTransSubDetailTable = dataSource.Tables["serialNoTransSubDetail"];
            List<string> userIDList = new List<string>();
            List<string> itemCodeList = new List<string>();
            List<string> locationList = new List<string>();
            List<string> projectNoList = new List<string>();
            List<string> deptNoList = new List<string>();

            foreach (DataRow eachRow in masterTable.Rows)
            {
                xmlAction = tempAction;
                // Contains keeps each code once, so a user who both created and last modified a
                // document is listed once; a DBNull column turns into an empty string, which is
                // added once like any other value.
                if (!userIDList.Contains(eachRow["LastModifiedUserID"].ToString()))
                    userIDList.Add(eachRow["LastModifiedUserID"].ToString());
                if (!userIDList.Contains(eachRow["CreatedUserID"].ToString()))
                    userIDList.Add(eachRow["CreatedUserID"].ToString());
                if (CYDETOR.Data.Convert.TextToBoolean(eachRow["Cancelled"]))
                    xmlAction = XmlAction.Cancel;

                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, eachRow,
                    myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                if (detailTable != null)
                {
                    // The DocKey is numeric, so the filter needs no quotes; details are written in
                    // seq order, e.g. DocKey 12 selects "DocKey=12" rows sorted by seq.
                    foreach (DataRow eachDetail in detailTable.Select(string.Format("DocKey={0}", eachRow["DocKey"].ToString()), "seq"))
                    {
                        if (!itemCodeList.Contains(eachDetail["ItemCode"].ToString()))
                            itemCodeList.Add(eachDetail["ItemCode"].ToString());
                        if (!locationList.Contains(eachDetail["Location"].ToString()))
                            locationList.Add(eachDetail["Location"].ToString());
                        if (!deptNoList.Contains(eachDetail["DeptNo"].ToString()))
                            deptNoList.Add(eachDetail["DeptNo"].ToString());
                        if (!projectNoList.Contains(eachDetail["projNo"].ToString()))
                            projectNoList.Add(eachDetail["projNo"].ToString());
                        // Detail elements get no first attribute and NoAction, since the action
                        // belongs to the enclosing document.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, eachDetail,
                            myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        if(serialNoTransSubDetailTable!=null)
                        {
                            // Serial rows are matched to the detail by DtlKey and written
                            // unsorted; each element is closed right away so it nests inside its
                            // Detail element.
                            foreach(DataRow serialNoTransSubDetail in serialNoTransSubDetailTable.Select(string.Format("DtlKey={0}",eachDetail["DtlKey"].ToString())))
                            {
                                XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, serialNoTransSubDetail,
                                    mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                        }
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
            // Each list is appended under a fixed category name, covering every document written
            // in this call.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userIDList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemCodeList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projectNoList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNoList, ref masterXmlDocInput, "Dept");
        }

        /// <summary>
        /// Can be called several times with different readers; rows accumulate in myParseDs rather
        /// than replacing earlier ones.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // myDBSetting must be assigned first, because CreateParseTables reads the table
            // schemas through it.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet xmlDs = XmlDocConverterHelper.ParseXmlToDataset(reader, DOCUMENTTYPE);
            // For third-party XML, ResetKeyNSeq receives the number of detail rows already
            // accumulated, so rows from earlier files are taken into account.
            if (xmlCreator == XmlCreator.ThirdParty)
                XmlDocConverterHelper.ResetKeyNSeq(xmlDs, myParseDs.Tables["detail"].Rows.Count);
            List<string> detailOriginGUIDList;
            // Returns the updated new-document count and outputs the detail GUID list that the
            // Detail case hands to ParseXMLTable.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(xmlDs, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out detailOriginGUIDList);
            foreach (DataTable eachTable in xmlDs.Tables)
            {
                switch (eachTable.TableName)
                {
                    case DOCUMENTTYPE:
                        {
                            // Records which master columns the XML actually carried; SaveData
                            // later passes this list to UpdateRow.
                            XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, eachTable);
                            if (myParseDs.Tables.Contains("master"))
                                XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], eachTable, new List<string>());
                            break;
                        }
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], eachTable, detailOriginGUIDList);
                        break;
                    // Tables with other names in the parsed XML are ignored by the switch.
                    case "SerialNoTransSubDetail":
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], eachTable, new List<string>());
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// ds is expected to have the master, detail and serialNoTransSubDetail layout built by
        /// ParseXML. Each master row is saved in its own try block, so an AppException is logged
        /// and the loop moves on to the next document.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress,
            WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> includeFieldList = new List<string>();
            List<string> foreignKeyList = new List<string>();
            bool progressAssigned = saveProgress != null;
            string tempStatus = "";
            // includeFieldList is passed to UpdateRow for the master row and foreignKeyList for
            // detail rows.
            includeFieldList.AddRange(new string[] { "Total", "ImportAction" });
            foreignKeyList.AddRange(new string[] { "DtlKey", "Guid", "foreignKey0" });
            if (!ds.Tables.Contains("master"))
                return;
            DataTable masterTable = ds.Tables["master"];
            StockWriteOffCommand StockWriteOffCmd = StockWriteOffCommand.Create(dbSetting);
            StockWriteOff StockWriteOffInstrument;


            foreach (DataRow eachRow in masterTable.Rows)
            {
                tempStatus = "";
                try
                {
                    if (progressAssigned)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, eachRow[FIRSTATTRIBUTE].ToString()), 1);

                    string keyField;
                    // GUID wins when the column exists and is non-empty; for example, a row with
                    // an empty GUID and DocNo WO-001 is looked up by DocNo = 'WO-001'.
                    if (masterTable.Columns.Contains("GUID") && eachRow["GUID"].ToString().Length > 0)
                        keyField = "GUID";
                    else
                        keyField = FIRSTATTRIBUTE;


                    // The value is passed through ToSingleQuoteString before it is embedded in the
                    // quoted SQL literal.
                    object result = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM WOFF WHERE {0}='{1}'",
                        keyField, StringHelper.ToSingleQuoteString(eachRow[keyField].ToString())));
                    int found = 0;
                    if (result != null && result.ToString().Length > 0)
                        found = 1;

                    // A non-empty status skips the row; a status equal to Reference (ignoring
                    // case) is skipped without logging, and any other status is logged with the
                    // key name, DocNo and document type filled in.
                    tempStatus = XmlDocumentSaveData.ValidateImportAction(found, eachRow["ImportAction"].ToString());
                    if (tempStatus != "")
                    {
                        if (progressAssigned)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, eachRow[FIRSTATTRIBUTE].ToString()), 2);
                        if (string.Compare(tempStatus, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(tempStatus, FIRSTATTRIBUTE, eachRow[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }
                    // Saves are attributed to the login user unless the row carries its own
                    // LastModifiedUserID.
                    string lastModifiedUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (eachRow["LastModifiedUserID"] != DBNull.Value)
                        lastModifiedUserID = eachRow["LastModifiedUserID"].ToString();

                    if (CYDETOR.Data.Convert.ToInt32(found) > 0)
                    {
                        // The existing document is loaded before the Delete check, and a Delete
                        // row then removes it and moves to the next document.
                        StockWriteOffInstrument = StockWriteOffCmd.Edit(CYDETOR.Data.Convert.ToInt64(result));
                        if (string.Compare(eachRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (progressAssigned)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, eachRow[FIRSTATTRIBUTE].ToString()), 3);
                            StockWriteOffCmd.Delete(CYDETOR.Data.Convert.ToInt64(result));
                            continue;
                        }
                        // With DoNotUpdateSameDoc set, an existing document only has its Cancelled
                        // flag changed for Cancel or UnCancel; any other action leaves it
                        // untouched and skips the row.
                        if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (progressAssigned)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, eachRow[FIRSTATTRIBUTE].ToString()), 3);
                            if (string.Compare(eachRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                StockWriteOffInstrument.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                                StockWriteOffInstrument.Save(lastModifiedUserID);
                            }
                            else if (string.Compare(eachRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                StockWriteOffInstrument.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                                StockWriteOffInstrument.Save(lastModifiedUserID);
                            }
                            continue;
                        }
                        else
                        {
                            // Without that option the Cancelled flag is set here and the code
                            // falls through to the full field update below.
                            if (string.Compare(eachRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                StockWriteOffInstrument.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                            else if (string.Compare(eachRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                StockWriteOffInstrument.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so for a missing
                        // one they are logged as not found; any other action creates a new
                        // document.
                        if (string.Compare(eachRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0
                            || string.Compare(eachRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0
                            || string.Compare(eachRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, eachRow["ImportAction"].ToString(), DOCUMENTTYPE, eachRow[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        StockWriteOffInstrument = StockWriteOffCmd.AddNew();
                    }
                    XmlDocumentSaveData.UpdateRow(StockWriteOffInstrument.DataTableMaster.Rows[0], eachRow, includeFieldList, myMasterBooleanColumn,
                        new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);
                    DataTable detailTable = StockWriteOffInstrument.DataTableDetail;
                    // Found is a temporary marker column, and GUID becomes the primary key so
                    // Rows.Find can match XML details to existing ones.
                    detailTable.Columns.Add(new DataColumn("Found", typeof(bool)));
                    detailTable.PrimaryKey = new DataColumn[] { detailTable.Columns["GUID"] };
                    StockWriteOffInstrument.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    StockWriteOffInstrument.DataTableSerialNo.PrimaryKey = new DataColumn[] { StockWriteOffInstrument.DataTableSerialNo.Columns["GUID"] };

                    if (ds.Tables.Contains("detail"))
                    {
                        // Parsed details are linked to their master through foreignKey0, which
                        // must equal the instrument's DocNo, and are applied in Seq order.
                        foreach (DataRow detail in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString((string)StockWriteOffInstrument.DocNo) + "'", "Seq"))
                        {
                            if (progressAssigned)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, eachRow[FIRSTATTRIBUTE].ToString()), 1);

                            // A detail with no matching GUID is added as new and keeps the XML
                            // GUID when present, otherwise it gets a fresh one.
                            DataRow foundRow = detailTable.Rows.Find(detail["GUID"]);
                            if (foundRow == null)
                            {
                                foundRow = StockWriteOffInstrument.AddDetail().Row;
                                if(detail["Guid"]!=null && detail["Guid"]!=DBNull.Value)
                                    foundRow["Guid"] = new Guid(detail["Guid"].ToString());
                                else
                                    foundRow["Guid"] = Guid.NewGuid();
                            }
                            // Marked rows survive the pruning after the loop; existing details
                            // with no counterpart in the XML are deleted there.
                            foundRow["Found"] = true;
                            XmlDocumentSaveData.UpdateRow(foundRow, detail, foreignKeyList, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), null);

                            if (ds.Tables.Contains("serialNoTransSubDetail"))
                            {
                                string itemCodeDesp = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, eachRow[FIRSTATTRIBUTE].ToString());
                                DataRow[] serialNoTransSubDetails = ds.Tables["serialNoTransSubDetail"].Select(string.Format("DtlKey={0}", detail["DtlKey"].ToString()));
                                // A detail with no serial rows skips straight to the next detail.
                                if (serialNoTransSubDetails.Length == 0)
                                    continue;
                                // Serial rows are attached using the document's DocKey, the
                                // detail's DtlKey and the detail's ItemCode.
                                XmlDocConverterHelper.AddSerialNoTrans(serialNoTransSubDetails, StockWriteOffInstrument.DataTableSerialNo, StockWriteOffInstrument.DocKey, CYDETOR.Data.Convert.ToInt64(foundRow["DtlKey"]),foundRow["ItemCode"].ToString(),DBNull.Value, saveProgress, itemCodeDesp, dbSetting);
                            }
                        }
                    }
                    // Rows whose Found flag is false or null, meaning not marked during this
                    // import, are deleted before saving.
                    foreach (DataRow eachDataRow in detailTable.Select("Found=false OR Found IS NULL"))
                        eachDataRow.Delete();
                    foreach (DataRow eachDataRow in StockWriteOffInstrument.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
                        eachDataRow.Delete();
                    // The marker columns are removed before Save, so they never reach the
                    // database.
                    detailTable.Columns.Remove("Found");
                    StockWriteOffInstrument.DataTableSerialNo.Columns.Remove("Found");
                    // Any DocNo starting with <<New, such as <<New2>>, becomes <<New>>.
                    if (StockWriteOffInstrument.DocNo.ToString().StartsWith("<<New"))
                        StockWriteOffInstrument.DocNo = "<<New>>";
                    
                    StockWriteOffInstrument.Save(lastModifiedUserID);
                    List<object> param;
                    string SQLAction;
                    // After the save, created and last-modified values from the XML are written
                    // directly with an UPDATE keyed on the saved DocNo; with nothing to set, no
                    // query runs.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(eachRow, out param, out SQLAction);
                    if (SQLAction != "")
                    {
                        param.Add(StockWriteOffInstrument.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update WOFF SET " + SQLAction + " WHERE DocNo=?"
                            , param.ToArray());
                    }
                    // An optional pause between documents, in milliseconds, taken from the import
                    // criteria.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    // The stack trace is added to the log only when ShowStackTrack is set;
                    // otherwise an empty string fills that placeholder.
                    string stackTrack = "";
                    if (importCriteria.ShowStackTrack)
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE,
                        eachRow[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrack));
                }
            }
        }

        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM WOFF", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM WOFFDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans",false));
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            // FIRSTATTRIBUTE is passed with the master exclude list, while detail and serial
            // tables pass an empty string.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");
            // foreignKey0 holds the owning document's DocNo for each detail, which SaveData
            // filters on.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// keys are joined into one comma-separated string and bound as the single List(?)
        /// parameter of all three queries.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet result = new DataSet();
            string keyList = "";
            keyList = StringHelper.IListToCommaString(keys);

            string masterSQL = "SELECT * FROM WOFF WHERE DocKey IN (SELECT * FROM List(?))";
            string detailSQL = "SELECT * FROM WOFFDtl WHERE DocKey IN (SELECT * FROM List(?))";
            // Serial rows are selected by DocKey alone, and WriteXML later assigns them to details
            // by DtlKey.
            string serialNoTransSubDetailSQL = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable masterTable = myDBSetting.GetDataTable(masterSQL, false, keyList);
            DataTable detailTable = myDBSetting.GetDataTable(detailSQL, false, keyList);
            DataTable serialNoTransSubDetailTable = myDBSetting.GetDataTable(serialNoTransSubDetailSQL, false, keyList);
            masterTable.TableName = "master";
            detailTable.TableName = "detail";
            serialNoTransSubDetailTable.TableName = "serialNoTransSubDetail";
            if (masterTable != null)
                result.Tables.Add(masterTable);
            if (detailTable != null)
                result.Tables.Add(detailTable);
            if (serialNoTransSubDetailTable != null)
                result.Tables.Add(serialNoTransSubDetailTable);
            return result;
        }

    }
}
