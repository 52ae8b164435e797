/*
 * Converts stock assembly orders between database rows and XML, and saves parsed XML back as
 * orders. WriteXML loads orders by DocKey and writes one element per order. Inside each order it
 * nests Detail elements for top-level lines and SubDetail elements for their child lines, and it
 * gathers the user, item, location, project and department codes they reference into the shared
 * master-data input list. ParseXML accumulates successive XML documents into myParseDs, whose
 * master, detail and subDetail tables are created on first use, and it keeps new document numbers
 * distinct through myNewDocCount. SaveData reads a DataSet with those table names, matches each
 * order by GUID or DocNo, then adds, edits, cancels, uncancels or deletes it and reconciles its
 * lines by GUID.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Xml;

using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using synData = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Stock
{
    /// <summary>
    /// Implements IXmlDocumentConverter for the StockAssemblyOrder document type, backed by the
    /// ASMOrder and ASMOrderDtl tables.
    /// </summary>
    public class XmlDocConverter_StockAssemblyOrder : IXmlDocumentConverter
    {
        /// <summary>
        /// Parse target that persists across ParseXML calls and is exposed through DS; its tables
        /// are only created once, by CreateParseTables.
        /// </summary>
        DataSet myParseDs;
        DBSetting myDBSetting;
        /// <summary>
        /// Running count handed to ResetNewDocNo so documents parsed in later calls continue
        /// numbering from earlier ones; ParseXML resets it to 0 whenever the master parse table is
        /// empty.
        /// </summary>
        int myNewDocCount;

        /// <summary>
        /// Master columns left out of written XML and stripped from the master parse table.
        /// </summary>
        List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Master columns treated as booleans when written to XML and when copied back in SaveData.
        /// </summary>
        List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML with the columns the XML master element actually supplied; SaveData
        /// passes it to UpdateRow for the master row.
        /// </summary>
        List<string> myMasterXMLProvidedColumns = new List<string>();

        List<string> myDetailExcludeColumn = new List<string>();
        List<string> myDetailBooleanColumn = new List<string>();

        public const string DOCUMENTTYPE = @"StockAssemblyOrder";
        public const string FIRSTATTRIBUTE = @"DocNo";

        public XmlDocConverter_StockAssemblyOrder()
        {
            // DocNo is excluded from the generic column list because it is passed separately to
            // WriteStartElement as the first-attribute name; FromDocDtlKey is a local key, and
            // LoadData exports the link as FromDocDtlGUID instead.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "FromDocDtlKey", "TransferedQty" });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "CanSync", "IsMultilevel" });
            myDetailExcludeColumn.AddRange(new string[] { "DocKey" });
            myDetailBooleanColumn.AddRange(new string[] { "PrintOut", "StockReceived", "IsBOMItem" });

            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        #region IXmlDocumentConverter Members
        public string DocumentType { get { return DOCUMENTTYPE; } }
        public DataSet DS { get { return myParseDs; } }
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

        /// <summary>
        /// keys are DocKey values. For each order the action may be switched to Cancel, and the
        /// codes found in its master and detail rows are collected for the master-data input list.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            XmlAction xAction = xmlAction;
            DataSet ds = LoadData(keys);
            // Without a master table there is nothing to write, and masterXmlDocInput is left
            // unchanged.
            if (!ds.Tables.Contains("master")) return;

            DataTable masterTable = ds.Tables["master"];
            DataTable detailTable = ds.Tables["detail"];

            List<string> lsUser = new List<string>();
            List<string> lsItem = new List<string>();
            List<string> lsLoc = new List<string>();
            List<string> lsProj = new List<string>();
            List<string> lsDept = new List<string>();

            foreach (DataRow masterRow in masterTable.Rows)
            {
                // Restores the caller's action for each order, so a Cancel chosen for a cancelled
                // order does not carry over to the orders after it.
                xmlAction = xAction;
                // Each list is deduplicated with Contains; a DBNull value becomes an empty string
                // through ToString and is collected as one entry like any other code.
                if (!lsUser.Contains(masterRow["LastModifiedUserID"].ToString())) lsUser.Add(masterRow["LastModifiedUserID"].ToString());
                if (!lsUser.Contains(masterRow["CreatedUserID"].ToString())) lsUser.Add(masterRow["CreatedUserID"].ToString());
                if (!lsUser.Contains(masterRow["LastAOPModifiedUserID"].ToString())) lsUser.Add(masterRow["LastAOPModifiedUserID"].ToString());

                if (!lsItem.Contains(masterRow["ItemCode"].ToString())) lsItem.Add(masterRow["ItemCode"].ToString());
                if (!lsLoc.Contains(masterRow["Location"].ToString())) lsLoc.Add(masterRow["Location"].ToString());
                if (!lsProj.Contains(masterRow["ProjNo"].ToString())) lsProj.Add(masterRow["ProjNo"].ToString());
                if (!lsDept.Contains(masterRow["DeptNo"].ToString())) lsDept.Add(masterRow["DeptNo"].ToString());

                // A cancelled order is written with the Cancel action whatever action the caller
                // asked for.
                if ((synData.TextToBoolean(masterRow["Cancelled"]))) xmlAction = XmlAction.Cancel;
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, masterRow, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (detailTable != null)
                {
                    // The numeric DocKey is concatenated into the filter, and the lines come back
                    // in seq order; this loop visits every line of the order, children included,
                    // so child codes are collected here too.
                    DataRow[] dRows = detailTable.Select("DocKey=" + masterRow["DocKey"].ToString(), "seq");
                    foreach (DataRow detailRow in dRows)
                    {
                        if (!lsItem.Contains(detailRow["ItemCode"].ToString())) lsItem.Add(detailRow["ItemCode"].ToString());
                        if (!lsLoc.Contains(detailRow["Location"].ToString())) lsLoc.Add(detailRow["Location"].ToString());
                        if (!lsDept.Contains(detailRow["DeptNo"].ToString())) lsDept.Add(detailRow["DeptNo"].ToString());
                        if (!lsProj.Contains(detailRow["projNo"].ToString())) lsProj.Add(detailRow["projNo"].ToString());
                        if (!lsUser.Contains(detailRow["LastPRModifiedUserID"].ToString())) lsUser.Add(detailRow["LastPRModifiedUserID"].ToString());
                        if (!lsUser.Contains(detailRow["LastAORPModifiedUserID"].ToString())) lsUser.Add(detailRow["LastAORPModifiedUserID"].ToString());

                        // Only lines with an empty ParentDtlKey become Detail elements; lines that
                        // have a parent are written only as SubDetail inside their parent, through
                        // the second Select.
                        if (detailRow["ParentDtlKey"].ToString().Trim().Length == 0)
                        {
                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                            // Child lines are those whose ParentDtlKey equals this line's DtlKey,
                            // taken in Seq order; each one is written as an empty-bodied SubDetail
                            // element.
                            DataRow[]  dRows2 = detailTable.Select("ParentDtlKey=" + detailRow["DtlKey"].ToString(), "Seq");
                            foreach (DataRow detailRow2 in dRows2)
                            {
                                XmlDocumentWriter.WriteStartElement(xmlWriter, "SubDetail", "", XmlAction.NoAction, detailRow2, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }

                // Closes the order element opened by WriteStartElement above.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Runs once, after all orders are written, and appends each code list under its
            // category name.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lsUser, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lsItem, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lsLoc, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lsProj, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lsDept, ref masterXmlDocInput, "Dept");
        }

        /// <summary>
        /// Each call reads one XML document and appends its rows to the persistent parse tables, so
        /// several documents can be parsed before a single save.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            if (myParseDs.Tables.Count == 0) CreateParseTables();
            if (myParseDs.Tables["master"].Rows.Count == 0) myNewDocCount = 0;

            DataSet readDs = new DataSet();
            readDs.ReadXml(reader);

            // XML from a third party has its keys and sequence reset, with the number of detail
            // rows already parsed as the offset.
            if (xmlCreator == XmlCreator.ThirdParty)
            {
                XmlDocConverterHelper.ResetKeyNSeq(readDs, myParseDs.Tables["detail"].Rows.Count);
            }

            List<string> detailParentkeys;
            // Gives new documents numbers that follow on from myNewDocCount and returns the
            // updated count; detailParentkeys is used only when parsing the Detail table.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(readDs, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out detailParentkeys);
            
            // ReadXml names the tables after the elements: the order element maps to master,
            // Detail to detail and SubDetail to subDetail. Any other table is ignored.
            foreach (DataTable dataTable in readDs.Tables)
            {
                switch (dataTable.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records the master columns this document provided, before its rows are
                        // merged into the master table.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dataTable);
                        if (myParseDs.Tables.Contains("master")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dataTable,new List<string>());
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dataTable, detailParentkeys);
                        break;
                    case "SubDetail":
                        if (myParseDs.Tables.Contains("subDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["subDetail"], dataTable, new List<string>());
                        break;
                }
            }
        }

        /// <summary>
        /// Each order is handled in its own try block, so an AppException is logged and the next
        /// order is still processed. Rows that are skipped or fail leave earlier saved orders in
        /// place.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> lstIgnoreColumns = new List<string>();
            List<string> lstDetailIgnoreColumn = new List<string>();
            bool hasprogress = saveProgress != null;

            string importAction = "";

            // These master fields are not copied onto the order; ImportAction only steers this
            // method.
            lstIgnoreColumns.AddRange(new string[] { "ImportAction", "Total", "NetTotal"});
            // Keys, link fields and Seq from the imported lines are not copied: DtlKey and
            // ParentDtlKey are local to the imported data, and GUID is set explicitly when a line
            // is added.
            lstDetailIgnoreColumn.AddRange(new string[] { "DtlKey", "TransferedQty", "TransferPOQty", "ParentDtlKey", "Guid", "foreignKey0", "Seq" });

            if (!ds.Tables.Contains("master"))
                return;

            DataTable masterTable = ds.Tables["master"];
            DataTable detailTable = null;
            if (ds.Tables.Contains("detail"))
                detailTable = ds.Tables["detail"].Copy();

            var stockAOnsBLL = StockAssemblyOrderCommand.Create(dbSetting);
            StockAssemblyOrder m;

            foreach (DataRow masterRow in masterTable.Rows)
            {
                importAction = "";
                try
                {
                    if (hasprogress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);

                    string condition;
                    // GUID is preferred when the column exists and has a value; otherwise the
                    // order is matched by DocNo. Example: an empty GUID gives "SELECT DocKey FROM
                    // ASMOrder WHERE DocNo=?" with the row's DocNo.
                    if (masterTable.Columns.Contains("GUID") && masterRow["GUID"].ToString().Length > 0)
                        condition = "GUID";
                    else
                        condition = FIRSTATTRIBUTE;     // "DocNo";

                    object key = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM ASMOrder WHERE {0}=?", condition), masterRow[condition].ToString());

                    int exist = 0;
                    if (key != null && key.ToString().Length > 0)
                        exist = 1;

                    // A non-empty result means the order is skipped. The result doubles as a
                    // format string for the error log, unless it equals Reference
                    // (case-insensitive), in which case the skip is silent.
                    importAction = XmlDocumentSaveData.ValidateImportAction(exist, masterRow["ImportAction"].ToString() );
                    if (importAction != "")
                    {
                        if (hasprogress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 2);

                        if (String.Compare(importAction, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(importAction, FIRSTATTRIBUTE, masterRow[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }


                    string lastModifiedUser;
                    // The current login user is the default; a non-null LastModifiedUserID from
                    // the import overrides it.
                    lastModifiedUser = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (masterRow["LastModifiedUserID"] != DBNull.Value)
                        lastModifiedUser = masterRow["LastModifiedUserID"].ToString();

                    // For an existing order, Delete removes it and stops. With DoNotUpdateSameDoc
                    // only a Cancel or UnCancel is applied before stopping. Otherwise the cancel
                    // flag is set as requested and the full update below runs.
                    if (synData.ToInt32(exist) > 0)
                    {
                        m = stockAOnsBLL.Edit(synData.ToInt64(key));
                        if (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (hasprogress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);
                            stockAOnsBLL.Delete(m.DocKey);
                            continue;
                        }
                        else
                        {
                            if (importCriteria.DoNotUpdateSameDoc)
                            {
                                if (hasprogress)
                                    saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);

                                if (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                {
                                    m.MasterRow["Cancelled"] = synData.BooleanToText(true); 
                                    m.Save(lastModifiedUser);
                                }
                                else
                                {
                                    if (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                    {
                                        m.MasterRow["Cancelled"] = synData.BooleanToText(false); 
                                        m.Save(lastModifiedUser);
                                    }
                                }
                                continue;
                            }

                            if (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                m.MasterRow["Cancelled"] = synData.BooleanToText(true); 
                            else
                            {
                                if (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                    m.MasterRow["Cancelled"] = synData.BooleanToText(false);
                            }
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel cannot apply to an order that is not in the
                        // database, so they are logged and skipped; any other action creates a new
                        // order.
                        if ((String.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) != 0) &&
                            (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0) &&
                            (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) != 0))
                        {
                            m = stockAOnsBLL.AddNew();
                        }
                        else
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, masterRow["ImportAction"].ToString(), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                    }

                    // Copies the imported master values onto the order, skipping the ignore list
                    // and converting boolean columns.
                    XmlDocumentSaveData.UpdateRow(m.MasterRow, masterRow, lstIgnoreColumns, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);
                    // The sales-order link is resolved only when FromDocType is "SO" and a
                    // FromDocDtlGUID is present. The GUID is turned back into the local SODTL
                    // DtlKey; if no line matches, the error is logged but the order is still saved
                    // without the link.
                    if (masterRow["FromDocDtlGUID"] != DBNull.Value && masterRow["FromDocType"] != DBNull.Value && masterRow["FromDocType"].ToString() == "SO")
                    {
                        object fromDocDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM SODTL WHERE GUID=?", masterRow["FromDocDtlGUID"].ToString());
                        if (fromDocDtlKey != null)
                        {
                            m.MasterRow["FromDocDtlKey"] = synData.ToInt64(fromDocDtlKey);
                            m.MasterRow["FromDocType"] = masterRow["FromDocType"].ToString();
                        }
                        else
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfASMORDER_SONotFound, m.DocNo.ToString()));
                    }

                    // Adds a temporary Found column and keys the existing lines by GUID. Every
                    // imported line that matches or is added is marked Found, and the unmarked
                    // lines are deleted afterwards.
                    DataTable detail = m.DataTableDetail;
                    detail.Columns.Add(new DataColumn("Found", typeof(bool)));
                    detail.PrimaryKey = new DataColumn[] { detail.Columns["GUID"] };
                    if (detailTable != null)
                    {
                        // Imported lines belong to this order when foreignKey0 equals its DocNo,
                        // which is passed through StringHelper.ToSingleQuoteString inside the
                        // quotes; they are taken in Seq order.
                        DataRow[] dRows = detailTable.Select("foreignKey0='" + StringHelper.ToSingleQuoteString((string)m.DocNo) + "'", "Seq");
                        foreach (DataRow detailRow in dRows)
                        {
                            if (hasprogress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);

                            // An existing line is reused when its GUID matches. Otherwise a new
                            // line is added with the imported GUID, or with a fresh one when none
                            // is given.
                            DataRow toAddRow = detail.Rows.Find(detailRow["GUID"]);
                            if (toAddRow == null)
                            {
                                toAddRow = m.AddDetail().Row;
                                if (detailRow["Guid"] != null && detailRow["Guid"] != DBNull.Value)
                                    toAddRow["Guid"] = new Guid(detailRow["Guid"].ToString());
                                else
                                    toAddRow["Guid"] = Guid.NewGuid();
                            }
                            toAddRow["Found"] = true;
                            XmlDocumentSaveData.UpdateRow(toAddRow, detailRow, lstDetailIgnoreColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>() , null );

                            // The DtlKey of the matched or added line becomes the ParentDtlKey of
                            // any child lines added below.
                            long parentKey = synData.ToInt64( toAddRow["DtlKey"]);
                            // Children are found by the imported line's own DtlKey, the key used
                            // within the imported data, not by the database key held in parentKey.
                            foreach (DataRow detailRow2 in ds.Tables["subDetail"].Select("ParentDtlKey=" + detailRow["DtlKey"].ToString(), "Seq"))
                            {
                                if (hasprogress)
                                    saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);

                                // Child lines live in the same detail table as top-level lines, so
                                // they are matched by GUID against the whole table.
                                DataRow toAddRow2 = detail.Rows.Find(detailRow2["GUID"]);
                                if (toAddRow2 == null)
                                {
                                    toAddRow2 = m.AddDetail().Row;
                                    toAddRow2["ParentDtlKey"] = parentKey;
                                    if (detailRow2["Guid"] != null && detailRow2["Guid"] != DBNull.Value)
                                        toAddRow2["Guid"] = new Guid(detailRow2["Guid"].ToString());
                                    else
                                        toAddRow2["Guid"] = Guid.NewGuid();
                                }
                                toAddRow2["Found"] = true;
                                XmlDocumentSaveData.UpdateRow(toAddRow2, detailRow2, lstDetailIgnoreColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>() , null);
                            }
                        }
                    }
                    // Lines not matched by the import, including every existing line when no
                    // detail table was supplied, are deleted. The marker column is removed before
                    // Save.
                    DataRow[] deleteRow = detail.Select("Found=false OR Found IS NULL");
                    foreach (DataRow dr in deleteRow)
                        dr.Delete();
                    detail.Columns.Remove("Found");

                    // Any DocNo beginning with "<<New" is normalised to "<<New>>" before the order
                    // is saved.
                    if (m.DocNo.ToString().StartsWith("<<New"))
                        m.DocNo = "<<New>>"; 
                    
                    m.Save(lastModifiedUser);

                    List<object> paramList;
                    string createdUpdateSql;
                    // Builds a SET clause and its parameters from the imported created and
                    // last-modified fields; an empty clause means there is nothing to apply. The
                    // DocNo, read after Save, is appended as the last parameter for the WHERE
                    // clause.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterRow, out paramList, out createdUpdateSql);
                    if (createdUpdateSql != "")
                    {
                        paramList.Add(m.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update ASMOrder SET " + createdUpdateSql + " WHERE DocNo=?", paramList.ToArray());
                    }

                    // An optional pause after each saved order, controlled by
                    // ImportCriteria.SleepTime.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (AppException ex)
                {
                    // The stack trace is added to the log text only when ShowStackTrack is set.
                    string st = "";
                    if (importCriteria.ShowStackTrack)
                        st = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString(), ex.Message, st));
                }
            }
        }
        #endregion
        /// <summary>
        /// Builds empty table schemas with "top 0" queries and renames them master and detail.
        /// Master gets an extra FromDocDtlGUID column for the sales-order link. subDetail is copied
        /// from detail before foreignKey0 is added, so only detail carries that column.
        /// </summary>
        void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ASMOrder", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ASMOrderDtl", false));
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables["master"].Columns.Add("FromDocDtlGUID");
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");

            DataTable dt = myParseDs.Tables["detail"].Copy();
            dt.TableName = "subDetail";
            myParseDs.Tables.Add(dt);

            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// The keys are joined into one comma string and passed as a single parameter to the
        /// List(?) function. The master query also returns the GUID of the linked sales-order line
        /// as FromDocDtlGUID, which SaveData later resolves back to a DtlKey.
        /// </summary>
        DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string sParam = StringHelper.IListToCommaString(keys);
            string sqlCommand = "SELECT a.*, (SELECT s.GUID FROM SODtl s WHERE s.DtlKey=a.FromDocDtlKey) AS FromDocDtlGUID FROM ASMOrder a WHERE DocKey IN (SELECT * FROM List(?))";
            string detailSqlCommand = "SELECT * FROM ASMOrderDtl WHERE DocKey IN (SELECT * FROM List(?))";

            DataTable masterTable = myDBSetting.GetDataTable(sqlCommand, false, sParam);
            DataTable detailTable = myDBSetting.GetDataTable(detailSqlCommand, false, sParam);
            masterTable.TableName = "master";
            detailTable.TableName = "detail";

            if (masterTable != null)
            {
                ds.Tables.Add(masterTable);
            }
            if (detailTable != null)
            {
                ds.Tables.Add(detailTable);
            }
            return ds;
        }
    }
}
