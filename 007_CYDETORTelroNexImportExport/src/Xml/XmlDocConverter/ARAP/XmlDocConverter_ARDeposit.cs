/*
 * Converts AR deposit documents between database rows and XML for import and export. WriteXML
 * loads the master, detail and refund-detail rows for the given keys, writes each master as an
 * element with its detail and refund-detail rows nested inside, and collects the codes those rows
 * refer to so the related master data can be exported too. ParseXML adds each incoming XML
 * document to a parse DataSet that is shaped like the database tables and keeps its rows and
 * new-document counter from one call to the next on the same instance. SaveData goes through the
 * parsed master rows, checks each import action against whether the DocNo already exists, and then
 * deletes, cancels, uncancels, edits or adds the document, rebuilding its details before saving.
 * SaveData takes its fallback login user from the setting stored by an earlier WriteXML or
 * ParseXML call, not from its own dbSetting argument.
 */
#region Using Directives
using System;
using System.Data;
using System.Xml;
using System.Collections.Generic;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP.ARDeposit;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ImportExport.ImportData;
#endregion

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
    public class XmlDocConverter_ARDeposit : IXmlDocumentConverter
    {
        #region private members

        /// <summary>
        /// Holds parsed rows across ParseXML calls in tables "master", "detail" and "refundDetail",
        /// which CreateParseTables builds on the first parse; DS exposes this same instance.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML; read by LoadData, CreateParseTables and the fallback user
        /// lookup in SaveData.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Running count that goes in and out of ResetNewDocNo; ParseXML sets it back to zero
        /// whenever the master parse table is empty.
        /// </summary>
        private int myNewDocCount;

        /// <summary>
        /// Exclude lists are left out when writing XML and removed from the parse tables; boolean
        /// lists go to the XML writer and to UpdateRow.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        private List<string> myRefundDetailExcludeColumn = new List<string>();
        private List<string> myRefundDetailBooleanColumn = new List<string>();

        /// <summary>
        /// Filled by ConvertDataColumnToList from the columns of each parsed master table, then
        /// passed to UpdateRow so that SaveData can tell which master columns the XML supplied.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        #endregion

        #region Constructor

        public XmlDocConverter_ARDeposit()
        {
            // These key and link columns are neither exported nor parsed; CreateParseTables also
            // passes DocNo as the first-attribute argument when it removes them.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", "DocNo", "CBKey", "RefundCBKey", "SourceKey", "SourceType", "GSTJEDocKey" });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "HasForfeit", "HasRefund", "IsSecurityDeposit" });

            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "DtlKey", "BankChargeDtlKey" });
            myDetailBooleanColumn.AddRange(new string[] { "IsRCHQ" });

            myRefundDetailExcludeColumn.AddRange(new string[] { "DocKey", "DtlKey", "BankChargeDtlKey" });
            myRefundDetailBooleanColumn.AddRange(new string[] { "IsRCHQ" });
            // The parse DataSet starts with no tables, so the first ParseXML call creates them.
            myParseDs = new DataSet();
            myNewDocCount = 0;//Reset NewDocCount
        }

        #endregion

        /// <summary>
        /// Used as the XML element name, the table name ParseXML matches on, and the document type
        /// in progress and error messages.
        /// </summary>
        public const string DOCUMENTTYPE = "ARDeposit";
        public const string FIRSTATTRIBUTE = "DocNo";

        #region IXmlDocumentConverter Members
        /// <summary>
        /// provide super master xml col only
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            // Returns the live list rather than a copy, so it reflects the most recent parse.
            get { return myMasterXMLProvidedColumns; }
        }

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// Writes one element per master row found for the given DocKeys. It then records seven
        /// kinds of referenced codes in masterXmlDocInput, so the caller can export the master data
        /// they point to.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;
            // A cancelled row overwrites xmlAction with Cancel, so the caller's action is kept
            // here and restored for each row.
            XmlAction recxmlAction = xmlAction;

            DataSet ds = LoadData(keys);
            // With no master table, nothing is written and masterXmlDocInput is left as it was.
            if (ds.Tables.Contains("master") == false) return;
            DataTable dtMaster = ds.Tables["master"];
            DataTable dtDetail = ds.Tables["detail"];
            DataTable dtRefundDetail = ds.Tables["refundDetail"];

            List<string> debtorCodeList = new List<string>();
            List<string> projNoList = new List<string>();
            List<string> deptNoList = new List<string>();
            List<string> paymentMethodList = new List<string>();
            List<string> currencyCodeList = new List<string>();
            List<string> glCodeList = new List<string>();
            List<string> userIdList = new List<string>();

            foreach (DataRow masterDr in dtMaster.Rows)
            {
                // Without this reset, one cancelled document would turn every later document's
                // action into Cancel.
                xmlAction = recxmlAction;

                #region Keep Reference List
                // Each list holds distinct values; a DBNull cell turns into "" through ToString,
                // so an empty code can end up in a list.
                if (!debtorCodeList.Contains(masterDr["DebtorCode"].ToString())) debtorCodeList.Add(masterDr["DebtorCode"].ToString());
                if (!projNoList.Contains(masterDr["ProjNo"].ToString())) projNoList.Add(masterDr["ProjNo"].ToString());
                if (!deptNoList.Contains(masterDr["DeptNo"].ToString())) deptNoList.Add(masterDr["DeptNo"].ToString());
                if (!paymentMethodList.Contains(masterDr["DepositPaymentMethod"].ToString())) paymentMethodList.Add(masterDr["DepositPaymentMethod"].ToString());
                if (!currencyCodeList.Contains(masterDr["CurrencyCode"].ToString())) currencyCodeList.Add(masterDr["CurrencyCode"].ToString());
                if (!glCodeList.Contains(masterDr["ForfeitedAccNo"].ToString())) glCodeList.Add(masterDr["ForfeitedAccNo"].ToString());
                if (!userIdList.Contains(masterDr["LastModifiedUserID"].ToString())) userIdList.Add(masterDr["LastModifiedUserID"].ToString());
                if (!userIdList.Contains(masterDr["CreatedUserID"].ToString())) userIdList.Add(masterDr["CreatedUserID"].ToString());
                #endregion

                // Example: a row with Cancelled true is written with XmlAction.Cancel even when
                // the caller passed a different action.
                if (CYDETOR.Data.Convert.TextToBoolean(masterDr["Cancelled"])) xmlAction = XmlAction.Cancel;
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, masterDr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                //Write Detail
                if (dtDetail != null)
                {
                    // Filters by the numeric DocKey and sorts by seq, so detail elements come out
                    // in sequence order under their own master.
                    foreach (DataRow detailDr in dtDetail.Select("DocKey=" + masterDr["DocKey"].ToString(), "seq"))
                    {
                        // Detail and refund-detail payment methods go into the same list as the
                        // master's deposit payment method.
                        if (!paymentMethodList.Contains(detailDr["PaymentMethod"].ToString())) paymentMethodList.Add(detailDr["PaymentMethod"].ToString());

                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailDr, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                //Write RefundDetail
                if (dtRefundDetail != null)
                {
                    foreach (DataRow refundDetailDr in dtRefundDetail.Select("DocKey=" + masterDr["DocKey"].ToString(), "seq"))
                    {
                        if (!paymentMethodList.Contains(refundDetailDr["PaymentMethod"].ToString())) paymentMethodList.Add(refundDetailDr["PaymentMethod"].ToString());

                        XmlDocumentWriter.WriteStartElement(xmlWriter, "RefundDetail", "", XmlAction.NoAction, refundDetailDr, myRefundDetailExcludeColumn, myRefundDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // Closes the master element only after its children are written, so Detail and
                // RefundDetail end up nested inside it.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Runs once after the loop; if there are no master rows, each list is passed empty.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorCodeList, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projNoList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNoList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(paymentMethodList, ref masterXmlDocInput, "PaymentMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCodeList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(glCodeList, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userIdList, ref masterXmlDocInput, "Users");
        }

        /// <summary>
        /// Adds one XML document to the parse DataSet. Master rows are matched to the ARDeposit
        /// element; detail and refund-detail rows are tied to their document through the old
        /// document numbers that ResetNewDocNo returns.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            // Table creation needs the database setting, which is why myDBSetting is assigned
            // first.
            if (myParseDs.Tables.Count == 0) CreateParseTables();
            // An empty master table means nothing is pending, so the count of new document numbers
            // starts again for this file.
            if (myParseDs.Tables["master"].Rows.Count == 0) myNewDocCount = 0;//Reset NewDocCount for each XML file

            DataSet xmlDs = new DataSet();
            // ReadXml infers one table per repeated element name, for example ARDeposit, Detail
            // and RefundDetail.
            xmlDs.ReadXml(reader);

            if (xmlCreator == XmlCreator.ThirdParty)
            {
                // XML from third parties has its Seq values renumbered through ResetSeq before the
                // rows are copied.
                if (xmlDs.Tables.Contains("Detail")) XmlDocConverterHelper.ResetSeq(xmlDs.Tables["Detail"]);
                if (xmlDs.Tables.Contains("RefundDetail")) XmlDocConverterHelper.ResetSeq(xmlDs.Tables["RefundDetail"]);
            }

            List<string> oldDocNoList;
            // Returns the updated new-document count and gives back the document numbers as they
            // were before the reset, which the detail parses then use.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(xmlDs, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out oldDocNoList);

            foreach (DataTable dt in xmlDs.Tables)
            {
                switch (dt.TableName)
                {
                    case DOCUMENTTYPE:
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        // The master table is parsed with an empty list, while both detail tables
                        // get oldDocNoList.
                        if (myParseDs.Tables.Contains("master")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        break;
                    case "Detail":
                        // Breaks out early when the parse table is missing; otherwise it is the
                        // same as the RefundDetail case.
                        if (!myParseDs.Tables.Contains("detail")) break;
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, oldDocNoList);
                        break;
                    case "RefundDetail":
                        if (myParseDs.Tables.Contains("refundDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["refundDetail"], dt, oldDocNoList);
                        break;
                }
            }
        }

        /// <summary>
        /// Saves every parsed master row as an ARDeposit document. Any AppException is logged for
        /// that row, and the loop moves on to the next row.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> listUsualMapColumn = new List<string>();
            List<string> listDetailMapColumn = new List<string>();
            List<string> listRefundDetailMapColumn = new List<string>();
            // Progress is reported with codes 1 (working), 2 (skipped by validation) and 3 (delete
            // or cancel path).
            bool needShowProgress = saveProgress != null;

            // These columns are passed to UpdateRow along with the boolean list and the list of
            // columns the XML provided.
            listUsualMapColumn.AddRange(new string[]{
                "ImportAction","KnockOffAmt","PaymentAmt","LocalPaymentAmt","TransferedAmt","Outstanding"});
            listDetailMapColumn.AddRange(new string[]{"foreignKey0","Seq"});
            listRefundDetailMapColumn.AddRange(new string[]{"foreignKey0","Seq"});


            // A DataSet with no master table saves nothing and writes no log.
            if (ds.Tables.Contains("master") == false) return;
            DataTable masterDt = ds.Tables["master"];

            string message;
            // One command object serves every row, and its tax-severity bypass flag comes from the
            // import criteria.
            ARDepositCommand ARDepositCmd = ARDepositCommand.Create(dbSetting);
            ARDepositCmd.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;
            
            foreach (DataRow masterDr in masterDt.Rows)
            {
                message = "";
                try
                {
                    if (needShowProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterDr[FIRSTATTRIBUTE].ToString()), 1);
                    // The count of existing ARDeposit rows with this DocNo decides between the
                    // edit path and the new-document path.
                    object myDocCount = dbSetting.ExecuteScalar("SELECT Count(*) FROM ARDeposit WHERE DocNo=?", masterDr[FIRSTATTRIBUTE].ToString());
                    // An empty result means the row should go ahead; any other result skips it.
                    message = XmlDocumentSaveData.ValidateImportAction(myDocCount, masterDr["ImportAction"].ToString());

                    if (message != "")
                    {
                        if (needShowProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterDr[FIRSTATTRIBUTE].ToString()), 2);
                        // A result equal to "Reference" is skipped without a log entry; any other
                        // result is a format string that is filled with the field name, DocNo and
                        // document type.
                        if (string.Compare(message, XmlAction.Reference.ToString(), true) != 0) WriteErrorLog(string.Format(message, FIRSTATTRIBUTE, masterDr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }

                    // The login user is only a fallback; a non-null LastModifiedUserID in the row
                    // takes its place.
                    string modifiedUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (masterDr["LastModifiedUserID"] != DBNull.Value) modifiedUserID = masterDr["LastModifiedUserID"].ToString();

                    ARDeposit doc;
                    // A count above zero loads the existing document; it is then deleted, given
                    // only a cancel or uncancel, or overwritten below.
                    if (CYDETOR.Data.Convert.ToInt32(myDocCount) > 0)
                    {

                        // Edit
                        doc = ARDepositCmd.Edit(masterDr[FIRSTATTRIBUTE].ToString());

                        // Delete removes the document and skips the rest of the row, including the
                        // created/modified update.
                        if (string.Compare(masterDr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            // Delete Document
                            if (needShowProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterDr[FIRSTATTRIBUTE].ToString()), 3);
                            ARDepositCmd.Delete(doc.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            // Cancel / Uncancel Operation
                            if (needShowProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterDr[FIRSTATTRIBUTE].ToString()), 3);
                            if (string.Compare(masterDr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                ARDepositCmd.CancelDocument(doc.DocNo, doc.LastModifiedUserID);
                            }
                            else if (string.Compare(masterDr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                ARDepositCmd.UncancelDocument(doc.DocNo, doc.LastModifiedUserID);
                            }
                            continue;
                        }
                    }
                    else
                    {

                        // New
                        if (string.Compare(masterDr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            string.Compare(masterDr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            string.Compare(masterDr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, masterDr["ImportAction"].ToString(), DOCUMENTTYPE, masterDr[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        doc = ARDepositCmd.AddNew();
                    }

                    // Copies the master fields into the document's single master row before the
                    // details are rebuilt.
                    XmlDocumentSaveData.UpdateRow(doc.DataTableMaster.Rows[0], masterDr, listUsualMapColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);
                    // Both detail collections are cleared so that imported rows replace the stored
                    // ones instead of being added to them.
                    doc.ClearDetails();
                    doc.ClearRefundDetails();

                    if (ds.Tables.Contains("detail"))
                    {
                        // Details are matched through foreignKey0 against the DocNo after
                        // UpdateRow, with quotes escaped for the filter expression and rows sorted
                        // by Seq.
                        foreach (DataRow detailDr in ds.Tables["detail"].Select("foreignKey0='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(doc.DocNo) + "'", "Seq"))
                        {
                            if (needShowProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterDr[FIRSTATTRIBUTE].ToString()), 1);
                            ARDepositDetail newDetail = doc.AddDetail();
                            if (detailDr["PaymentMethod"] != DBNull.Value) newDetail.PaymentMethod = detailDr["PaymentMethod"].ToString();
                            if (detailDr["PaymentBy"] != DBNull.Value) newDetail.PaymentBy = detailDr["PaymentBy"].ToString();
                            if (detailDr["ToBankRate"] != DBNull.Value) newDetail.ToBankRate = CYDETOR.Data.Convert.ToDecimal(detailDr["ToBankRate"]);
                            if (detailDr["ChequeNo"] != DBNull.Value) newDetail.ChequeNo = detailDr["ChequeNo"].ToString();
                            // The direct cast only unboxes a stored short; the refund loop below
                            // converts with ToInt16 instead.
                            if (detailDr["FloatDay"] != DBNull.Value) newDetail.FloatDay = (short)detailDr["FloatDay"];
                            if (detailDr["BankCharge"] != DBNull.Value) newDetail.BankCharge = CYDETOR.Data.Convert.ToDecimal(detailDr["BankCharge"]);
                            // If the column is missing, the tax type is cleared to DBNull; if it
                            // is present, its value is copied as it is, DBNull included.
                            if (detailDr.Table.Columns.Contains("BankChargeTaxType")) newDetail.BankChargeTaxType = detailDr["BankChargeTaxType"];
                            else newDetail.BankChargeTaxType = DBNull.Value;
                            if (detailDr.Table.Columns.Contains("BankChargeTaxRate")
                                && detailDr["BankChargeTaxRate"] != DBNull.Value) newDetail.BankChargeTaxRate = CYDETOR.Data.Convert.ToDecimal(detailDr["BankChargeTaxRate"]);
                            if (detailDr.Table.Columns.Contains("BankChargeTax")
                                && detailDr["BankChargeTax"] != DBNull.Value) newDetail.BankChargeTax = CYDETOR.Data.Convert.ToDecimal(detailDr["BankChargeTax"]);
                            // When this column is missing, the reference number is not assigned
                            // and keeps the new detail's own value.
                            if (detailDr.Table.Columns.Contains("BankChargeTaxRefNo")) newDetail.BankChargeTaxRefNo = detailDr["BankChargeTaxRefNo"];
                            if (detailDr["PaymentAmt"] != DBNull.Value) newDetail.PaymentAmt = CYDETOR.Data.Convert.ToDecimal(detailDr["PaymentAmt"]);
                            // IsRCHQ is always assigned, even from a DBNull cell, whereas most
                            // other fields here are set only when non-null.
                            newDetail.IsRCHQ = CYDETOR.Data.Convert.ToBoolean(detailDr["IsRCHQ"]);
                            
                            if (detailDr["RCHQDate"] != DBNull.Value) newDetail.RCHQDate = CYDETOR.Data.Convert.ToDateTime(detailDr["RCHQDate"]);


                            // Copies any user-defined field values from the parsed row into the
                            // new detail row.
                            XmlDocumentSaveData.AssignUDF(newDetail.Row, detailDr);

                        }

                    }

                    if (ds.Tables.Contains("refundDetail"))
                    {
                        foreach (DataRow refundDetailDr in ds.Tables["refundDetail"].Select("foreignKey0='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(doc.DocNo) + "'", "Seq"))
                        {
                            if (needShowProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterDr[FIRSTATTRIBUTE].ToString()), 1);
                            ARDepositRefundDetail refundDetail = doc.AddRefundDetail();
                            if (refundDetailDr["PaymentMethod"] != DBNull.Value) refundDetail.PaymentMethod = refundDetailDr["PaymentMethod"].ToString();
                            // ChequeNo, PaymentAmt, BankCharge and PaymentBy are assigned even
                            // when DBNull; ChequeNo and PaymentBy then become "" through ToString.
                            refundDetail.ChequeNo = refundDetailDr["ChequeNo"].ToString();
                            refundDetail.PaymentAmount = CYDETOR.Data.Convert.ToDecimal(refundDetailDr["PaymentAmt"]);
                            refundDetail.BankCharge = CYDETOR.Data.Convert.ToDecimal(refundDetailDr["BankCharge"]);
                            if (refundDetailDr.Table.Columns.Contains("BankChargeTaxType")) refundDetail.BankChargeTaxType = refundDetailDr["BankChargeTaxType"];
                            else refundDetail.BankChargeTaxType = DBNull.Value;
                            if (refundDetailDr.Table.Columns.Contains("BankChargeTaxRate")
                                && refundDetailDr["BankChargeTaxRate"] != DBNull.Value) refundDetail.BankChargeTaxRate = CYDETOR.Data.Convert.ToDecimal(refundDetailDr["BankChargeTaxRate"]);
                            if (refundDetailDr.Table.Columns.Contains("BankChargeTax")
                                && refundDetailDr["BankChargeTax"] != DBNull.Value) refundDetail.BankChargeTax = CYDETOR.Data.Convert.ToDecimal(refundDetailDr["BankChargeTax"]);
                            if (refundDetailDr.Table.Columns.Contains("BankChargeTaxRefNo")) refundDetail.BankChargeTaxRefNo = refundDetailDr["BankChargeTaxRefNo"];
                            if (refundDetailDr["ToBankRate"] != DBNull.Value) refundDetail.ToBankRate = CYDETOR.Data.Convert.ToDecimal(refundDetailDr["ToBankRate"]);

                            refundDetail.PaymentBy = refundDetailDr["PaymentBy"].ToString();
                            if (refundDetailDr["FloatDay"] != DBNull.Value) refundDetail.FloatDay = CYDETOR.Data.Convert.ToInt16(refundDetailDr["FloatDay"]);
                            refundDetail.IsReturnedCheque = CYDETOR.Data.Convert.TextToBoolean(refundDetailDr["IsRCHQ"]);
                            // DBNull gives "", so the returned-cheque date is set only when the
                            // cell holds text.
                            if (refundDetailDr["RCHQDate"].ToString().Length > 0) refundDetail.ReturnedChequeDate = CYDETOR.Data.Convert.ToDateTime(refundDetailDr["RCHQDate"]);

                        }

                    }

                    // A placeholder number such as "<<New3>>" is collapsed to "<<New>>" before
                    // Save.
                    if (doc.DocNo.ToString().StartsWith("<<New"))
                    {
                        doc.DocNo = "<<New>>";
                    }

                    // Saves under the row's LastModifiedUserID, or under the login user when that
                    // field is null.
                    doc.Save(modifiedUserID);

                    // Reached by new documents, and by existing ones when DoNotUpdateSameDoc is
                    // off, so a cancel or uncancel is applied after the fields are saved.
                    if (string.Compare(masterDr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                    {
                        ARDepositCmd.CancelDocument(doc.DocNo, doc.LastModifiedUserID);
                    }
                    else if (string.Compare(masterDr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                    {
                        ARDepositCmd.UncancelDocument(doc.DocNo, doc.LastModifiedUserID);
                    }

                    List<object> paramList;
                    string updateSql;
                    // Builds a SET fragment and its parameters from the row's created and modified
                    // columns; an empty fragment means no update.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterDr, out paramList, out updateSql);
                    if (updateSql != "")
                    {
                        // DocNo is added last to match the WHERE placeholder that follows the SET
                        // parameters, and it uses the number the document has after Save.
                        paramList.Add(doc.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update ARDeposit SET " + updateSql + " WHERE DocNo=?", paramList.ToArray());
                    }

                    // An optional pause after each saved document, in milliseconds as Thread.Sleep
                    // takes them.
                    if (importCriteria.SleepTime > 0)
                    {
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                    }
                }
                catch (AppException ex)
                {
                    // The stack trace is added to the log only when the criteria ask for it.
                    string recordStackTrack = "";
                    if (importCriteria.ShowStackTrack) recordStackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, masterDr[FIRSTATTRIBUTE].ToString(), ex.Message, recordStackTrack));
                }
            }
        }

        #endregion

        /// <summary>
        /// The TOP 0 queries return only the schema of each table. The tables are renamed by index,
        /// so the three Add calls must keep this order.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ARDeposit", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ARDepositDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ARRefundDepositDtl", false));
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables[2].TableName = "refundDetail";

            // Excluded columns come out so that parsed XML never fills key columns.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myRefundDetailExcludeColumn, myParseDs.Tables["refundDetail"], "");

            // foreignKey0 is an untyped, and so string, column that holds the parent DocNo, which
            // SaveData filters on.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["refundDetail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// The keys are joined into a single comma-separated string and passed as the parameter of
        /// List(?) in all three queries.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string keysString = "";
            keysString = StringHelper.IListToCommaString(keys);

            string sqlMaster = "SELECT * FROM ARDeposit " +
                "WHERE DocKey IN (SELECT * FROM List(?))";

            string sqlDetail = "SELECT * FROM ARDepositDtl " +
                "WHERE DocKey IN (SELECT * FROM List(?))";

            string sqlRefundDetail = "SELECT * FROM ARRefundDepositDtl " +
                "WHERE DocKey IN (SELECT * FROM List(?))";

            DataTable myMasterTable = myDBSetting.GetDataTable(sqlMaster, false, keysString);
            DataTable myDetailTable = myDBSetting.GetDataTable(sqlDetail, false, keysString);
            DataTable myRefundDetailTable = myDBSetting.GetDataTable(sqlRefundDetail, false, keysString);

            myMasterTable.TableName = "master";
            myDetailTable.TableName = "detail";
            myRefundDetailTable.TableName = "refundDetail";

            // The table names are set above, before these null checks, so a null table would throw
            // there first.
            if (myMasterTable != null) ds.Tables.Add(myMasterTable);
            if (myDetailTable != null) ds.Tables.Add(myDetailTable);
            if (myRefundDetailTable != null) ds.Tables.Add(myRefundDetailTable);

            return ds;
        }

    }
}
