/*
 * Converts AP refund documents between database rows and nested XML, in both directions, and saves
 * parsed documents back to the database. WriteXML loads master, detail, withholding-tax and
 * knock-off rows for the given keys and writes each refund as one element with its child elements
 * inside it; it also adds the distinct creditor, currency, project, department, user,
 * payment-method and withholding-tax codes it meets to the caller's master input list. ParseXML
 * reads XML into schema tables that are built from the database on the first call and reused by
 * later calls. SaveData walks the parsed master rows, picks create, update, delete, cancel or
 * uncancel from each row's ImportAction and whether the DocNo exists, rebuilds the children, and
 * saves through the refund data access. The exclude and boolean column lists filled in the
 * constructor are shared by all three paths.
 */
namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
    using CYDETOR.TelroNex.ImportExport.ImportData;
    using CYDETOR.Data;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Threading;
    using System.Xml;
    using Convert = CYDETOR.Data.Convert;

    /// <summary>
    /// This document converter is used to parse the AP Refund Xml.
    /// </summary>
    public class XmlDocConverter_APRefund : IXmlDocumentConverter
    {
        /// <summary>
        /// Used as the element name of each written refund, as the name of the read table that
        /// holds master rows in ParseXML, and in every progress and error message.
        /// </summary>
        public const string DOCUMENTTYPE = "APRefund";
        /// <summary>
        /// Names the document-number column. It is handed to the writer and parser as the key
        /// attribute, and SaveData uses it to find existing refunds by DocNo.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        /// <summary>
        /// Master columns left out of written XML and removed from the master parse table. DocNo is
        /// in this list but is also passed separately as FIRSTATTRIBUTE.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Master columns handled as booleans, both when writing XML and when UpdateRow copies a
        /// parsed row into the entity.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Refilled by ParseXML from the columns that actually appear in the incoming master table.
        /// SaveData passes it to UpdateRow, and MasterXMLProvidedColumnList exposes it.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Detail keys dropped from output and from the detail parse table. They are
        /// database-assigned and are not taken from XML.
        /// </summary>
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();

        private List<string> myWithholdingTaxDocDetailExcludeColumn = new List<string>();
        private List<string> myWithholdingTaxDocDetailBooleanColumn = new List<string>();

        private List<string> myKnockOffDetailExcludeColumn = new List<string>();
        private List<string> myKnockOffDetailBooleanColumn = new List<string>();
        /// <summary>
        /// Converters applied to knock-off rows so that a column is written in a readable form and
        /// read back to its stored code.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myKnockOffCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        /// <summary>
        /// Target of all parsing. It starts empty, gets its four tables on the first ParseXML call,
        /// and keeps them for later calls.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML before LoadData or CreateParseTables run, because both of
        /// those query through it.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Counter threaded through ResetNewDocNo across ParseXML calls. It restarts at zero
        /// whenever the master parse table has no rows.
        /// </summary>
        private int myNewDocCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlDocConverter_APRefund"/> class.
        /// </summary>
        public XmlDocConverter_APRefund()
        {
            // Keys and source links are database-owned, so they are neither exported nor read back
            // from XML.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "CBKey", "SourceType", "SourceKey" });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled" });

            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "BankChargeDtlKey" });
            myDetailBooleanColumn.AddRange(new string[] { "IsRCHQ" });

            // Withholding lines are tied to their detail by DtlKey, so their own key, document
            // type and document key are excluded.
            myWithholdingTaxDocDetailExcludeColumn.AddRange(new string[] { "TaxDocDtlKey", "DocType", "DocKey" });

            // KnockOffDocKey is excluded because the readable KnockOffDocNo column, added by
            // LoadData and CreateParseTables, identifies the target document instead.
            myKnockOffDetailExcludeColumn.AddRange(new string[] { "DocKey", "Revalue", "KnockOffKey", "KnockOffDocKey" });

            // Maps KnockOffDocType both ways. DocTypeToXML writes "PP" as "AP Payment" and "PC" as
            // "AP Credit Note", and DocTypeFromXML reverses this.
            myKnockOffCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { 
                new XmlCustomDataTypeColumnConverter("KnockOffDocType", new ToXMLDataTypeDelegate(DocTypeToXML), new FromXMLDataTypeDelegate(DocTypeFromXML))});

            // Only the container is made here. CreateParseTables fills it once a DBSetting is
            // available in ParseXML.
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        /// <summary>
        /// Identifies the document kind this converter handles. It returns the same constant used
        /// as the element and table name.
        /// </summary>
        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        #region IXmlDocumentConverter Members
        /// <summary>
        /// Write the Xml
        /// </summary>
        /// <param name="dbSetting">The database setting.</param>
        /// <param name="xmlWriter">The xml writer.</param>
        /// <param name="masterXmlDocInput">The master xml document input.</param>
        /// <param name="xmlAction">The xml action.</param>
        /// <param name="keys">The keys.</param>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput,
            XmlAction xmlAction, params string[] keys)
        {
            // Stored before LoadData, which reads through myDBSetting.
            myDBSetting = dbSetting;
            XmlAction suggestXmlAction = xmlAction;
            DataSet ds = LoadData(keys);
            // When the load produced no master table, nothing is written and masterXmlDocInput is
            // left unchanged.
            if (!ds.Tables.Contains("master")) { return; }

            DataTable dtMaster = ds.Tables["master"];
            DataTable dtDetail = ds.Tables["detail"];
            DataTable dtWithholdingTaxDocDetail = ds.Tables["WithholdingTaxDocDetail"];
            DataTable dtKnockOff = ds.Tables["knockOffDetail"];

            // Each list gathers distinct codes while rows are written. After the loop each list is
            // added to masterXmlDocInput under its category name. Null cells become "" through
            // DBNull.ToString, so an empty code can enter a list.
            List<string> creditorList = new List<string>();
            List<string> projectList = new List<string>();
            List<string> deptList = new List<string>();
            List<string> currencyList = new List<string>();
            List<string> userList = new List<string>();
            List<string> paymentMethodList = new List<string>();
            List<string> withholdingTaxList = new List<string>();

            foreach (DataRow dr in dtMaster.Rows)
            {
                // Reset on every row so that a Cancel forced for one cancelled refund does not
                // carry over to the next refund.
                suggestXmlAction = xmlAction;
                if (!creditorList.Contains(dr["CreditorCode"].ToString()))
                {
                    creditorList.Add(dr["CreditorCode"].ToString());
                }
                if (!projectList.Contains(dr["ProjNo"].ToString()))
                {
                    projectList.Add(dr["ProjNo"].ToString());
                }
                if (!deptList.Contains(dr["DeptNo"].ToString()))
                {
                    deptList.Add(dr["DeptNo"].ToString());
                }
                if (!currencyList.Contains(dr["CurrencyCode"].ToString()))
                {
                    currencyList.Add(dr["CurrencyCode"].ToString());
                }
                if (!userList.Contains(dr["LastModifiedUserID"].ToString()))
                {
                    userList.Add(dr["LastModifiedUserID"].ToString());
                }
                // Creator and last modifier both go into the same Users list. A user who fills
                // both roles is listed once.
                if (!userList.Contains(dr["CreatedUserID"].ToString()))
                {
                    userList.Add(dr["CreatedUserID"].ToString());
                }
                // A cancelled refund is always exported with the Cancel action. For example, a
                // requested Add on a row whose Cancelled is true is written as Cancel.
                if (Convert.TextToBoolean(dr["Cancelled"]))
                {
                    suggestXmlAction = XmlAction.Cancel;
                }
                // Opens the refund element. It stays open until the WriteEndElement after the
                // knock-offs, so details and knock-offs nest inside it.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, suggestXmlAction,
                    dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                #region Details
                if (dtDetail != null)
                {
                    // Picks this refund's detail rows by numeric DocKey, in seq order, so the XML
                    // keeps the stored line order.
                    foreach (DataRow row in dtDetail.Select("DocKey=" + dr["DocKey"].ToString(), "seq"))
                    {
                        if (!paymentMethodList.Contains(row["PaymentMethod"].ToString()))
                        {
                            paymentMethodList.Add(row["PaymentMethod"].ToString());
                        }
                        // The detail element stays open while its withholding-tax children are
                        // written. The WriteEndElement after that loop closes it.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction,
                            row, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        #region WithholdingTaxDocDetail
                        if (dtWithholdingTaxDocDetail != null)
                        {
                            // Withholding lines are matched to the current detail by DtlKey, not
                            // DocKey, and sorted by TaxDocDtlKey. Each detail element therefore
                            // carries only its own tax lines.
                            foreach (DataRow wr in dtWithholdingTaxDocDetail.Select("DtlKey=" + row["DtlKey"].ToString(), "TaxDocDtlKey"))
                            {
                                if (!withholdingTaxList.Contains(wr["WithholdingTaxCode"].ToString()))
                                {
                                    withholdingTaxList.Add(wr["WithholdingTaxCode"].ToString());
                                }
                                XmlDocumentWriter.WriteStartElement(xmlWriter, "WithholdingTaxDocDetail", "", XmlAction.NoAction,
                                    wr, myWithholdingTaxDocDetailExcludeColumn, myWithholdingTaxDocDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                        }
                        #endregion WithholdingTaxDocDetail
                        // Closes the detail element. It must follow the withholding loop, or the
                        // tax lines would land outside their detail.
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                #endregion Details
                #region KnockOff
                if (dtKnockOff != null)
                {
                    // Knock-off rows are sorted by KnockOffKey, and the custom converter turns
                    // KnockOffDocType into readable text.
                    foreach (DataRow row in dtKnockOff.Select("DocKey=" + dr["DocKey"].ToString(), "KnockOffKey"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "KnockOffDetail", "", XmlAction.NoAction,
                            row, myKnockOffDetailExcludeColumn, myKnockOffDetailBooleanColumn, myKnockOffCustomColumnConverter);
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                #endregion KnockOff
                // Closes the refund element opened at the top of this iteration.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Hands each collected code list to the caller's master input list under its category
            // name.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditorList, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projectList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(paymentMethodList, ref masterXmlDocInput, "PaymentMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(withholdingTaxList, ref masterXmlDocInput, "WithholdingTax");
        }

        /// <summary>
        /// Parse the Xml.
        /// </summary>
        /// <param name="dbSetting">The database setting.</param>
        /// <param name="reader">The xml reader.</param>
        /// <param name="xmlCreator">The xml creator.</param>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // Stored before CreateParseTables, which builds its schemas through myDBSetting.
            myDBSetting = dbSetting;
            // Schema tables are built only once, and later calls append into the same tables.
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }
            // An empty master parse table means a fresh batch, so numbering for new documents
            // restarts from zero.
            if (myParseDs.Tables["master"].Rows.Count == 0) { myNewDocCount = 0; }

            DataSet ds = new DataSet();
            // ReadXml infers tables from element names. The tables arrive as "APRefund", "Detail",
            // "WithholdingTaxDocDetail" and "KnockOffDetail", and the switch below maps them onto
            // the lower-case parse tables.
            ds.ReadXml(reader);

            // XML from a third party has its detail Seq values reset by the helper before the rows
            // are merged.
            if (xmlCreator == XmlCreator.ThirdParty && ds.Tables.Contains("Detail"))
                XmlDocConverterHelper.ResetSeq(ds.Tables["Detail"]);

            List<string> lstAllowEmptyNewNoDetail;
            // The counter goes in and the updated value comes back, so numbering carries on across
            // calls. The output list is passed only to the detail and knock-off merges.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(ds, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out lstAllowEmptyNewNoDetail);
            foreach (DataTable dt in ds.Tables)
            {
                switch (dt.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns this XML supplied, so that SaveData updates
                        // only those columns.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        break;
                    case "Detail":
                        // If the parse table is missing, that XML table is skipped rather than
                        // merged.
                        if (!myParseDs.Tables.Contains("detail")) { break; }
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, lstAllowEmptyNewNoDetail);
                        break;
                    case "WithholdingTaxDocDetail":
                        if (!myParseDs.Tables.Contains("withholdingTaxDocDetail")) { break; }
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["withholdingTaxDocDetail"], dt, new List<string>());
                        break;
                    case "KnockOffDetail":
                        if (myParseDs.Tables.Contains("knockOffDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["knockOffDetail"], dt, lstAllowEmptyNewNoDetail);
                        break;
                }
            }            
        }

        /// <summary>
        /// Holds everything parsed so far under the names master, detail, withholdingTaxDocDetail
        /// and knockOffDetail. SaveData looks up these same names in the DataSet it receives.
        /// </summary>
        public DataSet DS
        {
            get { return myParseDs; }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <param name="dbSetting">The dbsetting.</param>
        /// <param name="ds">The ds.</param>
        /// <param name="saveProgress">The save table update delegate.</param>
        /// <param name="WriteErrorLog">The write error log.</param>
        /// <param name="importCriteria">The import criteria.</param>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> ignoreCreateList = new List<string>();
            List<string> ignoreUpdateList = new List<string>();
            List<string> ignoreUpdateListDtl = new List<string>();
            List<string> xmlProvidedDetailForeignKeys = new List<string>();

            // Progress calls are made only when a delegate was supplied.
            bool report = (saveProgress != null);
            // Fields that UpdateRow leaves out when copying a parsed master row into the entity.
            // The amount fields here are set on the entity through its details and knock-offs
            // instead.
            ignoreCreateList.AddRange(new string[] { "ImportAction", "KnockOffAmt", "PaymentAmt", "LocalPaymentAmt" });
            ignoreUpdateListDtl.AddRange(new string[] { "foreignKey0", "Seq" });
            xmlProvidedDetailForeignKeys.AddRange(new string[] { "foreignKey0" });
            if (!ds.Tables.Contains("master")) { return; }
            DataTable dt = ds.Tables["master"];
            string validateResult;
            // One set of data-access objects serves the whole batch. The payment and credit-note
            // objects are used only to check knock-off targets.
            TelroNex.ARAP.APRefund.APRefundDataAccess da = TelroNex.ARAP.APRefund.APRefundDataAccess.Create(dbSetting);
            TelroNex.ARAP.APPayment.APPaymentDataAccess paymentDA = TelroNex.ARAP.APPayment.APPaymentDataAccess.Create(dbSetting);
            TelroNex.ARAP.APCN.APCNDataAccess cnDA = TelroNex.ARAP.APCN.APCNDataAccess.Create(dbSetting);

            da.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;

            foreach (DataRow rw in dt.Rows)
            {
                // Cleared for each row so that a previous row's validation result cannot affect
                // this one.
                validateResult = "";
                try
                {
                    if (report)
                    {
                        // The second argument is a step code. This method passes 1 while working
                        // on a row, 2 when validation skips it, and 3 on the delete and no-update
                        // paths.
                        saveProgress(Localization.Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString()), 1);
                    }
                    // Counts refunds with this DocNo. ValidateImportAction weighs that count
                    // against the requested ImportAction and returns "" when the row may proceed.
                    object oDocNo = dbSetting.ExecuteScalar("SELECT Count(*) FROM APRefund WHERE DocNo=?", rw[FIRSTATTRIBUTE].ToString());
                    validateResult = XmlDocumentSaveData.ValidateImportAction(oDocNo, rw["ImportAction"].ToString());

                    if (validateResult != "")
                    {
                        if (report)
                        {
                            saveProgress(Localization.Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString()), 2);
                        }
                        // A result equal to "Reference" (compared ignoring case) skips the row
                        // silently. Any other result is used as a format string with the column
                        // name, DocNo and document type, then logged.
                        if (String.Compare(validateResult, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(String.Format(validateResult, FIRSTATTRIBUTE, rw[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }

                    // Saves and deletes are attributed to the logged-in user unless the row
                    // carries its own LastModifiedUserID.
                    string userID = Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (rw["LastModifiedUserID"] != DBNull.Value)
                        userID = rw["LastModifiedUserID"].ToString();

                    TelroNex.ARAP.APRefund.APRefundEntity entity;
                    // A count above zero means the refund exists, so the entity is loaded and then
                    // deleted, left alone, or updated.
                    if (Convert.ToInt32(oDocNo) > 0)
                    {
                        entity = da.GetAPRefund(rw[FIRSTATTRIBUTE].ToString());
                        // Delete removes the stored refund by DocKey and skips all child handling
                        // for this row.
                        if (String.Compare(rw["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (report)
                            {
                                saveProgress(Localization.Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString()), 3);
                            }
                            da.DeleteAPRefund(entity.DocKey, userID);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (report)
                            {
                                saveProgress(Localization.Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString()), 3);
                            }

                            if (String.Compare(rw["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                da.CancelAPRefund(rw[FIRSTATTRIBUTE].ToString(), userID);
                            }
                            else if (String.Compare(rw["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                da.UncancelAPRefund(rw[FIRSTATTRIBUTE].ToString(), userID);
                            }
                            continue;
                        }
                    }
                    else
                    {
                        // A DocNo that does not exist cannot be deleted, cancelled or uncancelled,
                        // so those actions are logged as document-not-found. Every other action
                        // creates a new entity.
                        if (!(String.Compare(rw["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            String.Compare(rw["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            String.Compare(rw["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0))
                        {
                            entity = da.NewAPRefund();
                        }
                        else
                        {
                            WriteErrorLog(String.Format(Localization.Localizer.GetString((ImportExportStringId.ErrorMessage_CannotFindDoc), rw["ImportAction"].ToString(), DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                    }

                    // Copies the parsed master fields into the entity's single master row,
                    // skipping ignoreCreateList, converting boolean columns, and limiting the copy
                    // to columns the XML supplied.
                    XmlDocumentSaveData.UpdateRow(entity.APRefundTable.Rows[0], rw, ignoreCreateList, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    // Existing details and knock-offs are cleared first. An update therefore
                    // replaces them completely with the XML's rows instead of merging.
                    entity.ClearDetails();
                    entity.ClearKnockOff();
                    if (ds.Tables.Contains("detail"))
                    {
                        // Details are linked to their master through foreignKey0 equal to the
                        // DocNo, with quotes escaped for the filter, and added in Seq order.
                        foreach (DataRow rwDtl in ds.Tables["detail"].Select("foreignKey0='" + Misc.StringHelper.ToSingleQuoteString(entity.DocNo) + "'", "Seq"))
                        {
                            if (report)
                            {
                                saveProgress(Localization.Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString()), 1);
                            }

                            TelroNex.ARAP.APRefund.APRefundDTLEntity dtl = entity.NewDetail();
                            if (rwDtl["PaymentMethod"] != DBNull.Value)
                                dtl.PaymentMethod = rwDtl["PaymentMethod"].ToString();
                            dtl.ChequeNo = rwDtl["ChequeNo"].ToString();
                            // The entity's payment amount is the XML payment plus its withholding
                            // tax. For example, PaymentAmt 900 and WithholdingTax 100 give 1000.
                            dtl.PaymentAmt = Convert.ToDecimal(rwDtl["PaymentAmt"]) +
                                Convert.ToDecimal(rwDtl["WithholdingTax"]);
                            dtl.BankCharge = Convert.ToDecimal(rwDtl["BankCharge"]);

                            // A missing BankChargeTaxType column sets DBNull. The rate, tax and
                            // reference-number columns below are set only when present (rate and
                            // tax also only when non-null), so otherwise they keep the entity's
                            // defaults.
                            if (rwDtl.Table.Columns.Contains("BankChargeTaxType"))
                            {
                                dtl.BankChargeTaxType = rwDtl["BankChargeTaxType"];
                            }
                            else
                                dtl.BankChargeTaxType = System.DBNull.Value;

                            if (rwDtl.Table.Columns.Contains("BankChargeTaxRate") && rwDtl["BankChargeTaxRate"] != DBNull.Value)
                            {
                                dtl.BankChargeTaxRate = Convert.ToDecimal(rwDtl["BankChargeTaxRate"]);
                            }
                            if (rwDtl.Table.Columns.Contains("BankChargeTax") && rwDtl["BankChargeTax"] != DBNull.Value)
                            {
                                dtl.BankChargeTax = Convert.ToDecimal(rwDtl["BankChargeTax"]);
                            }
                            if (rwDtl.Table.Columns.Contains("BankChargeTaxRefNo"))
                            {
                                dtl.BankChargeTaxRefNo = rwDtl["BankChargeTaxRefNo"];
                            }

                            if (rwDtl["ToBankRate"] != DBNull.Value)
                                dtl.ToBankRate = Convert.ToDecimal(rwDtl["ToBankRate"]);

                            dtl.PaymentBy = rwDtl["PaymentBy"].ToString();
                            dtl.FloatDay = Convert.ToInt32(rwDtl["FloatDay"]);
                            dtl.IsRCHQ = Convert.ToBoolean(rwDtl["IsRCHQ"]);
                            // An RCHQ date is applied only when present. A null cell gives ""
                            // through ToString and is skipped.
                            if (rwDtl["RCHQDate"].ToString().Length != 0)
                                dtl.RCHQDate = Convert.ToDateTime(rwDtl["RCHQDate"]);

                            // Copies any user-defined fields from the XML detail row onto the new
                            // detail line.
                            XmlDocumentSaveData.AssignUDF(dtl.APRefundDTLTable, rwDtl);

                            // Withholding lines need the XML detail's DtlKey to find them. They
                            // are looked up by that old key but attached to the new detail's
                            // DtlKey.
                            if (rwDtl.Table.Columns.Contains("DtlKey") && rwDtl["DtlKey"] != DBNull.Value && ds.Tables.Contains("withholdingTaxDocDetail"))
                            {
                                long dtlKey = dtl.DtlKey;
                                foreach (DataRow rwwh in ds.Tables["withholdingTaxDocDetail"].Select("DtlKey=" + rwDtl["DtlKey"].ToString()))
                                {
                                    if (report)
                                    {
                                        saveProgress(Localization.Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString()), 1);
                                    }
                                    TelroNex.ARAP.APRefund.WithholdingTaxDocDTLEntity wh = entity.NewWithholdingTaxDetail(dtlKey);
                                    wh.PaymentAmt = Convert.ToDecimal(rwwh["PaymentAmt"]);
                                    wh.WithholdingTaxCode = rwwh["WithholdingTaxCode"];
                                    wh.WithholdingTaxRate = Convert.ToDecimal(rwwh["WithholdingTaxRate"]);
                                    wh.WithholdingTax = Convert.ToDecimal(rwwh["WithholdingTax"]);
                                    XmlDocumentSaveData.AssignUDF(wh.WithholdingTaxDocDTLTable, rwwh);
                                }
                            }
                        }
                    }

                    if (ds.Tables.Contains("knockOffDetail"))
                    {
                        foreach (DataRow rwDtl in ds.Tables["knockOffDetail"].Select("foreignKey0='" + Misc.StringHelper.ToSingleQuoteString(entity.DocNo) + "'"))
                        {
                            if (report)
                            {
                                saveProgress(Localization.Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString()), 1);
                            }
                            // Turns the readable type back into "PP" or "PC". Unknown text gives
                            // "", which KnockOffValidation rejects.
                            string docType = DocTypeFromXML(rwDtl["KnockOffDocType"].ToString()).ToString();
                            // A knock-off that fails validation is logged and skipped, and the
                            // refund is still saved without it.
                            if (KnockOffValidation(rw, rwDtl, paymentDA, cnDA, docType, WriteErrorLog))
                            {
                                entity.KnockOff(docType, rwDtl["KnockOffDocNo"].ToString(),
                                    Convert.ToDecimal(rwDtl["Amount"]),
                                    Convert.ToDBDateTime(rwDtl["GainLossDate"]));
                            }
                        }
                    }

                    // Any DocNo beginning "<<New" is set to exactly "<<New>>" before saving.
                    if (entity.DocNo.ToString().StartsWith("<<New"))
                    {
                        entity.DocNo = "<<New>>";
                    }
                    da.SaveAPRefund(entity, userID);

                    // Cancel or UnCancel runs after the save, so it applies to the refund just
                    // stored under this row's DocNo.
                    if (String.Compare(rw["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                    {
                        da.CancelAPRefund(rw[FIRSTATTRIBUTE].ToString(), userID);
                    }
                    else if (String.Compare(rw["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                    {
                        da.UncancelAPRefund(rw[FIRSTATTRIBUTE].ToString(), userID);
                    }

                    List<object> parameters;
                    string updateString;
                    // Builds a SET clause and its parameters from the row's created and modified
                    // fields. When the clause is non-empty, DocNo is appended as the last
                    // parameter, which fills the WHERE placeholder.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(rw, out parameters, out updateString);
                    if (updateString != "")
                    {
                        parameters.Add(entity.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update APRefund SET " + updateString + " WHERE DocNo=?", parameters.ToArray());
                    }

                    // Optional pause between documents, set by the import criteria.
                    if (importCriteria.SleepTime > 0)
                    {
                        Thread.Sleep(importCriteria.SleepTime);
                    }
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    // Only AppException is caught here. An exception of any other type leaves this
                    // method and ends the whole batch, not just this row.
                    string stackTrace = "";
                    if (importCriteria.ShowStackTrack)
                    {
                        stackTrace = Localization.Localizer.GetString((ImportExportStringId.Code_StackTrack), ex.StackTrace);
                    }
                    WriteErrorLog(Localization.Localizer.GetString((ImportExportStringId.ErrorMessage_FailToSave),
                        DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrace));
                }
            }
        }

        /// <summary>
        /// Logs every problem it finds and returns false if there was any. For PP and PC targets it
        /// checks existence by calling the matching Get and catching its exception. The data-access
        /// objects come in as object and are cast to the type that matches the docType.
        /// </summary>
        private bool KnockOffValidation(DataRow rw, DataRow rwDtl, object paymentObj, object cnObj, string docType, WriteErrorLogDelegate WriteErrorLog)
        {
            bool valid = true;
            // The null-number check and the type checks are independent, so one row can log more
            // than one message.
            if (rwDtl["KnockOffDocNo"] == DBNull.Value)
            {
                WriteErrorLog(Localization.Localizer.GetString((ImportExportStringId.ErrorMessage_KnockOffFail_KnockOffDocNoCannotBeNull),
                    DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString()));
                valid = false;
            }
            if (docType == "")
            {
                WriteErrorLog(Localization.Localizer.GetString((ImportExportStringId.ErrorMessage_KnockOffFail_InvalidKnockOffDocType),
                    DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), rwDtl["KnockOffDocType"].ToString()));
                valid = false;
            }
            else if (docType == "PP")
            {
                TelroNex.ARAP.APPayment.APPaymentDataAccess paymentDA = (TelroNex.ARAP.APPayment.APPaymentDataAccess)paymentObj;
                try
                {
                    paymentDA.GetAPPayment(rwDtl["KnockOffDocNo"].ToString());
                }
                catch (Exception ex)
                {
                    // Not-found is recognised by the exception message containing the localized
                    // record-not-found text. Any other failure is logged with its own message.
                    if (ex.Message.Contains(Localization.Localizer.GetString((ImportExportStringId.ErrorMessage_RecordNotFound))))
                    {
                        WriteErrorLog(Localization.Localizer.GetString((ImportExportStringId.ErrorMessage_KnockOffFail_PaymentNotFound),
                            DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), rwDtl["KnockOffDocNo"].ToString()));
                    }
                    else
                    {
                        WriteErrorLog(Localization.Localizer.GetString((ImportExportStringId.ErrorMessage_KnockOffFail),
                            DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), ex.Message));
                    }
                    valid = false;
                }
            }
            else if (docType == "PC")
            {
                TelroNex.ARAP.APCN.APCNDataAccess paymentDA = (TelroNex.ARAP.APCN.APCNDataAccess)cnObj;
                try
                {
                    paymentDA.GetAPCN(rwDtl["KnockOffDocNo"].ToString());
                }
                catch (Exception ex)
                {
                    // Same handling as the payment branch, but the target is looked up as a credit
                    // note.
                    if (ex.Message.Contains(Localization.Localizer.GetString((ImportExportStringId.ErrorMessage_RecordNotFound))))
                    {
                        WriteErrorLog(Localization.Localizer.GetString((ImportExportStringId.ErrorMessage_KnockOffFail_CNNotFound),
                            DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), rwDtl["KnockOffDocNo"].ToString()));
                    }
                    else
                    {
                        WriteErrorLog(Localization.Localizer.GetString((ImportExportStringId.ErrorMessage_KnockOffFail),
                            DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), ex.Message));
                    }
                    valid = false;
                }
            }
            return valid;
        }
        #endregion

        /// <summary>
        /// Creates the parse tables.
        /// </summary>
        private void CreateParseTables()
        {
            // "top 0" returns no rows, only each table's columns, which gives the parse schemas.
            // The knock-off schema gets an extra leading KnockOffDocNo column so a target can be
            // named by number.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM APRefund", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM APRefundDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM WithholdingTaxDocDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 '' AS KnockOffDocNo, * FROM APRefundKnockOff", false));
            // Renaming by index relies on the order of the four Add calls above.
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables[2].TableName = "withholdingTaxDocDetail";
            myParseDs.Tables[3].TableName = "knockOffDetail";
            // Strips the excluded columns so XML values for database-owned keys have no column to
            // land in.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myWithholdingTaxDocDetailExcludeColumn, myParseDs.Tables["withholdingTaxDocDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myKnockOffDetailExcludeColumn, myParseDs.Tables["knockOffDetail"], "");
            // foreignKey0 holds the owning refund's DocNo on each detail and knock-off row, and
            // SaveData filters on it.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["knockOffDetail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <returns></returns>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            string keyList = "";
            // All keys are joined into one comma string and passed as the single parameter that
            // List(?) expands.
            keyList = Misc.StringHelper.IListToCommaString(keys);
            string masterSql = "SELECT * FROM APRefund WHERE DocKey IN (SELECT * FROM List(?))";
            string detailSql = "SELECT * FROM APRefundDtl WHERE DocKey IN (SELECT * FROM List(?))";
            // Only withholding lines whose DocType is 'PF' are loaded as this document's tax
            // lines.
            string withholdingTaxDocDetailSql = "SELECT * FROM WithholdingTaxDocDtl WHERE DocKey IN (SELECT * FROM List(?)) AND DocType='PF'";
            // Knock-offs against payments and against credit notes are unioned. Each half joins
            // its own table to turn KnockOffDocKey into a KnockOffDocNo.
            string knockOffSql =
                "SELECT i.DocNo AS KnockOffDocNo, p.* FROM APRefundKnockOff p LEFT OUTER JOIN APPayment i ON i.DocKey=p.KnockOffDocKey " +
                "WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='PP'" +
                "UNION ALL " +
                "SELECT i.DocNo AS KnockOffDocNo, p.* FROM APRefundKnockOff p LEFT OUTER JOIN APCN i ON i.DocKey=p.KnockOffDocKey " +
                "WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='PC'";

            DataTable dtMaster = myDBSetting.GetDataTable(masterSql, false, keyList);
            DataTable dtDetail = myDBSetting.GetDataTable(detailSql, false, keyList);
            DataTable dtTaxDoc = myDBSetting.GetDataTable(withholdingTaxDocDetailSql, false, keyList);
            // keyList is passed twice, once for each List(?) placeholder in the union.
            DataTable dtKnockOff = myDBSetting.GetDataTable(knockOffSql, false, keyList, keyList);

            dtMaster.TableName = "master";
            dtDetail.TableName = "detail";
            dtTaxDoc.TableName = "withholdingTaxDocDetail";
            dtKnockOff.TableName = "knockOffDetail";

            // Only non-null tables are added, and WriteXML checks for "master" before using the
            // set.
            if (dtMaster != null) { ds.Tables.Add(dtMaster); }
            if (dtDetail != null) { ds.Tables.Add(dtDetail); }
            if (dtTaxDoc != null) { ds.Tables.Add(dtTaxDoc); }
            if (dtKnockOff != null) { ds.Tables.Add(dtKnockOff); }

            return ds;
        }

        /// <summary>
        /// Turns a stored knock-off type code into readable text. Any other code gives "".
        /// </summary>
        private string DocTypeToXML(object obj)
        {
            string value = "";
            if (obj.ToString() == "PP")
            {
                value = "AP Payment";
            }
            else if (obj.ToString() == "PC")
            {
                value = "AP Credit Note";
            }
            return value;
        }
        /// <summary>
        /// Matching ignores case, so "ap payment" also gives "PP". Unrecognised text gives "".
        /// </summary>
        private object DocTypeFromXML(string str)
        {
            object value = "";
            if (String.Compare(str, "AP Payment", true) == 0)
            {
                value = "PP";
            }
            else if (String.Compare(str, "AP Credit Note", true) == 0)
            {
                value = "PC";
            }
            return value;
        }
    }
}
