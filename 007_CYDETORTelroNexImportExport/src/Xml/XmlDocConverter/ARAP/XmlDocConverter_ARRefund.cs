/*
 * Converts AR refund documents between database rows and XML for import and export. WriteXML loads
 * refunds by DocKey and writes each master element with nested Detail and WithholdingTaxDocDetail
 * elements and sibling KnockOffDetail elements. It also reports the debtor, currency, project,
 * department, user, payment method and withholding tax codes it met, so those records can be
 * exported too. ParseXML merges one or more XML inputs into a parse DataSet whose tables are built
 * on the first call. SaveData walks the master rows of a parsed DataSet and, per ImportAction,
 * deletes, cancels, uncancels, creates or replaces each refund, rebuilding its details and
 * knock-offs from rows linked by foreignKey0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using System.Threading;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARRefund;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using Convert = CYDETOR.Data.Convert;
using WithholdingTaxDocDTLEntity = CYDETOR.TelroNex.ARAP.ARRefund.WithholdingTaxDocDTLEntity;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
    /// <summary>
    /// Holds parse state across calls, so several ParseXML inputs can be merged into DS before the
    /// caller saves them with SaveData.
    /// </summary>
    public class XmlDocConverter_ARRefund : IXmlDocumentConverter
    {
        #region Private Members/Functions

        #region Members
        /// <summary>
        /// Accumulates parsed rows across ParseXML calls. It is empty until the first ParseXML call
        /// builds its four tables in CreateParseTables.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML and read by LoadData and CreateParseTables, so one of those
        /// public calls must run first. SaveData queries through its own parameter but reads this
        /// field for the login user.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Running count passed to ResetNewDocNo, so placeholder numbers for new documents keep
        /// counting across ParseXML calls. It returns to zero when the master parse table has no
        /// rows.
        /// </summary>
        private int myNewDocCount;

        /// <summary>
        /// Exclude lists name columns left out of the XML and removed from the parse tables.
        /// Boolean lists name columns written and read as booleans.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();

        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();

        private List<string> myWithholdingTaxDocDetailExcludeColumn = new List<string>();
        private List<string> myWithholdingTaxDocDetailBooleanColumn = new List<string>();

        private List<string> myKnockOffDetailExcludeColumn = new List<string>();
        private List<string> myKnockOffDetailBooleanColumn = new List<string>();

        /// <summary>
        /// Filled with the column names the XML master table actually carried. UpdateRow receives
        /// it in SaveData, and MasterXMLProvidedColumnList exposes it.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Knock-off rows only: KnockOffDocType is written as readable text by DocTypeToXML and
        /// read back to its code by DocTypeFromXML.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myKnockOffCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();
        #endregion

        #region Constructor
        public XmlDocConverter_ARRefund()
        {
            // DocNo is kept out of the generic column list and handled as the first attribute
            // (FIRSTATTRIBUTE) by WriteStartElement and RemoveExcludeColumn.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "CBKey", "SourceType", "SourceKey" });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled" });

            // Database keys are not exported. On import, detail rows find their master through
            // foreignKey0 rather than DocKey.
            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "BankChargeDtlKey" });
            myDetailBooleanColumn.AddRange(new string[] { "IsRCHQ" });

            // DtlKey is not excluded. Both WriteXML and SaveData rely on it to tie withholding
            // rows to their detail row.
            myWithholdingTaxDocDetailExcludeColumn.AddRange(new string[] { "TaxDocDtlKey", "DocType", "DocKey" });

            // KnockOffDocKey is an internal key. LoadData joins in KnockOffDocNo so the referenced
            // payment or credit note travels by its document number.
            myKnockOffDetailExcludeColumn.AddRange(new string[] { "DocKey", "Revalue", "KnockOffKey", "KnockOffDocKey" });

            myKnockOffCustomColumnConverter.AddRange(
                new XmlCustomDataTypeColumnConverter[] 
                {
                    new XmlCustomDataTypeColumnConverter("KnockOffDocType", new ToXMLDataTypeDelegate(DocTypeToXML), new FromXMLDataTypeDelegate(DocTypeFromXML))
                });

            // The parse DataSet starts with no tables; ParseXML tests Tables.Count == 0 to decide
            // when to build them.
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }
        #endregion

        #region WriteXML Functions
        //keys are in DocKey values
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // The caller's action is kept, because a cancelled document switches xmlAction to
            // Cancel and the next document must start from the original value again.
            myDBSetting = dbSetting;
            XmlAction userInputXmlAction = xmlAction;

            DataSet xmlDS = LoadData(keys);
            // With no master table nothing is written and masterXmlDocInput is left unchanged.
            if (!xmlDS.Tables.Contains("master"))
                return;

            DataTable masterTable = xmlDS.Tables["master"];
            DataTable detailTable = xmlDS.Tables["detail"];
            DataTable withholdingTaxDetailTable = xmlDS.Tables["withholdingTaxDocDetail"];
            DataTable knockOffTable = xmlDS.Tables["knockOffDetail"];
            // Each list gathers distinct codes across all exported documents. For example, three
            // refunds for the same debtor add one entry. They are handed to
            // AddToMasterXmlDocumentInput after the loop.
            List<string> debtorList = new List<string>();
            List<string> projectNoList = new List<string>();
            List<string> deptNoList = new List<string>();
            List<string> currencyCodeList = new List<string>();
            List<string> userIDList = new List<string>();
            List<string> paymentMethodList = new List<string>();
            List<string> withholdingTaxCodeList = new List<string>();

            foreach (DataRow parentRow in masterTable.Rows)
            {
                // Restored per document, so a Cancel set for an earlier cancelled refund does not
                // carry over.
                xmlAction = userInputXmlAction;

                if (!debtorList.Contains(parentRow["DebtorCode"].ToString()))
                    debtorList.Add(parentRow["DebtorCode"].ToString());

                if (!projectNoList.Contains(parentRow["ProjNo"].ToString()))
                    projectNoList.Add(parentRow["ProjNo"].ToString());

                if (!deptNoList.Contains(parentRow["DeptNo"].ToString()))
                    deptNoList.Add(parentRow["DeptNo"].ToString());

                if (!currencyCodeList.Contains(parentRow["CurrencyCode"].ToString()))
                    currencyCodeList.Add(parentRow["CurrencyCode"].ToString());

                if (!userIDList.Contains(parentRow["LastModifiedUserID"].ToString()))
                    userIDList.Add(parentRow["LastModifiedUserID"].ToString());

                // Creator and last modifier share one list. The Contains check stops a user who is
                // both from being added twice.
                if (!userIDList.Contains(parentRow["CreatedUserID"].ToString()))
                    userIDList.Add(parentRow["CreatedUserID"].ToString());

                // Cancelled refunds are exported with the Cancel action, so an import applies the
                // cancellation after saving.
                if(Convert.TextToBoolean(parentRow["Cancelled"]))
                    xmlAction = XmlAction.Cancel;

                // Opens the master element. It stays open while detail and knock-off elements are
                // nested inside, and is closed after the knock-off loop.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE,
                    xmlAction, parentRow, myMasterExcludeColumn, myMasterBooleanColumn
			        ,new List<XmlCustomDataTypeColumnConverter>()
			    );

                if (detailTable != null)
                {
                    // Details of this refund, matched by numeric DocKey and ordered by seq so the
                    // XML keeps line order.
                    foreach (DataRow detailRow in detailTable.Select("DocKey=" + parentRow["DocKey"].ToString(),"seq"))
                    {
                        if (!paymentMethodList.Contains(detailRow["PaymentMethod"].ToString()))
                            paymentMethodList.Add(detailRow["PaymentMethod"].ToString());

                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "",
                            XmlAction.NoAction, detailRow,
                            myDetailExcludeColumn, myDetailBooleanColumn
                            ,new List<XmlCustomDataTypeColumnConverter>()
                        );
                        if (withholdingTaxDetailTable != null)
                        {
                            // Withholding rows are nested inside their detail element, matched by
                            // DtlKey and ordered by TaxDocDtlKey.
                            foreach (DataRow itemDtlRow in withholdingTaxDetailTable.Select("DtlKey=" + detailRow["DtlKey"].ToString(), "TaxDocDtlKey"))
                            {
                                if (!withholdingTaxCodeList.Contains(itemDtlRow["WithholdingTaxCode"].ToString()))
                                    withholdingTaxCodeList.Add(itemDtlRow["WithholdingTaxCode"].ToString());

                                XmlDocumentWriter.WriteStartElement(xmlWriter, "WithholdingTaxDocDetail", "",
                                    XmlAction.NoAction, itemDtlRow,
                                    myWithholdingTaxDocDetailExcludeColumn, myWithholdingTaxDocDetailBooleanColumn
                                    ,new List<XmlCustomDataTypeColumnConverter>()
                                    );
                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                        }

                        // Closes the detail element only after its withholding children are
                        // written.
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                if (knockOffTable != null)
                {
                    // Knock-offs are siblings of the details under the master element, ordered by
                    // KnockOffKey. The custom converter writes KnockOffDocType as text.
                    foreach (DataRow knockOffRow in knockOffTable.Select("DocKey=" + parentRow["DocKey"].ToString(), "KnockOffKey"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "KnockOffDetail", "",
                            XmlAction.NoAction, knockOffRow,
                            myKnockOffDetailExcludeColumn, myKnockOffDetailBooleanColumn
                            ,myKnockOffCustomColumnConverter
                            );
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Runs once after all documents, so each distinct code is reported a single time per
            // call.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorList, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCodeList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projectNoList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNoList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userIDList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(paymentMethodList, ref masterXmlDocInput, "PaymentMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(withholdingTaxCodeList, ref masterXmlDocInput, "WithholdingTax");
        }
        #endregion

        #region ParseXML Functions
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The first call builds the schema from the database, which is why myDBSetting is
            // assigned just above.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();
            // An empty master table means no documents are pending, so placeholder numbering
            // restarts from zero.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;	//Reset new doc no count

            DataSet ds = new DataSet();
            // ReadXml infers one table per element name, such as ARRefund, Detail,
            // WithholdingTaxDocDetail and KnockOffDetail, which the switch below maps onto the
            // parse tables.
            ds.ReadXml(reader);

            // Only third-party XML has its Detail sequence values reset.
            if ((xmlCreator == XmlCreator.ThirdParty) && ds.Tables.Contains("Detail"))
            {
                XmlDocConverterHelper.ResetSeq(ds.Tables["Detail"]);
            }

            List<string> correctDecimalColList;
            // Returns the advanced new-document counter. The out list names decimal columns, and
            // it is applied when parsing the detail and knock-off tables but not the master or
            // withholding tables.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(ds, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out correctDecimalColList);

            // Tables with any other name fall through the switch and are ignored.
            foreach (DataTable table in ds.Tables)
            {
                switch (table.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns this XML supplied, before the rows are
                        // merged into the master parse table.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);

                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], table, correctDecimalColList);
                        break;
                    case "WithholdingTaxDocDetail":
                        if (myParseDs.Tables.Contains("withholdingTaxDocDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["withholdingTaxDocDetail"], table, new List<string>());
                        break;
                    case "KnockOffDetail":
                        if (myParseDs.Tables.Contains("knockOffDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["knockOffDetail"], table, correctDecimalColList);
                        break;
                }
            }
        }
        #endregion

        #region Save_DB Functions
        //ds is XmlDoc_DS
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {

            List<string> excludeColumn = new List<string>();
            List<string> seqColumn = new List<string>();
            List<string> foreignKeyColumn = new List<string>();
            bool hasUpdateProgress = saveProgress != null;

            // Columns never copied onto the refund's master row. ImportAction is control data, and
            // the amount columns are left to the entity.
            excludeColumn.AddRange(new string[] { "ImportAction", "KnockOffAmt","PaymentAmt","LocalPaymentAmt" });
            seqColumn.AddRange(new string[] { "foreignKey0", "Seq" });
            foreignKeyColumn.AddRange(new string[] { "foreignKey0" });

            // Nothing to save without a master table.
            if (!ds.Tables.Contains("master"))
                return;

            DataTable masterTable = ds.Tables["master"];
            string msg;

            // The payment and credit note accessors are created once and reused by
            // KnockOffValidation for every knock-off row.
            ARRefundDataAccess dataAccess = ARRefundDataAccess.Create(dbSetting);
            ARPaymentDataAccess paymentDataAccess = ARPaymentDataAccess.Create(dbSetting);
            ARCNDataAccess cnDataAccess = ARCNDataAccess.Create(dbSetting);
            dataAccess.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;

            foreach (DataRow row in masterTable.Rows)
            {
                // Cleared per document, so a message from the previous row cannot skip this one.
                msg = "";

                try
                {
                    if (hasUpdateProgress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);

                    // The count of existing refunds with this DocNo decides both whether
                    // ImportAction is allowed and which branch below runs.
                    object objCount = dbSetting.ExecuteScalar("SELECT Count(*) FROM ARRefund WHERE DocNo=?", row[FIRSTATTRIBUTE].ToString());
                    msg = XmlDocumentSaveData.ValidateImportAction(objCount, row["ImportAction"].ToString());

                    // A non-empty message means the action does not fit the document's state. A
                    // message equal to Reference skips silently; any other is logged with DocNo
                    // and type as format arguments.
                    if (msg != "")
                    {
                        if (hasUpdateProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 2);
                        if (string.Compare(msg, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(msg, FIRSTATTRIBUTE, row[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }

                    // Defaults to the logged-in user, but a LastModifiedUserID from the XML takes
                    // precedence for saving and cancelling.
                    string loginUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (row["LastModifiedUserID"] != DBNull.Value)
                        loginUserID = row["LastModifiedUserID"].ToString();


                    ARRefundEntity data;
                    // Existing refund: Delete removes it and moves on. With DoNotUpdateSameDoc
                    // set, only Cancel or UnCancel is applied before skipping. Otherwise the
                    // loaded entity is overwritten below.
                    if(Convert.ToInt32(objCount)>0)
                    {
                        data = dataAccess.GetARRefund(row[FIRSTATTRIBUTE].ToString());
                        if (string.Compare(row["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (hasUpdateProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);
                            dataAccess.DeleteARRefund(row[FIRSTATTRIBUTE].ToString(), UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                            continue;
                        }
                        else if(importCriteria.DoNotUpdateSameDoc)
                        {
                            if (hasUpdateProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);
                            if (string.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                dataAccess.CancelARRefund(row[FIRSTATTRIBUTE].ToString(), loginUserID);
                            }
                            else if (string.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                dataAccess.UncancelARRefund(row[FIRSTATTRIBUTE].ToString(), loginUserID);
                            }
                            continue;
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so for an unknown
                        // DocNo they are logged as not found instead of creating one.
                        if (string.Compare(row["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            string.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            string.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {

                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, row["ImportAction"].ToString(), DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        else
                            data = dataAccess.NewARRefund();
                    }


                    // Copies the XML master values onto the entity's single header row, leaving
                    // out excludeColumn and respecting which columns the XML provided.
                    XmlDocumentSaveData.UpdateRow(data.ARRefundTable.Rows[0], row, excludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    // Existing details and knock-offs are dropped, so the imported ones replace
                    // rather than add to them.
                    data.ClearDetails();
                    data.ClearKnockOff();

                    if (ds.Tables.Contains("detail"))
                    {
                        // Detail rows belong to this refund when foreignKey0 equals the entity's
                        // DocNo. Quotes are escaped for the Select filter, and rows are ordered by
                        // Seq.
                        foreach (DataRow detailRow in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(data.DocNo)+"'", "Seq"))
                        {
                            if (hasUpdateProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);

                            ARRefundDTLEntity dtl = data.NewDetail();

                            if (detailRow["PaymentMethod"] != DBNull.Value)
                                dtl.PaymentMethod = detailRow["PaymentMethod"].ToString();
                            dtl.ChequeNo = detailRow["ChequeNo"].ToString();
                            // The stored payment amount is the XML PaymentAmt plus the
                            // WithholdingTax column. For example, 950 plus 50 gives 1000.
                            dtl.PaymentAmt = Convert.ToDecimal(detailRow["PaymentAmt"]) + Convert.ToDecimal(detailRow["WithholdingTax"]);

                            dtl.BankCharge = Convert.ToDecimal(detailRow["BankCharge"]);
                            // BankChargeTaxType is optional in the XML and becomes DBNull when the
                            // column is absent. Rate and tax are set only when their column exists
                            // and is not null, otherwise the entity's value stays.
                            if (detailRow.Table.Columns.Contains("BankChargeTaxType"))
                            {
                                dtl.BankChargeTaxType = detailRow["BankChargeTaxType"];
                            }
                            else
                            {
                                dtl.BankChargeTaxType = DBNull.Value;
                            }
                            if (detailRow.Table.Columns.Contains("BankChargeTaxRate") && detailRow["BankChargeTaxRate"] != DBNull.Value)
                            {
                                dtl.BankChargeTaxRate = Convert.ToDecimal(detailRow["BankChargeTaxRate"]);
                            }
                            if (detailRow.Table.Columns.Contains("BankChargeTax") && detailRow["BankChargeTax"] != DBNull.Value)
                            {
                                dtl.BankChargeTax = Convert.ToDecimal(detailRow["BankChargeTax"]);
                            }
                            if (detailRow.Table.Columns.Contains("BankChargeTaxRefNo"))
                            {
                                dtl.BankChargeTaxRefNo = detailRow["BankChargeTaxRefNo"];
                            }

                            // A null ToBankRate leaves the entity's value untouched.
                            if (detailRow["ToBankRate"] != DBNull.Value)
                                dtl.ToBankRate = Convert.ToDecimal(detailRow["ToBankRate"]);

                            dtl.PaymentBy = detailRow["PaymentBy"].ToString();

                            dtl.FloatDay = Convert.ToInt32(detailRow["FloatDay"]);
                            dtl.IsRCHQ = Convert.ToBoolean(detailRow["IsRCHQ"]);
                            // RCHQDate is set only when its text is non-empty.
                            if (detailRow["RCHQDate"].ToString().Length != 0)
                                dtl.RCHQDate = Convert.ToDateTime(detailRow["RCHQDate"]);

                            // Copies user-defined field values from the XML detail row onto the
                            // new detail.
                            XmlDocumentSaveData.AssignUDF(dtl.ARRefundDTLTable, detailRow);

                            // Withholding rows are attached only when the XML detail carried a
                            // DtlKey. They are matched by that XML key but attached to the new
                            // detail's own DtlKey.
                            if (detailRow.Table.Columns.Contains("DtlKey") && detailRow["DtlKey"] != DBNull.Value && ds.Tables.Contains("withholdingTaxDocDetail"))
                            {
                                long parentKey = dtl.DtlKey;

                                foreach (DataRow itemDtlRow in ds.Tables["withholdingTaxDocDetail"].Select("DtlKey=" + detailRow["DtlKey"].ToString()))
                                {
                                    if (hasUpdateProgress)
                                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);

                                    WithholdingTaxDocDTLEntity item = data.NewWithholdingTaxDetail(parentKey);

                                    item.PaymentAmt = Convert.ToDecimal(itemDtlRow["PaymentAmt"]);
                                    item.WithholdingTaxCode = itemDtlRow["WithholdingTaxCode"];
                                    item.WithholdingTaxRate = Convert.ToDecimal(itemDtlRow["WithholdingTaxRate"]);
                                    item.WithholdingTax = Convert.ToDecimal(itemDtlRow["WithholdingTax"]);


                                    XmlDocumentSaveData.AssignUDF(item.WithholdingTaxDocDTLTable, itemDtlRow);
                                }
                            }
                        }
                    }


                    if (ds.Tables.Contains("knockOffDetail"))
                    {
                        foreach (DataRow knockOffRow in ds.Tables["knockOffDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(data.DocNo)+"'"))
                        {
                            if (hasUpdateProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);
                            
                            // Maps the text back to RP or RC. Unrecognised text yields an empty
                            // string, which KnockOffValidation rejects.
                            string docType = DocTypeFromXML(knockOffRow["KnockOffDocType"].ToString()).ToString();

                            //return true if no error.
                            if (KnockOffValidation(row, knockOffRow, paymentDataAccess, cnDataAccess, docType, WriteErrorLog))
                            {
                                // Only knock-offs that pass validation are applied. Failed ones
                                // are logged, but the refund is still saved without them.
                                data.KnockOff(
                                    docType, knockOffRow["KnockOffDocNo"].ToString(),
                                    Convert.ToDecimal(knockOffRow["Amount"]), Convert.ToDBDateTime(knockOffRow["GainLossDate"])
                                    );
                            }
                        }
                    }

                    // Placeholder numbers such as "<<New3>>", used during parsing to keep new
                    // documents apart, are turned back into "<<New>>" before saving.
                    if(data.DocNo.ToString().StartsWith("<<New"))
                        data.DocNo="<<New>>";

                    // Saved under the XML's LastModifiedUserID when present, otherwise the login
                    // user.
                    dataAccess.SaveARRefund(data, loginUserID);

                    // Cancel and UnCancel are applied after the save, so a newly created refund
                    // exists before its state is changed.
                    if (string.Compare(row["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                    {
                        dataAccess.CancelARRefund(row[FIRSTATTRIBUTE].ToString(), loginUserID);
                    }
                    else if (string.Compare(row["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                    {
                        dataAccess.UncancelARRefund(row[FIRSTATTRIBUTE].ToString(), loginUserID);
                    }

                    List<object> sqlParam;
                    string sqlUpdate;
                    // Builds a SET clause and parameters from the row's created and last-modified
                    // columns. When the clause is non-empty, DocNo is appended as the last
                    // parameter for the WHERE clause.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(row, out sqlParam, out sqlUpdate);
                    if (sqlUpdate != "")
                    {
                        sqlParam.Add(data.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update ARRefund SET " + sqlUpdate + " WHERE DocNo=?", sqlParam.ToArray());
                    }

                    // Optional pause between documents, taken only for positive SleepTime values.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (AppException ex)
                {
                    string stackTrace = "";
                    if (importCriteria.ShowStackTrack)
                        stackTrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrace));
                }
            }
        }

        /// <summary>
        /// Checks every rule and logs each failure, rather than stopping at the first, and returns
        /// false if any failed. The accessors arrive typed as object and are cast only for the
        /// matching docType.
        /// </summary>
        private bool KnockOffValidation(DataRow rw, DataRow rwDtl, object paymentObj, object cnObj, string docType, WriteErrorLogDelegate WriteErrorLog)
        {
            bool isPassValidation = true;

            // A knock-off without a target document number fails, but the checks below still run
            // and may log further errors.
            if (rwDtl["KnockOffDocNo"] == DBNull.Value)
            {
                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_KnockOffDocNoCannotBeNull, DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString()));
                isPassValidation = false;
            }

            // An empty docType comes from KnockOffDocType text that DocTypeFromXML did not
            // recognise.
            if (docType == "")
            {
                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_InvalidKnockOffDocType, DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), rwDtl["KnockOffDocType"].ToString()));
                isPassValidation = false;
            }
            else if (docType == "RP")
            {
                ARPaymentDataAccess payDataAccess = (ARPaymentDataAccess)paymentObj;

                try
                {
                    // Fetched only to confirm the payment exists; the result is discarded.
                    payDataAccess.GetARPayment(rwDtl["KnockOffDocNo"].ToString());
                }
                catch (Exception ex)
                {
                    // A missing payment is recognised by the localised record-not-found text
                    // inside the exception message; any other exception is logged with its own
                    // message.
                    if (ex.Message.Contains(Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
                    {
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_PaymentNotFound, DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), rwDtl["KnockOffDocNo"].ToString()));
                    }
                    else
                    {
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail, DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), ex.Message));
                    }
                    isPassValidation = false;
                }
            }
            else if (docType == "RC")
            {
                ARCNDataAccess cnDataAccess = (ARCNDataAccess)cnObj;

                try
                {
                    // Fetched only to confirm the credit note exists; the result is discarded.
                    cnDataAccess.GetARCN(rwDtl["KnockOffDocNo"].ToString());
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains(Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
                    {
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_CNNotFound, DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), rwDtl["KnockOffDocNo"].ToString()));
                    }
                    else
                    {
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail, DOCUMENTTYPE, rw[FIRSTATTRIBUTE].ToString(), rwDtl["KnockOffDocNo"].ToString(), ex.Message));
                    }
                    isPassValidation = false;
                }
            }

            return isPassValidation;
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// The "top 0" queries give each table its database columns with no rows. The tables are
        /// renamed by position, so the order of the Add calls matters. foreignKey0 is added to
        /// detail and knock-off tables to link them to the master DocNo.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ARRefund", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ARRefundDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM WithholdingTaxDocDtl", false));
            // The knock-off schema gains a KnockOffDocNo column, matching the joined column
            // LoadData produces for export.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 '' AS KnockOffDocNo, * FROM ARRefundKnockOff", false));


            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables[2].TableName = "withholdingTaxDocDetail";
            myParseDs.Tables[3].TableName = "knockOffDetail";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myWithholdingTaxDocDetailExcludeColumn, myParseDs.Tables["withholdingTaxDocDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myKnockOffDetailExcludeColumn, myParseDs.Tables["knockOffDetail"], "");

            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["knockOffDetail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// The keys are joined into one comma-separated string and passed as a single parameter to
        /// the List table function in each query.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            string sqlKeys = "";

            sqlKeys = StringHelper.IListToCommaString(keys);
            string sqlMaster = "SELECT * FROM ARRefund WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlDetail = "SELECT * FROM ARRefundDtl WHERE DocKey IN (SELECT * FROM List(?))";
            // Withholding rows are shared across document types, so only rows whose DocType is RF
            // are loaded.
            string sqlWithholdingTaxDocDetail = "SELECT * FROM WithholdingTaxDocDtl WHERE DocKey IN (SELECT * FROM List(?)) AND DocType='RF'";
            // Knock-offs against payments and against credit notes are loaded separately and
            // combined. The left outer joins keep a knock-off even when its target is not found,
            // with KnockOffDocNo then null.
            string sqlARRefundKnockOff =
                "SELECT i.DocNo AS KnockOffDocNo, p.* "
                + "FROM ARRefundKnockOff p "
                + "  LEFT OUTER JOIN ARPayment i ON i.DocKey=p.KnockOffDocKey "
                + "WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='RP'" 
                + "UNION ALL "
                + "SELECT i.DocNo AS KnockOffDocNo, p.* "
                + "FROM ARRefundKnockOff p "
                + "  LEFT OUTER JOIN ARCN i ON i.DocKey=p.KnockOffDocKey "
                + "WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='RC'";


            DataTable masterTable = myDBSetting.GetDataTable(sqlMaster, false, sqlKeys);
            DataTable detailTable = myDBSetting.GetDataTable(sqlDetail, false, sqlKeys);
            DataTable withholdingTaxDocDetailTable = myDBSetting.GetDataTable(sqlWithholdingTaxDocDetail, false, sqlKeys);
            // The union query has two List placeholders, so the key string is passed twice.
            DataTable knockOffTable = myDBSetting.GetDataTable(sqlARRefundKnockOff, false, sqlKeys,sqlKeys);

            masterTable.TableName = "master";
            detailTable.TableName = "detail";
            withholdingTaxDocDetailTable.TableName = "withholdingTaxDocDetail";
            knockOffTable.TableName = "knockOffDetail";

            if (masterTable != null)
                ds.Tables.Add(masterTable);

            if (detailTable != null)
                ds.Tables.Add(detailTable);

            if (withholdingTaxDocDetailTable != null)
                ds.Tables.Add(withholdingTaxDocDetailTable);

            if (knockOffTable != null)
                ds.Tables.Add(knockOffTable);

            return ds;
        }

        /// <summary>
        /// Converts RP and RC codes to their XML text. Any other code becomes an empty string.
        /// </summary>
        private string DocTypeToXML(object obj)
        {
            string str = "";

            if (obj.ToString() == "RP")
                str = "AR Received Payment";
            else if (obj.ToString() == "RC")
                str = "AR Credit Note";

            return str;
        }

        /// <summary>
        /// Case-insensitive reverse of DocTypeToXML; unknown text returns an empty string rather
        /// than null.
        /// </summary>
        private object DocTypeFromXML(string str)
        {
            object obj = "";

            if (string.Compare(str, "AR Received Payment", true) == 0)
                obj = "RP";
            else if (string.Compare(str, "AR Credit Note", true) == 0)
                obj = "RC";

            return obj;

        }
        #endregion

        #region Public Properties

        public string DocumentType
        {
            get
            {
                return DOCUMENTTYPE;
            }
        }

        /// <summary>
        /// Exposes the accumulated parse DataSet that SaveData expects as its input.
        /// </summary>
        public DataSet DS
        {
            get
            {
                return myParseDs;
            }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return myMasterXMLProvidedColumns;
            }
        }
        #endregion

        /// <summary>
        /// Used as the XML element name of a refund, in log and progress messages, and as the name
        /// ParseXML matches.
        /// </summary>
        public const string DOCUMENTTYPE = "ARRefund";
        /// <summary>
        /// DocNo identifies a refund throughout import: it is the first XML attribute, the key for
        /// lookups, and the value foreignKey0 holds.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        #endregion
    }
}
