/*
 * Drives the outstanding supplier consignment screen and report. It keeps the user's criteria and
 * report option, turns the creditor filters into a list of creditor codes, passes that list to
 * SupplierConsignment.Inquire, and stores the resulting DataSet for printing, previewing and
 * designing. GetCreditorCode is left to the SQL subclass that Create returns. Inquire or
 * InquireReportBuilder must run before any report call, because GetReportDataSource reads the
 * stored DataSet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Invoicing.Purchase.OutstandingSupplierConsignment
{
	public class SupplierConsignmentFormHelper
	{
		public const string ReportType = "Outstanding Supplier Consignment";
		protected SupplierConsignmentFormCriteria myCriteria;
		protected DBSetting myDBSetting;
		private BasicReportOption myReportOption;
		DataSet mydsConsignment;

		internal SupplierConsignmentFormHelper()
		{
			// Saved criteria are reused when present, and a null load falls back to defaults. This
			// load is not wrapped, so its exceptions reach the caller. In the report option load
			// below, any exception, including a failed cast, leaves the default.
			myCriteria = (SupplierConsignmentFormCriteria)PersistenceUtil.LoadUserSetting("SupplierConsignmentFormCriteria.setting");

			if (myCriteria == null)
				myCriteria = new SupplierConsignmentFormCriteria();

			try
			{
				myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("SupplierConsignmentReportOption.setting");
			}
			catch
			{ }

			if (myReportOption == null)
				myReportOption = new BasicReportOption();
		}

		public SupplierConsignmentFormCriteria Criteria
		{
			get { return myCriteria; }
			set { myCriteria = value; }
		}

		public BasicReportOption ReportOption
		{
			get { return myReportOption; }
		}

		/// <summary>
		/// The constructor is internal, so outside code gets helpers only from here. As in
		/// SupplierConsignment.Create, only SQL is accepted, and the DB setting is assigned after
		/// the constructor has loaded the saved settings.
		/// </summary>
		public static SupplierConsignmentFormHelper Create(DBSetting dbSetting)
		{
			SupplierConsignmentFormHelper instance;

			if (dbSetting.ServerType == DBServerType.SQL)
				instance = new SupplierConsignmentFormHelperSQL();
			else
				throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));

			instance.myDBSetting = dbSetting;

			return instance;
		}

		public void SaveSetting()
		{
			PersistenceUtil.SaveUserSetting(myCriteria, "SupplierConsignmentFormCriteria.setting");
		}

		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "SupplierConsignmentReportOption.setting");
		}

		/// <summary>
		/// GetCreditorCode(false) applies the creditor filters, so only matching creditors are
		/// queried. If nothing matches, the call still goes through Inquire and yields empty
		/// tables.
		/// </summary>
		public void Inquire(bool isShowAll)
		{
			DataTable dt = GetCreditorCode(false);

			List<string> creditorList = new List<string>(dt.Rows.Count);

			foreach (DataRow row in dt.Rows)
			{
				creditorList.Add(row["CreditorCode"].ToString());
			}

			SupplierConsignment supplierConsignment = SupplierConsignment.Create(myDBSetting);
			dsConsignment = supplierConsignment.Inquire(creditorList, isShowAll, myCriteria);

		}

		/// <summary>
		/// Passes true to take every creditor regardless of the filters, and false for isShowAll so
		/// that creditors without consignment rows are dropped.
		/// </summary>
		public void InquireReportBuilder()
		{
			DataTable dt = GetCreditorCode(true);

			List<string> creditorList = new List<string>(dt.Rows.Count);

			foreach (DataRow row in dt.Rows)
			{
				creditorList.Add(row["CreditorCode"].ToString());
			}

			SupplierConsignment supplierConsignment = SupplierConsignment.Create(myDBSetting);
			dsConsignment = supplierConsignment.Inquire(creditorList,false, myCriteria);

		}
		
		/// <summary>
		/// Builds a one-row table that describes the report options; SortBy 0 reads as Creditor
		/// Code and any other value as Creditor Name.
		/// </summary>
		public DataTable ReportOptions()
		{
			DataTable dt = new DataTable("Report Option");
			dt.Columns.Add("SortBy", typeof(string));
			dt.Columns.Add("Criteria", typeof(string));
			dt.Columns.Add("ShowCriteria", typeof(string));

			if (Criteria != null)
			{
				DataRow dr = dt.NewRow();

				dr["Criteria"] = myCriteria.ReadableText;
				if (Criteria.SortBy == 0)
				{
					dr["SortBy"] = "Creditor Code";
				}
				else
				{
					dr["SortBy"] = "Creditor Name";
				}
				dr["ShowCriteria"] = myCriteria.ShowCriteria? "Yes" : "No";
				dt.Rows.Add(dr);
			}
			else
			{
				DataRow dr = dt.NewRow();
				dr["Criteria"] = "Default criteria";
				dr["SortBy"] = "CreditorCode";
				dr["ShowCriteria"] = "No";
				dt.Rows.Add(dr);
				
			}

			return dt;
		}
		
		public object GetReportDesignerDataSource()
		{
			return GetReportDataSource();
		}
		
		public object GetReportDataSource()
		{
			DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType,
																		   "Consignment Master",
																		   "Consignment Detail");

			// Only the Consignment table is passed on, and as a copy, because a DataTable that
			// already belongs to one DataSet cannot be added to another.
			ds.Tables.Add(dsConsignment.Tables["Consignment"].Copy());
			ds.Tables.Add(this.ReportOptions());
			ds.AddDefaultTables();
			return ds;
		}



		/// <summary>
		/// Each print or preview builds a fresh data source from the last inquiry, with the
		/// localized title and the criteria's readable text in ReportInfo.
		/// </summary>
		public void PrintReport(bool useDefaultReport)
		{
			ReportInfo ri = new ReportInfo(Localizer.GetString(OutstandingSupplierConsignmentString.OutstandingSupplierConsignmentReport),
											"INV_PURCHASE_REPORT_OUTCSGN_PRINT",
											"INV_PURCHASE_REPORT_OUTCSGN_EXPORT", this.Criteria.ReadableText);

			ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, useDefaultReport, myReportOption, ri);
		}

		public void PreviewReport(bool useDefaultReport)
		{
			ReportInfo ri = new ReportInfo(Localizer.GetString(OutstandingSupplierConsignmentString.OutstandingSupplierConsignmentReport),
											"INV_PURCHASE_REPORT_OUTCSGN_PRINT",
											"INV_PURCHASE_REPORT_OUTCSGN_EXPORT", this.Criteria.ReadableText);
			ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, useDefaultReport, false, myReportOption, ri);

		}

		public void DesignReport()
		{
			ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
		}

		public DataSet dsConsignment
		{
			get { return mydsConsignment; }
			set { mydsConsignment = value; }
		}

		public virtual DataTable GetCreditorCode(bool IsGetAll)
		{
			return null;
		}
		
	}
}
