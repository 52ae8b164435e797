/*
 * Converts stock transfer documents between the XFER, XFERDtl and SerialNoTrans tables and XML.
 * WriteXML loads documents by DocKey and writes each one as a master element, with Detail children
 * and SerialNoTransSubDetail grandchildren. It also hands the codes those documents refer to on to
 * the caller's master input list. ParseXML adds each parsed XML chunk to the instance's own
 * three-table dataset, exposed as DS, and carries a new-document counter across calls. SaveData
 * takes a dataset shaped like DS and applies each master row through StockTransferCommand. It
 * adds, edits, cancels or deletes the transfer, makes its detail lines match the imported ones by
 * GUID, and saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Xml;
using CYDETOR.Data; 
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Stock
{
    /// <summary>
    /// Parse state (myParseDs, myNewDocCount, myMasterXMLProvidedColumns) lives on the instance and
    /// builds up across ParseXML calls until the tables are emptied.
    /// </summary>
    public class XmlDocConverter_StockTransfer : IXmlDocumentConverter
    {
        /// <summary>
        /// Starts empty; ParseXML creates the tables master, detail and serialNoTransSubDetail on
        /// first use and then keeps appending rows to them.
        /// </summary>
        DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML only; LoadData, CreateParseTables and the login-user
        /// fallback in SaveData read this field rather than a parameter.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Running counter passed into ResetNewDocNo so placeholder document numbers go on
        /// increasing across ParseXML calls; it restarts at 0 whenever the master parse table has
        /// no rows.
        /// </summary>
        int myNewDocCount;

        /// <summary>
        /// Used as the master XML element name, as the name of the master table inside the parsed
        /// reference dataset, and in progress and error messages.
        /// </summary>
        public const string DOCUMENTTYPE = "StockTransfer";
        /// <summary>
        /// Passed to the writer as the master element's first attribute, and used in SaveData as
        /// the lookup column when a row has no GUID.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        #region Column List
        /// <summary>
        /// Exclude lists go both to the XML writer and to RemoveExcludeColumn when the parse tables
        /// are built, so the same columns are left out in both directions.
        /// </summary>
        List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Boolean lists mark text-stored flags for the helpers; Cancelled, for example, is read
        /// with TextToBoolean and written with BooleanToText in this file.
        /// </summary>
        List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML with the columns the incoming master XML actually carried; SaveData
        /// passes it to UpdateRow and checks it before overwriting FromLocation.
        /// </summary>
        List<string> myMasterXMLProvidedColumns = new List<string>();

        List<string> myDetailExcludeColumn = new List<string>();
        List<string> myDetailBooleanColumn = new List<string>();

        List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();


        #endregion

        #region IXmlDocumentConverter Members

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

        public XmlDocConverter_StockTransfer()
        {
            // Master rows exclude DocNo as well as DocKey, because DocNo travels as the element's
            // first attribute instead.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "CanSync" });

            myDetailExcludeColumn.AddRange(new string[] {"DocKey", "InDtlKey"});
            myDetailBooleanColumn.AddRange(new string[] { "PrintOut" });

            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] {"TransKey", "DocKey", "DocType"});
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });
             
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        /// <summary>
        /// The keys are DocKey values. For each master row one element is written, holding its
        /// details in seq order, each holding its serial rows, with every start matched by an end
        /// so the nesting closes correctly.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            XmlAction ia = xmlAction;

            // If LoadData returns no master table, nothing is written and masterXmlDocInput is
            // left untouched.
            DataSet ds = LoadData(keys);

            if (!ds.Tables.Contains("master"))
                return;

            DataTable dtMaster = ds.Tables["master"];
            // Detail or serial tables may be missing from the dataset, which is why they are
            // null-checked inside the loop.
            DataTable dtDetail = ds.Tables["detail"];
            DataTable dtSerial = ds.Tables["serialNoTransSubDetail"];

            // The Contains check before each Add keeps every list distinct; a row whose
            // CreatedUserID equals its LastModifiedUserID adds one entry, not two. A DBNull value
            // turns into "" through ToString and is collected once like any other value.
            List<string> lstUserID = new List<string>();
            List<string> lstItemCode = new List<string>();
            List<string> lstLocation = new List<string>();
            List<string> lstProject = new List<string>();
            List<string> lstDept = new List<string>();

            foreach (DataRow dr in dtMaster.Rows)
            {
                // The action is reset for each row, so a Cancel forced on one cancelled document
                // does not carry over to the next.
                ia = xmlAction;
                #region XMLMasterTable
                if (!lstUserID.Contains(dr["LastModifiedUserID"].ToString()))
                    lstUserID.Add(dr["LastModifiedUserID"].ToString());

                if (!lstUserID.Contains(dr["CreatedUserID"].ToString()))
                    lstUserID.Add(dr["CreatedUserID"].ToString());

                if (!lstLocation.Contains(dr["FromLocation"].ToString()))
                    lstLocation.Add(dr["FromLocation"].ToString());

                if (!lstLocation.Contains(dr["ToLocation"].ToString()))
                    lstLocation.Add(dr["ToLocation"].ToString());

                // A cancelled document is always written with the Cancel action, whatever action
                // the caller asked for.
                if (CYDETOR.Data.Convert.TextToBoolean(dr["Cancelled"]))
                {
                    ia = XmlAction.Cancel;
                }

                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, ia,
                                                    dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                #endregion

                #region XMLDetailTable
                if (dtDetail != null)
                {
                    // The filter string is built by plain concatenation, so DocKey 15 gives
                    // "DocKey=15"; rows come out sorted by seq.
                    foreach (DataRow drd in dtDetail.Select("DocKey=" + dr["DocKey"].ToString(), "seq"))
                    {
                        //Reference
                        if (!lstItemCode.Contains(drd["ItemCode"].ToString()))
                            lstItemCode.Add(drd["ItemCode"].ToString());

                        if (!lstDept.Contains(drd["DeptNo"].ToString()))
                            lstDept.Add(drd["DeptNo"].ToString());

                        if (!lstProject.Contains(drd["projNo"].ToString()))
                            lstProject.Add(drd["projNo"].ToString());


                        // Detail elements have no first attribute and always use NoAction; only
                        // the master element carries the action.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction,
                                                            drd, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        #region XMLSerialNoTransSubDetialTable 
                        if (dtSerial != null)
                        {
                            // Serial rows are matched to the detail line through DtlKey, and each
                            // serial element is closed at once because it has no children.
                            foreach (DataRow drsd in dtSerial.Select("DtlKey=" + drd["DtlKey"].ToString()))
                            {
                                XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction,
                                                            drsd, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                        }
                        #endregion

                        // This closes the Detail element only after its serial rows, so they end
                        // up nested inside it.
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                #endregion

                // This closes the master element after all its details have been written.
                XmlDocumentWriter.WriteEndElement(xmlWriter);

            }

            #region Reference
            // References are added once per call after the loop, grouped under the type names
            // Users, Item, Location, Project and Dept.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lstUserID, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lstItemCode, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lstLocation, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lstProject, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lstDept, ref masterXmlDocInput, "Dept");
            #endregion

        }

        /// <summary>
        /// Parses one chunk of XML into a separate reference dataset, renumbers it and then appends
        /// its tables to the matching parse tables.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // Tables are created on the first call and need myDBSetting, which is assigned just
            // above.
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }
            // An empty master table means a fresh run, so the placeholder numbering starts again
            // from zero.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet reference = XmlDocConverterHelper.ParseXmlToDataset(reader, DOCUMENTTYPE);

            // For third-party XML, keys and sequences are reset, and the number of detail rows
            // already parsed is passed along with the reference data.
            if (xmlCreator == XmlCreator.ThirdParty)
                XmlDocConverterHelper.ResetKeyNSeq(reference, myParseDs.Tables["detail"].Rows.Count);

            List<string> lstNewDocNo;
            // Returns the updated counter and, through lstNewDocNo, the new document numbers; only
            // the detail parse gets that list, while master and serial parsing get empty lists.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(reference, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out lstNewDocNo);

            foreach (DataTable dt in reference.Tables)
            {
                switch (dt.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns this XML supplied, before the rows are
                        // merged into the master parse table.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());

                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, lstNewDocNo);
                        break;
                    case "SerialNoTransSubDetail":
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], dt, new List<string>());
                        break;
                }
            }
        }

        /// <summary>
        /// Each master row is handled inside its own try block. An AppException is logged and the
        /// loop moves on to the next row, while other exception types leave the method. The second
        /// argument to saveProgress is 1, 2 or 3, depending on which path the row takes.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> lstMasterExceptColumn = new List<string>();
            List<string> lstDetailExceptColumn = new List<string>();

            bool boolShowProgress = (saveProgress != null);
            string validationResult = "";

            // These master columns are not copied by UpdateRow; FromLocation is copied separately
            // below, and only when the XML provided it.
            lstMasterExceptColumn.AddRange(new string[] { "Total", "ImportAction","FromLocation" }); //ExceptColumn does not exist in this table
            // These detail keys and Seq are skipped when copying, so the loaded rows keep their
            // own values for them.
            lstDetailExceptColumn.AddRange(new string[] { "DtlKey", "Guid", "foreignKey0", "Seq" }); //ExceptColumn does not exist in this table

            if (!ds.Tables.Contains("master"))
                return;

            DataTable dtMaster = ds.Tables["master"];

            #region Initialize
            // One command object serves every row in the loop.
            StockTransferCommand stf = StockTransferCommand.Create(dbSetting);
            StockTransfer myStockTransfer;
            #endregion

            #region Loop ImportTable to save
            foreach (DataRow dr in dtMaster.Rows)
            {
                validationResult = "";
                try
                {
                    if (boolShowProgress) { saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1); }

                    string strCheckColumn = FIRSTATTRIBUTE;
                    // GUID is preferred when the column exists and is non-empty; a row with an
                    // empty GUID is looked up by DocNo instead.
                    if (dtMaster.Columns.Contains("GUID") && dr["GUID"].ToString().Length > 0) { strCheckColumn = "GUID"; }

                    //TelroNex core action
                    object objDocKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM XFER WHERE {0}=?", strCheckColumn), dr[strCheckColumn].ToString());
                    // The document counts as existing only if the lookup returned a non-null,
                    // non-empty DocKey.
                    int iDocExist = 0;
                    if (objDocKey != null && objDocKey.ToString().Length > 0) { iDocExist = 1; }

                    // An empty result means the import action is allowed for this existence state.
                    // Any other result skips the row, and it is logged unless it equals
                    // "Reference", compared without regard to case. Its placeholders are filled
                    // with the column name, the document number and the document type.
                    validationResult = XmlDocumentSaveData.ValidateImportAction(iDocExist, dr["ImportAction"].ToString());
                    if (validationResult != "")
                    {
                        if (boolShowProgress) { saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 2); }
                        if (string.Compare(validationResult, XmlAction.Reference.ToString(), true) != 0) { WriteErrorLog(string.Format(validationResult,FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(),DOCUMENTTYPE)); }
                        continue;
                    }

                    // Uses the login user of myDBSetting unless the row supplies its own
                    // LastModifiedUserID.
                    string myLastModifiedUserID = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (dr["LastModifiedUserID"] != DBNull.Value)
                    {
                        myLastModifiedUserID = dr["LastModifiedUserID"].ToString();
                    }

                    // For an existing document, Delete removes it and moves on. With
                    // DoNotUpdateSameDoc, only the cancel flag is changed and saved, and the rest
                    // is skipped. Otherwise the flag is set and the full update below follows.
                    if (CYDETOR.Data.Convert.ToInt32(iDocExist) > 0)
                    {
                        myStockTransfer = stf.Edit(CYDETOR.Data.Convert.ToInt64(objDocKey));
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (boolShowProgress) { saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3); }
                            stf.Delete(myStockTransfer.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (boolShowProgress) { saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3); }
                            if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                myStockTransfer.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                                myStockTransfer.Save(myLastModifiedUserID);
                            }
                            else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                myStockTransfer.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                                myStockTransfer.Save(myLastModifiedUserID);
                            }
                            continue;
                        }
                        else
                        {
                            if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                myStockTransfer.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                            }
                            else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                myStockTransfer.DataTableMaster.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                            }
                        }
                    }
                    else if ((string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0
                                || string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0
                                || string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0))
                    {
                        // Delete, Cancel and UnCancel all need an existing document, so when none
                        // is found the row is logged and skipped.
                        WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dr["ImportAction"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString())));
                        continue;
                    }
                    else
                    {
                        // Any other action on a missing document creates a new transfer.
                        myStockTransfer = stf.AddNew();
                    }

                    #region Save table master
                    // Copies the imported values into the loaded master row, skipping the except
                    // columns, with the provided-column list passed to the helper as well.
                    XmlDocumentSaveData.UpdateRow(myStockTransfer.DataTableMaster.Rows[0], dr, lstMasterExceptColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    // Try to avoid user to move stock from different location.
                    if (myMasterXMLProvidedColumns.Contains("FromLocation") && string.Compare(myStockTransfer.DataTableMaster.Rows[0]["FromLocation"].ToString(), dr["FromLocation"].ToString(), true) != 0)
                        myStockTransfer.DataTableMaster.Rows[0]["FromLocation"] = dr["FromLocation"];
                    #endregion

                    #region Update Details
                    // A temporary Found column and a GUID primary key let imported lines be
                    // matched with Rows.Find. Rows still unmarked at the end are deleted, so the
                    // imported detail set replaces the existing one.
                    DataTable dtDetail = myStockTransfer.DataTableDetail;
                    dtDetail.Columns.Add(new DataColumn("Found", typeof(bool)));
                    dtDetail.PrimaryKey = new DataColumn[] { dtDetail.Columns["GUID"] };

                    myStockTransfer.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    myStockTransfer.DataTableSerialNo.PrimaryKey = new DataColumn[] { myStockTransfer.DataTableSerialNo.Columns["GUID"] };

                    if (ds.Tables.Contains("detail"))
                    {
                        // Imported details are linked to their master by foreignKey0 holding the
                        // transfer's DocNo, with quotes escaped, and are taken in Seq order.
                        foreach (DataRow drSub in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(myStockTransfer.DocNo) + "'", "Seq"))
                        {
                            if (boolShowProgress) { saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1); }
                            // A line not found by GUID is added as a new detail, taking the
                            // imported Guid when one is present and a fresh one otherwise.
                            DataRow drDetail = dtDetail.Rows.Find(drSub["GUID"]);
                            if (drDetail == null)
                            {
                                drDetail = myStockTransfer.AddDetail().Row;
                                if (drSub["Guid"] != null && drSub["Guid"] != DBNull.Value)
                                {
                                    // A string that is not a valid GUID makes the Guid constructor
                                    // throw FormatException, which the AppException handler below
                                    // does not catch.
                                    drDetail["Guid"] = new Guid(drSub["Guid"].ToString());
                                }
                                else
                                {
                                    drDetail["Guid"] = Guid.NewGuid();
                                }
                            }
                            // Marks the line as kept, so the clean-up below does not delete it.
                            drDetail["Found"] = true;
                            // Details pass null for the provided-column list, unlike the master
                            // row.
                            XmlDocumentSaveData.UpdateRow(drDetail, drSub, lstDetailExceptColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), null);

                            if (ds.Tables.Contains("serialNoTransSubDetail"))
                            {
                                string code_Import_saveProgress = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString());
                                // Serial rows are found by the detail's DtlKey from the import
                                // data, then added under the saved detail's own DtlKey and
                                // ItemCode.
                                DataRow[] drs = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + drSub["DtlKey"].ToString());
                                if (drs.Length > 0)
                                {
                                    XmlDocConverterHelper.AddSerialNoTrans(drs, myStockTransfer.DataTableSerialNo, myStockTransfer.DocKey, (CYDETOR.Data.Convert.ToInt64(drDetail["DtlKey"])), drDetail["ItemCode"].ToString(), DBNull.Value, saveProgress, code_Import_saveProgress, dbSetting);
                                }
                            }
                        }
                    }

                    // Select returns an array, so deleting rows inside this loop does not disturb
                    // the iteration.
                    foreach (DataRow drDeleteDetail in dtDetail.Select("Found=false OR Found IS NULL"))
                    {
                        drDeleteDetail.Delete();
                    }

                    // Serial rows in the loaded table that are not marked Found are removed in the
                    // same way as details.
                    foreach (DataRow drSerialDeleteDetail in myStockTransfer.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
                    {
                        drSerialDeleteDetail.Delete();
                    }


                    // The temporary columns are removed before Save, so both tables are back in
                    // the shape in which they were loaded.
                    dtDetail.Columns.Remove("Found");
                    myStockTransfer.DataTableSerialNo.Columns.Remove("Found");
                    #endregion

                    // Any placeholder number starting with "<<New" is set to exactly "<<New>>"
                    // before saving.
                    if (myStockTransfer.DocNo.ToString().StartsWith("<<New"))
                    {
                        myStockTransfer.DocNo = "<<New>>";
                    }

                    // The transfer is saved under the row's LastModifiedUserID, or the login user
                    // when the row has none.
                    myStockTransfer.Save(myLastModifiedUserID);

                    List<object> objUpdateParam;
                    string updateSQlText;
                    // Builds a SET clause and its parameters from the row. An empty clause means
                    // there is nothing to change; otherwise DocNo is added last to fill the WHERE
                    // placeholder, using the number left after Save.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dr, out objUpdateParam, out updateSQlText);
                    if (updateSQlText != "")
                    {
                        objUpdateParam.Add(myStockTransfer.DocNo.ToString()); //wherefield
                        dbSetting.ExecuteNonQuery("Update XFER SET " + updateSQlText + " WHERE DocNo=?", objUpdateParam.ToArray());
                    }

                    // An optional pause after each saved document, controlled by the import
                    // criteria.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (AppException ex)
                {
                    string strStackData = "";
                    // The stack trace is appended to the logged message only when ShowStackTrack
                    // is set.
                    if (importCriteria.ShowStackTrack)
                        strStackData = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), ex.Message, strStackData));
                }
            }
            #endregion

        }

        #region Private Method

        /// <summary>
        /// "top 0" returns the column layout with no rows. Tables are renamed by index, so the
        /// order of the three adds decides which table becomes master, detail and
        /// serialNoTransSubDetail.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM XFER",false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM XFERDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

            // foreignKey0 is added only to the parse table; SaveData uses it to find each master's
            // detail lines by DocNo.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));

        }


        /// <summary>
        /// The keys are turned into one string by IListToCommaString and bound to the single
        /// List(?) parameter of each of the three queries.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            string dkeys = "";

            dkeys = StringHelper.IListToCommaString(keys);

            string sqlMaster = "SELECT * FROM XFER WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlDetail = "SELECT * FROM XFERDtl WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlSerial = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable dtMaster = myDBSetting.GetDataTable(sqlMaster, false, dkeys);
            DataTable dtDetail = myDBSetting.GetDataTable(sqlDetail, false, dkeys);
            DataTable dtSerial = myDBSetting.GetDataTable(sqlSerial, false, dkeys);

            // These names must match the ones WriteXML looks up: master, detail and
            // serialNoTransSubDetail.
            dtMaster.TableName = "master";
            dtDetail.TableName = "detail";
            dtSerial.TableName = "serialNoTransSubDetail";

            if (dtMaster != null)
                ds.Tables.Add(dtMaster);

            if (dtDetail != null)
                ds.Tables.Add(dtDetail);

            if (dtSerial != null)
                ds.Tables.Add(dtSerial);

            return ds;
        }
        #endregion
    }
}
