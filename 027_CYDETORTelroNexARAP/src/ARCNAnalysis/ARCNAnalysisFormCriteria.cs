/*
 * Holds the options of the credit note analysis form and turns them into the readable lines shown
 * with the report. The class is serializable so the helper can save and reload it. The database
 * setting is not serialized, so it must be set again after loading, because the multi-currency
 * check reads it. The five filters point at columns of the vARCreditNote view, and the query side
 * reads them through their getters. The date setters drop the time of day, and the three
 * overridden text methods append to what the base class already returns.
 */
using System;
using System.Data;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex;


namespace CYDETOR.TelroNex.ARAP.ARCNAnalysis
{
		[Serializable]
		public class ARCNAnalysisFormCriteria : ReportCriteria
		{
				protected DateTime myFromDate;
				protected DateTime myEndDate;
				protected ARAnalysisGroupByOption2 myARAnalysisGroupByOption;
				protected ListingSortByOption myListingSortByOption;

				//Show Local Currency
				private bool myShowInLocalCurrency = false;
				private bool myShowTotalWithTax = false;

				


				/// <summary>
				/// Excluded from serialization, so a reloaded instance has it null until the
				/// DBSetting setter runs; GetOtherOptionsText uses it to reach the module
				/// controller.
				/// </summary>
				[NonSerialized]
				private CYDETOR.Data.DBSetting myDBSetting;

				/// <summary>
				/// Each filter names the view, the column it restricts, a localized caption and the
				/// kind of picker control used to edit it.
				/// </summary>
				private CYDETOR.TelroNex.SearchFilter.Filter myDebtorFilter = new Filter("vARCreditNote", "DebtorCode",
						Localizer.GetString(ARAPStringId.AccNo), FilterControlType.Debtor);
				private CYDETOR.TelroNex.SearchFilter.Filter mySalesAgentFilter = new Filter("vARCreditNote", "DebtorSalesAgent", Localizer.GetString(ARAPStringId.SalesAgent),
						FilterControlType.SalesAgent);
				private CYDETOR.TelroNex.SearchFilter.Filter myAreaFilter = new Filter("vARCreditNote", "DebtorAreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
				private CYDETOR.TelroNex.SearchFilter.Filter myDebtorTypeFilter = new Filter("vARCreditNote", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);
				private CYDETOR.TelroNex.SearchFilter.Filter myCurrencyFilter = new Filter("vARCreditNote", "DebtorCurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);

				public ARCNAnalysisFormCriteria(CYDETOR.Data.DBSetting dbSetting)
				{
						myDBSetting = dbSetting;

						// The constructor sets version 4 and InitCurrentVersion also sets 4, so a
						// newly built object matches the current version.
						myVersion = 4;



				}

				//return current version
				public override void InitCurrentVersion()
				{
						myCurrentVersion = 4;
				}


				public CYDETOR.Data.DBSetting DBSetting
				{
						get
						{
								return myDBSetting;
						}
						set
						{
								myDBSetting = value;
						}
				}

				public CYDETOR.TelroNex.SearchFilter.Filter DebtorFilter
				{
						get
						{
								return myDebtorFilter;
						}
				}

				public CYDETOR.TelroNex.SearchFilter.Filter SalesAgentFilter
				{
						get
						{
								return mySalesAgentFilter;
						}
				}

				public CYDETOR.TelroNex.SearchFilter.Filter AreaFilter
				{
						get
						{
								return myAreaFilter;
						}
				}

				public CYDETOR.TelroNex.SearchFilter.Filter DebtorTypeFilter
				{
						get
						{
								return myDebtorTypeFilter;
						}
				}

				public CYDETOR.TelroNex.SearchFilter.Filter CurrencyFilter
				{
						get
						{
								return myCurrencyFilter;
						}
				}

				public DateTime FromDate
				{
						get
						{
								return myFromDate;
						}
						set
						{
								// Only the date part is kept, so a value at 15:30 is stored as
								// midnight of the same day.
								myFromDate = value.Date;
						}
				}

				public DateTime ToDate
				{
						get
						{
								return myEndDate;
						}
						set
						{
								myEndDate = value.Date;
						}
				}

				/// <summary>
				/// Backed by a field of the base class rather than one declared here.
				/// </summary>
				public bool ShowCriteria
				{
						set
						{
								myShowCriteria = value;
						}
						get
						{
								return myShowCriteria;
						}
				}

				public ARAnalysisGroupByOption2 GroupBy
				{
						set
						{
								myARAnalysisGroupByOption = value;
						}
						get
						{
								return myARAnalysisGroupByOption;
						}
				}

				public ListingSortByOption SortBy
				{
						get
						{
								return myListingSortByOption;
						}
						set
						{
								myListingSortByOption = value;
						}
				}

				public bool ShowInLocalCurrency
				{
						get
						{
								return myShowInLocalCurrency;

						}
						set
						{
								myShowInLocalCurrency = value;
						}
				}

				public bool ShowTotalWithTax
				{
						get
						{
								return myShowTotalWithTax;

						}
						set
						{
								myShowTotalWithTax = value;
						}
				}

				protected override ArrayList GetFilterOptionsText()
				{
						ArrayList result = base.GetFilterOptionsText();

						// The period is always listed. Each filter adds a line only when its
						// readable text is non-empty, in this order: debtor, sales agent,
						// currency, area, debtor type.
						result.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
						result.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));
						string readableTexts = myDebtorFilter.BuildReadableText(false);
						if (readableTexts.Length > 0)
						{
								result.Add(readableTexts);
						}

						readableTexts = mySalesAgentFilter.BuildReadableText(false);
						if (readableTexts.Length > 0)
						{
								result.Add(readableTexts);
						}

						readableTexts = myCurrencyFilter.BuildReadableText(false);
						if (readableTexts.Length > 0)
						{
								result.Add(readableTexts);
						}

						readableTexts = myAreaFilter.BuildReadableText(false);
						if (readableTexts.Length > 0)
						{
								result.Add(readableTexts);
						}
						readableTexts = myDebtorTypeFilter.BuildReadableText(false);
						if (readableTexts.Length > 0)
						{
								result.Add(readableTexts);
						}

						return result;
				}

				protected override ArrayList GetReportOptionsText()
				{
						ArrayList result = base.GetReportOptionsText();

						// The sort and group options are localized from their enum values and
						// wrapped by the base class's label helpers.
						result.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
						result.Add(GetGroupByText(Localizer.GetString(myARAnalysisGroupByOption)));
						return result;
				}

				protected override ArrayList GetOtherOptionsText()
				{
						ArrayList result = base.GetOtherOptionsText();

						// The local-currency line appears only when the multi-currency module is
						// enabled; the tax line is always added.
						if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
						{
								result.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), myShowInLocalCurrency));
						}
						result.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowTotalWithTaxAmount), myShowTotalWithTax));
						return result;

				}

		}
}
