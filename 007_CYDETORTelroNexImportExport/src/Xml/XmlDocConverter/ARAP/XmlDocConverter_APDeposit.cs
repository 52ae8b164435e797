/*
 * Moves AP deposit documents between the database and the XML exchange format in three stages that
 * share the column lists set up in the constructor. WriteXML loads APDeposit master rows with
 * their APDepositDtl and APRefundDepositDtl rows by DocKey. It writes each master row as an
 * APDeposit element with nested Detail and RefundDetail children, and collects the codes those
 * rows refer to so related master data can be exported too. ParseXML reads incoming XML into
 * schema-only tables held in myParseDs, which keep growing across calls, and links child rows to
 * their master through a foreignKey0 column. SaveData walks the parsed master rows and uses each
 * ImportAction to decide whether to add, edit, cancel, uncancel, delete or skip a document. It
 * then rebuilds the detail lines, saves the document and patches its created and modified stamps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using CYDETOR.Localization;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert; 


namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
    /// <summary>
    /// Implements IXmlDocumentConverter, so an importer or exporter can drive it through
    /// DocumentType, DS, WriteXML, ParseXML and SaveData without knowing the deposit tables.
    /// </summary>
    public class XmlDocConverter_APDeposit : IXmlDocumentConverter
    {
        #region Constants 

        /// <summary>
        /// Used as the XML element name of each master record, as the table name ParseXML switches
        /// on, and as the document label in progress and error messages.
        /// </summary>
        public const string DOCUMENTTYPE = "APDeposit";
        /// <summary>
        /// DocNo is the key that matches a document across databases: SaveData counts and edits
        /// existing documents by it, and it is given to the writer and parser helpers separately
        /// from the exclude lists it also appears in.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        /// <summary>
        /// Holds the master, detail and refundDetail parse tables; it lives as long as the
        /// converter, so rows from successive ParseXML calls accumulate here until the caller reads
        /// DS.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Assigned at the start of WriteXML and ParseXML; LoadData, CreateParseTables and the
        /// login-user lookup in SaveData read it, so they depend on one of those calls having run
        /// first.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Running count handed to ResetNewDocNo and replaced by its return value, so new-document
        /// numbering continues across ParseXML calls until the master parse table is empty again.
        /// </summary>
        private int myNewDocCount; 

        #endregion

        #region Constructor 

        /// <summary>
        /// Field initializers run before this body, so the lists filled here already exist; the
        /// same lists govern writing, parsing and saving, so all three stages must agree on them.
        /// </summary>
        public XmlDocConverter_APDeposit()
		{
            #region Setting 

            // Master columns that are not written to XML and are removed from the parse table,
            // because they hold keys tied to the source database.
            myMasterExcludeColumn.AddRange(new string[] { 
                "DocKey", 
				FIRSTATTRIBUTE, 
                "CBKey",
                "RefundCBKey",
                "SourceKey",
                "SourceType"
			});

			// Master columns passed to the writer, parser and UpdateRow as boolean columns, so
			// their stored text form is converted both ways.
			myMasterBooleanColumn.AddRange(new string[] { 
				"Cancelled", 
                "HasForfeit",
                "HasRefund"
			});

			// Detail key columns are dropped the same way; the link to the master is carried by
			// nesting on export and by foreignKey0 on import.
			myDetailExcludeColumn.AddRange(new string[] { 
				"DocKey", 
				"DtlKey",
				"BankChargeDtlKey"
			});

			myDetailBooleanColumn.AddRange(new string[] { 
				"IsRCHQ"
			});

            // Refund detail rows use the same key exclusions and boolean column as deposit detail
            // rows.
            myRefundDetailExcludeColumn.AddRange(new string[] { 
				"DocKey", 
				"DtlKey",
				"BankChargeDtlKey"
			});

            myRefundDetailBooleanColumn.AddRange(new string[] { 
				"IsRCHQ"
			});

            #endregion

            // Starts empty; ParseXML creates its tables lazily on the first call.
            myParseDs = new DataSet();

            myNewDocCount = 0; 

		}

        #endregion

        #region Xml Document Converter 

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// Names of the master columns that appeared in parsed XML; SaveData passes this list to
        /// UpdateRow together with the master row.
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }


        #region Setting

        /// <summary>
        /// Filled by the constructor and by ParseXML; they are initialized here so the constructor
        /// can call AddRange on them.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();

        private List<string> myRefundDetailExcludeColumn = new List<string>();
        private List<string> myRefundDetailBooleanColumn = new List<string>();
		#endregion

        #region WriteXML 

        /// <summary>
        /// Each key is a DocKey. Every master row becomes one element with its details nested
        /// inside, and the codes it references are appended to masterXmlDocInput under the matching
        /// master-data names.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            // Keeps the caller's action, because the loop overwrites xmlAction with Cancel for
            // cancelled documents and must restore it for the next row.
            XmlAction _XmlActionforCancelledDocument = xmlAction;

            DataSet dsData = LoadData(keys);

            // With no master table there is nothing to write, and the master-data list is left
            // untouched.
            if (!dsData.Tables.Contains("master")) return;
            DataTable masterDt = dsData.Tables["master"];
            DataTable detailDt = dsData.Tables["detail"];
            DataTable refundDetailDt = dsData.Tables["refundDetail"];

            // These lists gather distinct referenced values; the Contains checks keep each value
            // once, e.g. two rows with the same CreditorCode add it only once.
            List<string> creditorCodeList = new List<string>();
            List<string> projList = new List<string>();
            List<string> deptList = new List<string>();
            List<string> paymentMethodList = new List<string>();
            List<string> currencyCodeList = new List<string>();
            List<string> glAccList = new List<string>();
            List<string> userIDList = new List<string>();

            foreach (DataRow dr in masterDt.Rows)
            {
                // Reset first, so a cancelled document does not turn the documents after it into
                // Cancel elements.
                xmlAction = _XmlActionforCancelledDocument;
                if (!creditorCodeList.Contains(dr["CreditorCode"].ToString())) creditorCodeList.Add(dr["CreditorCode"].ToString());
                if (!projList.Contains(dr["ProjNo"].ToString())) projList.Add(dr["ProjNo"].ToString());
                if (!deptList.Contains(dr["DeptNo"].ToString())) deptList.Add(dr["DeptNo"].ToString());
                if (!paymentMethodList.Contains(dr["DepositPaymentMethod"].ToString())) paymentMethodList.Add(dr["DepositPaymentMethod"].ToString());
                if (!currencyCodeList.Contains(dr["CurrencyCode"].ToString())) currencyCodeList.Add(dr["CurrencyCode"].ToString());
                if (!glAccList.Contains(dr["ForfeitedAccNo"].ToString())) glAccList.Add(dr["ForfeitedAccNo"].ToString());
                if (!userIDList.Contains(dr["LastModifiedUserID"].ToString())) userIDList.Add(dr["LastModifiedUserID"].ToString());
                // Both the creator and the last modifier are collected, so either user can be
                // exported as master data.
                if (!userIDList.Contains(dr["CreatedUserID"].ToString())) userIDList.Add(dr["CreatedUserID"].ToString());

                // A cancelled document is written with the Cancel action regardless of the action
                // the caller passed in.
                if (Convert.TextToBoolean(dr["Cancelled"])) xmlAction = XmlAction.Cancel;
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (detailDt != null)
                {
                    // Selects this master's rows from the combined detail table, ordered by seq so
                    // line order survives the export.
                    string sql = "DocKey=" + dr["DocKey"].ToString();
                    foreach (DataRow drDtl in detailDt.Select(sql, "seq"))
                    {
                        // Payment methods used by detail lines are collected too, so they are
                        // exported along with the master's deposit payment method.
                        if (!paymentMethodList.Contains(drDtl["PaymentMethod"].ToString())) paymentMethodList.Add(drDtl["PaymentMethod"].ToString());
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, drDtl, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                if (refundDetailDt != null)
                {
                    string sql = "DocKey=" + dr["DocKey"].ToString();
                    foreach (DataRow drDtl in refundDetailDt.Select(sql, "seq"))
                    {
                        if (!paymentMethodList.Contains(drDtl["PaymentMethod"].ToString())) paymentMethodList.Add(drDtl["PaymentMethod"].ToString());
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "RefundDetail", "", XmlAction.NoAction, drDtl, myRefundDetailExcludeColumn, myRefundDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // Closes the master element only after its Detail and RefundDetail children, so
                // they stay nested inside it.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Runs once after all documents, handing each distinct set of codes to the caller's
            // list under the master-data type name it belongs to.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditorCodeList, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(paymentMethodList, ref masterXmlDocInput, "PaymentMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCodeList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(glAccList, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userIDList, ref masterXmlDocInput, "Users");
        }

        /// <summary>
        /// Runs one query per table, binding the same comma string of keys as the single parameter,
        /// and returns the tables under the names WriteXML looks up.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            #region Sql Statement 

            string keyStr = StringHelper.IListToCommaString(keys);
            string sql       = "SELECT * FROM APDeposit       WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlDtl    = "SELECT * FROM APDepositDtl    WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlRefund = "SELECT * FROM APRefundDepositDtl WHERE DocKey IN (SELECT * FROM List(?))";

            #endregion

            DataTable masterDt = myDBSetting.GetDataTable(sql, false, keyStr);
            DataTable detailDt = myDBSetting.GetDataTable(sqlDtl, false, keyStr);
            DataTable refundDetailDt = myDBSetting.GetDataTable(sqlRefund, false, keyStr);

            // WriteXML finds the tables by these names, not by the database table names.
            masterDt.TableName = "master";
            detailDt.TableName = "detail";
            refundDetailDt.TableName = "refundDetail";

            if (masterDt != null) ds.Tables.Add(masterDt);
            if (detailDt != null) ds.Tables.Add(detailDt);
            if (refundDetailDt != null) ds.Tables.Add(refundDetailDt);

            return ds;
        }

        #endregion

        #region ParseXML 

        /// <summary>
        /// May be called once per XML fragment; each call appends to the shared parse tables rather
        /// than replacing them.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The parse tables are built once, on the first call, from the database schema.
            if (myParseDs.Tables.Count == 0) CreateParseTables();
            // An empty master table means a fresh batch, so new-document numbering restarts from
            // zero.
            if (myParseDs.Tables["master"].Rows.Count == 0) myNewDocCount = 0;

            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            // Only third-party XML has its Seq values renumbered by the helper; XML from this
            // converter keeps the seq values it was written with.
            if (xmlCreator == XmlCreator.ThirdParty)
            {
                if (ds.Tables.Contains("Detail")) XmlDocConverterHelper.ResetSeq(ds.Tables["Detail"]);
                if (ds.Tables.Contains("RefundDetail")) XmlDocConverterHelper.ResetSeq(ds.Tables["RefundDetail"]);
            }

            List<string> newDocGUID;
            // Renumbers new documents and returns the updated count, along with the identifiers of
            // the new documents; those are passed when parsing the child tables but not the master
            // table.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(ds, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out newDocGUID);

            // Table names come from the XML element names: the master uses DOCUMENTTYPE, and the
            // children use the Detail and RefundDetail names that WriteXML writes.
            foreach (DataTable dt in ds.Tables)
            {
                switch (dt.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns this XML actually supplied, for use in
                        // SaveData.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);

                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, newDocGUID);
                        break;
                    case "RefundDetail":
                        if (myParseDs.Tables.Contains("refundDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["refundDetail"], dt, newDocGUID);
                        break;
                }
            }

        }

        /// <summary>
        /// The top 0 queries return empty tables that carry only the schema, so the parsed rows get
        /// the database column types.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM APDeposit", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM APDepositDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM APRefundDepositDtl", false));

            // These index-based renames rely on the order in which the three tables were added
            // above.
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables[2].TableName = "refundDetail";

            // Drops the excluded key columns, so incoming XML cannot supply DocKey or DtlKey
            // values.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myRefundDetailExcludeColumn, myParseDs.Tables["refundDetail"], "");

            // foreignKey0 links each child row to its master; SaveData matches it against the
            // document's DocNo.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));    //Add FK to Master DocKey 
            myParseDs.Tables["refundDetail"].Columns.Add(new DataColumn("foreignKey0"));    //Add FK to Master DocKey 
        }

        #endregion

        #region SaveData 

        /// <summary>
        /// Expects the master, detail and refundDetail tables built by ParseXML. Each master row is
        /// processed on its own, so a failure logged for one document does not stop the rest.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> resetCol = new List<string>();
            List<string> doNotUpdateDetailField = new List<string>();
            List<string> doNotUpdateRefundDetailField = new List<string>();

            bool withProgress = (saveProgress != null);

            #region Do not update master value to existing document in exchange XML file 

            // Passed to UpdateRow as master columns whose XML values are not copied onto the
            // document.
            resetCol.AddRange(new string[] { 
                "ImportAction", "KnockOffAmt", "PaymentAmt", "LocalPaymentAmt", "TransferedAmt", "Outstanding" });

            doNotUpdateDetailField.AddRange(new string[] { "foreignKey0", "Seq"});
            doNotUpdateRefundDetailField.AddRange(new string[] { "foreignKey0", "Seq"});
            #endregion

            // Without a master table nothing is saved.
            if (!ds.Tables.Contains("master")) return;
            DataTable dt = ds.Tables["master"];

            // One command is reused for every document in the batch, with the tax-severity bypass
            // taken from the import criteria.
            TelroNex.ARAP.APDeposit.APDepositCommand command = TelroNex.ARAP.APDeposit.APDepositCommand.Create(dbSetting);
            command.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;

            foreach (DataRow dr in dt.Rows)
            {
                String result = "";
                try
                {
                    if (withProgress) saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                    #region Check Works with Import Action 

                    // The number of existing documents with this DocNo decides whether the
                    // document is edited or added.
                    Object count = dbSetting.ExecuteScalar("SELECT Count(*) FROM APDeposit WHERE " + FIRSTATTRIBUTE + "=?", dr[FIRSTATTRIBUTE].ToString());
                    
                    // A non-empty result means the action does not fit whether the document
                    // exists; a Reference result skips the document silently, and any other result
                    // is formatted into an error message.
                    result = XmlDocumentSaveData.ValidateImportAction(count, dr["ImportAction"].ToString());

                    if (result != "")
                    {
                        if (withProgress) saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 2);

                        if (string.Compare(result, XmlAction.Reference.ToString(), true) != 0) WriteErrorLog.Invoke(String.Format(result, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }

                    // The login user is used for saving unless the XML carries LastModifiedUserID.
                    String lastModifyUserId = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (dr["LastModifiedUserID"] != DBNull.Value) lastModifyUserId = dr["LastModifiedUserID"].ToString();
                    #endregion

                    #region Create Transaction 

                    TelroNex.ARAP.APDeposit.APDeposit t;

                    // The existing document is loaded first so it can be deleted, cancelled,
                    // uncancelled or overwritten.
                    if (Convert.ToInt32(count) > 0)  // Found Doc in Database 
                    {
                        t = command.Edit(dr[FIRSTATTRIBUTE].ToString());

                        //Delete 
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            // A Delete action removes the document and skips the copy and save
                            // steps.
                            if (withProgress) saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);
                            command.Delete(t.DocKey);
                            continue; 
                        }

                        // With DoNotUpdateSameDoc set, an existing document keeps its content;
                        // only a Cancel or UnCancel action is applied, through the command.
                        if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (withProgress) saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);
                            if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                command.CancelDocument(t.DocNo, lastModifyUserId); 
                            }
                            else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                command.UncancelDocument(t.DocNo, lastModifyUserId); 
                            }
                            continue; 
                        }
                        else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                        {
                            // Otherwise the cancel state is set on the loaded row, and the rest of
                            // the XML content is still copied in below.
                            t.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                        }
                        else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            t.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                        }                       
                    }
                    else  // Not Found Doc in Database 
                    {
                        // A new document is created only for actions other than Delete, Cancel and
                        // UnCancel, because those three need an existing document; otherwise the
                        // DocNo is logged as not found.
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) != 0 && string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0 && string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) != 0)
                        {
                            t = command.AddNew();
                        }
                        else
                        {
                            WriteErrorLog.Invoke(String.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dr["ImportAction"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                    }
                    #endregion

                    #region Copy Value and Validate

                    // Master values are copied first; both detail collections are then cleared, so
                    // the lines from the XML fully replace any existing lines.
                    XmlDocumentSaveData.UpdateRow(t.DataTableMaster.Rows[0], dr, resetCol, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);
                    t.ClearDetails();
                    t.ClearRefundDetails();

                    #region save detail (APDepositDtl)

                    if (ds.Tables.Contains("detail"))
                    {
                        // Matches child rows on the document's DocNo as it stands at this point,
                        // with single quotes escaped, in Seq order; this must happen before any
                        // <<New placeholder is renamed below.
                        foreach (DataRow drDtl in ds.Tables["detail"].Select("foreignKey0 = '" + StringHelper.ToSingleQuoteString(t.DocNo) + "'", "Seq"))
                        {
                            if (withProgress) saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                            TelroNex.ARAP.APDeposit.APDepositDetail detail = t.AddDetail();

                            // A null in the XML leaves the default value that AddDetail gave the
                            // new line.
                            if (drDtl["PaymentMethod"] != DBNull.Value) detail.PaymentMethod = drDtl["PaymentMethod"].ToString();
                            if (drDtl["PaymentBy"] != DBNull.Value) detail.PaymentBy = drDtl["PaymentBy"].ToString();                            
                            if (drDtl["ToBankRate"] != DBNull.Value) detail.ToBankRate = Convert.ToDecimal(drDtl["ToBankRate"]);
                            if (drDtl["ChequeNo"] != DBNull.Value) detail.ChequeNo = drDtl["ChequeNo"].ToString();
                            if (drDtl["FloatDay"] != DBNull.Value) detail.FloatDay = (Int16)drDtl["FloatDay"];                                   
                            if (drDtl["BankCharge"] != DBNull.Value) detail.BankCharge = Convert.ToDecimal(drDtl["BankCharge"]);
                            //Tax Upload Enhancement.
                            if (drDtl.Table.Columns.Contains("BankChargeTaxType"))
                                detail.BankChargeTaxType = drDtl["BankChargeTaxType"];
                            else
                                detail.BankChargeTaxType = DBNull.Value;

                            // The tax columns may be absent from the parsed table; a missing
                            // BankChargeTaxType column sets it to DBNull, while a missing rate or
                            // tax amount leaves the default.
                            if (drDtl.Table.Columns.Contains("BankChargeTaxRate") && drDtl["BankChargeTaxRate"] != DBNull.Value)
                                detail.BankChargeTaxRate = Convert.ToDecimal(drDtl["BankChargeTaxRate"]);

                            if (drDtl.Table.Columns.Contains("BankChargeTax") && drDtl["BankChargeTax"] != DBNull.Value)
                                detail.BankChargeTax = Convert.ToDecimal(drDtl["BankChargeTax"]);

                            if (drDtl.Table.Columns.Contains("BankChargeTaxRefNo"))
                                detail.BankChargeTaxRefNo = drDtl["BankChargeTaxRefNo"];
                            
                            if (drDtl["PaymentAmt"] != DBNull.Value) detail.PaymentAmt = Convert.ToDecimal(drDtl["PaymentAmt"]);
                            detail.IsRCHQ = Convert.ToBoolean(drDtl["IsRCHQ"]);
                            if (drDtl["RCHQDate"] != DBNull.Value) detail.RCHQDate = Convert.ToDateTime(drDtl["RCHQDate"]);

                            // Copies any user-defined field values from the XML row onto the new
                            // detail row.
                            XmlDocumentSaveData.AssignUDF(detail.Row, drDtl);
                        }
                    }
                    #endregion

                    #region save refund detail (APRefundDepositDtl)
                    if (ds.Tables.Contains("refundDetail"))
                    {
                        // Refund lines are matched to the document in the same way as deposit
                        // lines.
                        foreach (DataRow drDtl in ds.Tables["refundDetail"].Select("foreignKey0 = '" + StringHelper.ToSingleQuoteString(t.DocNo) + "'", "Seq"))
                        {
                            if (withProgress) saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                            TelroNex.ARAP.APDeposit.APDepositRefundDetail detail = t.AddRefundDetail();

                            if (drDtl["PaymentMethod"] != DBNull.Value) detail.PaymentMethod = drDtl["PaymentMethod"].ToString();
                            detail.ChequeNo = drDtl["ChequeNo"].ToString();
                            detail.PaymentAmount = Convert.ToDecimal(drDtl["PaymentAmt"]);
                            detail.BankCharge = Convert.ToDecimal(drDtl["BankCharge"]);
                            #region Tax Upload Enhancement.
                            if (drDtl.Table.Columns.Contains("BankChargeTaxType"))
                                detail.BankChargeTaxType = drDtl["BankChargeTaxType"];
                            else
                                detail.BankChargeTaxType = DBNull.Value;

                            if (drDtl.Table.Columns.Contains("BankChargeTaxRate") && drDtl["BankChargeTaxRate"] != DBNull.Value)
                                detail.BankChargeTaxRate = Convert.ToDecimal(drDtl["BankChargeTaxRate"]);

                            if (drDtl.Table.Columns.Contains("BankChargeTax") && drDtl["BankChargeTax"] != DBNull.Value)
                                detail.BankChargeTax = Convert.ToDecimal(drDtl["BankChargeTax"]);

                            if (drDtl.Table.Columns.Contains("BankChargeTaxRefNo"))
                                detail.BankChargeTaxRefNo = drDtl["BankChargeTaxRefNo"];
                            #endregion
                            if (drDtl["ToBankRate"] != DBNull.Value) detail.ToBankRate = Convert.ToDecimal(drDtl["ToBankRate"]);
                            detail.PaymentBy = drDtl["PaymentBy"].ToString();                            
                            if (drDtl["FloatDay"] != DBNull.Value) detail.FloatDay = Convert.ToInt16(drDtl["FloatDay"]);
                            detail.IsReturnedCheque = Convert.ToBoolean(drDtl["IsRCHQ"]);
                            // Checking the string length skips both DBNull and an empty value,
                            // e.g. an RCHQDate written as an empty element.
                            if (drDtl["RCHQDate"].ToString().Length != 0) detail.ReturnedChequeDate = Convert.ToDateTime(drDtl["RCHQDate"]);
                        }
                    }
                    #endregion
                    #endregion
                    #region Check if Imported DocNo is <<New>>
                    // Placeholders such as "<<New1>>" are collapsed to "<<New>>" before Save,
                    // after the detail rows have already been matched on the placeholder.
                    if (t.DocNo.ToString().StartsWith("<<New"))
                    {
                        t.DocNo = "<<New>>";   
                    }
                    #endregion

                    // Saves under the XML's last modifier when it is present, otherwise under the
                    // login user.
                    t.Save(lastModifyUserId);

                    #region Created and LastModified Date Time Update
                    //Created and LastModified Date Time update not in Save() process
                    List<object> parameters;
                    string lastModifiedUpdateSQLStatement;
                    // Builds a SET clause and its parameters from the created and modified stamps
                    // in the XML row; an empty statement means there is nothing to patch.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dr, out parameters, out lastModifiedUpdateSQLStatement);
                    if (lastModifiedUpdateSQLStatement != "")
                    {
                        // DocNo is added last because it binds the WHERE parameter, which comes
                        // after all the SET parameters.
                        parameters.Add(t.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update APDeposit SET " + lastModifiedUpdateSQLStatement + " WHERE " + FIRSTATTRIBUTE + "=?", parameters.ToArray());
                    }
                    #endregion

                    // An optional pause between documents, set by the import criteria.
                    if (importCriteria.SleepTime > 0) System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (AppException err)
                {
                    // Only AppException is caught and logged with the document number; any other
                    // exception leaves the loop and ends the whole save.
                    String stackTrack = "";
                    if (importCriteria.ShowStackTrack)
                    {
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, err.StackTrace);
                    }
                    // The stack trace is included only when the criteria ask for it; otherwise an
                    // empty string fills its place in the message.
                    WriteErrorLog.Invoke(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), err.Message, stackTrack));
                }
            }
        }
        #endregion

        #endregion 

    }
}
