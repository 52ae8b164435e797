/*
 * Builds the data sets behind AR refund reports: a single-document report, a document listing, and
 * the designer previews of each, plus the details for emailing or faxing one refund. Create picks
 * the command for the database server type and sets the connection setting that later calls use.
 * Each public data-source method calls a virtual loader, which returns null in this class, then
 * hands the loaded DataSet to a preparer that moves its tables into a DocumentReportDataSet and
 * links them with relations. Report options are read from a per-user settings file when the
 * command is built and written back by SaveReportOption.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
	public class ARRefundReportCommand
	{
		public const string ListingStyleReportType = "AR Refund Listing";
		/// <summary>
		/// Replaced by the criteria passed to the listing and multi-document data-source calls
		/// before their loader runs.
		/// </summary>
		protected ARRefundReportingCriteria myCriteria = new ARRefundReportingCriteria();

		/// <summary>
		/// Format text where {2} takes the doc keys as one string inside LIST('...'); {0} and {1}
		/// sit between SELECT * and FROM, so whatever fills them extends the select list.
		/// </summary>
		protected const string LoadDocumentListingReportMasterDataSQL = @"SELECT * {0} {1} FROM vARRefund WHERE DocKey IN (SELECT * FROM LIST('{2}')) ";
		protected const string LoadDocumentListingReportDetailDataSQL = @"SELECT * FROM vARRefundDetail WHERE DocKey IN (SELECT * FROM LIST('{0}')) ORDER BY Seq";
        protected const string LoadDocumentListingReportWithholdingTaxDocDtlDataSQL = @"SELECT * FROM vWithholdingTaxDocDTL WHERE DocKey IN (SELECT * FROM LIST('{0}'))";

		/// <summary>
		/// {0} is the select list and {1} the WHERE condition. Every join is LEFT OUTER, so a
		/// refund whose debtor, area, project or department has no matching row is still returned,
		/// with nulls in those columns.
		/// </summary>
		protected const string DocumentStyleReportingBasicSearchSQL = " SELECT  {0} FROM ARRefund LEFT OUTER JOIN Debtor ON (ARRefund.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode = Area.AreaCode) LEFT OUTER JOIN Project ON (ARRefund.ProjNo = Project.ProjNo) LEFT OUTER JOIN Dept ON (ARRefund.DeptNo = Dept.DeptNo) WHERE {1}";

		protected static string myColumnName;

		/// <summary>
		/// The preparers find tables by these names, so a loader must name its tables this way.
		/// </summary>
		protected const string MasterTableName = "Master";
		protected const string DetailTableName = "Detail";
		protected const string GLDetailTableName = "GLDetail";
		protected const string GLSummaryTableName = "GLSummary";
        protected const string WithholdingTaxDocDtlTableName = "WithholdingTaxDocDtl";

		protected CYDETOR.Data.DBSetting myDBSetting;
		protected Form myInvokeFormOwner; 
		protected SqlDataAdapter sqlDataAdapter1;
		protected SqlDataAdapter sqlDataAdapter2;	
        protected DataTable myDocumentListingDataTable;

		private BasicReportOption myReportOption;

		/// <summary>
		/// Internal, so outside code gets an instance from Create. Any failure while loading or
		/// casting the saved option is swallowed, and a missing or unreadable file ends in default
		/// options.
		/// </summary>
		internal ARRefundReportCommand()
		{
			myInvokeFormOwner = null;
			try
			{
				myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting( "ARRefundReportOption.setting");
			}
			catch
			{}
			if (myReportOption == null)
			{
				myReportOption = new BasicReportOption();
			}			
		}

		/// <summary>
		/// Only the MSSQL server type is accepted; any other type throws ArgumentException with a
		/// localized message naming that type. The setting is assigned after construction, so the
		/// constructor itself never uses the database.
		/// </summary>
		public static ARRefundReportCommand Create(CYDETOR.Data.DBSetting dbSetting)
		{
			ARRefundReportCommand cmd;
			if (dbSetting.ServerType == CYDETOR.Data.DBServerType.MSSQL)
				cmd = new ARRefundReportCommandSQL();
			else
				throw new ArgumentException(Localization.Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
			cmd.myDBSetting = dbSetting;
			return cmd;
		}

		/// <summary>
		/// Writes to the same settings file the constructor reads, so the next command built starts
		/// with these options.
		/// </summary>
		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting( myReportOption, "ARRefundReportOption.setting");
		}
		#region Properties / Void

		public BasicReportOption ReportOption
		{
			get{return myReportOption;}
		}

		public CYDETOR.Data.DBSetting DBSetting
		{
			get{return myDBSetting;}
		}

		//BasicSearch
		public virtual void DocumentListingBasicSearch(ARRefundReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		public virtual void AdvanceSearch(ARRefundAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		/// <summary>
		/// Returns null in this class; GetReportDesignerDataSource passes the result straight to
		/// PreparingReportDataSet.
		/// </summary>
		protected virtual DataSet LoadDesignerReportData()
		{
			return null;
		}

		protected virtual DataSet LoadReportData(long docKey)
		{
			return null;
		}

		/// <summary>
		/// All five loaded tables move to the report set, which leaves the loaded DataSet empty.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
		{
			DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, "AR Refund", "AR Refund Master", "AR Refund Detail");

			CYDETOR.Misc.DataSetHelper.TransferAllTables(dsReportData, reportDataSet);

			// The last argument false creates the relation without constraints, so detail rows
			// whose DocKey has no master row are still accepted. If any named table is absent, the
			// table indexer returns null and the Columns access throws.
			DataRelation dr = new DataRelation("MasterDetailRelation", reportDataSet.Tables[MasterTableName].Columns["DocKey"], reportDataSet.Tables[DetailTableName].Columns["DocKey"], false);
			reportDataSet.Relations.Add(dr);

			// GL detail rows link to their refund through SourceKey rather than DocKey, and this
			// relation is named after the table.
			DataRelation drGLDtl = new DataRelation(GLDetailTableName, reportDataSet.Tables[MasterTableName].Columns["DocKey"], reportDataSet.Tables[GLDetailTableName].Columns["SourceKey"], false);
			reportDataSet.Relations.Add(drGLDtl);

            // Withholding tax rows hang off individual detail lines by DtlKey, not off the master.
            DataRelation drDtlToDocDtl = new DataRelation("WithholdingTaxDocDetailRelation", reportDataSet.Tables[DetailTableName].Columns["DtlKey"], reportDataSet.Tables[WithholdingTaxDocDtlTableName].Columns["DtlKey"], false);
            reportDataSet.Relations.Add(drDtlToDocDtl);
			reportDataSet.AddDefaultTables();
			return reportDataSet;
		}

		public object GetReportDesignerDataSource() 
		{
			DataSet reportDataSource = LoadDesignerReportData();
			DocumentReportDataSet reportDataSet = PreparingReportDataSet(reportDataSource);

			return reportDataSet;
		}

		public object GetReportDataSource(long docKey)
		{
			DataSet reportDataSource = LoadReportData(docKey);
			DocumentReportDataSet reportDataSet = PreparingReportDataSet(reportDataSource);

			return reportDataSet;
		}

		/// <summary>
		/// Loads through the listing loader but prepares with PreparingReportDataSet, so the result
		/// gets the withholding tax relation and no Report Option table, unlike
		/// GetDocumentListingReportDataSource.
		/// </summary>
		public object GetReportDataSource(string dockeys, ARRefundReportingCriteria criteria)
		{
			this.myCriteria = criteria;

			DataSet reportDataSource = LoadDocumentListingReportData(dockeys, criteria);
			DocumentReportDataSet reportDataSet = PreparingReportDataSet(reportDataSource);

			return reportDataSet;
		}


		public void PrintReport(SearchCriteria criteria)
		{
		}

		protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);
		
		#endregion
        
		#region Document Listing Report

		/// <summary>
		/// Moves only the first four loaded tables, where PreparingReportDataSet moves all five, and
		/// appends a one-row "Report Option" table that carries the listing settings. A DataTable can
		/// belong to only one DataSet, so each table is removed before it is added; index 0 is read
		/// every time because each removal shifts the rest down.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, ARRefundReportingCriteria criteria, string dataName)
		{
			DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "AR Refund Master", "AR Refund Detail");

			// At least four tables must be present; with fewer, Tables[0] throws once they run
			// out. Position decides which tables move, while the relations below find them by
			// name.
			DataTable table = dsReportData.Tables[0];
			dsReportData.Tables.Remove(table);
			reportDataSet.Tables.Add(table);

			table = dsReportData.Tables[0];
			dsReportData.Tables.Remove(table);
			reportDataSet.Tables.Add(table);

			table = dsReportData.Tables[0];
			dsReportData.Tables.Remove(table);
			reportDataSet.Tables.Add(table);

			table = dsReportData.Tables[0];
			dsReportData.Tables.Remove(table);
			reportDataSet.Tables.Add(table);

			table = new DataTable("Report Option");
			table.Columns.Add("Criteria", typeof(System.String));
			table.Columns.Add("ShowCriteria", typeof(System.String));
			table.Columns.Add("GroupBy", typeof(System.String));
			table.Columns.Add("SortBy", typeof(System.String));
			table.Columns.Add("ShowTransactionDescription", typeof(System.String));
			table.Columns.Add("ShowProject", typeof(System.String));
			table.Columns.Add("ShowDepartment", typeof(System.String));
            table.Columns.Add("FromDate", typeof(System.DateTime));
            table.Columns.Add("ToDate", typeof(System.DateTime));

            if (criteria != null)
            {
                DataRow row = table.NewRow();
                string criteriaText = "";
                // Each readable line is joined with a newline, trailing one included: lines "Date:
                // A" and "Debtor: B" give "Date: A\nDebtor: B\n".
                foreach (string text in criteria.ReadableTextArray)
                {
                    criteriaText += text + "\n";
                }

                row["Criteria"] = criteriaText;
                // Flags are stored as the strings Yes and No because the option columns above are
                // all strings.
                row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                row["GroupBy"] = criteria.GroupBy;
                row["SortBy"] = criteria.SortBy;
                row["ShowTransactionDescription"] = criteria.IsShowTransactionDescription ? "Yes" : "No";
                row["ShowProject"] = criteria.IsShowProject ? "Yes" : "No";
                row["ShowDepartment"] = criteria.IsShowDepartment ? "Yes" : "No";
                row["FromDate"] = criteria.FromDate;
                row["ToDate"] = criteria.ToDate;
                table.Rows.Add(row);
            }
            else
            {
                // Without criteria a fixed default row is written, and FromDate and ToDate stay
                // DBNull.
                DataRow row = table.NewRow();
                row["Criteria"] = "Default criteria";
                row["ShowCriteria"] = "Yes";
                row["GroupBy"] = "Debtor Code";
                row["SortBy"] = "Date";
                row["ShowTransactionDescription"] = "No";
                row["ShowProject"] = "No";
                row["ShowDepartment"] = "No";
                table.Rows.Add(row);
            }
			reportDataSet.Tables.Add(table);

			DataRelation dr = new DataRelation("MasterDetailRelation", reportDataSet.Tables[MasterTableName].Columns["DocKey"], reportDataSet.Tables[DetailTableName].Columns["DocKey"], false);
			reportDataSet.Relations.Add(dr);

			// Only two relations are made here; the listing set gets no withholding tax relation.
			DataRelation drGLDtl = new DataRelation(GLDetailTableName, reportDataSet.Tables[MasterTableName].Columns["DocKey"], reportDataSet.Tables[GLDetailTableName].Columns["sourceKey"], false);
			reportDataSet.Relations.Add(drGLDtl);

			reportDataSet.AddDefaultTables();
			return reportDataSet;
		}

		/// <summary>
		/// Stores the criteria first, then loads by the given keys and prepares the listing set
		/// with that criteria's options.
		/// </summary>
		public object GetDocumentListingReportDataSource(string docKeys, ARRefundReportingCriteria criteria)
		{
			this.myCriteria = criteria;

			DataSet reportDataSource = LoadDocumentListingReportData(docKeys, criteria);
			DocumentReportDataSet reportDataSet = PreparingDocumentListingReportDataSet(reportDataSource, criteria, ListingStyleReportType);

			return reportDataSet;
		}

		/// <summary>
		/// The designer loader takes no keys; the criteria only fill the Report Option row, and
		/// null gives the default row.
		/// </summary>
		public object GetDocumentListingReportDesignerDataSource(ARRefundReportingCriteria criteria)
		{
			this.myCriteria = criteria;

			DataSet reportDataSource = LoadDocumentListingReportDesignerData();
			DocumentReportDataSet reportDataSet = PreparingDocumentListingReportDataSet(reportDataSource, criteria, ListingStyleReportType);

			return reportDataSet;
		}

		protected virtual DataSet LoadDocumentListingReportData(string docKeys, ARRefundReportingCriteria criteria)
		{
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportDesignerData()
		{
			return null;
		}

		#endregion

		/// <summary>
		/// The docKey fills the single ? parameter. No matching refund returns an empty
		/// EmailAndFaxInfo rather than null.
		/// </summary>
		public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, CYDETOR.Data.DBSetting dbSetting)
		{
			string sql = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From ARRefund A "
				+ "Left Outer JOIN Debtor B on A.DebtorCode = B.AccNo "
				+ "WHERE A.DocKey = ?";
			DataRow row = dbSetting.GetFirstDataRow(sql, docKey);
			if (row == null)
			{
				return new EmailAndFaxInfo();
			}

			EmailAndFaxInfo R = new EmailAndFaxInfo();
			// The debtor join is outer, so a refund without a debtor gives DBNull here, and
			// ToString on DBNull yields an empty string.
			R.Email = row["EmailAddress"].ToString();
			R.FaxNumber = row["Fax1"].ToString();
			R.FaxRecipient = row["Name"].ToString();
			// Produces text shaped like "<localized RF type> <DocNo>, dated <date formatted by the
			// general settings>, for <debtor name>".
			R.Subject = string.Format(
				"{0} {1}, dated {2}, for {3}",
                Document.DocumentType.ToLocalizedString("RF"),
				row["DocNo"].ToString(),
				Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["DocDate"])),
				row["Name"].ToString()
				);

			string pdfFileName;
            pdfFileName = string.Format("{0} {1} for {2}", Document.DocumentType.ToLocalizedString("RF"), row["DocNo"].ToString(), row["Name"].ToString());

			// The same type, number and name, passed through ConvertToValidFilename so the text
			// can serve as a file name.
			R.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(pdfFileName);
			return R;
		}
	}
}
