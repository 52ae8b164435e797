/*
 * Moves AP credit notes (APCN) between database rows and XML for import and export. WriteXML gets
 * master, detail and knock-off rows for the given DocKey values from LoadData. It writes one
 * document element per master row, with nested Detail and KnockOffDetail elements, and collects
 * the referenced master-data codes. ParseXML can be called many times on one instance: each call
 * adds its XML to myParseDs, whose table shapes come from CreateParseTables on the first call.
 * SaveData then goes through the parsed master rows and, for each one, deletes, cancels, creates
 * or updates the credit note, rebuilds its details and knock-offs, and saves. DocTypeToXML and
 * DocTypeFromXML turn the stored knock-off codes into readable labels and back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APDN;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
    /// <summary>
    /// One instance keeps parse state across ParseXML calls, so the same instance should be used to
    /// parse every file of a batch and to expose the result through DS.
    /// </summary>
    public class XmlDocConverter_APCN : IXmlDocumentConverter
    {
        /// <summary>
        /// Holds the master, detail and knockOffDetail parse tables. It stays empty until the first
        /// ParseXML call builds them, and then every later parse adds rows to it.
        /// </summary>
        DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML and read by LoadData and CreateParseTables. SaveData reads
        /// the login user through this field rather than its own dbSetting argument, so one of
        /// those two methods must have run first.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Running count of new document numbers handed to ResetNewDocNo. ParseXML resets it to
        /// zero while the master parse table has no rows, so numbering starts again for a fresh
        /// batch.
        /// </summary>
        int myNewDocCount;
        //key columns
        public const string DOCUMENTTYPE = "APCN";
        /// <summary>
        /// Key that identifies a document across XML, parse tables and SQL lookups. It is passed to
        /// RemoveExcludeColumn along with the master table, even though DocNo is also on the master
        /// exclude list.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// Holds the master columns that appeared in the most recently parsed XML. SaveData hands
        /// it to UpdateRow.
        /// </summary>
        public List<string> MasterXMLProvidedColumnList 
        {
            get { return myMasterXMLProvidedColumns; }
        }

        /// <summary>
        /// Exclude lists name columns left out when writing XML and removed from the parse tables;
        /// the boolean lists mark columns the writer and UpdateRow handle as flags.
        /// </summary>
        List<string> myMasterExcludeColumn = new List<string>();
        List<string> myMasterBooleanColumn = new List<string>();
        List<string> myMasterXMLProvidedColumns = new List<string>();

        List<string> myDetailExcludeColumn = new List<string>();
        List<string> myDetailBooleanColumn = new List<string>();

        /// <summary>
        /// Knock-off rows drop their internal keys. The target document is carried instead by the
        /// KnockOffDocNo column that LoadData joins in and CreateParseTables adds.
        /// </summary>
        List<string> myKnockOffDetailExcludeColumn = new List<string>();
        List<string> myKnockOffDetailBooleanColumn = new List<string>();
        

        /// <summary>
        /// Only KnockOffDocType gets a custom converter, so it is written as a label and read back
        /// as a code.
        /// </summary>
        List<XmlCustomDataTypeColumnConverter> myKnockOffCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        public XmlDocConverter_APCN()
        {
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", "DocNo", "JEKey", "SourceType", "SourceKey"});
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "IsJournal", "InclusiveTax"});
 
            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "DtlKey" });
            // Detail rows declare no boolean columns.
            myDetailBooleanColumn.AddRange(new string[] { });

            myKnockOffDetailExcludeColumn.AddRange(new string[] { "DocKey", "Revalue", "KnockOffKey", "KnockOffDocKey" });

            myKnockOffCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[]  
            { 
                new XmlCustomDataTypeColumnConverter("KnockOffDocType", DocTypeToXML, DocTypeFromXML)
            });

            // Left empty here on purpose; CreateParseTables fills it once a DBSetting is known.
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }


        /// <summary>
        /// keys are DocKey values. xmlAction is the default action for each document, but a
        /// cancelled document is written with Cancel. Distinct referenced codes are added to
        /// masterXmlDocInput so the caller can export those records as well.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;
            XmlAction currentAction = xmlAction;

            // If LoadData returned no master table, nothing is written and masterXmlDocInput is
            // left unchanged.
            DataSet ds = LoadData(keys);
            if (!ds.Tables.Contains("master"))
                return;
            
            DataTable masterTable = ds.Tables["master"];
            DataTable detailTable = ds.Tables["detail"];
            DataTable knockOffDetailTable = ds.Tables["knockOffDetail"];

            // One list per kind of referenced master data. The Contains checks keep each code only
            // once, in the order it was first seen.
            List<string> creditorList = new List<string>();
            List<string> journalList = new List<string>();
            List<string> cnTypeList = new List<string>();
            List<string> currencyList = new List<string>();
            List<string> userList = new List<string>();
            List<string> accNoList = new List<string>();
            List<string> projNoList = new List<string>();
            List<string> deptNoList = new List<string>();
            List<string> taxTypeList = new List<string>();

            foreach (DataRow masterRow in masterTable.Rows)
            {
                // The action is reset for each row so that a Cancel set for one cancelled document
                // does not carry over to the next.
                currentAction = xmlAction;
                if (!creditorList.Contains(masterRow["CreditorCode"].ToString()))
                    creditorList.Add(masterRow["CreditorCode"].ToString());
                if (!journalList.Contains(masterRow["JournalType"].ToString()))
                    journalList.Add(masterRow["JournalType"].ToString());
                if (!cnTypeList.Contains(masterRow["CNType"].ToString()))
                    cnTypeList.Add(masterRow["CNType"].ToString());
                if (!currencyList.Contains(masterRow["CurrencyCode"].ToString()))
                    currencyList.Add(masterRow["CurrencyCode"].ToString());
                // Both the last-modified user and the creating user go into the same user list.
                if (!userList.Contains(masterRow["LastModifiedUserID"].ToString()))
                    userList.Add(masterRow["LastModifiedUserID"].ToString());
                if (!userList.Contains(masterRow["CreatedUserID"].ToString()))
                    userList.Add(masterRow["CreatedUserID"].ToString());

                // A cancelled document is exported with the Cancel action, so an import of this
                // XML cancels it after saving.
                if (Convert.TextToBoolean(masterRow["Cancelled"]))
                    currentAction = XmlAction.Cancel;

                // Opens the document element. It stays open until the WriteEndElement after the
                // child loops, so Detail and KnockOffDetail elements end up nested inside it.
                XmlDocumentWriter.WriteStartElement(xmlWriter, XmlDocConverter_APCN.DOCUMENTTYPE, XmlDocConverter_APCN.FIRSTATTRIBUTE, currentAction, masterRow, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (detailTable != null)
                {
                    // Detail rows are chosen by numeric DocKey (for example "DocKey=15") and
                    // sorted by seq, so the XML keeps the line order.
                    foreach (DataRow detailRow in detailTable.Select("DocKey=" + masterRow["DocKey"].ToString(), "seq"))
                    {
                        if (!accNoList.Contains(detailRow["AccNo"].ToString()))
                            accNoList.Add(detailRow["AccNo"].ToString());
                        if (!projNoList.Contains(detailRow["ProjNo"].ToString()))
                            projNoList.Add(detailRow["ProjNo"].ToString());
                        if (!deptNoList.Contains(detailRow["DeptNo"].ToString()))
                            deptNoList.Add(detailRow["DeptNo"].ToString());
                        if (!taxTypeList.Contains(detailRow["TaxType"].ToString()))
                            taxTypeList.Add(detailRow["TaxType"].ToString());

                        // Each Detail element is closed straight away because it has no children.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                if (knockOffDetailTable != null)
                {
                    // Knock-off rows are sorted by KnockOffKey and written through the custom
                    // converter, so KnockOffDocType appears as a label such as AP Invoice.
                    foreach (DataRow knockOffDetailRow in knockOffDetailTable.Select("DocKey=" + masterRow["DocKey"].ToString(), "KnockOffKey"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "KnockOffDetail", "", XmlAction.NoAction, knockOffDetailRow, myKnockOffDetailExcludeColumn, myKnockOffDetailBooleanColumn, myKnockOffCustomColumnConverter);
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Each distinct code list is registered under the name of the master-data type it
            // refers to.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditorList, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(journalList, ref masterXmlDocInput, "Journal");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(cnTypeList, ref masterXmlDocInput, "CNType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(accNoList, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projNoList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNoList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypeList, ref masterXmlDocInput, "TaxType");
        }
        
        /// <summary>
        /// Each call adds one XML stream to myParseDs; nothing is saved until SaveData runs on DS.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;
            //create tables
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            // An empty master table means this is the first file of a batch, so new-document
            // numbering starts again from zero.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;
            

            //Create empty dataset for reading reader
            DataSet xmlSet = new DataSet();            
            // ReadXml infers the tables from the element names, so the master table is named APCN
            // and the children Detail and KnockOffDetail.
            xmlSet.ReadXml(reader);

            // Only third-party XML has its detail Seq values rebuilt; XML written by WriteXML
            // keeps its own seq.
            if (xmlCreator == XmlCreator.ThirdParty)
            {
                if (xmlSet.Tables.Contains("Detail"))
                    XmlDocConverterHelper.ResetSeq(xmlSet.Tables["Detail"]);
            }

            List<string> changedKeyList;
            // Gives new documents their numbers and returns the keys it changed. Detail and
            // KnockOffDetail parsing get that list, while master parsing gets an empty one.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(xmlSet, XmlDocConverter_APCN.DOCUMENTTYPE, XmlDocConverter_APCN.FIRSTATTRIBUTE, myNewDocCount, out changedKeyList);

            // Tables whose names match none of the three cases are ignored.
            foreach (DataTable xmlTable in xmlSet.Tables)
            {
                switch(xmlTable.TableName)
                {
                    case XmlDocConverter_APCN.DOCUMENTTYPE:
                        // Records which master columns this XML actually provided, before its rows
                        // are merged in.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, xmlTable);
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], xmlTable, new List<string>());
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], xmlTable, changedKeyList);
                        break;
                    case "KnockOffDetail":
                        if (myParseDs.Tables.Contains("knockOffDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["knockOffDetail"], xmlTable, changedKeyList);
                        break;
                }
            }
        }


        /// <summary>
        /// Each master row is handled separately. An AppException for one row is logged and the
        /// loop goes on to the next; any other exception ends the whole save. Progress codes 1, 2
        /// and 3 go with importing a document or line, skipping a document, and delete, cancel or
        /// uncancel.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> amtManualXMLTagNameList = new List<string>();
            List<string> masterXMLTagIgnoreList = new List<string>();
            List<string> detailXMLTagIgnoreList = new List<string>();

            bool hasProgressEvent = (saveProgress != null);

            // These tag names are handed to UpdateRow as the manual-amount list; they include
            // ImportAction and totals, and LocalNetTotal is also handled separately further down.
            amtManualXMLTagNameList.AddRange(new string[] { "ImportAction", "KnockOffAmt", "RefundAmt", "Total", "LocalTotal", "Tax", "LocalTax", "TaxCurrencyTax", "NetTotal", "LocalNetTotal", "LocalTaxableAmt", "TaxCurrencyTaxableAmt" });
            detailXMLTagIgnoreList.AddRange(new string[] { "foreignKey0", "Seq" });
            masterXMLTagIgnoreList.AddRange(new string[] { "foreignKey0" });

            if (!ds.Tables.Contains("master"))
                return;

            DataTable masterTable = ds.Tables["master"];
            string errorMsg = "";
            // The data-access objects are created once and reused for every document and
            // knock-off.
            APCNDataAccess apCNDA = APCNDataAccess.Create(dbSetting);
            APInvoiceDataAccess apInvoiceDA = APInvoiceDataAccess.Create(dbSetting);
            APDNDataAccess apDNDA = APDNDataAccess.Create(dbSetting);

            apCNDA.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;

            foreach (DataRow dr in masterTable.Rows)
            {
                // Cleared for each row so a message from the previous document is not reused.
                errorMsg = "";
                try
                {
                    if (hasProgressEvent)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                    // Counts existing credit notes with this DocNo. ValidateImportAction compares
                    // that count with the requested action, and a non-empty result means the row
                    // is skipped.
                    object recordCount = dbSetting.ExecuteScalar("SELECT Count(*) FROM APCN WHERE DocNo=?", dr[FIRSTATTRIBUTE].ToString());
                    errorMsg = XmlDocumentSaveData.ValidateImportAction(recordCount, dr["ImportAction"].ToString());

                    if (errorMsg != "")
                    {
                        if (hasProgressEvent)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 2);

                        // A result equal to "Reference" is skipped without a log entry; any other
                        // result is a format string filled with the key name, key value and
                        // document type.
                        if (String.Compare(errorMsg, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(String.Format(errorMsg, XmlDocConverter_APCN.FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), XmlDocConverter_APCN.DOCUMENTTYPE));
                        continue;
                    }

                    // The login user is the default for saving, cancelling and uncancelling,
                    // unless the row has its own LastModifiedUserID. Delete always uses the login
                    // user.
                    string loginUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

                    if (dr["LastModifiedUserID"] != DBNull.Value)
                        loginUserID = dr["LastModifiedUserID"].ToString();

                    APCNEntity cNEntity;
                    //CN is in database
                    if (Convert.ToInt32(recordCount) > 0)
                    {
                        cNEntity = apCNDA.GetAPCN(dr[FIRSTATTRIBUTE].ToString());

                        //See whether we need to delete
                        if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (hasProgressEvent)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);
                            apCNDA.DeleteAPCN(dr[FIRSTATTRIBUTE].ToString(), UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (hasProgressEvent)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);

                            if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                apCNDA.CancelAPCN(dr[FIRSTATTRIBUTE].ToString(), loginUserID);
                            else if (String.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                apCNDA.UncancelAPCN(dr[FIRSTATTRIBUTE].ToString(), loginUserID);
                            continue;
                        }
                    }
                    //CN is not in database
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so for a missing
                        // one they are logged and the row is skipped.
                        if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 || 
                            String.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 || 
                            String.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0 
                            )
                        {
                            WriteErrorLog(String.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dr["ImportAction"].ToString(), XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        //Create New CN
                        cNEntity = apCNDA.NewAPCN();
                    }

                    //Update Master XML to Entity
                    XmlDocumentSaveData.UpdateRow(cNEntity.APCNTable.Rows[0], dr, amtManualXMLTagNameList, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);
                    //Clear Detail
                    cNEntity.ClearDetails();
                    cNEntity.ClearKnockOff();

                    //Update Detail XML to Entity 
                    Hashtable cNDetailTable = new Hashtable();
                    // AutoValue stays off while the detail lines are filled and is switched back
                    // on before the tax adjustment.
                    cNEntity.AutoValue = false;
                    if (ds.Tables.Contains("detail"))
                    {
                        // Detail rows are linked to their document by foreignKey0 holding the
                        // DocNo, quoted with ToSingleQuoteString, and sorted by Seq.
                        foreach (DataRow detailRow in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(cNEntity.DocNo) + "'", "Seq"))
                        {
                            if (hasProgressEvent)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                            
                            APCNDTLEntity cnDetailEntity = cNEntity.NewDetail();
                            // AccNo, Amount, TaxableAmt and ToAccountRate are set only when not
                            // DBNull. DeptNo, ProjNo and TaxType are assigned as they stand, null
                            // included.
                            if (detailRow["AccNo"] != DBNull.Value)
                                cnDetailEntity.AccNo = detailRow["AccNo"].ToString();

                            if (detailRow["Amount"] != DBNull.Value)
                                cnDetailEntity.Amount = Convert.ToDecimal(detailRow["Amount"]);

                            cnDetailEntity.DeptNo = detailRow["DeptNo"];
                            cnDetailEntity.Description = detailRow["Description"].ToString();
                            cnDetailEntity.ProjNo = detailRow["ProjNo"];

                            if (detailRow["TaxableAmt"] != DBNull.Value)
                                cnDetailEntity.TaxableAmt = Convert.ToDecimal(detailRow["TaxableAmt"]);

                            cnDetailEntity.TaxType = detailRow["TaxType"];

                            // TaxRate needs both the column and a value; TaxAdjustment and
                            // LocalTaxAdjustment only need the column to be present in the XML.
                            if (detailRow.Table.Columns.Contains("TaxRate") && detailRow["TaxRate"] != DBNull.Value)
                                cnDetailEntity.TaxRate = Convert.ToDecimal(detailRow["TaxRate"]);

                            if (detailRow.Table.Columns.Contains("TaxAdjustment"))
                                cnDetailEntity.TaxAdjustment = Convert.ToDecimal(detailRow["TaxAdjustment"]);

                            if (detailRow.Table.Columns.Contains("LocalTaxAdjustment"))
                                cnDetailEntity.LocalTaxAdjustment = Convert.ToDecimal(detailRow["LocalTaxAdjustment"]);

                            if (detailRow["ToAccountRate"] != DBNull.Value)
                                cnDetailEntity.ToAccountRate = Convert.ToDecimal(detailRow["ToAccountRate"]);

                            XmlDocumentSaveData.AssignUDF(cnDetailEntity.APCNDTLTable, detailRow);

                            // Maps each new DtlKey to its source XML row, so AdjustTaxAmount can
                            // match every entity line with the values it came from.
                            if (!cNDetailTable.Contains(cnDetailEntity.DtlKey))
                                cNDetailTable.Add(cnDetailEntity.DtlKey, detailRow);
                        }
                    }
                    cNEntity.AutoValue = true;
                    XmlDocumentSaveData.AdjustTaxAmount(cNEntity.APCNDTLTable, cNDetailTable);
                    // The XML LocalNetTotal replaces the computed one only when they differ by
                    // 0.05 or less. For example, computed 100.02 and XML 100.00 give a diff of
                    // -0.02, so 100.00 is used; XML 100.10 gives 0.08, so the computed value
                    // stays.
                    if (importCriteria.ImportLocalNetTotal && dr.Table.Columns.Contains("LocalNetTotal"))
                    {
                        decimal netTotal = Convert.ToDecimal(dr["LocalNetTotal"]);
                        decimal diff = netTotal - cNEntity.LocalNetTotal;
                        if (diff >= -0.05M && diff <= 0.05M)
                        {
                            cNEntity.LocalNetTotal = netTotal;
                        }
                    }

                    // The XML document number is kept here because the knock-off rows are linked
                    // to it, while the saved document may carry a different number.
                    string cNDocNo = cNEntity.DocNo;
                    // A temporary number beginning with "<<New" is reset to "<<New>>" before the
                    // first save.
                    if (cNEntity.DocNo.ToString().StartsWith("<<New"))
                        cNEntity.DocNo = "<<New>>";
                    // This first save stores the master and its details; knock-offs are applied
                    // afterwards and the document is saved a second time.
                    apCNDA.SaveAPCN(cNEntity, loginUserID);

                    //KnockOff
                    if (ds.Tables.Contains("knockOffDetail"))
                    {
                        // Knock-off rows are found by the XML document number kept in cNDocNo, not
                        // by the number given on save.
                        foreach (DataRow detailRow in ds.Tables["knockOffDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(cNDocNo) + "'"))
                        {
                            if (hasProgressEvent)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                            // The label is turned back into PB or PD; a label it does not know
                            // gives an empty string, which is logged as an invalid type.
                            string amtKnockOffDocType = DocTypeFromXML(detailRow["KnockOffDocType"].ToString()).ToString();
                            decimal amtKnockOff = Convert.ToDecimal(detailRow["Amount"]);
                            // The requested amount is kept for messages, while amtKnockOffReal may
                            // be lowered to the outstanding balance.
                            decimal amtKnockOffReal = amtKnockOff;

                            if (amtKnockOffDocType == "")
                            {
                                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_InvalidKnockOffDocType, XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), detailRow["KnockOffDocNo"].ToString(), detailRow["KnockOffDocType"].ToString()));
                                continue;
                            }
                            //KnockOff APInvoice
                            else if (amtKnockOffDocType == "PB")
                            {
                                decimal amtSourceOutstanding;
                                // Fetching the invoice only checks that it exists. A failure whose
                                // message contains the localized record-not-found text gets its
                                // own not-found log; others log the exception message. In both
                                // cases the line is skipped.
                                try
                                {
                                    apInvoiceDA.GetAPInvoice(detailRow["KnockOffDocNo"].ToString());
                                }
                                catch (Exception ex)
                                {
                                    if (ex.Message.Contains(Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
                                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_InvoiceNotFound, XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), detailRow["KnockOffDocNo"].ToString(), detailRow["KnockOffDocNo"].ToString()));
                                    else
                                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail, XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), detailRow["KnockOffDocNo"].ToString(), ex.Message));
                                    continue;
                                }

                                amtSourceOutstanding  = apInvoiceDA.GetOutstanding(detailRow["KnockOffDocNo"].ToString());
                                // The amount is capped at the outstanding balance. For example,
                                // asking for 500 against 300 outstanding logs a partial knock-off
                                // and applies 300; against 0 outstanding it logs a failure and
                                // sets the amount to 0.
                                if (amtKnockOffReal > amtSourceOutstanding)
                                {
                                    if (amtSourceOutstanding > 0)
                                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_OnlyKnockOff_Invoice, XmlDocConverter_APCN.DOCUMENTTYPE, cNDocNo, amtKnockOff, amtSourceOutstanding, detailRow["KnockOffDocNo"].ToString(), amtSourceOutstanding));
                                    else
                                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOff_Invoice, XmlDocConverter_APCN.DOCUMENTTYPE, cNDocNo, amtKnockOff, amtSourceOutstanding, detailRow["KnockOffDocNo"].ToString()));
                                    amtKnockOffReal = amtSourceOutstanding;
                                }
                            }
                            //KnockOff APDN
                            else if (amtKnockOffDocType == "PD")
                            {
                                // Same existence check and capping as for invoices, using the
                                // debit-note access object and messages.
                                try
                                {
                                    apDNDA.GetAPDN(detailRow["KnockOffDocNo"].ToString());
                                }
                                catch (Exception ex)
                                {
                                    if (ex.Message.Contains(Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
                                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_DNNotFound, XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), detailRow["KnockOffDocNo"].ToString(), detailRow["KnockOffDocNo"].ToString()));
                                    else
                                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail, XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), detailRow["KnockOffDocNo"].ToString(), ex.Message));
                                    continue;
                                }

                                decimal amtSourceOutstanding = apDNDA.GetOutstanding(detailRow["KnockOffDocNo"].ToString());
                                if (amtKnockOffReal > amtSourceOutstanding)
                                {
                                    if (amtSourceOutstanding > 0)
                                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_OnlyKnockOff_DN, XmlDocConverter_APCN.DOCUMENTTYPE, cNDocNo, amtKnockOff, amtSourceOutstanding, detailRow["KnockOffDocNo"].ToString(), amtSourceOutstanding));
                                    else
                                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOff_DN, XmlDocConverter_APCN.DOCUMENTTYPE, cNDocNo, amtKnockOff, amtSourceOutstanding, detailRow["KnockOffDocNo"].ToString()));
                                    amtKnockOffReal = amtSourceOutstanding;
                                }
                            }

                            // Only a positive amount is knocked off, so lines capped at zero are
                            // skipped silently here; GainLossDate supplies the knock-off date.
                            if (amtKnockOffReal > 0)
                                cNEntity.KnockOff(amtKnockOffDocType, detailRow["KnockOffDocNo"].ToString(), amtKnockOffReal, Convert.ToDBDateTime(detailRow["GainLossDate"]));
                        }
                    }
                    // Second save, which stores the knock-offs added above.
                    apCNDA.SaveAPCN(cNEntity, loginUserID);

                    // Cancel and UnCancel are applied only after the document has been saved with
                    // its full content.
                    if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                        apCNDA.CancelAPCN(dr[FIRSTATTRIBUTE].ToString(), loginUserID);
                    else if (String.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        apCNDA.UncancelAPCN(dr[FIRSTATTRIBUTE].ToString(), loginUserID);

                    //Update the user and time
                    List<object> args;
                    string sql;
                    // Builds a SET clause and its arguments from the row's created and
                    // last-modified fields; an empty clause means no update is needed.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dr, out args, out sql);
                    if (sql != "")
                    {
                        // The saved DocNo is added as the last argument, matching the WHERE
                        // DocNo=? placeholder.
                        args.Add(cNEntity.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update APCN SET "+ sql+ " WHERE DocNo=?", args.ToArray());
                    }

                    // An optional pause after each document, taken only when the row saved without
                    // an AppException.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                    
                }
                catch (AppException ex)
                {
                    // The stack trace is added to the log only when the import criteria ask for
                    // it.
                    string customStackTrack = "";
                    if (importCriteria.ShowStackTrack)
                        customStackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave_CreditorCode, XmlDocConverter_APCN.DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), dr["CreditorCode"].ToString(), ex.Message, customStackTrack));
                }
            }            
        }

        /// <summary>
        /// Builds empty parse tables from the database schema with "top 0" queries. The tables are
        /// renamed by index, so the order of the three Adds must match the names that follow.
        /// </summary>
        void CreateParseTables()
        {
            //Get the empty table and remove key column
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM APCN", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM APCNDtl", false));
            // Adds an empty KnockOffDocNo column in front of the knock-off columns, so a parsed
            // row can hold the target document number in place of its internal key.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 '' AS KnockOffDocNo, * FROM APCNKnockOff", false));
            

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables[2].TableName = "knockOffDetail";

            // Removes the excluded columns so the parse tables only carry what the XML can supply.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], XmlDocConverter_APCN.FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"]);
            XmlDocumentParser.RemoveExcludeColumn(myKnockOffDetailExcludeColumn, myParseDs.Tables["knockOffDetail"]);


            //Add necessary column for linking table in XML only 
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["knockOffDetail"].Columns.Add(new DataColumn("foreignKey0"));
        }


        /// <summary>
        /// The keys are joined into one comma string and passed as the single parameter of each
        /// List(?) subquery.
        /// </summary>
        DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string keyString = "";

            keyString = StringHelper.IListToCommaString(keys);

            string sqlAPCN = "SELECT * FROM APCN WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlAPCNDetail = "SELECT * FROM APCNDtl WHERE DocKey IN (SELECT * FROM List(?))";
            // Joins knock-offs to APInvoice for PB rows and to APDN for PD rows to get the target
            // DocNo. Rows of any other type are not returned, and the key string is bound once for
            // each half of the UNION.
            string sqlAPCNKnockOff = @"SELECT i.DocNo AS KnockOffDocNo, p.* FROM APCNKnockOff p LEFT OUTER JOIN APInvoice i ON i.DocKey=p.KnockOffDocKey WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='PB'
UNION ALL SELECT i.DocNo AS KnockOffDocNo, p.* FROM APCNKnockOff p LEFT OUTER JOIN APDN i ON i.DocKey=p.KnockOffDocKey WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='PD'";

            DataTable masterTable = myDBSetting.GetDataTable(sqlAPCN, false, keyString);
            DataTable detailTable = myDBSetting.GetDataTable(sqlAPCNDetail, false, keyString);
            DataTable knockOffDetailTable = myDBSetting.GetDataTable(sqlAPCNKnockOff, false, keyString, keyString);

            // These names are the ones WriteXML looks up.
            masterTable.TableName = "master";
            detailTable.TableName = "detail";
            knockOffDetailTable.TableName = "knockOffDetail";

            if (masterTable != null)
                ds.Tables.Add(masterTable);
            if (detailTable != null)
                ds.Tables.Add(detailTable);
            if (knockOffDetailTable != null)
                ds.Tables.Add(knockOffDetailTable);            

            return ds;
        }

        /// <summary>
        /// Maps the stored code to a label: PB becomes AP Invoice and PD becomes AP Debit Note; any
        /// other code gives an empty string.
        /// </summary>
        string DocTypeToXML(object obj)
        {
            string convertObj = "";
            if (obj.ToString() == "PB")
            {
                convertObj = "AP Invoice";
            }
            else if (obj.ToString() == "PD")
            {
                convertObj = "AP Debit Note";
            }

            return convertObj;
        }

        /// <summary>
        /// The reverse mapping ignores case, so "ap invoice" gives PB. An unknown label gives an
        /// empty string, which SaveData rejects as an invalid knock-off type.
        /// </summary>
        object DocTypeFromXML(string str)
        {
            object convertObj = "";
            if (String.Compare(str, "AP Invoice", true) == 0)
            {
                convertObj = "PB";
            }
            else if (String.Compare(str, "AP Debit Note", true) == 0)
            {
                convertObj = "PD";
            }

            return convertObj;
        }
    }
}
