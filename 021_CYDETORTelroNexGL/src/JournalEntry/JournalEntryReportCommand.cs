/*
 * Supplies journal entry report data. Create picks the database-specific subclass, whose
 * overridable loaders fill a DataSet. The private preparing methods move those tables into a
 * DocumentReportDataSet, link them by DocKey and add tax summary or report option tables.
 * Single-document and designer printing go through PreparingReportDataSet, while listing reports
 * go through PreparingDocumentListingReportDataSet and also record the criteria in myCriteria.
 * Report options are loaded from a per-user setting file in the constructor and written back only
 * by SaveReportOption, while the static GetEmailAndFaxInfo reads the journal entry header
 * directly.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Application;
using DataTable = System.Data.DataTable;
using DataSet = System.Data.DataSet;
using DataRow = System.Data.DataRow;
using DataRelation = System.Data.DataRelation;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	#region JournalEntryReportCommand

	//helps in inquiry, retrieving data and other report-related stuff
	public class JournalEntryReportCommand
	{
		#region const

		/// <summary>
		/// Report type names passed as the data name; the listing data source methods pass
		/// ListingStyleReportType.
		/// </summary>
		public const String DocumentStyleReportType = "Journal Entry Document";
		public const String ListingStyleReportType = "Journal Entry Listing";
		
		public const string ReportOptionSettingFileName = "JournalEntryReportOption.setting";

		/// <summary>
		/// {0} and {1} are inserted after SELECT * to add extra select items, and {2} receives the
		/// document key string handed to LIST.
		/// </summary>
		protected const string LoadDocumentListingReportMasterDataSQL =
		@"SELECT * {0} {1} FROM vJournalEntry WHERE DocKey IN (SELECT * FROM LIST('{2}')) ";

		/// <summary>
		/// The left outer join keeps detail lines that have no matching TaxType row; lines come
		/// back sorted by Seq.
		/// </summary>
		protected const string LoadDocumentListingReportDetailDataSQL =
		@"SELECT * FROM vJournalEntryDetail left outer join TaxType on vJournalEntryDetail.TaxType = TaxType.TaxType WHERE DocKey IN (SELECT * FROM LIST('{0}')) ORDER BY Seq";


		/// <summary>
		/// Designer data takes the first 100 documents by DocKey so a report layout can be designed
		/// against real rows.
		/// </summary>
		protected const string LoadDesignDocumentListingReportMasterDataSQL =
		@"SELECT TOP 100 * {0} {1} FROM vJournalEntry ORDER BY DocKey";

		/// <summary>
		/// Selects lines of the same 100 keys as the master query, ordered by DocKey then Seq so
		/// each document's lines stay together.
		/// </summary>
		protected const string LoadDesignDocumentListingReportDetailDataSQL =
		@"SELECT * FROM vJournalEntryDetail left outer join TaxType on vJournalEntryDetail.TaxType = TaxType.TaxType WHERE DocKey IN (SELECT TOP 100 DocKey FROM vJournalEntry ORDER BY DocKey) ORDER BY DocKey, Seq";

		/// <summary>
		/// {0} is the column list and {1} the WHERE condition; DISTINCT drops the repeated master
		/// rows the left join yields when a document has several detail lines.
		/// </summary>
		protected const string DocumentStyleReportingBasicSearchSQL =
		@"SELECT DISTINCT {0} FROM JE LEFT OUTER JOIN JEDTL ON (JE.DocKey = JEDTL.DocKey) WHERE {1}";

		protected static String myColumnName;

		/// <summary>
		/// Names the relation code looks up; loaded tables must carry these names for the relations
		/// to be built.
		/// </summary>
		protected const string MasterTableName = "Master";
		protected const string DetailTableName = "Detail";
		
		protected const string GLDetailTableName = "GLDetail";
		protected const string GLSummaryTableName = "GLSummary";


		#endregion

		#region protected variables

		protected DBSetting myDBSetting;
		protected SqlDataAdapter sqlDataAdapter1;
		protected SqlDataAdapter sqlDataAdapter2;

		private BasicReportOption myReportOption;
		protected Form myInvokeFormOwner;
		protected DataTable myDocumentListingDataTable;

		/// <summary>
		/// Starts as an empty criteria object and is replaced by each listing data source call.
		/// </summary>
		protected JournalEntryReportingCriteria myCriteria = new JournalEntryReportingCriteria();

		#endregion

		/// <summary>
		/// Executed when an instance is created by Create() method.
		/// </summary>
		internal JournalEntryReportCommand()
		{
			myInvokeFormOwner = null;

			try
			{
				// Any exception while loading, or a file holding another type (the as cast yields
				// null), leaves the field null and falls through to a fresh default option object.
				myReportOption = PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName) as BasicReportOption;
			}
			catch
			{
			}
			
			if (myReportOption == null)
			{
				myReportOption = new BasicReportOption();
			}
		}

		/// <summary>
		/// Writes the same object the ReportOption property returns, so changes made through that
		/// property are what get saved, to the file the constructor reads.
		/// </summary>
		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, ReportOptionSettingFileName);
		}

		public static JournalEntryReportCommand Create(DBSetting dbSetting)
		{
			JournalEntryReportCommand myReportCommand = null;

			// Only SQL Server settings produce an instance; any other server type goes to
			// ThrowServerTypeNotSupportedException.
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				myReportCommand = new JournalEntryReportCommandSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			// The setting is assigned after construction, so the constructor itself cannot use
			// myDBSetting.
			myReportCommand.myDBSetting = dbSetting;

			return myReportCommand;
		}

		public BasicReportOption ReportOption
		{
			get { return myReportOption; }
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}
		
		#region DocumentListing

		/// <summary>
		/// The base search methods do nothing; filling resultDataTable is left to overrides.
		/// </summary>
		public virtual void DocumentListingBasicSearch(JournalEntryReportingCriteria criteria, String columnName, DataTable resultDataTable, String checkEditColumnName)
		{
		}

		public virtual void AdvanceSearch(JournalEntryAdvanceCriteria criteria, String columnName, DataTable resultDataTable, String checkEditColumnName)
		{
		}
		#endregion
		
		#region load data

		/// <summary>
		/// These base loaders return null; the DataSet that the preparing methods consume must come
		/// from an override.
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
		/// Tables are taken by always removing index 0: each Remove shifts the next table down, so
		/// the loader's order decides which becomes master, detail and GL table. A DataTable can
		/// belong to only one DataSet, which is why each is removed before being added.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
		{
			DocumentReportDataSet myReportDataSet = new DocumentReportDataSet(myDBSetting, "Journal Entry", "Journal Entry Master", "Journal EntryDetail");
			
			DataTable myMasterTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(myMasterTable);
			myReportDataSet.Tables.Add(myMasterTable);

			Currency myCurrency = Currency.Create(myDBSetting);
			myCurrency.AddColumnsToFillNumberWording(myMasterTable, "NetTotal");

			#region myDetailTable

			// Detail and GL tables are optional here; when only a master table was loaded, both
			// blocks are skipped.
			if (dsReportData.Tables.Count > 0)
			{
				DataTable myDetailTable = dsReportData.Tables[0];
				dsReportData.Tables.Remove(myDetailTable);
				myReportDataSet.Tables.Add(myDetailTable);
			}

			#endregion
			#region myGLTable

			if (dsReportData.Tables.Count > 0)
			{
				DataTable myGLTable = dsReportData.Tables[0];

				dsReportData.Tables.Remove(myGLTable);
				myReportDataSet.Tables.Add(myGLTable);
			}

			#endregion

			// Relations are built only for tables present under the expected names; the false
			// argument creates no constraints, so child rows without a matching master raise no
			// error.
			if (myReportDataSet.Tables.IndexOf(DetailTableName) >= 0)
			{
				DataRelation rel = new DataRelation("MasterDetailRelation", myReportDataSet.Tables[MasterTableName].Columns["DocKey"], myReportDataSet.Tables[DetailTableName].Columns["DocKey"], false);
				myReportDataSet.Relations.Add(rel);
			}

			if (myReportDataSet.Tables.IndexOf(GLDetailTableName) >= 0)
			{
				DataRelation rel = new DataRelation(GLDetailTableName, myReportDataSet.Tables[MasterTableName].Columns["DocKey"], myReportDataSet.Tables[GLDetailTableName].Columns["SourceKey"], false);
				myReportDataSet.Relations.Add(rel);
			}

			// The tax summary is computed from master and detail and added only if no table named
			// TaxSummary is already present; the relation below links whichever TaxSummary table
			// is in the set by DocKey.
			DataTable dtTaxSummary = CommonFunction.CalculateTaxSummary(myDBSetting, myReportDataSet.Tables[MasterTableName], myReportDataSet.Tables[DetailTableName], TaxSummaryCallerType.GL);
			if (!myReportDataSet.Tables.Contains("TaxSummary")) myReportDataSet.Tables.Add(dtTaxSummary);

			DataRelation relTax = new DataRelation("JournalEntryTaxSummaryRelation", myReportDataSet.Tables[MasterTableName].Columns["DocKey"], myReportDataSet.Tables["TaxSummary"].Columns["DocKey"], false);
			myReportDataSet.Relations.Add(relTax);

			myReportDataSet.AddDefaultTables();

			return myReportDataSet;
		}
		#endregion

		/// <summary>
		/// Each public data source method pairs one loader with a preparing method, so the loader's
		/// table order must match what that preparing method takes.
		/// </summary>
		public object GetReportDesignerDataSource()
		{
			DataSet dsReportData = this.LoadDesignerReportData();
			return this.PreparingReportDataSet(dsReportData);
		}
		
		public object GetReportDataSource(long docKey)
		{
			DataSet dsReportData = this.LoadReportData(docKey);
			return this.PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Uses the listing loader but the single-document preparation, so no Report Option table
		/// is added and myCriteria is left unchanged.
		/// </summary>
		public object GetReportDataSource(String dockeys, JournalEntryReportingCriteria criteria)
		{
			DataSet dsReportData = this.LoadDocumentListingReportData(dockeys, criteria);
			return this.PreparingReportDataSet(dsReportData);
		}

		public void PrintReport(SearchCriteria criteria)
		{
		}

		#region DocumentListingReportData

		/// <summary>
		/// Unlike PreparingReportDataSet, this takes four tables unconditionally by index 0, in
		/// order master, detail, GL detail and GL summary, and adds a one-row Report Option table
		/// describing the criteria.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, JournalEntryReportingCriteria criteria, String dataName)
		{
			DocumentReportDataSet myReportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Journal Entry Master", "Journal Entry Detail");

			DataTable myMasterTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(myMasterTable);
			myReportDataSet.Tables.Add(myMasterTable);

			DataTable myDetailTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(myDetailTable);
			myReportDataSet.Tables.Add(myDetailTable);

			DataTable gl = dsReportData.Tables[0];
			dsReportData.Tables.Remove(gl);
			myReportDataSet.Tables.Add(gl);

			DataTable gls = dsReportData.Tables[0];
			dsReportData.Tables.Remove(gls);
			myReportDataSet.Tables.Add(gls);

			DataTable myReportOptionTable = new DataTable("Report Option");
			myReportOptionTable.Columns.Add("Criteria", typeof(String));
			myReportOptionTable.Columns.Add("ShowCriteria", typeof(String));
			myReportOptionTable.Columns.Add("GroupBy", typeof(String));
			myReportOptionTable.Columns.Add("SortBy", typeof(String));
			myReportOptionTable.Columns.Add("ShowTransactionDescription", typeof(String));
			myReportOptionTable.Columns.Add("ShowProject", typeof(String));
			myReportOptionTable.Columns.Add("ShowDepartment", typeof(String));
			myReportOptionTable.Columns.Add("FromDate", typeof(DateTime));
			myReportOptionTable.Columns.Add("ToDate", typeof(DateTime));

			// The option table always gets exactly one row, built either from the criteria or from
			// fixed defaults.
			if (criteria != null)
			{
				DataRow dr = myReportOptionTable.NewRow();

				String criteriaText = "";
				// Every readable line ends with a newline, e.g. ["From A", "To B"] gives "From
				// A\nTo B\n".
				foreach (String t in criteria.ReadableTextArray)
				{
					criteriaText += t + "\n";
				}
				dr["Criteria"] = criteriaText;
				
				// Flags are stored as "Yes"/"No" text because the option columns are strings, not
				// booleans.
				dr["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
				dr["GroupBy"] = criteria.GroupBy;
				dr["SortBy"] = criteria.SortBy;
				dr["ShowTransactionDescription"] = criteria.IsShowTransactionDescription ? "Yes" : "No";
				dr["ShowProject"] = criteria.IsShowProject ? "Yes" : "No";
				dr["ShowDepartment"] = criteria.IsShowDepartment ? "Yes" : "No";
				dr["FromDate"] = criteria.FromDate;
				dr["ToDate"] = criteria.ToDate;

				myReportOptionTable.Rows.Add(dr);
			}
			else
			{
				// Without criteria FromDate and ToDate are never set, so they hold DBNull.
				DataRow dr = myReportOptionTable.NewRow();

				dr["Criteria"] = "Default criteria";
				dr["ShowCriteria"] = "Yes";
				dr["GroupBy"] = "CurrencyCode";
				dr["SortBy"] = "Date";
				dr["ShowTransactionDescription"] = "No";
				dr["ShowProject"] = "No";
				dr["ShowDepartment"] = "No";

				myReportOptionTable.Rows.Add(dr);
			}

			myReportDataSet.Tables.Add(myReportOptionTable);


			// Both relations are built without checking for their tables, since this method always
			// adds detail and GL detail tables above.
			DataRelation myMasterDetailRelation = new DataRelation("MasterDetailRelation", myReportDataSet.Tables[MasterTableName].Columns["DocKey"], myReportDataSet.Tables[DetailTableName].Columns["DocKey"], false);
			myReportDataSet.Relations.Add(myMasterDetailRelation);

			DataRelation rel = new DataRelation(GLDetailTableName, myReportDataSet.Tables[MasterTableName].Columns["DocKey"], myReportDataSet.Tables[GLDetailTableName].Columns["sourceKey"], false);
			myReportDataSet.Relations.Add(rel);

			myReportDataSet.AddDefaultTables();
			return myReportDataSet;
		}

		#endregion

		public object GetDocumentListingReportDataSource(String docKeys, JournalEntryReportingCriteria criteria)
		{
			// Stored before loading, so an override of the loader can read the criteria from the
			// field as well as from the parameter.
			myCriteria = criteria;
			DataSet dsReportData = this.LoadDocumentListingReportData(docKeys, criteria);
			return this.PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
		}

		public object GetDocumentListingReportDesignerDataSource(JournalEntryReportingCriteria criteria)
		{
			myCriteria = criteria;
			DataSet dsReportData = this.LoadDocumentListingReportDesignerData();
			return this.PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
		}


		protected virtual DataSet LoadDocumentListingReportData(String docKeys, JournalEntryReportingCriteria criteria)
		{
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportDesignerData()
		{
			return null;
		}

	    /// <summary>
	    /// The ? placeholder is bound to docKey; if no row matches, an empty EmailAndFaxInfo is
	    /// returned rather than null.
	    /// </summary>
	    public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
		{
		    string sql = "Select A.Description, A.DocNo, A.DocDate From JE A WHERE A.DocKey = ?";
		    DataRow row = dbSetting.GetFirstDataRow(sql, docKey);
		    if (row == null)
		    {
		        return new EmailAndFaxInfo();
		    }

            String documentType = "JE";
            EmailAndFaxInfo emailAndFax = new EmailAndFaxInfo();
            // E.g. DocNo "JE-0001" with description "Accrual" gives "<localized JE> JE-0001, dated
            // <date>, for Accrual", the date formatted by the GeneralSetting of this database.
            emailAndFax.Subject = String.Format("{0} {1}, dated {2}, for {3}", DocumentType.ToLocalizedString(documentType), row["DocNo"].ToString(), GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["DocDate"])), row["Description"].ToString());
            string attachmentPdfFilename = string.Format("{0} {1} for {2}", DocumentType.ToLocalizedString(documentType), row["DocNo"].ToString(), row["Description"].ToString());
            // The attachment name uses the same parts without the date and goes through
            // ConvertToValidFilename before being stored.
            emailAndFax.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(attachmentPdfFilename);
            return emailAndFax;
		}
		#region delegate

		protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);

		#endregion


	}

	#endregion


}
