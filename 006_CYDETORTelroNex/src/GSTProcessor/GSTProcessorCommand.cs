/*
 * Prepares GST return records for one database. Create reads the tax rate, tax base currency,
 * processing switches and control account from the registry and GST settings into a new instance.
 * The instance then works out each taxable period and builds one new return row. The first period
 * starts on the 1st of the configured start month and may be shortened to line up with the fiscal
 * year end; each later period starts the day after the latest submitted return ends. Adding a
 * return runs the schedule, report, CNDN fill-in and GAF steps and stores the whole report data
 * set in the row. When building a new non-amendment return fails, journal entries and bad debt
 * changes made for that period are undone in a transaction before the error is rethrown.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.GL;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Collections;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using CYDETOR.TelroNex.ARAP.APBadDebt;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Service;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Const;
using CYDETOR.TelroNex.GST;
using CYDETOR.Utils;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
	public partial class GSTProcessorCommand
	{
		public const string Version = "1.1.0";

		protected CYDETOR.Data.DBSetting myDBSetting = null;

		/// <summary>
		/// Named empty tables created by the constructor and read back through the private
		/// dtCompanyInfo, dtPurchaseTaxType and dtSupplyTaxType properties.
		/// </summary>
		protected DataTable myCompanyInfo = null;
		protected DataTable myPurchaseTaxType = null;
		protected DataTable mySupplyTaxType = null;
		/// <summary>
		/// Static, so one AsyncDataSetUpdate is shared by every instance; the DataSetUpdate
		/// property creates it on first access.
		/// </summary>
		private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate = null;

		DBRegistry myDBReg = null;

		/// <summary>
		/// Set by Create from the TaxBaseCurrencyCode registry entry, or from the general local
		/// currency code when that entry is empty.
		/// </summary>
		string myTaxBaseCurrencyCode = "";
		ModuleControl myModuleControl = null;
		DecimalSetting myDecimalSetting = null;

		private GSTSettingCommand myGSTSettingCommand = null;
		/// <summary>
		/// Filled from the GSTRate registry entry in Create; the display text uses format "0.##",
		/// so 6.00 shows as "6" and 6.50 as "6.5".
		/// </summary>
		private decimal myGSTRate = 0m;
		private string myGSTRateDisplay = "";
		private string myTaxControlAccNo = "";
		private bool myUseSummarySubmittedJE = false;
		
		/// <summary>
		/// Registry switches read once in Create and exposed read-only, so a registry change is not
		/// seen by an instance that already exists.
		/// </summary>
		private bool myMustProcessARBadDebtReliefAfterSixMonth = false;
		private bool myMustProcessAPBadDebtReliefAfterSixMonth = false;
		private bool myMustProcessOutstandingDOOver21Days = false;
		private bool myMustProcessAdvancedPayment = false;

		/// <summary>
		/// Only prepares the three named tables; the database-backed fields stay null until Create
		/// assigns them.
		/// </summary>
		public GSTProcessorCommand()
		{
			myCompanyInfo = new DataTable("CompanyInfo");
			myPurchaseTaxType = new DataTable("PurchaseTaxType");
			mySupplyTaxType = new DataTable("SupplyTaxType");
		}

		/// <summary>
		/// Factory: returns a GSTProcessorSQL for SQL server settings and passes any other server
		/// type to ThrowServerTypeNotSupportedException. The rate, switches and control account are
		/// fixed when the instance is created, while the taxable period and GST start date are read
		/// from the registry again on each date calculation.
		/// </summary>
		public static GSTProcessorCommand Create(DBSetting dbSetting)
		{
			GSTProcessorCommand fsc = null;

			if (dbSetting.ServerType == DBServerType.SQL)
				fsc = new GSTProcessorSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			fsc.myDBSetting = dbSetting;
			fsc.myDBReg = DBRegistry.Create(dbSetting);
			fsc.myModuleControl = ModuleControl.GetOrCreate(dbSetting);
			fsc.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);

			// Tax Base Currency Code
			try
			{
				string taxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new TaxBaseCurrencyCode());
				if (taxBaseCurrencyCode.Length == 0)
					taxBaseCurrencyCode = GeneralSetting.GetOrCreate(dbSetting).LocalCurrencyCode;
				fsc.myTaxBaseCurrencyCode = taxBaseCurrencyCode;


				DBRegistry reg = DBRegistry.Create(dbSetting);

				decimal gstRate = reg.GetDecimal(new GSTRate());
				fsc.myGSTRate = gstRate;
				fsc.myGSTRateDisplay = gstRate.ToString("0.##");

				fsc.myMustProcessARBadDebtReliefAfterSixMonth = reg.GetBoolean(new MustProcessARBadDebtReliefAfterSixMonth());
				fsc.myMustProcessAPBadDebtReliefAfterSixMonth = reg.GetBoolean(new MustProcessAPBadDebtReliefAfterSixMonth());
				fsc.myMustProcessOutstandingDOOver21Days = reg.GetBoolean(new MustProcessOutstandingDOOver21Days());
				fsc.myMustProcessAdvancedPayment = reg.GetBoolean(new MustProcessAdvancedPayment());

				GSTSettingCommand gsc = GSTSettingCommand.Create(dbSetting);
				fsc.myGSTSettingCommand = gsc;
				// Control account number and the summary-JE switch come from GST settings rather
				// than from the registry.
				fsc.myTaxControlAccNo = gsc.GetGSTSettingInString(GSTSettingName.GSTControlAccNo);
				fsc.myUseSummarySubmittedJE = gsc.GetGSTSettingInBoolean(GSTSettingName.UseSummarySubmittedJE);
			}
			catch
			{
				throw;
			}

			return fsc;
		}
		
		
		private System.Data.DataTable dtCompanyInfo
		{
			get{ return myCompanyInfo; }
		}

		private System.Data.DataTable dtPurchaseTaxType
		{
			get{ return myPurchaseTaxType; }
		}
		private System.Data.DataTable dtSupplyTaxType
		{
			get{ return mySupplyTaxType; }
		}
		public DBSetting DBSetting { get { return myDBSetting; } }

		public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate{
			get
			{
				if ( myDataSetUpdate == null )
					myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();

				return myDataSetUpdate;
			}
		}

		public string TaxControlAccNo
		{
			get{ return myTaxControlAccNo; }
		}

		public bool UseSummarySubmittedJE
		{
			get{ return myUseSummarySubmittedJE; }
		}

		public bool MustProcessARBadDebtReliefAfterSixMonth
		{
			get { return myMustProcessARBadDebtReliefAfterSixMonth; }
		}

		public bool MustProcessAPBadDebtReliefAfterSixMonth
		{
			get { return myMustProcessAPBadDebtReliefAfterSixMonth; }
		}

		public bool MustProcessOutstandingDOOver21Days
		{
			get { return myMustProcessOutstandingDOOver21Days; }
		}

		public bool MustProcessAdvancedPayment
		{
			get { return myMustProcessAdvancedPayment; }
		}

		public GSTSettingCommand GSTSettingCommand
		{
			get { return myGSTSettingCommand; }
		}

		/// <summary>
		/// Returns how many periods the first return should cover so that the remaining returns fit
		/// evenly into the fiscal year that holds gstStartDate, or 0 when no shortening is needed.
		/// Example: with duration 3, a fiscal year whose last PeriodNo is 12 and a start in
		/// PeriodNo 2, the range is 12 - 2 + 1 = 11 and 11 % 3 = 2, so the caller uses 2 instead of
		/// 3. A range of 12 gives 0, and the full duration is kept.
		/// </summary>
		internal static int GetRemainTaxablePeriod(DateTime gstStartDate, int duration, FiscalYear fiscalYear)
		{
			int remainTaxablePeriod = 0;

			// A duration below 2 cannot be shortened, so 0 is returned.
			if (duration < 2) return remainTaxablePeriod;

			Period toPeriod = null;
			// Every fiscal year row is scanned, and the last one whose range contains the start
			// date wins. If no row matches, toPeriod stays null and the result is 0.
			foreach (DataRow dr in fiscalYear.LoadFiscalYearTable().Rows)
			{
				DateTime fromDate = Convert.ToDateTime(dr["FromDate"]);
				DateTime toDate = Convert.ToDateTime(dr["ToDate"]);

				if(gstStartDate >= fromDate && gstStartDate <= toDate)
					toPeriod = new Period(toDate);
			}

			if (toPeriod != null)
			{
				Period fromPeriod = new Period(gstStartDate);
				int periodRange = toPeriod.PeriodNo - fromPeriod.PeriodNo + 1;
				if (periodRange > 0)
					remainTaxablePeriod = periodRange % duration;
			}

			return remainTaxablePeriod;
		}

		/// <summary>
		/// Normal processing overload: isViewOnly is false, so both throwing checks apply.
		/// </summary>
		public void GetGSTProcessorDate(ref DateTime fromDate, ref DateTime toDate)
		{
			GetGSTProcessorDate(ref fromDate, ref toDate, false);
		}

		/// <summary>
		/// Writes the next period to process into both ref arguments; their incoming values are
		/// ignored. With no earlier processor row, the period starts on the 1st of the configured
		/// start month; otherwise it starts the day after the latest row's ToDate. isViewOnly skips
		/// the two checks that throw, so the dates can be shown even when processing is not yet
		/// allowed.
		/// </summary>
		public void GetGSTProcessorDate(ref DateTime fromDate, ref DateTime toDate, bool isViewOnly)
		{
			int duration = myDBReg.GetInt32(new GSTTaxablePeriod());
			fromDate = new DateTime();
			toDate = new DateTime();
			DataRow dtRow = LoadLatestGSTProcessorData();
			if (dtRow == null)
			{
				FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
				GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
				string startDate = myDBReg.GetString(new GSTStartDate());
				// The registry value is read as yyyyMMdd, and an empty value falls back to the
				// built-in start. Only the year and month digits are used, so any day part is
				// moved to the 1st.
				if (startDate == "") 
					startDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");

				fromDate = new DateTime(Convert.ToInt32(startDate.Substring(0, 4)), Convert.ToInt32(startDate.Substring(4, 2)), 1);

				if (!isViewOnly && fromDate < fiscalYear.ActualDataStartDate)
					throw new AppException(Localizer.GetString(GSTProcessorString.ShowErrorMessage_GSTStartDateMustBeOnOrAfterActualStartDate,
						generalSetting.FormatDate(fromDate), generalSetting.FormatDate(fiscalYear.ActualDataStartDate)));

				// First return only: shorten it so later returns end on the fiscal year end, as
				// computed by GetRemainTaxablePeriod.
				int remainTaxablePeriod = GetRemainTaxablePeriod(fromDate, duration, fiscalYear);
				if (remainTaxablePeriod != 0)
					duration = remainTaxablePeriod;
			}
			else
			{
				// A new period may only follow a submitted one, so an unsubmitted latest row
				// blocks processing.
				if (!isViewOnly && !Convert.TextToBoolean(dtRow["Submitted"]))
					throw new AppException(Localizer.GetString(GSTProcessorString.CannotLoadGSTProcessorDate));

				fromDate = Convert.ToDateTime(dtRow["ToDate"]).AddDays(1);
			}

			// The end is the day before the same day duration months later; for example, from the
			// 1st of April with duration 3 the period ends on 30 June.
			toDate = fromDate.AddMonths(duration).AddDays(-1);
		}

		/// <summary>
		/// Builds the ProductVersion text: the OEM product name, then " Express" when the Express
		/// edition module is on and IgnoreExpressWord.txt is not found through
		/// PathHelper.GetStartupFile, then the major.minor version.
		/// </summary>
		public string GetProductVersion()
		{
			string edition = "";
			bool hasIgnExTxtFile = false;

			if (File.Exists(PathHelper.GetStartupFile("IgnoreExpressWord.txt")))
				hasIgnExTxtFile = true;

			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has && !hasIgnExTxtFile)
				edition = " Express";

			return string.Format("{0}{1} Version {2}", OEM.GetCurrentOEM().ProductName, edition,
				 ProductVersion.GetMajorMinorProductVersion());
		}

		public string GetGAFVersion()
		{
			return "GAFv2.0";
		}

		/// <summary>
		/// Creates the next return after the latest submitted one and returns it as an entity in
		/// Add mode. A jeGainLossDocKey of -1 means there is no realized gain/loss journal entry.
		/// </summary>
		public GSTProcessorEntity AddNewGSTProcessor(long jeGainLossDocKey)
		{
			// The period calculation matches GetGSTProcessorDate without the view-only option, but
			// it uses its own error text when the latest row is unsubmitted.
			int duration = myDBReg.GetInt32(new GSTTaxablePeriod());

			DateTime fromDate;
			DateTime toDate;
			DateTime currentDateTime = DateTime.Today;

			// Loaded with key -1 and used as the target table; a new row is built only when this
			// table comes back with no rows.
			DataTable dtGSTProcessor = LoadGSTProcessorData(-1);

			DataRow dtRow = LoadLatestGSTProcessorData();
			if (dtRow == null)
			{
				FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
				GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
				string startDate = myDBReg.GetString(new GSTStartDate());
				if (startDate == "")
					startDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");

				fromDate = new DateTime(Convert.ToInt32(startDate.Substring(0, 4)), Convert.ToInt32(startDate.Substring(4, 2)), 1);

				if (fromDate < fiscalYear.ActualDataStartDate)
					throw new AppException(
						Localizer.GetString(GSTProcessorString.ShowErrorMessage_GSTStartDateMustBeOnOrAfterActualStartDate,
						generalSetting.FormatDate(fromDate), generalSetting.FormatDate(fiscalYear.ActualDataStartDate)));

				int remainTaxablePeriod = GetRemainTaxablePeriod(fromDate, duration, fiscalYear);
				if (remainTaxablePeriod != 0)
					duration = remainTaxablePeriod;
			}
			else
			{
				if (!Convert.TextToBoolean(dtRow["Submitted"]))
					throw new AppException(
						Localizer.GetString(GSTProcessorString.CannotCreateNewGSTProcessor));

				fromDate = Convert.ToDateTime(dtRow["ToDate"]).AddDays(1);
			}

			toDate = fromDate.AddMonths(duration).AddDays(-1);

			// DeclarationDate never falls inside the period: if today is on or before toDate it
			// moves to the next day. For example, with toDate 30 June and today 15 June, it
			// becomes 1 July.
			if (currentDateTime.CompareTo(toDate) <= 0) currentDateTime = toDate.AddDays(1);

			if (dtGSTProcessor.Rows.Count == 0)
			{
				System.Data.DataSet taxReportDataSet = new DataSet();
				// Declared outside the try so that the catch knows which schedules were created
				// and must be deleted.
				bool isGSTPartialExemption = false;
				bool isCapitalGoodsAdjustment = false;
				try
				{
					string productVersion = GetProductVersion();
					string gafVersion = GetGAFVersion();
					int gstVersion = GSTProcessorInfo.GetGSTVersion(toDate);

					// Both schedules are created for sequence 0 before the report loads; a null
					// result means that schedule does not apply to this period.
					DataSet newGSTPartialExemption = AddGSTPartialExemption(fromDate, toDate, 0, true);
					DataSet newGSTCapitalGoodsSchedule = AddGSTCapitalGoodsSchedule(fromDate, toDate, 0, true);
					isGSTPartialExemption = newGSTPartialExemption != null;
					isCapitalGoodsAdjustment = newGSTCapitalGoodsSchedule != null;

					DataSet newGSTPartialExemptionDeMinimis = null;
					// De minimis data is only looked for when no partial exemption schedule was
					// produced.
					if (newGSTPartialExemption == null)
						newGSTPartialExemptionDeMinimis = GetGSTPartialExemptionDeMinimis(fromDate, toDate, true);

					// Order matters: invoice info is filled into the CNDN list before
					// GenerateGAFFile receives the same data set.
					taxReportDataSet = LoadGSTReportDataSet(fromDate, toDate);

					FillInIVInfoInCNDNList(taxReportDataSet, fromDate, toDate);

					GenerateGAFFile(taxReportDataSet, fromDate, toDate);

					// A schedule table is copied in only when the report has no table of that
					// name, because a DataSet rejects duplicate names and a table can belong to
					// only one DataSet.
					if (newGSTPartialExemption != null)
					{
						isGSTPartialExemption = true;
						if (newGSTPartialExemption.Tables.Contains("GSTPartialExemptionPeriod") &&
							!taxReportDataSet.Tables.Contains("GSTPartialExemptionPeriod"))
						{
							taxReportDataSet.Tables.Add(newGSTPartialExemption.Tables["GSTPartialExemptionPeriod"].Copy());
						}
						if (newGSTPartialExemption.Tables.Contains("GSTPartialExemptionAnnual") &&
							!taxReportDataSet.Tables.Contains("GSTPartialExemptionAnnual"))
						{
							taxReportDataSet.Tables.Add(newGSTPartialExemption.Tables["GSTPartialExemptionAnnual"].Copy());
						}
					}
					else if (newGSTPartialExemptionDeMinimis != null)
					{
						if (newGSTPartialExemptionDeMinimis.Tables.Contains("GSTPartialExemptionDeminimis") &&
							!taxReportDataSet.Tables.Contains("GSTPartialExemptionDeminimis"))
						{
							taxReportDataSet.Tables.Add(newGSTPartialExemptionDeMinimis.Tables["GSTPartialExemptionDeminimis"].Copy());
						}
					}

					DataRow dr;
					// Master and detail are added only as a pair. They are then linked on DocKey
					// plus Interval with constraints created, so each detail row must match a
					// master row.
					if (newGSTCapitalGoodsSchedule != null)
					{
						isCapitalGoodsAdjustment = true;
						if (newGSTCapitalGoodsSchedule.Tables.Contains("GSTCapitalGoodsAdjustmentMaster") &&
							!taxReportDataSet.Tables.Contains("GSTCapitalGoodsAdjustmentMaster") &&
							newGSTCapitalGoodsSchedule.Tables.Contains("GSTCapitalGoodsAdjustmentDetail") &&
							!taxReportDataSet.Tables.Contains("GSTCapitalGoodsAdjustmentDetail"))
						{
							taxReportDataSet.Tables.Add(newGSTCapitalGoodsSchedule.Tables["GSTCapitalGoodsAdjustmentMaster"].Copy());

							taxReportDataSet.Tables.Add(newGSTCapitalGoodsSchedule.Tables["GSTCapitalGoodsAdjustmentDetail"].Copy());

							DataRelation relation = new DataRelation("GSTCapitalGoodsAdjustmentRelation",
								new System.Data.DataColumn[] { taxReportDataSet.Tables["GSTCapitalGoodsAdjustmentMaster"].Columns["DocKey"],
								                               taxReportDataSet.Tables["GSTCapitalGoodsAdjustmentMaster"].Columns["Interval"]},
								new System.Data.DataColumn[] { taxReportDataSet.Tables["GSTCapitalGoodsAdjustmentDetail"].Columns["DocKey"],
								                               taxReportDataSet.Tables["GSTCapitalGoodsAdjustmentDetail"].Columns["Interval"]}, true);
							taxReportDataSet.Relations.Add(relation);
						}						
					}

					AddOtherTablesInTaxReportDataSetAndMergeTaxCode(taxReportDataSet, fromDate, toDate);					
					
					dr = dtGSTProcessor.NewRow();

					dr["FromDate"] = fromDate;
					dr["ToDate"] = toDate;
					dr["Duration"] = duration;
					dr["Submitted"] = Convert.ToBooleanText(false);
					// -1 leaves JEGainLossDocKey unset, and the gain/loss table is removed before
					// the data set is serialized.
					if (jeGainLossDocKey != -1)
						dr["JEGainLossDocKey"] = jeGainLossDocKey;
					else
					{
						if (taxReportDataSet.Tables.Contains("GSTRealizedGainLoss"))
							taxReportDataSet.Tables.Remove("GSTRealizedGainLoss");
					}
					// The whole report data set is stored in this column, and the Compressed flag
					// is set to true.
					dr["TaxDataReport"] = SerializeTaxDataReportViaTempFile(taxReportDataSet);
					dr["CarryForwardRefundGST"] = Convert.ToBooleanText(false);
					dr["Compressed"] = Convert.ToBooleanText(true);
					
					dr["IsPartialExemption"] = Convert.ToBooleanText(isGSTPartialExemption);
					dr["IsCapitalGoodsAdj"] = Convert.ToBooleanText(isCapitalGoodsAdjustment);

					// Authorizer and identity details carry over from the latest earlier return;
					// on the first return they are left unset.
					if (dtRow != null)
					{
						dr["AuthorizerName"] = dtRow["AuthorizerName"];
						dr["NewICNo"] = dtRow["NewICNo"];
						dr["OldICNo"] = dtRow["OldICNo"];
						dr["PassportNo"] = dtRow["PassportNo"];
						dr["Nationality"] = dtRow["Nationality"];
					}
					dr["DeclarationDate"] = currentDateTime;
					dr["ProductVersion"] = productVersion;
					dr["GAFVersion"] = gafVersion;
					dr["GSTVersion"] = gstVersion;

					dtGSTProcessor.Rows.Add(dr);
				}
				catch (System.Exception ex)
				{
					// Undo path: PostTaxTransAudit is called with false before the undo and with
					// true in finally. Only tables already present in taxReportDataSet are undone,
					// so a failure before LoadGSTReportDataSet skips the DO and payment undo
					// steps.
					PostTaxTransAudit(false);
					DBSetting dbSetting = myDBSetting.StartTransaction();
					try
					{
						// De minimis data is deleted with indicator -2, and ordinary partial
						// exemption data with 0.
						if (isGSTPartialExemption || taxReportDataSet.Tables.Contains("GSTPartialExemptionDeminimis"))
						{
							int deMinimisInd = 0;
							if (taxReportDataSet.Tables.Contains("GSTPartialExemptionDeminimis"))
								deMinimisInd = -2;
							DeleteGSTPartialExemption(dbSetting, fromDate, toDate, deMinimisInd, false);
						}

						if (isCapitalGoodsAdjustment)
							DeleteGSTCapitalGoodsSchedule(dbSetting, fromDate, toDate, 0, false);

						GSTDOCommand gstDOComm = GSTDOCommand.Create(dbSetting);
						if (taxReportDataSet.Tables.Contains("GSTDOMaster"))
							gstDOComm.UndoJEForOutstandingDO(taxReportDataSet.Tables["GSTDOMaster"]);

						if (taxReportDataSet.Tables.Contains("ReverseGSTDOMaster"))
							gstDOComm.UndoReverseJEForTransferedDO(taxReportDataSet.Tables["ReverseGSTDOMaster"]);

						GSTPaymentCommand gstPaymentComm = GSTPaymentCommand.Create(dbSetting);
						if (taxReportDataSet.Tables.Contains("GSTPayment"))
							gstPaymentComm.UndoJEForUnappliedPayment(taxReportDataSet.Tables["GSTPayment"]);

						if (taxReportDataSet.Tables.Contains("ReverseGSTPaymentMaster") &&
							taxReportDataSet.Tables.Contains("ReverseGSTPaymentDetail"))
							gstPaymentComm.UndoReverseJEForAppliedPayment(taxReportDataSet.Tables["ReverseGSTPaymentMaster"],
								taxReportDataSet.Tables["ReverseGSTPaymentDetail"]);

						GSTRealizedGainLossCommand gstRealizedGainLossComm = GSTRealizedGainLossCommand.Create(dbSetting);
						// Called even when jeGainLossDocKey is -1.
						gstRealizedGainLossComm.UndoJEForGSTRealizedGainLoss(jeGainLossDocKey);

						ARBadDebtCommand arBadDebtCom = ARBadDebtCommand.Create(dbSetting);
						APBadDebtCommand apBadDebtCom = APBadDebtCommand.Create(dbSetting);

						System.Data.DataTable arBadDebtRecoveryData = new System.Data.DataTable();
						// Bad debt recovery journal entries loaded for this period are removed
						// before the bad debts themselves are undone.
						arBadDebtRecoveryData = arBadDebtCom.LoadARBadDebtRecoveryData(fromDate, toDate);
						foreach (System.Data.DataRow dr in arBadDebtRecoveryData.Rows)
						{
							arBadDebtCom.RemoveJEWithARBadDebtRecovery(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString(), Convert.ToInt64(dr["PaymentDocKey"]), dr["PaymentDocType"].ToString());
						}

						System.Data.DataTable apBadDebtRecoveryData = new System.Data.DataTable();
						apBadDebtRecoveryData = apBadDebtCom.LoadAPBadDebtRecoveryData(fromDate, toDate);
						foreach (System.Data.DataRow dr in apBadDebtRecoveryData.Rows)
						{
							apBadDebtCom.RemoveJEWithAPBadDebtRecovery(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString(), Convert.ToInt64(dr["PaymentDocKey"]), dr["PaymentDocType"].ToString());
						}

						// Each AR bad debt is undone by type, using the dates that fall inside the
						// period. BD undoes the bad debt when BDCNDocDate is inside, and also the
						// relief when JEDocDate is inside. BDR undoes the relief by JEDocDate.
						// BDWithBDR undoes both together by BDWithBDRCNDocDate. Keys whose relief
						// was undone are collected for the reset below.
						DataTable dtARBadDebtData = arBadDebtCom.LoadARBadDebtData();
						ArrayList arrARCNDNDockey = new ArrayList();
						foreach (DataRow dr in dtARBadDebtData.Rows)
						{
							ARBadDebtEntity arBadDebt = arBadDebtCom.LoadARBadDebt(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());

							if ((ARBadDebtType)dr["BadDebtType"] == ARBadDebtType.BD)
							{
								if (Convert.ToDateTime(dr["BDCNDocDate"]) >= fromDate && Convert.ToDateTime(dr["BDCNDocDate"]) <= toDate)
								{
									arBadDebt.UndoBadDebt();
									if (Convert.ToDateTime(dr["JEDocDate"]) >= fromDate && Convert.ToDateTime(dr["JEDocDate"]) <= toDate)
									{
										arBadDebt.UndoBadDebtRelief();
										arrARCNDNDockey.Add(Convert.ToInt64(dr["DocKey"]));
									}
								}
							}
							else if ((ARBadDebtType)dr["BadDebtType"] == ARBadDebtType.BDR)
							{
								if (Convert.ToDateTime(dr["JEDocDate"]) >= fromDate && Convert.ToDateTime(dr["JEDocDate"]) <= toDate)
								{
									arBadDebt.UndoBadDebtRelief();
									arrARCNDNDockey.Add(Convert.ToInt64(dr["DocKey"]));
								}
							}
							else if ((ARBadDebtType)dr["BadDebtType"] == ARBadDebtType.BDWithBDR)
							{
								if (Convert.ToDateTime(dr["BDWithBDRCNDocDate"]) >= fromDate && Convert.ToDateTime(dr["BDWithBDRCNDocDate"]) <= toDate)
								{
									arBadDebt.UndoBadDebtWithBadDebtRelief();
									arrARCNDNDockey.Add(Convert.ToInt64(dr["DocKey"]));
								}
							}
						}

						// AP follows the same rules as AR, using the AP enum names.
						DataTable dtAPBadDebtData = apBadDebtCom.LoadAPBadDebtData();
						ArrayList arrAPCNDNDockey = new ArrayList();
						foreach (DataRow dr in dtAPBadDebtData.Rows)
						{
							APBadDebtEntity apBadDebt = apBadDebtCom.LoadAPBadDebt(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());

							if ((APBadDebtType)dr["BadDebtType"] == APBadDebtType.BadDebt)
							{
								if (Convert.ToDateTime(dr["BDCNDocDate"]) >= fromDate && Convert.ToDateTime(dr["BDCNDocDate"]) <= toDate)
								{
									apBadDebt.UndoBadDebt();
									if (Convert.ToDateTime(dr["JEDocDate"]) >= fromDate && Convert.ToDateTime(dr["JEDocDate"]) <= toDate)
									{
										apBadDebt.UndoBadDebtRelief();
										arrAPCNDNDockey.Add(Convert.ToInt64(dr["DocKey"]));
									}
								}
							}
							else if ((APBadDebtType)dr["BadDebtType"] == APBadDebtType.BadDebtRelief)
							{
								if (Convert.ToDateTime(dr["JEDocDate"]) >= fromDate && Convert.ToDateTime(dr["JEDocDate"]) <= toDate)
								{
									apBadDebt.UndoBadDebtRelief();
									arrAPCNDNDockey.Add(Convert.ToInt64(dr["DocKey"]));
								}
							}
							else if ((APBadDebtType)dr["BadDebtType"] == APBadDebtType.BDWithBDR)
							{
								if (Convert.ToDateTime(dr["BDWithBDRCNDocDate"]) >= fromDate && Convert.ToDateTime(dr["BDWithBDRCNDocDate"]) <= toDate)
								{
									apBadDebt.UndoBadDebtWithBadDebtRelief();
									arrAPCNDNDockey.Add(Convert.ToInt64(dr["DocKey"]));
								}
							}
						}
						
						// The collected keys go in as one list parameter. AR rows with DocType RI
						// and AP rows with DocType PB get their BadDebtType reset to None.
						string arrItemCodeList = CYDETOR.TelroNex.Invoicing.Utils.ArrayToString(arrARCNDNDockey);
						string arrItemCodeList2 = CYDETOR.TelroNex.Invoicing.Utils.ArrayToString(arrAPCNDNDockey);
						dbSetting.ExecuteNonQuery(String.Format("Update ARAPBadDebt Set BadDebtType = {0} Where DocType='{1}' AND DocKey IN (SELECT * FROM LIST(?))", (int)ARBadDebtType.None, "RI"), arrItemCodeList);
						dbSetting.ExecuteNonQuery(String.Format("Update ARAPBadDebt Set BadDebtType = {0} Where DocType='{1}' AND DocKey IN (SELECT * FROM LIST(?))", (int)APBadDebtType.None, "PB"), arrItemCodeList2);

						dbSetting.Commit();
					}
					catch
					{
					}
					finally
					{
						// The transaction is ended and audit posting is called with true whether
						// or not the undo committed; any undo error is dropped by the empty catch,
						// and the original exception is rethrown.
						dbSetting.EndTransaction();

						PostTaxTransAudit(true);
					}
					throw ex;
				}
			}

			// If the target table already had rows, no row is added and the entity wraps the table
			// as loaded.
			return new GSTProcessorEntity(this, dtGSTProcessor, CYDETOR.TelroNex.Invoicing.Action.Add);
		}

		/// <summary>
		/// Builds an amendment of a submitted return. It keeps the parent's FromDate, ToDate,
		/// duration and gain/loss key, takes the next sequence number under parentGSTKey, and adds
		/// the parent's earlier tax summary.
		/// </summary>
		public GSTProcessorEntity AddNewGSTProcessorAmendment(long parentGSTKey)
		{
			int duration = 0;
			// The sequence is the parent's last sequence plus 1; for example, after seq 2 the
			// amendment gets 3.
			int newSeq = LoadLastGSTProcessorSeq(parentGSTKey)+ 1;
			long gainLossDocKey = 0;
			DateTime fromDate;
			DateTime toDate;
			DateTime currentDateTime = DateTime.Today; 
			DataTable dtGSTProcessor = LoadGSTProcessorData(-1);

         		DataTable gstParentRow = LoadGSTProcessorData(parentGSTKey);

			DataRow dtRow = null;
			
			if (gstParentRow.Rows.Count == 0)
			{
				throw new AppException(Localizer.GetString(GSTProcessorString.CannotCreateNewGSTProcessorAmendmentNotExist));
			}
			else
			{
				dtRow = gstParentRow.Rows[0];	
				
				if (!Convert.TextToBoolean(dtRow["Submitted"]))
				{						
					throw new AppException(Localizer.GetString(GSTProcessorString.CannotCreateNewGSTProcessorAmendment));
				}

				duration = Convert.ToInt32(dtRow["Duration"]);
				// Here 0, not -1, means there is no gain/loss journal entry.
				gainLossDocKey = Convert.ToInt64(dtRow["JEGainLossDocKey"]);
				fromDate = Convert.ToDateTime(dtRow["FromDate"]);
				toDate = Convert.ToDateTime(dtRow["ToDate"]);
			}

			// Same DeclarationDate rule as for a new return: it is pushed past toDate when today
			// is not after it.
			if (currentDateTime.CompareTo(toDate) <= 0) currentDateTime = toDate.AddDays(1);

			if (dtGSTProcessor.Rows.Count == 0)
			{
				System.Data.DataSet taxReportDataSet = new DataSet();
				try
				{
					string productVersion = GetProductVersion();
					string gafVersion = GetGAFVersion();
					int gstVersion = GSTProcessorInfo.GetGSTVersion(toDate);

					bool isGSTPartialExemption = false;
					bool isCapitalGoodsAdjustment = false;
					// Schedules are created for the new sequence, and the last argument is the
					// negation of the parent's flag. No de minimis step runs for amendments.
					DataSet newGSTPartialExemption = AddGSTPartialExemption(fromDate, toDate, newSeq, 
						!Convert.TextToBoolean(dtRow["IsPartialExemption"]));
					DataSet newGSTCapitalGoodsSchedule = AddGSTCapitalGoodsSchedule(fromDate, toDate, newSeq, 
						!Convert.TextToBoolean(dtRow["IsCapitalGoodsAdj"]));

					taxReportDataSet = LoadGSTReportDataSet(fromDate, toDate);
					FillInIVInfoInCNDNList(taxReportDataSet, fromDate, toDate);
					GenerateGAFFile(taxReportDataSet, fromDate, toDate);

					if (newGSTPartialExemption != null)
					{
						isGSTPartialExemption = true;
						if (newGSTPartialExemption.Tables.Contains("GSTPartialExemptionPeriod") &&
							!taxReportDataSet.Tables.Contains("GSTPartialExemptionPeriod"))
						{
							taxReportDataSet.Tables.Add(newGSTPartialExemption.Tables["GSTPartialExemptionPeriod"].Copy());
						}
						if (newGSTPartialExemption.Tables.Contains("GSTPartialExemptionAnnual") &&
							!taxReportDataSet.Tables.Contains("GSTPartialExemptionAnnual"))
						{
							taxReportDataSet.Tables.Add(newGSTPartialExemption.Tables["GSTPartialExemptionAnnual"].Copy());
						}
					}

					DataRow dr;
					if (newGSTCapitalGoodsSchedule != null)
					{
						isCapitalGoodsAdjustment = true;
						if (newGSTCapitalGoodsSchedule.Tables.Contains("GSTCapitalGoodsAdjustmentMaster") &&
							!taxReportDataSet.Tables.Contains("GSTCapitalGoodsAdjustmentMaster") &&
							newGSTCapitalGoodsSchedule.Tables.Contains("GSTCapitalGoodsAdjustmentDetail") &&
							!taxReportDataSet.Tables.Contains("GSTCapitalGoodsAdjustmentDetail"))
						{
							taxReportDataSet.Tables.Add(newGSTCapitalGoodsSchedule.Tables["GSTCapitalGoodsAdjustmentMaster"].Copy());

							taxReportDataSet.Tables.Add(newGSTCapitalGoodsSchedule.Tables["GSTCapitalGoodsAdjustmentDetail"].Copy());

							DataRelation relation = new DataRelation("GSTCapitalGoodsAdjustmentRelation",
								new System.Data.DataColumn[] { taxReportDataSet.Tables["GSTCapitalGoodsAdjustmentMaster"].Columns["DocKey"],
								                               taxReportDataSet.Tables["GSTCapitalGoodsAdjustmentMaster"].Columns["Interval"]},
								new System.Data.DataColumn[] { taxReportDataSet.Tables["GSTCapitalGoodsAdjustmentDetail"].Columns["DocKey"],
								                               taxReportDataSet.Tables["GSTCapitalGoodsAdjustmentDetail"].Columns["Interval"]}, true);
							taxReportDataSet.Relations.Add(relation);
						}						
					}

					AddOtherTablesInTaxReportDataSetAndMergeTaxCode(taxReportDataSet, fromDate, toDate);

					// Runs after the current tables are merged and adds the previous tax summary
					// for this parent and sequence.
					AddPrevGSTProcessorTaxSummary(taxReportDataSet, parentGSTKey, newSeq);
					
					dr = dtGSTProcessor.NewRow();

					dr["FromDate"] = fromDate;
					dr["ToDate"] = toDate;
					dr["Duration"] = duration;
					dr["Submitted"] = Convert.ToBooleanText(false);
					if (gainLossDocKey != 0)
						dr["JEGainLossDocKey"] = gainLossDocKey;
					else
					{
						if (taxReportDataSet.Tables.Contains("GSTRealizedGainLoss"))
							taxReportDataSet.Tables.Remove("GSTRealizedGainLoss");
					}
					dr["TaxDataReport"] = SerializeTaxDataReportViaTempFile(taxReportDataSet);
					dr["CarryForwardRefundGST"] = Convert.ToBooleanText(false);
					dr["Compressed"] = Convert.ToBooleanText(true);
					
					dr["IsPartialExemption"] = Convert.ToBooleanText(isGSTPartialExemption);
					dr["IsCapitalGoodsAdj"] = Convert.ToBooleanText(isCapitalGoodsAdjustment);
					// ParentGSTKey and Seq link the amendment to its parent return.
					dr["ParentGSTKey"] = parentGSTKey;
					dr["Seq"] = newSeq;

					if (dtRow != null)
					{
						dr["AuthorizerName"] = dtRow["AuthorizerName"];
						dr["NewICNo"] = dtRow["NewICNo"];
						dr["OldICNo"] = dtRow["OldICNo"];
						dr["PassportNo"] = dtRow["PassportNo"];
						dr["Nationality"] = dtRow["Nationality"];
					}
					dr["DeclarationDate"] = currentDateTime;
					dr["ProductVersion"] = productVersion;
					dr["GAFVersion"] = gafVersion;
					dr["GSTVersion"] = gstVersion;

					dtGSTProcessor.Rows.Add(dr);
				}
				catch (System.Exception ex)
				{
					// Unlike AddNewGSTProcessor, no undo runs here; the exception is simply
					// rethrown.
					throw ex;
				}
			}

			return new GSTProcessorEntity(this, dtGSTProcessor, CYDETOR.TelroNex.Invoicing.Action.Add);
		}
	}
}
