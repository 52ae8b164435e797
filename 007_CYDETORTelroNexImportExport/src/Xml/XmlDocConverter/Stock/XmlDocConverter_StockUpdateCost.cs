/*
 * Converts stock cost-update documents between database rows and XML for import and export.
 * WriteXML reads the UpdateCost master rows and UpdateCostDtl detail rows for the given keys,
 * writes one element per document with nested Detail elements, and reports the user IDs and item
 * codes those documents refer to. ParseXML can be called repeatedly: it builds empty "master" and
 * "detail" tables once, then appends each incoming XML batch to them, and a running new-document
 * counter carries over between calls. SaveData walks the parsed master rows and decides for each
 * whether to add, edit, cancel, uncancel, delete or skip it, rebuilds its detail lines, saves, and
 * then patches the created and modified columns. WriteXML or ParseXML must run first because they
 * set myDBSetting, which LoadData, CreateParseTables and the login-user lookup in SaveData all
 * read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.StockUpdateCost;
using System.Data;
using System.Threading;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Stock
{
    public class XmlDocConverter_StockUpdateCost : IXmlDocumentConverter
    {
        /// <summary>
        /// Parse target that stays in place across ParseXML calls and is exposed through DS; it
        /// holds the "master" and "detail" tables made by CreateParseTables.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Names of the master columns that appeared in the last parsed XML; SaveData passes them
        /// to UpdateRow with each master row.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();

        /// <summary>
        /// Counter passed into ResetNewDocNo and replaced by its return value, so numbering goes on
        /// across ParseXML calls until the master parse table is empty again.
        /// </summary>
        private int myNewDocCount;

        public const string DOCUMENTTYPE = "StockUpdateCost";
        public const string FIRSTATTRIBUTE = "DocNo";

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS
        {
            get { return myParseDs; }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        public XmlDocConverter_StockUpdateCost()
        {
            // Key columns are left out of exported elements and dropped from the parse tables;
            // DocNo is written separately as the first attribute.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", "DocNo" });
            // These master columns are handled as boolean text on both export and save; detail
            // lines have no boolean columns.
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "UpdateToRealCost" });
            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "DtlKey" });
            myDetailBooleanColumn.AddRange(new string[] { });

            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        /// <summary>
        /// Joins the keys into one comma string and passes it as the single parameter of both
        /// List(?) queries, so master and detail rows come from the same key set.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            string keyStr = "";
            keyStr = StringHelper.IListToCommaString(keys);

            string masterSQL = @"SELECT * FROM UpdateCost WHERE DocKey IN (SELECT * FROM List(?))";
            string detailSQL = @"SELECT * FROM UpdateCostDtl WHERE DocKey IN (SELECT * FROM List(?))";

            DataTable masterTable = myDBSetting.GetDataTable(masterSQL, false, keyStr);
            DataTable detailTable = myDBSetting.GetDataTable(detailSQL, false, keyStr);
            // WriteXML looks the tables up by these names.
            masterTable.TableName = "master";
            detailTable.TableName = "detail";

            if (masterTable != null)
                ds.Tables.Add(masterTable);

            if (detailTable != null)
                ds.Tables.Add(detailTable);

            return ds;
        }

        /// <summary>
        /// Writes one element per master row and, inside it, one Detail element per detail row of
        /// that document, then adds the referenced users and items to masterXmlDocInput.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, System.Xml.XmlWriter xmlWriter, ref List<CYDETOR.TelroNex.ImportExport.Xml.XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {

            myDBSetting = dbSetting;
            // The action is changed for cancelled rows, so the value passed in is restored at the
            // top of each pass. For example, with Update passed in, a cancelled first row is
            // written with Cancel and an uncancelled second row with Update again.
            XmlAction xmlActionBackup = xmlAction;

            DataSet ds = LoadData(keys);

            // Without a master table nothing is written and masterXmlDocInput is left unchanged.
            if (!ds.Tables.Contains("master"))
                return;

            DataTable masterTable = ds.Tables["master"];
            DataTable detailTable = ds.Tables["detail"];

            List<string> userIDList = new List<string>();
            List<string> myItemList = new List<string>();

            foreach (DataRow row in masterTable.Rows)
            {
                xmlAction = xmlActionBackup;

                // Both the creating and the last-modifying user are collected, each ID only once.
                if (!userIDList.Contains(row["LastModifiedUserID"].ToString()))
                    userIDList.Add(row["LastModifiedUserID"].ToString());
                if (!userIDList.Contains(row["CreatedUserID"].ToString()))
                    userIDList.Add(row["CreatedUserID"].ToString());

                if (CYDETOR.Data.Convert.TextToBoolean(row["Cancelled"]))
                    xmlAction = XmlAction.Cancel;

                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (detailTable != null)
                    foreach (DataRow detailRow in detailTable.Select("DocKey=" + row["DocKey"].ToString(), "seq"))
                    {
                        // Item codes are deduplicated across all exported documents.
                        if (!myItemList.Contains(detailRow["ItemCode"].ToString()))
                            myItemList.Add(detailRow["ItemCode"].ToString());

                        // Detail elements carry no first attribute and always use NoAction,
                        // whatever the document's action is.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
            
            // The collected user IDs and item codes are listed under "Users" and "Item" for export
            // next to the documents.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userIDList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(myItemList, ref masterXmlDocInput, "Item");
        }

        private void CreateParseTables()
        {
            // "top 0" returns only the column layout of each table, giving empty tables to parse
            // into.
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM UpdateCost", false, new object[] { }));
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM UpdateCostDtl", false, new object[] { }));
            
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";

            // DocKey is dropped from the master table, while DocNo is passed as the first
            // attribute; DocKey and DtlKey are dropped from the detail table.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            // Holds the parent document number of each detail row; SaveData selects detail lines
            // by matching it against the master DocNo.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        public void ParseXML(DBSetting dbSetting, System.Xml.XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // The tables are built only on the first call; later calls append to the same tables.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();
            // An emptied master table restarts new-document numbering from zero.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet readDS = new DataSet();
            readDS.ReadXml(reader);

            // Detail lines from third-party XML have their sequence renumbered before they are
            // parsed.
            if ((xmlCreator == CYDETOR.TelroNex.ImportExport.Xml.XmlCreator.ThirdParty) && readDS.Tables.Contains("Detail"))
            {
                XmlDocConverterHelper.ResetSeq(readDS.Tables["Detail"]);
            }

            List<string> newDocNoList;
            // Returns the updated counter and the new document numbers, which are passed on to the
            // detail parse.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(readDS, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out newDocNoList);

            foreach (DataTable table in readDS.Tables)
            {
                switch (table.TableName)
                {
                    case DOCUMENTTYPE:
                        // The provided-column list is recorded even when no master parse table
                        // exists.
                        CYDETOR.TelroNex.ImportExport.Xml.XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);
                        if (!myParseDs.Tables.Contains("master")) break;
                        CYDETOR.TelroNex.ImportExport.Xml.XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                        break;

                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            CYDETOR.TelroNex.ImportExport.Xml.XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], table, newDocNoList);
                        break;
                }
            }
        }

        /// <summary>
        /// Each master row is handled in its own try block, so an AppException on one document is
        /// logged and the loop goes on with the next.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> masterUDFColumns = new List<string>();
            List<string> detailUDFColumns = new List<string>();

            masterUDFColumns.AddRange(new string[] { "ImportAction" });
            detailUDFColumns.AddRange(new string[] { "DtlKey", "Seq", "foreignKey0" });

            bool hasProgress = (saveProgress != null);
            string actionEncounter = "";

            if (!ds.Tables.Contains("master"))
                return;

            DataTable masterTable = ds.Tables["master"];
            StockUpdateCostCommand cmd = StockUpdateCostCommand.Create(dbSetting);

            foreach (DataRow row in masterTable.Rows)
            {
                actionEncounter = "";

                try
                {
                    if (hasProgress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);

                    // The number of stored documents with this DocNo decides between editing and
                    // adding, and is also checked against the requested import action.
                    object count = dbSetting.ExecuteScalar("SELECT Count(*) FROM UpdateCost WHERE DocNo=?", row[FIRSTATTRIBUTE].ToString());
                    // A non-empty result skips the row: a Reference result is skipped silently,
                    // and any other result is used as a format string taking the column name,
                    // document number and document type, then logged.
                    actionEncounter = XmlDocumentSaveData.ValidateImportAction(count, row["ImportAction"].ToString());

                    if (actionEncounter != "")
                    {
                        if (hasProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 2);

                        if (string.Compare(actionEncounter, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(actionEncounter, FIRSTATTRIBUTE, row[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }

                    // Saves are made in the name of the row's LastModifiedUserID when it is
                    // present, otherwise the logged-in user.
                    string userID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (row["LastModifiedUserID"] != DBNull.Value)
                        userID = row["LastModifiedUserID"].ToString();
                    StockUpdateCost value = null;

                    // For an existing document, Delete removes it and moves on; with
                    // DoNotUpdateSameDoc only a Cancel or UnCancel flag change is saved and every
                    // other action leaves it untouched; otherwise the cancel flag is set and the
                    // full update below follows.
                    if (CYDETOR.Data.Convert.ToInt32(count) > 0)
                    {
                        value = cmd.Edit(row[FIRSTATTRIBUTE].ToString()); 

                        if (string.Compare(row["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (hasProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 3);

                            cmd.Delete(value.DocKey);
                            continue;
                        }
                        else if ((importCriteria.DoNotUpdateSameDoc))
                        {
                            if (hasProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 3);
                            if (string.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            { 
                                value.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                                value.Save(userID);
                            }
                            else if (string.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                value.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                                value.Save(userID);
                            }
                            continue;
                        }
                        else
                        {
                            if (string.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                value.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                            else if (string.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                value.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so when none is
                        // found the row is logged and skipped rather than created.
                        if ((string.Compare(row["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0) ||
                            (string.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0) ||
                            (string.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0))
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, row["ImportAction"].ToString(), DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }

                        value = cmd.AddNew();
                    }

                    // Master fields are copied over, then all existing detail lines are cleared,
                    // so the imported lines fully replace the stored ones.
                    XmlDocumentSaveData.UpdateRow(value.DataTableMaster.Rows[0], row, masterUDFColumns, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);
                    value.ClearDetails();

                    if (ds.Tables.Contains("detail"))
                    {
                        // The DocNo is quoted for the filter expression, and matching detail rows
                        // are added in Seq order.
                        DataRow[] detailRows = ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString((string)value.DocNo) + "'", "Seq");
                        foreach (DataRow detailRow in detailRows)
                        {
                            if (hasProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);

                            StockUpdateCostDetail adjustDetail = value.AddDetail();
                            adjustDetail.ItemCode = CYDETOR.Data.Convert.ToDBString(detailRow["ItemCode"]);
                            adjustDetail.Description = CYDETOR.Data.Convert.ToDBString(detailRow["Description"]);
                            adjustDetail.UOM = CYDETOR.Data.Convert.ToDBString(detailRow["UOM"]);
                            adjustDetail.OldCost = CYDETOR.Data.Convert.ToDBDecimal(detailRow["OldCost"]);
                            adjustDetail.NewCost = CYDETOR.Data.Convert.ToDBDecimal(detailRow["NewCost"]);
                            XmlDocumentSaveData.AssignUDF(adjustDetail.Row, detailRow);
                        }
                    }

                    // Any DocNo beginning with "<<New" is collapsed to "<<New>>" before saving;
                    // for example "<<New2>>" becomes "<<New>>".
                    if (value.DocNo.ToString().StartsWith("<<New"))
                        value.DocNo = "<<New>>";
                    value.Save(userID);

                    List<object> updateParam;
                    string updateCreateLastModSQL;
                    // The created and modified values from the XML are written with direct SQL
                    // after Save, keyed by the DocNo read back from the saved document; an empty
                    // statement means there is nothing to patch.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(row, out updateParam, out updateCreateLastModSQL);

                    if (updateCreateLastModSQL != "")
                    {
                        updateParam.Add(value.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update UpdateCost SET " + updateCreateLastModSQL + " WHERE DocNo=?", updateParam.ToArray());
                    }

                    // An optional pause between documents, taken only after a successful save.
                    if (importCriteria.SleepTime > 0)
                    {
                        Thread.Sleep(importCriteria.SleepTime);
                    }
                }
                catch (AppException ex)
                {
                    // The stack trace goes into the log only when the import criteria ask for it;
                    // exceptions other than AppException are not caught here and end the loop.
                    string stackTrack = "";
                    if (importCriteria.ShowStackTrack)
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, row["DocNo"].ToString(), ex.Message, stackTrack));
                }
            }
        }
    }
}
