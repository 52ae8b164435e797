/*
 * Converts AR payment documents between database rows and XML, in both directions. WriteXML loads
 * each payment with its detail lines, withholding-tax lines and knock-offs, and writes them as
 * nested elements. It also collects the codes each payment references into the caller's master
 * input list. ParseXML appends each XML fragment it reads to a dataset that persists across calls.
 * SaveData takes a dataset of that shape and, for each payment, checks the import action, creates
 * or updates the payment and its lines, saves it, applies knock-offs, saves again, and then
 * adjusts cancel state and audit columns. The exclude and boolean column lists built in the
 * constructor are shared by all three paths.
 */
using System;
using System.Data;
using System.Xml;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
	/// <summary>
	/// XmlDocConverter_ARPayment for ARPayment
	/// </summary>
	public class XmlDocConverter_ARPayment : IXmlDocumentConverter
	{
		#region Private Data

		/// <summary>
		/// Holds parsed rows across ParseXML calls and is exposed through DS. Its tables are
		/// created by CreateParseTables on the first parse, because building them needs
		/// myDBSetting.
		/// </summary>
		DataSet myParseDs;
		/// <summary>
		/// Set at the start of WriteXML and ParseXML. LoadData and CreateParseTables read it, so
		/// they only work after one of those has stored it. SaveData uses its own dbSetting
		/// parameter, except for the login-user lookup.
		/// </summary>
		CYDETOR.Data.DBSetting myDBSetting;

		//Master Exclude Column
		System.Collections.Generic.List<string> myMasterExcludeColumn = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Columns treated as booleans for the master row. They are used both when writing XML and
		/// when SaveData copies the master row.
		/// </summary>
		System.Collections.Generic.List<string> myMasterBooleanColumn = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Filled by ParseXML from the columns of the incoming master XML table, then passed to
		/// UpdateRow in SaveData. The save therefore depends on which columns the last parsed XML
		/// supplied.
		/// </summary>
		System.Collections.Generic.List<string> myMasterXMLProvidedColumns = new System.Collections.Generic.List<string>();

		//Detail Exclude Column
		System.Collections.Generic.List<string> myDetailExcludeColumn = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Boolean columns of a payment detail line.
		/// </summary>
		System.Collections.Generic.List<string> myDetailBooleanColumn = new System.Collections.Generic.List<string>();

		//WithholdingTaxDocDetail
		System.Collections.Generic.List<string> myWithholdingTaxDocDetailExcludeColumn = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Stays empty. It is passed to the writer for withholding-tax elements so they have no
		/// boolean columns.
		/// </summary>
		System.Collections.Generic.List<string> myWithholdingTaxDocDetailBooleanColumn = new System.Collections.Generic.List<string>();

		//Knock Off
		System.Collections.Generic.List<string> myKnockOffDetailExcludeColumn = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Stays empty, like the withholding-tax boolean list.
		/// </summary>
		System.Collections.Generic.List<string> myKnockOffDetailBooleanColumn = new System.Collections.Generic.List<string>();
		/// <summary>
		/// The only custom converter here. It makes KnockOffDocType travel as readable text in XML
		/// and as a short code in the database.
		/// </summary>
		System.Collections.Generic.List<XmlCustomDataTypeColumnConverter> myKnockOffCustomColumnConverter = new System.Collections.Generic.List<XmlCustomDataTypeColumnConverter>();
		/// <summary>
		/// Running count handed to ResetNewDocNo on each parse. It is reset to zero whenever the
		/// parse master table is empty.
		/// </summary>
		private int myNewDocCount;
		#endregion

		#region Public Constant
		/// <summary>
		/// Name of the root element for each payment. It is also the table name ReadXml produces
		/// for master rows, which is why ParseXML switches on it.
		/// </summary>
		public const string DOCUMENTTYPE = "ARPayment";
		/// <summary>
		/// DocNo acts as the key attribute in XML and as the lookup key for existing payments in
		/// SaveData.
		/// </summary>
		public const string FIRSTATTRIBUTE = "DocNo";
		#endregion

		#region Public Properties
		/// <summary>
		/// Constant document type name reported to callers of the converter interface.
		/// </summary>
		public string DocumentType
		{
			get { return DOCUMENTTYPE; }
		}

		/// <summary>
		/// Rows accumulated by ParseXML, ready to be passed to SaveData.
		/// </summary>
		public DataSet DS
		{
			get { return myParseDs; }
		}

		/// <summary>
		/// Master columns seen in the last parsed XML, as recorded by ParseXML.
		/// </summary>
		public System.Collections.Generic.List<string> MasterXMLProvidedColumnList
		{
			get { return myMasterXMLProvidedColumns; }
		}
		#endregion


		#region Constructor
		/// <summary>
		/// Create an instance for XmlDocConverter_ARPayment
		/// </summary>
		public XmlDocConverter_ARPayment()
		{
			#region Set Master Exclude Column
			// DocNo is listed here but is passed separately to RemoveExcludeColumn as
			// FIRSTATTRIBUTE. The remaining keys are internal links that are not carried as plain
			// columns in the XML.
			myMasterExcludeColumn.AddRange(new String[] {
					"DocKey", 
					FIRSTATTRIBUTE, 
					"CBKey", 
					"ReferCNDocKey",
					"ReferCNDocDate",
					"SourceType",
					"SourceKey",
					"GSTJEDocKey"
			});
			#endregion

			#region Set Master Boolean Column
			myMasterBooleanColumn.AddRange(new String[] 
                {
				"Cancelled"
			});
			#endregion

			#region Set Detail Exclude Column
			// DepositDocKey is excluded because a detail line carries DepositDocNo instead.
			// LoadData joins ARDeposit to get the number, and SaveData resolves it back to a key.
			myDetailExcludeColumn.AddRange(new String[] {
				"DocKey",
				"DepositDocKey"
			});
			#endregion

			#region Set Detail Boolean Column
			myDetailBooleanColumn.AddRange(new String[] {
				"IsRCHQ"
			});
			#endregion

			#region Set WithholdingTaxDocDetail Key Column
			// Internal keys of a withholding-tax line. Lines are linked to their detail through
			// DtlKey instead, in both WriteXML and SaveData.
			myWithholdingTaxDocDetailExcludeColumn.AddRange(new String[] {
				"TaxDocDtlKey",
				"DocType",
				"DocKey",
			});
			#endregion

			#region Set KnockOff Key Column
			// KnockOffDocKey is excluded because the row carries KnockOffDocNo from LoadData's
			// join. SaveData knocks off by document number.
			myKnockOffDetailExcludeColumn.AddRange(new String[] {
				"DocKey",
				"Revalue",
				"KnockOffKey",
				"KnockOffDocKey"
			});
			#endregion

			#region Set KnockOff Custom Column
			// Only the KnockOffDetail element gets this converter. Master, detail and
			// withholding-tax elements are written with fresh empty converter lists.
			myKnockOffCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] {
				new XmlCustomDataTypeColumnConverter("KnockOffDocType", 
					new ToXMLDataTypeDelegate(DocTypeToXML),
					new FromXMLDataTypeDelegate(DocTypeFromXML))
			});
			#endregion


			// Starts with no tables. ParseXML adds them on first use.
			myParseDs = new DataSet();
			myNewDocCount = 0;
		}
		#endregion


		#region Public Function
		/// <summary>
		/// Each key is a payment DocKey. LoadData joins the keys into one comma string and uses it
		/// for every query. If no master table comes back, nothing is written and masterXmlDocInput
		/// is left unchanged.
		/// </summary>
		public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref System.Collections.Generic.List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
		{
			myDBSetting = dbSetting;
			// The caller's action is restored for every payment at the top of the loop, so a
			// Cancel forced by one cancelled payment never carries over to the next.
			XmlAction defXmlAction = xmlAction;
			DataSet ds = LoadData(keys);
			// LoadData adds a table only when its query returned one, so a missing master table
			// means nothing was loaded.
			if (!ds.Tables.Contains("master")) return;

			DataTable mainTable = ds.Tables["master"];
			DataTable detailTable = ds.Tables["detail"];
			DataTable wSTaxTable = ds.Tables["WithholdingTaxDocDetail"];
			DataTable koTable = ds.Tables["knockOffDetail"];
			
			// These lists gather distinct referenced codes in order of first appearance, using
			// linear Contains checks. Null values turn into "" through ToString and are collected
			// too.
			System.Collections.Generic.List<string> debtorCodeList = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> projNoList = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> deptNoList = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> currCodeList = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> usersList = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> paymentMethodList = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> wthTaxCodeList = new System.Collections.Generic.List<string>();

			foreach (DataRow drParent in mainTable.Rows)
			{
				defXmlAction = xmlAction;
				if (!debtorCodeList.Contains(drParent["DebtorCode"].ToString()))
					debtorCodeList.Add(drParent["DebtorCode"].ToString());
				if (!projNoList.Contains(drParent["ProjNo"].ToString()))
					projNoList.Add(drParent["ProjNo"].ToString());
				if (!deptNoList.Contains(drParent["DeptNo"].ToString()))
					deptNoList.Add(drParent["DeptNo"].ToString());
				if (!currCodeList.Contains(drParent["CurrencyCode"].ToString()))
					currCodeList.Add(drParent["CurrencyCode"].ToString());
				if (!usersList.Contains(drParent["LastModifiedUserID"].ToString()))
					usersList.Add(drParent["LastModifiedUserID"].ToString());
				// Creator and last modifier both go into one users list, so a user appearing in
				// both places is listed once.
				if (!usersList.Contains(drParent["CreatedUserID"].ToString()))
					usersList.Add(drParent["CreatedUserID"].ToString());

				// A payment stored as cancelled is always written with XmlAction.Cancel, whatever
				// action the caller asked for.
				if (CYDETOR.Data.Convert.TextToBoolean(drParent["Cancelled"]))
					defXmlAction = XmlAction.Cancel;

				
				// Opens the payment element and leaves it open until the matching WriteEndElement
				// after the knock-offs. This is what nests Detail and KnockOffDetail inside it.
				XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, defXmlAction,
					drParent, myMasterExcludeColumn, myMasterBooleanColumn, new System.Collections.Generic.List<XmlCustomDataTypeColumnConverter>());
				
				if (detailTable != null)
				{
					// Detail lines are filtered by the payment's numeric DocKey and sorted by seq,
					// so they are written in line order.
					foreach (DataRow drChild in detailTable.Select("DocKey=" + drParent["DocKey"].ToString(), "seq"))
					{
						if (!paymentMethodList.Contains(drChild["PaymentMethod"].ToString()))
							paymentMethodList.Add(drChild["PaymentMethod"].ToString());

						XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction,
							drChild, myDetailExcludeColumn, myDetailBooleanColumn, new System.Collections.Generic.List<XmlCustomDataTypeColumnConverter>());
						
						if (wSTaxTable != null)
						{
							// Withholding-tax rows belong to a detail line through DtlKey. They
							// are written inside that line's Detail element, before it is closed
							// at the WriteEndElement below.
							foreach (DataRow drWSTaxChild in wSTaxTable.Select("DtlKey=" + drChild["DtlKey"].ToString(), "TaxDocDtlKey"))
							{
								if (!wthTaxCodeList.Contains(drWSTaxChild["WithholdingTaxCode"].ToString()))
									wthTaxCodeList.Add(drWSTaxChild["WithholdingTaxCode"].ToString());

								XmlDocumentWriter.WriteStartElement(xmlWriter, "WithholdingTaxDocDetail", "", XmlAction.NoAction,
									drWSTaxChild, myWithholdingTaxDocDetailExcludeColumn, myWithholdingTaxDocDetailBooleanColumn, new System.Collections.Generic.List<XmlCustomDataTypeColumnConverter>());
								XmlDocumentWriter.WriteEndElement(xmlWriter);
							}
						}					
						// Closes the Detail element only after all of its withholding-tax children
						// have been written.
						XmlDocumentWriter.WriteEndElement(xmlWriter);
					}
				}


				if (koTable != null)
				{
					// Knock-offs are matched by DocKey and ordered by KnockOffKey. The custom
					// converter writes KnockOffDocType as text through DocTypeToXML.
					foreach (DataRow drChild in koTable.Select("DocKey=" + drParent["DocKey"].ToString(), "KnockOffKey"))
					{
						XmlDocumentWriter.WriteStartElement(xmlWriter, "KnockOffDetail", "", XmlAction.NoAction,
							drChild, myKnockOffDetailExcludeColumn, myKnockOffDetailBooleanColumn, myKnockOffCustomColumnConverter);
						XmlDocumentWriter.WriteEndElement(xmlWriter);
					}
				}

				// Closes the payment element opened above. Every start call in this loop has a
				// matching end call.
				XmlDocumentWriter.WriteEndElement(xmlWriter);

			}

			#region Update MasterXmlDocInput
			// Runs once after all payments have been written. Each distinct code list is merged
			// into masterXmlDocInput under the master type it refers to, for example every debtor
			// code under "Debtor".
			XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorCodeList, ref masterXmlDocInput, "Debtor");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(currCodeList, ref masterXmlDocInput, "Currency");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(projNoList, ref masterXmlDocInput, "Project");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNoList, ref masterXmlDocInput, "Dept");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(usersList, ref masterXmlDocInput, "Users");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(paymentMethodList, ref masterXmlDocInput, "PaymentMethod");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(wthTaxCodeList, ref masterXmlDocInput, "WithholdingTax");
			#endregion
		}

		/// <summary>
		/// Each call reads one XML fragment and appends its rows to myParseDs. Repeated calls build
		/// up a batch for SaveData.
		/// </summary>
		public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader,XmlCreator xmlCreator)
		{
			myDBSetting = dbSetting;

			// First call only: the parse tables are built from database schema, which needs the
			// myDBSetting stored just above.
			if (myParseDs.Tables.Count == 0) CreateParseTables();
			// An empty master table means a fresh batch, so numbering of new documents starts
			// again from zero.
			if (myParseDs.Tables["master"].Rows.Count == 0) myNewDocCount = 0;
			DataSet parseDs = new DataSet();
			// ReadXml infers one table per element name, which gives the names the switch below
			// expects: the document type, Detail, WithholdingTaxDocDetail and KnockOffDetail.
			parseDs.ReadXml(reader);
			// Only XML from a third-party creator has its Detail sequence reset before parsing.
			if (xmlCreator == XmlCreator.ThirdParty && parseDs.Tables.Contains("Detail"))
				XmlDocConverterHelper.ResetSeq(parseDs.Tables["Detail"]);
			System.Collections.Generic.List<string> foreignKey0List;
			// Returns the updated new-document count and outputs foreignKey0List. That list is
			// passed only for the Detail and KnockOffDetail tables, the two tables that get a
			// foreignKey0 column in CreateParseTables.
			myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(parseDs, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out foreignKey0List);

			// Tables with any other name are ignored.
			foreach (DataTable dt in parseDs.Tables)
			{
				switch (dt.TableName)
				{
					case DOCUMENTTYPE:
                        {
                            // Records which master columns this XML supplied, for use by UpdateRow
                            // in SaveData.
                            XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                            if (myParseDs.Tables.Contains("master")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new System.Collections.Generic.List<string>());
                            break;
                        }
					case "Detail":
						if (myParseDs.Tables.Contains("detail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, foreignKey0List);
						break;
					case "WithholdingTaxDocDetail":
						if (myParseDs.Tables.Contains("withholdingTaxDocDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["withholdingTaxDocDetail"], dt, new System.Collections.Generic.List<string>());
						break;
					case "KnockOffDetail":
						if (myParseDs.Tables.Contains("knockOffDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["knockOffDetail"], dt, foreignKey0List);
						break;
				}
			}
		}


        /// <summary>
        /// Each master row is handled on its own. An AppException is logged for that payment and
        /// the loop moves on. Other exception types leave the method.
        /// </summary>
        public void SaveData(CYDETOR.Data.DBSetting dbSetting,DataSet ds, ProgressSaveTableUpdateDelegate saveProgress,WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
		{
			System.Collections.Generic.List<string> excludeMasterColumn = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> excludeDetailColumn = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> excludeDetailWTColumn = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> excludeDetailKOColumn = new System.Collections.Generic.List<string>();
            // When this is false, every progress call is skipped. A code of 1 is passed while
            // working and 2 when validation fails.
            bool hasSaveProgress = saveProgress != null;

            // ImportAction and these amount columns are never copied from the XML onto the payment
            // row.
            excludeMasterColumn.AddRange(new string[] { "ImportAction", "KnockOffAmt", "RefundAmt", "PaymentAmt", "LocalPaymentAmt", "LocalUnappliedAmount" });
			excludeDetailColumn.AddRange(new string[] { "foreignKey0", "Seq" });
			excludeDetailKOColumn.AddRange(new string[] { "foreignKey0" });

			if (!ds.Tables.Contains("master")) return;
			DataTable mainTable = ds.Tables["master"];

			// Data-access objects are created once and reused for every payment in the batch.
			CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess aRPaymentDataAccess = 
                CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess.Create(dbSetting);
			CYDETOR.TelroNex.ARAP.ARDeposit.ARDepositCommand aRDepositCmd = 
                CYDETOR.TelroNex.ARAP.ARDeposit.ARDepositCommand.Create(dbSetting);
			CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess arInvoiceDataAccess = 
                CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess.Create(dbSetting);
			CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess arDNDataAccess = CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess.Create(dbSetting);
            #region Set AllowBypassTaxTransSeverity
            // Applies the import criteria's bypass setting to the payment data access object.
            aRPaymentDataAccess.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;
            #endregion

			foreach (DataRow dr in mainTable.Rows)
			{
				string msg = "";
				try
				{
                    //display progress bar
                    if (hasSaveProgress)
                    {
                        saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import,
                            new object[] { DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString() }), 1);
                    }

					// Parameterised count of existing payments with this DocNo. It decides both
					// validation and whether to load or create the payment.
					object objCount = dbSetting.ExecuteScalar("SELECT Count(*) FROM ARPayment WHERE DocNo=?", dr[FIRSTATTRIBUTE].ToString());
                    //check validation
					msg = XmlDocumentSaveData.ValidateImportAction(objCount, dr["ImportAction"].ToString());

                    #region Not Success Validation
                    // A message equal to "Reference", compared case-insensitively, skips the
                    // payment silently. Any other message is formatted with the key name, DocNo
                    // and document type, then logged.
                    if (msg != "")
                    {
                        //progress bar error
                        if (hasSaveProgress)
                        {
                            saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import,
                            new object[] { DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString() }), 2);
                        }

                        //write error log
                        if (string.Compare(msg, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(msg, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                    }
                    #endregion
					else
					{
                        // Defaults to the logged-in user. It is overridden by the row's
                        // LastModifiedUserID when present, and this ID is passed to every delete,
                        // save, cancel and uncancel below.
                        string strLoginUserID = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
						if (dr["LastModifiedUserID"] != System.DBNull.Value) strLoginUserID = dr["LastModifiedUserID"].ToString();
						CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity aRPayment;
						// Existing payment: Delete removes it and stops there. With
						// DoNotUpdateSameDoc set, only Cancel or UnCancel is applied and the
						// content is left unchanged. Otherwise the payment is rewritten from the
						// XML.
						if (CYDETOR.Data.Convert.ToInt32(objCount) > 0)
						{
							aRPayment = aRPaymentDataAccess.GetARPayment(dr[FIRSTATTRIBUTE].ToString());
                            #region Import Action = Delete
                            if (string.Compare(dr["ImportAction"].ToString(), CYDETOR.TelroNex.ImportExport.Xml.XmlAction.Delete.ToString(), true) == 0)
                            {
                                //display progress bar
                                if (hasSaveProgress)
                                {
                                    saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import,
                                    new object[] { DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString() }), 1);
                                }

                                // Deletes by the loaded DocKey. Nothing else for this row is
                                // processed or saved.
                                aRPaymentDataAccess.DeleteARPayment(aRPayment.DocKey, strLoginUserID);
                                continue;
                            }
                            #endregion

                            if (importCriteria.DoNotUpdateSameDoc)
                            {
                                //display progress bar
                                if (hasSaveProgress)
                                {
                                    saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import,
                                    new object[] { DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString() }), 1);
                                }

                                #region Cancel/UnCancel
                                if (string.Compare(dr["ImportAction"].ToString(), CYDETOR.TelroNex.ImportExport.Xml.XmlAction.Cancel.ToString(), true) == 0)
                                {
                                    aRPaymentDataAccess.CancelARPayment(dr[FIRSTATTRIBUTE].ToString(), strLoginUserID);
                                }
                                else if (string.Compare(dr["ImportAction"].ToString(), CYDETOR.TelroNex.ImportExport.Xml.XmlAction.UnCancel.ToString(), true) == 0)
                                {
                                    aRPaymentDataAccess.UncancelARPayment(dr[FIRSTATTRIBUTE].ToString(), strLoginUserID);
                                }
                                // Leaves the row without touching its details or knock-offs, even
                                // when the action is neither Cancel nor UnCancel.
                                continue;
                                #endregion
                            }
						}
						else
						{
                            #region Newly Import : When Cancel/Delete Delete Only
                            // A payment that does not exist cannot be deleted, cancelled or
                            // uncancelled, so these actions are logged as not found and skipped.
                            if (string.Compare(dr["ImportAction"].ToString(), CYDETOR.TelroNex.ImportExport.Xml.XmlAction.Delete.ToString(), true) == 0 ||
                                string.Compare(dr["ImportAction"].ToString(), CYDETOR.TelroNex.ImportExport.Xml.XmlAction.Cancel.ToString(), true) == 0 ||
                                string.Compare(dr["ImportAction"].ToString(), CYDETOR.TelroNex.ImportExport.Xml.XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                WriteErrorLog(string.Format(
                                    CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc,
                                    new object[] { dr["ImportAction"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString() })));
                                continue;
                            }
                            #endregion

                            aRPayment = aRPaymentDataAccess.NewARPayment();
						}
                        #region Master Details
                        // Copies the XML master row onto the payment's single master row, leaving
                        // out the columns excluded above.
                        XmlDocumentSaveData.UpdateRow(aRPayment.ARPaymentTable.Rows[0], dr, excludeMasterColumn, myMasterBooleanColumn, new System.Collections.Generic.List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

						// Existing lines and knock-offs are cleared, so an import replaces them
						// rather than appending to them.
						aRPayment.ClearDetails();
						aRPayment.ClearKnockOff();
						if (ds.Tables.Contains("detail"))
						{
							// Detail rows are linked through foreignKey0 to the payment's DocNo as
							// it stands after UpdateRow. The number is quoted by
							// ToSingleQuoteString before going into the filter, and rows are
							// sorted by Seq.
							foreach (DataRow drDetail in ds.Tables["detail"]
								.Select("foreignKey0='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(aRPayment.DocNo) + "'", "Seq"))
							{
                                //display progress bar
                                if (hasSaveProgress)
                                {
                                    saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import,
                                    new object[] { DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString() }), 1);
                                }

                                #region Detail
                                CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDTLEntity aRPaymentDTLEntity = aRPayment.NewDetail();

								if (drDetail["PaymentMethod"] != System.DBNull.Value) aRPaymentDTLEntity.PaymentMethod = drDetail["PaymentMethod"].ToString();
								aRPaymentDTLEntity.ChequeNo = drDetail["ChequeNo"].ToString();
                                // The stored payment amount is the XML amount plus withholding
                                // tax. For example, PaymentAmt 950 with WithholdingTax 50 is
                                // stored as 1000.
                                aRPaymentDTLEntity.PaymentAmt = CYDETOR.Data.Convert.ToDecimal(drDetail["PaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(drDetail["WithholdingTax"]);
                                aRPaymentDTLEntity.BankCharge = CYDETOR.Data.Convert.ToDecimal(drDetail["BankCharge"]);

                                // The bank-charge tax columns are optional. A missing tax type
                                // becomes DBNull. Rate and tax are set only when the column exists
                                // and holds a value. The reference number is set only when its
                                // column exists.
                                if (drDetail.Table.Columns.Contains("BankChargeTaxType"))
                                     aRPaymentDTLEntity.BankChargeTaxType = drDetail["BankChargeTaxType"];
                                else aRPaymentDTLEntity.BankChargeTaxType = System.DBNull.Value;

                                if (drDetail.Table.Columns.Contains("BankChargeTaxRate") && drDetail["BankChargeTaxRate"]!= System.DBNull.Value)
                                    aRPaymentDTLEntity.BankChargeTaxRate = CYDETOR.Data.Convert.ToDecimal(drDetail["BankChargeTaxRate"]);

                                if (drDetail.Table.Columns.Contains("BankChargeTax") && drDetail["BankChargeTax"] != System.DBNull.Value)
                                    aRPaymentDTLEntity.BankChargeTax = CYDETOR.Data.Convert.ToDecimal(drDetail["BankChargeTax"]);

                                if (drDetail.Table.Columns.Contains("BankChargeTaxRefNo"))
                                    aRPaymentDTLEntity.BankChargeTaxRefNo = drDetail["BankChargeTaxRefNo"];
                                
								// ToBankRate and RCHQDate are set only when the XML has a value.
								// The RCHQDate check uses the text length, so an empty string also
								// counts as missing.
								if (drDetail["ToBankRate"] != System.DBNull.Value) aRPaymentDTLEntity.ToBankRate = CYDETOR.Data.Convert.ToDecimal(drDetail["ToBankRate"]);
								aRPaymentDTLEntity.PaymentBy = drDetail["PaymentBy"].ToString();
								aRPaymentDTLEntity.FloatDay = CYDETOR.Data.Convert.ToInt32(drDetail["FloatDay"]);
								aRPaymentDTLEntity.IsRCHQ = CYDETOR.Data.Convert.ToBoolean(drDetail["IsRCHQ"]);
								if (drDetail["RCHQDate"].ToString().Length != 0) aRPaymentDTLEntity.RCHQDate = CYDETOR.Data.Convert.ToDateTime(drDetail["RCHQDate"]);


                                #region DepositDocNo
                                // A deposit is linked only when it exists, is not cancelled, and
                                // matches the payment's debtor, currency and line payment method,
                                // compared case-insensitively. Any other outcome, including an
                                // exception, is logged, and the line is still saved without a
                                // deposit.
                                if (drDetail["DepositDocNo"] != (object)System.DBNull.Value && drDetail["DepositDocNo"].ToString() != string.Empty)
                                {
                                    try
                                    {
                                        CYDETOR.TelroNex.ARAP.ARDeposit.ARDeposit aRDeposit = aRDepositCmd.View(drDetail["DepositDocNo"].ToString());
                                        if (aRDeposit == null)
                                        {
                                            WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_AssignDepositFail_DepositNotFound,
                                                new object[] { "ARDeposit", drDetail["DepositDocNo"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString() }));
                                        }
                                        else if (aRDeposit.Cancelled)
                                        {
                                            WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_AssignDepositFail_CancelledDeposit,
                                                new object[] { "ARDeposit", drDetail["DepositDocNo"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString() }));
                                        }
                                        else if (string.Compare(aRPayment.DebtorCode, aRDeposit.DebtorCode, true) == 0 &&
                                            string.Compare(aRPayment.CurrencyCode, aRDeposit.CurrencyCode, true) == 0 &&
                                            string.Compare(aRPaymentDTLEntity.PaymentMethod, aRDeposit.DepositPaymentMethod, true) == 0)
                                        {
                                            aRPaymentDTLEntity.DepositDocKey = aRDeposit.DocKey;
                                        }
                                        else
                                        {
                                            WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_AssignDepositFail_BothDocNotSame,
                                                new object[] { "ARDeposit", drDetail["DepositDocNo"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString() }));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_AssignDepositFail,
                                            new object[] { "ARDeposit", drDetail["DepositDocNo"].ToString(), DOCUMENTTYPE, 
                                                dr[FIRSTATTRIBUTE].ToString(), ex.Message }));
                                    }
                                }
                                #endregion

								// Copies user-defined field values from the XML detail row onto
								// the new line.
								XmlDocumentSaveData.AssignUDF(aRPaymentDTLEntity.ARPaymentDTLTable, drDetail);
								#endregion

								// Withholding-tax rows are linked by the DtlKey carried in the XML
								// detail row. They are only read when that key is present and the
								// withholding-tax table exists.
								if (drDetail.Table.Columns.Contains("DtlKey") && drDetail["DtlKey"] != System.DBNull.Value 
									&& ds.Tables.Contains("withholdingTaxDocDetail"))
								{
									// The new line's own DtlKey, which differs from the XML one,
									// attaches each withholding-tax entry to this line.
									long dtlKey = aRPaymentDTLEntity.DtlKey;
									foreach (DataRow drDetailWTax in ds.Tables["withholdingTaxDocDetail"].Select("DtlKey=" + drDetail["DtlKey"].ToString()))
									{
                                        //display progress bar
                                        if (hasSaveProgress)
                                        {
                                            saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import,
                                            new object[] { DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString() }), 1);
                                        }

                                        #region Detail Withholding Tax
                                        // Creates a withholding-tax entry attached to the new
                                        // detail line.
                                        CYDETOR.TelroNex.ARAP.ARPayment.WithholdingTaxDocDTLEntity aRDetailWithholdingtTaxEntity = aRPayment.NewWithholdingTaxDetail(dtlKey);
										aRDetailWithholdingtTaxEntity.PaymentAmt = CYDETOR.Data.Convert.ToDecimal(drDetailWTax["PaymentAmt"]);
										aRDetailWithholdingtTaxEntity.WithholdingTaxCode = drDetailWTax["WithholdingTaxCode"];
										aRDetailWithholdingtTaxEntity.WithholdingTaxRate = CYDETOR.Data.Convert.ToDecimal(drDetailWTax["WithholdingTaxRate"]);
										aRDetailWithholdingtTaxEntity.WithholdingTax = CYDETOR.Data.Convert.ToDecimal(drDetailWTax["WithholdingTax"]);
										XmlDocumentSaveData.AssignUDF(aRDetailWithholdingtTaxEntity.WithholdingTaxDocDTLTable, drDetailWTax);
										#endregion
									}
								}
                                
							}
						}
						#endregion
						// Keeps the DocNo used as foreignKey0 in the parsed rows, because DocNo
						// may be replaced on the next line before saving. A number starting with
						// "<<New" is saved as "<<New>>".
						string LoginDocNo = aRPayment.DocNo;
						if (aRPayment.DocNo.ToString().StartsWith("<<New"))
							aRPayment.DocNo = "<<New>>";
						// First save. It stores the payment with its lines before knock-offs are
						// added. A second save follows the knock-offs.
						aRPaymentDataAccess.SaveARPayment(aRPayment, strLoginUserID);

						if (ds.Tables.Contains("knockOffDetail"))
						{
							// Knock-off rows are matched on the DocNo kept before the save, not on
							// the payment's current DocNo.
							foreach (DataRow drKODetail in ds.Tables["knockOffDetail"]
								.Select("foreignKey0='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(LoginDocNo) + "'"))
							{
                                //display progress bar
                                if (hasSaveProgress)
                                {
                                    saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import,
                                    new object[] { DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString() }), 1);
                                }

                                #region Knock Off Detail
                                // Converts the XML text back to a code. Text DocTypeFromXML does
                                // not recognise gives "", which is logged as an invalid type and
                                // skipped.
                                string knockOffDocType = DocTypeFromXML(drKODetail["KnockOffDocType"].ToString()).ToString();
                                decimal knockOffAmt = CYDETOR.Data.Convert.ToDecimal(drKODetail["Amount"]);
                                decimal orginalKnockOffAmt = knockOffAmt;
				
                                if (knockOffDocType == "")
                                {
                                    WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_InvalidKnockOffDocType, new object[] 
                                    {
                                        DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(),drKODetail["KnockOffDocNo"].ToString(),drKODetail["KnockOffDocType"].ToString()
                                    }));
                                    continue;
                                }


                                #region AR Invoice
                                // AR invoice knock-off. The invoice is fetched only to confirm it
                                // exists. A record-not-found error gets its own message, other
                                // errors a generic one, and the row is skipped either way.
                                if (knockOffDocType == "RI")
                                {
                                    try
                                    {
						                arInvoiceDataAccess.GetARInvoice(drKODetail["KnockOffDocNo"].ToString());
                                    }
                                    catch(Exception ex)
                                    {
                                        if (ex.Message.Contains(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
                                            WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_InvoiceNotFound, new object[] 
                                            {
                                                DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(),drKODetail["KnockOffDocNo"].ToString(),drKODetail["KnockOffDocNo"].ToString()
                                            }));
                                        else WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail, new object[] 
                                            {
                                                DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(),drKODetail["KnockOffDocNo"].ToString(),ex.Message
                                            }));

                                        continue;
                                    }

						            // The knock-off amount is capped at the invoice's outstanding
						            // amount. For example, 500 against 300 outstanding is logged
						            // and reduced to 300. Against 0 outstanding, a different
						            // message is logged and the amount becomes 0.
						            decimal knockOffOSAmt = arInvoiceDataAccess.GetOutstanding(drKODetail["KnockOffDocNo"].ToString());

						            #region Only Could Knock Off particular amt
						            if (knockOffAmt > knockOffOSAmt)
						            {
                                        if (knockOffOSAmt > decimal.Zero)
                                            WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_OnlyKnockOff_Invoice, new object[] 
                                            {
                                                DOCUMENTTYPE, LoginDocNo,knockOffAmt,knockOffOSAmt,drKODetail["KnockOffDocNo"].ToString(),knockOffOSAmt
                                            }));
                                        else
                                            WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOff_Invoice, new object[] 
                                            {
                                                DOCUMENTTYPE, LoginDocNo,knockOffAmt,knockOffOSAmt,drKODetail["KnockOffDocNo"].ToString()
                                            }));
							            knockOffAmt = knockOffOSAmt;
						            }
						            #endregion
                                }
                                #endregion

                                #region AR Debit Note
                                else if (knockOffDocType == "RD")
                                {
                                    try
                                    {
						                arDNDataAccess.GetARDN(drKODetail["KnockOffDocNo"].ToString());
                                    }
                                    catch(Exception ex)
                                    {
                                        if (ex.Message.Contains(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
                                            WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_DNNotFound, new object[] 
                                            {
                                                DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(),drKODetail["KnockOffDocNo"].ToString(),drKODetail["KnockOffDocNo"].ToString()
                                            }));
                                        else WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail, new object[] 
                                            {
                                                DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(),drKODetail["KnockOffDocNo"].ToString(),ex.Message
                                            }));

                                        continue;
                                    }

						            // For example, 200 requested against 150 outstanding is logged
						            // and becomes 150.
						            decimal knockOffOSAmt = arDNDataAccess.GetOutstanding(drKODetail["KnockOffDocNo"].ToString());

						            #region Only Could Knock Off particular amt
						            if (knockOffAmt > knockOffOSAmt)
						            {
						                if (knockOffOSAmt > decimal.Zero)
                                            WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_OnlyKnockOff_DN, new object[] 
                                            {
                                                DOCUMENTTYPE, LoginDocNo,knockOffAmt,knockOffOSAmt,drKODetail["KnockOffDocNo"].ToString(),knockOffOSAmt
                                            }));
                                        else
                                            WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOff_DN, new object[] 
                                            {
                                                DOCUMENTTYPE, LoginDocNo,knockOffAmt,knockOffOSAmt,drKODetail["KnockOffDocNo"].ToString()
                                            }));
							            knockOffAmt = knockOffOSAmt;
						            }
						            #endregion
                                }
                                #endregion


                                // Only a positive amount is knocked off. A capped-to-zero or
                                // negative amount is dropped without a further message.
                                if (knockOffAmt > decimal.Zero)
                                {
                                    aRPayment.KnockOff(knockOffDocType, drKODetail["KnockOffDocNo"].ToString(), knockOffAmt, CYDETOR.Data.Convert.ToDBDateTime(drKODetail["GainLossDate"]));
                                }
                                #endregion
							}
						}

						// Second save, storing the knock-offs added above.
						aRPaymentDataAccess.SaveARPayment(aRPayment, strLoginUserID);
						// Cancel or UnCancel is applied only after both saves, looked up by the
						// DocNo from the XML row.
						if (string.Compare(dr["ImportAction"].ToString(), CYDETOR.TelroNex.ImportExport.Xml.XmlAction.Cancel.ToString(), true) == 0)
							aRPaymentDataAccess.CancelARPayment(dr[FIRSTATTRIBUTE].ToString(), strLoginUserID);
						else if (string.Compare(dr["ImportAction"].ToString(), CYDETOR.TelroNex.ImportExport.Xml.XmlAction.UnCancel.ToString(), true) == 0)
							aRPaymentDataAccess.UncancelARPayment(dr[FIRSTATTRIBUTE].ToString(), strLoginUserID);

						System.Collections.Generic.List<object> args;
						string sql;
						// Builds a SET clause and arguments for the creation and modification
						// columns from the XML row. When a clause is returned, the saved payment's
						// DocNo is appended as the last argument to fill the WHERE placeholder.
						XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dr, out args, out sql);
						if (sql != "")
						{
							args.Add(aRPayment.DocNo.ToString());
							dbSetting.ExecuteNonQuery("Update ARPayment SET " + sql + " WHERE DocNo=?", args.ToArray());
						}


                        // A positive SleepTime pauses between payments. Zero or negative means no
                        // pause.
                        if (importCriteria.SleepTime > 0)
						{
							System.Threading.Thread.Sleep(importCriteria.SleepTime);
						}
					}
				}
				catch (CYDETOR.Application.AppException e)
				{
					string stackTrackMsg = "";
					if (importCriteria.ShowStackTrack)
					{
						stackTrackMsg = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_StackTrack, new object[] { e.StackTrace });
					}
					WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave,
						new object[] { DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), e.Message, stackTrackMsg }));
				}
			}
		}



		#endregion


		#region Private Functions
		/// <summary>
		/// The "top 0" queries bring back column schema only, with no rows. The extra DepositDocNo
		/// and KnockOffDocNo columns give the parse tables the same shape as WriteXML output.
		/// Tables are renamed by position, so the order of the Add calls must match the order of
		/// the renames.
		/// </summary>
		private void CreateParseTables()
		{
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ARPayment", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 *, '' AS DepositDocNo FROM ARPaymentDtl", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM WithholdingTaxDocDtl", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 '' AS KnockOffDocNo, * FROM ARPaymentKnockOff", false));

			myParseDs.Tables[0].TableName = "master";
			myParseDs.Tables[1].TableName = "detail";
			myParseDs.Tables[2].TableName = "withholdingTaxDocDetail";
			myParseDs.Tables[3].TableName = "knockOffDetail";

			// Strips internal key columns so they are never filled from XML. DocNo is passed
			// separately for the master table.
			XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
			XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
			XmlDocumentParser.RemoveExcludeColumn(myWithholdingTaxDocDetailExcludeColumn, myParseDs.Tables["withholdingTaxDocDetail"], "");
			XmlDocumentParser.RemoveExcludeColumn(myKnockOffDetailExcludeColumn, myParseDs.Tables["knockOffDetail"], "");

			// foreignKey0 is added only to detail and knockOffDetail, the tables whose rows
			// ParseXML links back to a payment by number.
			myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
			myParseDs.Tables["knockOffDetail"].Columns.Add(new DataColumn("foreignKey0"));
		}


		/// <summary>
		/// All keys are joined into one comma string and passed as a single parameter to each
		/// List(?) subquery.
		/// </summary>
		private DataSet LoadData(params string[] keys)
		{
			DataSet ds = new DataSet();
			string keyStr = "";
			keyStr = CYDETOR.Misc.StringHelper.IListToCommaString(keys);

			string masterSQL = "SELECT * FROM ARPayment WHERE DocKey IN (SELECT * FROM List(?))";
            string detailSQL = "SELECT a.*, d.DocNo AS DepositDocNo FROM ARPaymentDtl a LEFT OUTER JOIN ARDeposit d ON a.DepositDocKey=d.DocKey WHERE a.DocKey IN (SELECT * FROM List(?))";
			// Only withholding-tax rows with DocType 'RP' are loaded for the payments.
			string detailWTaxSQL = "SELECT * FROM WithholdingTaxDocDtl WHERE DocKey IN (SELECT * FROM List(?)) AND DocType='RP'";
			// A UNION ALL of two halves: 'RI' knock-offs take their number from ARInvoice and 'RD'
			// knock-offs from ARDN. Knock-offs of any other type are not loaded.
			string detailKOSQL = "SELECT i.DocNo AS KnockOffDocNo, p.* FROM ARPaymentKnockOff p LEFT OUTER JOIN ARInvoice i "
						+ "ON i.DocKey=p.KnockOffDocKey WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='RI'"
						+ "UNION ALL SELECT i.DocNo AS KnockOffDocNo, p.* FROM ARPaymentKnockOff p LEFT OUTER JOIN ARDN i "
						+ "ON i.DocKey=p.KnockOffDocKey WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='RD'";

			DataTable masterTable = myDBSetting.GetDataTable(masterSQL, false, new object[] { keyStr });
			DataTable detailTable = myDBSetting.GetDataTable(detailSQL, false, new object[] { keyStr });
			DataTable wSTaxTable = myDBSetting.GetDataTable(detailWTaxSQL, false, new object[] { keyStr });
			// The knock-off query has two placeholders, one per union half, so the key string is
			// passed twice.
			DataTable koTable = myDBSetting.GetDataTable(detailKOSQL, false, new object[] { keyStr, keyStr });

			masterTable.TableName = "master";
			detailTable.TableName = "detail";
			wSTaxTable.TableName = "withholdingTaxDocDetail";
			koTable.TableName = "knockOffDetail";

			if (masterTable != null) ds.Tables.Add(masterTable);
			if (detailTable != null) ds.Tables.Add(detailTable);
			if (wSTaxTable != null) ds.Tables.Add(wSTaxTable);
			if (koTable != null) ds.Tables.Add(koTable);

			return ds;
		}


		/// <summary>
		/// Case-sensitive mapping for writing XML: "RI" becomes "AR Invoice" and "RD" becomes "AR
		/// Debit Note". Any other code becomes "".
		/// </summary>
		private string DocTypeToXML(object obj)
		{
			string docTypeToXML = "";
			if (obj.ToString() == "RI") docTypeToXML = "AR Invoice";
			else if (obj.ToString() == "RD") docTypeToXML = "AR Debit Note";

			return docTypeToXML;
		}

		/// <summary>
		/// Inverse of DocTypeToXML, but case-insensitive: "ar invoice" gives "RI". Unknown text
		/// gives "", which callers treat as an invalid type. The result is returned as object, so
		/// callers call ToString on it.
		/// </summary>
		private object DocTypeFromXML(string str)
		{
			object docTypeFromXML = "";
			if (string.Compare(str, "AR Invoice", true) == 0) docTypeFromXML = "RI";
			else if (string.Compare(str, "AR Debit Note", true) == 0) docTypeFromXML = "RD";

			return docTypeFromXML;
		}
		#endregion
	}
}
