/*
 * Converts stock adjustment documents between database rows and XML for import and export.
 * WriteXML reads ADJ, ADJDtl and SerialNoTrans rows for the given keys and writes each document
 * with nested Detail and SerialNoTransSubDetail elements. It also gathers the users, items,
 * locations, projects and departments those rows reference. ParseXML adds parsed XML to a shared
 * parse DataSet across calls and renumbers new document numbers with a running counter. SaveData
 * walks a dataset of that shape and, per master row, adds, edits, deletes, cancels or uncancels
 * the matching ADJ document, merging detail and serial rows by GUID before saving.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.Data;
using System.Xml;
using System.Threading;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.ImportExport.ImportData;
using System.IO;
using CYDETOR.Utils;
using System.Data.SqlClient;
using CYDETOR.Misc;


namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Stock
{
    /// <summary>
    /// One instance keeps parse state between ParseXML calls, so its DataSet keeps growing until
    /// the instance is dropped or its master table is emptied.
    /// </summary>
    public class XmlDocConverter_StockAdjustment : IXmlDocumentConverter
    {
        /// <summary>
        /// Holds the parsed rows in tables named "master", "detail" and "serialNoTransSubDetail".
        /// It starts empty and CreateParseTables builds its schema on the first ParseXML call.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Each call to WriteXML or ParseXML stores its connection here, and LoadData and
        /// CreateParseTables read it. SaveData does not assign it but reads it for the default
        /// login user, so it must already be set by an earlier call.
        /// </summary>
        private DBSetting myDBSetting;
        public const string DOCUMENTTYPE = "StockAdjustment";
        public const string FIRSTATTRIBUTE = "DocNo";
        /// <summary>
        /// Running count of new document numbers. It is passed into ResetNewDocNo and replaced by
        /// that method's result, and ParseXML sets it back to zero whenever the master parse table
        /// is empty.
        /// </summary>
        int myNewDocCount;
         
        #region Variable declaration
        /// <summary>
        /// Columns kept out of written XML and removed from the parse tables. DocNo is listed here
        /// and is also passed on its own, as the first attribute, to both the writer and the column
        /// remover.
        /// </summary>
        List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Given to the writer and to UpdateRow so these columns get boolean handling. SaveData
        /// uses the master list again when copying rows.
        /// </summary>
        List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// ParseXML replaces this with the columns of the last parsed master table. Only the master
        /// UpdateRow call receives it; detail rows get null.
        /// </summary>
        List<string> myMasterXMLProvidedColumns = new List<string>();
        List<string> myDetailExcludeColumn = new List<string>();
        List<string> myDetailBooleanColumn = new List<string>();
        /// <summary>
        /// Serial sub-rows drop TransKey, DocKey and DocType, which link them to a stored document.
        /// </summary>
        List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();
        #endregion

        #region Get, Set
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
        #endregion
        #region Constructor
        /// <summary>
        /// Fills the column lists once, and writing, parsing and saving all share them.
        /// </summary>
        public XmlDocConverter_StockAdjustment()
        {
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled","CanSync" });

            myDetailExcludeColumn.AddRange(new string[] { "DocKey" });
            myDetailBooleanColumn.AddRange(new string[] { "PrintOut" });


            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey","DocType" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled"});
          

            this.myParseDs = new DataSet();
            myNewDocCount = 0;
        }
        #endregion
        /// <summary>
        /// Writes one element per loaded master row and appends the referenced codes to
        /// masterXmlDocInput. The xmlAction argument applies to every row that is not cancelled.
        /// </summary>
        public void WriteXML(DBSetting dbSetting ,XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;

            // Kept so that a Cancel chosen for one row does not carry over into the next row.
            XmlAction initialXmlAction = xmlAction;
            DataSet ds = LoadData(keys);
            // When no master table was loaded, nothing is written and masterXmlDocInput is left as
            // it was.
            if (!ds.Tables.Contains("master"))
            {
                return;
            }
            DataTable dtMaster = ds.Tables["master"];
            DataTable dtDetail = ds.Tables["detail"];
            DataTable dtSerialNoTransSubDetail = ds.Tables["serialNoTransSubDetail"];
            

            // These lists are de-duplicated with Contains, so each code appears once however many
            // rows reference it.
            List<string> usersList = new List<string>();
            List<string> itemsList = new List<string>();
            List<string> locList = new List<string>();
            List<string> projList = new List<string>();
            List<string> deptList = new List<string>();

            foreach (DataRow drMaster in dtMaster.Rows)
            {
                xmlAction = initialXmlAction;
                // Both the last modifier and the creator are collected. When they are the same ID,
                // the second check finds it already there.
                if (!usersList.Contains(drMaster["LastModifiedUserID"].ToString()))
                {
                    usersList.Add(drMaster["LastModifiedUserID"].ToString());
                }
                if (!usersList.Contains(drMaster["CreatedUserID"].ToString()))
                {
                    usersList.Add(drMaster["CreatedUserID"].ToString());
                }

                // For example, a row whose Cancelled column is true, written with Update, is
                // emitted as Cancel; the next row goes back to Update.
                if (CYDETOR.Data.Convert.TextToBoolean(drMaster["Cancelled"]))
                {
                    xmlAction = XmlAction.Cancel;
                }
                // The element stays open so the Detail elements nest inside it, and it is closed
                // after the detail loop.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, drMaster, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                if (dtDetail != null)
                {
                    // The filter is built by joining text, so DocKey 15 gives "DocKey=15". Detail
                    // lines come out ordered by seq.
                    foreach (DataRow drDetail in dtDetail.Select("DocKey=" + drMaster["DocKey"].ToString(), "seq"))
                    {
                        if (!itemsList.Contains(drDetail["ItemCode"].ToString()))
                        {
                            itemsList.Add(drDetail["ItemCode"].ToString());
                        }

                        if (!locList.Contains(drDetail["Location"].ToString()))
                        {
                            locList.Add(drDetail["Location"].ToString());
                        }

                        if (!deptList.Contains(drDetail["DeptNo"].ToString()))
                        {
                            deptList.Add(drDetail["DeptNo"].ToString());
                        }

                        if (!projList.Contains(drDetail["projNo"].ToString()))
                        {
                            projList.Add(drDetail["projNo"].ToString());
                        }

                        // Details always carry NoAction; the master element's action governs the
                        // whole document.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, drDetail, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        if (dtSerialNoTransSubDetail != null)
                        {
                            // Serial rows are matched only by DtlKey, with no sort order given.
                            foreach (DataRow drSerialNoTransSubDetail in dtSerialNoTransSubDetail.Select("DtlKey=" + drDetail["DtlKey"].ToString()))
                            {
                                XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, drSerialNoTransSubDetail, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                // Each serial element is closed at once because it has no
                                // children.
                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                        }
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }


            // Runs once after all documents, so each reference category is added with every code
            // gathered across the batch.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(usersList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemsList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptList, ref masterXmlDocInput, "Dept");

        }



        /// <summary>
        /// Parses one XML fragment into a temporary dataset and then merges its tables into the
        /// shared parse DataSet.
        /// </summary>
        public void ParseXML(DBSetting dbSetting ,XmlReader reader, XmlCreator xmlCreator)
        {

            myDBSetting = dbSetting;

            // The tables are built only on the first call and need myDBSetting, which is why it is
            // assigned just above.
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }
            // An empty master table marks a new batch, so new document numbering starts again from
            // zero.
            if (myParseDs.Tables["master"].Rows.Count == 0) {
                myNewDocCount = 0;
            }

            // Section to parse XML to dataset
            DataSet ds = XmlDocConverterHelper.ParseXmlToDataset(reader, DOCUMENTTYPE);

            // Only third-party XML has its keys and sequences reset, and the call is given the
            // number of detail rows already collected.
            if (xmlCreator == XmlCreator.ThirdParty)
            {
                XmlDocConverterHelper.ResetKeyNSeq(ds, myParseDs.Tables["detail"].Rows.Count);
            }


            List<string> oldNewMatch;
            // oldNewMatch is handed only to the Detail parse; the master and serial parses get
            // empty lists.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(ds, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out oldNewMatch); 

            #region Convert to export import dataset
            // Section convert to standard dataset
            foreach (DataTable dt in ds.Tables)
            {
                // Tables are picked by XML element name, and any other table in the parsed XML is
                // ignored.
                switch (dt.TableName)
                {
                    case DOCUMENTTYPE:
                        // Get the provided column from XML
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (this.myParseDs.Tables.Contains("master"))
                        {
                            XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["master"], dt, new List<string>());
                        }
                        break;
                    case "Detail":
                        if (this.myParseDs.Tables.Contains("detail"))
                        {
                            XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["detail"], dt, oldNewMatch);
                        }
                        break;
                    case "SerialNoTransSubDetail":
                        if (this.myParseDs.Tables.Contains("serialNoTransSubDetail"))
                        {
                            XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["serialNoTransSubDetail"], dt, new List<string>());
                        }
                        break;
                }
            }
            #endregion

        }


        #region Save data
        /// <summary>
        /// Saves each master row as its own document; a failure in one document is logged and the
        /// loop moves on.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> excludeFromComparisonColumns = new List<string>();
            List<string> ignoreRecognizeColumns = new List<string>();
            bool isProgress = saveProgress != null;
            string errorStr = "";
            // The master copy skips Total and ImportAction. The detail copy ignores DtlKey, Guid,
            // foreignKey0 and Seq, so stored keys on matched lines are kept.
            excludeFromComparisonColumns.AddRange(new string[] { "Total", "ImportAction" });
            ignoreRecognizeColumns.AddRange(new string[] { "DtlKey", "Guid", "foreignKey0","Seq" });

            if (!ds.Tables.Contains("master"))
            {
                return;
            }
            DataTable dtMaster = ds.Tables["master"];


            // A single command object creates, edits and deletes every document in the loop.
            StockAdjustmentCommand salesAdjustment = StockAdjustmentCommand.Create(dbSetting);
            StockAdjustment adjustment;
            #region Loop foreach
            foreach (DataRow drMaster in dtMaster.Rows)
            {
                errorStr = "";
                // Only AppException is caught here; any other exception ends the whole loop.
                try
                {
                    if (isProgress)
                    {
                        saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 1);
                    }

                    // Determine to use DocNo or GUID to differentiate documents
                    string firstColumn;
                    // GUID is preferred when the column exists and is non-empty. A row with an
                    // empty GUID is matched by DocNo instead.
                    if (dtMaster.Columns.Contains("GUID") && drMaster["GUID"].ToString().Length > 0)
                    {
                        firstColumn = "GUID";
                    }
                    else
                    {
                        firstColumn = FIRSTATTRIBUTE;
                    }

                    // Find the row key if it already exists, otherwise its 0.
                    object rowKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM ADJ WHERE {0}=?", firstColumn), drMaster[firstColumn].ToString());
                    // rowCount becomes 1 when the lookup found a DocKey and stays 0 otherwise. The
                    // column name in the query can only be one of two constants; the value goes in
                    // as a parameter.
                    int rowCount = 0;
                    if (rowKey != null && rowKey.ToString().Length > 0)
                    {
                        rowCount = 1;
                    }

                    // An empty result means the action is allowed. A result equal to "Reference"
                    // (case-insensitive) skips the row without logging. Any other result is a
                    // format string filled with the attribute name, its value and the document
                    // type.
                    errorStr = XmlDocumentSaveData.ValidateImportAction(rowCount, drMaster["ImportAction"].ToString());
                    if (errorStr != "")
                    {
                        if (isProgress)
                        {
                            saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 2);
                        }
                        if (String.Compare(errorStr, XmlAction.Reference.ToString(), true) != 0)
                        {
                            WriteErrorLog(string.Format(errorStr, FIRSTATTRIBUTE, drMaster[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        }
                        continue;
                    }
                    // The current login user is used unless the imported row names a last
                    // modifier.
                    string lastModifiedUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (drMaster["LastModifiedUserID"] != DBNull.Value)
                    {
                        lastModifiedUserID = drMaster["LastModifiedUserID"].ToString();
                    }

                    // If the document already exists, then edit
                    if (CYDETOR.Data.Convert.ToInt32(rowCount) > 0)
                    {
                        adjustment = salesAdjustment.Edit(CYDETOR.Data.Convert.ToInt64(rowKey));
                        // Delete runs before any field is copied, and then the row is finished.
                        if (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (isProgress)
                            {
                                saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 3);
                            }
                            salesAdjustment.Delete(adjustment.DocKey);
                            continue;
                        }
                        // With DoNotUpdateSameDoc set, only the cancelled flag can change on an
                        // existing document. Any other action leaves it untouched.
                        if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (isProgress)
                            {
                                saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 3);
                            }
                            if (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                adjustment.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                                adjustment.Save(lastModifiedUserID);
                            }
                            else if (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                adjustment.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                                adjustment.Save(lastModifiedUserID);
                            }
                            continue;
                        }
                        else
                        {
                            // Without that option, the cancel flag is set first and the full
                            // update below still runs.
                            if (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                adjustment.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                            }
                            else if (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                adjustment.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                            }
                        }
                    }
                    else
                    {
                        // A new document is created only for actions that do not need an existing
                        // one. Delete, Cancel and UnCancel on a missing document are logged and
                        // skipped.
                        if (
                            (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) != 0) &&
                            (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0) &&
                            (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) != 0))
                        {
                            adjustment = salesAdjustment.AddNew();
                        }
                        else
                        {
                            WriteErrorLog(String.Format(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, drMaster["ImportAction"].ToString(), DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                    }

                    // Update addnew/edit anyway
                    XmlDocumentSaveData.UpdateRow(adjustment.DataTableMaster.Rows[0], drMaster, excludeFromComparisonColumns, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

         
                    // The same DataTable that belongs to the adjustment, so the changes made here
                    // are what Save writes.
                    DataTable dtDetail = adjustment.DataTableDetail;

                    // The temporary Found column marks which stored lines were matched by incoming
                    // ones. The GUID primary key lets Rows.Find look lines up, and both are
                    // removed before Save.
                    dtDetail.Columns.Add(new DataColumn("Found", typeof(bool)));
                    dtDetail.PrimaryKey = new DataColumn[] { dtDetail.Columns["GUID"] };
                   

                    adjustment.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    adjustment.DataTableSerialNo.PrimaryKey = new DataColumn[] { adjustment.DataTableSerialNo.Columns["GUID"] };
                    if (ds.Tables.Contains("detail"))
                    {
                        // Incoming lines are linked by foreignKey0 equal to the adjustment's DocNo
                        // after the master copy. The value is quoted for the filter, and lines are
                        // processed in Seq order.
                        foreach (DataRow drDetail in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString((string)adjustment.DocNo) + "'", "Seq"))
                        {
                            if (isProgress)
                            {
                                saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 1);
                            }
                            DataRow dr = dtDetail.Rows.Find(drDetail["GUID"]);
                            if (dr == null)
                            {
                                // An unmatched line becomes a new detail row. It takes the
                                // incoming Guid when one is given, otherwise a new one.
                                dr = adjustment.AddDetail().Row;

                                if (drDetail["Guid"] != null && drDetail["Guid"] != DBNull.Value)
                                {
                                    dr["Guid"] = new Guid(drDetail["Guid"].ToString());
                                }
                                else
                                {
                                    dr["Guid"] = Guid.NewGuid();
                                }
                            }

                            // Set before the copy so this line survives the cleanup below.
                            dr["Found"] = true;
                            XmlDocumentSaveData.UpdateRow(dr, drDetail, ignoreRecognizeColumns, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), null);

                            if (ds.Tables.Contains("serialNoTransSubDetail"))
                            {
                                string progressText = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString());
                                // Serial rows are found by the incoming DtlKey but added under the
                                // saved line's DtlKey, which joins them to the stored row.
                                DataRow[] drSerialNoTransSubDetail = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + drDetail["DtlKey"].ToString());
                                if (drSerialNoTransSubDetail.Length != 0)
                                {
                                    XmlDocConverterHelper.AddSerialNoTrans(drSerialNoTransSubDetail, adjustment.DataTableSerialNo, adjustment.DocKey, CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]), dr["ItemCode"].ToString(), DBNull.Value, saveProgress, progressText, dbSetting);
                                }
                            }
                        }
                    }

                    // Stored lines not matched by the import are deleted. For example, three
                    // stored lines and two matching GUIDs in the XML leave two lines.
                    foreach (DataRow dr in dtDetail.Select("Found=false OR Found IS NULL"))
                    {
                        dr.Delete();
                    }

                    // The same cleanup applies to serial rows: any row without Found true is
                    // deleted.
                    foreach (DataRow dr in adjustment.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
                    {
                        dr.Delete();
                    }

                    // The helper columns are removed so the adjustment saves only its own columns.
                    dtDetail.Columns.Remove("Found");
                    adjustment.DataTableSerialNo.Columns.Remove("Found");
                    // Any DocNo starting with "<<New" is reduced to "<<New>>" before Save.
                    if (adjustment.DocNo.ToString().StartsWith("<<New"))
                    {
                        adjustment.DocNo = "<<New>>";
                    }
                    adjustment.Save(lastModifiedUserID);

                    List<object> sqlParameters;
                    string updateSql;
                    // Created and modified fields go through a separate UPDATE after Save. The
                    // DocNo parameter is added last to match the WHERE placeholder, and it is read
                    // after Save has run.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(drMaster, out sqlParameters, out updateSql);
                    if (updateSql != "")
                    {
                        sqlParameters.Add(adjustment.DocNo.ToString());
                        dbSetting.ExecuteNonQuery(String.Format("Update ADJ SET {0} WHERE DocNo=?", updateSql), sqlParameters.ToArray());
                    }

                    // Optional pause between documents, in milliseconds.
                    if (importCriteria.SleepTime > 0)
                    {
                        Thread.Sleep(importCriteria.SleepTime);
                    }
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    // The error is logged, with the stack trace only when asked for, and the loop
                    // goes on with the next master row.
                    string stackTrace = "";
                    if (importCriteria.ShowStackTrack)
                    {
                        stackTrace = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    }
                    WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrace));
                }
            }
            #endregion
        }
        #endregion
        #region Create parsing dataset

        /// <summary>
        /// "top 0" returns no rows, only each table's columns, to use as empty parse tables.
        /// </summary>
        private void CreateParseTables()
        {

            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ADJ", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ADJDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));

            // Renamed by position, which follows the order the tables were added above.
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";


            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");
            
            // foreignKey0 links each parsed detail to its master's DocNo, and SaveData filters on
            // it.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }
        #endregion

        #region LoadData
        /// <summary>
        /// Reads a set of documents and their related rows, keyed by DocKey.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string keyList = "";

 
            // The keys are joined into one comma string and passed as a single parameter to List.
            keyList = StringHelper.IListToCommaString(keys);


            string sql = "SELECT * FROM ADJ WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlDetail = "SELECT * FROM ADJDtl WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlSRNSubDetail = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable dt = myDBSetting.GetDataTable(sql, false ,keyList);
            DataTable dtDetail = myDBSetting.GetDataTable(sqlDetail, false, keyList);
            DataTable dtSRNSubDetail = myDBSetting.GetDataTable(sqlSRNSubDetail, false, keyList);

            // These names are the ones WriteXML and the parse tables use.
            dt.TableName = "master";
            dtDetail.TableName = "detail";
            dtSRNSubDetail.TableName = "serialNoTransSubDetail";

            if (dt != null)
            {
                ds.Tables.Add(dt);
            }
            if (dtDetail != null)
            {
                ds.Tables.Add(dtDetail);
            }
            if (dtSRNSubDetail != null)
            {
                ds.Tables.Add(dtSRNSubDetail);
            }
            return ds;
        }
        #endregion

    }
}
