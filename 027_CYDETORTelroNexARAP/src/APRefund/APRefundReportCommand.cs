/*
 * Supplies data for AP refund reports: a single-document report, a document listing report, and
 * the data sets the report designer uses for each. Create is the only way to obtain an instance
 * from outside the assembly; it picks the SQL Server subclass and sets the database setting
 * afterwards. The protected virtual loaders return null in this class, so the Get methods depend
 * on a subclass to fill a DataSet whose first tables come in a fixed order. The Preparing methods
 * then move those tables into a DocumentReportDataSet and link them with relations. Report options
 * are loaded from and saved to a per-user setting file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
	public class APRefundReportCommand
	{
		/// <summary>
		/// Replaced by the criteria passed to each document listing call before loading begins, so
		/// a loader override can also read the current criteria from here.
		/// </summary>
		protected APRefundReportingCriteria myCriteria = new APRefundReportingCriteria();
		protected DBSetting myDBSetting;
		protected Form myInvokeFormOwner;
		protected SqlDataAdapter sqlDataAdapter1;
		protected SqlDataAdapter sqlDataAdapter2;
		protected static string myColumnName;

		private BasicReportOption myReportOption;
		public const string ListingStyleReportType = "AP Refund Listing";

		/// <summary>
		/// {0} takes the select list and {1} the where clause; creditor, area, project and
		/// department are outer joined, so refunds with no match in those tables still come back,
		/// with nulls in the joined columns.
		/// </summary>
		protected const string DocumentStyleReportingBasicSearchSQL = @" SELECT {0} FROM APRefund LEFT OUTER JOIN Creditor ON (APRefund.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Project ON (APRefund.ProjNo = Project.ProjNo) LEFT OUTER JOIN Dept ON (APRefund.DeptNo = Dept.DeptNo) WHERE {1}";

		internal APRefundReportCommand() : base()
		{
			this.myInvokeFormOwner = null;

			// Any exception while reading or casting the saved options is ignored; the null check
			// below then falls back to default options.
			try { myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("APRefundReportOption.setting"); }
			catch { }
			if (myReportOption == null)
			{
				myReportOption = new BasicReportOption();
			}
		}

		public static APRefundReportCommand Create(DBSetting dbSetting)
		{
			APRefundReportCommand command;
			// Only SQL Server is accepted; any other server type throws with a localized message
			// naming that type.
			if (dbSetting.ServerType == DBServerType.SQL)
				command = new APRefundReportCommandSQL();
			else
				throw new ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
			// The setting is assigned after construction, so the constructors cannot use
			// myDBSetting; it is only available once Create returns.
			command.myDBSetting = dbSetting;
			return command;
		}

        public virtual void DocumentListingBasicSearch(APRefundReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void AdvanceSearch(APRefundAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
		}

        /// <summary>
        /// Writes the current options to the same file name the constructor reads, so changes made
        /// through ReportOption persist for the next instance.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "APRefundReportOption.setting");
        }
		
		public BasicReportOption ReportOption
		{
			get { return myReportOption; }
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		#region ReportDesinger

		protected virtual DataSet LoadDesignerReportData()
		{
			return null;
		}

		#endregion

		#region StandardReporting

		protected virtual DataSet LoadReportData(long docKey)
		{
			return null;
		}

		protected const string MasterTableName = "Master", DetailTableName = "Detail", GLDetailTableName = "GLDetail", GLSummaryTableName = "GLSummary", WithholdingTaxDocDtlTableName = "WithholdingTaxDocDtl";
		/// <summary>
		/// Moves the loaded tables rather than copying them; a DataTable can belong to only one
		/// DataSet, so each is removed from the source before it is added.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
		{

			DocumentReportDataSet documentReportDataSet =
				new DocumentReportDataSet(myDBSetting, "AP Refund", "AP Refund Master", "AP Refund Detail");
			// Always taking index 0 works because each removal shifts the next table down: with
			// master, detail and GL detail loaded in that order, three removals at index 0 pick
			// them in turn. The loader must therefore return them in that order, named to match
			// MasterTableName, DetailTableName and GLDetailTableName, because the relations below
			// look them up by name.
			DataTable dataTableMaster = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dataTableMaster);
			documentReportDataSet.Tables.Add(dataTableMaster);

			DataTable dataTableDetail = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dataTableDetail);
			documentReportDataSet.Tables.Add(dataTableDetail);

			DataTable dataTableGLDetail = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dataTableGLDetail);
			documentReportDataSet.Tables.Add(dataTableGLDetail);

			// createConstraints is false, so no unique or foreign key constraint is added, and
			// detail rows whose DocKey has no master row are kept rather than rejected.
			DataRelation MasterDetailRelation = new DataRelation("MasterDetailRelation",
				documentReportDataSet.Tables[MasterTableName].Columns["DocKey"],
				documentReportDataSet.Tables[DetailTableName].Columns["DocKey"],
				false);
			documentReportDataSet.Relations.Add(MasterDetailRelation);

			// GL detail rows link to their document through SourceKey; this relation is named
			// after the table constant.
			DataRelation GLDetailRelation = new DataRelation(GLDetailTableName,
				documentReportDataSet.Tables[MasterTableName].Columns["DocKey"],
				documentReportDataSet.Tables[GLDetailTableName].Columns["SourceKey"],
				false);
			documentReportDataSet.Relations.Add(GLDetailRelation);

			// Withholding tax lines are optional and found by name rather than position; when that
			// table is absent, both the table and its relation to detail lines on DtlKey are left
			// out.
			DataTable dataTableWithholdingTaxDocDtl = dsReportData.Tables[WithholdingTaxDocDtlTableName];
			if (dataTableWithholdingTaxDocDtl != null)
			{
				dsReportData.Tables.Remove(dataTableWithholdingTaxDocDtl);
				documentReportDataSet.Tables.Add(dataTableWithholdingTaxDocDtl);

				DataRelation withholdingTaxDocDetailRelation = new DataRelation("WithholdingTaxDocDetailRelation",
					documentReportDataSet.Tables[DetailTableName].Columns["DtlKey"],
					documentReportDataSet.Tables[WithholdingTaxDocDtlTableName].Columns["DtlKey"],
					false);
				documentReportDataSet.Relations.Add(withholdingTaxDocDetailRelation);
			}
			documentReportDataSet.AddDefaultTables();

			return documentReportDataSet;
		}

		public object GetReportDesignerDataSource()
		{
			DataSet dataSet = LoadDesignerReportData();
			return PreparingReportDataSet(dataSet);
		}

		public object GetReportDataSource(long docKey)
		{
			DataSet dataSet = LoadReportData(docKey);
			return PreparingReportDataSet(dataSet);
		}

		#region DocumentReportingForm


		/// <summary>
		/// Loads with the document listing loader but prepares with the single-document layout, so
		/// it uses the first three tables plus an optional withholding tax table and adds no
		/// criteria table.
		/// </summary>
		public object GetReportDataSource(string dockeys, APRefundReportingCriteria criteria)
		{
			myCriteria = criteria;
			DataSet dataSet = LoadDocumentListingReportData(dockeys, criteria);
			return PreparingReportDataSet(dataSet);
		}

		public void PrintReport(SearchCriteria criteria)
		{
		}

		#endregion

		#endregion

		protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);

		protected DataTable myDocumentListingDataTable;
		/// <summary>
		/// Uses the same moving scheme as the single-document version but expects a fourth table,
		/// the GL summary, right after GL detail, and adds a one-row Report Option table built from
		/// the criteria.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, APRefundReportingCriteria criteria, string dataName)
		{
			DocumentReportDataSet documentReportDataSet =
				new DocumentReportDataSet(myDBSetting, dataName, "AP Refund Master", "AP Refund Detail");

			DataTable dataTableMaster = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dataTableMaster);
			documentReportDataSet.Tables.Add(dataTableMaster);

			DataTable dataTableDetail = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dataTableDetail);
			documentReportDataSet.Tables.Add(dataTableDetail);

			DataTable dataTableGLDetail = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dataTableGLDetail);
			documentReportDataSet.Tables.Add(dataTableGLDetail);

			DataTable dataTableGLDetailSummary = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dataTableGLDetailSummary);
			documentReportDataSet.Tables.Add(dataTableGLDetailSummary);

			DataTable dataTableCriteria = new DataTable("Report Option");
			dataTableCriteria.Columns.Add("Criteria", typeof(string));
			dataTableCriteria.Columns.Add("ShowCriteria", typeof(string));
			dataTableCriteria.Columns.Add("GroupBy", typeof(string));
			dataTableCriteria.Columns.Add("SortBy", typeof(string));
            dataTableCriteria.Columns.Add("ShowTransactionDescription", typeof(string));
			dataTableCriteria.Columns.Add("ShowProject", typeof(string));
			dataTableCriteria.Columns.Add("ShowDepartment", typeof(string));
			dataTableCriteria.Columns.Add("FromDate", typeof(DateTime));
			dataTableCriteria.Columns.Add("ToDate", typeof(DateTime));

			if (criteria != null)
			{
				DataRow row = dataTableCriteria.NewRow();
				string readableText = "";
				// Each readable criterion is followed by a newline, so entries X and Y give X,
				// newline, Y, newline; with no entries the text stays empty.
				foreach (string text in criteria.ReadableTextArray)
				{
					readableText += text + "\n";
				}
				row["Criteria"] = readableText;
				row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
				row["GroupBy"] = criteria.GroupBy;
				row["SortBy"] = criteria.SortBy;
				row["ShowTransactionDescription"] = criteria.IsShowTransactionDescription ? "Yes" : "No";
				row["ShowProject"] = criteria.IsShowProject ? "Yes" : "No";
				row["ShowDepartment"] = criteria.IsShowDepartment ? "Yes" : "No";
				row["FromDate"] = criteria.FromDate;
				row["ToDate"] = criteria.ToDate;
				dataTableCriteria.Rows.Add(row);
			}
			else
			{
				// With no criteria a fixed default row is used; FromDate and ToDate are never set
				// there, so they stay DBNull.
				DataRow row = dataTableCriteria.NewRow();
				row["Criteria"] = "Default criteria";
				row["ShowCriteria"] = "Yes";
				row["GroupBy"] = "Creditor Code";
				row["SortBy"] = "Date";
				row["ShowTransactionDescription"] = "No";
				row["ShowProject"] = "No";
				row["ShowDepartment"] = "No";
				dataTableCriteria.Rows.Add(row);
			}
			documentReportDataSet.Tables.Add(dataTableCriteria);

			DataRelation MasterDetailRelation = new DataRelation("MasterDetailRelation",
				documentReportDataSet.Tables[MasterTableName].Columns["DocKey"],
				documentReportDataSet.Tables[DetailTableName].Columns["DocKey"],
				false);
			documentReportDataSet.Relations.Add(MasterDetailRelation);

			// The column is written sourceKey here; the DataColumnCollection lookup falls back to
			// a case-insensitive match, so it resolves to SourceKey as long as no other column
			// differs from it only by case.
			DataRelation GLDetailRelation = new DataRelation(GLDetailTableName,
				documentReportDataSet.Tables[MasterTableName].Columns["DocKey"],
				documentReportDataSet.Tables[GLDetailTableName].Columns["sourceKey"],
				false);
			documentReportDataSet.Relations.Add(GLDetailRelation);
			// The listing layout moves no withholding tax table, unlike the single-document
			// layout.
			documentReportDataSet.AddDefaultTables();

			return documentReportDataSet;
		}

		/// <summary>
		/// Stores the criteria first so the loader override sees the same criteria it is passed;
		/// the listing report type constant becomes the data name.
		/// </summary>
		public object GetDocumentListingReportDataSource(string docKeys, APRefundReportingCriteria criteria)
		{
			myCriteria = criteria;
			DataSet dataSet = LoadDocumentListingReportData(docKeys, criteria);
			return PreparingDocumentListingReportDataSet(dataSet, criteria, ListingStyleReportType);
		}

		/// <summary>
		/// The designer loader takes no keys or criteria, but the criteria still shape the Report
		/// Option row, and a null value gives the default row.
		/// </summary>
		public object GetDocumentListingReportDesignerDataSource(APRefundReportingCriteria criteria)
		{
			myCriteria = criteria;
			DataSet dataSet = LoadDocumentListingReportDesignerData();
			return PreparingDocumentListingReportDataSet(dataSet, criteria, ListingStyleReportType);
		}

		protected virtual DataSet LoadDocumentListingReportData(string docKeys, APRefundReportingCriteria criteria)
		{
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportDesignerData()
		{
			return null;
		}

		/// <summary>
		/// In the master query, {0} and {1} are extra select fragments after the star and {2} is
		/// the key list passed to LIST, whose result rows supply the DocKey values; the detail
		/// query returns lines ordered by Seq.
		/// </summary>
		protected const string LoadDocumentListingReportMasterDataSQL = @"SELECT * {0} {1} FROM vAPRefund WHERE DocKey IN (SELECT * FROM LIST('{2}')) ";
		protected const string LoadDocumentListingReportDetailDataSQL = @"SELECT * FROM vAPRefundDetail WHERE DocKey IN (SELECT * FROM LIST('{0}')) ORDER BY Seq";
		protected const string LoadDocumentListingReportWithholdingTaxDocDtlDataSQL = @"SELECT * FROM vWithholdingTaxDocDTL WHERE DocKey IN (SELECT * FROM LIST('{0}'))";

		public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
		{
			// The question mark is a positional parameter bound to docKey; the creditor is outer
			// joined, so a refund with no matching creditor still returns a row, and ToString on
			// its null name, fax and email gives empty strings.
			string SQL = @"Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From APRefund A Left Outer JOIN Creditor B on A.CreditorCode = B.AccNo WHERE A.DocKey = ?";
			DataRow dataRow = dbSetting.GetFirstDataRow(SQL, docKey);
			// When no refund has this key, an EmailAndFaxInfo with no fields set is returned.
			if (dataRow == null)
				return new EmailAndFaxInfo();

			EmailAndFaxInfo emailInfo = new EmailAndFaxInfo();
			emailInfo.Email = dataRow["EmailAddress"].ToString();
			emailInfo.FaxNumber = dataRow["Fax1"].ToString();
			emailInfo.FaxRecipient = dataRow["Name"].ToString();
			// The subject is the localized type, number, formatted date and name, for example
			// "<type> RF-0007, dated <date>, for <name>", with the date formatted through the
			// general setting.
			emailInfo.Subject = string.Format("{0} {1}, dated {2}, for {3}",
			    DocumentType.ToLocalizedString("PF"),
				dataRow["DocNo"].ToString(),
				GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(dataRow["DocDate"])),
				dataRow["Name"].ToString()
				);
			// The attachment name is the subject without the date, passed through
			// ConvertToValidFilename before it is used.
			string attachmentPdfFilename = string.Format("{0} {1} for {2}",
							DocumentType.ToLocalizedString("PF"),
							dataRow["DocNo"].ToString(),
							dataRow["Name"].ToString()
							);
			emailInfo.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(attachmentPdfFilename);

			return emailInfo;
		}
	}
}
