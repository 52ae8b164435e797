/*
 * Converts AR invoices between database rows and XML. WriteXML loads invoice headers and lines by
 * DocKey and writes one element per invoice with nested Detail elements, and it gathers the
 * distinct codes those rows refer to into masterXmlDocInput. ParseXML reads each XML batch into a
 * fresh DataSet and appends its rows to myParseDs, whose master and detail tables are shaped from
 * the ARInvoice and ARInvoiceDtl schemas on the first call. SaveData walks a master/detail
 * DataSet, decides per invoice whether to skip, delete, cancel, update or create it, and saves
 * through ARInvoiceDB. myDBSetting is assigned only in WriteXML and ParseXML, yet
 * CreateParseTables, LoadData and the user lookup in SaveData read it, so one of those two must
 * run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
	/// <summary>
	/// Keeps parse state in fields, so a single instance gathers rows from several ParseXML calls
	/// into the same DataSet.
	/// </summary>
	public class XmlDocConverter_ARInvoice : IXmlDocumentConverter
	{
		/// <summary>
		/// DOCUMENTTYPE is both the XML element name written per invoice and the table name
		/// ParseXML matches in the XML it reads; FIRSTATTRIBUTE is the DocNo key used for lookups
		/// and messages.
		/// </summary>
		public const string DOCUMENTTYPE = "ARInvoice";
		public const string FIRSTATTRIBUTE = "DocNo";

		/// <summary>
		/// Master columns left out of written XML and removed from the parse master table; DocNo is
		/// listed here and is also passed separately as the first attribute.
		/// </summary>
		List<string> myMasterExcludeColumn = new List<string>();
		List<string> myMasterBooleanColumn = new List<string>();
		/// <summary>
		/// Filled by ParseXML with the master columns present in the XML, then handed to UpdateRow
		/// in SaveData.
		/// </summary>
		List<string> myMasterXMLProvidedColumns = new List<string>();

		List<string> myDetailExcludeColumn = new List<string>();
		/// <summary>
		/// Nothing is added to this list, so detail rows are written with no boolean conversion.
		/// </summary>
		List<string> myDetailBooleanColumn = new List<string>();

		/// <summary>
		/// Accumulates parsed rows across ParseXML calls; nothing in this class clears it.
		/// </summary>
		DataSet myParseDs;
		DBSetting myDBSetting;

		/// <summary>
		/// New-document counter passed into ResetNewDocNo and replaced by its return value;
		/// ParseXML sets it back to 0 when the master table is empty.
		/// </summary>
		int myNewDocCount;
		#region Public Method
		public XmlDocConverter_ARInvoice()
		{
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "SourceKey", "SourceType" });
			myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "InclusiveTax" });

			myDetailExcludeColumn.AddRange(new string[] { "DocKey", "DtlKey" });

			myParseDs = new DataSet();
			myNewDocCount = 0;
		}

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

        /// <summary>
        /// keys are DocKey values. Each master row closes its element only after all of its Detail
        /// elements, so the output nests lines inside their invoice.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;

            // Holds the caller's action so each row starts from it again after a cancelled row
            // changed it to Cancel.
            XmlAction temXmlAction = xmlAction;
            DataSet tmpDs = LoadData(keys);

            // Without a master table nothing is written and masterXmlDocInput is left unchanged.
            if (!tmpDs.Tables.Contains("master"))
                return;

            DataTable tmpMasterTable = tmpDs.Tables["master"];
            DataTable tmpDetailTable = tmpDs.Tables["detail"];

            // One distinct-value list per referenced master type; Contains keeps duplicates out,
            // and DBNull values become empty strings through ToString.
            List<string> salesAgentList = new List<string>();
            List<string> journalData = new List<string>();
            List<string> displayTermList = new List<string>();
            List<string> currencyList = new List<string>();
            List<string> debtorList = new List<string>();
            List<string> userList = new List<string>();

            //for detail
            List<string> accNoList = new List<string>();
            List<string> taxTypeList = new List<string>();
            List<string> projNoList = new List<string>();
            List<string> deptNoList = new List<string>();

            foreach (DataRow tmpMasterRow in tmpMasterTable.Rows)
            {
                xmlAction = temXmlAction;

                if (!salesAgentList.Contains(tmpMasterRow["salesAgent"].ToString()))
                    salesAgentList.Add(tmpMasterRow["salesAgent"].ToString());

                if (!journalData.Contains(tmpMasterRow["JournalType"].ToString()))
                    journalData.Add(tmpMasterRow["JournalType"].ToString());

                if (!displayTermList.Contains(tmpMasterRow["DisplayTerm"].ToString()))
                    displayTermList.Add(tmpMasterRow["DisplayTerm"].ToString());

                if (!currencyList.Contains(tmpMasterRow["CurrencyCode"].ToString()))
                    currencyList.Add(tmpMasterRow["CurrencyCode"].ToString());

                if (!debtorList.Contains(tmpMasterRow["DebtorCode"].ToString()))
                    debtorList.Add(tmpMasterRow["DebtorCode"].ToString());

                if (!userList.Contains(tmpMasterRow["LastModifiedUserID"].ToString()))
                    userList.Add(tmpMasterRow["LastModifiedUserID"].ToString());

                if (!userList.Contains(tmpMasterRow["CreatedUserID"].ToString()))
                    userList.Add(tmpMasterRow["CreatedUserID"].ToString());

                // A cancelled invoice is always written with the Cancel action, whatever action
                // the caller passed.
                if (CYDETOR.Data.Convert.TextToBoolean(tmpMasterRow["Cancelled"]))
                    xmlAction = XmlAction.Cancel;

                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, tmpMasterRow,
                    myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (tmpDetailTable != null)
                {
                    // Builds a filter like "DocKey=15" from the header key and orders the lines by
                    // seq, so lines come out in their stored order.
                    DataRow[] queriedDetailRows = tmpDetailTable.Select("DocKey=" + tmpMasterRow["DocKey"].ToString(), "seq");
                    foreach (DataRow tmpDetailRow in queriedDetailRows)
                    {
                        if (!accNoList.Contains(tmpDetailRow["AccNo"].ToString()))
                            accNoList.Add(tmpDetailRow["AccNo"].ToString());

                        if (!taxTypeList.Contains(tmpDetailRow["TaxType"].ToString()))
                            taxTypeList.Add(tmpDetailRow["TaxType"].ToString());

                        if (!projNoList.Contains(tmpDetailRow["ProjNo"].ToString()))
                            projNoList.Add(tmpDetailRow["ProjNo"].ToString());

                        if (!deptNoList.Contains(tmpDetailRow["DeptNo"].ToString()))
                            deptNoList.Add(tmpDetailRow["DeptNo"].ToString());

                        // Lines carry no first attribute and always use NoAction; their action
                        // follows the enclosing invoice.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, tmpDetailRow,
                            myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Runs once after every invoice is written, so each list holds the distinct codes
            // across the whole batch.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgentList, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(journalData, ref masterXmlDocInput, "Journal");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTermList, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorList, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(accNoList, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypeList, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projNoList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNoList, ref masterXmlDocInput, "Dept");

        }

		/// <summary>
		/// Appends the invoices in one XML fragment to myParseDs; SaveData reads the result through
		/// DS.
		/// </summary>
		public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
		{
			myDBSetting = dbSetting;
			// Table creation reads myDBSetting, which is why it is assigned on the line before.
			if (myParseDs.Tables.Count == 0)
				CreateParseTables();

			//reset the count to 0 for every parse because myParseDs is not cleared
			if (myParseDs.Tables["master"].Rows.Count == 0)
				myNewDocCount = 0;

			DataSet dsFromXml = new DataSet();
			dsFromXml.ReadXml(reader);

			// Only third-party XML has its detail sequence renumbered before parsing.
			if (xmlCreator == XmlCreator.ThirdParty)
			{
				if (dsFromXml.Tables.Contains("Detail"))
					XmlDocConverterHelper.ResetSeq(dsFromXml.Tables["Detail"]);
			}

			List<string> accNoList;
			// Returns the updated new-document count and gives back accNoList, which is passed as
			// the extra list when the Detail table is parsed.
			myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(dsFromXml, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount,
				out accNoList);

			foreach (DataTable tmpTable in dsFromXml.Tables)
			{
				switch (tmpTable.TableName)
				{
					case DOCUMENTTYPE:
						// Records which master columns the XML actually supplied, before the rows
						// are merged.
						XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, tmpTable);
						if (myParseDs.Tables.Contains("master"))
						{
							XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], tmpTable, new List<string>());
						}
						break;
					case "Detail":
						if (myParseDs.Tables.Contains("detail"))
						{
							XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], tmpTable, accNoList);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Each master row runs in its own try block, so an AppException on one invoice is logged
		/// and the loop goes on to the next; other exception types end the loop.
		/// </summary>
		public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
		{
			List<string> calculatedColumns = new List<string>();
			List<string> docKeyAndSeqColumns = new List<string>();

			bool hasSaveProgress = saveProgress != null;
	
			// Passed to UpdateRow as the list of calculated columns for the header row.
			calculatedColumns.AddRange(new string[]{"ImportAction", "PaymentAmt", "LocalPaymentAmt", 
					"Total", "LocalTotal", "Tax", "LocalTax", "TaxCurrencyTax", "NetTotal", "LocalNetTotal",
					"LocalTaxableAmt", "TaxCurrencyTaxableAmt"});
			docKeyAndSeqColumns.AddRange(new string[] { "foreignKey0", "Seq" });

			if (!ds.Tables.Contains("master"))
				return;

			DataTable masterTable = ds.Tables["master"];
			string cancelType;

			ARInvoiceDataAccess dataAccess = ARInvoiceDataAccess.Create(dbSetting);
			ARInvoiceDB db = new ARInvoiceDB(dbSetting);
			// The same bypass flag is also set on the ARInvoiceDB instance just before each save.
			dataAccess.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;

			foreach (DataRow dr in masterTable.Rows)
			{
				// Cleared per row so a skip reason from an earlier invoice never carries over.
				cancelType = "";
                try
                {
					if (hasSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                    // Existence check by DocNo; count decides between updating an existing invoice
                    // and creating a new one.
                    object count = dbSetting.ExecuteScalar("SELECT Count(*) FROM ARInvoice WHERE DocNo=?", dr[FIRSTATTRIBUTE].ToString());
					// A non-empty result means skip the row. A Reference result is skipped
					// silently; any other result is used as a format string filled with the key
					// name, DocNo and document type.
					cancelType = XmlDocumentSaveData.ValidateImportAction(count, dr["ImportAction"].ToString());

					if (cancelType != "")
					{
						if (hasSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
						if (String.Compare(cancelType, XmlAction.Reference.ToString(), true) != 0)
							WriteErrorLog(String.Format(cancelType, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
						continue;
					}

                    // Defaults to the login user and is replaced by the row's LastModifiedUserID
                    // when present; cancel and uncancel record this user.
                    string userID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (dr["LastModifiedUserID"] != DBNull.Value)
                        userID = dr["LastModifiedUserID"].ToString();

					ARInvoiceEntity tmpARInvoice;
					// For an existing invoice, Delete removes it and stops here; with
					// DoNotUpdateSameDoc only Cancel or UnCancel is applied and the contents are
					// left untouched; otherwise it falls through to a full update.
					if (CYDETOR.Data.Convert.ToInt32(count) > 0)
					{
						tmpARInvoice = dataAccess.GetARInvoice(dr[FIRSTATTRIBUTE].ToString());
						if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
						{
							if (hasSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
							dataAccess.DeleteARInvoice(tmpARInvoice.DocKey);
							continue;
						}
						else if (importCriteria.DoNotUpdateSameDoc)
						{
							if (hasSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
							if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
							{
								dataAccess.CancelARInvoice(dr[FIRSTATTRIBUTE].ToString(), userID);
							}
							else if (String.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
							{
								dataAccess.UncancelARInvoice(dr[FIRSTATTRIBUTE].ToString(), userID);
							}
							continue;
						}
					}
					else
					{
						// Delete, Cancel or UnCancel on a DocNo that does not exist is logged as
						// not found rather than creating the invoice.
						if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
							String.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
							String.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
						{
							WriteErrorLog(String.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dr["ImportAction"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString())));
							continue;
						}
						tmpARInvoice = dataAccess.NewARInvoice();
					}

					// Copies the XML header values onto the single header row of the loaded or new
					// entity.
					XmlDocumentSaveData.UpdateRow(tmpARInvoice.ARInvoiceTable.Rows[0], dr, calculatedColumns, myMasterBooleanColumn,
						new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

					// Existing lines are dropped and rebuilt from the XML, so an update replaces
					// every line. AutoValue stays off while lines are filled and is switched back
					// on before tax adjustment.
					tmpARInvoice.ClearDetails();
					Hashtable dtlKeyTable = new Hashtable();
					tmpARInvoice.AutoValue = false;

					if (ds.Tables.Contains("detail"))
					{
						// Lines are matched on foreignKey0 against the DocNo just copied from the
						// XML, with single quotes escaped, and taken in Seq order.
						DataRow[] detailRows = ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(tmpARInvoice.DocNo) + "'","Seq");
						foreach (DataRow tmpDetailRow in detailRows)
						{
							if (hasSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
							ARInvoiceDTLEntity tmpARInvoiceDetail = tmpARInvoice.NewDetail();

							// AccNo, TaxRate and ToAccountRate are assigned only when a value is
							// present, and the tax adjustment columns only when the XML supplied
							// them; otherwise the new line keeps its own values.
							if (tmpDetailRow["AccNo"] != DBNull.Value)
								tmpARInvoiceDetail.AccNo = tmpDetailRow["AccNo"].ToString();
							tmpARInvoiceDetail.Amount = CYDETOR.Data.Convert.ToDecimal(tmpDetailRow["Amount"]);
							tmpARInvoiceDetail.DeptNo = tmpDetailRow["DeptNo"];
							tmpARInvoiceDetail.Description = tmpDetailRow["Description"].ToString();
							tmpARInvoiceDetail.ProjNo = tmpDetailRow["ProjNo"];
							tmpARInvoiceDetail.TaxType = tmpDetailRow["TaxType"];
							if (tmpDetailRow.Table.Columns.Contains("TaxRate") && tmpDetailRow["TaxRate"] != DBNull.Value)
								tmpARInvoiceDetail.TaxRate = CYDETOR.Data.Convert.ToDecimal(tmpDetailRow["TaxRate"]);
							tmpARInvoiceDetail.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(tmpDetailRow["TaxableAmt"]);
							if (tmpDetailRow.Table.Columns.Contains("TaxAdjustment"))
								tmpARInvoiceDetail.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(tmpDetailRow["TaxAdjustment"]);
							if (tmpDetailRow.Table.Columns.Contains("LocalTaxAdjustment"))
								tmpARInvoiceDetail.LocalTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(tmpDetailRow["LocalTaxAdjustment"]);
							if (tmpDetailRow["ToAccountRate"] != DBNull.Value)
								tmpARInvoiceDetail.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(tmpDetailRow["ToAccountRate"]);
							XmlDocumentSaveData.AssignUDF(tmpARInvoiceDetail.ARInvoiceDTLTable, tmpDetailRow);

							// Maps each new line's DtlKey to its XML row so AdjustTaxAmount can
							// match computed lines with the source values.
							if (!dtlKeyTable.Contains(tmpARInvoiceDetail.DtlKey))
								dtlKeyTable.Add(tmpARInvoiceDetail.DtlKey, tmpDetailRow);
						}
					}

					tmpARInvoice.AutoValue = true;
					XmlDocumentSaveData.AdjustTaxAmount(tmpARInvoice.ARInvoiceDTLTable, dtlKeyTable);

					// The imported LocalNetTotal replaces the computed one only within 0.05:
					// computed 100.00 with XML 100.04 gives diff 0.04 and takes 100.04, while XML
					// 100.06 gives 0.06 and keeps 100.00.
					if (importCriteria.ImportLocalNetTotal && dr.Table.Columns.Contains("LocalNetTotal"))
					{
						var xmlValue = CYDETOR.Data.Convert.ToDecimal(dr["LocalNetTotal"]);
						var diff = xmlValue - tmpARInvoice.LocalNetTotal;
						if (diff >= -.05m && diff <= .05m)
							tmpARInvoice.LocalNetTotal = xmlValue;
					}
					// Any DocNo beginning with "<<New" is set to "<<New>>" before saving.
					if (tmpARInvoice.DocNo.ToString().StartsWith("<<New"))
						tmpARInvoice.DocNo = "<<New>>";

					db.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;
					db.Save(tmpARInvoice);

					// Cancel or uncancel is applied after the save, so it acts on the stored
					// invoice, including one created in this pass.
					if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
					{
						dataAccess.CancelARInvoice(dr[FIRSTATTRIBUTE].ToString(), userID);
					}
					else if (String.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
					{
						dataAccess.UncancelARInvoice(dr[FIRSTATTRIBUTE].ToString(), userID);
					}

					List<object> createdLastModifiedParams;
					string createdLastModifiedSQL;
					// Builds a SET fragment for created and modified fields; DocNo is appended
					// last to fill the WHERE placeholder, and nothing runs when the fragment is
					// empty.
					XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dr, out createdLastModifiedParams, out createdLastModifiedSQL);
					if (createdLastModifiedSQL != "")
					{
						createdLastModifiedParams.Add(tmpARInvoice.DocNo.ToString());
						dbSetting.ExecuteNonQuery("Update ARInvoice SET " + createdLastModifiedSQL + " WHERE DocNo=?", createdLastModifiedParams.ToArray());
					}
					// Optional pause between invoices, taken only after a successful save.
					if (importCriteria.SleepTime > 0)
						System.Threading.Thread.Sleep(importCriteria.SleepTime);
				}
				catch (CYDETOR.Application.AppException ex)
				{
					string stackTrack = "";
					if (importCriteria.ShowStackTrack) stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
					WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrack));
				}
			}
		}

		#endregion

		#region Private Method
        /// <summary>
        /// Creates the master and detail tables in the parse DataSet.
        /// </summary>
        private void CreateParseTables()
        {
            // "top 0" brings back column definitions with no rows, giving empty tables shaped like
            // the database tables.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ARInvoice", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ARInvoiceDtl", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";

			// Drops excluded columns from both tables; foreignKey0 is then added to detail so
			// parsed lines can be tied to their invoice DocNo in SaveData.
			XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
			XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
			myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }
		/// <summary>
		/// Queries the tables with the given keys and returns them in a DataSet.
		/// </summary>
		private DataSet LoadData(params string[] keys)
		{
			DataSet ds = new DataSet();

			// The keys are joined into one comma-separated string and passed as the single List(?)
			// parameter to both queries.
			string keyText = "";
			keyText = StringHelper.IListToCommaString(keys);

			string sqlHeaderSet = "SELECT * FROM ARInvoice WHERE DocKey IN (SELECT * FROM List(?))";
			string sqlDetailSet = "SELECT * FROM ARInvoiceDtl WHERE DocKey IN (SELECT * FROM List(?))";

			DataTable masterTable = myDBSetting.GetDataTable(sqlHeaderSet, false, keyText);
			DataTable detailTable = myDBSetting.GetDataTable(sqlDetailSet, false, keyText);

			masterTable.TableName = "master";
			detailTable.TableName = "detail";

			if (masterTable != null)
				ds.Tables.Add(masterTable);

			if (detailTable != null)
				ds.Tables.Add(detailTable);

			return ds;
		}
		#endregion
	}
}
