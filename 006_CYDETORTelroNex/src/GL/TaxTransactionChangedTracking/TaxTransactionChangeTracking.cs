/*
 * Builds the tax transaction change tracking report by loading criteria from settings files,
 * turning them into SQL filters and querying audit detail rows joined to their audit headers.
 * Create returns the SQL Server subclass, whose override supplies the query. Inquire must run
 * before the report data source is built, because PrepareParameters fills the shared value lists
 * and parameters that QueryTaxTransactionChanged reads. It also produces the master/detail data
 * set that GetReportDataSource copies. The criteria class holds the two date ranges, three
 * multi-select filters and the inclusion flags that drive those lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using System.Xml.Serialization;
using CYDETOR.TelroNex.Tax;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.GL.TaxTransactionChangedTracking
{
	public class TaxTransactionChangedTracking
	{
		#region Protected Attributes

		protected DBSetting myDBSetting;
		protected DataSet myTaxTransactionChangedDataSet;
		protected DataTable myTaxTransactionChangedTable;
		protected DataTable myTaxTransactionUserIDTable;
		/// <summary>
		/// Also passed to DocumentReportDataSet and ReportTool.DesignReport, so it identifies this
		/// report to both.
		/// </summary>
		public const string ReportType = "Tax Transaction Change Tracking";
		public const string TaxTransactionChanged_TableName = "TaxTransactionChangedTracking";
		public const string TaxTransactionUserID_TableName = "TaxTransactionUserID";
		protected TaxTransactionChangedTrackingCriteria myCriteria;

		private BasicReportOption myReportOption = null;

		private TaxTransCommand myTaxTransCmd = null;

		/// <summary>
		/// supplyPurchase, sourceType, severity and status hold comma-separated quoted lists built
		/// by PrepareParameters and spliced into IN clauses; the values come only from enum casts
		/// and fixed codes in this file.
		/// </summary>
		protected string supplyPurchase;

		protected string sourceType;

		protected string severity;

		protected string status;

		/// <summary>
		/// SQL fragment from the account, tax type and user filters; myParameters holds the date
		/// parameters plus whatever the filters add.
		/// </summary>
		protected string myParameterSQL;

		protected SqlParameter[] myParameters;

		#endregion

		#region TaxTransactionChanged Property

		public DataSet TaxTransactionChangedDataSet
		{
			get { return myTaxTransactionChangedDataSet; }
		}

		public TaxTransactionChangedTrackingCriteria Criteria
		{
			get { return myCriteria; }
		}

		public BasicReportOption ReportOption
		{
			get { return myReportOption; }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Internal, so instances come from Create. Both saved settings are optional; any load
		/// failure or missing file falls back to defaults.
		/// </summary>
		internal TaxTransactionChangedTracking(DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;
			myTaxTransCmd = TaxTransCommand.Create(myDBSetting);
			try
			{
				myCriteria = (TaxTransactionChangedTrackingCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "TaxTransactionChangedTrackingCriteria.setting");
			}
			catch (Exception)
			{
			}
			// DBSetting is not serialized in the criteria, so a loaded copy must have it
			// reassigned before its filters or readable text are used.
			if (myCriteria == null)
				myCriteria = new TaxTransactionChangedTrackingCriteria(dbSetting);
			else
				myCriteria.DBSetting = dbSetting;

			try
			{
				myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("TaxTransactionChangedTrackingReportOption.setting");
			}
			catch (Exception)
			{
			}
			if (myReportOption == null)
				myReportOption = new BasicReportOption();
		}
		#endregion

		/// <summary>
		/// Only DBServerType.SQL assigns r; for any other server type
		/// dbSetting.ThrowServerTypeNotSupportedException is called instead.
		/// </summary>
		public static TaxTransactionChangedTracking Create(DBSetting dbSetting)
		{
			TaxTransactionChangedTracking r = null;
			if (dbSetting.ServerType == DBServerType.SQL)
				r = new TaxTransactionChangedSQL(dbSetting);
			else
				dbSetting.ThrowServerTypeNotSupportedException();
			return r;
		}

		public void SaveSetting()
		{
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "TaxTransactionChangedTrackingCriteria.setting");
		}

		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "TaxTransactionChangedTrackingReportOption.setting");
		}

		#region Query Data

		/// <summary>
		/// The call order matters: parameters and value lists are prepared before the query reads
		/// them. The raw table is then rearranged into the data set that replaces the empty one
		/// created here.
		/// </summary>
		public void Inquire()
		{
			myTaxTransactionChangedDataSet = new DataSet(TaxTransactionChanged_TableName);
			myTaxTransactionChangedTable = new DataTable(TaxTransactionChanged_TableName);
			PrepareParameters();
			QueryTaxTransactionChanged();
			myTaxTransactionChangedDataSet=myTaxTransCmd.RearrangeTaxTransAuditDTLTable(myTaxTransactionChangedTable);
		}

		private void PrepareParameters()
		{
			// The created-to bound is moved to the next midnight because the query uses a strict
			// less-than on AuditDateTime. With an end day D, an audit stamped 23:59 on D still
			// passes.
			DateTime newCreatedToDate = myCriteria.CreatedToDate;
			newCreatedToDate = newCreatedToDate.AddDays(1);
			List<SqlParameter> list = new List<SqlParameter>();
			list.Add(new SqlParameter("@FromDate", myCriteria.FromDate));
			list.Add(new SqlParameter("@ToDate", myCriteria.ToDate));
			list.Add(new SqlParameter("@CreatedFromDate", myCriteria.CreatedFromDate));
			list.Add(new SqlParameter("@CreatedToDate", newCreatedToDate));

			SearchCriteria searchCriteria = new SearchCriteria();

			searchCriteria.AddFilter(myCriteria.TaxTypeFilter);
			searchCriteria.AddFilter(myCriteria.AccountFilter);
			searchCriteria.AddFilter(myCriteria.UserFilter);

			// The array is taken after BuildSQL has been given the list, so any parameters it adds
			// are included.
			myParameterSQL = searchCriteria.BuildSQL(list);
			myParameters = list.ToArray();

			List<string> severityString = new List<string>();
			if (myCriteria.IncludeServerityLow)
			{
				severityString.Add("'" + (Byte)TaxTransSeverity.Low + "'");
			}
			if (myCriteria.IncludeServerityMedian)
			{
				severityString.Add("'" + (Byte)TaxTransSeverity.Medium + "'");
			}
			if (myCriteria.IncludeServerityHigh)
			{
				severityString.Add("'" + (Byte)TaxTransSeverity.High + "'");
			}
			// An empty selection becomes '' so the IN clause never gets an empty list, which SQL
			// Server would reject as a syntax error. The same fallback is used for status,
			// supplyPurchase and sourceType.
			if (severityString.Count > 0)
			{
				severity = string.Join(",", severityString.ToArray());
			}
			else
			{
				severity = "''";
			}

			List<string> statusString = new List<string>();
			// One flag covers two audit actions, New and Old, so both rows of a change pair are
			// selected together.
			if (myCriteria.IncludeStatusNew)
			{
				statusString.Add("'" + (Byte)TaxTransAuditAction.New + "'");
				statusString.Add("'" + (Byte)TaxTransAuditAction.Old + "'");
			}
			if (myCriteria.IncludeStatusInsert)
			{
				statusString.Add("'" + (Byte)TaxTransAuditAction.Insert + "'");
			}
			if (myCriteria.IncludeStatusDelete)
			{
				statusString.Add("'" + (Byte)TaxTransAuditAction.Delete + "'");
			}
			if (statusString.Count > 0)
			{
				status = string.Join(",", statusString.ToArray());
			}
			else
			{
				status = "''";
			}

			// Both flags give 'S', 'P'; one gives just its code; neither gives ''.
			if (myCriteria.IncludePurchaseTax && myCriteria.IncludeSupplyTax)
			{
				supplyPurchase = "'S', 'P'";
			}
			else if (myCriteria.IncludeSupplyTax)
			{
				supplyPurchase = "'S'";
			}
			else if (myCriteria.IncludePurchaseTax)
			{
				supplyPurchase = "'P'";
			}
			else
			{
				supplyPurchase = "''";
			}


			// Each enabled document flag adds its two-letter source code. For example, only cash
			// payment and AP invoice give 'PV','PB'.
			List<string> sourceTypeString = new List<string>();

			if (myCriteria.IncludeCashPayment)
			{
				sourceTypeString.Add("'PV'");
			}
			if (myCriteria.IncludeCashReceipt)
			{
				sourceTypeString.Add("'OR'");
			}
			if (myCriteria.IncludeJournalEntry)
			{
				sourceTypeString.Add("'JE'");
			}
			if (myCriteria.IncludeARInvoice)
			{
				sourceTypeString.Add("'RI'");
			}
			if (myCriteria.IncludeARDN)
			{
				sourceTypeString.Add("'RD'");
			}
			if (myCriteria.IncludeARCN)
			{
				sourceTypeString.Add("'RC'");
			}
			if (myCriteria.IncludeARPayment)
			{
				sourceTypeString.Add("'RP'");
			}
			if (myCriteria.IncludeARRefund)
			{
				sourceTypeString.Add("'RF'");
			}
			if (myCriteria.IncludeContra)
			{
				sourceTypeString.Add("'CT'");
			}
			if (myCriteria.IncludeAPInvoice)
			{
				sourceTypeString.Add("'PB'");
			}
			if (myCriteria.IncludeAPDN)
			{
				sourceTypeString.Add("'PD'");
			}
			if (myCriteria.IncludeAPCN)
			{
				sourceTypeString.Add("'PC'");
			}
			if (myCriteria.IncludeAPPayment)
			{
				sourceTypeString.Add("'PP'");
			}
			if (myCriteria.IncludeAPRefund)
			{
				sourceTypeString.Add("'PF'");
			}

			if (sourceTypeString.Count > 0)
			{
				sourceType = string.Join(",", sourceTypeString.ToArray());
			}
			else
			{
				sourceType = "''";
			}
		}

		/// <summary>
		/// The base query does nothing and leaves the table empty; TaxTransactionChangedSQL
		/// overrides it.
		/// </summary>
		protected virtual void QueryTaxTransactionChanged()
		{
		}

		#endregion

		#region Report Data Source

		/// <summary>
		/// Returns a one-row table for the report header. With no criteria, the dates stay DBNull
		/// and the text reads "Default criteria".
		/// </summary>
		public DataTable ReportOptions()
		{
			DataTable r = new DataTable("Report Option");
			r.Columns.Add("FromDate", typeof(DateTime));
			r.Columns.Add("ToDate", typeof(DateTime));
			r.Columns.Add("CreatedFromDate", typeof(DateTime));
			r.Columns.Add("CreatedToDate", typeof(DateTime));
			r.Columns.Add("Criteria", typeof(string));
			r.Columns.Add("ShowCriteria", typeof(string));

			if (myCriteria != null)
			{
				DataRow rr = r.NewRow();
				rr["Criteria"] = myCriteria.ReadableText;
				rr["FromDate"] = this.myCriteria.FromDate;
				rr["ToDate"] = this.myCriteria.ToDate;
				rr["CreatedFromDate"] = this.myCriteria.CreatedFromDate;
				rr["CreatedToDate"] = this.myCriteria.CreatedToDate;
				if (myCriteria.IsShowCriteria)
					rr["ShowCriteria"] = "Yes";
				else
					rr["ShowCriteria"] = "No";
				r.Rows.Add(rr);
			}
			else
			{
				DataRow rr = r.NewRow();
				rr["Criteria"] = "Default criteria";
				rr["ShowCriteria"] = "No";
				r.Rows.Add(rr);
			}
			return r;
		}

		public object GetReportDesignerDataSource()
		{
			return GetReportDataSource();
		}

		/// <summary>
		/// Reads the data set produced by Inquire and copies its Master and Detail tables, so the
		/// report data source does not share table instances with this object.
		/// </summary>
		private object GetReportDataSource()
		{
			DocumentReportDataSet r = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");
			r.Tables.Add(myTaxTransactionChangedDataSet.Tables["Master"].Copy());
			r.Tables.Add(myTaxTransactionChangedDataSet.Tables["Detail"].Copy());
			r.Tables.Add(ReportOptions());
			// Links master and detail on the composite key TaxTransAuditKey plus TaxTransKey.
			// Passing false creates no constraints, so a detail row without a matching master does
			// not throw.
			DataRelation relation = new DataRelation("MasterDetailRelation",
				new DataColumn[] { r.Tables["Master"].Columns["TaxTransAuditKey"], r.Tables["Master"].Columns["TaxTransKey"] },
				new DataColumn[] { r.Tables["Detail"].Columns["TaxTransAuditKey"], r.Tables["Detail"].Columns["TaxTransKey"] }
				, false);
			r.Relations.Add(relation);
			r.AddDefaultTables();
			return r;
		}

		public void DesignReport()
		{
			ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
		}

		#endregion

	}

	/// <summary>
	/// The SQL Server variant. It only overrides the query, and everything else comes from the base
	/// class.
	/// </summary>
	class TaxTransactionChangedSQL : TaxTransactionChangedTracking
	{
		internal TaxTransactionChangedSQL(DBSetting dbSetting)
			: base(dbSetting) { }

		#region Query Data

		/// <summary>
		/// The IN lists are inserted as text, while dates and filter values go in as parameters.
		/// Aliases A and B match the aliases used by the criteria filters.
		/// </summary>
		protected override void QueryTaxTransactionChanged()
		{
			StringBuilder sql = new StringBuilder(1024);

			sql.Append("select A.*, B.UserID, B.AuditDateTime from TaxTransAuditDTL A ");
			sql.Append("Left OUTER JOIN TaxTransAudit B ON A.TaxTransAuditKey = B.TaxTransAuditKey ");
			sql.AppendFormat("WHERE SourceType in ({0}) AND SupplyPurchase in ({1}) ", sourceType, supplyPurchase);
			sql.AppendFormat("AND A.Action in ({0}) AND A.Severity in ({1}) ", status, severity);
			// The tax date range is inclusive at both ends, while the audit time range is
			// half-open against the shifted created-to bound.
			sql.Append("AND A.TaxDate >= @FromDate and A.TaxDate <= @ToDate ");
			sql.Append("AND B.AuditDateTime >= @CreatedFromDate AND B.AuditDateTime < @CreatedToDate ");

			// The filter fragment is appended only when at least one filter produced SQL.
			if (myParameterSQL.Length > 0)
				sql.Append(" AND " + myParameterSQL);

			myTaxTransactionChangedTable = myDBSetting.GetDataTable(sql.ToString(), false, myParameters);

		}
		#endregion
	}

	/// <summary>
	/// Saved to and loaded from TaxTransactionChangedTrackingCriteria.setting by the report class.
	/// </summary>
	[Serializable()]
	public class TaxTransactionChangedTrackingCriteria : ReportCriteria
	{
		/// <summary>
		/// This field is excluded from serialization, which is why the loader reassigns it.
		/// </summary>
		[NonSerialized()]
		private DBSetting myDBSetting;

		private DateTime myFromDate;
		private DateTime myToDate;
		private DateTime myCreatedFromDate;
		private DateTime myCreatedToDate;

		private Filter myAccountFilter;
		private Filter myTaxTypeFilter;
		private Filter myUserFilter;

		private bool myIncludeServerityLow = true;
		private bool myIncludeServerityMedian = true;
		private bool myIncludeServerityHigh = true;

		private bool myIncludeStatusNew = true;
		private bool myIncludeStatusInsert = true;
		private bool myIncludeStatusDelete = true;

		private bool myIncludeSupplyTax = true;
		private bool myIncludePurchaseTax = true;

		private bool myIncludeCashPayment = true;
		private bool myIncludeCashReceipt = true;
		private bool myIncludeJournalEntry = true;
		private bool myIncludeARInvoice = true;
		private bool myIncludeARDN = true;
		private bool myIncludeARCN = true;
		private bool myIncludeARPayment = true;
		private bool myIncludeARRefund = true;
		private bool myIncludeContra = true;
		private bool myIncludeAPInvoice = true;
		private bool myIncludeAPDN = true;
		private bool myIncludeAPCN = true;
		private bool myIncludeAPPayment = true;
		private bool myIncludeAPRefund = true;


		/// <summary>
		/// Used when no saved criteria load. Every inclusion flag starts true, so the first inquiry
		/// selects all severities, actions, tax sides and source types.
		/// </summary>
		public TaxTransactionChangedTrackingCriteria(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			DateTime today = DateTime.Today;
			// Both ranges default to the first day of the current month through today.
			this.myFromDate = new DateTime(today.Year, today.Month, 1);
			this.myToDate = today;

			myCreatedFromDate = new DateTime(today.Year, today.Month, 1);
			myCreatedToDate = today;

			// The first argument of each filter is the table alias in the query. A is the audit
			// detail table and B is the audit header, where UserID lives.
			this.myAccountFilter = new Filter("A", "TaxableAccNo", Localizer.GetString(GLStringId.Account), FilterControlType.AccountMultiSelection);
			this.myTaxTypeFilter = new Filter("A", "TaxType", Localizer.GetString(CommonStringId.TaxType), FilterControlType.TaxTypeMultiSelection);
			this.myUserFilter = new Filter("B", "UserID", "User ID", FilterControlType.UserIDMultipleSelect);

			myVersion = 1;
		}

		public override void InitCurrentVersion()
		{
			myCurrentVersion = 1;
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
			set { myDBSetting = value; }
		}

		#region From / To Date

		public DateTime FromDate
		{
			get { return myFromDate; }
			// Each date setter drops the time part, so the ranges compare whole days.
			set { myFromDate = value.Date; }
		}

		public DateTime ToDate
		{
			get { return myToDate; }
			set { myToDate = value.Date; }
		}

		#endregion

		#region Created From / To Date

		public DateTime CreatedFromDate
		{
			get { return myCreatedFromDate; }
			set { myCreatedFromDate = value.Date; }
		}

		public DateTime CreatedToDate
		{
			get { return myCreatedToDate; }
			set { myCreatedToDate = value.Date; }
		}

		#endregion

		public Filter AccountFilter
		{
			get { return myAccountFilter; }
			set { myAccountFilter = value; }
		}

		public Filter TaxTypeFilter
		{
			get { return myTaxTypeFilter; }
		}

		public Filter UserFilter
		{
			get { return myUserFilter; }
		}

		public bool IncludeServerityLow
		{
			get { return myIncludeServerityLow; }
			set { myIncludeServerityLow = value; }
		}

		public bool IncludeServerityMedian
		{
			get { return myIncludeServerityMedian; }
			set { myIncludeServerityMedian = value; }
		}

		public bool IncludeServerityHigh
		{
			get { return myIncludeServerityHigh; }
			set { myIncludeServerityHigh = value; }
		}

		public bool IncludeStatusNew
		{
			get { return myIncludeStatusNew; }
			set { myIncludeStatusNew = value; }
		}

		public bool IncludeStatusInsert
		{
			get { return myIncludeStatusInsert; }
			set { myIncludeStatusInsert = value; }
		}

		public bool IncludeStatusDelete
		{
			get { return myIncludeStatusDelete; }
			set { myIncludeStatusDelete = value; }
		}

		public bool IncludeSupplyTax
		{
			get { return myIncludeSupplyTax; }
			set { myIncludeSupplyTax = value; }
		}

		public bool IncludePurchaseTax
		{
			get { return myIncludePurchaseTax; }
			set { myIncludePurchaseTax = value; }
		}

		public bool IncludeCashPayment
		{
			get { return myIncludeCashPayment; }
			set { myIncludeCashPayment = value; }
		}

		public bool IncludeCashReceipt
		{
			get { return myIncludeCashReceipt; }
			set { myIncludeCashReceipt = value; }
		}

		public bool IncludeJournalEntry
		{
			get { return myIncludeJournalEntry; }
			set { myIncludeJournalEntry = value; }
		}

		public bool IncludeARInvoice
		{
			get { return myIncludeARInvoice; }
			set { myIncludeARInvoice = value; }
		}

		public bool IncludeARDN
		{
			get { return myIncludeARDN; }
			set { myIncludeARDN = value; }
		}

		public bool IncludeARCN
		{
			get { return myIncludeARCN; }
			set { myIncludeARCN = value; }
		}

		public bool IncludeARPayment
		{
			get { return myIncludeARPayment; }
			set { myIncludeARPayment = value; }
		}

		public bool IncludeARRefund
		{
			get { return myIncludeARRefund; }
			set { myIncludeARRefund = value; }
		}

		public bool IncludeContra
		{
			get { return myIncludeContra; }
			set { myIncludeContra = value; }
		}

		public bool IncludeAPInvoice
		{
			get { return myIncludeAPInvoice; }
			set { myIncludeAPInvoice = value; }
		}

		public bool IncludeAPDN
		{
			get { return myIncludeAPDN; }
			set { myIncludeAPDN = value; }
		}

		public bool IncludeAPCN
		{
			get { return myIncludeAPCN; }
			set { myIncludeAPCN = value; }
		}

		public bool IncludeAPPayment
		{
			get { return myIncludeAPPayment; }
			set { myIncludeAPPayment = value; }
		}

		public bool IncludeAPRefund
		{
			get { return myIncludeAPRefund; }
			set { myIncludeAPRefund = value; }
		}


		/// <summary>
		/// Builds the readable criteria lines. The two date-range lines always appear, formatted
		/// with the general setting's short date format; a filter line is added only when that
		/// filter yields non-empty text.
		/// </summary>
		protected override System.Collections.ArrayList GetFilterOptionsText()
		{
			GeneralSetting gs = GeneralSetting.GetOrCreate(myDBSetting);

			ArrayList r = new ArrayList();

			r.Add(Localizer.GetString(TaxTransactionChangedTrackingStringID.TaxDateFromTo, myFromDate.ToString(gs.ShortDateFormat), myToDate.ToString(gs.ShortDateFormat)));
			r.Add(Localizer.GetString(TaxTransactionChangedTrackingStringID.CreatedDateFromTo, myCreatedFromDate.ToString(gs.ShortDateFormat), myCreatedToDate.ToString(gs.ShortDateFormat)));

			string txt;

			txt = myAccountFilter.BuildReadableText(false);
			if (txt.Length > 0)
				r.Add(txt);

			txt = myTaxTypeFilter.BuildReadableText(false);
			if (txt.Length > 0)
				r.Add(txt);

			txt = myUserFilter.BuildReadableText(false);
			if (txt.Length > 0)
				r.Add(txt);

			return r;
		}
	}

}
