/*
 * Builds a printable financial report model from a template and run options by combining account
 * balances from one or more account books, each scaled by its consolidation currency rate.
 * GenerateReport stores the template and options in fields, fills page header, footer and titles,
 * then InitTable asks CreateValueTable for a grid of template rows expanded into account lines
 * against template columns. The grid is filled column by column with descriptions, balances, row
 * formulas and column expressions, then turned into header cells and formatted value cells with
 * drill-down details. Period dates come from the nested FiscalYear helper, and column dimensions
 * and text styles are cached per run.
 */
using System;
using System.Text;
using System.Globalization;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Data;
using DevExpress.XtraReports.UI;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Evaluator;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Consolidate;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.Settings;
using ReportSetting = CYDETOR.TelroNex.GL.FinancialReport.Model.ReportSetting;

namespace CYDETOR.TelroNex.ConsolidateFR
{
	/// <summary>
	/// Holds per-run state in fields: GenerateReport sets the template, options and monthly balance
	/// sheet flag before any other method reads them, so the private helpers are only valid during
	/// a GenerateReport call. Warnings gathered during a run stay readable afterwards.
	/// </summary>
	public class ReportBuilder
	{
		/// <summary>
		/// The first setting feeds settings, budgets, company profile and fiscal years; the second
		/// builds the ConsolidateProfile for each account book key, and the inquiry object receives
		/// both.
		/// </summary>
		CYDETOR.Data.DBSetting myDBSetting;
		CYDETOR.Data.DBSetting myDBSetting2;
		StringCollection myWarnings;
		AccountInquiry myInquiry;
		BudgetBalance myBudgetBalance;
		CYDETOR.TelroNex.Common.CompanyProfile myCompanyProfile;
		string myCurrencySymbol;
		ReportSetting myTemplate;
		ReportOption myOption;
		/// <summary>
		/// Cache of TextStyle copies keyed case-insensitively by style name; GenerateReport clears
		/// it, so one copy is shared per name within a run.
		/// </summary>
		Hashtable myTextStyles;
		/// <summary>
		/// Cache from column name to a two-item array holding the project and department Dimension
		/// for that column; cleared at the start of each run.
		/// </summary>
		Hashtable myDimensions;
		/// <summary>
		/// Set by InitTable only while that column's header texts are substituted, because
		/// ReplaceVariables2 has no other way to know the column it works for.
		/// </summary>
		ReportColumn myCurrentColumn;
		/// <summary>
		/// When true, balances for Month, Output, Quarter and QTD columns are taken as period
		/// movements rather than up-to-date balances, in row balances, in drill-down flags and in
		/// the profitb and three-letter formula functions.
		/// </summary>
		bool myMonthlyBalanceSheet;
		protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
		protected UserAuthentication myUserAuthentication;
		/// <summary>
		/// Three-letter names returned for a "Month" date format; index is the month number minus
		/// one, so March maps to index 2.
		/// </summary>
		readonly string[] MonthNames = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
		public event ProgressEventHandler Progress;
		protected virtual void OnProgress(ProgressEventArgs e)
		{
			if (Progress != null)
			{
				Progress(this, e);
			}
		}

		public StringCollection Warnings 
		{ 
			get { return this.myWarnings; } 
		}

		/// <summary>
		/// Both settings are required. Each collaborator is created once here and reused for every
		/// report this builder generates.
		/// </summary>
		public ReportBuilder(CYDETOR.Data.DBSetting dbSetting, CYDETOR.Data.DBSetting dbSetting2)
		{
			if (dbSetting == null)
			{
				throw new ArgumentNullException("setting");
			}
			if (dbSetting2 == null)
			{
				throw new ArgumentNullException("setting2");
			}
			myDBSetting = dbSetting;
			myDBSetting2 = dbSetting2;
			myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myWarnings = new StringCollection();
			myInquiry = AccountInquiry.Create(myDBSetting, myDBSetting2);
			myBudgetBalance = BudgetBalance.Create(myDBSetting);
			myCompanyProfile = CYDETOR.TelroNex.Common.CompanyProfile.Create(myDBSetting);
			myTextStyles = System.Collections.Specialized.CollectionsUtil.CreateCaseInsensitiveHashtable();
			myDimensions = System.Collections.Specialized.CollectionsUtil.CreateCaseInsensitiveHashtable();
		}

		/// <summary>
		/// Keeps warnings unique: the same missing row or account name met in many cells is
		/// reported once.
		/// </summary>
		void AddWarning(string message)
		{
			if (!myWarnings.Contains(message))
			{
				myWarnings.Add(message);
			}
		}

		/// <summary>
		/// Returns the cached copy for the style's name, creating it from the first style seen with
		/// that name. A later style with the same name but another font or colour still gets the
		/// first copy. Null in gives null out.
		/// </summary>
		TextStyle GetTextStyle(TextStyle style)
		{
			if (style == null)
			{
				return null;
			}
			if (!myTextStyles.ContainsKey(style.Name))
			{
				myTextStyles.Add(style.Name, new TextStyle(style.Name, style.Font, style.ForeColor, style.BackColor));
			}
			return (TextStyle)myTextStyles[style.Name];
		}

		/// <summary>
		/// Resolves the project and department filters of a column. A cache hit returns both values
		/// at once, so a column's filters are computed once per run.
		/// </summary>
		void GetDimension(ReportColumn column, ref GL.Dimension project, ref GL.Dimension department)
		{
			if (myDimensions.ContainsKey(column.Name))
			{
				GL.Dimension[] d = (GL.Dimension[])myDimensions[column.Name];
				project = d[0];
				department = d[1];
				return;
			}
			// Output takes the run option's Dimension object itself; All, Range and List build a
			// new Dimension. The department branch below follows the same rules.
			if (column.Project.Option == FilterOption.Output)
			{
				project = myOption.Project;
			}
			else if (column.Project.Option == FilterOption.All)
			{
				project = new GL.Dimension();
			}
			else if (column.Project.Option == FilterOption.Range)
			{
				project = new GL.Dimension(column.Project.From, column.Project.To);
			}
			else
			{
				project = new GL.Dimension();
				project.Type = GL.DimensionType.List;
				for (int i = 0; i < column.Project.List.Count; i++)
				{
					project.Add(column.Project.List[i]);
				}
			}
			if (column.Department.Option == FilterOption.Output)
			{
				department = myOption.Department;
			}
			else if (column.Department.Option == FilterOption.All)
			{
				department = new GL.Dimension();
			}
			else if (column.Department.Option == FilterOption.Range)
			{
				department = new GL.Dimension(column.Department.From, column.Department.To);
			}
			else
			{
				department = new GL.Dimension();
				department.Type = GL.DimensionType.List;
				for (int i = 0; i < column.Department.List.Count; i++)
				{
					department.Add(column.Department.List[i]);
				}
			}
			// Cached under the column name; two columns with the same name (compared
			// case-insensitively) would share the first column's filters.
			myDimensions.Add(column.Name, new GL.Dimension[] { project, department });
		}

		/// <summary>
		/// Computes the date range of a column relative to the report date. Output, QTD and YTD are
		/// anchored to the report month inside a chosen fiscal year; Absolute uses period numbers;
		/// Month, Quarter and Year shift by PeriodValue. The ref arguments keep their incoming
		/// values when no branch assigns them.
		/// </summary>
		void GetPeriodDate(ReportColumn column, ref DateTime startDate, ref DateTime endDate)
		{
			DateTime reportDate = myOption.Date;
			FiscalYear fy = new FiscalYear(myDBSetting);
			if (column.PeriodType == PeriodType.FixedDate)
			{
				startDate = column.FromDate;
				endDate = column.ToDate;

				// These results are discarded: GetFiscalYear throws DateOutOfRangeException for a
				// date outside every fiscal year, so the calls reject ranges the fiscal table
				// cannot cover.
				fy.GetFiscalYear(startDate);
				fy.GetFiscalYear(endDate);
			}
			else if (column.PeriodType == PeriodType.Output || column.PeriodType == PeriodType.QTD || column.PeriodType == PeriodType.YTD)
			{
				// PeriodValue below 1900 is an offset from the report date's fiscal year,
				// otherwise a literal year number. With the report in fiscal year 2024, a value of
				// -1 gives 2023, 0 gives 2024, and 2021 gives 2021. Results below 1900 are raised
				// to 1900.
				int year = column.PeriodValue < 1900 ? fy.GetFiscalYear(reportDate) + column.PeriodValue : column.PeriodValue;
				if (year < 1900)
				{
					year = 1900;
				}

				DateTime fromDate = DateTime.Today;
				DateTime toDate = DateTime.Today;
				fy.GetDate(year, ref fromDate, ref toDate);

				// Walks back month by month from the fiscal year end. If the report date's own
				// month and year lie in this fiscal year, the report date itself becomes the end
				// date.
				DateTime d = toDate;
				bool found = false;
				while (d >= fromDate)
				{
					if (reportDate.Month == d.Month && reportDate.Year == d.Year)
					{
						endDate = reportDate;
						found = true;
						break;
					}
					d = d.AddMonths(-1);
				}

				// Otherwise the same month number is looked up in the chosen year. With a calendar
				// fiscal year, a report date of 15 Mar 2024 and an offset of -1, the end date
				// becomes 15 Mar 2023.
				if (!found)
				{
					d = toDate;
					while (d >= fromDate)
					{
						if (reportDate.Month == d.Month)
						{
							try
							{
								endDate = new DateTime(d.Year, reportDate.Month, reportDate.Day);
							}
							catch (ArgumentOutOfRangeException)
							{
								// A report date of 29 Feb moved into a non-leap year would be
								// invalid, so 28 Feb of that year is used instead.
								if (reportDate.Month == 2 && reportDate.Day == 29)
								{
									endDate = new DateTime(d.Year, 2, 28);
								}
							}
							found = true;
							break;
						}
						d = d.AddMonths(-1);
					}
				}

				// YTD starts at the fiscal year start, Output at the first day of the end month,
				// and QTD at the start of the fiscal quarter holding the end date. If no month
				// matched, both dates keep their incoming values.
				if (found)
				{
					if (column.PeriodType == PeriodType.YTD)
					{
						startDate = fromDate;
					}
					else if (column.PeriodType == PeriodType.Output)
					{
						startDate = new DateTime(endDate.Year, endDate.Month, 1);
					}
					else if (column.PeriodType == PeriodType.QTD)
					{
						int quarter = 0;
						// Quarter to date uses the end date's quarter to get both the year and
						// the quarter number.
						fy.GetQuarter(endDate, ref year, ref quarter);
						DateTime to = DateTime.Today;
						fy.GetDate(year, quarter, ref startDate, ref to);
					}
				}

				fy.GetFiscalYear(startDate);
				fy.GetFiscalYear(endDate);
			}
			else if (column.PeriodType == PeriodType.Absolute)
			{
				int year = column.PeriodValue < 1900 ? fy.GetFiscalYear(reportDate) + column.PeriodValue : column.PeriodValue;
				if (year < 1900)
				{
					year = 1900;
				}

				DateTime fromDate = DateTime.Today;
				DateTime toDate = DateTime.Today;
				fy.GetDate(year, ref fromDate, ref toDate);
				// Periods are counted in whole months from the fiscal year start. For a year
				// starting 1 Apr 2023 with FromPeriod 2 and ToPeriod 3, the range is 1 May 2023 to
				// 30 Jun 2023.
				startDate = fromDate.AddMonths(column.FromPeriod - 1);
				endDate = fromDate.AddMonths(column.ToPeriod).AddDays(-1);

				fy.GetFiscalYear(startDate);
				fy.GetFiscalYear(endDate);
			}
			else if (column.PeriodType == PeriodType.Month)
			{
				// Shifts whole calendar months from the report month. A report date of 15 Mar 2024
				// with PeriodValue -1 gives 1 Feb 2024 to 29 Feb 2024.
				startDate = new DateTime(reportDate.Year, reportDate.Month, 1).AddMonths(column.PeriodValue);
				endDate = startDate.AddMonths(1).AddDays(-1);
				fy.GetFiscalYear(startDate);
				fy.GetFiscalYear(endDate);
			}
			else if (column.PeriodType == PeriodType.Quarter)
			{
				int fiscalYear = 0;
				int quarter = 0;
				// The quarter holding the report date is shifted by PeriodValue quarters in
				// quarter-table order, so the shift can cross into neighbouring fiscal years.
				fy.GetQuarter(reportDate, ref fiscalYear, ref quarter);
				fy.GetDate(fiscalYear, quarter, column.PeriodValue, ref startDate, ref endDate);
			}
			else if (column.PeriodType == CYDETOR.TelroNex.GL.FinancialReport.Model.PeriodType.Year)
			{
				// Unlike the Output branch, the offset is always relative and no 1900 floor is
				// applied; a year missing from the fiscal table throws.
				int year = fy.GetFiscalYear(reportDate) + column.PeriodValue;
				fy.GetDate(year, ref startDate, ref endDate);
			}
		}

		/// <summary>
		/// Replaces one page header, footer or title variable. #StartDate and #EndDate summarise
		/// all PeriodRange columns; any unrecognised match is returned unchanged.
		/// </summary>
		string ReplaceVariables(Match m)
		{
			if (StrEq(m.Value, "#User"))
			{
				return myUserAuthentication.LoginUserID;
			}
			if (StrEq(m.Value, "#Company"))
			{
				return myCompanyProfile.CompanyName.ToString();
			}
			if (StrEq(m.Value, "#RegisterNo"))
			{
				return myCompanyProfile.RegisterNo.ToString();
			}
			if (StrEq(m.Value, "#Remark"))
			{
				return myCompanyProfile.Remark.ToString();
			}
			if (StrEq(m.Value, "#Currency"))
			{
				return myOption.CurrencyCode;
			}
			if (StrEq(m.Value, "#CurrencySymbol"))
			{
				return myCurrencySymbol;
			}
			// A prefix test, because the match may carry a trailing format in parentheses such as
			// "#StartDate(yyyy)".
			if (String.Compare(m.Value, 0, "#StartDate", 0, "#StartDate".Length,
				true, CultureInfo.InvariantCulture) == 0)
			{
				DateTime startDate = myOption.Date;
				bool first = true;
				// Takes the earliest start date over all PeriodRange columns. With no such column
				// the report option date is used.
				foreach (ReportColumn column in myTemplate.Columns)
				{
					if (column.Type == ColumnType.PeriodRange)
					{
						DateTime fd = DateTime.Today;
						DateTime td = DateTime.Today;
						GetPeriodDate(column, ref fd, ref td);
						if (first)
						{
							startDate = fd;
							first = false;
						}
						if (fd.CompareTo(startDate) < 0)
						{
							startDate = fd;
						}
					}
				}

				// "#StartDate(yyyy)" leaves "(yyyy)", and the outer characters are cut off to give
				// "yyyy". With no suffix, the general setting's short date format is used.
				string format = m.Value.Substring("#StartDate".Length);
				if (format.Length == 0)
				{
					format = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat;
				}
				else
				{
					format = format.Substring(1, format.Length - 2);
				}
				// "Month" is a keyword rather than a .NET format string and yields a three-letter
				// name from MonthNames.
				if (format.Equals("Month"))
				{
					return MonthNames[startDate.Month - 1];
				}
				return startDate.ToString(format, DateTimeFormatInfo.InvariantInfo);
			}
			else if (String.Compare(m.Value, 0, "#EndDate", 0, "#EndDate".Length,
				true, CultureInfo.InvariantCulture) == 0)
			{
				// Mirrors the start date logic, taking the latest end date over all PeriodRange
				// columns instead.
				DateTime endDate = myOption.Date;
				bool first = true;
				foreach (ReportColumn column in myTemplate.Columns)
				{
					if (column.Type == ColumnType.PeriodRange)
					{
						DateTime fd = DateTime.Today;
						DateTime td = DateTime.Today;
						GetPeriodDate(column, ref fd, ref td);
						if (first)
						{
							endDate = td;
							first = false;
						}
						if (td.CompareTo(endDate) > 0)
						{
							endDate = td;
						}
					}
				}

				{
					string format = m.Value.Substring("#EndDate".Length);
					if (format.Length == 0)
					{
						format = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat;
					}
					else
					{
						format = format.Substring(1, format.Length - 2);
					}
					if (format.Equals("Month"))
					{
						return MonthNames[endDate.Month - 1];
					}
					return endDate.ToString(format, DateTimeFormatInfo.InvariantInfo);
				}
			}
			return m.Value;
		}

        private static bool StrEq(string str1, string str2)
        {
            return String.Compare(str1, str2, true, CultureInfo.InvariantCulture) == 0;
        }

		/// <summary>
		/// Replaces column header variables for myCurrentColumn. Date, year and quarter variables
		/// give an empty string for columns that are not PeriodRange, since only those have a date
		/// range.
		/// </summary>
		string ReplaceVariables2(Match m)
		{
			if (StrEq(m.Value, "#Currency"))
			{
				return myOption.CurrencyCode;
			}
			if (StrEq(m.Value, "#CurrencySymbol"))
			{
				return myCurrencySymbol;
			}
			if (StrEq(m.Value, "#Year"))
			{
				if (myCurrentColumn.Type != ColumnType.PeriodRange)
				{
					return "";
				}
				DateTime fd = DateTime.Today;
				DateTime td = DateTime.Today;
				GetPeriodDate(myCurrentColumn, ref fd, ref td);
				// Returns the fiscal year name of the column's end date from its first digit
				// onward, so a name of "FY2024" yields "2024". A name with no digit is returned
				// whole; a date outside the fiscal table gives its calendar year.
				string name = new FiscalYear(myDBSetting).GetFiscalYearName(td);
				int start = 0;
				for (int i = 0; i < name.Length; i++)
				{
					if (name[i] >= '0' && name[i] <= '9')
					{
						start = i;
						break;
					}
				}
				return name.Substring(start);
			}
			if (StrEq(m.Value, "#Quarter"))
			{
				if (myCurrentColumn.Type != ColumnType.PeriodRange)
				{
					return "";
				}
				DateTime fd = DateTime.Today;
				DateTime td = DateTime.Today;
				GetPeriodDate(myCurrentColumn, ref fd, ref td);
				int fiscalYear = 0;
				int q = 0;
				// The quarter is taken from the column's start date, while #Year uses the end
				// date.
				new FiscalYear(myDBSetting).GetQuarter(fd, ref fiscalYear, ref q);
                return q.ToString();
			}
			if (String.Compare(m.Value, 0, "#StartDate", 0, "#StartDate".Length,
				true, CultureInfo.InvariantCulture) == 0)
			{
				if (myCurrentColumn.Type != ColumnType.PeriodRange)
				{
					return "";
				}
				DateTime fd = DateTime.Today;
				DateTime td = DateTime.Today;
				GetPeriodDate(myCurrentColumn, ref fd, ref td);
				string format = m.Value.Substring("#StartDate".Length);
				if (format.Length == 0)
				{
					format = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat;
				}
				else
				{
					format = format.Substring(1, format.Length - 2);
				}
				if (format.Equals("Month"))
				{
					return MonthNames[fd.Month - 1];
				}
				return fd.ToString(format, DateTimeFormatInfo.InvariantInfo);
			}
			else if (String.Compare(m.Value, 0, "#EndDate", 0, "#EndDate".Length,
				true, CultureInfo.InvariantCulture) == 0)
			{
				if (myCurrentColumn.Type != ColumnType.PeriodRange)
				{
					return "";
				}
				DateTime fd = DateTime.Today;
				DateTime td = DateTime.Today;
				GetPeriodDate(myCurrentColumn, ref fd, ref td);
				string format = m.Value.Substring("#EndDate".Length);
				if (format.Length == 0)
				{
					format = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat;
				}
				else
				{
					format = format.Substring(1, format.Length - 2);
				}
				if (format.Equals("Month"))
				{
					return MonthNames[td.Month - 1];
				}
				return td.ToString(format, DateTimeFormatInfo.InvariantInfo);
			}
			return m.Value;
		}

		/// <summary>
		/// Splits a header or footer format into left, center and right parts and substitutes
		/// variables in each. A format lacking any of the three markers yields an empty PageInfo.
		/// </summary>
		PageInfo GetPageInfo(string format)
		{
			PageInfo pageInfo = new PageInfo();
			// The greedy groups with Singleline let parts span lines; if a marker appears more
			// than once, its last occurrence splits the text.
			Match m = Regex.Match(format, @"&L(?'Left'.*)&C(?'Center'.*)&R(?'Right'.*)", 
				RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
			if (m.Success)
			{
				// #CurrencySymbol must come before #Currency in the alternation, or
				// "#CurrencySymbol" would match only "#Currency" and leave "Symbol" behind. A date
				// format in parentheses must consist of word characters to be taken as part of the
				// match.
				Regex re = new Regex(@"\#User|\#Company|\#RegisterNo|\#Remark" +
					@"|\#CurrencySymbol|\#Currency" +
					@"|\#StartDate(?:\(\w+\))?|\#EndDate(?:\(\w+\))?",
					RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
				MatchEvaluator me = new MatchEvaluator(this.ReplaceVariables);
				pageInfo.Left = re.Replace(m.Groups["Left"].ToString(), me);
				pageInfo.Center = re.Replace(m.Groups["Center"].ToString(), me);
				pageInfo.Right = re.Replace(m.Groups["Right"].ToString(), me);
			}
			return pageInfo;
		}

		/// <summary>
		/// Builds one title line with variables substituted. The -1 alignment value is passed for
		/// left alignment and 0 otherwise.
		/// </summary>
		TextLine GetTitleTextLine(Title title, bool alignLeft)
		{
			Regex re = new Regex(@"\#User|\#Company|\#RegisterNo|\#Remark" +
				@"|\#CurrencySymbol|\#Currency" +
				@"|\#StartDate(?:\(\w+\))?|\#EndDate(?:\(\w+\))?",
				RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
			string s = re.Replace(title.TitleText, new MatchEvaluator(this.ReplaceVariables));
			TextStyle style = GetTextStyle(title.TitleTextStyle);
			// The line height is derived from the style's font height. GetTextStyle gives null for
			// a title with no style, and then the system default font is used.
			int height = (int)((style != null ? style.Font : SystemFonts.DefaultFont).Height * 4.57);
			TextLine tl = new TextLine(s, height, false, alignLeft ? 
				-1 : 0, style);
			return tl;
		}

		/// <summary>
		/// Fills the model's table: one ColumnInfo per column with nonzero width, header rows, then
		/// one ValueRow per visible grid line. Zero-width columns are hidden everywhere, so every
		/// cell index here counts visible columns only.
		/// </summary>
		void InitTable(ReportTable table)
		{
			int headerCount = 0;
			int columnCount = 0;
			foreach (ReportColumn column in myTemplate.Columns)
			{
				if (column.Width != 0)
				{
					++columnCount;
					table.Columns.Add(new ColumnInfo(column.Name, column.Description,
						column.SkipSpace, column.Width));
					if (column.Headers.Count > headerCount)
					{
						headerCount = column.Headers.Count;
					}
				}
			}
			// Header rows are created up front, filled with nulls, as many as the largest header
			// count of any visible column, so every column can place its headers by index.
			for (int i = 0; i < headerCount; i++)
			{
				ColumnHeaderRow row = new ColumnHeaderRow(63);
				for (int j = 0; j < columnCount; j++)
				{
					row.Items.Add(null);
				}
				table.ColumnHeaderRows.Add(row);
			}
			Regex re = new Regex(@"\#CurrencySymbol|\#Currency|\#Year|\#Quarter" +
				@"|\#StartDate(?:\(\w+\))?|\#EndDate(?:\(\w+\))?",
				RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
			MatchEvaluator me = new MatchEvaluator(this.ReplaceVariables2);
			int column2 = 0;
			foreach (ReportColumn column in myTemplate.Columns)
			{
				if (column.Width != 0)
				{
					// Headers are bottom-aligned: with three header rows, a column with one header
					// puts it in row 2, leaving rows 0 and 1 empty for that column.
					int count = column.Headers.Count;
					myCurrentColumn = column;
					for (int i = 0; i < count; i++)
					{
						Header header = (Header)column.Headers[i];
						((ColumnHeaderRow)table.ColumnHeaderRows[headerCount-count+i]).Items[column2] = 
							new ColumnHeaderCell(re.Replace(header.HeaderText, me), header.Width, header.Alignment, 
							GetTextStyle(header.HeaderTextStyle), header.TopLine, header.BottomLine);
					}
					myCurrentColumn = null;
					++column2;
				}
			}
			// Every amount, description and expression is computed here, before any value row is
			// built.
			ValueTable data = CreateValueTable();
			for (int i = 0; i < data.RowCount; i++)
			{
				ReportRow row = data.GetRow(i);
				if (row.Height != 0)
				{
					int skipSpace;
					bool pageBreak;

					// A suppress-zero line is hidden when every decimal cell on it is zero. This
					// test is repeated in HasSameRowAbove, HasSameRowBelow and IsRowVisible, and
					// all four must agree on which lines are visible.
					if (row.SuppressZero)
					{
						bool b = true;
						for (int j = 0; j < data.ColumnCount; j++)
						{
							if (data[i, j] is decimal && (decimal)data[i, j] != 0)
							{
								b = false;
							}
						}
						GLAccount a = data.GetAccount(i);
						if (b && a != null && a.HasChild)
						{
							// For a parent account with no amounts of its own, the line stays
							// visible if any descendant line below it in the same template row has
							// a nonzero amount; the scan stops at the next line of equal or higher
							// level.
							for (int j = i + 1; j < data.RowCount; j++)
							{
								if (data.GetRow(j) != row)
								{
									break;
								}
								a = data.GetAccount(j);
								if (a != null)
								{
									if (a.Level <= data.GetAccount(i).Level)
									{
										break;
									}
									for (int k = 0; k < data.ColumnCount; k++)
									{
										if (data[j, k] is decimal && (decimal)data[j, k] != 0)
										{
											b = false;
										}
									}
									if (!b)
									{
										break;
									}
								}
							}
						}
						if (b)
						{
							continue;
						}
					}

					// A row with group rows is shown only when at least one of those rows has a
					// visible line.
					if (row.GroupRows.Count > 0)
					{
						bool visible = false;
						foreach (ReportRow groupRow in row.GroupRows)
						{
							if (IsRowVisible(data, groupRow))
							{
								visible = true;
								break;
							}
						}
						if (!visible)
						{
							continue;
						}
					}

					skipSpace = row.SkipSpace;
					pageBreak = row.PageBreak;

					// When the template row expands into several lines, its spacing and page break
					// apply only before the first visible line.
					if (HasSameRowAbove(data, i))
					{
						skipSpace = 0;
						pageBreak = false;
					}

					ValueRow vr = new ValueRow(skipSpace, row.Height, pageBreak);
					for (int j = 0; j < data.ColumnCount; j++)
					{
						ReportColumn column = data.GetColumn(j);
						if (column.Width != 0)
						{
							// Description cells take the row's text style, other cells its numeric
							// style, and the column style is the fallback.
							TextStyle style = column.TextStyle;
							if (column.Type == ColumnType.Description && row.TextStyle != null)
							{
								style = row.TextStyle;
							}
							else if (column.Type != ColumnType.Description && row.NumericTextStyle != null)
							{
								style = row.NumericTextStyle;
							}
							style = GetTextStyle(style);

							UnderlineStyle us = UnderlineStyle.None;
							// Underlines go only on the last visible line of an expanded row, so a
							// multi-line account row is underlined once at its bottom.
							if (!row.HiddenColumns.Contains(column) && !HasSameRowBelow(data, i))
							{
								if (row.UnderlineMode == UnderlineMode.All ||
										(row.UnderlineMode == UnderlineMode.Default && column.Type == ColumnType.PeriodRange) ||
										(row.UnderlineMode == UnderlineMode.Numeric && column.Type != ColumnType.Description))
								{
									us = row.Underline;
								}
								else if (row.UnderlineMode == UnderlineMode.Custom)
								{
									foreach (ColumnUnderlineStyle item in row.ColumnUnderlineStyles)
									{
										if (item.Column == column)
										{
											us = item.Underline;
											break;
										}
									}
								}
							}
							// A subtotal line (no account) in a PeriodRange column gets a single
							// underline, and so does the cell in the same column of the previous
							// value row. vr.Items.Count equals this cell's visible column index
							// because each value row adds one item per visible column.
							if (!row.HiddenColumns.Contains(column) &&
								row.Type == RowType.Account && column.Type == ColumnType.PeriodRange &&
								data.GetAccount(i) == null)
							{
								us = UnderlineStyle.Single;
								((ValueCell)((ValueRow)table.ValueRows[table.ValueRows.Count - 1]).Items[vr.Items.Count]).Underline = UnderlineStyle.Single;
							}

							// Row format overrides column format; with neither, amounts go through
							// the decimal setting's currency formatting.
							string format = "";
							if (row.Format.Length > 0)
							{
								format = row.Format;
							}
							else if (column.Format.Length > 0)
							{
								format = column.Format;
							}

							string s = "";
							int alignment = -1;
							if (!row.HiddenColumns.Contains(column))
							{
								object val = data[i, j];
								// Amounts get alignment 1, other values keep -1; null values leave
								// the cell empty.
								if (val is decimal)
								{
									alignment = 1;
									if (format.Length == 0)
									{
										s = myDecimalSetting.FormatCurrency((decimal)val);
									}
									else
									{
										s = ((decimal)val).ToString(format);
									}
								}
								else if (val != null)
								{
									s = val.ToString();
								}
							}
							ValueCell vc = new ValueCell(s, alignment, style, us);
							// Cells with amounts keep the raw value. Account lines in PeriodRange
							// columns also get an AccountDetail with the account, period, filters
							// and balance mode needed to reproduce the figure.
							if (!row.HiddenColumns.Contains(column) && data[i, j] is decimal)
							{
								vc.HasAmount = true;
								vc.Amount = (decimal)data[i, j];
								if (row.Type == RowType.Account && column.Type == ColumnType.PeriodRange &&
									data.GetAccount(i) != null)
								{
									AccountDetail detail = new AccountDetail();
									string tmpStr = data.GetAccount(i).AccNo;
									// In a fixed asset depreciation column the detail points at
									// the depreciation account mapped from a leaf account, or at
									// an empty account number if none is mapped.
									FixedAssetFilter faf = row.RowFilter as FixedAssetFilter;
									if (faf != null && faf.AccDepreciationColumn == column)
									{
										if (CYDETOR.TelroNex.GL.GL.Create(myDBSetting).IsLeafAccount(tmpStr))
										{
											tmpStr = myInquiry.GetAssetDeprnAccount(tmpStr);
											if (tmpStr == null)
											{
												tmpStr = "";
											}
										}
									}
									detail.Account = tmpStr;
									detail.Budget = column.Budget;

									// For trial balance rows, YTD and Year columns use up-to-date
									// balances when the account's type row has IsBSType "T";
									// otherwise the row's Begin or End amount type decides.
									if (row.RowFilter is TrialBalanceFilter)
									{
										if (column.PeriodType == PeriodType.YTD || column.PeriodType == PeriodType.Year)
										{
											DataRow dr = myInquiry.AccTypeTable.Rows.Find(
												myInquiry.GLMastTable.Rows.Find(data.GetAccount(i).AccNo)["AccType"]);
											if (dr != null && dr["IsBSType"].ToString() == "T")
											{
												detail.UpToDateBalance = true;
											}
											else
											{
												detail.UpToDateBalance = (row.Amount == AmountType.Begin || row.Amount == AmountType.End);
											}
										}
										else
										{
											detail.UpToDateBalance = false;
										}
									}
									else
									{
										// Matches GetAccountBalance: in a monthly balance sheet,
										// short-period columns report movements, so the detail is
										// not up-to-date.
										if (myMonthlyBalanceSheet &&
											(column.PeriodType == PeriodType.Month ||
											column.PeriodType == PeriodType.Output ||
											column.PeriodType == PeriodType.Quarter ||
											column.PeriodType == PeriodType.QTD))
										{
											detail.UpToDateBalance = false;
										}
										else
										{
											detail.UpToDateBalance = (row.Amount == AmountType.Begin || row.Amount == AmountType.End);
										}
									}

									detail.CashTransaction = (row.Amount == AmountType.NetCash);

									GL.Dimension prj = null, dpt = null;
									GetDimension(column, ref prj, ref dpt);
									detail.Project = prj;
									detail.Department = dpt;

									DateTime fd = DateTime.Today;
									DateTime td = DateTime.Today;
									GetPeriodDate(column, ref fd, ref td);
									detail.StartDate = fd;
									detail.EndDate = td;
									// A Begin amount is the balance just before the period, so the
									// detail's end date is the day before the start.
									if (row.Amount == AmountType.Begin)
									{
										detail.EndDate = fd.AddDays(-1);
									}
									vc.Detail = detail;
								}
							}
							vr.Items.Add(vc);
						}
					}
					table.ValueRows.Add(vr);
				}
			}
		}

		/// <summary>
		/// Reports whether a visible line of the same template row lies above rowIndex, skipping
		/// lines with zero height or hidden by suppress-zero.
		/// </summary>
		static bool HasSameRowAbove(ValueTable table, int rowIndex)
		{
			ReportRow row = table.GetRow(rowIndex);
			for (int i = rowIndex - 1; i >= 0; i--)
			{
				ReportRow rr = table.GetRow(i);
				if (rr.Height != 0)
				{
					if (rr.SuppressZero)
					{
						bool b = true;
						for (int j = 0; j < table.ColumnCount; j++)
						{
							if (table[i, j] is decimal && (decimal)table[i, j] != 0)
							{
								b = false;
							}
						}
						GLAccount a = table.GetAccount(i);
						if (b && a != null && a.HasChild)
						{
							for (int j = i + 1; j < table.RowCount; j++)
							{
								if (table.GetRow(j) != rr)
								{
									break;
								}
								a = table.GetAccount(j);
								if (a != null)
								{
									if (a.Level <= table.GetAccount(i).Level)
									{
										break;
									}
									for (int k = 0; k < table.ColumnCount; k++)
									{
										if (table[j, k] is decimal && (decimal)table[j, k] != 0)
										{
											b = false;
										}
									}
									if (!b)
									{
										break;
									}
								}
							}
						}
						if (b)
						{
							continue;
						}
					}
					if (rr == row)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Same visibility rules as HasSameRowAbove, scanning downward; a true result means this
		/// line is not the last visible line of its row.
		/// </summary>
		static bool HasSameRowBelow(ValueTable table, int rowIndex)
		{
			ReportRow row = table.GetRow(rowIndex);
			for (int i = rowIndex + 1; i < table.RowCount; i++)
			{
				ReportRow rr = table.GetRow(i);
				if (rr.Height != 0)
				{
					if (rr.SuppressZero)
					{
						bool b = true;
						for (int j = 0; j < table.ColumnCount; j++)
						{
							if (table[i, j] is decimal && (decimal)table[i, j] != 0)
							{
								b = false;
							}
						}
						GLAccount a = table.GetAccount(i);
						if (b && a != null && a.HasChild)
						{
							for (int j = i + 1; j < table.RowCount; j++)
							{
								if (table.GetRow(j) != rr)
								{
									break;
								}
								a = table.GetAccount(j);
								if (a != null)
								{
									if (a.Level <= table.GetAccount(i).Level)
									{
										break;
									}
									for (int k = 0; k < table.ColumnCount; k++)
									{
										if (table[j, k] is decimal && (decimal)table[j, k] != 0)
										{
											b = false;
										}
									}
									if (!b)
									{
										break;
									}
								}
							}
						}
						if (b)
						{
							continue;
						}
					}
					if (rr == row)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Counts the visible lines of a template row under the suppress-zero rules; zero means the
		/// row shows nothing.
		/// </summary>
		static bool IsRowVisible(ValueTable table, ReportRow row)
		{
			int count = 0;
			for (int i = 0; i < table.RowCount; i++)
			{
				ReportRow rr = (ReportRow)table.GetRow(i);
				if (rr == row && rr.Height > 0)
				{
					if (rr.SuppressZero)
					{
						bool b = true;
						for (int j = 0; j < table.ColumnCount; j++)
						{
							if (table[i, j] is decimal && (decimal)table[i, j] != 0)
							{
								b = false;
							}
						}
						GLAccount a = table.GetAccount(i);
						if (b && a != null && a.HasChild)
						{
							for (int j = i + 1; j < table.RowCount; j++)
							{
								if (table.GetRow(j) != rr)
								{
									break;
								}
								a = table.GetAccount(j);
								if (a != null)
								{
									if (a.Level <= table.GetAccount(i).Level)
									{
										break;
									}
									for (int k = 0; k < table.ColumnCount; k++)
									{
										if (table[j, k] is decimal && (decimal)table[j, k] != 0)
										{
											b = false;
										}
									}
									if (!b)
									{
										break;
									}
								}
							}
						}
						if (b)
						{
							continue;
						}
					}
					++count;
				}
			}
			return count > 0;
		}

		/// <summary>
		/// Fills the grid one column at a time, top to bottom, so an expression column can read
		/// every column to its left. Expression columns that refer to a column further right are
		/// deferred to a second pass.
		/// </summary>
		ValueTable CreateValueTable()
		{
			ValueTable data = new ValueTable(myTemplate, myWarnings, myInquiry);
			int total = data.ColumnCount * data.RowCount;
			ArrayList expCols = new ArrayList();
			for (int i = 0; i < data.ColumnCount; i++)
			{
				ReportColumn column = data.GetColumn(i);
				// Deferred columns run after all others. A deferred column that refers to another
				// deferred column further right still sees that column empty, which reads as zero.
				if (column.Type == ColumnType.Expression && !CheckExpressionColumn(data, i))
				{
					expCols.Add(i);
					continue;
				}
				for (int j = 0; j < data.RowCount; j++)
				{
					if (column.Type == ColumnType.Description)
					{
						SetDescriptionValue(data, j, i);
					}
					else if (column.Type == ColumnType.PeriodRange)
					{
						SetPeriodRangeValue(data, j, i);
					}
					else
					{
						SetExpressionValue(data, j, i);
					}
					// Progress counts cells filled: with 10 rows, column 2 row 3 reports 24 of the
					// total. Cancelling returns the table as far as it is filled.
					ProgressEventArgs ee = new ProgressEventArgs(i * data.RowCount + j + 1, total);
					OnProgress(ee);
					if (ee.Cancel)
					{
						return data;
					}
				}
			}
			for (int i = 0; i < expCols.Count; i++)
			{
				int index = (int)expCols[i];
				ReportColumn column = data.GetColumn(index);
				for (int j = 0; j < data.RowCount; j++)
				{
					SetExpressionValue(data, j, index);
					ProgressEventArgs ee = new ProgressEventArgs(index * data.RowCount + j + 1, total);
					OnProgress(ee);
					if (ee.Cancel)
					{
						return data;
					}
				}
			}
			// Scaling by the rounding type's integer value happens after all columns are computed,
			// so formulas and expressions work on unscaled amounts.
			for (int i = 0; i < data.RowCount; i++)
			{
				for (int j = 0; j < data.ColumnCount; j++)
				{
					if (data[i, j] is decimal)
					{
						RoundingType round = data.GetColumn(j).Rounding;
						if (round != RoundingType.None)
						{
							data[i, j] = (decimal)data[i, j] / (int)round;
						}
					}
				}
			}
			return data;
		}

		/// <summary>
		/// Builds the description text of one cell. Subtotal lines, which have no account, get an
		/// empty string.
		/// </summary>
		void SetDescriptionValue(ValueTable table, int rowIndex, int columnIndex)
		{
			ReportRow row = table.GetRow(rowIndex);
			ReportColumn column = table.GetColumn(columnIndex);
			StringBuilder sb = new StringBuilder();
			if (row.Type == RowType.Account)
			{
				GLAccount account = table.GetAccount(rowIndex);
				if (account != null)
				{
					for (int i = 0; i < row.Indent; i++)
					{
						sb.Append("    ");
					}
					// Each Indent step adds four spaces and each account level adds AccountIndent
					// spaces. Indent 1, AccountIndent 2 and level 2 give 4 + 2×2 = 8 spaces.
					string accIndent = new String(' ', (row.AccountIndent < 0) ? 0 : row.AccountIndent);
					for (int i = 0; i < account.Level; i++)
					{
						sb.Append(accIndent);
					}
					if (column.ShowAccNo)
					{
						sb.Append(account.AccNo);
						if (column.ShowDescription)
						{
							sb.Append(' ');
						}
					}
					if (column.ShowDescription)
					{
						if (column.Use2ndDescription)
						{
							sb.Append(account.Description2);
						}
						else
						{
							sb.Append(account.Description);
						}
					}
				}
			}
			else
			{
				if (column.ShowDescription)
				{
					for (int i = 0; i < row.Indent; i++)
					{
						sb.Append("    ");
					}
					sb.Append(row.Description);
				}
			}
			table[rowIndex, columnIndex] = sb.ToString();
		}

		/// <summary>
		/// Computes the amount of one PeriodRange cell: subtotals for generated parent lines,
		/// balances for account lines, formula results for formula rows. Other row types leave the
		/// cell null.
		/// </summary>
		void SetPeriodRangeValue(ValueTable table, int rowIndex, int columnIndex)
		{
			ReportRow row = table.GetRow(rowIndex);
			ReportColumn column = table.GetColumn(columnIndex);
			if (row.Type == RowType.Account)
			{
				GLAccount account = table.GetAccount(rowIndex);
				GLAccount account2 = table.GetAccount2(rowIndex);
				// A line with no account is a subtotal for the parent held in account2. It sums
				// every leaf line above it in the same template row whose chain of parents in the
				// account master reaches that parent. AddAccounts puts this line after its children.
				if (account == null)
				{
					decimal d = 0;
					string accNo = account2.AccNo;
					for (int i = rowIndex - 1; i >= 0; i--)
					{
						if (table.GetRow(i) != row)
						{
							break;
						}
						GLAccount a = table.GetAccount(i);
						// Only leaf lines are summed, so a nested parent's own line is never
						// counted twice. The parent chain walk ends when Find returns null.
						if (a != null && !a.HasChild)
						{
							bool inCalc = false;
							DataRow dr = myInquiry.GLMastTable.Rows.Find(a.AccNo);
							while (dr != null)
							{
								if (String.Compare(dr["AccNo"].ToString(), accNo, true) == 0)
								{
									inCalc = true;
								}
								dr = myInquiry.GLMastTable.Rows.Find(dr["ParentAccNo"]);
							}
							if (inCalc && table[i, columnIndex] is decimal)
							{
								d += (decimal)table[i, columnIndex];
							}
						}
					}

					table[rowIndex, columnIndex] = d;
				}
				else
				{
					// A parent line gets no amount unless the template shows amounts in parent
					// accounts; its subtotal line below carries the total instead.
					if (account.HasChild && !myTemplate.ShowAmountInParentAcc)
					{
						return;
					}
					string[] accounts = { account.AccNo };
					string[] accounts2 = null;
					string[] excludes = null;
					FixedAssetFilter faf = row.RowFilter as FixedAssetFilter;
					if (faf != null)
					{
						// The depreciation column replaces the account by the depreciation
						// accounts mapped from it and all its sub accounts.
						if (faf.AccDepreciationColumn == column)
						{
							ArrayList all = myInquiry.GetAllSubAccounts(accounts[0]);
							ArrayList deprAccounts = new ArrayList();
							foreach (string s in all)
							{
								string accNo = myInquiry.GetAssetDeprnAccount(s);
								if (accNo != null)
								{
									deprAccounts.Add(accNo);
								}
							}
							accounts = (string[])(deprAccounts.ToArray(typeof(string)));
						}
						else if (faf.TotalColumn == column)
						{
							// The total column sums the account's own balance with every mapped
							// depreciation balance, then subtracts those of the other sub
							// accounts. What remains is the account balance plus the depreciation
							// account mapped from the account itself.
							ArrayList all = myInquiry.GetAllSubAccounts(accounts[0]);
							ArrayList deprAccounts1 = new ArrayList();
							ArrayList deprAccounts2 = new ArrayList();
							foreach (string s in all)
							{
								string accNo = myInquiry.GetAssetDeprnAccount(s);
								if (accNo != null)
								{
									deprAccounts1.Add(accNo);
								}
								if (s != accounts[0] && accNo != null)
								{
									deprAccounts2.Add(accNo);
								}
							}
							accounts2 = (string[])(deprAccounts1.ToArray(typeof(string)));
							excludes = (string[])(deprAccounts2.ToArray(typeof(string)));
						}
						else if (faf.CostColumn == column)
						{
							// The cost column subtracts the depreciation accounts mapped from sub
							// accounts, with the account itself removed from the list first.
							ArrayList all = myInquiry.GetAllSubAccounts(accounts[0]);
							all.Remove(accounts[0]);
							ArrayList accs = new ArrayList();
							foreach (String s in all)
							{
								string accNo = myInquiry.GetAssetDeprnAccount(s);
								if (accNo != null)
								{
									accs.Add(accNo);
								}
							}
							excludes = (string[])(accs.ToArray(typeof(string)));
						}
					}

					decimal d = 0;
					if (accounts != null)
					{
						for (int i = 0; i < accounts.Length; i++)
						{
							d += GetAccountBalance(accounts[i], row, column);
						}
					}
					if (accounts2 != null)
					{
						for (int i = 0; i < accounts2.Length; i++)
						{
							d += GetAccountBalance(accounts2[i], row, column);
						}
					}
					if (excludes != null)
					{
						for (int i = 0; i < excludes.Length; i++)
						{
							d -= GetAccountBalance(excludes[i], row, column);
						}
					}

					// Trial balance columns split by sign: debit columns keep values of 0 and
					// above, credit columns keep negative values and show them positive. -500 in a
					// credit column shows 500; 300 in a credit column leaves the cell null.
					bool valid = true;
					TrialBalanceFilter tbf = row.RowFilter as TrialBalanceFilter;
					if (tbf != null)
					{
						if (tbf.DebitColumns.Contains(column) ||
							tbf.DebitBFColumns.Contains(column) ||
							tbf.DebitRangeColumns.Contains(column))
						{
							if (d < 0)
							{
								valid = false;
							}
						}
						else if (tbf.CreditColumns.Contains(column) ||
							tbf.CreditBFColumns.Contains(column) ||
							tbf.CreditRangeColumns.Contains(column))
						{
							if (d >= 0)
							{
								valid = false;
							}
							else
							{
								d = -d;
							}
						}
					}
					if (valid)
					{
						table[rowIndex, columnIndex] = d;
					}
				}
			}
			else if (row.Type == RowType.Formula)
			{
				// Formula rows are evaluated in each PeriodRange column, and in column order, so a
				// formula sees only rows and columns already filled.
				table[rowIndex, columnIndex] = GetRowFormulaValue(table, rowIndex, columnIndex);
			}
		}

		/// <summary>
		/// Returns one account's amount for a row and column, summed over every account book of the
		/// column and negated for credit-normal rows.
		/// </summary>
		decimal GetAccountBalance(string accNo, ReportRow row, ReportColumn column)
		{
			decimal d = 0;
			GL.Dimension project = null;
			GL.Dimension department = null;
			GetDimension(column, ref project, ref department);
			DateTime fd = DateTime.Today;
			DateTime td = DateTime.Today;
			GetPeriodDate(column, ref fd, ref td);
			// Budget columns read the named budget over the column period and ignore account
			// books, filters and amount types.
			if (column.Budget)
			{
				d = myBudgetBalance.GetBalance(column.BudgetName, accNo, project, department, fd, td);
				if (row.NormalBalance == BalanceType.Credit)
				{
					d = -d;
				}
				return d;
			}
			// Each book's local value is multiplied by its CurrencyRate, defaulting to 1. Books
			// showing 1000 at rate 1 and 200 at rate 3.5 contribute 1000 + 700 = 1700.
			foreach (long key in column.AccountBookKeys)
			{
				IAccountBalance balance = new Consolidate.ConsolidateProfile(myDBSetting2, key).AccountBalance;
				decimal rate = 1;
				if (myOption.ConsolidationProfileTable != null)
				{
					DataRow dr = myOption.ConsolidationProfileTable.Rows.Find(key);
					if (dr != null)
					{
						rate = CYDETOR.Data.Convert.ToDecimal(dr["CurrencyRate"]);
					}
				}
				if (row.RowFilter is TrialBalanceFilter)
				{
					TrialBalanceFilter tbf = (TrialBalanceFilter)row.RowFilter;
					// A trial balance with brought-forward columns has three column kinds:
					// brought-forward, period range, and the rest. Rows of accounts with
					// SpecialAccType "SRE" subtract profit up to the day before the start from the
					// up-to-date balance.
					if (tbf.DebitBFColumns.Count > 0)
					{
						if (tbf.DebitBFColumns.Contains(column) || tbf.CreditBFColumns.Contains(column))
						{
							// Both dates move to the day after the period end. For IsBSType "T"
							// accounts, the up-to-date balance at that day minus that single day's
							// movement leaves the balance at the original end date. Other account
							// types contribute zero here.
							fd = td = td.AddDays(1);
							if (myInquiry.GLMastTable.Rows.Find(accNo)["SpecialAccType"].ToString() == "SRE")
							{
								d += (balance.GetUpToDateBalance(accNo, project, department, td).LocalValue -
									balance.CalcProfit(project, department, fd.AddDays(-1)).LocalValue) * rate;
							}
							else
							{
								DataRow dr = myInquiry.AccTypeTable.Rows.Find(
									myInquiry.GLMastTable.Rows.Find(accNo)["AccType"]);
								if (dr != null && dr["IsBSType"].ToString() == "T")
								{
									d += (balance.GetUpToDateBalance(accNo, project, department, td).LocalValue -
										balance.GetBalance(accNo, project, department, fd, td).LocalValue) * rate;
								}
								else
								{
									d += 0;
								}
							}
						}
						else if (tbf.DebitRangeColumns.Contains(column) || tbf.CreditRangeColumns.Contains(column))
						{
							d += balance.GetBalance(accNo, project, department, fd, td).LocalValue * rate;
						}
						else
						{
							// Remaining trial balance columns: up-to-date balance for IsBSType "T"
							// accounts, period movement otherwise.
							if (myInquiry.GLMastTable.Rows.Find(accNo)["SpecialAccType"].ToString() == "SRE")
							{
								d += (balance.GetUpToDateBalance(accNo, project, department, td).LocalValue -
									balance.CalcProfit(project, department, fd.AddDays(-1)).LocalValue) * rate;
							}
							else
							{
								DataRow dr = myInquiry.AccTypeTable.Rows.Find(
									myInquiry.GLMastTable.Rows.Find(accNo)["AccType"]);
								if (dr != null && dr["IsBSType"].ToString() == "T")
								{
									d += balance.GetUpToDateBalance(accNo, project, department, td).LocalValue * rate;
								}
								else
								{
									d += balance.GetBalance(accNo, project, department, fd, td).LocalValue * rate;
								}
							}
						}
					}
					else
					if (column.PeriodType == PeriodType.YTD || column.PeriodType == PeriodType.Year)
					{
						// Without brought-forward columns, YTD and Year columns follow the same
						// split; every other period type uses the period movement.
						if (myInquiry.GLMastTable.Rows.Find(accNo)["SpecialAccType"].ToString() == "SRE")
						{
							d += (balance.GetUpToDateBalance(accNo, project, department, td).LocalValue -
								balance.CalcProfit(project, department, fd.AddDays(-1)).LocalValue) * rate;
						}
						else
						{
							DataRow dr = myInquiry.AccTypeTable.Rows.Find(
								myInquiry.GLMastTable.Rows.Find(accNo)["AccType"]);
							if (dr != null && dr["IsBSType"].ToString() == "T")
							{
								d += balance.GetUpToDateBalance(accNo, project, department, td).LocalValue * rate;
							}
							else
							{
								d += balance.GetBalance(accNo, project, department, fd, td).LocalValue * rate;
							}
						}
					}
					else
					{
						d += balance.GetBalance(accNo, project, department, fd, td).LocalValue * rate;
					}
				}
				else
				{
					// In a monthly balance sheet, short-period columns report movements: Begin is
					// zero, Output and End use the period movement, and other amount types use net
					// cash flow.
					if (myMonthlyBalanceSheet &&
						(column.PeriodType == PeriodType.Month ||
						column.PeriodType == PeriodType.Output ||
						column.PeriodType == PeriodType.Quarter ||
						column.PeriodType == PeriodType.QTD))
					{
						if (row.Amount == AmountType.Begin)
						{
							d += 0;
						}
						else if (row.Amount == AmountType.Output || row.Amount == AmountType.End)
						{
							d += balance.GetBalance(accNo, project, department, fd, td).LocalValue * rate;
							for (int i = 0; i < row.ExcludeAccounts.Count; i++)
							{
								if (IsChildAccount(accNo, (string)row.ExcludeAccounts[i]))
								{
									d -= balance.GetBalance((string)row.ExcludeAccounts[i], project, department, fd, td).LocalValue * rate;
								}
							}
						}
						else
						{
							d += myInquiry.GetNetCashFlow(accNo, project, department, fd, td, key).LocalValue * rate;
							for (int i = 0; i < row.ExcludeAccounts.Count; i++)
							{
								if (IsChildAccount(accNo, (string)row.ExcludeAccounts[i]))
								{
									d -= myInquiry.GetNetCashFlow((string)row.ExcludeAccounts[i], project, department, fd, td, key).LocalValue * rate;
								}
							}
						}
					}
					else if (row.Amount == AmountType.Output)
					{
						// Each amount type subtracts the same measure for excluded accounts under
						// this account, so excluded sub accounts are taken out of the parent's
						// figure.
						d += balance.GetBalance(accNo, project, department, fd, td).LocalValue * rate;
						for (int i = 0; i < row.ExcludeAccounts.Count; i++)
						{
							if (IsChildAccount(accNo, (string)row.ExcludeAccounts[i]))
							{
								d -= balance.GetBalance((string)row.ExcludeAccounts[i], project, department, fd, td).LocalValue * rate;
							}
						}
					}
					else if (row.Amount == AmountType.Begin)
					{
						// Begin is the up-to-date balance at the day before the period start; End
						// below is the up-to-date balance at the period end.
						d += balance.GetUpToDateBalance(accNo, project, department, fd.AddDays(-1)).LocalValue * rate;
						for (int i = 0; i < row.ExcludeAccounts.Count; i++)
						{
							if (IsChildAccount(accNo, (string)row.ExcludeAccounts[i]))
							{
								d -= balance.GetUpToDateBalance((string)row.ExcludeAccounts[i], project, department, fd.AddDays(-1)).LocalValue * rate;
							}
						}
					}
					else if (row.Amount == AmountType.End)
					{
						d += balance.GetUpToDateBalance(accNo, project, department, td).LocalValue * rate;
						for (int i = 0; i < row.ExcludeAccounts.Count; i++)
						{
							if (IsChildAccount(accNo, (string)row.ExcludeAccounts[i]))
							{
								d -= balance.GetUpToDateBalance((string)row.ExcludeAccounts[i], project, department, td).LocalValue * rate;
							}
						}
					}
					else
					{
						d += myInquiry.GetNetCashFlow(accNo, project, department, fd, td, key).LocalValue * rate;
						for (int i = 0; i < row.ExcludeAccounts.Count; i++)
						{
							if (IsChildAccount(accNo, (string)row.ExcludeAccounts[i]))
							{
								d -= myInquiry.GetNetCashFlow((string)row.ExcludeAccounts[i], project, department, fd, td, key).LocalValue * rate;
							}
						}
					}
				}
			}
			// Credit-normal rows flip the sign so credit balances print positive.
			if (row.NormalBalance == BalanceType.Credit)
			{
				d = -d;
			}
			return d;
		}

		/// <summary>
		/// True only when accNo is a strict descendant of parentAccNo in the account master. An
		/// account is not its own child, and the walk stops at a null parent or a missing row.
		/// </summary>
		bool IsChildAccount(string parentAccNo, string accNo)
		{
			if (accNo.Equals(parentAccNo, StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			DataRow dr = myInquiry.GLMastTable.Rows.Find(accNo);
			while (dr != null)
			{
				if (dr["AccNo"].ToString().Equals(parentAccNo, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
				if (dr["ParentAccNo"] == DBNull.Value)
				{
					break;
				}
				dr = myInquiry.GLMastTable.Rows.Find(dr["ParentAccNo"]);
			}
			return false;
		}

		/// <summary>
		/// Evaluates a formula row's expression for one column. Each token is replaced by its
		/// number, then the text goes to NumberEvaluator.
		/// </summary>
		decimal GetRowFormulaValue(ValueTable table, int rowIndex, int columnIndex)
		{
			ReportRow row = table.GetRow(rowIndex);
			string exp = row.Formula;
			// Numbers are matched first so they are never read as row names. Bracketed names are
			// runtime variables, letters followed by parentheses are functions, and any other word
			// is a row name. Function arguments may not contain parentheses.
			Regex re = new Regex(@"\d+\.\d+|\b\d+\b|(?'Variable'\[\w*\])|(?'Function'[a-zA-Z]+\([^()]*\))|(?'Row'\w*)", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
			ReportColumn column = table.GetColumn(columnIndex);
			GL.Dimension project = null;
			GL.Dimension department = null;
			GetDimension(column, ref project, ref department);
			DateTime fd = DateTime.Today;
			DateTime td = DateTime.Today;
			GetPeriodDate(column, ref fd, ref td);
			// Matches come from the original formula, while replacement targets the first
			// occurrence of the token's text in the current expression. Every number is written
			// with invariant culture so the evaluator always sees a dot decimal separator.
			for (Match m = re.Match(row.Formula); m.Success; m = m.NextMatch())
			{
				if (m.Groups["Variable"].Length > 0)
				{
					string s = m.Value.Substring(1, m.Value.Length - 2);
					if (myOption.RuntimeVariables.ContainsKey(s))
					{
						exp = exp.Substring(0, exp.IndexOf(m.Value)) + ((decimal)myOption.RuntimeVariables[s]).ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
					}
					else if (myTemplate.RuntimeVariables.IsNameExist(s))
					{
						Variable v = (Variable)myTemplate.RuntimeVariables[s];
						exp = exp.Substring(0, exp.IndexOf(m.Value)) + v.DefaultValue.ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
					}
					else
					{
						AddWarning("Runtime variable: " + s + " in formula row: " + row.Name + " not exist.");
					}
				}
				else if (m.Groups["Row"].Length > 0)
				{
					// A row name becomes that row's total in this column, summed over its leaf
					// lines by GetAmount.
					string rowName = m.Value;
					if (!myTemplate.Rows.IsNameExist(rowName))
					{
						AddWarning("Row name: " + rowName + " in formula row: " + row.Name + " not exist.");
					}
					else
					{
						decimal d = table.GetAmount(rowName, table.GetColumn(columnIndex).Name);
						exp = exp.Substring(0, exp.IndexOf(m.Value)) + d.ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
					}
				}
				else if (m.Groups["Function"].Length > 0)
				{
					// "ar(100,199)" gives func "ar" and arguments "100" and "199". Function names
					// are compared in lower case.
					int pos = m.Value.IndexOf("(");
					string func = m.Value.Substring(0, pos).ToLower(CultureInfo.InvariantCulture);
					string[] parm = m.Value.Substring(pos + 1, m.Value.Length - func.Length - 2).Split(',');
					// profit(...) sums each book's profit over the column period, scaled by the
					// book rate; its arguments are not used.
					if (func.Equals("profit"))
					{
						decimal p = 0;
						foreach (long key in column.AccountBookKeys)
						{
							IAccountBalance balance = new Consolidate.ConsolidateProfile(myDBSetting2, key).AccountBalance;
							decimal rate = 1;
							if (myOption.ConsolidationProfileTable != null)
							{
								DataRow dr = myOption.ConsolidationProfileTable.Rows.Find(key);
								if (dr != null)
								{
									rate = CYDETOR.Data.Convert.ToDecimal(dr["CurrencyRate"]);
								}
							}
							p += balance.CalcProfit(project, department, fd, td).LocalValue * rate;
						}
						exp = exp.Substring(0, exp.IndexOf(m.Value)) + p.ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
					}
					else if (func.Equals("profitb"))
					{
						// profitb(...) is the profit up to the day before the period start, and
						// zero for short-period columns of a monthly balance sheet.
						decimal p = 0;
						foreach (long key in column.AccountBookKeys)
						{
							IAccountBalance balance = new Consolidate.ConsolidateProfile(myDBSetting2, key).AccountBalance;
							decimal rate = 1;
							if (myOption.ConsolidationProfileTable != null)
							{
								DataRow dr = myOption.ConsolidationProfileTable.Rows.Find(key);
								if (dr != null)
								{
									rate = CYDETOR.Data.Convert.ToDecimal(dr["CurrencyRate"]);
								}
							}
							if (myMonthlyBalanceSheet &&
									(column.PeriodType == PeriodType.Month ||
									column.PeriodType == PeriodType.Output ||
									column.PeriodType == PeriodType.Quarter ||
									column.PeriodType == PeriodType.QTD)
									)
							{
								p += 0;
							}
							else
							{
								p += balance.CalcProfit(project, department, fd.AddDays(-1)).LocalValue * rate;
							}
						}
						exp = exp.Substring(0, exp.IndexOf(m.Value)) + p.ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
					}
					else if (func.Equals("cashbegin"))
					{
						// Takes accounts whose SpecialAccType is "SBK" or "SCH" and drops those
						// with children, leaving leaf accounts only.
						DataRow[] drs = myInquiry.GLMastTable.Select("SpecialAccType='SBK' OR SpecialAccType='SCH'");
						for (int i = 0; i < drs.Length; i++)
						{
							if (myInquiry.GLMastTable.Select("ParentAccNo='" + StringHelper.ToSingleQuoteString(drs[i]["AccNo"].ToString()) + "'").Length > 0)
							{
								drs[i] = null;
							}
						}
						decimal d = 0;
						for (int i = 0; i < drs.Length; i++)
						{
							if (drs[i] != null)
							{
								string accNo = drs[i]["AccNo"].ToString();
								DateTime date = fd.AddDays(-1);
								foreach (long key in column.AccountBookKeys)
								{
									IAccountBalance balance = new Consolidate.ConsolidateProfile(myDBSetting2, key).AccountBalance;
									decimal rate = 1;
									if (myOption.ConsolidationProfileTable != null)
									{
										DataRow dr = myOption.ConsolidationProfileTable.Rows.Find(key);
										if (dr != null)
										{
											rate = CYDETOR.Data.Convert.ToDecimal(dr["CurrencyRate"]);
										}
									}
									// When the day before the period is the day before the current
									// fiscal year start, the opening balance is used instead of an
									// up-to-date balance.
									if (date.Equals(TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate.AddDays(-1)))
									{
										d += balance.GetOpeningBalance(accNo, project, department).LocalValue * rate;
									}
									else
									{
										d += balance.GetUpToDateBalance(accNo, project, department, date).LocalValue * rate;
									}
								}
							}
						}
						exp = exp.Substring(0, exp.IndexOf(m.Value)) + d.ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
					}
					else if (func.Equals("cashend"))
					{
						// cashend uses the same leaf account selection, summing up-to-date
						// balances at the column end date.
						DataRow[] drs = myInquiry.GLMastTable.Select("SpecialAccType='SBK' OR SpecialAccType='SCH'");
						for (int i = 0; i < drs.Length; i++)
						{
							if (myInquiry.GLMastTable.Select("ParentAccNo='" + StringHelper.ToSingleQuoteString(drs[i]["AccNo"].ToString()) + "'").Length > 0)
							{
								drs[i] = null;
							}
						}
						decimal d = 0;
						for (int i = 0; i < drs.Length; i++)
						{
							if (drs[i] != null)
							{
								string accNo = drs[i]["AccNo"].ToString();
								foreach (long key in column.AccountBookKeys)
								{
									IAccountBalance balance = new Consolidate.ConsolidateProfile(myDBSetting2, key).AccountBalance;
									decimal rate = 1;
									if (myOption.ConsolidationProfileTable != null)
									{
										DataRow dr = myOption.ConsolidationProfileTable.Rows.Find(key);
										if (dr != null)
										{
											rate = CYDETOR.Data.Convert.ToDecimal(dr["CurrencyRate"]);
										}
									}
									d += balance.GetUpToDateBalance(accNo, project, department, td).LocalValue * rate;
								}
							}
						}
						exp = exp.Substring(0, exp.IndexOf(m.Value)) + d.ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
					}
					else if (func.StartsWith("cf") && parm.Length == 1)
					{
						// cf(acc) gives net cash flow, cfp(acc) positive and cfn(acc) negative
						// cash flow. A three-letter cf name with any other third letter gives
						// zero. A missing account only adds a warning.
						if (!myInquiry.IsAccountExist(parm[0]))
						{
							AddWarning("Account: " + parm[0] + " in formula row: " + row.Name + " not exist.");
						}
						decimal d = 0;
						if (func.Length == 3)
						{
							if (func[2] == 'p')
							{
								foreach (long key in column.AccountBookKeys)
								{
									decimal rate = 1;
									if (myOption.ConsolidationProfileTable != null)
									{
										DataRow dr = myOption.ConsolidationProfileTable.Rows.Find(key);
										if (dr != null)
										{
											rate = CYDETOR.Data.Convert.ToDecimal(dr["CurrencyRate"]);
										}
									}
									d += myInquiry.GetPositiveCashFlow(parm[0], project, department, fd, td, key).LocalValue * rate;
								}
							}
							else if (func[2] == 'n')
							{
								foreach (long key in column.AccountBookKeys)
								{
									decimal rate = 1;
									if (myOption.ConsolidationProfileTable != null)
									{
										DataRow dr = myOption.ConsolidationProfileTable.Rows.Find(key);
										if (dr != null)
										{
											rate = CYDETOR.Data.Convert.ToDecimal(dr["CurrencyRate"]);
										}
									}
									d += myInquiry.GetNegativeCashFlow(parm[0], project, department, fd, td, key).LocalValue * rate;
								}
							}
						}
						else
						{
							foreach (long key in column.AccountBookKeys)
							{
								decimal rate = 1;
								if (myOption.ConsolidationProfileTable != null)
								{
									DataRow dr = myOption.ConsolidationProfileTable.Rows.Find(key);
									if (dr != null)
									{
										rate = CYDETOR.Data.Convert.ToDecimal(dr["CurrencyRate"]);
									}
								}
								d += myInquiry.GetNetCashFlow(parm[0], project, department, fd, td, key).LocalValue * rate;
							}
						}
						exp = exp.Substring(0, exp.IndexOf(m.Value)) + d.ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
					}
					else if (func.Length == 3)
					{
						// Other three-letter functions pick an account set by their first two
						// letters (at: account type, ar: account range, rc: report category) and a
						// measure by the third letter: b begin balance, e end balance, d period
						// movement.
						DataTable dt = null;
						if (func.StartsWith("at") && parm.Length == 1)
						{
							if (!myInquiry.IsAccountTypeExist(parm[0]))
							{
								AddWarning("Account type: " + parm[0] + " in formula row: " + row.Name + " not exist.");
							}
							dt = myInquiry.GetAccountTypeAccounts(parm[0]);
						}
						else if (func.StartsWith("ar") && parm.Length == 2)
						{
							// ar(,) with both arguments empty selects every account in the master.
							if (parm[0].Length == 0 && parm[1].Length == 0)
							{
								dt = myInquiry.GLMastTable.Copy();
							}
							else
							{
								if (!myInquiry.IsAccountExist(parm[0]))
								{
									AddWarning("Account: " + parm[0] + " in formula row: " + row.Name + " not exist.");
								}
								if (!myInquiry.IsAccountExist(parm[1]))
								{
									AddWarning("Account: " + parm[1] + " in formula row: " + row.Name + " not exist.");
								}
								dt = myInquiry.GetAccounts(parm[0], parm[1]);
							}
						}
						else if (func.StartsWith("rc") && parm.Length == 1)
						{
							if (!myInquiry.IsReportCategoryExist(parm[0]))
							{
								AddWarning("Report category: " + parm[0] + " in formula row: " + row.Name + " not exist.");
							}
							dt = myInquiry.GetReportCategoryAccounts(parm[0]);
						}
						if (dt != null)
						{
							// Only the set's accounts with no parent account are summed.
							DataRow[] drs = dt.Select("ParentAccNo is null OR ParentAccNo=''");
							decimal d = 0;
							for (int i = 0; i < drs.Length; i++)
							{
								string accNo = drs[i]["AccNo"].ToString();
								foreach (long key in column.AccountBookKeys)
								{
									IAccountBalance balance = new Consolidate.ConsolidateProfile(myDBSetting2, key).AccountBalance;
									decimal rate = 1;
									if (myOption.ConsolidationProfileTable != null)
									{
										DataRow dr = myOption.ConsolidationProfileTable.Rows.Find(key);
										if (dr != null)
										{
											rate = CYDETOR.Data.Convert.ToDecimal(dr["CurrencyRate"]);
										}
									}
									// In a monthly balance sheet short-period column, e and d give
									// the period movement and b gives zero.
									if (myMonthlyBalanceSheet &&
										(column.PeriodType == PeriodType.Month ||
										column.PeriodType == PeriodType.Output ||
										column.PeriodType == PeriodType.Quarter ||
										column.PeriodType == PeriodType.QTD)
										)
									{
										if (func[2] == 'e' || func[2] == 'd')
										{
											d += balance.GetBalance(accNo, project, department, fd, td).LocalValue * rate;
										}
									}
									else
									{
										if (func[2] == 'b')
										{
											d += balance.GetUpToDateBalance(accNo, project, department, fd.AddDays(-1)).LocalValue * rate;
										}
										else if (func[2] == 'e')
										{
											d += balance.GetUpToDateBalance(accNo, project, department, td).LocalValue * rate;
										}
										else if (func[2] == 'd')
										{
											d += balance.GetBalance(accNo, project, department, fd, td).LocalValue * rate;
										}
									}
								}
							}
							exp = exp.Substring(0, exp.IndexOf(m.Value)) + d.ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
						}
					}
				}
			}
			// A formula that fails to evaluate, for example because an unknown name was left in
			// it, yields 0 rather than an error.
			decimal result = 0;
			try
			{
				new NumberEvaluator().Evaluate(exp, ref result);
			}
			catch (Exception)
            {
            }
			if (row.NormalBalance == BalanceType.Credit)
			{
				result = -result;
			}
			return result;
		}

		/// <summary>
		/// Expression values go to account lines (skipping parent lines unless parents show
		/// amounts) and formula rows; other row types keep their cell null.
		/// </summary>
		void SetExpressionValue(ValueTable table, int rowIndex, int columnIndex)
		{
			ReportRow row = table.GetRow(rowIndex);
			if (row.Type == RowType.Account)
			{
				GLAccount account = table.GetAccount(rowIndex);
				if (myTemplate.ShowAmountInParentAcc || account == null || !account.HasChild)
				{
					table[rowIndex, columnIndex] = GetColumnExpressionValue(table, rowIndex, columnIndex);
				}
			}
			else if (row.Type == RowType.Formula)
			{
				table[rowIndex, columnIndex] = GetColumnExpressionValue(table, rowIndex, columnIndex);
			}
		}

		/// <summary>
		/// Returns false when the expression names a column to the right of this one, either
		/// directly or as Row@Column, which tells CreateValueTable to defer this column.
		/// </summary>
		bool CheckExpressionColumn(ValueTable table, int columnIndex)
		{
			ReportColumn column = table.GetColumn(columnIndex);
			string exp = column.Expression;
			Regex re = new Regex(@"\d+\.\d+|\b\d+\b|(?'Variable'\[\w*\])|(?'Row'\w*@\w*)|(?'Column'\w*)", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
			for (Match m = re.Match(column.Expression); m.Success; m = m.NextMatch())
			{
				if (m.Groups["Row"].Length > 0)
				{
					int index = m.Value.IndexOf('@');
					string s1 = m.Value.Substring(0, index);
					string s2 = m.Value.Substring(index + 1);
					int col = -1;
					for (int i = 0; i < table.ColumnCount; i++)
					{
						if (String.Compare(s2, table.GetColumn(i).Name, true, CultureInfo.InvariantCulture) == 0)
						{
							col = i;
							break;
						}
					}
					if (col != -1 && col > columnIndex)
					{
						return false;
					}
				}
				else if (m.Groups["Column"].Length > 0)
				{
					string s = m.Value;
					int col = -1;
					for (int i = 0; i < table.ColumnCount; i++)
					{
						if (String.Compare(s, table.GetColumn(i).Name, true, CultureInfo.InvariantCulture) == 0)
						{
							col = i;
							break;
						}
					}
					if (col != -1 && col > columnIndex)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Evaluates a column expression for one line. Row@Column tokens take a template row's
		/// total from another column, bare names take this line's value in the named column, and
		/// bracketed names take runtime variables.
		/// </summary>
		decimal GetColumnExpressionValue(ValueTable table, int rowIndex, int columnIndex)
		{
			ReportColumn column = table.GetColumn(columnIndex);
			string exp = column.Expression;
			Regex re = new Regex(@"\d+\.\d+|\b\d+\b|(?'Variable'\[\w*\])|(?'Row'\w*@\w*)|(?'Column'\w*)", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
			for (Match m = re.Match(column.Expression); m.Success; m = m.NextMatch())
			{
				if (m.Groups["Variable"].Length > 0)
				{
					string s = m.Value.Substring(1, m.Value.Length - 2);
					if (myOption.RuntimeVariables.ContainsKey(s))
					{
						exp = exp.Substring(0, exp.IndexOf(m.Value)) + ((decimal)myOption.RuntimeVariables[s]).ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
					}
					else if (myTemplate.RuntimeVariables.IsNameExist(s))
					{
						Variable v = (Variable)myTemplate.RuntimeVariables[s];
						exp = exp.Substring(0, exp.IndexOf(m.Value)) + v.DefaultValue.ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
					}
					else
					{
						AddWarning("Runtime variable: " + s + " in expression column: " + column.Name + " not exist.");
					}
				}
				else if (m.Groups["Row"].Length > 0)
				{
					// "Sales@Actual" reads the total of row Sales in column Actual; an unknown row
					// or column only adds a warning.
					int index = m.Value.IndexOf('@');
					string s1 = m.Value.Substring(0, index);
					string s2 = m.Value.Substring(index + 1);
					if (!myTemplate.Rows.IsNameExist(s1))
					{
						AddWarning("Row name: " + s1 + " in expression column: " + column.Name + " not exist.");
					}
					else if (!myTemplate.Columns.IsNameExist(s2))
					{
						AddWarning("Column name: " + s2 + " in expression column: " + column.Name + " not exist.");
					}
					else
					{
						decimal d = table.GetAmount(s1, s2);
						exp = exp.Substring(0, exp.IndexOf(m.Value)) + d.ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
					}
				}
				else if (m.Groups["Column"].Length > 0)
				{
					// A same-line value that is not a decimal, such as an empty or description
					// cell, counts as 0.
					string s = m.Value;
					int col = -1;
					for (int i = 0; i < table.ColumnCount; i++)
					{
						if (String.Compare(s, table.GetColumn(i).Name, true, CultureInfo.InvariantCulture) == 0)
						{
							col = i;
							break;
						}
					}
					if (col != -1)
					{
						object val = table[rowIndex, col];
						decimal d = 0;
						if (val is decimal)
						{
							d = (decimal)val;
						}
						exp = exp.Substring(0, exp.IndexOf(m.Value)) + d.ToString(CultureInfo.InvariantCulture) + exp.Substring(exp.IndexOf(m.Value) + m.Value.Length);
					}
					else
					{
						AddWarning("Column name: " + s + " in expression column: " + column.Name + " not exist.");
					}
				}
			}
			// Evaluation failures are swallowed and give 0.
			decimal result = 0;
			try
			{
				new NumberEvaluator().Evaluate(exp, ref result);
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Builds the model without monthly balance sheet behaviour.
		/// </summary>
		public ReportModel GenerateReport(ReportSetting template, ReportOption option)
		{
			return this.GenerateReport(template, option, false);
		}

		public ReportModel GenerateReport(ReportSetting template, ReportOption option, bool monthlyBalanceSheet)
		{
			if (template == null)
			{
				throw new ArgumentNullException("template");
			}
			if (option == null)
			{
				throw new ArgumentNullException("option");
			}

			// These fields must be set before anything else because every helper below reads them.
			myTemplate = template;
			myOption = option;
			myMonthlyBalanceSheet = monthlyBalanceSheet;
			myCurrencySymbol = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetCurrencySymbol(myOption.CurrencyCode);

			// Caches are keyed by names from the template, so they are cleared to keep one run's
			// styles and filters out of the next.
			Warnings.Clear();
			myTextStyles.Clear();
			myDimensions.Clear();

			ReportModel model = new ReportModel();
			model.Landscape = template.Landscape;
			model.Margins = new Margins(template.LeftMargin, template.RightMargin, template.TopMargin, template.BottomMargin);
			model.PageWidth = model.Landscape ? template.PaperHeight : template.PaperWidth;
			model.PageHeight = model.Landscape ? template.PaperWidth : template.PaperHeight;
			// The page is widened to fit the columns. Margins 100 + 100 and two columns of skip 20
			// and width 300 need 840; a page width of 800 becomes 850.
			int width = template.LeftMargin + template.RightMargin;
			foreach (ReportColumn column in template.Columns)
			{
				width += (column.SkipSpace + column.Width);
			}
			if (model.PageWidth < width)
			{
				model.PageWidth = width + 10;
			}
			model.Header = GetPageInfo(template.Header);
			model.Footer = GetPageInfo(template.Footer);
			// Titles start at a fixed top and the column header starts a fixed gap below the last
			// title line.
			model.TitleTop = 130;
			int top = model.TitleTop;
			foreach (Title title in template.Titles)
			{
				TextLine tl = GetTitleTextLine(title, template.TitleAlignLeft);
				model.Titles.Add(tl);
				top += tl.Height;
			}
			model.ColumnTop = top + 130;
			InitTable(model.Table);

			int top1 = model.ColumnTop;
			// Warns when the column header rows would end below the page height less a fixed
			// allowance.
			int page = model.PageHeight - 60;
			foreach (ColumnHeaderRow item in model.Table.ColumnHeaderRows)
			{
				top1 += item.Height;
			}
			if (top1 > page)
			{
				AddWarning("Page header height exceeds page height.");
			}
			model.ReportFooterNewPage = template.NotesNewPage;
			if (template.Notes.Length > 0)
			{
				model.ReportFooter.Add(new TextLine(template.Notes, 100, true, 0, null));
			}
			return model;
		}

		/// <summary>
		/// Builds the model with monthly balance sheet behaviour off and converts it into an
		/// XtraReport using the first setting.
		/// </summary>
		public XtraReport GenerateXtraReport(ReportSetting template, ReportOption option)
		{
			if (template == null)
			{
				throw new ArgumentNullException("template");
			}
			if (option == null)
			{
				throw new ArgumentNullException("option");
			}
			ReportModel model = this.GenerateReport(template, option);
			return XtraReportUtil.BuildReport(myDBSetting, model);
		}

		#region Class FiscalYear

		/// <summary>
		/// Copy of the fiscal year table with each year given a sequential number and split into
		/// quarters, answering date, year and quarter lookups. A date outside every fiscal year
		/// throws DateOutOfRangeException.
		/// </summary>
		class FiscalYear
		{
			DataTable myYears;
			DataTable myQuarters;

			public FiscalYear(CYDETOR.Data.DBSetting dbSetting)
			{
				myYears = new DataTable();
				myYears.Columns.Add("Year", typeof(int));
				myYears.Columns.Add("FromDate", typeof(DateTime));
				myYears.Columns.Add("ToDate", typeof(DateTime));
				myYears.Columns.Add("FiscalYearName", typeof(string));
				myYears.PrimaryKey = new DataColumn[] { myYears.Columns[0] };

				// Years are numbered from the calendar year of the earliest period's end date,
				// then counted up by one, so periods Apr 2020–Mar 2021 and Apr 2021–Mar 2022
				// become 2021 and 2022.
				DataTable table = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting).GetFiscalYearTableCopy();
				table.DefaultView.Sort = "FromDate";
				int year = 0;
				foreach (DataRowView drv in table.DefaultView)
				{
					if (year == 0)
					{
						year = ((DateTime)drv["ToDate"]).Year;
					}
					myYears.Rows.Add(new object[] { year, drv["FromDate"], drv["ToDate"], drv["FiscalYearName"] });
					year++;
				}
				myYears.AcceptChanges();

				myQuarters = new DataTable();
				myQuarters.Columns.Add("Year", typeof(int));
				myQuarters.Columns.Add("Quarter", typeof(int));
				myQuarters.Columns.Add("FromDate", typeof(DateTime));
				myQuarters.Columns.Add("ToDate", typeof(DateTime));
				myQuarters.PrimaryKey = new DataColumn[] { myQuarters.Columns[0], myQuarters.Columns[1] };

				foreach (DataRow dr in myYears.Rows)
				{
					year = (int)dr["Year"];
					DateTime fd = (DateTime)dr["FromDate"];
					DateTime td = (DateTime)dr["ToDate"];

					// Counts the months from the start while the monthly step stays on or before
					// the end: a 1 Jan to 31 Dec year counts 12.
					DateTime d = fd;
					int months = 0;
					while (d <= td)
					{
						d = d.AddMonths(1);
						++months;
					}
					// Quarter length is a quarter of the month count, rounded down. 12 months give
					// four quarters of 3; 18 months give four of 4 and a fifth of 2; fewer than 4
					// months give a single quarter.
					int quarterMonth = months / 4;
					if (quarterMonth == 0)
					{
						quarterMonth = months;
					}
					int q = 1;
					while (months > 0)
					{
						int m = months > quarterMonth ? quarterMonth : months;
						myQuarters.Rows.Add(new object[] { year, q++, fd, fd.AddMonths(m).AddDays(-1) });
						fd = fd.AddMonths(m);
						months -= m;
					}
				}
				myQuarters.AcceptChanges();
			}

			/// <summary>
			/// Returns a fiscal year's start and end; an unknown year number throws.
			/// </summary>
			public void GetDate(int fiscalYear, ref DateTime fromDate, ref DateTime toDate)
			{
				DataRow dr = myYears.Rows.Find(fiscalYear);
				if (dr != null)
				{
					fromDate = (DateTime)dr["FromDate"];
					toDate = (DateTime)dr["ToDate"];
				}
				else
				{
					throw new DateOutOfRangeException();
				}
			}

			/// <summary>
			/// Returns one quarter's start and end by year and quarter number; an unknown pair
			/// throws.
			/// </summary>
			public void GetDate(int fiscalYear, int quarter, ref DateTime fromDate, ref DateTime toDate)
			{
				DataRow dr = myQuarters.Rows.Find(new object[] { fiscalYear, quarter });
				if (dr != null)
				{
					fromDate = (DateTime)dr["FromDate"];
					toDate = (DateTime)dr["ToDate"];
				}
				else
				{
					throw new DateOutOfRangeException();
				}
			}

			/// <summary>
			/// Shifts by q quarters from the given quarter in table order. Quarter 1 of 2021 with q
			/// = -1 gives the last quarter of 2020; a shift past either end of the table throws.
			/// </summary>
			public void GetDate(int fiscalYear, int quarter, int q, ref DateTime fromDate, ref DateTime toDate)
			{
				bool found = false;
				for (int i = 0; i < myQuarters.Rows.Count; i++)
				{
					if (fiscalYear == (int)myQuarters.Rows[i]["Year"] && quarter == (int)myQuarters.Rows[i]["Quarter"])
					{
						i += q;
						if (i < 0 || i >= myQuarters.Rows.Count)
						{
							break;
						}
						fromDate = (DateTime)myQuarters.Rows[i]["FromDate"];
						toDate = (DateTime)myQuarters.Rows[i]["ToDate"];
						found = true;
						break;
					}
				}
				if (!found)
				{
					throw new DateOutOfRangeException();
				}
			}

			/// <summary>
			/// Returns the sequential year number whose range contains the date; a date outside
			/// every range throws.
			/// </summary>
			public int GetFiscalYear(DateTime date)
			{
				foreach (DataRow dr in myYears.Rows)
				{
					DateTime fd = (DateTime)dr["FromDate"];
					DateTime td = (DateTime)dr["ToDate"];
					if (date >= fd && date <= td)
					{
						return (int)dr["Year"];
					}
				}
				throw new DateOutOfRangeException();
			}

			/// <summary>
			/// Unlike the other lookups, a date outside every range returns its calendar year as
			/// text instead of throwing.
			/// </summary>
			public string GetFiscalYearName(DateTime date)
			{
				foreach (DataRow dr in myYears.Rows)
				{
					DateTime fd = (DateTime)dr["FromDate"];
					DateTime td = (DateTime)dr["ToDate"];
					if (date >= fd && date <= td)
					{
						return dr["FiscalYearName"].ToString();
					}
				}
				return date.Year.ToString();
			}

			/// <summary>
			/// Finds the quarter whose range holds the date and returns its year and quarter
			/// number; a date outside every quarter throws.
			/// </summary>
			public void GetQuarter(DateTime date, ref int fiscalYear, ref int quarter)
			{
				foreach (DataRow dr in myQuarters.Rows)
				{
					DateTime fd = (DateTime)dr["FromDate"];
					DateTime td = (DateTime)dr["ToDate"];
					if (date >= fd && date <= td)
					{
						fiscalYear = (int)dr["Year"];
						quarter = (int)dr["Quarter"];
						return;
					}
				}
				throw new DateOutOfRangeException();
			}
		}

		#endregion

		#region Class GLAccount

		/// <summary>
		/// One account line of the grid. Level is its depth in the account tree shown for the row,
		/// and HasChild marks lines whose sub accounts were listed below them.
		/// </summary>
		class GLAccount
		{
			public string AccNo;
			public string Description;
			public string Description2;
			public string CurrencyCode;
			public int Level;
			public bool HasChild;
			public GLAccount(string accNo, string description, string description2, string currencyCode,
				int level, bool hasChild)
			{
				AccNo = accNo;
				Description = description;
				Description2 = description2;
				CurrencyCode = currencyCode;
				Level = level;
				HasChild = hasChild;
			}
		}

		#endregion

		#region Class ValueTable

		/// <summary>
		/// The value grid: one line per template row, or per selected account for account rows, by
		/// one column per template column. Each line is a three-item array of template row, account
		/// and subtotal parent; cells stay null until filled.
		/// </summary>
		class ValueTable
		{
			ArrayList myRows;
			ArrayList myColumns;
			object[][] myTable;

			/// <summary>
			/// Selects and orders the account lines of every account row, keyed case-insensitively
			/// by row name. Each entry holds two parallel lists: the line's account, and the parent
			/// account for generated subtotal lines.
			/// </summary>
			static Hashtable GetRowAccounts(ReportSetting template, StringCollection warnings, AccountInquiry inquiry)
			{
				Hashtable ht = System.Collections.Specialized.CollectionsUtil.CreateCaseInsensitiveHashtable();
				foreach (ReportRow row in template.Rows)
				{
					if (row.Type == RowType.Account)
					{
						DataTable dt;
						// The account set is chosen in this order: account type, report category,
						// cash flow category, every account when both range ends are empty, else
						// the account range. Missing names add warnings but the lookup still runs.
						if (row.AccountType.Length > 0)
						{
							if (!inquiry.IsAccountTypeExist(row.AccountType))
							{
								warnings.Add("Account type: " + row.AccountType + " in row: " + row.Name + " not exist.");
							}
							dt = inquiry.GetAccountTypeAccounts(row.AccountType);
						}
						else if (row.ReportCategory.Length > 0)
						{
							if (!inquiry.IsReportCategoryExist(row.ReportCategory))
							{
								warnings.Add("Report category: " + row.ReportCategory + " in row: " + row.Name + " not exist.");
							}
							dt = inquiry.GetReportCategoryAccounts(row.ReportCategory);
						}
						else if (row.CashFlowCategory != CashFlowCategory.None)
						{
							// Cash flow categories are passed to the inquiry as one-letter codes;
							// Operating is the default for any category besides Investing and
							// Financing.
							string s = "O";
							if (row.CashFlowCategory == CashFlowCategory.Investing)
							{
								s = "I";
							}
							else if (row.CashFlowCategory == CashFlowCategory.Financing)
							{
								s = "F";
							}
							dt = inquiry.GetCashFlowCategoryAccounts(s);
						}
						else if (row.AccountFrom.Length == 0 && row.AccountTo.Length == 0)
						{
							dt = inquiry.GLMastTable.Copy();
						}
						else
						{
							if (!inquiry.IsAccountExist(row.AccountFrom))
							{
								warnings.Add("From account: " + row.AccountFrom + " in row: " + row.Name + " not exist.");
							}
							if (!inquiry.IsAccountExist(row.AccountTo))
							{
								warnings.Add("To account: " + row.AccountTo + " in row: " + row.Name + " not exist.");
							}
							dt = inquiry.GetAccounts(row.AccountFrom, row.AccountTo);
						}
						ArrayList excludes = new ArrayList();
						for (int k = 0; k < row.ExcludeAccounts.Count; k++)
						{
							excludes.Add(row.ExcludeAccounts[k]);
						}
						// Accounts named in the row's exclude list are removed from the set before
						// any line is built.
						inquiry.ExcludeAccounts(dt, (string[])(excludes.ToArray(typeof(string))));

						string additionFilter = "";
						if (row.RowFilter is FixedAssetFilter)
						{
							additionFilter = " AND (SpecialAccType IS NULL OR SpecialAccType<>'SAD')";
						}

						string sort = "";
						if (row.Sorting == SortMode.AccNo)
						{
							sort = "AccNo";
						}
						else if (row.Sorting == SortMode.Description)
						{
							sort = "Description";
						}
						ArrayList ary = new ArrayList();
						ArrayList ary2 = new ArrayList();
						if (row.ShowAccount == ShowAccountMode.Both)
						{
							// Both mode lists the account tree depth first down to the row level;
							// a level of 0 is treated as 1000, in effect no limit.
							AddAccounts(ary, ary2, dt, null, 0, (row.Level == 0) ? 1000 : row.Level,
								template.DebtorLevel, template.CreditorLevel, additionFilter, sort, template.ShowAmountInParentAcc);
						}
						else if (row.ShowAccount == ShowAccountMode.Leaf)
						{
							// Leaf mode lists accounts without children in the set. When the
							// debtor or creditor level is 1, the "SDR" or "SCR" accounts are
							// filtered out.
							string filter = "";
							if (row.RowFilter is FixedAssetFilter)
							{
								filter = "(SpecialAccType IS NULL OR SpecialAccType<>'SAD')";
							}
							if (template.DebtorLevel == 1)
							{
								if (filter.Length > 0)
								{
									filter += " AND ";
								}
								filter += "(SpecialAccType IS NULL OR SpecialAccType<>'SDR')";
							}
							if (template.CreditorLevel == 1)
							{
								if (filter.Length > 0)
								{
									filter += " AND ";
								}
								filter += "(SpecialAccType IS NULL OR SpecialAccType<>'SCR')";
							}
							DataView dv = new DataView(dt, filter, sort, DataViewRowState.CurrentRows);
							// "SDC" and "SCC" accounts at level 1 are listed even when they have
							// children, unless their parent carries one of the same two codes;
							// every other account is listed only when no account in the set names
							// it as parent.
							foreach (DataRowView drv in dv)
							{
								string type =  drv["SpecialAccType"].ToString();
								if ((template.DebtorLevel == 1 && type == "SDC") ||
									(template.CreditorLevel == 1 && type == "SCC"))
								{
									DataRow dr = inquiry.GLMastTable.Rows.Find(drv["ParentAccNo"]);
									bool valid = true;
									if (dr != null)
									{
										if (dr["SpecialAccType"].ToString() == "SDC" ||
											dr["SpecialAccType"].ToString() == "SCC")
										{
											valid = false;
										}
									}
									if (valid)
									{
										ary.Add(new GLAccount(drv["AccNo"].ToString(), drv["Description"].ToString(), 
											drv["Desc2"].ToString(), drv["CurrencyCode"].ToString(), 0, false));
										ary2.Add(null);
									}
								}
								else if (dt.Select("ParentAccNo='" + StringHelper.ToSingleQuoteString(drv["AccNo"].ToString()) + "'").Length == 0)
								{
									ary.Add(new GLAccount(drv["AccNo"].ToString(), drv["Description"].ToString(),
										drv["Desc2"].ToString(), drv["CurrencyCode"].ToString(), 0, false));
									ary2.Add(null);
								}
							}
						}
						else
						{
							// Other modes list top-level accounts. In Sub mode, a top-level
							// account with children is replaced by its direct children.
							DataRow[] drs = dt.Select("(ParentAccNo is null OR ParentAccNo='')" + additionFilter, sort);
							for (int i = 0; i < drs.Length; i++)
							{
								DataRow[] drs2 = new DataRow[0];
								if (row.ShowAccount == ShowAccountMode.Sub)
								{
									drs2 = dt.Select("ParentAccNo='" + StringHelper.ToSingleQuoteString(drs[i]["AccNo"].ToString()) + "'" + additionFilter, sort);
								}
								if (drs2.Length == 0)
								{
									ary.Add(new GLAccount(drs[i]["AccNo"].ToString(), drs[i]["Description"].ToString(),
										drs[i]["Desc2"].ToString(), drs[i]["CurrencyCode"].ToString(), 0, false));
									ary2.Add(null);
								}
								for (int j = 0; j < drs2.Length; j++)
								{
									ary.Add(new GLAccount(drs2[j]["AccNo"].ToString(), drs2[j]["Description"].ToString(),
										drs2[j]["Desc2"].ToString(), drs2[j]["CurrencyCode"].ToString(), 0, false));
									ary2.Add(null);
								}
							}
						}
						ht.Add(row.Name, new object[] { ary, ary2 });
					}
				}
				return ht;
			}

			/// <summary>
			/// Adds the accounts under parentAccNo, with null parent meaning top level, depth
			/// first. It returns the number of direct children found, which the caller uses to set
			/// HasChild on the parent.
			/// </summary>
			static int AddAccounts(ArrayList ary, ArrayList ary2, DataTable accounts, string parentAccNo, int level, int maxLevel,
				int debtorLevel, int creditorLevel, string filter, string sort, bool showAmountInParentAcc)
			{
				string tmp;
				if (parentAccNo == null)
				{
					tmp = "(ParentAccNo is null OR ParentAccNo='')" + filter;
				}
				else
				{
					tmp = "ParentAccNo='" + StringHelper.ToSingleQuoteString(parentAccNo) + "'" + filter;
				}
				DataRow[] drs = accounts.Select(tmp, sort);
				for (int i = 0; i < drs.Length; i++)
				{
					GLAccount a = new GLAccount(drs[i]["AccNo"].ToString(), drs[i]["Description"].ToString(), 
						drs[i]["Desc2"].ToString(), drs[i]["CurrencyCode"].ToString(), level, false);
					ary.Add(a);
					ary2.Add(null);
					string tp = drs[i]["SpecialAccType"].ToString();
					// Descent stops when the next level reaches its limit: debtorLevel for "SDC"
					// accounts, creditorLevel for "SCC", maxLevel otherwise. With maxLevel 2,
					// levels 0 and 1 are listed and grandchildren are not.
					if ((tp == "SDC" && level + 1 >= debtorLevel) ||
						(tp == "SCC" && level + 1 >= creditorLevel) ||
						(tp != "SDC" && tp != "SCC" && level + 1 >= maxLevel))
					{
						continue;
					}
					// Unless parents show their own amounts, a subtotal line with a null account
					// and the parent as second account is appended after the children, so
					// SetPeriodRangeValue can sum the lines above it.
					if (AddAccounts(ary, ary2, accounts, drs[i]["AccNo"].ToString(), level + 1, maxLevel, debtorLevel, creditorLevel, filter, sort, showAmountInParentAcc) > 0)
					{
						a.HasChild = true;
						if (!showAmountInParentAcc)
						{
							ary.Add(null);
							ary2.Add(a);
						}
					}
				}
				return drs.Length;
			}

			/// <summary>
			/// Raw cell access: strings for descriptions, decimals for amounts, null when nothing
			/// was set.
			/// </summary>
			public object this[int rowIndex, int columnIndex]
			{
				get { return myTable[rowIndex][columnIndex]; }
				set { myTable[rowIndex][columnIndex] = value; }
			}

			public int RowCount { get { return myRows.Count; } }
			public int ColumnCount { get { return myColumns.Count; } }

			/// <summary>
			/// Lines follow template row order, and account rows expand in the order GetRowAccounts
			/// produced.
			/// </summary>
			public ValueTable(ReportSetting template, StringCollection warnings, AccountInquiry inquiry)
			{
				myRows = new ArrayList();
				myColumns = new ArrayList(template.Columns);
				Hashtable ht = GetRowAccounts(template, warnings, inquiry);
				foreach (ReportRow row in template.Rows)
				{
					if (row.Type == RowType.Account)
					{
						object[] pair = (object[])ht[row.Name];
						ArrayList accounts = (ArrayList)pair[0];
						ArrayList accounts2 = (ArrayList)pair[1];
						for (int i = 0; i < accounts.Count; i++)
						{
							myRows.Add(new object[] { row, accounts[i], accounts2[i] });
						}
					}
					else
					{
						myRows.Add(new object[] { row, null, null });
					}
				}
				myTable = new object[myRows.Count][];
				for (int i = 0; i < myRows.Count; i++)
				{
					myTable[i] = new object[myColumns.Count];
				}
			}

			/// <summary>
			/// Sums a template row's decimal cells in the named column over its lines, skipping
			/// subtotal lines and parent lines with children so each leaf is counted once. An
			/// unknown column or row gives 0.
			/// </summary>
			public decimal GetAmount(string row, string column)
			{
				int columnIndex = -1;
				for (int i = 0; i < myColumns.Count; i++)
				{
					if (String.Compare(column, GetColumn(i).Name, true, CultureInfo.InvariantCulture) == 0)
					{
						columnIndex = i;
						break;
					}
				}
				if (columnIndex == -1)
				{
					return 0;
				}
				decimal d = 0;
				for (int i = 0; i < myRows.Count; i++)
				{
					if (GetRow(i).Type == RowType.Account && GetAccount(i) == null)
					{
						continue;
					}
					if (GetAccount(i) != null && GetAccount(i).HasChild)
					{
						continue;
					}
					if (String.Compare(row, GetRow(i).Name, true, CultureInfo.InvariantCulture) == 0)
					{
						if (myTable[i][columnIndex] is decimal)
						{
							d += (decimal)myTable[i][columnIndex];
						}
					}
				}
				return d;
			}

			/// <summary>
			/// Line accessors: the template row, the line's account, and the subtotal parent
			/// account (null except on generated subtotal lines).
			/// </summary>
			public ReportRow GetRow(int rowIndex) { return ((object[])myRows[rowIndex])[0] as ReportRow; }

			public ReportColumn GetColumn(int columnIndex) { return myColumns[columnIndex] as ReportColumn; }

			public GLAccount GetAccount(int rowIndex) { return ((object[])myRows[rowIndex])[1] as GLAccount; }

			public GLAccount GetAccount2(int rowIndex) { return ((object[])myRows[rowIndex])[2] as GLAccount; }
		}

		#endregion
	}
}
