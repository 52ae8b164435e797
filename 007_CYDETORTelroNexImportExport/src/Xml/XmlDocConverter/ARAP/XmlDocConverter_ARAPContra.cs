/*
 * Converts ARAP contra documents between database rows and XML for import and export. WriteXML
 * loads master and AP/AR knock-off rows for the given document keys through LoadData. It writes
 * one document element per master row, with nested knock-off detail elements, and records the
 * debtor, creditor, project, department, journal, currency, account and user codes it meets so
 * those records can be exported as well. ParseXML reads XML into the shared myParseDs, whose empty
 * tables CreateParseTables builds on the first call, and rows accumulate there across calls.
 * SaveData walks the master rows of a supplied DataSet and decides per document whether to add,
 * update, delete, cancel or uncancel. It rebuilds knock-offs from detail rows linked by
 * foreignKey0 and validates each one with KnockOffValidation. DocTypeToXML and DocTypeFromXML map
 * knock-off document type codes to readable names in both directions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
    /// <summary>
    /// Import/export converter for the "ARAPContra" document type; one instance keeps parse state
    /// between ParseXML calls, so rows from several XML fragments build up in the same DataSet.
    /// </summary>
    public class XmlDocConverter_ARAPContra : IXmlDocumentConverter
    {
        /// <summary>
        /// Used as the XML element name of each document, as the table name ParseXML matches after
        /// ReadXml, and as the document type in progress and error messages.
        /// </summary>
        public const string DOCUMENTTYPE = "ARAPContra";
        /// <summary>
        /// Passed as the key attribute of each document element; SaveData looks up existing contras
        /// by this column and uses it to link knock-off rows through foreignKey0.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        /// <summary>
        /// Master columns not written as ordinary XML attributes and removed from the master parse
        /// table; filled once in the constructor.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Master columns written in boolean form by XmlDocumentWriter.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML with the master columns that actually appeared in the XML, and
        /// exposed through MasterXMLProvidedColumnList.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        
        /// <summary>
        /// Key and revalue columns excluded from AP knock-off details; the XML identifies the
        /// target document by KnockOffDocNo instead.
        /// </summary>
        private List<string> myAPContraKnockOffExcludeColumn = new List<string>();
        private List<string> myAPContraKnockOffBooleanColumn = new List<string>();
        private List<string> myARContraKnockOffExcludeColumn = new List<string>();
        private List<string> myARContraKnockOffBooleanColumn = new List<string>();
        /// <summary>
        /// Shared by AP and AR details: converts the KnockOffDocType column between codes and
        /// readable names through DocTypeToXML and DocTypeFromXML.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myARAPKnockOffCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();
        
        /// <summary>
        /// Parse result that persists for the life of the instance; ParseXML appends to it and DS
        /// exposes it to the caller, who later hands it to SaveData.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Assigned by WriteXML and ParseXML; LoadData and CreateParseTables read it, so they run
        /// only after one of those public methods has set it.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Running count of new document numbers handed out across ParseXML calls; it restarts at
        /// zero whenever the master parse table holds no rows.
        /// </summary>
        private int myNewDocCount = 0;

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

        public XmlDocConverter_ARAPContra()
        {
            // DocNo sits in this list while also being passed separately as the first attribute to
            // WriteStartElement and RemoveExcludeColumn.
            myMasterExcludeColumn.AddRange(new string[]{"DocKey", XmlDocConverter_ARAPContra.FIRSTATTRIBUTE, "JEKey",
                "SourceKey","SourceType" });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled" });

            // KnockOffDocKey is a database key, so it is dropped; LoadData joins to the target
            // document and supplies its DocNo as KnockOffDocNo in its place.
            myAPContraKnockOffExcludeColumn.AddRange(new string[] { "KnockOffKey", "DocKey", 
                            "KnockOffDocKey", "Revalue" });
            myAPContraKnockOffBooleanColumn.AddRange(new string[] { });

            myARContraKnockOffExcludeColumn.AddRange(new string[] { "KnockOffKey", "DocKey", 
                            "KnockOffDocKey", "Revalue" });
            myARContraKnockOffBooleanColumn.AddRange(new string[] { });

            // For example, an AP knock-off row with KnockOffDocType "PB" is written as "AP
            // Invoice", and "AP Invoice" read back from XML becomes "PB" again.
            myARAPKnockOffCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { 
                            new XmlCustomDataTypeColumnConverter("KnockOffDocType",
                                                  new ToXMLDataTypeDelegate(DocTypeToXML),
                                                  new FromXMLDataTypeDelegate(DocTypeFromXML)) 
                            }
            );

            // Starts with no tables; ParseXML sees the zero table count and calls
            // CreateParseTables on its first run.
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        /// <summary>
        /// Writes one ARAPContra element per document whose DocKey is in keys, then appends the
        /// referenced master records to masterXmlDocInput so the caller can export those
        /// dependencies too.
        /// </summary>
        public void WriteXML(DBSetting dbSetting,XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;
            // Keeps the requested action because a cancelled document overrides it for its own row
            // only.
            XmlAction initialXmlAction = xmlAction;
            DataSet tempDs = this.LoadData(keys);
            // With no master table nothing is written and no dependencies are added.
            if (!tempDs.Tables.Contains("master"))
            {
                return;
            }

            DataTable tempMasterDt = tempDs.Tables["master"];
            // Indexing a missing table returns null, so both detail tables are checked before they
            // are used below.
            DataTable tempApContraKnockOffDt = tempDs.Tables["apContraKnockOff"];
            DataTable tempArContraKnockOffDt = tempDs.Tables["arContraKnockOff"];

            // Each list collects distinct values; Contains skips repeats, and a DBNull column
            // turns into an empty string through ToString, so an empty code can appear once.
            List<string> tempDebtorCodeList = new List<string>();
            List<string> tempCreditorCodeList = new List<string>();
            List<string> tempTempAccNoList = new List<string>();
            List<string> tempJournalTypeList = new List<string>();
            List<string> tempProjNoList = new List<string>();
            List<string> tempDeptNoList = new List<string>();
            List<string> tempCurrencyCodeList = new List<string>();
            List<string> tempUserIDList = new List<string>();

            foreach (DataRow tempMasterRw in tempMasterDt.Rows)
            {
                // Resets the action for each row so that one cancelled document does not make
                // every later document Cancel as well.
                xmlAction = initialXmlAction;
                #region Ensure Dependent Attribute Exist
                if (!tempDebtorCodeList.Contains(tempMasterRw["DebtorCode"].ToString()))
                {
                    tempDebtorCodeList.Add(tempMasterRw["DebtorCode"].ToString());
                }

                if (!tempCreditorCodeList.Contains(tempMasterRw["CreditorCode"].ToString()))
                {
                    tempCreditorCodeList.Add(tempMasterRw["CreditorCode"].ToString());
                }

                if (!tempTempAccNoList.Contains(tempMasterRw["TempAccNo"].ToString()))
                {
                    tempTempAccNoList.Add(tempMasterRw["TempAccNo"].ToString());
                }

                if (!tempJournalTypeList.Contains(tempMasterRw["JournalType"].ToString()))
                {
                    tempJournalTypeList.Add(tempMasterRw["JournalType"].ToString());
                }

                if (!tempProjNoList.Contains(tempMasterRw["ProjNo"].ToString()))
                {
                    tempProjNoList.Add(tempMasterRw["ProjNo"].ToString());
                }

                if (!tempDeptNoList.Contains(tempMasterRw["DeptNo"].ToString()))
                {
                    tempDeptNoList.Add(tempMasterRw["DeptNo"].ToString());
                }

                if (!tempCurrencyCodeList.Contains(tempMasterRw["CurrencyCode"].ToString()))
                {
                    tempCurrencyCodeList.Add(tempMasterRw["CurrencyCode"].ToString());
                }

                // Last-modified and created user IDs go into the same list, so a user who appears
                // in both columns is added once.
                if (!tempUserIDList.Contains(tempMasterRw["LastModifiedUserID"].ToString()))
                {
                    tempUserIDList.Add(tempMasterRw["LastModifiedUserID"].ToString());
                }

                if (!tempUserIDList.Contains(tempMasterRw["CreatedUserID"].ToString()))
                {
                    tempUserIDList.Add(tempMasterRw["CreatedUserID"].ToString());
                }
                #endregion

                // A cancelled document is always written with the Cancel action, whatever action
                // the caller asked for.
                if (CYDETOR.Data.Convert.TextToBoolean(tempMasterRw["Cancelled"]))
                {
                    xmlAction = XmlAction.Cancel;
                }

                // Opens the document element and leaves it open so the knock-off elements below
                // nest inside it; the matching close is after both detail loops.
                XmlDocumentWriter.WriteStartElement(xmlWriter,
                    XmlDocConverter_ARAPContra.DOCUMENTTYPE,
                    XmlDocConverter_ARAPContra.FIRSTATTRIBUTE,
                    xmlAction,
                    tempMasterRw,
                    myMasterExcludeColumn,
                    myMasterBooleanColumn,
                    new List<XmlCustomDataTypeColumnConverter>());

                if (tempApContraKnockOffDt != null)
                {
                    // Picks this document's AP knock-offs by DocKey, inserted unquoted as a
                    // numeric literal, and sorts them by KnockOffKey so the output order is
                    // stable.
                    DataRow[] tempApContraKnockOffRws = tempApContraKnockOffDt.Select("DocKey=" + tempMasterRw["DocKey"].ToString(), "KnockOffKey");
                    foreach (DataRow tempApContraKnockOffRw in tempApContraKnockOffRws)
                    {
                        // Detail elements have no key attribute and always use NoAction; the
                        // custom converter rewrites KnockOffDocType into its readable name.
                        XmlDocumentWriter.WriteStartElement(xmlWriter,
                            "APKnockOffDetail",
                            "",
                            XmlAction.NoAction,
                            tempApContraKnockOffRw,
                            myAPContraKnockOffExcludeColumn,
                            myAPContraKnockOffBooleanColumn,
                            myARAPKnockOffCustomColumnConverter);
                        // Each detail element is closed straight away because it has no child
                        // elements.
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                if (tempArContraKnockOffDt != null)
                {
                    // Same selection as the AP details, against the AR knock-off table.
                    DataRow[] tempArContraKnockOffRws = tempArContraKnockOffDt.Select("DocKey=" + tempMasterRw["DocKey"].ToString(), 
                        "KnockOffKey");
                    foreach (DataRow tempArContraKnockOffRw in tempArContraKnockOffRws)
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter,
                            "ARKnockOffDetail",
                            "",
                            XmlAction.NoAction,
                            tempArContraKnockOffRw,
                            myARContraKnockOffExcludeColumn,
                            myARContraKnockOffBooleanColumn,
                            myARAPKnockOffCustomColumnConverter);
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // Closes the document element opened before the detail loops.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Runs once after all rows, so each dependency type is registered with its full
            // distinct list rather than once per document.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(tempDebtorCodeList, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(tempCreditorCodeList, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(tempProjNoList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(tempDeptNoList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(tempJournalTypeList, ref masterXmlDocInput, "Journal");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(tempCurrencyCodeList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(tempTempAccNoList, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(tempUserIDList, ref masterXmlDocInput, "Users");
        }

        /// <summary>
        /// Reads one XML fragment into myParseDs: master rows go to "master" and knock-off rows to
        /// "apKnockOffDetail" or "arKnockOffDetail".
        /// </summary>
        public void ParseXML(DBSetting dbSetting,System.Xml.XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            // Table creation queries the database, which is why myDBSetting is assigned first.
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }

            // An empty master table means a fresh batch, so the new document counter starts again.
            if (myParseDs.Tables["master"].Rows.Count == 0)
            {
                myNewDocCount = 0;
            }

            DataSet tempDs = new DataSet();
            // ReadXml infers one table per element name, so document and detail elements arrive as
            // tables named ARAPContra, APKnockOffDetail and ARKnockOffDetail.
            tempDs.ReadXml(reader);

            List<string> tempNewDocNoList;
            // ResetNewDocNo receives the running count and returns the updated count, along with
            // the list of new document numbers that the detail tables are parsed with below.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(tempDs, XmlDocConverter_ARAPContra.DOCUMENTTYPE,
                                                    XmlDocConverter_ARAPContra.FIRSTATTRIBUTE, myNewDocCount,out tempNewDocNoList);

            foreach (DataTable tempDt in tempDs.Tables)
            {
                switch (tempDt.TableName)
                {
                    case XmlDocConverter_ARAPContra.DOCUMENTTYPE:
                        // Records which master columns the XML supplied before the rows are
                        // copied.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, tempDt);
                        if (!myParseDs.Tables.Contains("master"))
                        {
                            break;
                        }

                        // The master is parsed with an empty list, whereas detail tables get the
                        // new document number list from ResetNewDocNo.
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], tempDt, new List<string>());

                        break;
                    case "APKnockOffDetail":
                        if (!myParseDs.Tables.Contains("apKnockOffDetail"))
                        {
                            break;
                        }
                        // A missing parse table makes the case break without copying, so those XML
                        // rows are ignored.
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["apKnockOffDetail"], tempDt, tempNewDocNoList);
                        break;
                    case "ARKnockOffDetail":
                        if (myParseDs.Tables.Contains("arKnockOffDetail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["arKnockOffDetail"], tempDt, tempNewDocNoList);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Saves every master row in ds as an ARAP contra through ContraDataAccess; each document
        /// is handled in its own try block, so one failure is logged and the rest continue.
        /// </summary>
        public void SaveData(DBSetting dbSetting,DataSet ds, 
            ProgressSaveTableUpdateDelegate saveProgress, 
            WriteErrorLogDelegate WriteErrorLog, 
            ImportData.ImportCriteria importCriteria)
        {
            List<string> tempIgnoreColumnList = new List<string>();
            List<string> tempHasAndNotToConvertForeignKeyColumnList = new List<string>();
            List<string> tempMasterForeignKeyList = new List<string>();

            bool tempSaveProgressEnabled = saveProgress != null;

            tempIgnoreColumnList.AddRange(new string[]{"ImportAction","KnockOffAmt",
                "RefundAmt",
                "PaymentAmt",
                "LocalPaymentAmt",
                "LocalUnappliedAmount"});

            tempHasAndNotToConvertForeignKeyColumnList.AddRange(new string[] { "foreignKey0" });
            tempMasterForeignKeyList.AddRange(new string[] { "foreignKey0" });

            // Without a master table there is nothing to save.
            if (!ds.Tables.Contains("master"))
                return;

            DataTable tempMasterTb = ds.Tables["master"];
            string tempImportAction;

            // Data access objects are created once and reused for every row; the AP pair validates
            // AP knock-offs and the AR pair validates AR knock-offs.
            CYDETOR.TelroNex.ARAP.Contra.ContraDataAccess tempDA = CYDETOR.TelroNex.ARAP.Contra.ContraDataAccess.Create(dbSetting);
            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess tempAPInvDA = CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess.Create(dbSetting);
            CYDETOR.TelroNex.ARAP.APDN.APDNDataAccess tempAPDNDA = CYDETOR.TelroNex.ARAP.APDN.APDNDataAccess.Create(dbSetting);
            CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess tempARInvDA = CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess.Create(dbSetting);
            CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess tempARDnDA = CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess.Create(dbSetting);

            foreach (DataRow tempMasterRw in tempMasterTb.Rows)
            {
                tempImportAction = "";
                // Only AppException is caught per row; any other exception type leaves the loop
                // and the method.
                try
                {
                    // The number passed with each progress message is the stage: 1 when a document
                    // or detail row starts, 2 for a skipped action, 3 for delete or for the
                    // no-update path.
                    if (saveProgress != null)
                    {
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_ARAPContra.DOCUMENTTYPE, tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString()),
                            1);
                    }
                    // A count above zero means a contra with this DocNo already exists, which
                    // decides between update and new below.
                    object tempObj = dbSetting.ExecuteScalar("SELECT Count(*) FROM ARAPContra WHERE DocNo=?",
                        tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString());
                    // An empty result lets the row go ahead; any other value means the row is
                    // skipped.
                    tempImportAction = XmlDocumentSaveData.ValidateImportAction(tempObj, tempMasterRw["ImportAction"].ToString());
                    if ((tempImportAction != ""))
                    {
                        if (saveProgress != null)
                        {
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_ARAPContra.DOCUMENTTYPE, tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString()),
                                2);
                        }
                        // "Reference" is skipped silently; any other result is a format string
                        // filled with the key column name, the DocNo and the document type, then
                        // logged.
                        if (String.Compare(tempImportAction, XmlAction.Reference.ToString(), true) != 0)
                        {
                            WriteErrorLog(String.Format(tempImportAction, XmlDocConverter_ARAPContra.FIRSTATTRIBUTE,
                                      tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), XmlDocConverter_ARAPContra.DOCUMENTTYPE));
                        }
                        continue;
                    }

                    // The logged-in user is the default; a LastModifiedUserID in the XML replaces
                    // it for the delete, cancel, uncancel and save calls.
                    string tempLoginUserID = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (tempMasterRw["LastModifiedUserID"] != System.DBNull.Value)
                    {
                        tempLoginUserID = tempMasterRw["LastModifiedUserID"].ToString();
                    }

                    CYDETOR.TelroNex.ARAP.Contra.ContraEntity tempContraEnt;
                    if (CYDETOR.Data.Convert.ToInt32(tempObj) > 0)//if record already exist
                    {
                        tempContraEnt = tempDA.GetContra(tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString());

                        // Delete on an existing document removes it by DocKey and skips all field
                        // and knock-off handling.
                        if (String.Compare(tempMasterRw["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (saveProgress != null)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_ARAPContra.DOCUMENTTYPE, tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString()),
                                    3);
                            }
                            tempDA.DeleteContra(tempContraEnt.DocKey,tempLoginUserID);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            // With DoNotUpdateSameDoc set, an existing document keeps its fields
                            // and knock-offs; only Cancel or UnCancel is applied, and then the row
                            // is skipped.
                            if (saveProgress != null)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_ARAPContra.DOCUMENTTYPE, tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString()),
                                    3);
                            }
                            if (String.Compare(tempMasterRw["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                tempDA.CancelContra(tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), tempLoginUserID);
                            }
                            else if (String.Compare(tempMasterRw["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                tempDA.UncancelContra(tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), tempLoginUserID);
                            }
                            continue;
                        }
                    }
                    else if (String.Compare(tempMasterRw["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0
                        || String.Compare(tempMasterRw["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0
                        || String.Compare(tempMasterRw["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                    {
                        // Delete, Cancel and UnCancel need an existing document, so a missing one
                        // is logged as not found instead of being created.
                        WriteErrorLog(String.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc,
                                                tempMasterRw["ImportAction"].ToString(), XmlDocConverter_ARAPContra.DOCUMENTTYPE,
                                                tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString())));
                        continue;
                    }
                    else
                    {
                        // Any other action on a DocNo not found in the database creates a new
                        // contra.
                        tempContraEnt = tempDA.NewContra();
                    }

                    #region save action
                    // The DocNo may still be a "<<New...>>" placeholder at this point; it is kept
                    // until the knock-off rows are matched and is normalised only after that.
                    tempContraEnt.DocNo = tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString();
                    // Fields guarded by DBNull checks keep the entity's existing or default value
                    // when the XML leaves them out; the unguarded string fields become empty
                    // strings instead.
                    if (tempMasterRw["DocDate"] != System.DBNull.Value)
                    {
                        tempContraEnt.DocDate = CYDETOR.Data.Convert.ToDateTime(tempMasterRw["DocDate"]);
                    }
                    tempContraEnt.Description = tempMasterRw["Description"].ToString();
                    if (tempMasterRw["DebtorCode"] != System.DBNull.Value)
                    {
                        tempContraEnt.DebtorCode = tempMasterRw["DebtorCode"].ToString();
                    }
                    if (tempMasterRw["CreditorCode"] != System.DBNull.Value)
                    {
                        tempContraEnt.CreditorCode = tempMasterRw["CreditorCode"].ToString();
                    }
                    if (tempMasterRw["CurrencyCode"] != System.DBNull.Value)
                    {
                        tempContraEnt.CurrencyCode = tempMasterRw["CurrencyCode"].ToString();
                    }
                    if (tempMasterRw["CurrencyRate"] != System.DBNull.Value)
                    {
                        tempContraEnt.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(tempMasterRw["CurrencyRate"]);
                    }
                    // ProjNo and DeptNo take the raw column value, so a DBNull from the XML is
                    // passed through as is.
                    tempContraEnt.ProjNo = tempMasterRw["ProjNo"];
                    tempContraEnt.DeptNo = tempMasterRw["DeptNo"];
                    if (tempMasterRw["TempAccNo"] != System.DBNull.Value)
                    {
                        tempContraEnt.TempAccNo = tempMasterRw["TempAccNo"].ToString();
                    }
                    if (tempMasterRw["JournalType"] != System.DBNull.Value)
                    {
                        tempContraEnt.JournalType = tempMasterRw["JournalType"].ToString();
                    }
                    tempContraEnt.Ref = tempMasterRw["Ref"].ToString();
                    tempContraEnt.RefNo2 = tempMasterRw["RefNo2"].ToString();
                    tempContraEnt.NetTotal = CYDETOR.Data.Convert.ToDecimal(tempMasterRw["NetTotal"]);
                    tempContraEnt.Note = tempMasterRw["Note"].ToString();
                    // Copies the row's user-defined field values into the contra's table.
                    XmlDocumentSaveData.AssignUDF(tempContraEnt.ARAPContraTable, tempMasterRw);

                    // Knock-offs are cleared and rebuilt only from the XML, so updating an
                    // existing document without detail rows leaves it with no knock-offs.
                    tempContraEnt.ClearKnockOff();
                    if (ds.Tables.Contains("apKnockOffDetail"))
                    {
                        // Detail rows are linked by foreignKey0 equal to the DocNo, with quotes
                        // escaped for the filter; this runs before the placeholder rewrite so
                        // "<<New...>>" numbers still match their own details.
                        foreach (DataRow tempRw in ds.Tables["apKnockOffDetail"].Select("foreignKey0='"
                            + StringHelper.ToSingleQuoteString(tempContraEnt.DocNo) + "'"))
                        {
                            if (saveProgress != null)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_ARAPContra.DOCUMENTTYPE, tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString()),
                                    1);
                            }

                            // Turns the readable type back into its code; an unrecognised name
                            // gives "", which KnockOffValidation rejects.
                            string tempDocType = DocTypeFromXML(tempRw["KnockOffDocType"].ToString()).ToString();
                            // A row that fails validation is logged and skipped, but the document
                            // is still saved with its remaining knock-offs.
                            if (KnockOffValidation(tempMasterRw, tempRw, tempAPInvDA, tempAPDNDA
                                , tempDocType, WriteErrorLog))
                            {
                                // Applies the knock-off with the type code, target DocNo, amount
                                // and gain/loss date taken from the detail row.
                                tempContraEnt.KnockOff(tempDocType, tempRw["KnockOffDocNo"].ToString(),
                                    CYDETOR.Data.Convert.ToDecimal(tempRw["Amount"])
                                    , CYDETOR.Data.Convert.ToDBDateTime(tempRw["GainLossDate"]));
                            }
                        }
                    }


                    if (ds.Tables.Contains("arKnockOffDetail"))
                    {
                        foreach (DataRow tempRw in ds.Tables["arKnockOffDetail"].Select("foreignKey0='"
                            + StringHelper.ToSingleQuoteString(tempContraEnt.DocNo) + "'"))
                        {
                            if (saveProgress != null)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_ARAPContra.DOCUMENTTYPE, tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString()),
                                    1);
                            }

                            string tempDocType = DocTypeFromXML(tempRw["KnockOffDocType"].ToString()).ToString();
                            // The AR data access objects go into the same parameter positions as
                            // the AP ones; KnockOffValidation casts them according to the type
                            // code.
                            if (KnockOffValidation(tempMasterRw, tempRw, tempARInvDA, tempARDnDA
                                , tempDocType, WriteErrorLog))
                            {
                                tempContraEnt.KnockOff(tempDocType, tempRw["KnockOffDocNo"].ToString(),
                                    CYDETOR.Data.Convert.ToDecimal(tempRw["Amount"])
                                    , CYDETOR.Data.Convert.ToDBDateTime(tempRw["GainLossDate"]));
                            }
                        }
                    }




                    // Any DocNo that starts with "<<New", such as "<<New1>>", is reduced to the
                    // single form "<<New>>" before saving.
                    if (tempContraEnt.DocNo.ToString().StartsWith("<<New"))
                    {
                        tempContraEnt.DocNo = "<<New>>";
                    }
                    tempDA.SaveContra(tempContraEnt,tempLoginUserID);
                    // Cancel and UnCancel run only after the save, against the DocNo from the XML
                    // row.
                    if (String.Compare(tempMasterRw["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                    {
                        tempDA.CancelContra(tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), tempLoginUserID);
                    }
                    else if (String.Compare(tempMasterRw["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                    {
                        tempDA.UncancelContra(tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), tempLoginUserID);
                    }
                    List<object> tempParameters;
                    string tempSql;

                    // Builds a SET clause and parameters for the created and last-modified columns
                    // from the row; an empty SQL string means there is nothing to update.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(tempMasterRw, out tempParameters, out tempSql);
                    if (tempSql != "")
                    {
                        // The DocNo is added last because it fills the WHERE placeholder that
                        // comes after the SET parameters.
                        tempParameters.Add(tempContraEnt.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update ARAPContra SET " + tempSql + " WHERE DocNo=?"
                            , tempParameters.ToArray());
                    }
                    #endregion save action
                    // Optional pause after each saved document, in milliseconds, set through the
                    // import criteria.
                    if (importCriteria.SleepTime > 0)
                    {
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                    }
                }
                catch (CYDETOR.Application.AppException e)
                {
                    string tempStackMessage = "";
                    // The stack trace goes into the log message only when ShowStackTrack is set;
                    // otherwise that part of the message is empty.
                    if (importCriteria.ShowStackTrack)
                    {
                        tempStackMessage = Localizer.GetString(ImportExportStringId.Code_StackTrack, e.StackTrace);
                    }
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, XmlDocConverter_ARAPContra.DOCUMENTTYPE, tempMasterRw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), e.Message, tempStackMessage));
                }
            }
        }

        /// <summary>
        /// Returns true only when the knock-off row has a document number, a known type code and a
        /// target that loads without error; every failure is written through WriteErrorLog before
        /// false is returned.
        /// </summary>
        private bool KnockOffValidation(DataRow rw, DataRow rwDtl, Object invObject, Object dnObject, string docType, WriteErrorLogDelegate WriteErrorLog)
        {
            bool result = true;
            if (rwDtl["KnockOffDocNo"] == System.DBNull.Value)
            {
                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_KnockOffDocNoCannotBeNull, XmlDocConverter_ARAPContra.DOCUMENTTYPE, rw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString()));
                result = false;
            }
            // An empty docType comes from DocTypeFromXML failing to recognise the name in the XML.
            if (docType == "")
            {
                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_InvalidKnockOffDocType, XmlDocConverter_ARAPContra.DOCUMENTTYPE, rw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), rwDtl["KnockOffDocType"].ToString()));
                result = false;
            }
            else if (docType == "PB")
            {
                // invObject and dnObject are typed as object so one method serves both sides; the
                // cast matches the type code, so AP objects are expected for PB/PD and AR objects
                // for RI/RD.
                CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess invDA = (CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess)invObject;
                try
                {
                   // The loaded invoice is discarded; the call only proves that the document
                   // exists by not throwing.
                   invDA.GetAPInvoice(rwDtl["KnockOffDocNo"].ToString());
                }
                catch (Exception e)
                {
                    // A not-found error is told apart from other failures by searching the
                    // exception message for the localized record-not-found text.
                    if (e.Message.Contains(Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
                    {
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_InvoiceNotFound, XmlDocConverter_ARAPContra.DOCUMENTTYPE, rw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), rwDtl["KnockOffDocNo"].ToString()));
                    }
                    else
                    {
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail, XmlDocConverter_ARAPContra.DOCUMENTTYPE, rw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), e.Message));
                    }
                    result = false;
                }
            }
            else if (docType == "PD")
            {
                CYDETOR.TelroNex.ARAP.APDN.APDNDataAccess dnDA = (CYDETOR.TelroNex.ARAP.APDN.APDNDataAccess)dnObject;
                try
                {
                    // Same existence check, against AP debit notes.
                    dnDA.GetAPDN(rwDtl["KnockOffDocNo"].ToString());
                }
                catch (Exception e)
                {
                    if (e.Message.Contains(Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
                    {
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_DNNotFound, XmlDocConverter_ARAPContra.DOCUMENTTYPE, rw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), rwDtl["KnockOffDocNo"].ToString()));
                    }
                    else
                    {
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail, XmlDocConverter_ARAPContra.DOCUMENTTYPE, rw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), e.Message));
                    }
                    result = false;
                }
            }
            else if (docType == "RI")
            {
                CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess invDA = (CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess)invObject;
                try
                {
                    // Same existence check, against AR invoices.
                    invDA.GetARInvoice(rwDtl["KnockOffDocNo"].ToString());
                }
                catch (Exception e)
                {
                    if (e.Message.Contains(Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
                    {
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_InvoiceNotFound, XmlDocConverter_ARAPContra.DOCUMENTTYPE, rw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), rwDtl["KnockOffDocNo"].ToString()));
                    }
                    else
                    {
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail, XmlDocConverter_ARAPContra.DOCUMENTTYPE, rw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), e.Message));
                    }
                    result = false;
                }
            }
            else if (docType == "RD")
            {
                CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess dnDA = (CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess)dnObject;
                try
                {
                    // Same existence check, against AR debit notes.
                    dnDA.GetARDN(rwDtl["KnockOffDocNo"].ToString());
                }
                catch (Exception e)
                {
                    if (e.Message.Contains(Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
                    {
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_DNNotFound, XmlDocConverter_ARAPContra.DOCUMENTTYPE, rw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), rwDtl["KnockOffDocNo"].ToString()));
                    }
                    else
                    {
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail, XmlDocConverter_ARAPContra.DOCUMENTTYPE, rw[XmlDocConverter_ARAPContra.FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), e.Message));
                    }
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds empty parse tables that carry the database schemas: "top 0" returns columns but
        /// no rows, and the knock-off queries add a leading KnockOffDocNo text column.
        /// </summary>
        private void CreateParseTables()
        {

            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ARAPContra", false));   
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 '' AS KnockOffDocNo, * FROM APContraKnockOff", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 '' AS KnockOffDocNo, * FROM ARContraKnockOff",false));
            
            // Renaming by index depends on the order of the three Add calls above.
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "apKnockOffDetail";
            myParseDs.Tables[2].TableName = "arKnockOffDetail";
            
            // Drops the excluded columns so XML values for them are never copied into the parse
            // tables.
            XmlDocumentParser.RemoveExcludeColumn(
                myMasterExcludeColumn,
                myParseDs.Tables["master"], XmlDocConverter_ARAPContra.FIRSTATTRIBUTE);

            XmlDocumentParser.RemoveExcludeColumn(
                myAPContraKnockOffExcludeColumn,
                myParseDs.Tables["apKnockOffDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(
                myARContraKnockOffExcludeColumn,
                myParseDs.Tables["arKnockOffDetail"], "");

            // foreignKey0 holds the parent DocNo for each detail row; SaveData filters on it to
            // find a document's knock-offs.
            myParseDs.Tables["apKnockOffDetail"].Columns.Add(new DataColumn("foreignKey0"));

            myParseDs.Tables["arKnockOffDetail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Returns a DataSet with the tables "master", "apContraKnockOff" and "arContraKnockOff"
        /// for the given DocKeys, which are the names WriteXML reads.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet resultDs = new DataSet();
            string tempKeysString = "";

            // The keys are joined into one comma-separated string and passed as a single
            // parameter, which List(?) expands in the SQL.
            tempKeysString = StringHelper.IListToCommaString(keys);

            string tempMasterSql = "SELECT * FROM ARAPContra WHERE DocKey IN (SELECT * FROM List(?))";
            // Joins PB rows to APInvoice and PD rows to APDN to get KnockOffDocNo; the left joins
            // keep knock-offs whose target is gone, with a null KnockOffDocNo, and rows of any
            // other type are left out.
            string tempApContraDetailSql = "SELECT i.DocNo AS KnockOffDocNo, p.* FROM APContraKnockOff p " +
                " LEFT OUTER JOIN APInvoice i ON i.DocKey=p.KnockOffDocKey " +
                " WHERE p.DocKey IN (SELECT * FROM List(?)) AND " +
                "p.KnockOffDocType='PB' UNION ALL " +
                "SELECT i.DocNo AS KnockOffDocNo, p.* FROM APContraKnockOff p LEFT OUTER JOIN APDN i " +
                "ON i.DocKey=p.KnockOffDocKey " +
                "WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='PD'";
            // The AR version joins RI rows to ARInvoice and RD rows to ARDN in the same way.
            string tempArContraDetailSql = "SELECT i.DocNo AS KnockOffDocNo, p.* FROM ARContraKnockOff p " +
                " LEFT OUTER JOIN ARInvoice i ON i.DocKey=p.KnockOffDocKey " +
                " WHERE p.DocKey IN (SELECT * FROM List(?)) AND " +
                "p.KnockOffDocType='RI' UNION ALL " +
                "SELECT i.DocNo AS KnockOffDocNo, p.* FROM ARContraKnockOff p LEFT OUTER JOIN ARDN i " +
                "ON i.DocKey=p.KnockOffDocKey " +
                "WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='RD'";

            DataTable tempMasterTb = myDBSetting.GetDataTable(tempMasterSql, false, tempKeysString);
            // Each detail query has two List(?) placeholders, one per UNION branch, so the keys
            // string is passed twice.
            DataTable tempApContraDetailTb = myDBSetting.GetDataTable(tempApContraDetailSql, false, tempKeysString, tempKeysString);
            DataTable tempArContraDetailTb = myDBSetting.GetDataTable(tempArContraDetailSql, false, tempKeysString, tempKeysString); 
            tempMasterTb.TableName = "master";
            tempApContraDetailTb.TableName = "apContraKnockOff";
            tempArContraDetailTb.TableName = "arContraKnockOff";
            
            if (tempMasterTb != null)
            {
                resultDs.Tables.Add(tempMasterTb);
            }

            if (tempApContraDetailTb != null)
            {
                resultDs.Tables.Add(tempApContraDetailTb);
            }
            if (tempArContraDetailTb != null)
            {
                resultDs.Tables.Add(tempArContraDetailTb);
            }
            return resultDs;
        }

        /// <summary>
        /// Maps a stored type code to its readable XML name with an exact, case-sensitive match;
        /// for example "RD" becomes "AR Debit Note", and any other code becomes "".
        /// </summary>
        private string DocTypeToXML(object obj)
        {
            string tempResult = "";
            if (obj.ToString() == "RI")
            {
                tempResult = "AR Invoice";
            }
            else if (obj.ToString() == "RD")
            {
                tempResult = "AR Debit Note";
            }
            else if (obj.ToString() == "PB")
            {
                tempResult = "AP Invoice";
            }
            else if (obj.ToString() == "PD")
            {
                tempResult = "AP Debit Note";
            }
            return tempResult;
        }

        /// <summary>
        /// Reverse of DocTypeToXML, ignoring case: "ap invoice" gives "PB"; an unknown name gives
        /// "", which KnockOffValidation logs as an invalid type.
        /// </summary>
        private object DocTypeFromXML(string str)
        {
            object tempResult = "";
            if (String.Compare(str, "AR Invoice",true) == 0)
            {
                tempResult = "RI";
            }
            else if (String.Compare(str, "AR Debit Note",true) == 0)
            {
                tempResult = "RD";
            }
            else if (String.Compare(str, "AP Invoice",true) == 0)
            {
                tempResult = "PB";
            }
            else if (String.Compare(str, "AP Debit Note",true) == 0)
            {
                tempResult = "PD";
            }
            return tempResult;
        }
    }
}
