/*
 * Builds ReportSetting layouts for trial balance, balance sheet, profit and loss, cash flow and
 * group statement reports from option objects, and lists which column formats a report type may
 * use. Each public Create method copies paper size and margins, adds text styles, the header and
 * titles, then calls AddColumns. AddColumns turns either the static format table or the option's
 * custom columns into value, percent and variance columns, fits them to the page and returns the
 * row height. Rows are then appended whose formulas refer to other rows by name, so names such as
 * R1, SL, TOT1 and PLBF must stay unique and match those formulas. Text styles have to be added
 * first, because titles, columns and rows look them up by name. The account inquiry and custom
 * text reader built in the constructor are shared by every report made from one instance.
 */
namespace CYDETOR.TelroNex.ConsolidateFR.Util
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Text;
	using CYDETOR.Data;
	using CYDETOR.Localization;
	using CYDETOR.TelroNex.GL.FinancialReport.Model;
	using CYDETOR.TelroNex.GL.FinancialReport.Util;
	using CYDETOR.TelroNex.GL;
	using CYDETOR.TelroNex.Settings;
	using CYDETOR.TelroNex.LicenseControl;
	using ReportSetting = CYDETOR.TelroNex.GL.FinancialReport.Model.ReportSetting;
	using Convert = System.Convert;

	/// <summary>
	/// One instance can build any number of reports; each Create method makes a fresh
	/// ReportSetting, though CreateTrialBalanceReport may alter the option object passed to it.
	/// </summary>
	public class ReportFactory
	{
		/// <summary>
		/// Static format table, built once when the type is initialized, so the localized names
		/// come from the culture in effect then. Each entry holds a code, a display name, a
		/// comma-separated column spec and a string of availability letters that GetReportFormat
		/// searches. In the spec, Percent, Percent2 and Variance are keywords; other items are
		/// Header:PeriodType:Offset for one column, or Header:PeriodType for a run of past periods,
		/// and a period type ending in B marks a budget column. MBF has an empty spec because
		/// CreateTrialBalanceReport replaces it with custom columns.
		/// </summary>
		private static ReportFormat[] myReportFormats = new ReportFormat[] {
			new ReportFormat("CY", Localizer.GetString(FinancialReportStringId.CompanyComparisonYTD), "Y-T-D:YTD:0, Percent, Company:YTD:0", "TBPCG"),
			new ReportFormat("CM", Localizer.GetString(FinancialReportStringId.CompanyComparisonMTD), "M-T-D:MTD:0, Percent, Company:MTD:0", "TBPCG"),
			new ReportFormat("Y", Localizer.GetString(FinancialReportStringId.ThisYear), "This Year:YTD:0, Percent", "TBPCG"),
			new ReportFormat("Y3C", Localizer.GetString(FinancialReportStringId.ThisYear3Columns), "Cost:YTD:0, Acc Deprn:YTD:0, This Year:YTD:0, Percent", "B"),
			new ReportFormat("M", Localizer.GetString(FinancialReportStringId.ThisMonth), "This Month:MTD:0, Percent", "TBPCG"),
			new ReportFormat("Y2", Localizer.GetString(FinancialReportStringId.ThisYearVSLastYear), "This Year:YTD:0, Percent, Last Year:YTD:-1, Percent", "TBPCG"),
			new ReportFormat("M2", Localizer.GetString(FinancialReportStringId.ThisMonthVSLastMonth), "This Month:MTD:0, Percent, Last Month:Month:-1, Percent", "TBPCG"),
			new ReportFormat("M2Y2", Localizer.GetString(FinancialReportStringId.ThisMonthVSLastMonth_ThisYearVSLastYear), "This Month:MTD:0, Percent, Last Month:Month:-1, Percent, This Year:YTD:0, Percent, Last Year:YTD:-1, Percent", "TBPCG"),
			new ReportFormat("MM", Localizer.GetString(FinancialReportStringId.MonthsComparison), "M-T-D:MTD:0, Percent, #EndDate(Month) #EndDate(yyyy):Month", "TBPCG"),
			new ReportFormat("YMM", Localizer.GetString(FinancialReportStringId.ThisYearVSMonthsComparison), "Y-T-D:YTD:0, Percent, M-T-D:MTD:0, Percent, #EndDate(Month) #EndDate(yyyy):Month", "TBPCG"),
			new ReportFormat("YY", Localizer.GetString(FinancialReportStringId.YearsComparison), "Y-T-D:YTD:0, Percent, Year #Year:Year", "TBPCG"),
			new ReportFormat("QQ", Localizer.GetString(FinancialReportStringId.QuartersComparison), "Q-T-D:QTD:0, Percent, #QuarterQ #Year:Quarter", "BPCG"),
			new ReportFormat("YQQ", Localizer.GetString(FinancialReportStringId.ThisYearVSQuartersComparison), "Year #Year:YTD:0, Percent, #QuarterQ #Year:QTD:0, Percent, #QuarterQ #Year:Quarter", "BPCG"),
			new ReportFormat("Mm", Localizer.GetString(FinancialReportStringId.ThisMonthVSMonthBudget), "This Month:MTD:0, Percent, M. Budget:MTDB:0, Percent, Variance, Percent2", "P"),
			new ReportFormat("Yy", Localizer.GetString(FinancialReportStringId.ThisYearVSYearBudget), "This Year:YTD:0, Percent, Year Budget:YTDB:0, Percent, Variance, Percent2", "P"),
			new ReportFormat("MmYy", Localizer.GetString(FinancialReportStringId.ThisMonthVSMonthBudget_ThisYearVSYearBudget), "This Month:MTD:0, Percent, M. Budget:MTDB:0, Percent, Variance, Percent2, This Year:YTD:0, Percent, Year Budget:YTDB:0, Percent, Variance, Percent2", "P"),
			new ReportFormat("mm", Localizer.GetString(FinancialReportStringId.MonthBudgetsComparison), "M-T-D:MTDB:0, #EndDate(Month) #EndDate(yyyy):MonthB", "P"),
			new ReportFormat("ymm", Localizer.GetString(FinancialReportStringId.YearBudgetVSMonthBudgetsComparison), "Year Budget:YTDB:0, Percent, #EndDate(Month) #EndDate(yyyy):MTDB:0, #EndDate(Month) #EndDate(yyyy):MonthB", "P"),
			new ReportFormat("PY", Localizer.GetString(FinancialReportStringId.ProjectsComparisonYTD), "Y-T-D:YTD:0, Percent, Projects:YTD:0", "TBPC"),
			new ReportFormat("PM", Localizer.GetString(FinancialReportStringId.ProjectsComparisonMTD), "M-T-D:MTD:0, Percent, Projects:MTD:0", "TBPC"),
			new ReportFormat("DY", Localizer.GetString(FinancialReportStringId.DepartmentsComparisonYTD), "Y-T-D:YTD:0, Percent, Departments:YTD:0", "TBPC"),
			new ReportFormat("DM", Localizer.GetString(FinancialReportStringId.DepartmentsComparisonMTD), "M-T-D:MTD:0, Percent, Departments:MTD:0", "TBPC"),
			new ReportFormat("MBF", Localizer.GetString(FinancialReportStringId.CurrentBalanceWithBalanceBF), "", "T"),
		};

		/// <summary>
		/// Main company database: used for the currency symbol lookup, decimal settings and custom
		/// report texts, and passed with the second setting to the account inquiry and data helper.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Second database: supplies ConsolidateProfile display names for Company columns and is
		/// passed with the first one to AccountInquiry and DataHelper.
		/// </summary>
		private DBSetting myDBSetting2;
		/// <summary>
		/// Account inquiry made once in the constructor; its GLMastTable and AccTypeTable drive the
		/// debtor and creditor lists, the account type groups and the special-account lookups.
		/// </summary>
		private AccountInquiry myInquiry;
		/// <summary>
		/// Reads user overrides for fixed report captions; see GetText.
		/// </summary>
		private FRCustomText myFRCustomText;
		/// <summary>
		/// Both settings are required because every report reads from the account inquiry built
		/// from them here.
		/// </summary>
		public ReportFactory(DBSetting dbSetting, DBSetting dbSetting2)
		{
			if (dbSetting == null)
				throw new ArgumentNullException("setting");
			if (dbSetting2 == null)
				throw new ArgumentNullException("setting2");

			myDBSetting = dbSetting;
			myDBSetting2 = dbSetting2;
			myInquiry = AccountInquiry.Create(myDBSetting, myDBSetting2);
			myFRCustomText = new FRCustomText(myDBSetting);
		}

		/// <summary>
		/// Adds a new TextStyle per entry, built from name, font and colours, so the later FontSize
		/// changes in AddColumns are made on the report's own TextStyle objects.
		/// </summary>
		private static void AddTextStyles(ReportSetting rs, UniqueCollection textStyles)
		{
			foreach (TextStyle ts in textStyles)
				rs.TextStyles.Add(new TextStyle(ts.Name, ts.Font, ts.ForeColor, ts.BackColor));
		}

		/// <summary>
		/// Builds the page header from placeholder tokens. Date/time and user follow the &amp;L
		/// marker, the page counter follows &amp;R, and the &amp;C section stays empty. With all
		/// three flags on, the result is "&amp;L#Date #Time\n#User&amp;C&amp;RPage #Page of
		/// #Pages"; with only showUserID it is "&amp;L#User&amp;C&amp;R".
		/// </summary>
		private static void AddHeader(ReportSetting rs, bool showPageNo, bool showDateTime, bool showUserID)
		{
			// Nothing to show: rs.Header keeps whatever value the new ReportSetting had.
			if (!showPageNo && !showDateTime && !showUserID)
				return;

			string r = "";
			string l = "";
			if (showPageNo)
				l = "Page #Page of #Pages";
			if (showDateTime)
				r = "#Date #Time";
			// The user goes on a second line below the date and time when both are shown.
			if (showUserID)
				r = (r.Length > 0) ? r + "\n" + "#User" : "#User";
			rs.Header = "&L" + r + "&C" + "&R" + l;
		}

		/// <summary>
		/// Adds title lines in order: each piece of title1, then title2, then one line each for the
		/// project and the department dimension. Needs styles named Title1, Title2 and Title3 in
		/// rs.TextStyles. Dimension types other than All and Range add no line.
		/// </summary>
		private static void AddTitles(ReportSetting rs, string title1, string title2, ReportOption option)
		{
			if (title1.Length > 0)
			{
				// The separator is the four characters space, backslash, n, space, so "Sales \n
				// Summary" typed as plain text becomes two Title1 lines; empty pieces are dropped.
				string[] t1 = title1.Split(new string[] {" \\n "}, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < t1.Length; i++)
					rs.Titles.Add(new Title(t1[i], (TextStyle)rs.TextStyles["Title1"]));
			}
			if (title2.Length > 0)
				rs.Titles.Add(new Title(title2, (TextStyle)rs.TextStyles["Title2"]));
			// All lists every member of the dimension, comma-separated by GetString.
			if (option.Project.Type == DimensionType.All)
				rs.Titles.Add(new Title(Localizer.GetString(FinancialReportStringId.Project, GetString(option.Project)), (TextStyle)rs.TextStyles["Title3"]));
			else if (option.Project.Type == DimensionType.Range)
			{
				// A range whose ends are equal, or both null, prints one value (From P1 and To P1
				// print just P1). Otherwise it prints "From - To", with a null end shown as empty
				// text.
				if ((option.Project.From != null && option.Project.To != null && option.Project.From.Equals(option.Project.To)) || (option.Project.From == option.Project.To && option.Project.To == null))
					rs.Titles.Add(new Title(Localizer.GetString(FinancialReportStringId.Project, option.Project.From == null ? "" : option.Project.From.ToString()), (TextStyle)rs.TextStyles["Title3"]));
				else
					rs.Titles.Add(new Title(Localizer.GetString(FinancialReportStringId.Project, (option.Project.From == null ? "" : option.Project.From.ToString()) + " - " + (option.Project.To == null ? "" : option.Project.To.ToString())), (TextStyle)rs.TextStyles["Title3"]));
			}
			// The department line follows the same rules as the project line above.
			if (option.Department.Type == DimensionType.All)
				rs.Titles.Add(new Title(Localizer.GetString(FinancialReportStringId.Department, GetString(option.Department)), (TextStyle)rs.TextStyles["Title3"]));
			else if (option.Department.Type == DimensionType.Range)
			{
				if ((option.Department.From != null && option.Department.To != null && option.Department.From.Equals(option.Department.To)) || (option.Department.From == option.Department.To && option.Department.To == null))
					rs.Titles.Add(new Title(Localizer.GetString(FinancialReportStringId.Department, option.Department.From == null ? "" : option.Department.From.ToString()), (TextStyle)rs.TextStyles["Title3"]));
				else
					rs.Titles.Add(new Title(Localizer.GetString(FinancialReportStringId.Department, (option.Department.From == null ? "" : option.Department.From.ToString()) + " - " + (option.Department.To == null ? "" : option.Department.To.ToString())), (TextStyle)rs.TextStyles["Title3"]));
			}
		}

		/// <summary>
		/// Joins each member's ToString with ", ", so members A, B and C give "A, B, C"; an empty
		/// dimension yields an empty string.
		/// </summary>
		private static string GetString(Dimension d)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < d.Count; i++)
			{
				sb.Append(d[i].ToString());
				if (i != d.Count - 1)
					sb.Append(", ");
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns a three-section .NET custom numeric format: positive;negative;zero. When a
		/// negative section is present, .NET drops the minus sign from the value, so that section
		/// must supply its own sign or parentheses. For CurrencyDecimal 2 and Parenthesis the
		/// result is "#,##0.00;(#,##0.00);0.00". Normal puts "-#,##0.00" in the middle; any other
		/// setting puts a trailing "#,##0.00-". Without showDecimal the result is
		/// "#,##0;(#,##0);0".
		/// </summary>
		private static string GetNumberFormat(DBSetting dbSetting, bool showDecimal, NegativeFormat negative)
		{
			string dec = "";
			if (showDecimal)
			{
				dec = ".";
				// The decimal count comes from this database's currency decimal setting.
				int cd = DecimalSetting.GetOrCreate(dbSetting).CurrencyDecimal;
				for (int i = 0; i < cd; i++)
					dec += "0";
			}
			string p = "#,##0" + dec;
			return p + ";" + (negative == NegativeFormat.Parenthesis? "(" + p + ")" : (negative == NegativeFormat.Normal? "-" + p : p + "-")) + ";0" + dec;
		}

		/// <summary>
		/// Adds the account number and description columns, then the numeric columns, and returns
		/// the row height the rows should use. percent names the row used as denominator by percent
		/// columns, and null suppresses them; percent2 turns on the Percent2 keywords; a null
		/// currencyCode leaves headers without a symbol. Value, percent and variance columns share
		/// one running index, so names run Col1, Percent2, Col3 and so on, and later steps find
		/// value columns by the Col prefix. The total width then decides the page orientation and
		/// whether columns are widened or shrunk.
		/// </summary>
		private int AddColumns(ReportSetting rs, BaseReportOption option, bool trialBalance, string percent, bool percent2, string currencyCode)
		{
			// Book keys used by every column except Company columns, which take a single key each.
			ArrayList books = option.AccountBookKeys;
			string currencySymbol = null;
			if (currencyCode != null)
			{
				// The symbol is used only when the query returns a non-blank value; otherwise it
				// stays null and no currency text is added to headers.
				object val = myDBSetting.ExecuteScalar("SELECT CurrencySymbol FROM Currency WHERE CurrencyCode=?", currencyCode);
				if (val != null && val != DBNull.Value && val.ToString().Trim().Length > 0)
					currencySymbol = val.ToString();
			}
			TextStyle columnTS = (TextStyle)rs.TextStyles["Column"];
			// Running total of every column width added, compared with the page width below.
			int width = 0;
			int rowH = option.RowHeight;
			// A separate account number column exists only in trial balance mode; elsewhere the
			// number is shown in the description column, which is widened by 200 instead.
			if (option.ShowAccNo && trialBalance)
			{
				ReportColumn accNoColumn = new ReportColumn();
				accNoColumn.Name = "AccCol";
				accNoColumn.Width = option.AccNoColumnWidth;
				accNoColumn.TextStyle = (TextStyle)rs.TextStyles["Normal"];
				accNoColumn.Headers.Add(new Header("AccNo", columnTS, -1, option.AccNoColumnWidth, false, true));
				accNoColumn.ShowAccNo = true;
				accNoColumn.ShowDescription = false;
				rs.Columns.Add(accNoColumn);
				width += accNoColumn.Width;
			}
			ReportColumn descColumn = new ReportColumn();
			descColumn.Name = "DescCol";
			descColumn.Width = option.DescriptionColumnWidth;
			descColumn.TextStyle = (TextStyle)rs.TextStyles["Normal"];
			// Only the trial balance description column gets a header here;
			// CreateGroupStatementReport adds a blank one itself.
			if (trialBalance)
				descColumn.Headers.Add(new Header("Description", columnTS, -1, option.DescriptionColumnWidth, false, true));
			else if (option.ShowAccNo)
			{
				descColumn.Width = option.DescriptionColumnWidth + 200;
				descColumn.ShowAccNo = true;
			}
			descColumn.Use2ndDescription = option.Use2ndDescription;
			rs.Columns.Add(descColumn);
			width += descColumn.Width;
			// One number format is shared by all value and variance columns.
			string numberFormat = GetNumberFormat(myDBSetting, option.ShowDecimal, option.NegativeFormat);
			// Custom: one column per CustomColumn, in the option's order, each optionally followed
			// by a percent column.
			if (option.ReportFormat == "Custom")
			{
				int columnIndex = 1;
				for (int i = 0; i < option.Columns.Count; i++)
				{
					CustomColumn cc = (CustomColumn)option.Columns[i];
					Filter project = new Filter();
					Filter department = new Filter();
					// A non-empty list becomes an Individual filter on projects or on departments,
					// chosen by cc.Project; the other filter stays empty.
					if (cc.ProjOrDeptList.Count > 0)
					{
						if (cc.Project)
						{
							project.Option = FilterOption.Individual;
							project.List.AddRange((string[])cc.ProjOrDeptList.ToArray(typeof(string)));
						}
						else
						{
							department.Option = FilterOption.Individual;
							department.List.AddRange((string[])cc.ProjOrDeptList.ToArray(typeof(string)));
						}
					}
					// Expression columns evaluate cc.Expression instead of a period. Both kinds
					// get a Col name, so the percent and variance lookups can find them.
					if (cc.ExpressionColumn)
						width += AddExpressionColumn(rs, columnIndex++, cc.Header, option.NumericColumnWidth, numberFormat, option.Rounding, cc.Expression, project, department, cc.Budget, option.AccountBookKeys);
					else
						width += AddColumn(rs, trialBalance, columnIndex++, cc.Header, option.NumericColumnWidth, numberFormat, option.Rounding, cc.PeriodType, cc.PeriodValue, project, department, cc.Budget, cc.FromDate, cc.ToDate, currencySymbol, books);

					// A percent column divides the most recently added Col column, found by
					// scanning backwards. In trial balance mode the value columns are named Dr and
					// Cr, but that path passes percent as null.
					if (cc.Percent && percent != null)
					{
						string col = "";
						for (int j = rs.Columns.Count - 1; j >= 0; j--)
						{
							ReportColumn column = (ReportColumn)rs.Columns[j];
							if (column.Name.StartsWith("Col"))
							{
								col = column.Name;
								break;
							}
						}
						width += AddPercentColumn(myDBSetting, rs, columnIndex++, option.PercentageColumnWidth, col, percent);
					}
				}
			}
			else
			{
				// An unknown code leaves format empty, which yields no numeric columns.
				string format = "";
				for (int i = 0; i < myReportFormats.Length; i++)
					if (myReportFormats[i].Code == option.ReportFormat)
					{
						// Ascending moves the repeating period item ahead of the current-period
						// items, so older periods print first. These seven codes have their own
						// reordered specs; all other codes use the table spec unchanged.
						if (option.Ascending)
						{
							if (option.ReportFormat == "MM")
							{
								format = "#EndDate(Month) #EndDate(yyyy):Month, M-T-D:MTD:0, Percent";
								break;
							}
							else if (option.ReportFormat == "YY")
							{
								format = "Year #Year:Year, Y-T-D:YTD:0, Percent";
								break;
							}
							else if (option.ReportFormat == "QQ")
							{
								format = "#QuarterQ #Year:Quarter, Q-T-D:QTD:0, Percent";
								break;
							}
							else if (option.ReportFormat == "mm")
							{
								format = "#EndDate(Month) #EndDate(yyyy):MonthB, M-T-D:MTDB:0";
								break;
							}
							else if (option.ReportFormat == "YMM")
							{
								format = "Year #Year:YTD:0, Percent, #EndDate(Month) #EndDate(yyyy):Month, #EndDate(Month) #EndDate(yyyy):MTD:0, Percent";
								break;
							}
							else if (option.ReportFormat == "YQQ")
							{
								format = "Year #Year:YTD:0, Percent, #QuarterQ #Year:Quarter, #QuarterQ #Year:QTD:0, Percent";
								break;
							}
							else if (option.ReportFormat == "ymm")
							{
								format = "Year Budget:YTDB:0, Percent, #EndDate(Month) #EndDate(yyyy):MonthB, #EndDate(Month) #EndDate(yyyy):MTDB:0, Percent";
								break;
							}
						}
						format = myReportFormats[i].Columns;
						break;
					}
				// Tokens are trimmed and empty ones skipped, so the empty MBF spec or an unknown
				// code adds nothing.
				string[] cols = format.Split(',');
				int columnIndex = 1;
				foreach (string data in cols)
				{
					string columnData = data.Trim();
					if (columnData.Length == 0)
						continue;
					// Percent follows the value column it applies to; without a denominator row it
					// adds nothing and uses no index.
					if (columnData.Equals("Percent"))
					{
						if (percent != null)
						{
							string col = "";
							for (int j = rs.Columns.Count - 1; j >= 0; j--)
							{
								ReportColumn column = (ReportColumn)rs.Columns[j];
								if (column.Name.StartsWith("Col"))
								{
									col = column.Name;
									break;
								}
							}
							width += AddPercentColumn(myDBSetting, rs, columnIndex++, option.PercentageColumnWidth, col, percent);
						}
					}
					else if (columnData.Equals("Percent2"))
					{
						// Percent2 relates the two newest value columns, older over newer. For Mm
						// the spec builds Col1, Percent2, Col3, Percent4 and Var5; the backward
						// scan skips the Var and Percent names, sets col2 to Col3 and col to Col1,
						// and gives (Col1/Col3)*100 in Percentt6.
						if (percent2)
						{
							string col = "";
							string col2 = "";
							for (int j = rs.Columns.Count - 1; j >= 0; j--)
							{
								ReportColumn column = (ReportColumn)rs.Columns[j];
								if (column.Name.StartsWith("Col"))
								{
									if (col2 == "")
										col2 = column.Name;
									else
									{
										col = column.Name;
										break;
									}
								}
							}
							width += AddPercent2Column(myDBSetting, rs, columnIndex++, option.PercentageColumnWidth, col, col2);
						}
					}
					else if (columnData.Equals("Variance"))
					{
						// Variance uses the same two newest value columns, newer minus older; for
						// Mm that is Col3-Col1 in Var5.
						string col1 = "";
						string col2 = "";
						for (int j = rs.Columns.Count - 1; j >= 0; j--)
						{
							ReportColumn column = (ReportColumn)rs.Columns[j];
							if (column.Name.StartsWith("Col"))
							{
								if (col2.Length == 0)
									col2 = column.Name;
								else if (col1.Length == 0)
								{
									col1 = column.Name;
									break;
								}
							}
						}
						width += AddVarianceColumn(rs, columnIndex++, option.NumericColumnWidth, numberFormat, option.Rounding, col1, col2);
					}
					else
					{
						// Any other token is Header:Type with an optional Offset. The types MTDB,
						// YTDB and MonthB lose the trailing B and become budget columns named by
						// the P&L option's BudgetName. For any other option type budgetName stays
						// null, and AddColumn marks the column as not budget.
						string[] parts = columnData.Split(':');
						string budgetName = null;
						string t = parts[1];
						if (t == "MTDB" || t == "YTDB" || t == "MonthB")
						{
							t = t.Substring(0, t.Length - 1);
							if (option is PLReportOption)
								budgetName = ((PLReportOption)option).BudgetName;
						}
						// Enum.Parse throws ArgumentException if the remaining name is not a
						// PeriodType member.
						PeriodType type = (PeriodType)Enum.Parse(typeof(PeriodType), t);
						// Three parts make one column at a fixed offset; for example, Last
						// Year:YTD:-1 is a YTD column one period back. The headers Projects,
						// Departments and Company instead expand into one column per list entry.
						if (parts.Length == 3)
						{
							string x = parts[0];
							// The offset is parsed as base-10 text, so "-1" becomes -1.
							int period = Convert.ToInt32(parts[2], 10);
							if (x == "Projects")
							{
								// Each project in ProjOrDeptList gets its own column filtered to
								// that project alone; a null entry shows the header (null).
								for (int i = 0; i < option.ProjOrDeptList.Count; i++)
								{
									string pj = option.ProjOrDeptList[i] as string;
									Filter project = new Filter();
									project.Option = FilterOption.Individual;
									project.List.Add(pj);
									width += AddColumn(rs, trialBalance, columnIndex++, pj == null?"(null)" : pj, option.NumericColumnWidth, numberFormat, option.Rounding, type, period, project, new Filter(), budgetName, new DateTime(), new DateTime(), currencySymbol, books);
								}
							}
							else if (x == "Departments")
							{
								// Departments expand the same way, with a department filter and no
								// project filter.
								for (int i = 0; i < option.ProjOrDeptList.Count; i++)
								{
									string dp = option.ProjOrDeptList[i] as string;
									Filter department = new Filter();
									department.Option = FilterOption.Individual;
									department.List.Add(dp);
									width += AddColumn(rs, trialBalance, columnIndex++, dp == null?"(null)" : dp, option.NumericColumnWidth, numberFormat, option.Rounding, type, period, new Filter(), department, budgetName, new DateTime(), new DateTime(), currencySymbol, books);
								}
							}
							else if (x == "Company")
							{
								// One column per account book, each limited to that single book
								// and headed by its ConsolidateProfile display name from the
								// second database. A book with no profile row gets no column and
								// uses no index. If the query yields DBNull.Value, val is not
								// null, so a column is added with an empty header.
								for (int i = 0; i < option.AccountBookKeys.Count; i++)
								{
									ArrayList books2 = new ArrayList();
									books2.Add(option.AccountBookKeys[i]);
									object val = myDBSetting2.ExecuteScalar("SELECT DisplayName FROM ConsolidateProfile WHERE AccountBookKey=?", option.AccountBookKeys[i]);
									if (val != null)
										width += AddColumn(rs, trialBalance, columnIndex++, val.ToString(), option.NumericColumnWidth, numberFormat, option.Rounding, type, period, new Filter(), new Filter(), budgetName, new DateTime(), new DateTime(), currencySymbol, books2);
								}
							}
							else
								width += AddColumn(rs, trialBalance, columnIndex++, x, option.NumericColumnWidth, numberFormat, option.Rounding, type, period, new Filter(), new Filter(), budgetName, new DateTime(), new DateTime(), currencySymbol, books);
						}
						else if (parts.Length == 2)
						{
							// Two parts make Periods - 1 columns of the same type at offsets
							// counting back from the current period, each followed by a percent
							// column when a denominator row is set. With Periods 4, ascending
							// gives offsets -3, -2, -1 and otherwise -1, -2, -3; Periods 1 or less
							// adds none.
							if (option.Ascending)
							{
								for (int i = 0; i < option.Periods - 1; i++)
								{
									// The offset -(Periods - (i + 1)) runs from the oldest period
									// up to -1.
									width += AddColumn(rs, trialBalance, columnIndex++, parts[0], option.NumericColumnWidth, numberFormat, option.Rounding, type, -(option.Periods - (i + 1)), new Filter(), new Filter(), budgetName, new DateTime(), new DateTime(), currencySymbol, books);
									if (percent != null)
									{
										string col = "";
										for (int j = rs.Columns.Count - 1; j >= 0; j--)
										{
											ReportColumn column = (ReportColumn)rs.Columns[j];
											if (column.Name.StartsWith("Col"))
											{
												col = column.Name;
												break;
											}
										}
										width += AddPercentColumn(myDBSetting, rs, columnIndex++, option.PercentageColumnWidth, col, percent);
									}
								}
							}
							else
							{
								for (int i = 0; i < option.Periods - 1; i++)
								{
									// The offset -(i + 1) runs from -1 back to the oldest period.
									width += AddColumn(rs, trialBalance, columnIndex++, parts[0], option.NumericColumnWidth, numberFormat, option.Rounding, type, -(i + 1), new Filter(), new Filter(), budgetName, new DateTime(), new DateTime(), currencySymbol, books);
									if (percent != null)
									{
										string col = "";
										for (int j = rs.Columns.Count - 1; j >= 0; j--)
										{
											ReportColumn column = (ReportColumn)rs.Columns[j];
											if (column.Name.StartsWith("Col"))
											{
												col = column.Name;
												break;
											}
										}
										width += AddPercentColumn(myDBSetting, rs, columnIndex++, option.PercentageColumnWidth, col, percent);
									}
								}
							}
						}
					}
				}
			}
			// Page fitting: av is spare width that is later given to the description column.
			int av = 0;
			// Usable portrait width; for example, paper 827 with 50 on each side gives 717.
			int width2 = option.PaperWidth - option.LeftMargin - option.RightMargin - 10;
			// Usable landscape width: the paper height less the same left and right margins. With
			// height 1169, the example above gives 1058.
			int height = option.PaperHeight - option.LeftMargin - option.RightMargin - 11;
			// Too wide for portrait, so switch to landscape. If the columns then fit, the spare
			// goes to the description column (a width of 900 gives av 158). If not, and
			// AutoAdjustSize is off, nothing is resized and av stays 0.
			if (width > width2)
			{
				rs.Landscape = true;
				if (width <= height)
				{
					av = height - width;
				}
				else if (option.AutoAdjustSize)
				{
					// Columns whose Type is Description keep their width, summed in totalNumeric.
					// Every other column takes shares of what is left: one share for Percent-named
					// columns and two for the rest.
					int totalNumeric = 0;
					int totalPW = 0;
					foreach (ReportColumn column in rs.Columns)
					{
						if (column.Type == ColumnType.Description)
							totalNumeric += column.Width;
						else if (column.Name.StartsWith("Percent"))
							totalPW++;
						else
							totalPW += 2;
					}
					if (height > totalNumeric && totalPW > 0)
					{
						// Integer share width. Example: landscape width 1058, fixed columns 300,
						// and three value plus two percent columns give 8 shares and optimizeWidth
						// 94, so value columns become 188 wide and percent columns 94.
						int optimizeWidth = (height - totalNumeric) / totalPW;
						foreach (ReportColumn column in rs.Columns)
						{
							if (column.Type != ColumnType.Description)
							{
								int cw = 0;
								if (column.Name.StartsWith("Percent"))
									cw = optimizeWidth;
								else
									cw = optimizeWidth * 2;
								column.Width = cw;
								// Header widths follow the column. For a trial balance option, the
								// first header of a two-header column spans two columns, matching
								// the Dr/Cr pair it sits over. Below 111 per share, the Credit and
								// Debit captions shorten to Cr and Dr.
								if (column.Headers.Count == 1)
								{
									((Header)column.Headers[0]).Width = cw;
									if (optimizeWidth < 111 && ((Header)column.Headers[0]).HeaderText == "Credit")
										((Header)column.Headers[0]).HeaderText = "Cr";
								}
								else if (column.Headers.Count == 2)
								{
									((Header)column.Headers[0]).Width = cw * ((option.GetType() == typeof(TBReportOption))? 2 : 1);
									((Header)column.Headers[1]).Width = cw;
									if (optimizeWidth < 111 && ((Header)column.Headers[1]).HeaderText == "Debit")
										((Header)column.Headers[1]).HeaderText = "Dr";
								}
							}
						}
						// Narrow shares also shrink the fonts and set the row height to 25. The
						// Column, Normal and Number styles are read without an existence check, so
						// they must be present.
						if (optimizeWidth < 111)
						{
							((TextStyle)rs.TextStyles["Column"]).FontSize = 7f;
							((TextStyle)rs.TextStyles["Normal"]).FontSize = 6f;
							if (rs.TextStyles.IsNameExist("Heading1"))
								((TextStyle)rs.TextStyles["Heading1"]).FontSize = 6f;
							if (rs.TextStyles.IsNameExist("Heading2"))
								((TextStyle)rs.TextStyles["Heading2"]).FontSize = 6f;
							if (rs.TextStyles.IsNameExist("Heading3"))
								((TextStyle)rs.TextStyles["Heading3"]).FontSize = 6f;
							((TextStyle)rs.TextStyles["Number"]).FontSize = 6f;
							if (rs.TextStyles.IsNameExist("SubTotal"))
								((TextStyle)rs.TextStyles["SubTotal"]).FontSize = 6f;
							if (rs.TextStyles.IsNameExist("Total"))
								((TextStyle)rs.TextStyles["Total"]).FontSize = 6f;
							if (rs.TextStyles.IsNameExist("GrandTotal"))
								((TextStyle)rs.TextStyles["GrandTotal"]).FontSize = 6f;
							if (rs.TextStyles.IsNameExist("Percentage"))
								((TextStyle)rs.TextStyles["Percentage"]).FontSize = 6f;
							rowH = 25;
						}
					}
				}
			}
			else
				av = width2 - width;
			// Spare width widens the description column so the columns fill the usable width. In
			// the auto-adjust case av is 0, so the width stays as set.
			descColumn.Width += av;
			if (descColumn.Headers.Count > 0)
				((Header)descColumn.Headers[0]).Width = descColumn.Width;
			// Returns option.RowHeight unless auto-adjust shrank the fonts.
			return rowH;
		}

		/// <summary>
		/// Adds the value column or columns for one period and returns their total width. In trial
		/// balance mode it adds a DrN and CrN pair, each columnWidth wide, so twice columnWidth is
		/// returned; the debit column's optional top header spans both. Otherwise it adds one ColN
		/// column. Every column copies the period, filters, dates, rounding, budget name and book
		/// keys, and Budget is true only when a budget name is given.
		/// </summary>
		private static int AddColumn(ReportSetting rs, bool trialBalance, int index, string header, int columnWidth, string format, RoundingType rounding, PeriodType type, int period, Filter project, Filter department, string budgetName, DateTime fromDate, DateTime toDate, string currencySymbol, ArrayList accountBookKeys)
		{
			int width = 0;
			TextStyle numberTS = (TextStyle)rs.TextStyles["Number"];
			TextStyle columnTS = (TextStyle)rs.TextStyles["Column"];
			if (trialBalance)
			{
				ReportColumn debitColumn = new ReportColumn();
				debitColumn.Type = ColumnType.PeriodRange;
				debitColumn.Name = "Dr" + index;
				debitColumn.Width = columnWidth;
				debitColumn.TextStyle = numberTS;
				// The top header carries the currency symbol when known, e.g. "This Year ($)", or
				// just "($)" when the header is empty. With neither, the debit column has only its
				// Debit caption.
				if (header.Length > 0)
					debitColumn.Headers.Add(new Header(header + (currencySymbol != null? " (" + currencySymbol + ")" : ""), columnTS, 0, columnWidth * 2, false, false));
				else if (currencySymbol != null)
					debitColumn.Headers.Add(new Header("(" + currencySymbol + ")", columnTS, 0, columnWidth * 2, false, false));
				debitColumn.Headers.Add(new Header("Debit", columnTS, 0, columnWidth, false, true));
				debitColumn.Format = format;
				debitColumn.Rounding = rounding;
				debitColumn.Budget = budgetName != null;
				debitColumn.BudgetName = budgetName;
				debitColumn.PeriodType = type;
				debitColumn.PeriodValue = period;
				debitColumn.FromDate = fromDate;
				debitColumn.ToDate = toDate;
				debitColumn.Project = project;
				debitColumn.Department = department;
				debitColumn.AccountBookKeys.AddRange(accountBookKeys);
				rs.Columns.Add(debitColumn);
				width += debitColumn.Width;

				ReportColumn creditColumn = new ReportColumn();
				creditColumn.Type = ColumnType.PeriodRange;
				creditColumn.Name = "Cr" + index;
				creditColumn.Width = columnWidth;
				creditColumn.TextStyle = numberTS;
				creditColumn.Headers.Add(new Header("Credit", columnTS, 0, columnWidth, false, true));
				creditColumn.Format = format;
				creditColumn.Rounding = rounding;
				creditColumn.Budget = budgetName != null;
				creditColumn.BudgetName = budgetName;
				creditColumn.PeriodType = type;
				creditColumn.PeriodValue = period;
				creditColumn.FromDate = fromDate;
				creditColumn.ToDate = toDate;
				creditColumn.Project = project;
				creditColumn.Department = department;
				creditColumn.AccountBookKeys.AddRange(accountBookKeys);
				rs.Columns.Add(creditColumn);
				width += creditColumn.Width;
			}
			else
			{
				ReportColumn nc = new ReportColumn();
				nc.Type = ColumnType.PeriodRange;
				nc.Name = "Col" + index;
				nc.Width = columnWidth;
				nc.TextStyle = numberTS;
				// Outside trial balance mode, the symbol goes on a second header line under the
				// caption.
				nc.Headers.Add(new Header(header, columnTS, 0, columnWidth, false, currencySymbol == null));
				if (currencySymbol != null)
					nc.Headers.Add(new Header("(" + currencySymbol + ")", columnTS, 0, columnWidth, false, true));
				nc.Format = format;
				nc.Rounding = rounding;
				nc.Budget = budgetName != null;
				nc.BudgetName = budgetName;
				nc.PeriodType = type;
				nc.PeriodValue = period;
				nc.FromDate = fromDate;
				nc.ToDate = toDate;
				nc.Project = project;
				nc.Department = department;
				nc.AccountBookKeys.AddRange(accountBookKeys);
				rs.Columns.Add(nc);
				width += nc.Width;
			}
			return width;
		}

		/// <summary>
		/// Adds one formula column named ColN, so the Percent and Variance searches treat it like a
		/// value column. No period or dates are set; its value comes from expression.
		/// </summary>
		private static int AddExpressionColumn(ReportSetting rs, int index, string header, int columnWidth, string format, RoundingType rounding, string expression, Filter project, Filter department, string budgetName, ArrayList accountBookKeys)
		{
			int width = 0;
			TextStyle numberTS = (TextStyle)rs.TextStyles["Number"];
			TextStyle columnTS = (TextStyle)rs.TextStyles["Column"];
			ReportColumn nc = new ReportColumn();
			nc.Type = ColumnType.Expression;
			nc.Name = "Col" + index;
			nc.Width = columnWidth;
			nc.TextStyle = numberTS;
			nc.Headers.Add(new Header(header, columnTS, 0, columnWidth, false, true));
			nc.Format = format;
			nc.Rounding = rounding;
			nc.Budget = budgetName != null;
			nc.BudgetName = budgetName;
			nc.Project = project;
			nc.Department = department;
			nc.Expression = expression;
			nc.AccountBookKeys.AddRange(accountBookKeys);
			rs.Columns.Add(nc);
			width += nc.Width;
			return width;
		}

		/// <summary>
		/// Adds a percent column named PercentN. Its expression divides the given value column by a
		/// reference made of the row name, @ and the same column name, then multiplies by 100; Col1
		/// with TOT1 gives (Col1/TOT1@Col1)*100. The format has PercentDecimal zeros after the
		/// point: 2 gives "0.00" and 0 gives "0".
		/// </summary>
		private static int AddPercentColumn(DBSetting dbSetting, ReportSetting rs, int index, int columnWidth, string column, string row)
		{
			ReportColumn nc = new ReportColumn();
			nc.Type = ColumnType.Expression;
			nc.Name = "Percent" + index;
			nc.Width = columnWidth;
			nc.TextStyle = (TextStyle)rs.TextStyles["Percentage"];
			nc.Headers.Add(new Header("%", (TextStyle)rs.TextStyles["Column"], 0, columnWidth, false, true));
			nc.Format = (DecimalSetting.GetOrCreate(dbSetting).PercentDecimal == 0? "0" : "0." + new string('0', DecimalSetting.GetOrCreate(dbSetting).PercentDecimal));
			nc.Expression = "(" + column + "/" + row + "@" + column + ")*100";
			rs.Columns.Add(nc);
			return nc.Width;
		}

		/// <summary>
		/// Like AddPercentColumn, but divides two value columns: (column/column2)*100 under the
		/// caption A/B %. The name starts with Percent, so auto-sizing gives it one share, and not
		/// with Col, so later searches skip it.
		/// </summary>
		private static int AddPercent2Column(DBSetting dbSetting, ReportSetting rs, int index, int columnWidth, string column, string column2)
		{
			ReportColumn nc = new ReportColumn();
			nc.Type = ColumnType.Expression;
			nc.Name = "Percentt" + index;
			nc.Width = columnWidth;
			nc.TextStyle = (TextStyle)rs.TextStyles["Percentage"];
			nc.Headers.Add(new Header("A/B %", (TextStyle)rs.TextStyles["Column"], 0, columnWidth, false, true));
			nc.Format = (DecimalSetting.GetOrCreate(dbSetting).PercentDecimal == 0? "0" : "0." + new string('0', DecimalSetting.GetOrCreate(dbSetting).PercentDecimal));
			nc.Expression = "(" + column + "/" + column2 + ")*100";
			rs.Columns.Add(nc);
			return nc.Width;
		}

		/// <summary>
		/// Adds column2 - column1 as a number-formatted column; AddColumns passes the newer column
		/// as column2. Its Var name keeps it out of the Col searches.
		/// </summary>
		private static int AddVarianceColumn(ReportSetting rs, int index, int columnWidth, string format, RoundingType rounding, string column1, string column2)
		{
			ReportColumn nc = new ReportColumn();
			nc.Type = ColumnType.Expression;
			nc.Name = "Var" + index;
			nc.Width = columnWidth;
			nc.TextStyle = (TextStyle)rs.TextStyles["Number"];
			nc.Headers.Add(new Header("Variance", (TextStyle)rs.TextStyles["Column"], 0, columnWidth, false, true));
			nc.Format = format;
			nc.Rounding = rounding;
			nc.Expression = column2 + "-" + column1;
			rs.Columns.Add(nc);
			return nc.Width;
		}

		/// <summary>
		/// Returns the top debtor accounts: every SDC account, in AccNo order, whose direct parent
		/// is not itself SDC. If A and its child B are both SDC, only A is returned; only the
		/// direct parent is checked. Rows.Find needs GLMastTable to have a primary key.
		/// </summary>
		private string[] GetDebtors()
		{
			ArrayList debtors = new ArrayList();
			DataRow[] rows = myInquiry.GLMastTable.Select("SpecialAccType='SDC'", "AccNo");
			for (int i = 0; i < rows.Length; i++)
			{
				bool b = true;
				DataRow parent = myInquiry.GLMastTable.Rows.Find(rows[i]["ParentAccNo"]);
				if (parent != null && parent["SpecialAccType"].ToString() == "SDC")
					b = false;
				if (b)
					debtors.Add(rows[i]["AccNo"]);
			}
			return (string[])debtors.ToArray(typeof(string));
		}

		/// <summary>
		/// Same as GetDebtors, but for SCC accounts.
		/// </summary>
		private string[] GetCreditors()
		{
			ArrayList creditors = new ArrayList();
			DataRow[] rows = myInquiry.GLMastTable.Select("SpecialAccType='SCC'", "AccNo");
			for (int i = 0; i < rows.Length; i++)
			{
				bool b = true;
				DataRow parent = myInquiry.GLMastTable.Rows.Find(rows[i]["ParentAccNo"]);
				if (parent != null && parent["SpecialAccType"].ToString() == "SCC")
					b = false;
				if (b)
					creditors.Add(rows[i]["AccNo"]);
			}
			return (string[])creditors.ToArray(typeof(string));
		}

		/// <summary>
		/// Appends a formula row and returns it, so callers can set SkipSpace, Indent or PageBreak
		/// afterwards. A null style name leaves that style unset; a non-null one is looked up by
		/// name in rs.TextStyles.
		/// </summary>
		private static ReportRow AddFormulaRow(ReportSetting rs, string name, string description, string formula, BalanceType balance, string textStyle, string numericStyle, UnderlineStyle underline, int height)
		{
			ReportRow row = new ReportRow();
			row.Type = RowType.Formula;
			row.Name = name;
			row.Description = description;
			row.Height = height;
			if (textStyle != null)
				row.TextStyle = (TextStyle)rs.TextStyles[textStyle];
			if (numericStyle != null)
				row.NumericTextStyle = (TextStyle)rs.TextStyles[numericStyle];
			row.Underline = underline;
			row.NormalBalance = balance;
			row.Formula = formula;
			rs.Rows.Add(row);
			return row;
		}

		/// <summary>
		/// Finds the first row for an account type in either layout that AddAccTypeGroup produces:
		/// an account row with that AccountType, or a level-one formula row ATE(type) or ATD(type).
		/// Returns null when the type was not placed.
		/// </summary>
		private static ReportRow FindAccountRow(ReportSetting rs, string accType)
		{
			foreach (ReportRow row in rs.Rows)
				if ((row.Type == RowType.Account && row.AccountType == accType) || (row.Type == RowType.Formula && (row.Formula == "ATE(" + accType + ")" || row.Formula == "ATD(" + accType + ")")))
					return row;
			return null;
		}

		/// <summary>
		/// Adds rows for every account type in one group of table and returns a signed formula over
		/// the rows holding each type's total, e.g. "0+R3-R7" when R3 is debit-normal and R7
		/// credit-normal. Level-one types get a single formula row. Deeper types get a heading, an
		/// account row, special rows for RE and CO, and a subtotal row. New rows are named R plus a
		/// counter that continues after the highest existing R number, so calls on the same report
		/// do not reuse a numbered name.
		/// </summary>
		private string AddAccTypeGroup(ReportSetting rs, DataTable table, string groupName, int level, bool upToDate, bool showZeroBalance, int accountIndent, int rowHeight, bool useAccountGroupLevel, SortMode sortMode, BaseReportOption option)
		{
			// Finds the highest numeric suffix among R-prefixed rows; names such as a bare R, or R
			// followed by letters, fail to parse and are skipped. With R1 to R12 present, t starts
			// at 13.
			int t = 0;
			foreach (ReportRow row in rs.Rows)
				if (row.Name.StartsWith("R"))
				{
					try
					{
						int u = int.Parse(row.Name.Substring(1), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
						if (u >= t)
							t = u;
					}
					catch (FormatException)
					{ }
				}
			t++;
			StringBuilder names = new StringBuilder();
			// Rows of the group, in the table's own order. groupName is placed inside the filter
			// text, and the callers pass fixed codes.
			DataRow[] rows = table.Select("Group='" + groupName + "'");
			for (int i = 0; i < rows.Length; i++)
			{
				string type = rows[i]["AccType"].ToString();
				int groupLevel = level;
				// With UseAccountGroupLevel, a positive Level in the group table overrides the
				// report's level for this type.
				if (useAccountGroupLevel && (int)rows[i]["Level"] > 0)
					groupLevel = (int)rows[i]["Level"];
				// Types missing from AccTypeTable are skipped entirely.
				DataRow atRow = myInquiry.AccTypeTable.Rows.Find(type);
				if (atRow != null)
				{
					// Level one: one formula line for the whole type. upToDate chooses ATE, which
					// the balance sheet uses, over ATD, which profit and loss uses. RE also
					// subtracts PROFITB() and PROFIT(). SL is named SL because the profit and loss
					// percent columns use SL as their denominator.
					if (groupLevel == 1)
					{
						ReportRow newRow;
						if (type == "RE")
							newRow = AddFormulaRow(rs, "R"+ (t++), atRow["Description"].ToString(), (upToDate? "ATE(" : "ATD(") + type + ")-PROFITB()-PROFIT()", (rows[i]["NormalBalance"].ToString() == "D"? BalanceType.Debit : BalanceType.Credit), "Heading1", null, UnderlineStyle.None, rowHeight);
						else
							newRow = AddFormulaRow(rs, type == "SL"? "SL" : "R"+ (t++), atRow["Description"].ToString(), (upToDate? "ATE(" : "ATD(") + type + ")", (rows[i]["NormalBalance"].ToString() == "D"? BalanceType.Debit : BalanceType.Credit), "Heading1", null, UnderlineStyle.None, rowHeight);
						// The sign in the returned formula follows the type's normal balance: +
						// for debit, - for credit.
						newRow.SuppressZero = !showZeroBalance;
						if (newRow.NormalBalance == BalanceType.Debit)
							names.Append("+");
						else
							names.Append("-");
						names.Append(newRow.Name);
					}
					else
					{
						// Deeper levels: heading row, account row, extra rows, then a subtotal. RE
						// gets formula rows for PROFITB() and PROFIT(); CO moves some top-level
						// accounts to rows of their own.
						bool hasAccBFCF = (type == "RE");
						bool exclude = (type == "CO");
						ArrayList excludeList = new ArrayList();
						ReportRow group = new ReportRow();
						group.Name = ("R" + t++);
						group.Description = atRow["Description"].ToString();
						// Space above the heading, except when it is the report's first row.
						if (rs.Rows.Count > 0)
							group.SkipSpace = 20;
						group.Height = rowHeight;
						group.TextStyle = (TextStyle)rs.TextStyles["Heading1"];
						rs.Rows.Add(group);
						ReportRow item = new ReportRow();
						item.Type = RowType.Account;
						item.AccountIndent = accountIndent;
						if (type == "SL")
							item.Name = "SL";
						else
							item.Name = "R"+ (t++);
						item.Description = type;
						item.Height = rowHeight;
						item.Indent = 1;
						// RE: the first SRE account is left out of the account row, because its
						// amount appears in its own formula row below.
						if (hasAccBFCF)
						{
							DataRow[] drs = myInquiry.GLMastTable.Select("SpecialAccType='SRE'");
							if (drs.Length != 0)
								item.ExcludeAccounts.Add(drs[0]["AccNo"].ToString());
						}
						else if (exclude)
						{
							DataRow[] accs = myInquiry.GLMastTable.Select("SpecialAccType='SCS'");
							for (int j = 0; j < accs.Length; j++)
							{
								string parent = accs[j]["ParentAccNo"].ToString();
								if (parent.Length == 0)
								{
									excludeList.Add(accs[j]["AccNo"]);
									item.ExcludeAccounts.Add(accs[j]["AccNo"].ToString());
								}
								else
								{
									// Climbs until a row has an empty ParentAccNo; parent ends as
									// that root's number, or as the last number looked up if Find
									// returns null.
									DataRow pp = myInquiry.GLMastTable.Rows.Find(parent);
									while (pp != null)
									{
										if (pp["ParentAccNo"].ToString().Length == 0)
											break;
										parent = pp["ParentAccNo"].ToString();
										pp = myInquiry.GLMastTable.Rows.Find(parent);
									}
									bool dontExclude = false;
									DataRow[] drs = myInquiry.GLMastTable.Select("SpecialAccType='SOS'");
									// An SOS account blocks the move when its direct parent, or
									// any ancestor above it, equals the root.
									for (int k = 0; k < drs.Length; k++)
									{
										string other = drs[k]["ParentAccNo"].ToString();
										if (other.Length != 0)
										{
											if (other.Equals(parent))
											{
												dontExclude = true;
												break;
											}
											else
											{
												pp = myInquiry.GLMastTable.Rows.Find(other);
												while (pp != null)
												{
													if (pp["ParentAccNo"].ToString().Length == 0)
														break;
													other = pp["ParentAccNo"].ToString();
													if (other.Equals(parent))
													{
														dontExclude = true;
														break;
													}
													else
														pp = myInquiry.GLMastTable.Rows.Find(other);
												}
											}
										}
									}
									if (!dontExclude && !excludeList.Contains(parent))
									{
										excludeList.Add(parent);
										item.ExcludeAccounts.Add(parent);
									}
								}
							}
							// With nothing moved out, the account row draws the underline itself;
							// otherwise the SP separator below does.
							if (excludeList.Count == 0)
								item.Underline = UnderlineStyle.Single;
						}
						else
							item.Underline = UnderlineStyle.Single;
						item.NormalBalance = rows[i]["NormalBalance"].ToString() == "D"? BalanceType.Debit : BalanceType.Credit;
						item.SuppressZero = !showZeroBalance;
						// Balance sheet calls pass upToDate, so their account rows use
						// AmountType.End.
						if (upToDate)
							item.Amount = AmountType.End;
						item.ShowAccount = ShowAccountMode.Both;
						// Account rows sit one level below the type's group level.
						item.Level = groupLevel - 1;
						item.Sorting = sortMode;
						item.AccountType = type;
						rs.Rows.Add(item);
						// formula collects the account row and every extra row for the subtotal,
						// and rbs keeps the same rows for grouping.
						string formula = item.Name;
						ArrayList rbs = new ArrayList();
						rbs.Add(item);
						// RE rows: the SRE account's amount negated plus PROFITB(), or PROFITB()
						// alone when there is no SRE account, then a PROFIT() row. Each name
						// appended is R(t-1), the name that t++ just produced.
						if (hasAccBFCF)
						{
							DataRow[] drs = myInquiry.GLMastTable.Select("SpecialAccType='SRE'");
							if (drs.Length != 0)
							{
								string sreAcc = drs[0]["AccNo"].ToString();
								ReportRow summ = AddFormulaRow(rs, "R" + (t++), drs[0]["Description"].ToString(), "0-ARE(" + sreAcc + "," + sreAcc + ") + PROFITB()", BalanceType.Debit, null, null, UnderlineStyle.None, rowHeight);
								summ.Indent = 1;
								summ.SuppressZero = !showZeroBalance;
								formula += "+R" + (t - 1);
								rbs.Add(summ);
							}
							else
							{
								ReportRow summ = AddFormulaRow(rs, "R" + (t++), GetText(option.Use2ndDescription, FinancialReportStringId.BS_REBF), "PROFITB()", BalanceType.Debit, null, null, UnderlineStyle.None, rowHeight);
								summ.Indent = 1;
								summ.SuppressZero = !showZeroBalance;
								formula += "+R" + (t - 1);
								rbs.Add(summ);
							}
							ReportRow summ2 = AddFormulaRow(rs, "R" + (t++), GetText(option.Use2ndDescription, FinancialReportStringId.BS_PL), "PROFIT()", BalanceType.Debit, null, null, UnderlineStyle.Single, rowHeight);
							summ2.Indent = 1;
							formula += "+R" + (t - 1);
							rbs.Add(summ2);
						}
						else if (exclude)
						{
							// CO: each moved-out account becomes its own account row limited to
							// that account number and is added to the subtotal. An SP row of
							// height 1 then underlines the period columns across the grouped rows.
							for (int j = 0; j < excludeList.Count; j++)
							{
								string accNo = excludeList[j].ToString();
								ReportRow row = new ReportRow();
								row.Type = RowType.Account;
								row.AccountIndent = accountIndent;
								row.Name = "R" + (t++);
								row.Description = accNo;
								row.Height = rowHeight;
								row.Indent = 1;
								row.NormalBalance = rows[i]["NormalBalance"].ToString() == "D"? BalanceType.Debit : BalanceType.Credit;
								row.SuppressZero = !showZeroBalance;
								if (upToDate)
									row.Amount = AmountType.End;
								row.ShowAccount = ShowAccountMode.Both;
								row.Level = groupLevel - 1;
								row.Sorting = sortMode;
								row.AccountFrom = accNo;
								row.AccountTo = accNo;
								rs.Rows.Add(row);
								formula += "+" + row.Name;
								rbs.Add(row);
							}
							if (excludeList.Count > 0)
							{
								ReportRow spRow = new ReportRow();
								spRow.Name = "SP";
								spRow.Height = 1;
								spRow.UnderlineMode = UnderlineMode.PeriodRange;
								spRow.Underline = UnderlineStyle.Single;
								rs.Rows.Add(spRow);
								foreach (ReportRow rb in rbs)
									spRow.GroupRows.Add(rb);
							}
						}
						{
							// Subtotal row summing formula. The heading and the subtotal both
							// group every row in rbs, and the subtotal's sign in the returned
							// names follows the account row's normal balance.
							ReportRow grow = AddFormulaRow(rs, "R" + (t++), "", formula, BalanceType.Debit, null, "SubTotal", UnderlineStyle.Single, rowHeight);
							foreach (ReportRow rb in rbs)
							{
								group.GroupRows.Add(rb);
								grow.GroupRows.Add(rb);
							}
							if (item.NormalBalance == BalanceType.Debit)
								names.Append("+");
							else
								names.Append("-");
							names.Append(grow.Name);
						}
					}
				}
			}
			// The leading 0 lets every term carry its sign and keeps the formula valid when the
			// group adds nothing, in which case just "0" is returned.
			return "0" + names.ToString();
		}

		/// <summary>
		/// Looks up the caption for id, keyed by the enum member name, with the localized string as
		/// the default; use2ndDesc selects the second custom description set.
		/// </summary>
		private string GetText(bool use2ndDesc, Enum id)
		{
			if (use2ndDesc)
				return myFRCustomText.GetText2(id.ToString(), Localizer.GetString(id));
			else
				return myFRCustomText.GetText1(id.ToString(), Localizer.GetString(id));
		}

		/// <summary>
		/// Builds a trial balance with Dr/Cr column pairs and a TrialBalanceFilter. MBF is
		/// rewritten into three custom columns on the caller's option, which changes its
		/// ReportFormat and Columns. The rows are one all-accounts row, or one row per top debtor
		/// or creditor account, followed by a TOT row summing them.
		/// </summary>
		public ReportSetting CreateTrialBalanceReport(TBReportOption option, ReportOption option2)
		{
			if (option == null)
				throw new ArgumentNullException("option");

			ReportSetting rs = new ReportSetting();
			rs.PaperWidth = option.PaperWidth;
			rs.PaperHeight = option.PaperHeight;
			rs.LeftMargin = option.LeftMargin;
			rs.TopMargin = option.TopMargin;
			rs.RightMargin = option.RightMargin;
			rs.BottomMargin = option.BottomMargin;
			rs.ShowAmountInParentAcc = option.ShowAmountInParentAcc;
			AddTextStyles(rs, option.TextStyles);
			AddHeader(rs, option.ShowPageNo, option.ShowDateTime, option.ShowUserID);
			AddTitles(rs, option.Title1, option.Title2, option2);
			if (option.ReportFormat == "MBF")
			{
				// From here on the option reads Custom, so the custom branches below and in
				// AddColumns run. The three columns are the TB_BBF caption at Year offset -1, a
				// start-to-end date range, and the TB_CB caption.
				option.ReportFormat = "Custom";
				option.Columns.Clear();
				CustomColumn cc1 = new CustomColumn();
				cc1.Header = GetText(option.Use2ndDescription, FinancialReportStringId.TB_BBF);
				cc1.PeriodType = PeriodType.Year;
				cc1.PeriodValue = -1;
				option.Columns.Add(cc1);
				CustomColumn cc2 = new CustomColumn();
				cc2.Header = "#StartDate(Month) #StartDate(yyyy) - #EndDate(Month) #EndDate(yyyy)";
				cc2.PeriodType = PeriodType.YTD;
				option.Columns.Add(cc2);
				CustomColumn cc3 = new CustomColumn();
				cc3.Header = GetText(option.Use2ndDescription, FinancialReportStringId.TB_CB);
				cc3.PeriodType = PeriodType.YTD;
				option.Columns.Add(cc3);
			}
			// percent is null, so no percent columns are added, and each value column becomes a
			// Dr/Cr pair.
			int rowH = AddColumns(rs, option, true, null, false, option.ShowCurrencySymbol? option2.CurrencyCode : null);

			TrialBalanceFilter rf = new TrialBalanceFilter();
			if (option.ReportFormat == "Custom")
			{
				// Custom: starting at the first Dr column, six columns are assigned in order as
				// the BF, range and plain Dr/Cr pairs. So the first three custom columns fill
				// these roles, and at least three are needed.
				int i = 0;
				for (i = 0; i < rs.Columns.Count; i++)
					if (((ReportColumn)rs.Columns[i]).Name.StartsWith("Dr"))
						break;
				rf.DebitBFColumns.Add(rs.Columns[i++]);
				rf.CreditBFColumns.Add(rs.Columns[i++]);
				rf.DebitRangeColumns.Add(rs.Columns[i++]);
				rf.CreditRangeColumns.Add(rs.Columns[i++]);
				rf.DebitColumns.Add(rs.Columns[i++]);
				rf.CreditColumns.Add(rs.Columns[i++]);
			}
			else
			{
				// Preset formats: every Dr column is a debit column and every Cr column a credit
				// column.
				foreach (ReportColumn column in rs.Columns)
				{
					if (column.Name.StartsWith("Dr"))
						rf.DebitColumns.Add(column);
					else if (column.Name.StartsWith("Cr"))
						rf.CreditColumns.Add(column);
				}
			}

			StringBuilder names = new StringBuilder();
			// All: one account row over every account, fully underlined, carrying the shared
			// filter.
			if (option.ReportType == TBReportType.All)
			{
				ReportRow row = new ReportRow();
				row.Type = RowType.Account;
				row.AccountIndent = option.AccountIndent;
				row.Name = "ACC";
				row.Description = "All Accounts";
				row.Height = rowH;
				row.UnderlineMode = UnderlineMode.All;
				row.Underline = UnderlineStyle.Full;
				row.SuppressZero = !option.ShowZeroBalance;
				// ShowMultiLevel switches to ParentChild display and takes AccountLevel,
				// DebtorLevel and CreditorLevel from the option.
				row.ShowAccount = (option.ShowMultiLevel? ShowAccountMode.ParentChild : ShowAccountMode.Both);
				if (option.ShowMultiLevel)
				{
					row.Level = option.AccountLevel;
					rs.DebtorLevel = option.DebtorLevel;
					rs.CreditorLevel = option.CreditorLevel;
				}
				row.Sorting = SortMode.AccNo;
				row.RowFilter = rf;
				rs.Rows.Add(row);
				names.Append(row.Name);
			}
			else if (option.ReportType == TBReportType.Debtor)
			{
				// Debtor: one row per top debtor account, named D0, D1 and so on, each limited to
				// that account and using AmountType.End. DebtorLevel defaults to 4 unless
				// ShowMultiLevel overrides it.
				string[] accNo = GetDebtors();
				rs.DebtorLevel = 4;
				for (int i = 0; i < accNo.Length; i++)
				{
					ReportRow row = new ReportRow();
					row.Type = RowType.Account;
					row.AccountIndent = option.AccountIndent;
					row.Name = "D" + i;
					row.Description = accNo[i].ToString();
					row.Height = rowH;
					// A lone row draws the full underline itself; with several rows, the SP
					// separator below does it.
					if (accNo.Length == 1)
					{
						row.UnderlineMode = UnderlineMode.All;
						row.Underline = UnderlineStyle.Full;
					}
					row.SuppressZero = !option.ShowZeroBalance;
					row.Amount = AmountType.End;
					row.ShowAccount = (option.ShowMultiLevel? ShowAccountMode.ParentChild : ShowAccountMode.Both);
					if (option.ShowMultiLevel)
					{
						row.Level = option.AccountLevel;
						rs.DebtorLevel = option.DebtorLevel;
						rs.CreditorLevel = option.CreditorLevel;
					}
					row.Sorting = SortMode.AccNo;
					row.AccountFrom = accNo[i].ToString();
					row.AccountTo = accNo[i].ToString();
					// Each row gets a new filter built from the debit and credit columns only.
					row.RowFilter = new TrialBalanceFilter((ReportColumn[])rf.DebitColumns.ToArray(typeof(ReportColumn)), (ReportColumn[])rf.CreditColumns.ToArray(typeof(ReportColumn)));
					rs.Rows.Add(row);
					if (i != 0)
						names.Append("+");
					names.Append(row.Name);
				}
			}
			else
			{
				// Creditor: same as Debtor, with SCC accounts, rows C0, C1 and so on, and
				// CreditorLevel 4.
				string[] accNo = GetCreditors();
				rs.CreditorLevel = 4;
				for (int i = 0; i < accNo.Length; i++)
				{
					ReportRow row = new ReportRow();
					row.Type = RowType.Account;
					row.AccountIndent = option.AccountIndent;
					row.Name = "C" + i;
					row.Description = accNo[i].ToString();
					row.Height = rowH;
					if (accNo.Length == 1)
					{
						row.UnderlineMode = UnderlineMode.All;
						row.Underline = UnderlineStyle.Full;
					}
					row.SuppressZero = !option.ShowZeroBalance;
					row.Amount = AmountType.End;
					row.ShowAccount = (option.ShowMultiLevel? ShowAccountMode.ParentChild : ShowAccountMode.Both);
					if (option.ShowMultiLevel)
					{
						row.Level = option.AccountLevel;
						rs.DebtorLevel = option.DebtorLevel;
						rs.CreditorLevel = option.CreditorLevel;
					}
					row.Sorting = SortMode.AccNo;
					row.AccountFrom = accNo[i].ToString();
					row.AccountTo = accNo[i].ToString();
					row.RowFilter = new TrialBalanceFilter((ReportColumn[])rf.DebitColumns.ToArray(typeof(ReportColumn)), (ReportColumn[])rf.CreditColumns.ToArray(typeof(ReportColumn)));
					rs.Rows.Add(row);
					if (i != 0)
						names.Append("+");
					names.Append(row.Name);
				}
			}

			// The separator is added only when more than one row exists, that is, with several
			// debtor or creditor rows.
			if (rs.Rows.Count > 1)
			{
				ReportRow spRow = new ReportRow();
				spRow.Name = "SP";
				spRow.Height = 10;
				spRow.UnderlineMode = UnderlineMode.All;
				spRow.Underline = UnderlineStyle.Full;
				rs.Rows.Add(spRow);
			}
			// Total of all rows, e.g. D0+D1+D2; with no debtor or creditor accounts, the formula
			// is an empty string.
			AddFormulaRow(rs, "TOT", "", names.ToString(), BalanceType.Debit, null, "Total", UnderlineStyle.None, rowH);

			return rs;
		}

		/// <summary>
		/// Builds a balance sheet: AS group rows and TOT1, an optional CA minus CL line, a text
		/// heading, then FN group rows and TOT2. Percent columns, when requested, divide by TOT1.
		/// </summary>
		public ReportSetting CreateBalanceSheetReport(BSReportOption option, ReportOption option2)
		{
			if (option == null)
				throw new ArgumentNullException("option");

			ReportSetting rs = new ReportSetting();
			rs.PaperWidth = option.PaperWidth;
			rs.PaperHeight = option.PaperHeight;
			rs.LeftMargin = option.LeftMargin;
			rs.TopMargin = option.TopMargin;
			rs.RightMargin = option.RightMargin;
			rs.BottomMargin = option.BottomMargin;
			rs.ShowAmountInParentAcc = option.ShowAmountInParentAcc;
			AddTextStyles(rs, option.TextStyles);
			AddHeader(rs, option.ShowPageNo, option.ShowDateTime, option.ShowUserID);
			AddTitles(rs, option.Title1, option.Title2, option2);
			// TOT1 is added later in this method; the percent expressions refer to it by name.
			int rowH = AddColumns(rs, option, false, (option.WithPercent? "TOT1" : null), false, option.ShowCurrencySymbol? option2.CurrencyCode : null);

			rs.DebtorLevel = option.DebtorLevel;
			rs.CreditorLevel = option.CreditorLevel;

			// Account group table read from both databases, holding the AS and FN group codes used
			// below.
			DataHelper dh = DataHelper.Create(myDBSetting, myDBSetting2);
			DataTable bsTable = dh.GetBSAccGroup();

			string names = AddAccTypeGroup(rs, bsTable, "AS", option.AccountLevel, true, option.ShowZeroBalance, option.AccountIndent, rowH, option.UseAccountGroupLevel, (option.SortByAccDescription? SortMode.AccDescription : SortMode.AccNo), option);
			// In deeper layouts these are account rows; at level one they are the formula rows.
			ReportRow caRow = FindAccountRow(rs, "CA");
			ReportRow clRow = FindAccountRow(rs, "CL");
			// NCA is the CA row minus the CL row, added only when both exist.
			if (caRow != null && clRow != null)
				AddFormulaRow(rs, "NCA", GetText(option.Use2ndDescription, FinancialReportStringId.BS_NCA), caRow.Name + "-" + clRow.Name, BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowH).SkipSpace = 20;
			// TOT1 is the debit-normal total of the AS types; TOT2 below is credit-normal.
			AddFormulaRow(rs, "TOT1", "", names, BalanceType.Debit, null, "GrandTotal", UnderlineStyle.Double, rowH);

			ReportRow fbRow = new ReportRow();
			fbRow.Name = "TEXT";
			fbRow.Description = GetText(option.Use2ndDescription, FinancialReportStringId.BS_FB);
			fbRow.SkipSpace = 20;
			fbRow.Height = rowH;
			fbRow.TextStyle = (TextStyle)rs.TextStyles["Heading3"];
			rs.Rows.Add(fbRow);
			// AddAccTypeGroup continues the R numbering after the AS rows.
			names = AddAccTypeGroup(rs, bsTable, "FN", option.AccountLevel, true, option.ShowZeroBalance, option.AccountIndent, rowH, option.UseAccountGroupLevel, (option.SortByAccDescription? SortMode.AccDescription : SortMode.AccNo), option);
			AddFormulaRow(rs, "TOT2", "", names, BalanceType.Credit, null, "GrandTotal", UnderlineStyle.Double, rowH);

			// Y3C has Col1, Col2 and Col3 (Cost, Acc Deprn, This Year). FA account rows get a
			// FixedAssetFilter over the three, and the row after them underlines Col1 and Col2. CA
			// rows and the rows after them show only Col2. CL account rows show only Col1, and the
			// row after them only Col2. Every other row shows Col3 only. ++i makes the next row
			// skip the loop's own handling, so an FA, CA or CL row must not be the last row.
			if (option.ReportFormat == "Y3C")
			{
				ReportColumn col1 = (ReportColumn)rs.Columns["Col1"];
				ReportColumn col2 = (ReportColumn)rs.Columns["Col2"];
				ReportColumn col3 = (ReportColumn)rs.Columns["Col3"];
				for (int i = 0; i < rs.Rows.Count; i++)
				{
					ReportRow row = (ReportRow)rs.Rows[i];
					if (row.AccountType == "FA")
					{
						row.RowFilter = new FixedAssetFilter(col1, col2, col3);
						row = (ReportRow)rs.Rows[++i];
						row.UnderlineMode = UnderlineMode.Custom;
						row.ColumnUnderlineStyles.Add(new ColumnUnderlineStyle(col1, UnderlineStyle.Single));
						row.ColumnUnderlineStyles.Add(new ColumnUnderlineStyle(col2, UnderlineStyle.Single));
					}
					else if (row.AccountType == "CA")
					{
						row.HiddenColumns.Add(col1);
						row.HiddenColumns.Add(col3);
						row = (ReportRow)rs.Rows[++i];
						row.HiddenColumns.Add(col1);
						row.HiddenColumns.Add(col3);
					}
					else if (row.AccountType == "CL")
					{
						row.HiddenColumns.Add(col2);
						row.HiddenColumns.Add(col3);
						row = (ReportRow)rs.Rows[++i];
						row.HiddenColumns.Add(col1);
						row.HiddenColumns.Add(col3);
					}
					else
					{
						row.HiddenColumns.Add(col1);
						row.HiddenColumns.Add(col2);
					}
				}
			}

			// Notes are copied only when set.
			if (option.Notes != null)
				rs.Notes = option.Notes;

			return rs;
		}

		/// <summary>
		/// Builds profit and loss: the GP group and GP line, the NP group and NP line, then, unless
		/// NetProfitLossOnly, the TX and AP groups with NPAT and NPAP lines, then optional
		/// accumulated lines. Each line's formula grows by appending the next group's signed terms,
		/// so NP covers both the GP and NP groups.
		/// </summary>
		public ReportSetting CreateProfitLossReport(PLReportOption option, ReportOption option2)
		{
			if (option == null)
				throw new ArgumentNullException("option");

			ReportSetting rs = new ReportSetting();

			rs.PaperWidth = option.PaperWidth;
			rs.PaperHeight = option.PaperHeight;
			rs.LeftMargin = option.LeftMargin;
			rs.TopMargin = option.TopMargin;
			rs.RightMargin = option.RightMargin;
			rs.BottomMargin = option.BottomMargin;
			rs.ShowAmountInParentAcc = option.ShowAmountInParentAcc;
			AddTextStyles(rs, option.TextStyles);
			AddHeader(rs, option.ShowPageNo, option.ShowDateTime, option.ShowUserID);
			AddTitles(rs, option.Title1, option.Title2, option2);
			// Percent columns divide by the row named SL, the name AddAccTypeGroup gives to the SL
			// account type.
			int rowH = AddColumns(rs, option, false, option.WithPercent? "SL" : null, option.WithPercent2, option.ShowCurrencySymbol? option2.CurrencyCode : null);

			DataHelper dh = DataHelper.Create(myDBSetting, myDBSetting2);
			DataTable plTable = dh.GetPLAccGroup();

			string names = AddAccTypeGroup(rs, plTable, "GP", option.AccountLevel, false, option.ShowZeroBalance, option.AccountIndent, rowH, option.UseAccountGroupLevel, (option.SortByAccDescription? SortMode.AccDescription : SortMode.AccNo), option);
			AddFormulaRow(rs, "GP", GetText(option.Use2ndDescription, FinancialReportStringId.PL_GP), names, BalanceType.Credit, "Heading2", "Total", UnderlineStyle.Single, rowH).SkipSpace = 20;

			// Appending keeps a valid sum because each group formula starts with 0, e.g.
			// "0+R3-R7+0-R11".
			names += "+" + AddAccTypeGroup(rs, plTable, "NP", option.AccountLevel, false, option.ShowZeroBalance, option.AccountIndent, rowH, option.UseAccountGroupLevel, (option.SortByAccDescription? SortMode.AccDescription : SortMode.AccNo), option);
			// NP ends the report with a double GrandTotal line unless accumulated profit lines
			// follow.
			AddFormulaRow(rs, "NP", GetText(option.Use2ndDescription, FinancialReportStringId.PL_NP), names, BalanceType.Credit, "Heading2", (option.HasAccumulatedProfitLoss? "Total" : "GrandTotal"), (option.HasAccumulatedProfitLoss? UnderlineStyle.Single : UnderlineStyle.Double), rowH).SkipSpace = 20;
			if (!option.NetProfitLossOnly)
			{
				// Repeats the NP line at the top of a new page before the TX and AP groups.
				if (option.AppropriationOnNewPage)
					AddFormulaRow(rs, "NP2", GetText(option.Use2ndDescription, FinancialReportStringId.PL_NP), names, BalanceType.Credit, "Heading2", "GrandTotal", UnderlineStyle.None, rowH).PageBreak = true;
				names += "+" + AddAccTypeGroup(rs, plTable, "TX", option.AccountLevel, false, option.ShowZeroBalance, option.AccountIndent, rowH, option.UseAccountGroupLevel, (option.SortByAccDescription? SortMode.AccDescription : SortMode.AccNo), option);
				AddFormulaRow(rs, "NPAT", GetText(option.Use2ndDescription, FinancialReportStringId.PL_NPAT), names, BalanceType.Credit, "Heading2", "Total", UnderlineStyle.Single, rowH).SkipSpace = 20;

				names += "+" + AddAccTypeGroup(rs, plTable, "AP", option.AccountLevel, false, option.ShowZeroBalance, option.AccountIndent, rowH, option.UseAccountGroupLevel, (option.SortByAccDescription? SortMode.AccDescription : SortMode.AccNo), option);
				AddFormulaRow(rs, "NPAP", GetText(option.Use2ndDescription, FinancialReportStringId.PL_NPAP), names, BalanceType.Credit, "Heading2", "Total", UnderlineStyle.Single, rowH).SkipSpace = 20;
			}

			// PLBF is the SRE account's amount negated plus PROFITB(), or PROFITB() alone when no
			// SRE account exists. PLCF adds PROFIT() to PLBF by row name.
			if (option.HasAccumulatedProfitLoss)
			{
				DataRow[] drs = myInquiry.GLMastTable.Select("SpecialAccType='SRE'");
				if (drs.Length != 0)
				{
					string sreAcc = drs[0]["AccNo"].ToString();
					AddFormulaRow(rs, "PLBF", GetText(option.Use2ndDescription, FinancialReportStringId.PL_PLBF), "0-ARE(" + sreAcc + "," + sreAcc + ") + PROFITB()", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowH).SkipSpace = 20;
				}
				else
					AddFormulaRow(rs, "PLBF", GetText(option.Use2ndDescription, FinancialReportStringId.PL_PLBF), "PROFITB()", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowH).SkipSpace = 20;
				AddFormulaRow(rs, "PLCF", GetText(option.Use2ndDescription, FinancialReportStringId.PL_PLCF), "PLBF + PROFIT()", BalanceType.Debit, "Heading2", "GrandTotal", UnderlineStyle.Double, rowH);
			}

			return rs;
		}

		/// <summary>
		/// Builds a fixed cash flow layout of three sections. Each section is a heading, a NetCash
		/// account row for one cash flow category, and a total row. DIFF then sums the three
		/// totals, and CB and CE show CASHBEGIN() and CASHEND(). Unlike the other reports, it does
		/// not copy ShowAmountInParentAcc.
		/// </summary>
		public ReportSetting CreateCashFlowReport(CFReportOption option, ReportOption option2)
		{
			if (option == null)
				throw new ArgumentNullException("option");

			ReportSetting rs = new ReportSetting();
			rs.PaperWidth = option.PaperWidth;
			rs.PaperHeight = option.PaperHeight;
			rs.LeftMargin = option.LeftMargin;
			rs.TopMargin = option.TopMargin;
			rs.RightMargin = option.RightMargin;
			rs.BottomMargin = option.BottomMargin;
			AddTextStyles(rs, option.TextStyles);
			AddHeader(rs, option.ShowPageNo, option.ShowDateTime, option.ShowUserID);
			AddTitles(rs, option.Title1, option.Title2, option2);
			// No percent columns are added; the row names TOT1 to TOT3 are referenced by DIFF.
			int rowH = AddColumns(rs, option, false, null, false, option.ShowCurrencySymbol? option2.CurrencyCode : null);

			ReportRow row = new ReportRow();
			row.Name = "TEXT1";
			row.Description = GetText(option.Use2ndDescription, FinancialReportStringId.CF_TEXT1);
			row.Height = rowH;
			row.TextStyle = (TextStyle)rs.TextStyles["Heading1"];
			rs.Rows.Add(row);

			row = new ReportRow();
			row.Type = RowType.Account;
			row.AccountIndent = option.AccountIndent;
			row.Name = "OA";
			row.Description = "Operating Activities Accounts";
			row.Height = rowH;
			row.Indent = 1;
			row.Underline = UnderlineStyle.Single;
			row.SuppressZero = !option.ShowZeroBalance;
			row.Amount = AmountType.NetCash;
			row.Sorting = SortMode.AccNo;
			row.CashFlowCategory = CashFlowCategory.Operating;
			rs.Rows.Add(row);
			AddFormulaRow(rs, "TOT1", GetText(option.Use2ndDescription, FinancialReportStringId.CF_TOT1), "OA", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowH).Indent = 2;

			row = new ReportRow();
			row.Name = "TEXT2";
			row.Description = GetText(option.Use2ndDescription, FinancialReportStringId.CF_TEXT2);
			row.SkipSpace = 20;
			row.Height = rowH;
			row.TextStyle = (TextStyle)rs.TextStyles["Heading1"];
			rs.Rows.Add(row);

			row = new ReportRow();
			row.Type = RowType.Account;
			row.AccountIndent = option.AccountIndent;
			row.Name = "IA";
			row.Description = "Investing Activities Accounts";
			row.Height = rowH;
			row.Indent = 1;
			row.Underline = UnderlineStyle.Single;
			row.SuppressZero = !option.ShowZeroBalance;
			row.Amount = AmountType.NetCash;
			row.Sorting = SortMode.AccNo;
			row.CashFlowCategory = CashFlowCategory.Investing;
			rs.Rows.Add(row);
			AddFormulaRow(rs, "TOT2", GetText(option.Use2ndDescription, FinancialReportStringId.CF_TOT2), "IA", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowH).Indent = 2;

			row = new ReportRow();
			row.Name = "TEXT3";
			row.Description = GetText(option.Use2ndDescription, FinancialReportStringId.CF_TEXT3);
			row.SkipSpace = 20;
			row.Height = rowH;
			row.TextStyle = (TextStyle)rs.TextStyles["Heading1"];
			rs.Rows.Add(row);

			row = new ReportRow();
			row.Type = RowType.Account;
			row.AccountIndent = option.AccountIndent;
			row.Name = "FA";
			row.Description = "Financing Activities Accounts";
			row.Height = rowH;
			row.Indent = 1;
			row.Underline = UnderlineStyle.Single;
			row.SuppressZero = !option.ShowZeroBalance;
			row.Amount = AmountType.NetCash;
			row.Sorting = SortMode.AccNo;
			row.CashFlowCategory = CashFlowCategory.Financing;
			rs.Rows.Add(row);
			AddFormulaRow(rs, "TOT3", GetText(option.Use2ndDescription, FinancialReportStringId.CF_TOT3), "FA", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowH).Indent = 2;

			AddFormulaRow(rs, "DIFF", GetText(option.Use2ndDescription, FinancialReportStringId.CF_DIFF), "TOT1+TOT2+TOT3", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.None, rowH).SkipSpace = 20;
			AddFormulaRow(rs, "CB", GetText(option.Use2ndDescription, FinancialReportStringId.CF_CB), "CASHBEGIN()", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowH);
			AddFormulaRow(rs, "CE", GetText(option.Use2ndDescription, FinancialReportStringId.CF_CE), "CASHEND()", BalanceType.Debit, "Heading2", "GrandTotal", UnderlineStyle.Double, rowH);

			return rs;
		}

		/// <summary>
		/// Builds a group statement: one row per top-level account of the balance sheet or profit
		/// and loss accounts, or a single row for option.AccNo, then a TOT row. BS switches the
		/// amounts to AmountType.End.
		/// </summary>
		public ReportSetting CreateGroupStatementReport(GSReportOption option, ReportOption option2)
		{
			if (option == null)
				throw new ArgumentNullException("option");

			ReportSetting rs = new ReportSetting();
			rs.PaperWidth = option.PaperWidth;
			rs.PaperHeight = option.PaperHeight;
			rs.LeftMargin = option.LeftMargin;
			rs.TopMargin = option.TopMargin;
			rs.RightMargin = option.RightMargin;
			rs.BottomMargin = option.BottomMargin;
			rs.ShowAmountInParentAcc = option.ShowAmountInParentAcc;
			AddTextStyles(rs, option.TextStyles);
			AddHeader(rs, option.ShowPageNo, option.ShowDateTime, option.ShowUserID);
			AddTitles(rs, option.Title1, option.Title2, option2);
			// The next statement gives the first column, which here is the description column, a
			// blank header at its width after page fitting, since AddColumns gives it no header
			// outside trial balance mode.
			int rowH = AddColumns(rs, option, false, null, false, option.ShowCurrencySymbol? option2.CurrencyCode : null);
			((ReportColumn)rs.Columns[0]).Headers.Add(new Header("", (TextStyle)null, 0, ((ReportColumn)rs.Columns[0]).Width, false, true));

			StringBuilder names = new StringBuilder();
			if (option.AccNo.Length == 0)
			{
				DataTable accTable;
				if (option.BS)
					accTable = myInquiry.GetBalanceSheetAccounts();
				else
					accTable = myInquiry.GetProfitLossAccounts();

				// Top-level accounts are those with a null or empty ParentAccNo, in AccNo order.
				// The rows are named R0, R1 and so on, and TOT sums them.
				DataRow[] rows = accTable.Select("ParentAccNo IS NULL OR ParentAccNo=''", "AccNo");
				for (int i = 0; i < rows.Length; i++)
				{
					ReportRow row = new ReportRow();
					row.Type = RowType.Account;
					row.AccountIndent = option.AccountIndent;
					row.Name = "R" + i;
					row.Height = rowH;
					row.SuppressZero = !option.ShowZeroBalance;
					row.ShowAccount = ShowAccountMode.Both;
					row.Level = 0;
					row.AccountFrom = rows[i]["AccNo"].ToString();
					row.AccountTo = rows[i]["AccNo"].ToString();
					if (option.BS)
						row.Amount = AmountType.End;
					rs.Rows.Add(row);
					if (i != 0)
						names.Append("+");
					names.Append(row.Name);
				}
				// The separator is added even when no accounts were found.
				ReportRow spRow = new ReportRow();
				spRow.Name = "SP";
				spRow.Height = 10;
				spRow.UnderlineMode = UnderlineMode.All;
				spRow.Underline = UnderlineStyle.Full;
				rs.Rows.Add(spRow);
			}
			else
			{
				// A specific account: one row limited to that account number.
				ReportRow row = new ReportRow();
				row.Type = RowType.Account;
				row.AccountIndent = option.AccountIndent;
				row.Name = "ACC";
				row.Description = "Accounts";
				row.Height = rowH;
				row.UnderlineMode = UnderlineMode.All;
				row.Underline = UnderlineStyle.Full;
				row.SuppressZero = !option.ShowZeroBalance;
				row.ShowAccount = ShowAccountMode.Both;
				row.Level = 0;
				row.Sorting = SortMode.AccNo;
				row.AccountFrom = option.AccNo;
				row.AccountTo = option.AccNo;
				if (option.BS)
					row.Amount = AmountType.End;
				rs.Rows.Add(row);
				names.Append(row.Name);
			}
			// With no top-level accounts, names is empty and so is the TOT formula.
			AddFormulaRow(rs, "TOT", "", names.ToString(), BalanceType.Debit, null, "Total", UnderlineStyle.Double, rowH);

			return rs;
		}

		/// <summary>
		/// Lists the formats usable for a report type, in table order, plus Custom when the
		/// advanced financial report module is on and type is B, P, C or G. Project and department
		/// formats need their modules. Without the advanced module, QQ and YQQ are always dropped,
		/// and budget formats need the budget module. A format is kept when its availability
		/// letters contain type, and an empty type matches every format. Example: type T with all
		/// modules on gives CY, CM, Y, M, Y2, M2, M2Y2, MM, YMM, YY, PY, PM, DY, DM and MBF.
		/// </summary>
		public static ReportFormat[] GetReportFormat(DBSetting dbSetting, string type)
		{
			if (type == null)
				throw new ArgumentNullException("type");

			ArrayList formats = new ArrayList();
			bool projectEnabled = ModuleControl.GetOrCreate(dbSetting).ModuleController.Project.Enable;
			bool departmentEnabled = ModuleControl.GetOrCreate(dbSetting).ModuleController.Department.Enable;
			bool afrEnabled = ModuleControl.GetOrCreate(dbSetting).ModuleController.AdvancedFinancialReport.Enable;
			bool budgetEnabled = ModuleControl.GetOrCreate(dbSetting).ModuleController.Budget.Enable;
			for (int i = 0; i < myReportFormats.Length; i++)
			{
				if (!projectEnabled && ((myReportFormats[i].Code == "PY") || (myReportFormats[i].Code == "PM")))
					continue;
				if (!departmentEnabled && ((myReportFormats[i].Code == "DY") || (myReportFormats[i].Code == "DM")))
					continue;
				// Budget formats are kept when either the advanced module or the budget module is
				// enabled.
				if (!afrEnabled)
				{
					if (!budgetEnabled && 
						(myReportFormats[i].Code == "Mm" ||
						myReportFormats[i].Code == "Yy" ||
						myReportFormats[i].Code == "MmYy" ||
						myReportFormats[i].Code == "mm" ||
						myReportFormats[i].Code == "ymm"))
						continue;
					if (myReportFormats[i].Code == "QQ" || myReportFormats[i].Code == "YQQ")
						continue;
				}

				// This is a substring test, so a multi-letter type matches only formats with those
				// letters next to each other in that order.
				if (myReportFormats[i].Available.IndexOf(type) != -1)
					formats.Add(myReportFormats[i]);
			}
			if (afrEnabled)
			{
				if (type == "B" || type == "P" || type == "C" || type == "G")
					formats.Add(new ReportFormat("Custom", "Custom Column", "", ""));
			}

			return (ReportFormat[])formats.ToArray(typeof(ReportFormat));
		}
	}
}
