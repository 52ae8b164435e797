/*
 * Converts journal entries between database rows and XML, in both directions. WriteXML loads JE
 * master rows and JEDtl detail rows by DocKey. It writes one JournalEntry element per entry with
 * nested Detail elements, then passes the distinct referenced codes to masterXmlDocInput under
 * lookup names. ParseXML reads an XML stream and merges its JournalEntry and Detail tables into
 * myParseDs, whose empty master and detail tables are built from the JE and JEDtl schema on the
 * first call. SaveData walks the parsed master rows, adds, edits, deletes, cancels or uncancels
 * each through JournalEntryCommand, rebuilds the details, saves, and logs AppException failures
 * without stopping the loop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.TelroNex.Common;
using System.Xml;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Misc;
using CYDETOR.Application;
using System.Data.SqlClient;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.GL.JournalEntry;
using System.Xml.Schema;
using CYDETOR.Localization;
using System.Threading;
using System.ComponentModel;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;



namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.GL
{
    /// <summary>
    /// Keeps state between calls: myParseDs and myNewDocCount carry over across ParseXML calls, so
    /// several XML fragments build up in the same parse tables. myMasterXMLProvidedColumns is
    /// filled during parsing and read later by SaveData.
    /// </summary>
    public class XmlDocConverter_JE : IXmlDocumentConverter
    {
        /// <summary>
        /// Master columns skipped when writing an entry. In CreateParseTables they are handed to
        /// RemoveExcludeColumn together with DocNo.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Master columns handled as booleans, both by the writer and by UpdateRow in SaveData.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        /// <summary>
        /// Grows as ParseXML meets JournalEntry tables, by holding the column names found in the
        /// incoming XML. SaveData passes it to UpdateRow, so parsing must come first.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        /// <summary>
        /// Pairs the SupplyPurchase column with SupplyPurchaseToXML and SupplyPurchaseFromXML, used
        /// only for detail rows.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        /// <summary>
        /// Holds the master and detail tables filled by ParseXML. It has no tables until the first
        /// ParseXML call creates them.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML. LoadData, CreateParseTables and the default user lookup in
        /// SaveData read it, so one of those two methods must have run first.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Running count handed to ResetNewDocNo and replaced by its result. It restarts at zero
        /// whenever the master parse table is empty.
        /// </summary>
        private int myNewDocCount;

        public const string DOCUMENTTYPE = "JournalEntry";
        /// <summary>
        /// DocNo is both the XML attribute written first on each entry and the column SaveData uses
        /// to find an existing JE row.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";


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

        /// <summary>
        /// Empty until ParseXML has read at least one JournalEntry table.
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return myMasterXMLProvidedColumns;
            }
        }

        public XmlDocConverter_JE()
        {
            // DocKey, SourceType and SourceKey are left out of the XML. DocNo is listed here too,
            // because it goes out as the first attribute instead.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "SourceType", "SourceKey" });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "PostDetailDesc", "InclusiveTax" });

            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "DtlKey" });
            myDetailBooleanColumn.AddRange(new string[] { "InclusiveTax" });

            // Detail rows store supply or purchase as a code, and this converter maps it to and
            // from the enum name in XML.
            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { 
                new XmlCustomDataTypeColumnConverter("SupplyPurchase", new ToXMLDataTypeDelegate(SupplyPurchaseToXML), 
                new FromXMLDataTypeDelegate(SupplyPurchaseFromXML)) 
            });
            

            myParseDs = new DataSet();

            myNewDocCount = 0;
        }


        /// <summary>
        /// Keys are DocKey values. The requested action applies to every entry, except cancelled
        /// ones, which are written with Cancel.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, 
            XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            // The loop overwrites xmlAction for cancelled rows. Restoring it from this copy at the
            // start of each row keeps a later, uncancelled entry from inheriting Cancel.
            XmlAction orgXmlAction = xmlAction;
            DataSet loadDs = LoadData(keys);
            // Nothing is written, and masterXmlDocInput is left unchanged, when no master table
            // was loaded.
            if (!loadDs.Tables.Contains("master"))
                return;
            DataTable masterDt = loadDs.Tables["master"];
            DataTable detailDt = loadDs.Tables["detail"];

            // Distinct code values, kept in order of first appearance. They are gathered over all
            // entries and reported once after the loop.
            List<string> journalType = new List<string>();
            List<string> currencyCode = new List<string>();
            List<string> users = new List<string>();
            List<string> accNo = new List<string>();
            List<string> projNo = new List<string>();
            List<string> deptNo = new List<string>();
            List<string> taxType = new List<string>();

            List<string> salesAgent = new List<string>();

            foreach (DataRow row in masterDt.Rows)
            {
                xmlAction = orgXmlAction;
                // Add XMLDocumentinput List
                if (!journalType.Contains(row["JournalType"].ToString()))
                    journalType.Add(row["JournalType"].ToString());
                if (!currencyCode.Contains(row["CurrencyCode"].ToString()))
                    currencyCode.Add(row["CurrencyCode"].ToString());
                // Both the creating and the last-modifying user go into the same users list.
                if (!users.Contains(row["LastModifiedUserID"].ToString()))
                    users.Add(row["LastModifiedUserID"].ToString());
                if (!users.Contains(row["CreatedUserID"].ToString()))
                    users.Add(row["CreatedUserID"].ToString());

                // A cancelled entry is always exported with the Cancel action, whatever action the
                // caller asked for.
                if (Convert.TextToBoolean(row["Cancelled"]))
                {
                    xmlAction = XmlAction.Cancel;
                }

                // Create Master
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                //Create detail
                if (detailDt != null)
                {
                    // Picks this entry's details from the one detail table that holds all keys, in
                    // seq order. For DocKey 42 the filter is "DocKey=42".
                    foreach (DataRow detailRow in detailDt.Select("DocKey=" + row["DocKey"].ToString(), "seq"))
                    {
                        if (!accNo.Contains(detailRow["AccNo"].ToString()))
                            accNo.Add(detailRow["AccNo"].ToString());
                        if (!projNo.Contains(detailRow["ProjNo"].ToString()))
                            projNo.Add(detailRow["ProjNo"].ToString());
                        if (!deptNo.Contains(detailRow["DeptNo"].ToString()))
                            deptNo.Add(detailRow["DeptNo"].ToString());
                        if (!taxType.Contains(detailRow["TaxType"].ToString()))
                            taxType.Add(detailRow["TaxType"].ToString());
                        if (!salesAgent.Contains(detailRow["salesAgent"].ToString()))
                            salesAgent.Add(detailRow["salesAgent"].ToString());

                        // Each detail is a self-contained Detail element with NoAction. It is
                        // closed at once, so it nests inside the master element still open above.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // Closes the master element opened by WriteStartElement, after all of its Detail
                // children.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Each list is registered under the name of the table it refers to. Journal types go
            // to "Journal", account numbers to "GLMast" and user IDs to "Users".
            XmlDocumentWriter.AddToMasterXmlDocumentInput(journalType, ref masterXmlDocInput, "Journal");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCode, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(accNo, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projNo, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNo, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxType, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgent, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(users, ref masterXmlDocInput, "Users");
        }

        /// <summary>
        /// Can be called repeatedly, once per XML fragment. Each call adds to the same parse tables
        /// instead of replacing them.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // Tables are built only on the first call. Later calls reuse them, so rows from
            // earlier fragments stay.
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();

            }

            // An empty master table means a fresh batch, so the new-document counter restarts.
            // Without this, numbering would carry on from the previous batch.
            if (myParseDs.Tables["master"].Rows.Count == 0)
            {
                myNewDocCount = 0;
            }
           

            // Read XML file to ds
            DataSet readXmlDs = new DataSet();
            // DataSet.ReadXml infers tables from element names. Entries land in a table named
            // JournalEntry and their children in a table named Detail.
            readXmlDs.ReadXml(reader);

            if (xmlCreator == XmlCreator.ThirdParty && readXmlDs.Tables.Contains("Detail"))
            {
                // Only third-party XML has its Detail seq values reset by the helper; XML from
                // this program keeps the seq it carries.
                XmlDocConverterHelper.ResetSeq(readXmlDs.Tables["Detail"]);
            }

            List<string> keyList;
            // Renumbers new documents and returns the updated counter. The key list it yields is
            // used only when the Detail table is parsed; the master table gets an empty list.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(readXmlDs, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out keyList);

            // Put DS to parse table accordingly
            foreach (DataTable dt in readXmlDs.Tables)
            {
                switch (dt.TableName)
                {
                    case DOCUMENTTYPE:

                        // Column names are recorded before the master check, so
                        // MasterXMLProvidedColumnList reflects the XML even if no merge happens.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (!myParseDs.Tables.Contains("master"))
                            break;
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, keyList);
                        break;
                }
               
            }
        }

        /// <summary>
        /// Works on the master and detail tables of ds, as built by ParseXML. Returns without doing
        /// anything if ds has no master table.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> ignoreColumns = new List<string>();
            List<string> detailIgnoreColumns = new List<string>();
            
            bool isShowProgress = saveProgress != null;

            // Totals, tax figures and ImportAction are not copied into the entry's master row by
            // UpdateRow.
            ignoreColumns.AddRange(
                new string[] { "TotalPayment", "Total", "LocalTotal", "Tax", "LocalTax", "TaxCurrencyTax", 
                "NetTotal", "LocalNetTotal", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "ExTax", "LocalExTax", "ImportAction" });
            detailIgnoreColumns.AddRange(new string[] { "foreignKey0", "Seq" });
            
            if (!ds.Tables.Contains("master"))
                return;
            DataTable table = ds.Tables["master"];
            string actionString = "";
            // Each master row is handled inside its own try. An AppException is logged and the
            // loop moves on to the next document; other exception types are not caught here.
            foreach (DataRow row in table.Rows)
            {
                actionString = "";
                try
                {
                    if (isShowProgress)
                    {
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);
                    }
                    // Counts JE rows with the same DocNo, quoted through ToSingleQuoteString. A
                    // count above zero selects the edit path below.
                    object exist = dbSetting.ExecuteScalar("SELECT Count(*) FROM JE WHERE DocNo='" + StringHelper.ToSingleQuoteString(row[FIRSTATTRIBUTE].ToString()) + "'");



                    // A fresh command for each document. It allows entries not balanced by project
                    // and department, and takes tax severity bypass from the import criteria.
                    JournalEntryCommand createOrUpdate = JournalEntryCommand.Create(dbSetting);  
                    createOrUpdate.AllowNotBalanceByProjectDepartment = true;
                    createOrUpdate.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;
                    // An empty result lets the row proceed. Any other result is either the
                    // Reference action or a format string for a log message.
                    actionString = XmlDocumentSaveData.ValidateImportAction(exist, row["ImportAction"].ToString());
                    if (actionString != "")
                    {
                        if (isShowProgress)
                        {
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);
                        }
                        // A Reference result skips the row silently. Other results are filled with
                        // the attribute name, its value and the document type, then logged.
                        if (String.Compare(actionString, XmlAction.Reference.ToString(), true) !=0)
                        WriteErrorLog(String.Format(actionString, FIRSTATTRIBUTE, row[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }

                    JournalEntry JE;
                    string userName;
                      // Defaults to the login user of myDBSetting, not of the dbSetting argument.
                      // It is overridden below when the row carries LastModifiedUserID.
                      userName = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

                    if (row["LastModifiedUserID"] != DBNull.Value)
                        userName = row["LastModifiedUserID"].ToString();

                    // The document already exists, so it is loaded for editing by its DocNo.
                    if (Convert.ToInt32(exist) > 0)
                    {
                        JE = createOrUpdate.Edit(row[FIRSTATTRIBUTE].ToString());


                        // Delete removes the existing entry by DocKey and skips all further
                        // processing of this row.
                        if (String.Compare(row["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (isShowProgress)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 3);
                            }
                            createOrUpdate.Delete(JE.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (isShowProgress)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 3);
                            }
                            // With DoNotUpdateSameDoc set, the existing entry's content is kept.
                            // Only a Cancel or UnCancel flag is written and saved; any other
                            // action leaves the document untouched.
                            if (String.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                JE.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                                JE.Save(userName);
                            }
                            else if (String.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                JE.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                                JE.Save(userName);
                            }
                            continue;
                        }
                        else
                        {
                            // Otherwise the cancel flag is set on the loaded row and the full
                            // update continues. After saving, CancelDocument or UncancelDocument
                            // is also called below.
                            if (String.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                JE.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                            }
                            else if (String.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                JE.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                            }
                        }
                        
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document. When none is
                        // found, a cannot-find message is logged and the row is skipped; any other
                        // action creates a new entry.
                        if (String.Compare(row["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            String.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            String.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(String.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, 
                                row["ImportAction"].ToString(), DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        JE = createOrUpdate.AddNew();

                   }

                    // Update master
                    XmlDocumentSaveData.UpdateRow(JE.DataTableMaster.Rows[0], row, ignoreColumns, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    // Remove all detail
                    JE.ClearDetails();
                    // Details were cleared first, so an edited entry is rebuilt entirely from the
                    // XML. If ds has no detail table, the entry is saved with no details.
                    if (ds.Tables.Contains("detail"))
                    {
                        //Add Detail
                        foreach (DataRow detailRow in ds.Tables["detail"].Select(
                            "foreignKey0='" + StringHelper.ToSingleQuoteString((string)JE.DocNo) + "'", "Seq"))
                        {
                            if (isShowProgress)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);
                            }
                            // Detail rows are matched on foreignKey0 against JE.DocNo, read after
                            // UpdateRow copied the master row, and taken in Seq order. One
                            // document detail is added per matching row.
                            JournalEntryDetail De = JE.AddDetail();

                            // String fields go through ToDBString every time. Amounts below are
                            // set only when not DBNull, so a missing value leaves the new detail's
                            // own value in place.
                            De.AccNo = Convert.ToDBString(detailRow["AccNo"]);
                            De.Description = Convert.ToDBString(detailRow["Description"]);
                            De.ProjNo = Convert.ToDBString(detailRow["ProjNo"]);
                            De.DeptNo = Convert.ToDBString(detailRow["DeptNo"]);
                            De.FurtherDescription = Convert.ToDBString(detailRow["FurtherDescription"]);
                            De.RefNo2 = Convert.ToDBString(detailRow["RefNo2"]);
                            if (detailRow["SupplyPurchase"] != DBNull.Value)
                            {
                                // Text such as "supply" or "Purchase" is turned back into the
                                // enum, matched without regard to case.
                                De.SupplyPurchase = (TaxSupplyPurchase)SupplyPurchaseFromXML(detailRow["SupplyPurchase"].ToString());
                            }
                            if (detailRow["CR"] != DBNull.Value)
                            {
                                De.CR = Convert.ToDBDecimal(detailRow["CR"]);
                            }
                            if (detailRow["DR"] != DBNull.Value)
                            {
                                De.DR = Convert.ToDBDecimal(detailRow["DR"]);
                            }
                            if (detailRow["TaxableCR"] != DBNull.Value)
                            {
                                De.TaxableCR = Convert.ToDBDecimal(detailRow["TaxableCR"]);
                            }
                            if (detailRow["TaxableDR"] != DBNull.Value)
                            {
                                De.TaxableDR = Convert.ToDBDecimal(detailRow["TaxableDR"]);
                            }
                            // Optional columns are checked with Contains because the XML may omit
                            // them. TaxAdjustment and LocalTaxAdjustment are converted even when
                            // DBNull, unlike CR and DR.
                            if (detailRow.Table.Columns.Contains("TaxAdjustment"))
                            {
                                De.TaxAdjustment = Convert.ToDBDecimal(detailRow["TaxAdjustment"]);
                            }
                            if (detailRow.Table.Columns.Contains("LocalTaxAdjustment"))
                            {
                                De.LocalTaxAdjustment = Convert.ToDBDecimal(detailRow["LocalTaxAdjustment"]);
                            }

                            De.TaxType = Convert.ToDBString(detailRow["TaxType"]);
                            // TaxRate is set only when the column exists and holds a value. It
                            // goes through Convert.ToDecimal and is then cast to DBDecimal.
                            if (detailRow.Table.Columns.Contains("TaxRate") && detailRow["TaxRate"] != DBNull.Value)
                            {
                                De.TaxRate = (DBDecimal)Convert.ToDecimal(detailRow["TaxRate"]);
                            }

                            if (detailRow["ToAccountRate"] != DBNull.Value)
                            {
                                De.ToAccountRate = Convert.ToDBDecimal(detailRow["ToAccountRate"]);
                            }

                            if (detailRow.Table.Columns.Contains("TaxBName"))
                            {
                                De.TaxBName = Convert.ToDBString(detailRow["TaxBName"]);
                            }
                            if (detailRow.Table.Columns.Contains("TaxBRNo"))
                            {
                                De.TaxBRNo = Convert.ToDBString(detailRow["TaxBRNo"]);
                            }
                            if (detailRow.Table.Columns.Contains("TaxRegisterNo"))
                            {
                                De.TaxRegisterNo = Convert.ToDBString(detailRow["TaxRegisterNo"]);
                            }
                            if (detailRow.Table.Columns.Contains("TaxBillDate"))
                            {
                                De.TaxBillDate = Convert.ToDBDateTime(detailRow["TaxBillDate"]);
                            }
                            if (detailRow.Table.Columns.Contains("TaxRefNo"))
                            {
                                De.TaxRefNo = Convert.ToDBString(detailRow["TaxRefNo"]);
                            }
                            // InclusiveTax is applied only when present and not DBNull; otherwise
                            // the detail keeps its own setting.
                            if (detailRow.Table.Columns.Contains("InclusiveTax") && detailRow["InclusiveTax"] != DBNull.Value)
                            {
                                De.InclusiveTax = Convert.ToBoolean(detailRow["InclusiveTax"]);
                            }



                            // Runs after all fields are set, so tax amounts are adjusted against
                            // the final tax type, rate and amounts of the detail.
                            XmlDocumentSaveData.AdjustTaxAmount(De.Row, detailRow);

                        }
                    }

                    // Any document number beginning with "<<New" is replaced by exactly "<<New>>"
                    // before saving; for example "<<New3>>" becomes "<<New>>".
                    if (JE.DocNo.ToString().StartsWith("<<New"))
                        JE.DocNo = "<<New>>";

                    JE.Save(userName);


                    // Cancel and UnCancel are applied again through the document's own methods,
                    // after the save and with the same user name.
                    if (String.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                    {
                        JE.CancelDocument(userName);
                    }
                    else if (String.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                    {
                        JE.UncancelDocument(userName);
                    }

                    List<object> sqlArgs;
                    string updateSQL;
                    // Builds a SET clause for the created and last-modified columns found in the
                    // row. An empty string means there is nothing to write.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(row, out sqlArgs, out updateSQL);
                    if (updateSQL != "")
                    {
                        // DocNo is appended last, so it fills the final "?" in the WHERE clause
                        // after the SET parameters.
                        sqlArgs.Add(JE.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update JE SET " + updateSQL + " WHERE DocNo=?",
                                    sqlArgs.ToArray());
                    }


                    // Optional pause after each saved document. It is skipped for rows that ended
                    // early through continue or an exception.
                    if (importCriteria.SleepTime > 0)
                    {
                        Thread.Sleep(importCriteria.SleepTime);
                    }
                }
                catch (AppException ex)
                {
                    string stackTrace = "";
                    // The stack trace is added to the logged failure message only when the
                    // criteria ask for it.
                    if (importCriteria.ShowStackTrack)
                        stackTrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    WriteErrorLog(
                        Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString(),
                            ex.Message, stackTrace));
                }
                                
            }
        }


        /// <summary>
        /// Builds empty tables that carry only the JE and JEDtl schema, through "top 0". Excluded
        /// columns are removed, and foreignKey0 is added so detail rows can be linked to their
        /// master's DocNo in SaveData.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM JE", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM JEDtl", false));

            // The renaming depends on the add order above: JE becomes "master" and JEDtl becomes
            // "detail".
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";


            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");


            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
            
        }

        /// <summary>
        /// Keys are joined into one comma string and passed as the single parameter to List(?), in
        /// both the master query and the detail query.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet newDs = new DataSet();

            string strKeys = "";

            strKeys = CYDETOR.Misc.StringHelper.IListToCommaString(keys);

            string strMasterSql = "SELECT * FROM JE WHERE DocKey IN (SELECT * FROM List(?))";
            string strDetailSql = "SELECT * FROM JEDtl WHERE DocKey IN (SELECT * FROM List(?))";

            DataTable masterDt = myDBSetting.GetDataTable(strMasterSql, false, new object[] { strKeys });
            DataTable detailDt = myDBSetting.GetDataTable(strDetailSql, false, new object[] { strKeys });
            
            masterDt.TableName = "master";
            detailDt.TableName = "detail";

            if (masterDt != null)
                newDs.Tables.Add(masterDt);
            if (detailDt != null)
                newDs.Tables.Add(detailDt);

            return newDs;
        }

        /// <summary>
        /// Maps the stored code "S" to the Supply name and "P" to the Purchase name. Any other
        /// value, or an empty one, becomes an empty string.
        /// </summary>
        private string SupplyPurchaseToXML(object obj)
        {
            string resultStr = "";
            if (obj.ToString() == "S")
                resultStr = TaxSupplyPurchase.Supply.ToString();
            else if (obj.ToString() == "P")
                resultStr = TaxSupplyPurchase.Purchase.ToString();
            return resultStr;
        }

        /// <summary>
        /// Matches the text without regard to case, so "purchase" gives Purchase. Text that matches
        /// neither name returns an empty string instead of an enum value.
        /// </summary>
        private object SupplyPurchaseFromXML(string str)
        {
            object resultVal = "";
            if (String.Compare(str, TaxSupplyPurchase.Purchase.ToString(), true) == 0)
                resultVal = TaxSupplyPurchase.Purchase;
            else if (String.Compare(str, TaxSupplyPurchase.Supply.ToString(), true) == 0)
                resultVal = TaxSupplyPurchase.Supply;
            return resultVal;
        }

                
    }
}
