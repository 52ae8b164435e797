/*
 * Supplies report data and contact info for AR debit notes. Create picks a server-specific
 * subclass from DBSetting.ServerType and stores the setting; the loaders and search methods are
 * empty virtuals here, so queries come from overrides. Each public Get*DataSource method calls a
 * loader, then moves the tables it returns into a DocumentReportDataSet and adds DocKey relations.
 * The single-document path also adds a tax summary, and the listing path adds a one-row Report
 * Option table. Report options are read from a per-user settings file when the object is built and
 * written back by SaveReportOption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using System.Data.SqlClient;
using DevExpress.XtraPrinting;
using System.IO;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	public class ARDebitNoteReportCommand
	{
		/// <summary>
		/// Report type names; ListingStyleReportType is also passed as the data name of the listing
		/// DocumentReportDataSet.
		/// </summary>
		public const string DocumentStyleReportType = "AR Debit Note Document";
		public const string ListingStyleReportType = "AR Debit Note Listing";

		/// <summary>
		/// SQL templates for string.Format. {0} and {1} are inserted between '*' and FROM, and {2}
		/// is the document key string passed to LIST, whose rows are the DocKeys kept. The design
		/// variants take the first 100 notes by DocKey, and their detail query selects the same 100
		/// keys, so every detail row has a master.
		/// </summary>
		protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * {0} {1} FROM vARDebitNote WHERE DocKey IN (SELECT * FROM LIST('{2}')) ";
        protected const string LoadDocumentListingReportDetailDataSQL = "SELECT * FROM vARDebitNoteDetail LEFT OUTER JOIN vTaxType on vTaxType.TaxType = vARDebitNoteDetail.TaxType WHERE DocKey IN (SELECT * FROM LIST('{0}')) ORDER BY Seq";
        protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * {0} {1} FROM vARDebitNote ORDER BY DocKey";
        protected const string LoadDesignDocumentListingReportDetailDataSQL = "SELECT * FROM vARDebitNoteDetail LEFT OUTER JOIN vTaxType on vTaxType.TaxType = vARDebitNoteDetail.TaxType WHERE DocKey IN (SELECT TOP 100 DocKey FROM vARDebitNote ORDER BY DocKey) ORDER BY DocKey, Seq";
		
		/// <summary>
		/// {0} is the select list and {1} the WHERE condition. Debtor and Area are outer-joined, so
		/// notes with no matching debtor still return rows.
		/// </summary>
		protected const string DocumentStyleReportingBasicSearchSQL = " SELECT {0} FROM ARDN " +
            "LEFT OUTER JOIN Debtor ON (ARDN.DebtorCode=Debtor.AccNo) " +
            "LEFT OUTER JOIN Area ON (Debtor.AreaCode = Area.AreaCode) " +
            "WHERE {1}";

		protected static string myColumnName;

		/// <summary>
		/// Table names the preparers look up; a loader's tables must carry these names for the
		/// relations to find them.
		/// </summary>
		protected const string MasterTableName = "Master";
		protected const string DetailTableName = "Detail";
		protected const string GLDetailTableName = "GLDetail";
		protected const string GLSummaryTableName = "GLSummary";

		protected DataTable myFullTransferedDatatable;
		protected DataTable myIpHistDataTable;
		protected DBSetting myDBSetting;
		protected Form myInvokeFormOwner;
		protected SqlDataAdapter sqlDataAdapter1;
		protected SqlDataAdapter sqlDataAdapter2;
		protected ARDebitNoteReportingCriteria myCriteria = new ARDebitNoteReportingCriteria();
		BasicReportOption myReportOption;
		protected DataTable myDocumentListingDataTable;

		/// <summary>
		/// Any failure while loading the saved option is swallowed and a new default
		/// BasicReportOption is used instead. This includes a cast failure when the stored object
		/// is not a BasicReportOption.
		/// </summary>
		internal ARDebitNoteReportCommand()
		{
			myInvokeFormOwner = null;

			try
			{
				myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ARDebitNoteReportOption.setting");
			}
			catch { }
			if (myReportOption == null)
			{
				myReportOption = new BasicReportOption();
			}
		}

		#region Static Create()
		/// <summary>
		/// Only DBServerType.SQL is handled; any other type throws ArgumentException with a
		/// localized message naming the type. myDBSetting is set after construction, so the
		/// constructor cannot use it.
		/// </summary>
		public static ARDebitNoteReportCommand Create(DBSetting dbSetting)
		{
			ARDebitNoteReportCommand obj;

			switch (dbSetting.ServerType)
			{
				case DBServerType.SQL:
					obj = new ARDebitNoteReportCommandSQL();
					break;
				default:
					throw new ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
			}
			obj.myDBSetting = dbSetting;
			return obj;
		}
		#endregion

		/// <summary>
		/// Writes to the same settings name the constructor reads, so changes made through
		/// ReportOption carry over to later instances.
		/// </summary>
		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "ARDebitNoteReportOption.setting");
		}

		#region Properties
		public BasicReportOption ReportOption
		{
			get { return myReportOption; }
		}

		public DBSetting DBSetting
		{
			get
			{
				return myDBSetting;
			}
		}

		public System.Data.DataTable FullTransferedDatatable
		{
			get { return myFullTransferedDatatable; }
		}

		public Form FormOwner
		{
			get { return myInvokeFormOwner; }
			set { myInvokeFormOwner = value; }
		}
		#endregion

		#region Virtual Functions
		public virtual void DocumentListingBasicSearch(ARDebitNoteReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		public virtual void AdvanceSearch(ARDebitNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}
		#endregion

		#region LoadReportData
		/// <summary>
		/// Returns null in this class. The preparers index the returned set's tables at once, so
		/// report data can only come from an override.
		/// </summary>
		protected virtual DataSet LoadReportDesignerData()
		{
			return null;
		}

		protected virtual DataSet LoadReportData(long docKey)
		{
			return null;
		}
		#endregion

		#region Report
		/// <summary>
		/// Moves tables from the loader's DataSet into the report set; each is removed first
		/// because a DataTable can belong to only one DataSet. The table is always read at index 0,
		/// since each removal shifts the rest down. The order is master, then an optional detail
		/// table, then an optional GL table.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
		{
			DocumentReportDataSet dsMasterReport = new DocumentReportDataSet(myDBSetting, "AR Debit Note", "AR Debit Note Master", "AR Debit Note Detail");

			DataTable dtMasterData = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dtMasterData);
			dsMasterReport.Tables.Add(dtMasterData);
			
			if (dsReportData.Tables.Count > 0)
			{
				DataTable dtDetailData = dsReportData.Tables[0];
				dsReportData.Tables.Remove(dtDetailData);
				dsMasterReport.Tables.Add(dtDetailData);
			}
			
			if (dsReportData.Tables.Count > 0)
			{
				DataTable dtGLData = dsReportData.Tables[0];
				dsReportData.Tables.Remove(dtGLData);
				dsMasterReport.Tables.Add(dtGLData);
			}

			// Adds amount-in-words columns to the first table, the master, based on its NetTotal
			// column.
			Currency.Create(myDBSetting).AddColumnsToFillNumberWording(
				dsMasterReport.Tables[0], "NetTotal");

			TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting,
				dsMasterReport.Tables[MasterTableName], dsMasterReport.Tables[DetailTableName]);
			
			// Relations are created with createConstraints false, so no unique or foreign-key
			// constraint is added and detail rows need not match a master.
			if (dsMasterReport.Tables.IndexOf(DetailTableName) >= 0)
			{
				//masterdetail relation
				DataRelation result = new DataRelation("MasterDetailRelation",
					dsMasterReport.Tables[MasterTableName].Columns["DocKey"],
					dsMasterReport.Tables[DetailTableName].Columns["DocKey"], false);
				dsMasterReport.Relations.Add(result);
			}

			// GL rows link to the master through their SourceKey column, not DocKey.
			if (dsMasterReport.Tables.IndexOf(GLDetailTableName) >= 0)
			{
				//masterdetail relation
				DataRelation result = new DataRelation(GLDetailTableName,
					dsMasterReport.Tables[MasterTableName].Columns["DocKey"],
					dsMasterReport.Tables[GLDetailTableName].Columns["SourceKey"], false);
				dsMasterReport.Relations.Add(result);
			}

			//tax summary
			DataTable taxSummaryDataTable = CommonFunction.CalculateTaxSummary(
				myDBSetting,
				dsMasterReport.Tables[MasterTableName], 
				dsMasterReport.Tables[DetailTableName], 
				TaxSummaryCallerType.ARAP);
			// A TaxSummary table already in the set is kept and the new one is dropped. Either
			// way, the relation below needs a table named TaxSummary.
			if (!dsMasterReport.Tables.Contains("TaxSummary"))
				dsMasterReport.Tables.Add(taxSummaryDataTable);

			//tax summary relational
			DataRelation result2 = new DataRelation("ARDebitNoteTaxSummaryRelation",
				dsMasterReport.Tables[MasterTableName].Columns["DocKey"],
				dsMasterReport.Tables["TaxSummary"].Columns["DocKey"],
				false);
			dsMasterReport.Relations.Add(result2);

			dsMasterReport.AddDefaultTables();

			return dsMasterReport;
		}

		public object GetReportDesignerDataSource()
		{
			DataSet dsRePortData = this.LoadReportDesignerData();
			return this.PreparingReportDataSet(dsRePortData);
		}

		public object GetReportDataSource(long docKey)
		{
			DataSet dsReportData = this.LoadReportData(docKey);
			return this.PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Uses the listing loader but the single-document preparer, so the result gets amount
		/// wording and a tax summary instead of the Report Option table. The criteria are stored in
		/// myCriteria first.
		/// </summary>
		public object GetReportDataSource(string dockeys, ARDebitNoteReportingCriteria criteria)
		{
			myCriteria = criteria;
			DataSet dsReportData = this.LoadDocumentListingReportData(dockeys, criteria);
			return this.PreparingReportDataSet(dsReportData);
		}

		public void PrintReport(SearchCriteria criteria)
		{

		}
		#endregion

        #region DocumentListingReport
        /// <summary>
        /// Needs at least four tables from the loader, taken in order as master, detail, debtor
        /// summary and detail summary; with fewer, Tables[0] throws IndexOutOfRangeException. Extra
        /// tables stay in the loader's set. One of the moved tables must be named GLDetail for the
        /// relation below.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, ARDebitNoteReportingCriteria criteria, string dataName)
		{
			DocumentReportDataSet dsMasterReport = new DocumentReportDataSet(myDBSetting, dataName, "AR Debit Note Master", "AR Debit Note Detail");

			// Table 0
			DataTable dtMasterData = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dtMasterData);
			dsMasterReport.Tables.Add(dtMasterData);
			
			// Table 1
			DataTable dtDetailData = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dtDetailData);
			dsMasterReport.Tables.Add(dtDetailData);
			
			// Table 2
			DataTable dtDebtorSummaryData = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dtDebtorSummaryData);
			dsMasterReport.Tables.Add(dtDebtorSummaryData);
			
			// Table 3
			DataTable dtDetailSummaryData = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dtDetailSummaryData);
			dsMasterReport.Tables.Add(dtDetailSummaryData);

			// Report Option Table
			DataTable dtReportOption = new DataTable("Report Option");
			dtReportOption.Columns.Add("Criteria", typeof(string));
			dtReportOption.Columns.Add("ShowCriteria", typeof(string));
			dtReportOption.Columns.Add("GroupBy", typeof(string));
			dtReportOption.Columns.Add("SortBy", typeof(string));
			dtReportOption.Columns.Add("ShowTransactionDescription", typeof(string));
			dtReportOption.Columns.Add("ShowProject", typeof(string));
			dtReportOption.Columns.Add("ShowDepartment", typeof(string));
			dtReportOption.Columns.Add("FromDate", typeof(DateTime));
			dtReportOption.Columns.Add("ToDate", typeof(DateTime));
			
			if (criteria != null)
			{
				DataRow dr = dtReportOption.NewRow();

				string sCriteria = "";
				// Each readable criterion line gets a trailing newline: ["Date: ...", "Debtor: X"]
				// becomes "Date: ...\nDebtor: X\n".
				foreach (string s in criteria.ReadableTextArray)
				{
					sCriteria += s + "\n";
				}
				dr["Criteria"] = sCriteria;
				dr["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
				dr["GroupBy"] = criteria.GroupBy;
				dr["SortBy"] = criteria.SortBy;

				dr["ShowTransactionDescription"] = criteria.IsShowTransactionDescription ? "Yes" : "No";
				dr["ShowProject"] = criteria.IsShowProject ? "Yes" : "No";
				dr["ShowDepartment"] = criteria.IsShowDepartment ? "Yes" : "No";
				dr["FromDate"] = criteria.FromDate;
				dr["ToDate"] = criteria.ToDate;
				dtReportOption.Rows.Add(dr);
			}
			else
			{
				// Without criteria a default row is written, and FromDate and ToDate stay DBNull.
				DataRow dr = dtReportOption.NewRow();
				dr["Criteria"] = "Default criteria";
				dr["ShowCriteria"] = "Yes";
				dr["GroupBy"] = "Debtor Code";
				dr["SortBy"] = "Date";
				dr["ShowTransactionDescription"] = "No";
				dr["ShowProject"] = "No";
				dr["ShowDepartment"] = "No";
				dtReportOption.Rows.Add(dr);
			}

			dsMasterReport.Tables.Add(dtReportOption);

			//masterdetail relation
			DataRelation result = new DataRelation("MasterDetailRelation",
				dsMasterReport.Tables[MasterTableName].Columns["DocKey"],
				dsMasterReport.Tables[DetailTableName].Columns["DocKey"], false);
			dsMasterReport.Relations.Add(result);

			// The lookup needs a moved table named GLDetail with a column found as sourceKey. If
			// no table has that name, Tables returns null and the Columns access throws.
			DataRelation result5 = new DataRelation(GLDetailTableName,
				dsMasterReport.Tables[MasterTableName].Columns["DocKey"],
				dsMasterReport.Tables[GLDetailTableName].Columns["sourceKey"], false);
			dsMasterReport.Relations.Add(result5);
			
			dsMasterReport.AddDefaultTables();

			return dsMasterReport;
		}



		/// <summary>
		/// Stores the criteria, loads listing data for the given key string, and builds a listing
		/// data set named by ListingStyleReportType.
		/// </summary>
		public object GetDocumentListingReportDataSource(string docKeys, ARDebitNoteReportingCriteria criteria)
		{
			myCriteria = criteria;
			DataSet dsReportData = this.LoadDocumentListingReportData(docKeys, criteria);
			return this.PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
		}

		/// <summary>
		/// Same as the listing source, but loads from the designer loader, which takes no document
		/// keys.
		/// </summary>
		public object GetDocumentListingReportDesignerDataSource(ARDebitNoteReportingCriteria criteria)
		{
			myCriteria = criteria;
			DataSet dsRePortData = this.LoadDocumentListingReportDesignerData();
			return this.PreparingDocumentListingReportDataSet(dsRePortData, criteria, ListingStyleReportType);
		}

		protected virtual DataSet LoadDocumentListingReportData(string docKeys, ARDebitNoteReportingCriteria criteria)
		{
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportDesignerData()
		{
			return null;
		}
		#endregion

		#region GetEmailAndFaxInfo
		/// <summary>
		/// Looks up one note and its debtor with a parameterised query, with the ? placeholder
		/// bound to docKey. If no row is found, an empty EmailAndFaxInfo is returned.
		/// </summary>
		public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
		{
			string sql = @"Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From ARDN A " +
				"Left Outer JOIN Debtor B on A.DebtorCode = B.AccNo " +
				"WHERE A.DocKey = ?";

			DataRow dr = dbSetting.GetFirstDataRow(sql, docKey);
			if (dr == null)
			{
				return new EmailAndFaxInfo();
			}

			EmailAndFaxInfo info = new EmailAndFaxInfo();
			info.Email = dr["EmailAddress"].ToString();
			info.FaxNumber = dr["Fax1"].ToString();
			info.FaxRecipient = dr["Name"].ToString();
			// Example: DocNo DN-001 and debtor name X give the subject "<localized RD> DN-001,
			// dated <date in the general setting's format>, for X". They also give the filename
			// "<localized RD> DN-001 for X", which is then passed through ConvertToValidFilename.
			info.Subject = string.Format("{0} {1}, dated {2}, for {3}",
				TelroNex.Document.DocumentType.ToLocalizedString("RD"),
				dr["DocNo"].ToString(),
				TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(dr["DocDate"])),
				dr["Name"].ToString());
			string filename = string.Format("{0} {1} for {2}", TelroNex.Document.DocumentType.ToLocalizedString("RD"), dr["DocNo"].ToString(), dr["Name"].ToString());
			info.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(filename);
			return info;
		}
		#endregion

		#region Delegates
		protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);
		#endregion
	}
}
