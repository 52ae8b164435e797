/*
 * Moves ARDN documents, each a master row with its detail rows, between the database and XML.
 * WriteXML reads the rows for the given DocKeys and writes one element per master row with nested
 * Detail elements. It also collects the distinct codes those rows refer to into masterXmlDocInput.
 * ParseXML adds incoming XML to the "master" and "detail" tables in myParseDs across calls, and a
 * running counter renumbers new documents. SaveData walks a parsed master table and, per
 * ImportAction, deletes, cancels, skips, creates or updates each document, rebuilds its details,
 * saves it and then stamps the created and modified fields. SaveData takes the login user from
 * myDBSetting, which only WriteXML and ParseXML assign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ImportExport.ImportData;
using System.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARDN;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
    public class XmlDocConverter_ARDN : IXmlDocumentConverter
    {
        /// <summary>
        /// Holds the "master" and "detail" tables built by CreateParseTables; rows from every
        /// ParseXML call build up here and are exposed through DS.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;
        /// <summary>
        /// Running count of new documents passed to ResetNewDocNo and replaced by its result;
        /// ParseXML sets it back to zero whenever the master parse table has no rows.
        /// </summary>
        private int myNewDocCount;

        public const string DOCUMENTTYPE = "ARDN";
        public const string FIRSTATTRIBUTE = "DocNo";

        /// <summary>
        /// Master column lists passed to XmlDocumentWriter when writing, to RemoveExcludeColumn
        /// when building the parse tables, and (the boolean list) to UpdateRow when saving.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ConvertDataColumnToList from the parsed master table, then handed to UpdateRow
        /// in SaveData.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Detail column lists used only when writing detail elements and when trimming the detail
        /// parse table.
        /// </summary>
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS
        {
            get { return myParseDs; }
        }

        public System.Collections.Generic.List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        public XmlDocConverter_ARDN()
        {
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "SourceKey", "SourceType", "JEKey" });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "IsJournal", "InclusiveTax" });

            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "DtlKey" });

            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        /// <summary>
        /// The caller's masterXmlDocInput list is extended in place with the codes gathered here;
        /// if LoadData returns no "master" table, nothing is written or added.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, System.Xml.XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;

            XmlAction currXmlAction = xmlAction;

            DataSet ds = LoadData(keys);
            if (!ds.Tables.Contains("master")) return;

            DataTable dt = ds.Tables["master"];
            DataTable dtDtl = ds.Tables["detail"];

            // Each list gathers distinct code values; the Contains check before Add keeps every
            // value to one entry, so a debtor used by ten documents is listed once.
            List<string> debtorTable = new System.Collections.Generic.List<string>();
            List<string> journalTable = new System.Collections.Generic.List<string>();
            List<string> ardnTypeTable = new System.Collections.Generic.List<string>();
            List<string> paymentTermTable = new System.Collections.Generic.List<string>();
            List<string> salesAgentTable = new System.Collections.Generic.List<string>();
            List<string> currencyTable = new System.Collections.Generic.List<string>();
            List<string> userTable = new System.Collections.Generic.List<string>();
            List<string> accTable = new System.Collections.Generic.List<string>();
            List<string> taxTable = new System.Collections.Generic.List<string>();
            List<string> projTable = new System.Collections.Generic.List<string>();
            List<string> deptTable = new System.Collections.Generic.List<string>();

            foreach (DataRow dr in dt.Rows)
            {
                // Reset on every row so that a Cancel chosen for one cancelled document does not
                // carry over to the next row.
                currXmlAction = xmlAction;

                if (!debtorTable.Contains(dr["DebtorCode"].ToString()))
                    debtorTable.Add(dr["DebtorCode"].ToString());

                if (!journalTable.Contains(dr["JournalType"].ToString()))
                    journalTable.Add(dr["JournalType"].ToString());

                if (!ardnTypeTable.Contains(dr["DNType"].ToString()))
                    ardnTypeTable.Add(dr["DNType"].ToString());

                if (!paymentTermTable.Contains(dr["DisplayTerm"].ToString()))
                    paymentTermTable.Add(dr["DisplayTerm"].ToString());

                if (!salesAgentTable.Contains(dr["salesAgent"].ToString()))
                    salesAgentTable.Add(dr["salesAgent"].ToString());

                if (!currencyTable.Contains(dr["CurrencyCode"].ToString()))
                    currencyTable.Add(dr["CurrencyCode"].ToString());

                if (!userTable.Contains(dr["LastModifiedUserID"].ToString()))
                    userTable.Add(dr["LastModifiedUserID"].ToString());

                // Creator and last modifier go into the same list, so one user who did both is
                // listed once.
                if (!userTable.Contains(dr["CreatedUserID"].ToString()))
                    userTable.Add(dr["CreatedUserID"].ToString());

                // A cancelled document is always written with the Cancel action, whatever action
                // the caller passed.
                if (CYDETOR.Data.Convert.TextToBoolean(dr["Cancelled"]))
                    currXmlAction = XmlAction.Cancel;

                // Opens the master element; it stays open while the detail elements are written,
                // so they end up nested inside it.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, currXmlAction, dr,
                    myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (dtDtl != null)
                {
                    // Detail rows are matched to the master by a DocKey filter built from the
                    // value's text and sorted by seq, so details come out in their stored order.
                    foreach (DataRow drDtl in dtDtl.Select("DocKey=" + dr["DocKey"].ToString(),"seq"))
                    {
                        if (!accTable.Contains(drDtl["AccNo"].ToString()))
                            accTable.Add(drDtl["AccNo"].ToString());

                        if (!taxTable.Contains(drDtl["TaxType"].ToString()))
                            taxTable.Add(drDtl["TaxType"].ToString());

                        if (!projTable.Contains(drDtl["ProjNo"].ToString()))
                            projTable.Add(drDtl["ProjNo"].ToString());

                        if (!deptTable.Contains(drDtl["DeptNo"].ToString()))
                            deptTable.Add(drDtl["DeptNo"].ToString());

                        // Each detail element is opened and closed at once with NoAction, carrying
                        // only that detail row's fields.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction,
                            drDtl, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // Closes the master element only after all its details, keeping them inside it.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // After all rows are written, each code list is registered under the name of the table
            // it refers to.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorTable, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(journalTable, ref masterXmlDocInput, "Journal");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(ardnTypeTable, ref masterXmlDocInput, "DNType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(paymentTermTable, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgentTable, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyTable, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userTable, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(accTable, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTable, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projTable, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptTable, ref masterXmlDocInput, "Dept");
        }


        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The parse tables are built only on the first call; later calls append rows to the
            // same tables.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            // The reader's ARDN content is turned into a dataset holding an ARDN table and, when
            // details exist, a Detail table.
            DataSet dsInput = XmlDocConverterHelper.ParseXmlToDataset(reader, DOCUMENTTYPE);

            // Only XML from a third party has its detail seq values reset before use.
            if (xmlCreator == XmlCreator.ThirdParty && dsInput.Tables.Contains("Detail"))
                XmlDocConverterHelper.ResetSeq(dsInput.Tables["Detail"]);

            List<string> oldNewCombinedDocNoList;
            // Returns the new running count and, through the out list, the old and new document
            // numbers that the detail rows use to stay linked to their masters.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(dsInput, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out oldNewCombinedDocNoList);

            foreach (DataTable dtInput in dsInput.Tables)
            {
                switch (dtInput.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns the XML supplied, so that SaveData updates
                        // only those.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dtInput);

                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dtInput, new List<string>());
                        break;

                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dtInput, oldNewCombinedDocNoList);
                        break;
                }
            }
        }

        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            // Columns handed to UpdateRow as the master's decimal columns.
            List<string> lMasterKeyDecimalColumn = new List<string>();
            List<String> lDetailKeyDecimalColumn = new List<string>();
            // A null saveProgress disables all progress calls in the loop.
            bool hasReporter = saveProgress != null;

            lMasterKeyDecimalColumn.AddRange(new string[] { "ImportAction", "PaymentAmt", "LocalPaymentAmt", "Total", "LocalTotal", "Tax", "LocalTax", "TaxCurrencyTax", "NetTotal", "LocalNetTotal", "LocalTaxableAmt", "TaxCurrencyTaxableAmt" });
            lDetailKeyDecimalColumn.AddRange(new string[] { "foreignKey0", "Seq" });

            // Without a "master" table there is nothing to save.
            if (!ds.Tables.Contains("master")) return;
            DataTable dt = ds.Tables["master"];

            string errMsg;

            // The data access object fetches, creates, deletes, cancels and uncancels documents,
            // and the ARDNDB instance performs the Save; both get the same tax severity bypass
            // setting.
            ARDNDataAccess ardnDA = ARDNDataAccess.Create(dbSetting);
            ARDNDB ardn = new ARDNDB(dbSetting);
            ardnDA.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;

            foreach (DataRow dr in dt.Rows)
            {
                errMsg = "";

                try
                {
                    if (hasReporter)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                    // check whether the document exists.
                    object objResult = dbSetting.ExecuteScalar("SELECT Count(*) FROM ARDN WHERE DocNo=?", dr[FIRSTATTRIBUTE].ToString());
                    // An empty result means the action fits the document's existence; anything
                    // else is either the Reference marker or a message format that is filled with
                    // the attribute name, document number and type.
                    errMsg = XmlDocumentSaveData.ValidateImportAction(objResult, dr["ImportAction"].ToString());

                    if (errMsg != "")
                    {
                        if (hasReporter) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                        // A Reference result skips the row silently; every other message is logged
                        // before skipping.
                        if (string.Compare(errMsg, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(errMsg, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));

                        continue;
                    }

                    // Get modified user ID
                    //**************************************************
                    string userID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (dr["LastModifiedUserID"] != DBNull.Value)
                        userID = dr["LastModifiedUserID"].ToString();

                    ARDNEntity b;

                    //**************************************************

                    if (CYDETOR.Data.Convert.ToInt32(objResult) > 0)
                    {
                        b = ardnDA.GetARDN(dr[FIRSTATTRIBUTE].ToString());

                        // Exists and import action is Delete so remove it 
                        if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (hasReporter) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                            ardnDA.DeleteARDN(dr[FIRSTATTRIBUTE].ToString());
                            continue;
                        }

                        // With DoNotUpdateSameDoc the stored fields and details are kept, and only
                        // a Cancel or UnCancel action is still applied.
                        if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (hasReporter) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                            if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                ardnDA.CancelARDN(dr[FIRSTATTRIBUTE].ToString(), userID);
                            else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                ardnDA.UncancelARDN(dr[FIRSTATTRIBUTE].ToString(), userID);

                            continue;
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so for a missing
                        // one an error is logged and the row is skipped.
                        if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 || String.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 || String.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dr["ImportAction"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }

                        b = ardnDA.NewARDN();
                    }

                    // Copies the imported master values onto the entity's single master row, for
                    // both new and existing documents.
                    XmlDocumentSaveData.UpdateRow(b.ARDNTable.Rows[0], dr, lMasterKeyDecimalColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    //Detail
                    //*******************************************
                    b.ClearDetails();

                    // Hashtable for adjustment of tax amount
                    System.Collections.Hashtable hash = new System.Collections.Hashtable();                

                    // Details are filled with AutoValue off and it is turned back on before tax
                    // adjustment and the LocalNetTotal comparison.
                    b.AutoValue = false;

                    if (ds.Tables.Contains("detail"))
                    {
                        // Details are linked by foreignKey0 equal to the master's DocNo, with
                        // quotes escaped for the filter, and are added in seq order.
                        foreach (DataRow drDtl in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(b.DocNo) + "'", "seq"))
                        {
                            if (hasReporter) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                            ARDNDTLEntity bDtl = b.NewDetail();

                            if (drDtl["AccNo"] != DBNull.Value) bDtl.AccNo = drDtl["AccNo"].ToString();
                            bDtl.Amount = CYDETOR.Data.Convert.ToDecimal(drDtl["Amount"]);
                            bDtl.DeptNo = drDtl["DeptNo"];
                            bDtl.Description = drDtl["Description"].ToString();
                            bDtl.ProjNo = drDtl["ProjNo"];
                            bDtl.TaxType = drDtl["TaxType"];

                            // TaxRate, TaxAdjustment and LocalTaxAdjustment are optional columns
                            // and are read only when the parsed table has them.
                            if (drDtl.Table.Columns.Contains("TaxRate") && drDtl["TaxRate"] != DBNull.Value) bDtl.TaxRate = CYDETOR.Data.Convert.ToDecimal(drDtl["TaxRate"]);
                            bDtl.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(drDtl["TaxableAmt"]);

                            if (drDtl.Table.Columns.Contains("TaxAdjustment")) bDtl.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(drDtl["TaxAdjustment"]);
                            if (drDtl.Table.Columns.Contains("LocalTaxAdjustment")) bDtl.LocalTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(drDtl["LocalTaxAdjustment"]);

                            if (drDtl["ToAccountRate"] != DBNull.Value) bDtl.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(drDtl["ToAccountRate"]);

                            XmlDocumentSaveData.AssignUDF(bDtl.ARDNDTLTable, drDtl);

                            // Only the first source row seen for a DtlKey is kept.
                            if (!hash.Contains(bDtl.DtlKey)) hash.Add(bDtl.DtlKey, drDtl);
                        }
                    }

                    b.AutoValue = true;

                    XmlDocumentSaveData.AdjustTaxAmount(b.ARDNDTLTable, hash);

                    // The imported LocalNetTotal replaces the computed one only when they differ
                    // by at most 0.005, e.g. computed 100.00 and imported 100.004 gives delta
                    // 0.004 and is taken, while imported 100.01 gives 0.01 and the computed value
                    // stays.
                    if (importCriteria.ImportLocalNetTotal && dr.Table.Columns.Contains("LocalNetTotal"))
                    {
                        decimal localNetTotal = CYDETOR.Data.Convert.ToDecimal(dr["LocalNetTotal"]);
                        decimal delta = localNetTotal - b.LocalNetTotal;
                        if (delta >= (decimal)-0.005 && delta <= (decimal)0.005)
                            b.LocalNetTotal = localNetTotal;
                    }

                    // Any DocNo beginning with "<<New" is reduced to the single value "<<New>>"
                    // before Save.
                    if (b.DocNo.ToString().StartsWith("<<New"))
                        b.DocNo = "<<New>>";
                    ardn.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;

                    ardn.Save(b);

                    // After saving
                    //************************************
                    if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                        ardnDA.CancelARDN(dr[FIRSTATTRIBUTE].ToString(), userID);
                    else if (String.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        ardnDA.UncancelARDN(dr[FIRSTATTRIBUTE].ToString(), userID);

                    List<object> paramList;
                    string updateSQL;
                    // Builds a SET clause and its parameters from the row's created and modified
                    // columns; the DocNo is appended last to match the WHERE placeholder.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dr, out paramList, out updateSQL);
                    if (updateSQL != "")
                    {
                        paramList.Add(b.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update ARDN SET " + updateSQL + " WHERE DocNo=?", paramList.ToArray());
                    }

                    // Optional pause between documents, in milliseconds, when SleepTime is
                    // positive.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    string stackTrack = "";
                    if (importCriteria.ShowStackTrack)
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrack));
                    continue;
                }
            }
        }

        /// <summary>
        /// "top 0" returns each table's columns with no rows, giving empty tables shaped like ARDN
        /// and ARDNDtl; they are renamed by index, so the order of the two Add calls matters.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ARDN", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ARDNDtl", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            // The extra foreignKey0 column holds the master document number each detail belongs
            // to, and SaveData filters on it.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// All keys are joined into one comma string and passed as the single parameter to List(?),
        /// so one query per table fetches every requested document.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            string keyList = "";
            keyList = StringHelper.IListToCommaString(keys);

            string masterSQL = "SELECT * FROM ARDN WHERE DocKey IN (SELECT * FROM List(?))";
            string detailSQL = "SELECT * FROM ARDNDtl WHERE DocKey IN (SELECT * FROM List(?))";

            DataTable masterTable = myDBSetting.GetDataTable(masterSQL, false, keyList);
            DataTable detailTable = myDBSetting.GetDataTable(detailSQL, false, keyList);

            masterTable.TableName = "master";
            detailTable.TableName = "detail";

            // Only tables that came back non-null are added; WriteXML returns early without a
            // master table and writes no details when the detail table is missing.
            if (masterTable != null) ds.Tables.Add(masterTable);
            if (detailTable != null) ds.Tables.Add(detailTable);

            return ds;
        }
    }
}
