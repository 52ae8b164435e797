/*
 * Moves bonus point redemption documents between database rows and XML, and imports parsed XML
 * back into the database. WriteXML loads master and detail rows by DocKey, writes each master row
 * as a document element with nested Detail elements, and collects the distinct member, debtor,
 * user, item, location, project and department codes it referenced into the caller's master
 * document input list. ParseXML reads one XML fragment into a scratch DataSet and appends its rows
 * to the "master" and "detail" parse tables in myParseDs, which are built from the database column
 * layout on the first call; DS exposes them. SaveData walks master rows in that shape and, per
 * row, adds, edits, cancels, uncancels or deletes the database document, logging failures and
 * moving on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Sales
{
    /// <summary>
    /// One instance keeps parse state across repeated ParseXML calls, so the same instance that
    /// parsed the XML must be the one whose DS is read afterwards.
    /// </summary>
    public class XmlDocConverter_BonusPointRedemption : IXmlDocumentConverter
    {

        /// <summary>
        /// Holds the accumulated "master" and "detail" parse tables; it has no tables until the
        /// first ParseXML call runs CreateParseTables.
        /// </summary>
        private DataSet myParseDs;

        /// <summary>
        /// Set on entry to WriteXML and ParseXML; LoadData, CreateParseTables and the login-user
        /// fallback in SaveData all read it.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Master columns left out when writing and stripped from the parse table; the detail lists
        /// below play the same role for detail rows.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled in ParseXML from the columns the XML document element actually carried, then
        /// passed to UpdateRow in SaveData.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();

        /// <summary>
        /// Running count handed to ResetNewDocNo and replaced by its return value; ParseXML
        /// restarts it at zero whenever the master parse table is empty.
        /// </summary>
        private int myNewDocCount;

        /// <summary>
        /// Names the XML document element, the matching table name ReadXml produces in ParseXML,
        /// and the document type in log messages.
        /// </summary>
        public const string DOCUMENTTYPE = "BonusPointRedemption";
        /// <summary>
        /// DocNo identifies a document in written elements, in every log message, and as the
        /// fallback lookup column in SaveData.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        /// <summary>
        /// Returns the parse DataSet in the "master"/"detail" shape that SaveData expects.
        /// </summary>
        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// Return Master DataTable XML provided columns List
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        #region Constructor and Re-constructor

        public XmlDocConverter_BonusPointRedemption()
        {
            // DocKey stays in the loaded rows even though it is not written, because WriteXML
            // still uses it to select each master row's details.
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE, "DocKey", 
                "ReferDocKey"});

            myMasterBooleanColumn.AddRange(new string[] { "PostToStock", "Cancelled", "CanSync" });

            // Detail rows lose their database keys; on import they are tied to their master
            // through the foreignKey0 column instead.
            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "DtlKey" });

            myDetailBooleanColumn.AddRange(new string[] { "PrintOut" });

            myParseDs = new DataSet();

            myNewDocCount = 0;
        }

        #endregion

        #region WriteXML
        /// <summary>
        /// Writes document data to XML.
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <param name="xmlWriter">The XML writer instance.</param>
        /// <param name="keys">Primary key of the document.</param>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // Must be stored before LoadData, which queries through myDBSetting.
            this.myDBSetting = dbSetting;

            // Working copy of the requested action, reset for every master row so one cancelled
            // document does not mark the rows after it as Cancel.
            XmlAction ixmlAction = xmlAction;

            DataSet ds = LoadData(keys);

            // With no master table nothing is written and masterXmlDocInput is left as it was.
            if (!ds.Tables.Contains("master")) return;
            DataTable masterTable = ds.Tables["master"];

            // The DataTableCollection indexer gives null for a missing name, which the check
            // before the detail loop handles.
            DataTable detailTable = ds.Tables["detail"];

            #region Prepare List<String> for WriteXMLList()


            // Each list gathers distinct codes using Contains, so a code shared by several
            // documents is listed once; a DBNull value turns into an empty string and is collected
            // as well.
            List<string> debtorList = new List<string>();
            List<string> memberList = new List<string>();
            List<string> usersList = new List<string>();
            List<string> itemList = new List<string>();
            List<string> locationList = new List<string>();
            List<string> deptList = new List<string>();
            List<string> projList = new List<string>();

            #endregion

            foreach (DataRow row in masterTable.Rows)
            {
                #region xmlAction
                ixmlAction = xmlAction;
                #endregion

                if (!(usersList.Contains(row["LastModifiedUserID"].ToString())))
                    usersList.Add(row["LastModifiedUserID"].ToString());
                if (!(usersList.Contains(row["CreatedUserID"].ToString())))
                    usersList.Add(row["CreatedUserID"].ToString());

                if (!(memberList.Contains(row["MemberNo"].ToString())))
                    memberList.Add(row["MemberNo"].ToString());

                if (!(debtorList.Contains(row["DebtorCode"].ToString())))
                    debtorList.Add(row["DebtorCode"].ToString());

                // A cancelled document is written with the Cancel action whatever action the
                // caller asked for.
                if (Convert.TextToBoolean(row["Cancelled"]))
                    ixmlAction = XmlAction.Cancel;

                // The element opened here stays open until after the detail loop, so the Detail
                // elements nest inside it.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE,
                    ixmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn,
                    new List<XmlCustomDataTypeColumnConverter>());

                #region Detail
                if (detailTable != null)
                {
                    // Details are picked by DocKey and sorted by DtlKey; for DocKey 15 the filter
                    // is "DocKey=15".
                    DataRow[] detailRows = detailTable.Select("DocKey=" + row["DocKey"].ToString(), "DtlKey");
                    foreach (DataRow detailRow in detailRows)
                    {

                        if (!(itemList.Contains(detailRow["ItemCode"].ToString())))
                            itemList.Add(detailRow["ItemCode"].ToString());

                        if (!(locationList.Contains(detailRow["Location"].ToString())))
                            locationList.Add(detailRow["Location"].ToString());

                        if (!(deptList.Contains(detailRow["DeptNo"].ToString())))
                            deptList.Add(detailRow["DeptNo"].ToString());

                        if (!(projList.Contains(detailRow["projNo"].ToString())))
                            projList.Add(detailRow["projNo"].ToString());

                        // Each detail gets its own Detail element, always with NoAction and no
                        // first attribute, closed straight away.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow, myDetailExcludeColumn,
                            myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);

                    }
                }
                #endregion

                XmlDocumentWriter.WriteEndElement(xmlWriter);//DOCUMENTTYPE
            }


            //Write MasterXmlDocInput
            XmlDocumentWriter.AddToMasterXmlDocumentInput(memberList, ref masterXmlDocInput, "Member");
            // The code lists are appended only after every document is written, so each code is
            // added once per call even when several documents share it.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorList, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(usersList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptList, ref masterXmlDocInput, "Dept");

        }
        #endregion

        #region ParseXML

        /// <summary>
        /// Parse XML to tables in the DataSet based on the dbsetting given.
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <param name="reader"></param>
        /// <param name="xmlCreator"></param>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // Stored first because CreateParseTables reads the table layout through this setting.
            this.myDBSetting = dbSetting;

            // Tables are created only once; later calls append rows to the same tables.
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }

            // An empty master table means a fresh batch, so the new-document counter starts again.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            #region Load XML string to dataset
            DataSet xmlDs = new DataSet();

            // ReadXml infers tables from element names, so document elements arrive as a table
            // named after DOCUMENTTYPE and nested details as "Detail".
            xmlDs.ReadXml(reader);

            #region Reset Detail Seq
            // Only XML from a third-party creator has its detail Seq values renumbered, and only
            // when it contains details.
            if (xmlCreator == XmlCreator.ThirdParty && xmlDs.Tables.Contains("Detail"))
                XmlDocConverterHelper.ResetSeq(xmlDs.Tables["Detail"]);
            #endregion


            #endregion

            #region Check new document number
            List<string> oldNewDocNo;
            // Returns the updated counter and fills oldNewDocNo, which is then passed on when the
            // detail rows are parsed.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(xmlDs, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out oldNewDocNo);
            #endregion

            // Tables are matched by name; any table other than the document table and Detail is
            // ignored.
            foreach (DataTable dt in xmlDs.Tables)
            {
                switch (dt.TableName)
                {
                    case DOCUMENTTYPE:

                        #region Adding XMLProvidedColumns
                        // The provided column list is recorded even if the master parse table is
                        // missing.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        #endregion
                        if (!myParseDs.Tables.Contains("master")) break;
                        //Convert from XMLTable to ParseTable
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());

                        break;

                    case "Detail":

                        if (myParseDs.Tables.Contains("detail"))
                        {
                            //Convert from XMLTable to ParseTable
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, oldNewDocNo);

                        }
                        break;

                }

            }
        }
        #endregion

        #region SaveData
        /// <summary>
        /// For each master row it locates any existing document, validates the import action, then
        /// deletes, edits only the cancel flag, fully updates, or creates the document. The details
        /// are rebuilt from the parsed detail rows, the document is saved, and the created/modified
        /// fields are rewritten with a direct SQL update.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog
            , CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            #region old
            // ImportAction only instructs the import and is not copied into the saved document.
            List<string> masterExcludeColumnToUpd = new List<string>();
            List<string> detailExcludeColumnToUpd = new List<string>();
            // saveProgress is optional, so every progress call is guarded by this flag.
            bool notNullSaveProgress = (saveProgress != null);
            string validateImportActionRsl = "";

            masterExcludeColumnToUpd.AddRange(new string[] { "ImportAction", "ReferDocKey" });
            detailExcludeColumnToUpd.AddRange(new string[] { "foreignKey0", "Seq" });

            // Without a master table there is nothing to save.
            if (!ds.Tables.Contains("master")) return;
            #endregion

            DataTable masterDt = ds.Tables["master"];

            // One command object serves every row in the loop.
            CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption.BonusPointRedemptionCommand cmd = CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption.BonusPointRedemptionCommand.Create(dbSetting);
            CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption.BonusPointRedemption da;

            foreach (DataRow masterRow in masterDt.Rows)
            {
                // Cleared for each row so a previous row's validation result cannot carry over.
                validateImportActionRsl = "";

                try
                {
                    #region Show process bar
                    if (notNullSaveProgress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);
                    #endregion

                    #region XML doc create action
                    #region Check DocNo exists in database
                    string primaryKey;    //PK to search database data (Not exists use DocNo)

                    // GUID is preferred when the column exists and holds a value; a row with GUID
                    // "" is looked up by DocNo instead.
                    if (masterDt.Columns.Contains("GUID") && masterRow["GUID"].ToString().Length > 0)
                        primaryKey = "GUID";
                    else
                        primaryKey = FIRSTATTRIBUTE;

                    // The column name comes from one of the two constants above and the value is
                    // bound as a parameter; the result is the existing DocKey or null.
                    object isExistsInDb = dbSetting.ExecuteScalar(
                            string.Format("SELECT DocKey FROM BonusPointRedemption WHERE {0}=?"
                            , primaryKey), masterRow[primaryKey].ToString());


                    int existsInDbCount = 0;

                    // Reduced to 0 or 1, which is the form ValidateImportAction takes.
                    if (isExistsInDb != null && isExistsInDb.ToString().Length > 0)
                        existsInDbCount = 1;

                    #endregion
                    #region Validate Import Action

                    // An empty result means go ahead; otherwise the row is skipped, with the
                    // result used as the log message format.
                    validateImportActionRsl = XmlDocumentSaveData.ValidateImportAction(existsInDbCount, masterRow["ImportAction"].ToString());

                    if (validateImportActionRsl != "")
                    {
                        if (notNullSaveProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);

                        // A result equal to Reference, compared without regard to case, skips the
                        // row without logging anything.
                        if (string.Compare(validateImportActionRsl, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(validateImportActionRsl, FIRSTATTRIBUTE, masterRow[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }

                    #endregion

                    #region Get Import Action User. If empty = login user
                    // Defaults to the login user and is replaced by the row's LastModifiedUserID
                    // when that field is not DBNull.
                    string actionUserName = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;


                    if (masterRow["LastModifiedUserID"] != DBNull.Value)
                    {
                        actionUserName = masterRow["LastModifiedUserID"].ToString();
                    }
                    #endregion

                    #region Xml Action

                    // Existing document: it is loaded for editing before the action is checked,
                    // since the cancel-only path and the full update both need it.
                    if (Convert.ToInt32(existsInDbCount) > 0)
                    {
                        long[] deleteid = new long[] { Convert.ToInt64(isExistsInDb) };
                        da = cmd.Edit(Convert.ToInt64(isExistsInDb));

                        // Delete removes the stored document and skips the rest of the row,
                        // including detail handling.
                        if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (notNullSaveProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);
                            cmd.Delete(deleteid);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (notNullSaveProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);

                            if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                da.DataTableMaster.Rows[0]["Cancelled"] = Convert.BooleanToText(true);
                                da.Save(actionUserName);
                            }
                            else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                da.DataTableMaster.Rows[0]["Cancelled"] = Convert.BooleanToText(false);
                                da.Save(actionUserName);
                            }
                            continue;
                        }
                        else
                        {
                            // Otherwise the cancel flag is set first and the full field update and
                            // save below still run.
                            if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                da.DataTableMaster.Rows[0]["Cancelled"] = Convert.BooleanToText(true);
                            else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                da.DataTableMaster.Rows[0]["Cancelled"] = Convert.BooleanToText(false);
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so with none
                        // found the row is logged and skipped; any other action creates a new one.
                        if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0
                                || string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0
                                || string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(
                                ImportExportStringId.ErrorMessage_CannotFindDoc, masterRow["ImportAction"].ToString(), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        da = cmd.AddNewMasterRow();
                    }
                    #endregion

                    #endregion

                    #region Xml create/update doc
                        // Copies the XML master values onto the document's master row, skipping
                        // ImportAction and ReferDocKey.
                        XmlDocumentSaveData.UpdateRow(da.DataTableMaster.Rows[0], masterRow, masterExcludeColumnToUpd,
                            myMasterBooleanColumn,
                            new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                        //remove details
                        da.ClearDetails();

                        //Insert Detail
                        if (ds.Tables.Contains("detail"))
                        {
                            // After the old details are cleared, parsed details whose foreignKey0
                            // equals the document's DocNo are added in Seq order; the DocNo is
                            // passed through ToSingleQuoteString before it is embedded in the
                            // quoted filter.
                            foreach (DataRow detailRow in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString((string)da.DocNo) + "'", "Seq"))
                            {
                                if (notNullSaveProgress)
                                    saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);

                                CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption.BonusPointRedemptionDetail newRow =
                                da.AddDetail();
                                #region InvoiceItem
                                // Only the fields mapped here are taken from the XML detail;
                                // anything else keeps the value AddDetail gave it.
                                newRow.ItemCode = Convert.ToDBString(detailRow["ItemCode"]);
                                newRow.Location = Convert.ToDBString(detailRow["Location"]);
                                newRow.BatchNo = Convert.ToDBString(detailRow["BatchNo"]);
                                newRow.Description = Convert.ToDBString(detailRow["Description"]);
                                newRow.FurtherDescription = Convert.ToDBString(detailRow["FurtherDescription"]);
                                newRow.ProjNo = Convert.ToDBString(detailRow["ProjNo"]);
                                newRow.DeptNo = Convert.ToDBString(detailRow["DeptNo"]);
                                newRow.UOM = Convert.ToDBString(detailRow["UOM"]);
                                newRow.Qty = Convert.ToDBDecimal(detailRow["Qty"]);
                                newRow.Rate = Convert.ToDBDecimal(detailRow["Rate"]);
                                newRow.UnitPoint = Convert.ToDBDecimal(detailRow["UnitPoint"]);
                                newRow.SubTotal = Convert.ToDBDecimal(detailRow["SubTotal"]);
                                // DBNull dates and print flags are skipped so the new detail keeps
                                // its own defaults for them.
                                if (detailRow["PostToStockDate"] != DBNull.Value) newRow.DetailRow["PostToStockDate"] = Convert.ToDateTime(detailRow["PostToStockDate"]);
                                if (detailRow["PrintOut"] != DBNull.Value) newRow.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);
                                #endregion
                            }
                        }
                        //regenerate all if doc is existed
                        if (Convert.ToInt64(existsInDbCount) > 0)
                        {
                            // Only documents that already existed are switched to regenerate-all
                            // before saving.
                            da.TurnOnRegenerateAll();
                        }

                        //Save doc handling
                        if (da.DocNo.ToString().StartsWith("<<New"))
                            da.DocNo = (CYDETOR.Data.DBString)("<<New>>");

                        // Any DocNo beginning with "<<New" has just been normalised to "<<New>>",
                        // so a placeholder number from the XML is never saved as written.
                        da.Save(actionUserName);
                    #endregion

                    #region Update Created/LastModified
                        // Built from the master row's created and modified fields; an empty SQL
                        // string means there is nothing to rewrite.
                        List<object> createdLastModifiedUpdateParmeter;
                        string createdLastModifiedUpdateSQL;
                        XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterRow, out createdLastModifiedUpdateParmeter
                            , out createdLastModifiedUpdateSQL);

                        if (createdLastModifiedUpdateSQL != "")
                        {
                            // The DocNo goes last because the WHERE placeholder follows the SET
                            // placeholders, and it is read after Save, which may have assigned the
                            // final number.
                            createdLastModifiedUpdateParmeter.Add(da.DocNo.ToString());

                            dbSetting.ExecuteNonQuery("Update BonusPointRedemption SET " 
                                + createdLastModifiedUpdateSQL
                                + " WHERE DocNo=?", createdLastModifiedUpdateParmeter.ToArray());
                        }

                        // Optional pause between documents, controlled by the import criteria.
                        if (importCriteria.SleepTime > 0)
                            System.Threading.Thread.Sleep(importCriteria.SleepTime);
                    #endregion
                }
                catch (CYDETOR.Application.AppException saveEx)
                {
                    // Only AppException is caught here, so the failing document is logged and the
                    // loop moves on; other exceptions end the whole save.
                    string stackTrack = "";

                    // The stack trace is added to the log message only when the criteria ask for
                    // it.
                    if (importCriteria.ShowStackTrack)
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, saveEx.StackTrace);

                    WriteErrorLog(Localizer.GetString(
                        ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString(), saveEx.Message, stackTrack));
                }

            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Create Parse tables for Master/Detail to insert from XML
        /// </summary>
        private void CreateParseTables()
        {
            #region old
            // "top 0" returns the table's columns with no rows, giving empty parse tables with the
            // database layout.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM BonusPointRedemption", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM BonusPointRedemptionDtl", false));
            // Renaming by index relies on the master table having been added before the detail
            // table.
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            #endregion

            //Remove Exclusive Columns in Parse Table
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            // Detail tables keep no identifying column, which is why an empty string is passed
            // where the master passes DocNo.
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");

            // Added after the exclusions so it survives; SaveData matches details to a master's
            // DocNo through this column.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));

        }

        /// <summary>
        /// Gets a dataset of documents from the database.
        /// </summary>
        /// <param name="keys">Primary key of the document.</param>
        /// <returns>The document dataset.</returns>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            string colonSeparateKeys = "";

            // All keys are joined into one comma-separated string that binds to the single
            // parameter in both queries.
            colonSeparateKeys = CYDETOR.Misc.StringHelper.IListToCommaString(keys);

            string SQL_MasterSelect = "SELECT * FROM BonusPointRedemption WHERE DocKey IN (SELECT * FROM List(?))";
            string SQL_DetailSelect = "SELECT * FROM BonusPointRedemptionDtl WHERE DocKey IN (SELECT * FROM List(?))";

            DataTable dtMaster = myDBSetting.GetDataTable(SQL_MasterSelect, false, colonSeparateKeys);
            DataTable dtDetail = myDBSetting.GetDataTable(SQL_DetailSelect, false, colonSeparateKeys);

            dtMaster.TableName = "master";
            dtDetail.TableName = "detail";


            // Only non-null tables are added, so WriteXML checks by name before using them.
            if (dtMaster != null) ds.Tables.Add(dtMaster);
            if (dtDetail != null) ds.Tables.Add(dtDetail);

            return ds;
        }
        #endregion
    }
}
