/*
 * Converts stock assembly documents between the ASM, ASMDtl and SerialNoTrans tables and XML, in
 * both directions. WriteXML loads documents by DocKey and writes each one as a nested element
 * tree, while collecting the user, item, location, project and department codes they refer to.
 * ParseXML may be called several times in a row; each call reads one XML fragment and appends its
 * rows to a parse DataSet whose tables are built on the first call. SaveData then walks a DataSet
 * with those table names and, for each master row, creates, edits, cancels or deletes the matching
 * database document and syncs its detail and serial-number rows by GUID. A DBSetting must reach
 * WriteXML or ParseXML before LoadData or CreateParseTables runs, because both read the stored
 * field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using CYDETOR.Utils;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Stock
{
    /// <summary>
    /// Keeps state between calls: the parse DataSet, the provided-column list and the new-document
    /// counter all grow across ParseXML calls. Create a fresh instance for each unrelated batch.
    /// </summary>
    public class XmlDocConverter_StockAssembly : IXmlDocumentConverter
    {
        /// <summary>
        /// Holds the master, detail, serialNoTransSubDetail and subDetail tables. CreateParseTables
        /// builds them on the first ParseXML call, and later calls append rows to them.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML and read by LoadData and CreateParseTables. SaveData reads
        /// it only to look up the login user.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Running counter handed to ResetNewDocNo, so numbering carries on across ParseXML calls.
        /// It goes back to 0 whenever the parsed master table is empty.
        /// </summary>
        private int myNewDocCount;
        #region Constant
        /// <summary>
        /// Used as the XML element name for a master row, as the table name ReadXml produces for
        /// it, and in progress and error messages.
        /// </summary>
        public const string DOCUMENTTYPE = "StockAssembly";
        /// <summary>
        /// The document number. It is written as the element's first attribute, and SaveData
        /// matches documents on it when no GUID is present.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";
        #endregion
        #region Constructors

        public XmlDocConverter_StockAssembly() 
        {
            // Database-local keys are left out of the XML. The order link travels instead as
            // FromASMOrderDocGUID and FromASMOrderDocNo, which LoadData adds by joining ASMOrder.
            // DocNo is listed here too and is handed to WriteStartElement separately as the first
            // attribute.
            this.myMasterExcludeColumn.AddRange(new string[] { "DocKey", XmlDocConverter_StockAssembly.FIRSTATTRIBUTE, "FromASMOrderDocKey" });
            // The writer, the parser and UpdateRow get these column lists so they can treat the
            // values as boolean text.
            this.myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "CanSync", "IsMultilevel", "Dismantled" });
            
            // The order-detail link is carried as FromASMOrderDtlGUID and is turned back into a
            // key in AssginSpecialFields.
            this.myDetailExcludeColumn.AddRange(new string[] { "DocKey", "FromASMOrderDtlKey" });
            this.myDetailBooleanColumn.AddRange(new string[] {"PrintOut", "IsBOMItem"});

            // Serial-number rows drop their own and their document's keys, because SaveData
            // re-links them to the saved document's keys.
            this.mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType"});
            this.mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });

            this.myParseDs = new DataSet();
            this.myNewDocCount = 0;
        }
        #endregion
        #region IXmlDocumentConvertor Members
        public string DocumentType
        {
            get
            {
                return XmlDocConverter_StockAssembly.DOCUMENTTYPE;
            }
        }

        /// <summary>
        /// Exposes the parsed tables under the names master, detail, serialNoTransSubDetail and
        /// subDetail, which are the names SaveData looks up.
        /// </summary>
        public DataSet DS
        {
            get
            {
                return this.myParseDs;
            }
        }

        /// <summary>
        /// Filled by ParseXML from the columns present on the master element. SaveData passes it to
        /// UpdateRow for master rows, so it only reflects columns seen in parsed XML.
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return myMasterXMLProvidedColumns;
            }
        }
        #region Member
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();
        #endregion

        /// <summary>
        /// Each key is a DocKey. Every master row becomes one element. Detail rows with
        /// ParentDtlKey &lt;= 0 become nested Detail elements, holding their serial-number rows and
        /// their SubDetail children. For example, detail rows DtlKey 10 (parent 0) and 11 (parent
        /// 10) produce one Detail for 10 that contains a SubDetail for 11.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            XmlAction currentXmlAction = xmlAction;
            DataSet ds = LoadData(keys);
            // With no master table there is nothing to write, and masterXmlDocInput is left
            // unchanged.
            if (!ds.Tables.Contains("master")) return;
            
            DataTable masterTable = ds.Tables["master"];
            DataTable detailTable = ds.Tables["detail"];
            DataTable serialNoTransSubDetailTable = ds.Tables["serialNoTransSubDetail"];

            // These lists gather distinct codes across every written document, master and detail
            // rows alike. Contains checks keep each value once.
            List<string> userIDs = new List<string>();
            List<string> itemCodes = new List<string>();
            List<string> locations = new List<string>();
            List<string> projectNo = new List<string>();
            List<string> deptNo = new List<string>();

            foreach(DataRow dr in masterTable.Rows)
            {
                // Resets the action for each document, so a cancelled document does not make later
                // ones Cancel too.
                currentXmlAction = xmlAction;

                if (!(userIDs.Contains(dr["LastModifiedUserID"].ToString()))) 
                    userIDs.Add(dr["LastModifiedUserID"].ToString());
                if (!(userIDs.Contains(dr["CreatedUserID"].ToString()))) 
                    userIDs.Add(dr["CreatedUserID"].ToString());
                if (!(itemCodes.Contains(dr["ItemCode"].ToString()))) 
                    itemCodes.Add(dr["ItemCode"].ToString());
                if (!(locations.Contains(dr["Location"].ToString())))
                    locations.Add(dr["Location"].ToString());
                if (!(projectNo.Contains(dr["ProjNo"].ToString())))
                    projectNo.Add(dr["ProjNo"].ToString());
                if (!(deptNo.Contains(dr["DeptNo"].ToString())))
                    deptNo.Add(dr["DeptNo"].ToString());

                // Cancelled documents are written with the Cancel action whatever action the
                // caller asked for.
                if (Convert.TextToBoolean(dr["Cancelled"]))
                    currentXmlAction = XmlAction.Cancel;

                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, currentXmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                if (detailTable != null)
                {
                    // Filters on this document's DocKey and orders by seq, so Detail elements come
                    // out in line order.
                    foreach (DataRow detailDr in detailTable.Select("DocKey=" + dr["DocKey"].ToString(), "seq"))
                    {
                        if (!(itemCodes.Contains(detailDr["ItemCode"].ToString())))
                            itemCodes.Add(detailDr["ItemCode"].ToString());
                        if (!(locations.Contains(detailDr["Location"].ToString())))
                            locations.Add(detailDr["Location"].ToString());
                        if (!(deptNo.Contains(detailDr["DeptNo"].ToString())))
                            deptNo.Add(detailDr["DeptNo"].ToString());
                        if (!(projectNo.Contains(detailDr["projNo"].ToString())))
                            projectNo.Add(detailDr["projNo"].ToString());

                        // Only top-level rows are written here. Child rows appear only through the
                        // ParentDtlKey query below, so they are not written twice. Serial-number
                        // elements are attached to top-level rows only.
                        if (Convert.ToInt64(detailDr["ParentDtlKey"]) <= 0)
                        {
                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailDr, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                            if (serialNoTransSubDetailTable != null)
                            {
                                foreach (DataRow serialNoTransSubDetailDr in serialNoTransSubDetailTable.Select("DtlKey=" + detailDr["DtlKey"].ToString()))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, serialNoTransSubDetailDr, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }
                            // Child lines are the detail rows whose ParentDtlKey equals this row's
                            // DtlKey, in Seq order. Each is closed at once, so a SubDetail has no
                            // nested elements.
                            foreach (DataRow subDetailDr in detailTable.Select("ParentDtlKey=" + detailDr["DtlKey"].ToString(), "Seq"))
                            {
                                XmlDocumentWriter.WriteStartElement(xmlWriter, "SubDetail", "", XmlAction.NoAction, subDetailDr, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                            // Closes the Detail element only after its serial numbers and
                            // sub-details, which keeps them nested inside it.
                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
            // Hands the collected codes to masterXmlDocInput under category names. The list is
            // passed by ref and added to, not replaced.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userIDs, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemCodes, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locations, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projectNo, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNo, ref masterXmlDocInput, "Dept");
        }
        /// <summary>
        /// ReadXml builds one table per element name, so the switch below maps DOCUMENTTYPE,
        /// Detail, SerialNoTransSubDetail and SubDetail onto the parse tables. Element names that
        /// match no case are ignored.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // Tables are built only once, because later calls append to the same DataSet.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;
            DataSet readerDs = new DataSet();

            readerDs.ReadXml(reader);
            // Only third-party XML has its keys and sequence numbers reset. The helper receives
            // the number of detail rows already accumulated from earlier calls.
            if (xmlCreator == XmlCreator.ThirdParty)
                XmlDocConverterHelper.ResetKeyNSeq(readerDs, myParseDs.Tables["detail"].Rows.Count);

            List<string> uniqueIDList;
            // Returns the updated counter, so the next call continues from it. The uniqueIDList it
            // produces is used only when parsing Detail rows.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(readerDs, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out uniqueIDList);

            foreach (DataTable tbl in readerDs.Tables)
            {
                switch (tbl.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns the XML actually supplied. SaveData later
                        // relies on this list.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, tbl);
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], tbl, new List<string>());
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], tbl, uniqueIDList);
                        break;
                    case "SerialNoTransSubDetail":
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], tbl, new List<string>());
                        break;
                    case "SubDetail":
                        // The subDetail parse table exists because CreateParseTables copies the
                        // detail schema into it.
                        if (myParseDs.Tables.Contains("subDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["subDetail"], tbl, new List<string>());
                        break;
                }
            }
        }
        /// <summary>
        /// Handles each master row on its own inside a try. An AppException is logged and the loop
        /// moves on to the next document, while other exception types leave the method. Every skip
        /// (reference, delete, not found, or an unchanged same document) moves on with continue.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> moneyColumns = new List<string>();
            List<string> qtyColumns = new List<string>();
            bool showProgress = (saveProgress != null);
            string importAction = "";

            // These lists go to UpdateRow as its column-list argument: moneyColumns for master
            // rows and qtyColumns for detail rows.
            moneyColumns.AddRange(new string[] { "ImportAction", "Total", "NetTotal" });

            qtyColumns.AddRange(new string[] { "DtlKey", "ParentDtlKey", "Guid", "foreignKey0", "Seq"});

            if (!ds.Tables.Contains("master")) return;
            DataTable masterTbl = ds.Tables["master"];
            DataTable detailTbl = null;
            // A copy is taken, so filtering and reading detail rows does not touch the caller's
            // table.
            if (ds.Tables.Contains("detail"))
                detailTbl = ds.Tables["detail"].Copy();


            StockAssemblyCommand svCmd  = StockAssemblyCommand.Create(dbSetting);
            StockAssembly sv;
            foreach (DataRow dr in masterTbl.Rows)
            {
                importAction = "";
                try
                {
                    if (showProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                    string queryUnique;
                    // The GUID is preferred when the column exists and is non-empty. Otherwise
                    // DocNo is used, so the lookup matches on whichever identifier the import
                    // carries.
                    if (masterTbl.Columns.Contains("GUID") && dr["GUID"].ToString().Length > 0)
                        queryUnique = "GUID";
                    else
                        queryUnique = FIRSTATTRIBUTE;
                    
                    object obj = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM ASM WHERE {0}=?", queryUnique), dr[queryUnique].ToString());
                    int totalCount = 0;
                    // totalCount is only 0 or 1; it tells whether the document already exists.
                    if (obj != null && obj.ToString().Length > 0) totalCount = 1;
                    // An empty result means go ahead. A Reference result skips the row silently.
                    // Any other text is used as a format template for the error log, filled with
                    // DocNo, its value and the document type.
                    importAction = XmlDocumentSaveData.ValidateImportAction(totalCount, dr["ImportAction"].ToString());
                    if (importAction != "")
                    {
                        if (showProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 2);
                        if (String.Compare(importAction, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(importAction, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }

                    // Defaults to the login user, but the imported LastModifiedUserID takes over
                    // when it is present.
                    string userID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (dr["LastModifiedUserID"] != System.DBNull.Value) userID = dr["LastModifiedUserID"].ToString();
                    if (Convert.ToInt32(totalCount) > 0)
                    {
                        sv = svCmd.Edit(Convert.ToInt64(obj));
                        // Delete removes the existing document and skips all further field
                        // updates.
                        if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (showProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);
                            svCmd.Delete(sv.DocKey);
                            continue;
                        }
                        // When the same document must not be updated, an existing one only gets
                        // its Cancelled flag changed for Cancel or UnCancel. In every other case
                        // it is left untouched, and no detail sync happens.
                        if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (showProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);

                            if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                sv.MasterRow["Cancelled"] =  Convert.BooleanToText(true);
                                sv.Save(userID);
                                continue;
                            }
                            else if (String.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                sv.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                                sv.Save(userID);
                                continue;
                            }
                            continue;
                        }
                        else if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            sv.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                        else if (String.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            sv.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                    }
                    else
                    {
                        // These actions need an existing document, so when none is found they are
                        // logged and no new document is created.
                        if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            String.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            String.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dr["ImportAction"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        sv = svCmd.AddNew();
                    }
                    XmlDocumentSaveData.UpdateRow(sv.MasterRow, dr, moneyColumns, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);
                    // Re-links the assembly order by GUID. If the order is missing, the message is
                    // logged but the document is still saved without the link.
                    if (dr["FromASMOrderDocGUID"] != DBNull.Value)
                    {
                        object assemblyOrderKey = dbSetting.ExecuteScalar("SELECT DocKey FROM ASMOrder WHERE GUID=?", dr["FromASMOrderDocGUID"].ToString()); 
                        if (assemblyOrderKey != null)
                            sv.MasterRow["FromASMOrderDocKey"] = Convert.ToInt64(assemblyOrderKey);
                        else
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfASM_StockAssemblyOrderNotFound, dr[FIRSTATTRIBUTE].ToString(), dr["FromASMOrderDocNo"].ToString()));
                    }
                    DataTable dtbl = sv.DataTableDetail;
                    // The temporary Found flag marks detail rows matched by the import, and the
                    // GUID primary key lets Rows.Find locate them. For example, if the stored
                    // GUIDs are A and B and the import has A and C, then A is updated, C is added
                    // and B is deleted below.
                    dtbl.Columns.Add(new DataColumn("Found", typeof(bool)));
                    dtbl.PrimaryKey = new DataColumn[] { dtbl.Columns["GUID"] };

                    // Serial-number rows use the same Found-and-GUID scheme. Rows left unmarked
                    // are deleted below.
                    sv.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    sv.DataTableSerialNo.PrimaryKey = new DataColumn[] { sv.DataTableSerialNo.Columns["GUID"] };

                    if (detailTbl != null)
                    {
                        // Imported detail rows are tied to their master through foreignKey0, which
                        // must equal the DocNo. The DocNo is quoted so it can sit inside the
                        // filter literal.
                        foreach (DataRow drDetail in detailTbl.Select(string.Format("foreignKey0='{0}'", StringHelper.ToSingleQuoteString(sv.DocNo)), "Seq"))
                        {
                            if (showProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                            // A row with no GUID match becomes a new detail line. Its GUID comes
                            // from the import when one is given, otherwise a new one is generated.
                            DataRow tblDetailRow = dtbl.Rows.Find(drDetail["GUID"]);
                            if (tblDetailRow == null)
                            {
                                tblDetailRow = sv.AddDetail().Row;
                                if (drDetail["Guid"] != null && drDetail["Guid"] != DBNull.Value)
                                    tblDetailRow["Guid"] = new Guid(drDetail["Guid"].ToString());
                                else
                                    tblDetailRow["Guid"] = Guid.NewGuid();
                            }
                            tblDetailRow["Found"] = true;
                           
                            XmlDocumentSaveData.UpdateRow(tblDetailRow, drDetail, qtyColumns, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), null);
                            // A message from AssginSpecialFields is logged, but the line is still
                            // kept and saved.
                            importAction = AssginSpecialFields(tblDetailRow, drDetail, dbSetting, ds, sv.DocKey, saveProgress, sv.DataTableSerialNo, sv.DocNo);
                            if (importAction != "") WriteErrorLog(importAction);
                            // The saved row's DtlKey becomes the ParentDtlKey of any new child
                            // lines added below.
                            long detailKey = Convert.ToInt64(tblDetailRow["DtlKey"]);
                                
                            // Children are found by the imported row's DtlKey, which comes from
                            // the XML. The saved row's key is used only when linking new children.
                            foreach (DataRow childDetailRow in ds.Tables["subDetail"].Select("ParentDtlKey=" + drDetail["DtlKey"].ToString(), "Seq"))
                            {
                                if (showProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                                DataRow dataRow = dtbl.Rows.Find(childDetailRow["GUID"]);
                                if (dataRow == null)
                                {
                                    dataRow = sv.AddDetail().Row;
                                    dataRow["ParentDtlKey"] = detailKey;
                                    if (childDetailRow["Guid"] != null && childDetailRow["Guid"] != DBNull.Value)
                                        dataRow["Guid"] = new Guid(childDetailRow["Guid"].ToString());
                                    else
                                        dataRow["Guid"] = Guid.NewGuid();
                                }
                                dataRow["Found"] = true;
                                XmlDocumentSaveData.UpdateRow(dataRow, childDetailRow, qtyColumns, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), null);
                                importAction = AssginSpecialFields(dataRow, childDetailRow, dbSetting, ds, sv.DocKey, saveProgress, sv.DataTableSerialNo, sv.DocNo);
                                if (importAction != "") WriteErrorLog(importAction);
                            }
                        }
                    }
                    
                    // Lines the import did not mention, including those with a null Found, are
                    // deleted. This makes the stored document match the import.
                    foreach (DataRow tempDetailDr in dtbl.Select("Found=false OR Found IS NULL"))
                    {
                        tempDetailDr.Delete();
                    }
                    
                    foreach (DataRow tempDetailDr in sv.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
                    {
                        tempDetailDr.Delete();
                    }
                    
                    
                    // The helper column is removed before Save, so it is never persisted.
                    dtbl.Columns.Remove("Found");
                    sv.DataTableSerialNo.Columns.Remove("Found");
                    // A DocNo starting with "<<New" is normalised, so that "<<New3>>" becomes
                    // "<<New>>" before saving.
                    if (sv.DocNo.ToString().StartsWith("<<New"))
                        sv.DocNo = "<<New>>";
                    sv.Save(userID);

                    List<object> timeParameters;
                    string sqlString;
                    // Created and last-modified values from the import are applied after Save with
                    // a separate UPDATE keyed on the saved DocNo, so they overwrite what Save
                    // stored.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dr, out timeParameters, out sqlString);
                    if (sqlString != "")
                    {
                        // DocNo is added last to match the final placeholder in the UPDATE
                        // statement.
                        timeParameters.Add(sv.DocNo.ToString());
                        dbSetting.ExecuteNonQuery(string.Format("Update ASM SET {0} WHERE DocNo=?", sqlString), timeParameters.ToArray());
                    }
                    if (importCriteria.SleepTime > 0) System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (AppException ex)
                {
                    string stackTrack = "";
                    if (importCriteria.ShowStackTrack)
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrack));
                }
            }
        }
        /// <summary>
        /// Uses "top 0" queries to get the table schemas without any rows. The tables are renamed
        /// by the order they were added, so the three Add calls must stay in this order. subDetail
        /// is copied from detail before foreignKey0 is added, so only the detail table has that
        /// column.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ASM", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ASMDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            // These columns carry order links by GUID and number in place of the excluded key
            // columns.
            myParseDs.Tables["master"].Columns.Add("FromASMOrderDocGUID");
            myParseDs.Tables["master"].Columns.Add("FromASMOrderDocNo");
            myParseDs.Tables["detail"].Columns.Add("FromASMOrderDtlGUID");

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

            DataTable subDetail = myParseDs.Tables["detail"].Copy();
            subDetail.TableName = "subDetail";
            myParseDs.Tables.Add(subDetail);

            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }
        #region load data from sql
        /// <summary>
        /// The keys are joined into one comma string and passed as the single parameter to each
        /// query's List(?) subquery. The master query joins ASMOrder and the detail query looks up
        /// ASMOrderDtl, which supply the GUID columns used in place of the excluded keys.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string keyComma = "";
            keyComma = StringHelper.IListToCommaString(keys);
            string sqlMaster = "SELECT a.*, o.GUID AS FromASMOrderDocGUID, o.DocNo AS FromASMOrderDocNo FROM ASM a LEFT OUTER JOIN ASMOrder o ON o.DocKey=a.FromASMOrderDocKey WHERE a.DocKey IN (SELECT * FROM List(?))";
            string sqlDetail = "SELECT a.*, (SELECT o.GUID FROM ASMOrderDtl o WHERE o.DtlKey=a.FromASMOrderDtlKey) AS FromASMOrderDtlGUID  FROM ASMDtl a WHERE a.DocKey IN (SELECT * FROM List(?))";
            string sqlserialNoTransSubDetail = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";
            DataTable masterTbl = myDBSetting.GetDataTable(sqlMaster, false, keyComma);
            DataTable detailTbl = myDBSetting.GetDataTable(sqlDetail, false, keyComma);
            DataTable serialNoTransSubDetailTbl = myDBSetting.GetDataTable(sqlserialNoTransSubDetail, false, keyComma);
            masterTbl.TableName = "master";
            detailTbl.TableName = "detail";
            serialNoTransSubDetailTbl.TableName = "serialNoTransSubDetail";            
            if (masterTbl != null) ds.Tables.Add(masterTbl);
            if (detailTbl != null) ds.Tables.Add(detailTbl);
            if (serialNoTransSubDetailTbl != null) ds.Tables.Add(serialNoTransSubDetailTbl);
            return ds;
        }
        #endregion
        #region private method
        /// <summary>
        /// Returns an empty string on success, or a localized message when the order-detail GUID
        /// cannot be resolved. It also copies the source line's serial numbers into dtblSerialNo
        /// under the saved DocKey and DtlKey. FromDocDtlKey is passed on when the detail table has
        /// that column, and DBNull is used otherwise.
        /// </summary>
        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, DataSet ds, long docKey, ProgressSaveTableUpdateDelegate saveProgress, DataTable dtblSerialNo, string docNo)
        {
            string result = "";
            if (sourceRow["FromASMOrderDtlGUID"] != System.DBNull.Value)
            {
                object assemblyOrderDetailKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM ASMOrderDtl WHERE GUID=?", sourceRow["FromASMOrderDtlGUID"].ToString());
                if (assemblyOrderDetailKey != null)
                    saveRow["FromASMOrderDtlKey"] = Convert.ToInt64(assemblyOrderDetailKey);
                else
                    result = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfASMDetail_StockAssemblyOrderNotFound, docNo, saveRow["ItemCode"].ToString());
            }

            if (ds.Tables.Contains("serialNoTransSubDetail"))
            {
                string progressWorkingText = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, docNo);
                // Serial-number rows are matched on the source row's DtlKey, which is the key from
                // the imported data, not the saved row's key.
                DataRow[] serialNoTransSubDetailRow = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"].ToString());
                if (serialNoTransSubDetailRow.Length > 0)
                {
                    object fromDocDtlKey = System.DBNull.Value;
                    if (saveRow.Table.Columns.Contains("FromDocDtlKey"))
                    {
                        fromDocDtlKey = saveRow["FromDocDtlKey"];
                    }
                    XmlDocConverterHelper.AddSerialNoTrans(serialNoTransSubDetailRow, dtblSerialNo, docKey, Convert.ToInt64(saveRow["DtlKey"]), saveRow["ItemCode"].ToString(), fromDocDtlKey, saveProgress, progressWorkingText, dbSetting);
                }
            }
            return result;
        }

        #endregion
        #endregion

    }
}
