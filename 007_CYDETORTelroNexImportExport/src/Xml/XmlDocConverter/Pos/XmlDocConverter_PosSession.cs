/*
 * Moves point-of-sale session records, each a PosSession row with its PosSubSession child rows
 * linked through the Session column, between the database and XML. WriteXML loads the requested
 * keys and writes one element per session with its sub-session elements nested inside it. ParseXML
 * reads incoming XML into tables built from the database schema, and SaveData merges parsed rows
 * into the database one session at a time, each in its own transaction. LoadRelatedMasterDocument
 * collects the terminal and user IDs that the sessions refer to so those master documents can be
 * exported too. Every public entry point first stores its DBSetting in myDBSetting, because
 * LoadData and CreateParseTables read the connection from that field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.Misc;
using System.Text;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{
    public class XmlDocConverter_PosSession : TelmeMexXmlDocumentConverter, IXmlDocumentConverter
    {
        #region ------------------static variable------------------
        /// <summary>
        /// Used as the master table's name in every DataSet this class builds and as the XML
        /// element name of a session.
        /// </summary>
        public const string DOCUMENTTYPE = "PosSession";
        /// <summary>
        /// Used as the detail table's name and as the XML element name of a sub-session.
        /// </summary>
        public const string DETAILTYPE = "PosSubSession";
        /// <summary>
        /// Key column of a session. Detail rows point back to it through their Session column, and
        /// it is excluded from the ordinary column output because WriteStartElement receives it
        /// separately.
        /// </summary>
        public const string FIRSTATTRIBUTE = "SessionKey";
        #endregion

        #region ------------------private variable---------------------
        /// <summary>
        /// Collects parsed rows across ParseXML calls. It starts empty, and its tables are created
        /// on the first ParseXML call.
        /// </summary>
        private DataSet myParseDs = null;
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Columns whose values are turned into text with BooleanToText when a session is written
        /// or saved.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML with the columns actually present in incoming master XML.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Returned by LayerOfMaster. It is set to 2 here, while PosTerminal and PosTable use 1.
        /// </summary>
        private int myLayerOfMaster;
        #endregion
        public string DocumentType { get { return DOCUMENTTYPE; } }
        #region ------------------Constructor--------------------------
        public XmlDocConverter_PosSession()
            : base()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            // IsTesting and Sync are stored as text, so SaveData converts them with BooleanToText
            // before it compares or assigns them.
            myMasterBooleanColumn.AddRange(new string[] { "IsTesting","Sync" });
            myParseDs = new DataSet();
            myLayerOfMaster = 2;
        }
        #endregion
        #region ------------------public function---------------------
        public DataSet DS
        {
            get { return myParseDs; }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }
        #endregion

        #region TelmeMexXmlDocumentConverter Members

        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        /// <summary>
        /// Gathers distinct TerminalID values from the sessions and distinct UserID values from
        /// their sub-sessions, then registers them under PosTerminal and PosUser. A DBNull ID
        /// becomes an empty string through ToString and is registered like any other value.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet loadedDS = LoadData(keys);
            List<string> lTerminalIDList = new List<string>();
            List<string> lUserIDList = new List<string>();
            // The if has no braces, so it guards only the following foreach. If a table is
            // missing, its ID list stays empty, but both AddToMasterXmlDocumentInput calls still
            // run.
            if (loadedDS.Tables.Contains(DOCUMENTTYPE))
            foreach (DataRow drMaster in loadedDS.Tables[DOCUMENTTYPE].Rows)
            {
                if (!lTerminalIDList.Contains(drMaster["TerminalID"].ToString()))
                {
                    lTerminalIDList.Add(drMaster["TerminalID"].ToString());
                }
            }
            if (loadedDS.Tables.Contains(DETAILTYPE))
            foreach(DataRow detailRow in loadedDS.Tables[DETAILTYPE].Rows)
            {
                if (!lUserIDList.Contains(detailRow["UserID"].ToString())) {
                    lUserIDList.Add(detailRow["UserID"].ToString());
                }
            }
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lTerminalIDList, ref masterXmlDocInput, XmlDocConverter_PosTerminal.DOCUMENTTYPE);
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lUserIDList, ref masterXmlDocInput, "PosUser");
        }
        #endregion
        #region IXmlDocumentConverter Members

        /// <summary>
        /// Writes every loaded session with the caller's xmlAction. The masterXmlDocInput list is
        /// not touched here; related masters are gathered by LoadRelatedMasterDocument instead.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet loadedDS = LoadData(keys);
            // If no session table was loaded, nothing is written.
            if (!loadedDS.Tables.Contains(DOCUMENTTYPE)) { return; }
            foreach (DataRow sourceRow in loadedDS.Tables[DOCUMENTTYPE].Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, sourceRow, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                // Called between the start and end calls so the sub-session elements nest inside
                // their session element.
                WriteDetailXml(xmlWriter, loadedDS.Tables[DETAILTYPE], DETAILTYPE, sourceRow);
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// ReadXml infers one table per element name. Only tables whose names match PosSession or
        /// PosSubSession are copied into myParseDs, and all other tables are ignored.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // The schema tables are built only once, so later calls append rows to the same
            // tables.
            if (myParseDs.Tables.Count == 0) { CreateParseTables(); }
            DataSet loadedDS = new DataSet();
            loadedDS.ReadXml(reader);

            foreach (DataTable drDataTable in loadedDS.Tables)
            {
                if (myParseDs.Tables.Contains(drDataTable.TableName))
                {
                    if (drDataTable.TableName == DOCUMENTTYPE)
                    {
                        // Only master columns are recorded. Detail columns are not tracked.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, drDataTable);
                    }
                    XmlDocumentParser.ParseXMLTable(myParseDs.Tables[drDataTable.TableName], drDataTable, new List<string>());
                }
            }
        }
        #endregion

        /// <summary>
        /// For each parsed session, either updates the stored session in place or inserts a new
        /// one, then saves the master and detail tables together. Rows are matched by SessionKey,
        /// and sub-sessions by SubSessionKey.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            myDBSetting = dbSetting;
            DataTable masterTable = ds.Tables[DOCUMENTTYPE].Clone();
            DataTable detailTable = ds.Tables[DETAILTYPE].Clone();
            bool enableReportProgress = (saveProgress != null);
            #region import each master
            foreach (DataRow drMaster in ds.Tables[DOCUMENTTYPE].Rows)
            {
                // Counts the master plus one per sub-session. For example, a session with 3
                // sub-sessions reports 4 to saveProgress.
                int updateCounter = 1;
                // check the action indicator
                object rowExist = dbSetting.ExecuteScalar("SELECT COUNT(*) FROM PosSession WHERE SessionKey=?", drMaster[FIRSTATTRIBUTE].ToString());
                // Receives the existence count before the branch below, so the row's ImportAction
                // is checked against whether the session already exists.
                XmlDocumentSaveData.ValidateImportAction(rowExist, drMaster["ImportAction"].ToString());
                if (CYDETOR.Data.Convert.ToInt32(rowExist) > 0)
                {
                    // existing document
                    masterTable = dbSetting.GetDataTable("SELECT * FROM PosSession WHERE SessionKey = ?", true, drMaster[FIRSTATTRIBUTE].ToString());
                    // Sub-sessions are reloaded using the key taken from the reloaded master row.
                    detailTable = dbSetting.GetDataTable("SELECT * FROM PosSubSession WHERE Session = ?", true, masterTable.Rows[0][FIRSTATTRIBUTE].ToString());
                    DataRow drMasterToUpdate = masterTable.Rows[0];
                    foreach (DataColumn dcAttribute in drMaster.Table.Columns)
                    {
                        if (masterTable.Columns.Contains(dcAttribute.ColumnName))
                        {
                            if (myMasterBooleanColumn.Contains(dcAttribute.ColumnName))
                            {
                                // The comparison is made in text form, so an unchanged flag, such
                                // as true against a stored BooleanToText(true), leaves the row
                                // unmodified.
                                if (!(drMasterToUpdate[dcAttribute.ColumnName]).Equals(CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(drMaster[dcAttribute.ColumnName]))))
                                {
                                    drMasterToUpdate[dcAttribute.ColumnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(drMaster[dcAttribute.ColumnName]));
                                }
                            }
                            else if (!(drMasterToUpdate[dcAttribute.ColumnName]).Equals(drMaster[dcAttribute.ColumnName]) && dcAttribute.ColumnName!="LastUpdate")
                            {
                                drMasterToUpdate[dcAttribute.ColumnName] = drMaster[dcAttribute.ColumnName];
                            }
                        }
                    }
                    // Picks the incoming sub-sessions whose Session equals this master's key, with
                    // the key placed in quotes inside the filter expression.
                    foreach(DataRow detailRow in ds.Tables[DETAILTYPE].Select("Session = '"+drMaster[FIRSTATTRIBUTE]+"'"))
                    {
                        updateCounter += 1;
                        // Rows.Find searches by primary key, so the loaded detail table must have
                        // one. A sub-session that is not found is created as a new row.
                        DataRow drMasterToUpdate1 = detailTable.Rows.Find(detailRow["SubSessionKey"].ToString());
                        if(drMasterToUpdate1 == null)
                        {
                            drMasterToUpdate1 = detailTable.NewRow();
                        }
                        // Copies every incoming detail column, including its key, but only where
                        // the value differs.
                        foreach(DataColumn dcAttribute1 in detailRow.Table.Columns)
                        {
                            if (!(drMasterToUpdate1[dcAttribute1.ColumnName]).Equals(detailRow[dcAttribute1.ColumnName]))
                            {
                                drMasterToUpdate1[dcAttribute1.ColumnName] = detailRow[dcAttribute1.ColumnName];
                            }
                        }
                        // A new row stays Detached until it is added, while a found row already
                        // belongs to detailTable.
                        if(drMasterToUpdate1.RowState == DataRowState.Detached)
                        {
                            detailTable.Rows.Add(drMasterToUpdate1);
                        }
                    }
                    // Increments LastUpdate only once per import that changed the master or any
                    // sub-session. For example, 5 becomes 6 no matter how many columns changed.
                    if (masterTable.GetChanges() != null || detailTable.GetChanges() != null)
                    {
                        drMasterToUpdate["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(drMasterToUpdate["LastUpdate"]) + 1;
                    }
                }
                else
                {
                    // new document
                    masterTable = ds.Tables[DOCUMENTTYPE].Clone();
                    detailTable = ds.Tables[DETAILTYPE].Clone();
                    DataRow drNewMaster = masterTable.NewRow();
                    foreach (DataColumn dcAttribute in drMaster.Table.Columns)
                    {
                        if( masterTable.Columns.Contains(dcAttribute.ColumnName))
                        {
                            if (myMasterBooleanColumn.Contains(dcAttribute.ColumnName))
                            {
                                drNewMaster[dcAttribute.ColumnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(drMaster[dcAttribute.ColumnName]));
                            }
                            else
                            {
                                drNewMaster[dcAttribute.ColumnName] = drMaster[dcAttribute.ColumnName];
                            }
                        }
                    }
                    foreach (DataRow detailRow in ds.Tables[DETAILTYPE].Select("Session = '" + drMaster[FIRSTATTRIBUTE] + "'"))
                    {
                        updateCounter += 1;
                        DataRow drNewDetail = detailTable.NewRow();
                        foreach (DataColumn dcAttribute in detailRow.Table.Columns)
                        {
                            // New sub-sessions are copied column by column without any boolean
                            // conversion.
                            drNewDetail[dcAttribute.ColumnName] = detailRow[dcAttribute.ColumnName];
                        }
                        detailTable.Rows.Add(drNewDetail);
                    }
                    masterTable.Rows.Add(drNewMaster);
                }
                // Each session gets its own transaction, so a failed session does not undo
                // sessions committed earlier in the loop.
                using (DBSetting dbSetting1 = dbSetting.StartTransaction()) {
                    try {
                        // save the linnes of master
                        dbSetting1.SimpleSaveDataTable(masterTable, "SELECT * FROM PosSession");
                        // save the linnes of detail
                        dbSetting1.SimpleSaveDataTable(detailTable, "SELECT * FROM PosSubSession");

                        // Progress is reported only after the commit succeeds.
                        dbSetting1.Commit();
                        // raise saving progress event
                        if (enableReportProgress)
                        {
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), updateCounter);
                        }
                    }
                    catch (CYDETOR.Application.AppException ex) {
                        string stackTrace = "";
                        // Stack-trace text is added to the error message only when ShowStackTrack
                        // is set. Otherwise an empty string fills that slot.
                        if (importCriteria.ShowStackTrack) { stackTrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace); }
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrace));
                    }
                }
            }
            #endregion
        }
        #region ------------------private function---------------------
        /// <summary>
        /// Joins the keys into one string with ToList2String and passes it as the single parameter
        /// of List2. The same key list selects masters by SessionKey and details by Session. Tables
        /// that come back null are left out, which is why callers check Tables.Contains.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet lds = new DataSet();
            string lKeyStringList = StringHelper.ToList2String(keys);
            const string MASTER_SELECT_SQL = "SELECT * FROM PosSession WHERE SessionKey IN (SELECT * FROM List2(?))";
            const string DETAIL_SELECT_SQL = "SELECT * FROM PosSubSession WHERE Session IN (SELECT * FROM List2(?))";
            DataTable masterTable = myDBSetting.GetDataTable(MASTER_SELECT_SQL,false, lKeyStringList);
            DataTable detailTable = myDBSetting.GetDataTable(DETAIL_SELECT_SQL,false, lKeyStringList);
            if (masterTable != null)
            {
                masterTable.TableName = DOCUMENTTYPE;
                lds.Tables.Add(masterTable);
            }
            if (detailTable != null)
            {
                detailTable.TableName = DETAILTYPE;
                lds.Tables.Add(detailTable);
            }
            return lds;
        }
        /// <summary>
        /// TOP 0 returns column definitions with no rows. The tables are then renamed so ParseXML
        /// can match them to the incoming element names, and myDBSetting must already be set.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PosSession",false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PosSubSession", false));
            myParseDs.Tables[0].TableName = DOCUMENTTYPE;
            myParseDs.Tables[1].TableName = DETAILTYPE;
        }
        /// <summary>
        /// If detailTable is null, nothing is written. Each child element gets an empty key
        /// attribute, NoAction, and no excluded or boolean columns.
        /// </summary>
        private void WriteDetailXml(XmlWriter xmlWriter, DataTable detailTable, string node, DataRow sourceRow)
        {
            if (detailTable == null) { return; }
            foreach (DataRow drDetail in detailTable.Select("Session = '" + sourceRow[FIRSTATTRIBUTE] + "'"))
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, node, "", XmlAction.NoAction, drDetail, new List<string>(), new List<string>(), new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        #endregion
    }
}
