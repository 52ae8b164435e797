/*
 * Builds ReportSetting definitions for trial balance, balance sheet, profit and loss, cash flow
 * and group statement reports from the user's report options. Each public Create method copies
 * paper size and margins and the text styles, then adds the page header and titles. It then calls
 * AddColumns, which creates the amount columns from a format specification and fits their widths
 * to the page, and finally adds account, heading and formula rows. Account-type sections come from
 * AddAccTypeGroup, which returns a signed formula over the subtotal rows it added so the caller
 * can build total rows from it. Text styles must be copied first, because headers, columns and
 * rows look their styles up by name; account lookups read the GL master and account type tables of
 * the one AccountInquiry the factory holds.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;
using System.Text;
using ReportSetting = CYDETOR.TelroNex.GL.FinancialReport.Model.ReportSetting;
using Convert = System.Convert;

namespace CYDETOR.TelroNex.GL.FinancialReport.Util
{
	/// <summary>
	/// An instance is bound to one database setting; the static helpers work only on the
	/// ReportSetting being built, while the instance methods also read account data through the
	/// fields below.
	/// </summary>
	public class ReportFactory
	{
		/// <summary>
		/// Database setting used for the currency symbol query, the decimal settings and the
		/// DataHelper account-group tables.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Built once per factory; its GLMastTable and AccTypeTable are searched with Select and
		/// Rows.Find, and Rows.Find needs those tables to carry primary keys on account number and
		/// account type.
		/// </summary>
		private AccountInquiry myInquiry;
        /// <summary>
        /// Source of user-customised label text read by GetText, which falls back to the localized
        /// string.
        /// </summary>
        private FRCustomText myFRCustomText;

		/// <summary>
		/// Rejects a null setting before any helper is created, since every helper below is built
		/// from it.
		/// </summary>
		public ReportFactory(DBSetting dbSetting)
		{
			if (dbSetting == null)
			{
				throw new ArgumentNullException("setting");
			}
			myDBSetting = dbSetting;
			// Later code reads this inquiry's tables but never reloads them, so every report built
			// by this factory sees the same account data.
			myInquiry = AccountInquiry.Create(myDBSetting);
            myFRCustomText = new FRCustomText(myDBSetting);
		}

		/// <summary>
		/// Copies each style into a new TextStyle rather than adding the option's own objects, so
		/// the font-size reductions made later by AddColumns act on these new objects and not on
		/// the entries of the option's collection.
		/// </summary>
		private static void AddTextStyles(ReportSetting rs, UniqueCollection textStyles)
		{
			foreach (TextStyle ts in textStyles)
			{
				rs.TextStyles.Add(new TextStyle(ts.Name, ts.Font, ts.ForeColor, ts.BackColor));
			}
		}

		/// <summary>
		/// Builds the page header from three flags; when all three are off, Header is left unset.
		/// </summary>
		private static void AddHeader(ReportSetting rs, bool showPageNo, bool showDateTime, bool showUserID)
		{
			if (!showPageNo && !showDateTime && !showUserID)
			{
				return;
			}
			string left = "";
			string right = "";
			if (showPageNo)
			{
				right = Localizer.GetString(FinancialReportStringId.PageXOfY);
			}
			if (showDateTime)
			{
				left = "#Date #Time";
			}
			if (showUserID)
			{
				if (left.Length > 0)
				{
					left += "\n#User";
				}
				else
				{
					left = "#User";
				}
			}
			// Example: date/time and user on, page number off gives "&L#Date #Time" + newline +
			// "#User&C&R"; the section between &C and &R is always empty.
			rs.Header = "&L" + left + "&C&R" + right;
		}

		/// <summary>
		/// Adds the title lines, then one Title3 line each for the project and department
		/// selection; title1 and title2 must not be null because their Length is read.
		/// </summary>
		private static void AddTitles(ReportSetting rs, string title1, string title2, ReportOption option)
		{
			if (title1.Length > 0)
			{
				// The separator is the four characters space, backslash, n, space, so "Line A \n
				// Line B" typed with a literal backslash gives two Title1 lines; empty pieces are
				// dropped.
				string[] titles = title1.Split(new string[] {" \\n "}, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < titles.Length; i++)
				{
					rs.Titles.Add(new Title(titles[i], (TextStyle)rs.TextStyles["Title1"]));
				}
			}
			if (title2.Length > 0)
			{
				rs.Titles.Add(new Title(title2, (TextStyle)rs.TextStyles["Title2"]));
			}
			// A Multiple dimension lists its values through GetString. A Range shows one value
			// when From equals To, or an empty value when both are null, and otherwise "From - To"
			// with an empty side for a null end. Any other dimension type adds no title.
			if (option.Project.Type == DimensionType.Multiple)
			{
				rs.Titles.Add(new Title(Localizer.GetString(FinancialReportStringId.Project, GetString(option.Project)), (TextStyle)rs.TextStyles["Title3"]));
			}
			else if (option.Project.Type == DimensionType.Range)
			{
				if ((option.Project.From != null && option.Project.To != null && option.Project.From.Equals(option.Project.To)) || (option.Project.From == null && option.Project.To == null))
				{
					rs.Titles.Add(new Title(Localizer.GetString(FinancialReportStringId.Project, (option.Project.From == null ? "" : option.Project.From.ToString())), (TextStyle)rs.TextStyles["Title3"]));
				}
				else
				{
					rs.Titles.Add(new Title(Localizer.GetString(FinancialReportStringId.Project, (option.Project.From == null ? "" : option.Project.From.ToString()) + " - " + (option.Project.To == null ? "" : option.Project.To.ToString())), (TextStyle)rs.TextStyles["Title3"]));
				}
			}
			// Same rules as the project title, applied to the department dimension.
			if (option.Department.Type == DimensionType.Multiple)
			{
				rs.Titles.Add(new Title(Localizer.GetString(FinancialReportStringId.Department, GetString(option.Department)), (TextStyle)rs.TextStyles["Title3"]));
			}
			else if (option.Department.Type == DimensionType.Range)
			{
				if ((option.Department.From != null && option.Department.To != null && option.Department.From.Equals(option.Department.To)) || (option.Department.From == null && option.Department.To == null))
				{
					rs.Titles.Add(new Title(Localizer.GetString(FinancialReportStringId.Department, (option.Department.From == null ? "" : option.Department.From.ToString())), (TextStyle)rs.TextStyles["Title3"]));
				}
				else
				{
					rs.Titles.Add(new Title(Localizer.GetString(FinancialReportStringId.Department, (option.Department.From == null ? "" : option.Department.From.ToString()) + " - " + (option.Department.To == null ? "" : option.Department.To.ToString())), (TextStyle)rs.TextStyles["Title3"]));
				}
			}
		}

		/// <summary>
		/// Joins the items with ", ", e.g. items P1, P2, P3 give "P1, P2, P3"; an empty dimension
		/// gives "".
		/// </summary>
		private static string GetString(Dimension d)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < d.Count; i++)
			{
				sb.Append(d[i].ToString());
				if (i != d.Count - 1)
				{
					sb.Append(", ");
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns a three-section .NET custom numeric format string: positive;negative;zero.
		/// </summary>
		private static string GetNumberFormat(DBSetting dbSetting, bool showDecimal, NegativeFormat negative)
		{
			string decString = "";
			if (showDecimal)
			{
				decString = ".";
				int decimalPlaces = DecimalSetting.GetOrCreate(dbSetting).CurrencyDecimal;
				for (int i = 0; i < decimalPlaces; i++)
				{
					decString += "0";
				}
			}
			string numberString = "#,##0" + decString;
			// Example with two currency decimals: Parenthesis gives "#,##0.00;(#,##0.00);0.00",
			// Normal gives "#,##0.00;-#,##0.00;0.00", and any other value puts the minus after the
			// number, "#,##0.00;#,##0.00-;0.00". Without decimals the zero section is just "0".
			return numberString + ";" +
				(negative == NegativeFormat.Parenthesis ? "(" + numberString + ")" : (negative == NegativeFormat.Normal ? "-" + numberString : numberString + "-")) + ";0" +
				decString;
		}

        /// <summary>
        /// Adds the account-number, description and amount columns, then fits them to the page and
        /// returns the row height for the rows: option.RowHeight, or 25 when the columns had to be
        /// shrunk. percent names the row that percentage columns divide by, and null means no
        /// Percent columns; percent2 turns on Percent2 columns; a null currencyCode means no
        /// currency-symbol headers. accWidth totals every width added so the fitting step can
        /// compare it with the printable width.
        /// </summary>
        private int AddColumns(ReportSetting rs, BaseReportOption option, bool trialBalance, string percent, bool percent2, string currencyCode)
        {
            string currencySymbol = null;
            if (currencyCode != null)
            {
                // The symbol is used only when the currency row holds a non-blank value; otherwise
                // currencySymbol stays null and no symbol header lines are added.
                object o = myDBSetting.ExecuteScalar("SELECT CurrencySymbol FROM Currency WHERE CurrencyCode=?", currencyCode);
                if (o != null && o != DBNull.Value && o.ToString().Trim().Length > 0)
                {
                    currencySymbol = o.ToString();
                }
            }
            TextStyle ts = (TextStyle)rs.TextStyles["Column"];
            int accWidth = 0;
            int rowHeight = option.RowHeight;
            // The separate account-number column exists only in trial balances; other reports fold
            // the account number into the description column below.
            if (option.ShowAccNo && trialBalance)
            {
                ReportColumn col = new ReportColumn();
                col.Name = "AccCol";
                col.Width = option.AccNoColumnWidth;
                col.TextStyle = (TextStyle)rs.TextStyles["Normal"];
                col.Headers.Add(new Header(Localizer.GetString(FinancialReportStringId.AccNo), ts, -1, option.AccNoColumnWidth, false, true));
                col.ShowAccNo = true;
                col.ShowDescription = false;
                rs.Columns.Add(col);
                accWidth += col.Width;
            }
            ReportColumn descCol = new ReportColumn();
            descCol.Name = "DescCol";
            descCol.Width = option.DescriptionColumnWidth;
            descCol.TextStyle = (TextStyle)rs.TextStyles["Normal"];
            // In a trial balance the description column gets its own header line; other reports
            // leave it without headers, and when they show account numbers it is made 200 wider to
            // hold them.
            if (trialBalance)
            {
                descCol.Headers.Add(new Header(Localizer.GetString(FinancialReportStringId.Description), ts, -1, option.DescriptionColumnWidth, false, true));
            }
            else if (option.ShowAccNo)
            {
                descCol.Width = option.DescriptionColumnWidth + 200;
                descCol.ShowAccNo = true;
            }
            descCol.Use2ndDescription = option.Use2ndDescription;
            rs.Columns.Add(descCol);
            accWidth += descCol.Width;
            // All amount and variance columns share this one format string.
            string numberFormat = GetNumberFormat(myDBSetting, option.ShowDecimal, option.NegativeFormat);
            // Custom format: one column per CustomColumn, numbered from 1 by colIndex, which also
            // counts the percentage columns inserted between them.
            if (option.ReportFormat == "Custom")
            {
                int colIndex = 1;
                for (int i = 0; i < option.Columns.Count; i++)
                {
                    CustomColumn c = (CustomColumn)option.Columns[i];
                    Filter projectFilter = new Filter();
                    Filter departmentFilter = new Filter();
                    // A non-empty list limits the column to those projects when c.Project is set,
                    // otherwise to those departments; the other filter is left as a new default
                    // Filter.
                    if (c.ProjOrDeptList.Count > 0)
                    {
                        if (c.Project)
                        {
                            projectFilter.Option = FilterOption.Individual;
                            projectFilter.List.AddRange((string[])c.ProjOrDeptList.ToArray(typeof(string)));
                        }
                        else
                        {
                            departmentFilter.Option = FilterOption.Individual;
                            departmentFilter.List.AddRange((string[])c.ProjOrDeptList.ToArray(typeof(string)));
                        }
                    }

                    // Expression columns are named Col like ordinary ones, so the later percentage
                    // lookups treat them the same way.
                    if (c.ExpressionColumn)
                    {
                        accWidth += AddExpressionColumn(rs, colIndex++, c.Header, option.NumericColumnWidth, numberFormat, option.Rounding, c.Expression, projectFilter, departmentFilter, c.Budget);
                    }
                    else
                    {
                        accWidth += AddColumn(rs, trialBalance, colIndex++, c.Header, option.NumericColumnWidth, numberFormat, option.Rounding, c.PeriodType, c.PeriodValue, projectFilter, departmentFilter, c.Budget, c.FromDate, c.ToDate, currencySymbol);
                    }

                    // The percentage refers to the most recent column whose name starts with
                    // "Col"; the backwards search passes over Percent, Var and trial-balance Dr/Cr
                    // columns, and col stays empty when none is found.
                    if (c.Percent && percent != null)
                    {
                        string col = "";
                        for (int j = rs.Columns.Count - 1; j >= 0; j--)
                        {
                            ReportColumn c2 = (ReportColumn)rs.Columns[j];
                            if (c2.Name.StartsWith("Col"))
                            {
                                col = c2.Name;
                                break;
                            }
                        }
                        accWidth += AddPercentColumn(myDBSetting, rs, colIndex++, option.PercentageColumnWidth, col, percent);
                    }
                }
            }
            else
            {
                // Predefined format: the spec string is taken from myReportFormats by code; an
                // unknown code leaves it empty, so no amount columns are added.
                string columnText = "";
                for (int i = 0; i < myReportFormats.Length; i++)
                {
                    if (myReportFormats[i].Code == option.ReportFormat)
                    {
                        // In ascending order these formats use a rearranged spec that places the
                        // past-period series ahead of its current-period column, so the series,
                        // built with offsets from -(Periods - 1) up to -1, reads oldest to newest
                        // before it.
                        if (option.Ascending)
                        {
                            if (option.ReportFormat == "MM")
                            {
                                columnText = string.Format("#EndDate(Month) #EndDate(yyyy):Month, {0}:MTD:0, Percent", Localizer.GetString(FinancialReportStringId.MTD));
                                break;
                            }
                            if (option.ReportFormat == "YY")
                            {
                                columnText = string.Format("{0}:Year, {1}:YTD:0, Percent", Localizer.GetString(FinancialReportStringId.YearWithParam), Localizer.GetString(FinancialReportStringId.YTD));
                                break;
                            }
                            if (option.ReportFormat == "QQ")
                            {
                                columnText = string.Format("#QuarterQ #Year:Quarter, {0}:QTD:0, Percent", Localizer.GetString(FinancialReportStringId.QTD));
                                break;
                            }
                            if (option.ReportFormat == "mm")
                            {
                                columnText = string.Format("#EndDate(Month) #EndDate(yyyy):MonthB, {0}:MTDB:0", Localizer.GetString(FinancialReportStringId.MTD));
                                break;
                            }
                            if (option.ReportFormat == "YMM")
                            {
                                columnText = string.Format("{0}:YTD:0, Percent, #EndDate(Month) #EndDate(yyyy):Month, #EndDate(Month) #EndDate(yyyy):MTD:0, Percent", Localizer.GetString(FinancialReportStringId.YearWithParam));
                                break;
                            }
                            if (option.ReportFormat == "YQQ")
                            {
                                columnText = string.Format("{0}:YTD:0, Percent, #QuarterQ #Year:Quarter, #QuarterQ #Year:QTD:0, Percent", Localizer.GetString(FinancialReportStringId.YearWithParam));
                                break;
                            }
                            if (option.ReportFormat == "ymm")
                            {
                                columnText = string.Format("{0}:YTDB:0, Percent, #EndDate(Month) #EndDate(yyyy):MonthB, #EndDate(Month) #EndDate(yyyy):MTDB:0, Percent", Localizer.GetString(FinancialReportStringId.YearBudget));
                                break;
                            }
                        }
                        // Reached when descending, or when ascending with a code not listed above,
                        // such as "Y2".
                        columnText = myReportFormats[i].Columns;
                        break;
                    }
                }
                int n = 1;
                // Each comma-separated entry is "Percent", "Percent2", "Variance" or a column
                // written header:PeriodType[:offset]; blank entries are skipped. The number n runs
                // across all added columns, so with percentages on, "Y2" yields Col1, Percent2,
                // Col3, Percent4.
                string[] text = columnText.Split(',');
                foreach (string s in text)
                {
                    string s2 = s.Trim();
                    if (s2.Length == 0)
                    {
                        continue;
                    }
                    // Without a percent row this entry adds nothing and n is not advanced, so the
                    // following columns take the lower numbers.
                    if (s2.Equals("Percent"))
                    {
                        if (percent != null)
                        {
                            string col = "";
                            for (int j = rs.Columns.Count - 1; j >= 0; j--)
                            {
                                ReportColumn c2 = (ReportColumn)rs.Columns[j];
                                if (c2.Name.StartsWith("Col"))
                                {
                                    col = c2.Name;
                                    break;
                                }
                            }
                            accWidth += AddPercentColumn(myDBSetting, rs, n++, option.PercentageColumnWidth, col, percent);
                        }
                    }
                    else if (s2.Equals("Percent2"))
                    {
                        // Percent2 compares the two latest Col columns, col being the earlier and
                        // col2 the later. In "Mm" with percentages, Col1 is the actual and Col3
                        // the budget column, giving (Col1/Col3)*100.
                        if (percent2)
                        {
                            string col = "";
                            string col2 = "";
                            for (int j = rs.Columns.Count - 1; j >= 0; j--)
                            {
                                ReportColumn c2 = (ReportColumn)rs.Columns[j];
                                if (c2.Name.StartsWith("Col"))
                                {
                                    if (col2 == "")
                                    {
                                        col2 = c2.Name;
                                    }
                                    else
                                    {
                                        col = c2.Name;
                                        break;
                                    }
                                }
                            }
                            accWidth += AddPercent2Column(myDBSetting, rs, n++, option.PercentageColumnWidth, col, col2);
                        }
                    }
                    else if (s2.Equals("Variance"))
                    {
                        // Variance also uses the two latest Col columns and subtracts the earlier
                        // from the later; for "Mm" that gives "Col3-Col1", the budget column minus
                        // the actual one.
                        string col1 = "";
                        string col2 = "";
                        for (int j = rs.Columns.Count - 1; j >= 0; j--)
                        {
                            ReportColumn c2 = (ReportColumn)rs.Columns[j];
                            if (c2.Name.StartsWith("Col"))
                            {
                                if (col2.Length == 0)
                                {
                                    col2 = c2.Name;
                                }
                                else if (col1.Length == 0)
                                {
                                    col1 = c2.Name;
                                    break;
                                }
                            }
                        }
                        accWidth += AddVarianceColumn(rs, n++, option.NumericColumnWidth, numberFormat, option.Rounding, col1, col2);
                    }
                    else
                    {
                        // s4[0] is the header, s4[1] the period type name and s4[2], when present,
                        // the period offset.
                        string[] s4 = s2.Split(':');
                        string budgetName = null;
                        string period = s4[1];
                        // A trailing B marks a budget column: "MTDB" becomes "MTD" and the budget
                        // name is read only from a PLReportOption, so for other option types
                        // budgetName stays null and the column is not marked as budget.
                        if (period == "MTDB" || period == "YTDB" || period == "MonthB")
                        {
                            period = period.Substring(0, period.Length - 1);
                            if (option is PLReportOption)
                            {
                                budgetName = ((PLReportOption)option).BudgetName;
                            }
                        }
                        // Enum.Parse throws when the name is not a PeriodType member, so every
                        // spec must spell the member names exactly.
                        PeriodType col = (PeriodType)Enum.Parse(typeof(PeriodType), period);
                        // Three parts give one column at the given offset, except that the header
                        // words "Projects" and "Departments" give one column per entry of
                        // option.ProjOrDeptList. Each of those columns is filtered to that single
                        // item and headed by it, or by "(null)" when the entry is null or not a
                        // string.
                        if (s4.Length == 3)
                        {
                            string group = s4[0];
                            int group2 = (int)Convert.ToInt32(s4[2], 10);
                            if (group == "Projects")
                            {
                                for (int j = 0; j < option.ProjOrDeptList.Count; j++)
                                {
                                    string proj = option.ProjOrDeptList[j] as string;
                                    Filter f = new Filter();
                                    f.Option = FilterOption.Individual;
                                    f.List.Add(proj);
                                    accWidth += AddColumn(rs, trialBalance, n++, (proj == null ? "(null)" : proj), option.NumericColumnWidth, numberFormat, option.Rounding, col, group2, f, new Filter(), budgetName, new DateTime(), new DateTime(), currencySymbol);
                                }
                            }
                            else if (group == "Departments")
                            {
                                for (int j = 0; j < option.ProjOrDeptList.Count; j++)
                                {
                                    string dept = option.ProjOrDeptList[j] as string;
                                    Filter f = new Filter();
                                    f.Option = FilterOption.Individual;
                                    f.List.Add(dept);
                                    accWidth += AddColumn(rs, trialBalance, n++, (dept == null ? "(null)" : dept), option.NumericColumnWidth, numberFormat, option.Rounding, col, group2, new Filter(), f, budgetName, new DateTime(), new DateTime(), currencySymbol);
                                }
                            }
                            else
                            {
                                accWidth += AddColumn(rs, trialBalance, n++, group, option.NumericColumnWidth, numberFormat, option.Rounding, col, group2, new Filter(), new Filter(), budgetName, new DateTime(), new DateTime(), currencySymbol);
                            }
                        }
                        else if (s4.Length == 2)
                        {
                            // Two parts give a series of Periods - 1 columns at negative offsets,
                            // each followed by a percentage column when a percent row is given.
                            // With Periods 4, ascending gives offsets -3, -2, -1 and descending
                            // gives -1, -2, -3; Periods of 1 or less adds nothing.
                            if (option.Ascending)
                            {
                                for (int j = 0; j < option.Periods - 1; j++)
                                {
                                    accWidth += AddColumn(rs, trialBalance, n++, s4[0], option.NumericColumnWidth, numberFormat, option.Rounding, col, -(option.Periods - (j + 1)), new Filter(), new Filter(), budgetName, new DateTime(), new DateTime(), currencySymbol);
                                    if (percent != null)
                                    {
                                        string billy = "";
                                        for (int k = rs.Columns.Count - 1; k >= 0; k--)
                                        {
                                            ReportColumn dup = (ReportColumn)rs.Columns[k];
                                            if (dup.Name.StartsWith("Col"))
                                            {
                                                billy = dup.Name;
                                                break;
                                            }
                                        }
                                        accWidth += AddPercentColumn(myDBSetting, rs, n++, option.PercentageColumnWidth, billy, percent);
                                    }
                                }
                            }
                            else
                            {
                                for (int j = 0; j < option.Periods - 1; j++)
                                {
                                    accWidth += AddColumn(rs, trialBalance, n++, s4[0], option.NumericColumnWidth, numberFormat, option.Rounding, col, -(j + 1), new Filter(), new Filter(), budgetName, new DateTime(), new DateTime(), currencySymbol);
                                    if (percent != null)
                                    {
                                        string billy = "";
                                        for (int k = rs.Columns.Count - 1; k >= 0; k--)
                                        {
                                            ReportColumn dup = (ReportColumn)rs.Columns[k];
                                            if (dup.Name.StartsWith("Col"))
                                            {
                                                billy = dup.Name;
                                                break;
                                            }
                                        }
                                        accWidth += AddPercentColumn(myDBSetting, rs, n++, option.PercentageColumnWidth, billy, percent);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // pw is the portrait printable width and ph the landscape one, both reduced by the
            // left and right margins and a small fixed allowance. Example: PaperWidth 827 with
            // margins 50 and 50 gives pw 717.
            int rem = 0;
            int pw = option.PaperWidth - option.LeftMargin - option.RightMargin - 10;
            int ph = option.PaperHeight - option.LeftMargin - option.RightMargin - 11;
            // Columns too wide for portrait switch the page to landscape. If they then fit, the
            // spare width goes to the description column, as the portrait case does below; if they
            // fit neither way and AutoAdjustSize is off, all widths stay as built.
            if (accWidth > pw)
            {
                rs.Landscape = true;
                if (accWidth <= ph)
                {
                    rem = ph - accWidth;
                }
                else if (option.AutoAdjustSize)
                {
                    // Auto-adjust shares the landscape width left over by Description-type columns
                    // among the rest in units: one unit per column named Percent… and two per
                    // other column. Example: ph 1000, description width 400, three amount columns
                    // and two percentage columns give 8 units, so colWidth is 75, amount columns
                    // get 150 and percentage columns 75.
                    int totalWidth = 0;
                    int totalCol = 0;
                    foreach (ReportColumn col in rs.Columns)
                    {
                        if (col.Type == ColumnType.Description)
                        {
                            totalWidth += col.Width;
                        }
                        else if (col.Name.StartsWith("Percent"))
                        {
                            totalCol++;
                        }
                        else
                        {
                            totalCol += 2;
                        }
                    }
                    // Nothing is resized when the Description columns alone fill the width or when
                    // no other columns exist.
                    if (ph > totalWidth && totalCol > 0)
                    {
                        int colWidth = (ph - totalWidth) / totalCol;
                        foreach (ReportColumn col in rs.Columns)
                        {
                            if (col.Type != ColumnType.Description)
                            {
                                int width = 0;
                                if (col.Name.StartsWith("Percent"))
                                {
                                    width = colWidth;
                                }
                                else
                                {
                                    width = colWidth * 2;
                                }
                                col.Width = width;
                                // Header widths follow the new column width; in a two-line
                                // trial-balance header the top line spans the Dr and Cr pair, so
                                // it is set to twice the width.
                                if (col.Headers.Count == 1)
                                {
                                    ((Header)col.Headers[0]).Width = width;
                                    // Below 111 per unit the header is shortened, but only when
                                    // its text equals exactly "Credit" or "Debit".
                                    if (colWidth < 111 && ((Header)col.Headers[0]).HeaderText == "Credit")
                                    {
                                        ((Header)col.Headers[0]).HeaderText = "Cr";
                                    }
                                }
                                else if (col.Headers.Count == 2)
                                {
                                    ((Header)col.Headers[0]).Width = width * (option.GetType() == typeof(TBReportOption) ? 2 : 1);
                                    ((Header)col.Headers[1]).Width = width;
                                    if (colWidth < 111 && ((Header)col.Headers[1]).HeaderText == "Debit")
                                    {
                                        ((Header)col.Headers[1]).HeaderText = "Dr";
                                    }
                                }
                            }
                        }
                        // Narrow columns also shrink the fonts, Column to 7 and the other listed
                        // styles to 6, and the returned row height becomes 25. The Column, Normal
                        // and Number styles are read without a check; the rest are changed only if
                        // they exist.
                        if (colWidth < 111)
                        {
                            ((TextStyle)rs.TextStyles["Column"]).FontSize = (float)7;
                            ((TextStyle)rs.TextStyles["Normal"]).FontSize = (float)6;
                            if (rs.TextStyles.IsNameExist("Heading1"))
                            {
                                ((TextStyle)rs.TextStyles["Heading1"]).FontSize = (float)6;
                            }
                            if (rs.TextStyles.IsNameExist("Heading2"))
                            {
                                ((TextStyle)rs.TextStyles["Heading2"]).FontSize = (float)6;
                            }
                            if (rs.TextStyles.IsNameExist("Heading3"))
                            {
                                ((TextStyle)rs.TextStyles["Heading3"]).FontSize = (float)6;
                            }
                            ((TextStyle)rs.TextStyles["Number"]).FontSize = (float)6;
                            if (rs.TextStyles.IsNameExist("SubTotal"))
                            {
                                ((TextStyle)rs.TextStyles["SubTotal"]).FontSize = (float)6;
                            }
                            if (rs.TextStyles.IsNameExist("Total"))
                            {
                                ((TextStyle)rs.TextStyles["Total"]).FontSize = (float)6;
                            }
                            if (rs.TextStyles.IsNameExist("GrandTotal"))
                            {
                                ((TextStyle)rs.TextStyles["GrandTotal"]).FontSize = (float)6;
                            }
                            if (rs.TextStyles.IsNameExist("Percentage"))
                            {
                                ((TextStyle)rs.TextStyles["Percentage"]).FontSize = (float)6;
                            }
                            rowHeight = 25;
                        }
                    }
                }
            }
            else
            {
                rem = pw - accWidth;
            }
            // rem is zero on the auto-adjust and non-fitting paths, so the description column
            // keeps its width there; its header line, if any, is kept the same width as the
            // column.
            descCol.Width += rem;
            if (descCol.Headers.Count > 0)
            {
                ((Header)descCol.Headers[0]).Width = descCol.Width;
            }
            return rowHeight;
        }

		/// <summary>
		/// Adds one amount column, or for a trial balance a Dr/Cr pair named Dr&lt;index&gt; and
		/// Cr&lt;index&gt; sharing the index, and returns the width added: columnWidth, or twice
		/// that for the pair. Each column copies the format, rounding, period, date range and the
		/// project and department filters, and Budget is true exactly when budgetName is not null.
		/// </summary>
		private static int AddColumn(ReportSetting rs, bool trialBalance, int index, string header, int columnWidth, string format, RoundingType rounding,
			PeriodType type, int period, Filter project, Filter department, string budgetName, DateTime fromDate, DateTime toDate, string currencySymbol)
		{
			int acc = 0;
			TextStyle columnStyle = (TextStyle)rs.TextStyles["Number"];
			TextStyle ts = (TextStyle)rs.TextStyles["Column"];
			if (trialBalance)
			{
				ReportColumn col = new ReportColumn();
				col.Type = ColumnType.PeriodRange;
				col.Name = "Dr" + index;
				col.Width = columnWidth;
				col.TextStyle = columnStyle;
				// The Dr column carries an extra top header twice columnWidth wide, spanning both
				// Dr and Cr, holding the header and the bracketed currency symbol; with neither
				// there is only the Debit or Credit line.
				if (header.Length > 0)
				{
					col.Headers.Add(new Header(header + (currencySymbol != null ? " (" + currencySymbol + ")" : ""), ts, 0, columnWidth * 2, false, false));
				}
				else if (currencySymbol != null)
				{
					col.Headers.Add(new Header("(" + currencySymbol + ")", ts, 0, columnWidth * 2, false, false));
				}
				col.Headers.Add(new Header(Localizer.GetString(FinancialReportStringId.Debit), ts, 0, columnWidth, false, true));
				col.Format = format;
				col.Rounding = rounding;
				col.Budget = (budgetName != null);
				col.BudgetName = budgetName;
				col.PeriodType = type;
				col.PeriodValue = period;
				col.FromDate = fromDate;
				col.ToDate = toDate;
				col.Project = project;
				col.Department = department;
				rs.Columns.Add(col);
				acc += col.Width;

				col = new ReportColumn();
				col.Type = ColumnType.PeriodRange;
				col.Name = "Cr" + index;
				col.Width = columnWidth;
				col.TextStyle = columnStyle;
				col.Headers.Add(new Header(Localizer.GetString(FinancialReportStringId.Credit), ts, 0, columnWidth, false, true));
				col.Format = format;
				col.Rounding = rounding;
				col.Budget = (budgetName != null);
				col.BudgetName = budgetName;
				col.PeriodType = type;
				col.PeriodValue = period;
				col.FromDate = fromDate;
				col.ToDate = toDate;
				col.Project = project;
				col.Department = department;
				rs.Columns.Add(col);
				acc += col.Width;
			}
			else
			{
				ReportColumn col = new ReportColumn();
				col.Type = ColumnType.PeriodRange;
				col.Name = "Col" + index;
				col.Width = columnWidth;
				col.TextStyle = columnStyle;
				// Outside trial balances the currency symbol goes on a second header line; the
				// last Header flag is true only on the lower of the lines, as in every column
				// built in this class.
				col.Headers.Add(new Header(header, ts, 0, columnWidth, false, currencySymbol == null));
				if (currencySymbol != null)
				{
					col.Headers.Add(new Header("(" + currencySymbol + ")", ts, 0, columnWidth, false, true));
				}
				col.Format = format;
				col.Rounding = rounding;
				col.Budget = (budgetName != null);
				col.BudgetName = budgetName;
				col.PeriodType = type;
				col.PeriodValue = period;
				col.FromDate = fromDate;
				col.ToDate = toDate;
				col.Project = project;
				col.Department = department;
				rs.Columns.Add(col);
				acc += col.Width;
			}
			return acc;
		}

		/// <summary>
		/// Adds one formula column named Col&lt;index&gt;, so the percentage and variance lookups
		/// treat it like an amount column; budget is set as in AddColumn, and the width added is
		/// returned.
		/// </summary>
		private static int AddExpressionColumn(ReportSetting rs, int index, string header, int columnWidth, string format, RoundingType rounding,
			string expression, Filter project, Filter department, string budgetName)
		{
			int acc = 0;
			TextStyle columnStyle = (TextStyle)rs.TextStyles["Number"];
			TextStyle ts = (TextStyle)rs.TextStyles["Column"];
			ReportColumn col = new ReportColumn();
			col.Type = ColumnType.Expression;
			col.Name = "Col" + index;
			col.Width = columnWidth;
			col.TextStyle = columnStyle;
			col.Headers.Add(new Header(header, ts, 0, columnWidth, false, true));
			col.Format = format;
			col.Rounding = rounding;
			col.Budget = (budgetName != null);
			col.BudgetName = budgetName;
			col.Project = project;
			col.Department = department;
			col.Expression = expression;
			rs.Columns.Add(col);
			acc += col.Width;
			return acc;
		}

		/// <summary>
		/// Adds a percentage column Percent&lt;index&gt; dividing an amount column by the value
		/// named by row; the format has PercentDecimal places, "0" for 0 and "0.00" for 2.
		/// </summary>
		private static int AddPercentColumn(DBSetting dbSetting, ReportSetting rs, int index, int columnWidth, string column, string row)
		{
			ReportColumn col = new ReportColumn();
			col.Type = ColumnType.Expression;
			col.Name = "Percent" + index;
			col.Width = columnWidth;
			col.TextStyle = (TextStyle)rs.TextStyles["Percentage"];
			col.Headers.Add(new Header("%", (TextStyle)rs.TextStyles["Column"], 0, columnWidth, false, true));
			int decimalPlaces = DecimalSetting.GetOrCreate(dbSetting).PercentDecimal;
			col.Format = decimalPlaces == 0 ? "0" : "0." + new string('0', decimalPlaces);
			// For a balance sheet with percentages and column Col1 this yields
			// "(Col1/TOT1@Col1)*100".
			col.Expression = "(" + column + "/" + row + "@" + column + ")*100";
			rs.Columns.Add(col);
			return col.Width;
		}

		/// <summary>
		/// Adds a column comparing two amount columns as a percentage, e.g. "(Col1/Col3)*100". Its
		/// name also starts with "Percent", so the auto-adjust step in AddColumns gives it one
		/// width unit.
		/// </summary>
		private static int AddPercent2Column(DBSetting dbSetting, ReportSetting rs, int index, int columnWidth, string column, string column2)
		{
			ReportColumn col = new ReportColumn();
			col.Type = ColumnType.Expression;
			col.Name = "Percentt" + index;
			col.Width = columnWidth;
			col.TextStyle = (TextStyle)rs.TextStyles["Percentage"];
			col.Headers.Add(new Header(Localizer.GetString(FinancialReportStringId.ABPercent), (TextStyle)rs.TextStyles["Column"], 0, columnWidth, false, true));
			int decimalPlaces = DecimalSetting.GetOrCreate(dbSetting).PercentDecimal;
			col.Format = decimalPlaces == 0 ? "0" : "0." + new string('0', decimalPlaces);
			col.Expression = "(" + column + "/" + column2 + ")*100";
			rs.Columns.Add(col);
			return col.Width;
		}

		/// <summary>
		/// Adds Var&lt;index&gt; with the expression "column2-column1", formatted and rounded like
		/// the amount columns.
		/// </summary>
		private static int AddVarianceColumn(ReportSetting rs, int index, int columnWidth, string format, RoundingType rounding, string column1, string column2)
		{
			ReportColumn col = new ReportColumn();
			col.Type = ColumnType.Expression;
			col.Name = "Var" + index;
			col.Width = columnWidth;
			col.TextStyle = (TextStyle)rs.TextStyles["Number"];
			col.Headers.Add(new Header(Localizer.GetString(FinancialReportStringId.Variance), (TextStyle)rs.TextStyles["Column"], 0, columnWidth, false, true));
			col.Format = format;
			col.Rounding = rounding;
			col.Expression = column2 + "-" + column1;
			rs.Columns.Add(col);
			return col.Width;
		}

		/// <summary>
		/// Returns, sorted by AccNo, the accounts of special type SDC, leaving out each one whose
		/// immediate parent is also SDC; each returned number later becomes one debtor row.
		/// </summary>
		private string[] GetDebtors()
		{
			ArrayList list = new ArrayList();
			DataRow[] rows = myInquiry.GLMastTable.Select(@"SpecialAccType='SDC'", "AccNo");
			for (int i = 0; i < rows.Length; i++)
			{
				bool add = true;
				DataRow parent = myInquiry.GLMastTable.Rows.Find(rows[i]["ParentAccNo"]);
				if (parent != null && parent["SpecialAccType"].ToString() == "SDC")
				{
					add = false;
				}
				if (add)
				{
					list.Add(rows[i]["AccNo"]);
				}
			}
			return (string[])list.ToArray(typeof(string));
		}

		/// <summary>
		/// Same rule as GetDebtors, applied to accounts of special type SCC.
		/// </summary>
		private string[] GetCreditors()
		{
			ArrayList list = new ArrayList();
			DataRow[] rows = myInquiry.GLMastTable.Select(@"SpecialAccType='SCC'", "AccNo");
			for (int i = 0; i < rows.Length; i++)
			{
				bool add = true;
				DataRow parent = myInquiry.GLMastTable.Rows.Find(rows[i]["ParentAccNo"]);
				if (parent != null && parent["SpecialAccType"].ToString() == "SCC")
				{
					add = false;
				}
				if (add)
				{
					list.Add(rows[i]["AccNo"]);
				}
			}
			return (string[])list.ToArray(typeof(string));
		}

		/// <summary>
		/// Appends a Formula row and returns it so callers can set indent, spacing or page breaks;
		/// a null textStyle or numericStyle leaves that style unset.
		/// </summary>
		private static ReportRow AddFormulaRow(ReportSetting rs, string name, string description, string formula, BalanceType balance, string textStyle, string numericStyle, UnderlineStyle underline, int height)
		{
			ReportRow ret = new ReportRow();
			ret.Type = RowType.Formula;
			ret.Name = name;
			ret.Description = description;
			ret.Height = height;
			if (textStyle != null)
			{
				ret.TextStyle = (TextStyle)rs.TextStyles[textStyle];
			}
			if (numericStyle != null)
			{
				ret.NumericTextStyle = (TextStyle)rs.TextStyles[numericStyle];
			}
			ret.Underline = underline;
			ret.NormalBalance = balance;
			ret.Formula = formula;
			rs.Rows.Add(ret);
			return ret;
		}

		/// <summary>
		/// Returns the first row for an account type: an Account row with that AccountType, as
		/// built by AddAccTypeGroup above level 1, or the level-1 formula row "ATE(type)" or
		/// "ATD(type)"; null when neither exists. Because &amp;&amp; binds tighter than ||, the two
		/// tests are alternatives.
		/// </summary>
		private static ReportRow FindAccountRow(ReportSetting rs, string accType)
		{
			foreach (ReportRow r in rs.Rows)
			{
				if (r.Type == RowType.Account && r.AccountType == accType || r.Type == RowType.Formula && (r.Formula == "ATE(" + accType + ")" || r.Formula == "ATD(" + accType + ")"))
				{
					return r;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds rows for each account type whose Group equals groupName and returns a formula,
		/// starting with "0", that adds each debit-normal section and subtracts each credit-normal
		/// one. Level 1 gives one formula row per type; a higher level gives a heading row, an
		/// account row at Level typeLevel - 1, extra rows for retained earnings and share capital,
		/// and a subtotal row.
		/// </summary>
		private string AddAccTypeGroup(ReportSetting rs, DataTable table, string groupName, int level, bool upToDate, bool showZeroBalance, int accountIndent, int rowHeight, bool useAccountGroupLevel, SortMode sortMode, BaseReportOption option)
		{
			// New names continue after the highest existing R<number>, so sections added by
			// several calls never share a name; rows R1 to R7 make the next name R8. Names that
			// start with R but are not followed by a number are skipped through the
			// FormatException catch.
			int nextId = 0;
			foreach (ReportRow r in rs.Rows)
			{
				if (r.Name.StartsWith("R"))
				{
					try
					{
						int id = int.Parse(r.Name.Substring(1), CultureInfo.InvariantCulture.NumberFormat);
						if (id >= nextId)
						{
							nextId = id;
						}
					}
					catch (FormatException)
					{
					}
				}
			}
			nextId++;
			StringBuilder sb = new StringBuilder();
			// groupName goes into the filter without escaping; the callers pass fixed codes.
			DataRow[] accTypes = table.Select("Group='" + groupName + "'");
			for (int i = 0; i < accTypes.Length; i++)
			{
				string type = accTypes[i]["AccType"].ToString();
				int typeLevel = level;
				// With useAccountGroupLevel, a positive Level on the group row overrides the
				// report-wide level for that type; the column must hold an int for the cast.
				if (useAccountGroupLevel && (int)accTypes[i]["Level"] > 0)
				{
					typeLevel = (int)accTypes[i]["Level"];
				}
				// Types missing from the account type table are skipped entirely and add nothing
				// to the formula.
				DataRow accType = myInquiry.AccTypeTable.Rows.Find(type);
				if (accType != null)
				{
					if (typeLevel == 1)
					{
						ReportRow r;
						// Retained earnings at level 1 is the type balance less PROFITB() and
						// PROFIT(); ATE is used when upToDate is set, as the balance sheet does,
						// and ATD otherwise.
						if (type == "RE")
						{
							r = AddFormulaRow(rs, "R" + nextId++, accType["Description"].ToString(), (upToDate ? "ATE(" : "ATD(") + type + ")-PROFITB()-PROFIT()", accTypes[i]["NormalBalance"].ToString() == "D" ? BalanceType.Debit : BalanceType.Credit, "Heading1", null, UnderlineStyle.None, rowHeight);
						}
						else
						{
							// The sales type is always named "SL" because the profit and loss
							// report passes "SL" as its percent row.
							r = AddFormulaRow(rs, type == "SL" ? "SL" : "R" + nextId++, accType["Description"].ToString(), (upToDate ? "ATE(" : "ATD(") + type + ")", accTypes[i]["NormalBalance"].ToString() == "D" ? BalanceType.Debit : BalanceType.Credit, "Heading1", null, UnderlineStyle.None, rowHeight);
						}
						r.SuppressZero = !showZeroBalance;
						// Debit-normal sections are added and credit-normal ones subtracted; a
						// debit row R1 and then a credit row R2 give "0+R1-R2".
						if (r.NormalBalance == BalanceType.Debit)
						{
							sb.Append("+");
						}
						else
						{
							sb.Append("-");
						}
						sb.Append(r.Name);
					}
					else
					{
						bool isRetainedEarnings = (type == "RE");
						bool isShareCapital = (type == "CO");
						ArrayList specialAccs = new ArrayList();

						ReportRow groupRow = new ReportRow();
						groupRow.Name = "R" + (nextId++);
						groupRow.Description = accType["Description"].ToString();
						// Every heading except the report's first row gets 20 of space above it.
						if (rs.Rows.Count > 0)
						{
							groupRow.SkipSpace = 20;
						}
						groupRow.Height = rowHeight;
						groupRow.TextStyle = (TextStyle)rs.TextStyles["Heading1"];
						rs.Rows.Add(groupRow);

						ReportRow accountRow = new ReportRow();
						accountRow.Type = RowType.Account;
						accountRow.AccountIndent = accountIndent;
						// SL keeps its fixed name here too, so percentage columns can refer to it.
						if (type == "SL")
						{
							accountRow.Name = "SL";
						}
						else
						{
							accountRow.Name = "R" + (nextId++);
						}
						accountRow.Description = type;
						accountRow.Height = rowHeight;
						accountRow.Indent = 1;
						// For retained earnings the first SRE account is left out of the account
						// row and shown instead in the formula row added below.
						if (isRetainedEarnings)
						{
							DataRow[] r = myInquiry.GLMastTable.Select("SpecialAccType='SRE'");
							if (r.Length > 0)
							{
								accountRow.ExcludeAccounts.Add(r[0]["AccNo"].ToString());
							}
						}
						else if (isShareCapital)
						{
							// Share capital: each SCS account gets its own row. A top-level one is
							// taken as it is; otherwise the search climbs to its top-level
							// ancestor and uses that, unless some SOS account lies beneath that
							// ancestor or the ancestor is already listed.
							DataRow[] rows = myInquiry.GLMastTable.Select("SpecialAccType='SCS'");
							for (int j = 0; j < rows.Length; j++)
							{
								string parent = rows[j]["ParentAccNo"].ToString();
								if (parent.Length == 0)
								{
									specialAccs.Add(rows[j]["AccNo"]);
									accountRow.ExcludeAccounts.Add(rows[j]["AccNo"].ToString());
								}
								else
								{
									// The loop leaves parent holding the highest ancestor reached,
									// the one whose own parent is empty; for a chain T > G > S it
									// ends at T.
									DataRow g = myInquiry.GLMastTable.Rows.Find(parent);
									while (g != null)
									{
										if (g["ParentAccNo"].ToString().Length == 0)
										{
											break;
										}
										parent = g["ParentAccNo"].ToString();
										g = myInquiry.GLMastTable.Rows.Find(parent);
									}
									// Set when any SOS account that has a parent counts this
									// top-level ancestor among its ancestors; top-level SOS
									// accounts are not checked.
									bool containsOrdinaryShare = false;
									DataRow[] rows2 = myInquiry.GLMastTable.Select("SpecialAccType='SOS'");
									for (int k = 0; k < rows2.Length; k++)
									{
										string parent2 = rows2[k]["ParentAccNo"].ToString();
										if (parent2.Length != 0)
										{
											if (parent2.Equals(parent))
											{
												containsOrdinaryShare = true;
												break;
											}
											DataRow g2 = myInquiry.GLMastTable.Rows.Find(parent2);
											while (g2 != null)
											{
												if (g2["ParentAccNo"].ToString().Length == 0)
												{
													break;
												}
												parent2 = g2["ParentAccNo"].ToString();
												if (parent2.Equals(parent))
												{
													containsOrdinaryShare = true;
													break;
												}
												g2 = myInquiry.GLMastTable.Rows.Find(parent2);
											}
										}
									}
									if (!containsOrdinaryShare && !specialAccs.Contains(parent))
									{
										specialAccs.Add(parent);
										accountRow.ExcludeAccounts.Add(parent);
									}
								}
							}
							// With no separate share capital rows the account row carries the
							// underline; otherwise the SP line row added below draws it.
							if (specialAccs.Count == 0)
							{
								accountRow.Underline = UnderlineStyle.Single;
							}
						}
						else
						{
							accountRow.Underline = UnderlineStyle.Single;
						}
						accountRow.NormalBalance = accTypes[i]["NormalBalance"].ToString() == "D" ? BalanceType.Debit : BalanceType.Credit;
						accountRow.SuppressZero = !showZeroBalance;
						if (upToDate)
						{
							accountRow.Amount = AmountType.End;
						}
						accountRow.ShowAccount = ShowAccountMode.Both;
						accountRow.Level = typeLevel - 1;
						accountRow.Sorting = sortMode;
						accountRow.AccountType = type;
						rs.Rows.Add(accountRow);

						// f collects the rows summed by the section subtotal, starting with the
						// account row.
						string f = accountRow.Name;
						ArrayList add = new ArrayList();
						add.Add(accountRow);
						if (isRetainedEarnings)
						{
							DataRow[] r = myInquiry.GLMastTable.Select("SpecialAccType='SRE'");
							if (r.Length > 0)
							{
								string accNo = r[0]["AccNo"].ToString();
								// Profit brought forward from the SRE account: its ARE amount
								// negated, plus PROFITB(). Without an SRE account only PROFITB()
								// is used, under a customisable label.
								ReportRow pr = AddFormulaRow(rs, "R" + (nextId++), r[0]["Description"].ToString(), "0-ARE(" + accNo + "," + accNo + ") + PROFITB()", BalanceType.Debit, null, null, UnderlineStyle.None, rowHeight);
								pr.Indent = 1;
								pr.SuppressZero = !showZeroBalance;
								f += "+R" + (nextId - 1);
								add.Add(pr);
							}
							else
							{
								ReportRow pr = AddFormulaRow(rs, "R" + (nextId++), GetText(option.Use2ndDescription, FinancialReportStringId.BS_REBF), "PROFITB()", BalanceType.Debit, null, null, UnderlineStyle.None, rowHeight);
								pr.Indent = 1;
								pr.SuppressZero = !showZeroBalance;
								f += "+R" + (nextId - 1);
								add.Add(pr);
							}
							// Current profit row, underlined, closing the retained earnings block
							// ahead of the subtotal.
							ReportRow pr2 = AddFormulaRow(rs, "R" + (nextId++), GetText(option.Use2ndDescription, FinancialReportStringId.BS_PL), "PROFIT()", BalanceType.Debit, null, null, UnderlineStyle.Single, rowHeight);
							pr2.Indent = 1;
							f += "+R" + (nextId - 1);
							add.Add(pr2);
						}
						else if (isShareCapital)
						{
							// One account row per collected share capital account, limited to that
							// single account number.
							for (int j = 0; j < specialAccs.Count; j++)
							{
								string accNo = specialAccs[j].ToString();
								ReportRow pr = new ReportRow();
								pr.Type = RowType.Account;
								pr.AccountIndent = accountIndent;
								pr.Name = "R" + (nextId++);
								pr.Description = accNo;
								pr.Height = rowHeight;
								pr.Indent = 1;
								pr.NormalBalance = accTypes[i]["NormalBalance"].ToString() == "D" ? BalanceType.Debit : BalanceType.Credit;
								pr.SuppressZero = !showZeroBalance;
								if (upToDate)
								{
									pr.Amount = AmountType.End;
								}
								pr.ShowAccount = ShowAccountMode.Both;
								pr.Level = typeLevel - 1;
								pr.Sorting = sortMode;
								pr.AccountFrom = accNo;
								pr.AccountTo = accNo;
								rs.Rows.Add(pr);
								f += "+" + pr.Name;
								add.Add(pr);
							}
							// A line row one high, named "SP" and grouped with every row of the
							// section; the name is not R<number>, so later ID scans ignore it.
							if (specialAccs.Count > 0)
							{
								ReportRow line = new ReportRow();
								line.Name = "SP";
								line.Height = 1;
								line.UnderlineMode = UnderlineMode.PeriodRange;
								line.Underline = UnderlineStyle.Single;
								rs.Rows.Add(line);
								foreach (ReportRow r in add)
								{
									line.GroupRows.Add(r);
								}
							}
						}
						// The subtotal sums f, e.g. "R5+R6+R7" for retained earnings, with no
						// description and the SubTotal style; the heading and the subtotal group
						// the same rows.
						ReportRow total = AddFormulaRow(rs, "R" + (nextId++), "", f, BalanceType.Debit, null, "SubTotal", UnderlineStyle.Single, rowHeight);
						foreach (ReportRow r in add)
						{
							groupRow.GroupRows.Add(r);
							total.GroupRows.Add(r);
						}
						if (accountRow.NormalBalance == BalanceType.Debit)
						{
							sb.Append("+");
						}
						else
						{
							sb.Append("-");
						}
						sb.Append(total.Name);
					}
				}
			}
			// A group with no usable types returns just "0".
			return "0" + sb.ToString();
		}

        /// <summary>
        /// Returns the custom label for id from the first or second description set, with the
        /// localized string as its default.
        /// </summary>
        private string GetText(bool use2ndDesc, Enum id)
        {
            return use2ndDesc ? myFRCustomText.GetText2(id.ToString(), Localizer.GetString(id)) : myFRCustomText.GetText1(id.ToString(), Localizer.GetString(id));
        }

		/// <summary>
		/// Each account row gets a TrialBalanceFilter naming the Dr/Cr columns that hold
		/// brought-forward, movement and closing amounts, and the rows end in a TOT formula.
		/// option2 supplies the project and department titles and the currency code.
		/// </summary>
		public ReportSetting CreateTrialBalanceReport(TBReportOption option, ReportOption option2)
		{
			if (option == null)
			{
				throw new ArgumentNullException("option");
			}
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
			// MBF is turned into a Custom layout on the option object itself, so after the call
			// option.ReportFormat reads "Custom". option.Columns then holds a brought-forward Year
			// column at offset -1, a YTD column headed by its start and end months, and a
			// closing-balance YTD column.
			if (option.ReportFormat == "MBF")
			{
				option.ReportFormat = "Custom";
				option.Columns.Clear();
				CustomColumn cc = new CustomColumn();
                cc.Header = GetText(option.Use2ndDescription, FinancialReportStringId.TB_BBF);
                cc.PeriodType = PeriodType.Year;
                cc.PeriodValue = -1;
				option.Columns.Add(cc);
				cc = new CustomColumn();
				cc.Header = "#StartDate(Month) #StartDate(yyyy) - #EndDate(Month) #EndDate(yyyy)";
				cc.PeriodType = PeriodType.YTD;
				option.Columns.Add(cc);
				cc = new CustomColumn();
				cc.Header = GetText(option.Use2ndDescription, FinancialReportStringId.TB_CB);
				cc.PeriodType = PeriodType.YTD;
				option.Columns.Add(cc);
			}
			// No percent row and no Percent2 are passed, so no percentage columns appear between
			// the Dr/Cr pairs.
			int rowHeight = AddColumns(rs, option, true, null, false, option.ShowCurrencySymbol ? option2.CurrencyCode : null);
			TrialBalanceFilter rf = new TrialBalanceFilter();
			// The custom layout is read by position: from the first Dr column on, the next six
			// columns are taken as Dr/Cr brought forward, Dr/Cr movement and Dr/Cr closing, so at
			// least three Dr/Cr pairs must follow in that order.
			if (option.ReportFormat == "Custom")
			{
				int i;
				for (i = 0; i < rs.Columns.Count; i++)
				{
					if (((ReportColumn)rs.Columns[i]).Name.StartsWith("Dr"))
					{
						break;
					}
				}
				rf.DebitBFColumns.Add(rs.Columns[i++]);
				rf.CreditBFColumns.Add(rs.Columns[i++]);
				rf.DebitRangeColumns.Add(rs.Columns[i++]);
				rf.CreditRangeColumns.Add(rs.Columns[i++]);
				rf.DebitColumns.Add(rs.Columns[i++]);
				rf.CreditColumns.Add(rs.Columns[i++]);
			}
			else
			{
				// Other formats use every Dr and Cr column as plain debit and credit columns.
				foreach (ReportColumn col in rs.Columns)
				{
					if (col.Name.StartsWith("Dr"))
					{
						rf.DebitColumns.Add(col);
					}
					else if (col.Name.StartsWith("Cr"))
					{
						rf.CreditColumns.Add(col);
					}
				}
			}

			StringBuilder sb = new StringBuilder();
			// All accounts: one account row covering the chart with filter rf; with multi-level
			// display it also takes the account, debtor and creditor levels from the option.
			if (option.ReportType == TBReportType.All)
			{
				ReportRow r = new ReportRow();
				r.Type = RowType.Account;
				r.AccountIndent = option.AccountIndent;
				r.Name = "ACC";
				r.Description = "All Accounts";
				r.Height = rowHeight;
				r.UnderlineMode = UnderlineMode.All;
				r.Underline = UnderlineStyle.Full;
				r.SuppressZero = !option.ShowZeroBalance;
				r.ShowAccount = (option.ShowMultiLevel ? ShowAccountMode.Both : ShowAccountMode.Both);
				if (option.ShowMultiLevel)
				{
					r.Level = option.AccountLevel;
					rs.DebtorLevel = option.DebtorLevel;
					rs.CreditorLevel = option.CreditorLevel;
				}
				r.Sorting = SortMode.AccNo;
				r.RowFilter = rf;
				// Stock accounts are hidden only when asked for and only for formats other than
				// YMM, MBF, M2Y2 and Custom.
				if (option.ReportFormat != "YMM" && option.ReportFormat != "MBF" && option.ReportFormat != "M2Y2" && option.ReportFormat != "Custom" && option.DoNotShowStockAccount)
				{
					// SBS and SCS accounts are always excluded; SOS accounts are added as soon as
					// one Dr/Cr column uses a period type other than Year and YTD.
					string expr = "SpecialAccType='SBS' Or SpecialAccType='SCS'";
					foreach (ReportColumn col in rs.Columns)
					{
						if (col.Name.StartsWith("Dr") || col.Name.StartsWith("Cr"))
						{
							if (col.PeriodType != PeriodType.Year && col.PeriodType != PeriodType.YTD)
							{
								expr = "SpecialAccType='SOS' Or " + expr;
								break;
							}
						}
					}
					DataRow[] rows = myInquiry.GLMastTable.Select(expr);
					if (rows.Length > 0)
					{
						for (int i = 0; i < rows.Length; i++)
						{
							string parent = rows[i]["ParentAccNo"].ToString();
							string cur = rows[i]["AccNo"].ToString();
							// A top-level stock account is excluded directly. For a nested one the
							// walk moves up while the current account has no siblings and excludes
							// the highest account reached; e.g. when A holds B and D and B holds
							// only stock account C, C has no sibling, so the walk moves to B,
							// finds sibling D and excludes B.
							if (parent.Length == 0)
							{
								r.ExcludeAccounts.Add(rows[i]["AccNo"].ToString());
							}
							else
							{
								DataRow[] rows2 = myInquiry.GLMastTable.Select("AccNo<>'" + StringHelper.ToSingleQuoteString(cur) + "' AND ParentAccNo='" + StringHelper.ToSingleQuoteString(parent) + "'");
								while (rows2 != null)
								{
									if (rows2.Length != 0)
									{
										break;
									}
									DataRow p = myInquiry.GLMastTable.Rows.Find(parent);
									if (p == null)
									{
										break;
									}
									cur = p["AccNo"].ToString();
									parent = p["ParentAccNo"].ToString();
									if (p["ParentAccNo"].ToString().Length == 0)
									{
										break;
									}
									rows2 = myInquiry.GLMastTable.Select("AccNo<>'" + StringHelper.ToSingleQuoteString(cur) + "' AND ParentAccNo='" + StringHelper.ToSingleQuoteString(parent) + "'");
								}
								r.ExcludeAccounts.Add(cur);
							}
						}
					}
				}
				rs.Rows.Add(r);
				sb.Append(r.Name);
			}
			else if (option.ReportType == TBReportType.Debtor)
			{
				// Debtors: one row per account from GetDebtors, named D0, D1 and so on;
				// DebtorLevel is 4 unless multi-level display sets it from the option. Their
				// filters get only the plain debit and credit columns.
				string[] debtors = GetDebtors();
				rs.DebtorLevel = 4;
				for (int i = 0; i < debtors.Length; i++)
				{
					ReportRow r = new ReportRow();
					r.Type = RowType.Account;
					r.AccountIndent = option.AccountIndent;
					r.Name = "D" + i;
					r.Description = debtors[i].ToString();
					r.Height = rowHeight;
					// A lone row takes the full underline itself; with several rows the SP
					// separator below draws it.
					if (debtors.Length == 1)
					{
						r.UnderlineMode = UnderlineMode.All;
						r.Underline = UnderlineStyle.Full;
					}
					r.SuppressZero = !option.ShowZeroBalance;
					r.Amount = AmountType.End;
					r.ShowAccount = (option.ShowMultiLevel ? ShowAccountMode.Both : ShowAccountMode.Both);
					if (option.ShowMultiLevel)
					{
						r.Level = option.AccountLevel;
						rs.DebtorLevel = option.DebtorLevel;
						rs.CreditorLevel = option.CreditorLevel;
					}
					r.Sorting = SortMode.AccNo;
					r.AccountFrom = debtors[i].ToString();
					r.AccountTo = debtors[i].ToString();
					r.RowFilter = new TrialBalanceFilter((ReportColumn[])rf.DebitColumns.ToArray(typeof(ReportColumn)), (ReportColumn[])rf.CreditColumns.ToArray(typeof(ReportColumn)));
					rs.Rows.Add(r);
					if (i != 0)
					{
						sb.Append("+");
					}
					sb.Append(r.Name);
				}
			}
			else
			{
				string[] creditors = GetCreditors();
				// Creditors mirror the debtor case using GetCreditors, names C0, C1 and
				// CreditorLevel 4.
				rs.CreditorLevel = 4;
				for (int i = 0; i < creditors.Length; i++)
				{
					ReportRow r = new ReportRow();
					r.Type = RowType.Account;
					r.AccountIndent = option.AccountIndent;
					r.Name = "C" + i;
					r.Description = creditors[i].ToString();
					r.Height = rowHeight;
					if (creditors.Length == 1)
					{
						r.UnderlineMode = UnderlineMode.All;
						r.Underline = UnderlineStyle.Full;
					}
					r.SuppressZero = !option.ShowZeroBalance;
					r.Amount = AmountType.End;
					r.ShowAccount = (option.ShowMultiLevel ? ShowAccountMode.Both : ShowAccountMode.Both);
					if (option.ShowMultiLevel)
					{
						r.Level = option.AccountLevel;
						rs.DebtorLevel = option.DebtorLevel;
						rs.CreditorLevel = option.CreditorLevel;
					}
					r.Sorting = SortMode.AccNo;
					r.AccountFrom = creditors[i].ToString();
					r.AccountTo = creditors[i].ToString();
					r.RowFilter = new TrialBalanceFilter((ReportColumn[])rf.DebitColumns.ToArray(typeof(ReportColumn)), (ReportColumn[])rf.CreditColumns.ToArray(typeof(ReportColumn)));
					rs.Rows.Add(r);
					if (i != 0)
					{
						sb.Append("+");
					}
					sb.Append(r.Name);
				}
			}
			// The separator is added only for more than one row, since a single row already ends
			// in a full underline. With no debtors or creditors no rows are added and TOT gets an
			// empty formula.
			if (rs.Rows.Count > 1)
			{
				ReportRow r = new ReportRow();
				r.Name = "SP";
				r.Height = 10;
				r.UnderlineMode = UnderlineMode.All;
				r.Underline = UnderlineStyle.Full;
				rs.Rows.Add(r);
			}
			// TOT sums the rows: "ACC", or e.g. "D0+D1+D2".
			AddFormulaRow(rs, "TOT", "", sb.ToString(), BalanceType.Debit, null, "Total", UnderlineStyle.None, rowHeight);
			return rs;
		}

		/// <summary>
		/// Asset groups AS, an optional net current assets row and total TOT1 come first, then a
		/// heading and the FN groups with total TOT2. All groups use end balances because upToDate
		/// is passed as true.
		/// </summary>
		public ReportSetting CreateBalanceSheetReport(BSReportOption option, ReportOption option2)
		{
			if (option == null)
			{
				throw new ArgumentNullException("option");
			}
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
			// TOT1 does not exist yet; the percentage expressions only hold its name, so the row
			// added below must keep exactly that name.
			int rowHeight = AddColumns(rs, option, false, option.WithPercent ? "TOT1" : null, false, option.ShowCurrencySymbol ? option2.CurrencyCode : null);
			rs.DebtorLevel = option.DebtorLevel;
			rs.CreditorLevel = option.CreditorLevel;
			DataHelper dh = DataHelper.Create(myDBSetting);
			DataTable table = dh.GetBSAccGroup();
			// The returned formula, e.g. "0+R3+R8-R12", becomes TOT1 below.
			string expr = AddAccTypeGroup(rs, table, "AS", option.AccountLevel, true, option.ShowZeroBalance, option.AccountIndent, rowHeight, option.UseAccountGroupLevel, option.SortByAccDescription ? SortMode.Description : SortMode.AccNo, option);
			ReportRow ca = FindAccountRow(rs, "CA");
			ReportRow cl = FindAccountRow(rs, "CL");
			// NCA is CA minus CL by row name and is added only when both types produced a row.
			if (ca != null && cl != null)
			{
				ReportRow ncaRow = AddFormulaRow(rs, "NCA", GetText(option.Use2ndDescription, FinancialReportStringId.BS_NCA), ca.Name + "-" + cl.Name, BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowHeight);
				ncaRow.SkipSpace = 20;
			}
			AddFormulaRow(rs, "TOT1", "", expr, BalanceType.Debit, null, "GrandTotal", UnderlineStyle.Double, rowHeight);

			ReportRow text = new ReportRow();
			text.Name = "TEXT";
            text.Description = GetText(option.Use2ndDescription, FinancialReportStringId.BS_FB);
			text.SkipSpace = 20;
			text.Height = rowHeight;
			text.TextStyle = (TextStyle)rs.TextStyles["Heading3"];
			rs.Rows.Add(text);
			// Row names continue after the asset section because AddAccTypeGroup scans the rows
			// already added.
			expr = AddAccTypeGroup(rs, table, "FN", option.AccountLevel, true, option.ShowZeroBalance, option.AccountIndent, rowHeight, option.UseAccountGroupLevel, option.SortByAccDescription ? SortMode.Description : SortMode.AccNo, option);
			AddFormulaRow(rs, "TOT2", "", expr, BalanceType.Credit, null, "GrandTotal", UnderlineStyle.Double, rowHeight);
			// Y3C has Col1, Col2 and Col3 from its spec, with any percentage column after them.
			// Fixed asset rows use a FixedAssetFilter over all three and the row after is
			// underlined under Col1 and Col2; CA rows and the row after show Col2 only; a CL row
			// shows Col1 but the row after shows Col2; every other row shows only Col3.
			if (option.ReportFormat == "Y3C")
			{
				ReportColumn c;
				ReportColumn c2;
				ReportColumn c3;
				c = (ReportColumn)rs.Columns["Col1"];
				c2 = (ReportColumn)rs.Columns["Col2"];
				c3 = (ReportColumn)rs.Columns["Col3"];
				for (int i = 0; i < rs.Rows.Count; i++)
				{
					ReportRow row = (ReportRow)rs.Rows[i];
					// AccountType is set only on account rows, which exist only above level 1, so
					// at level 1 every row falls to the last branch. Each ++i consumes the row
					// after an FA, CA or CL row so the last branch does not handle it too; such a
					// row must not be the last row.
					if (row.AccountType == "FA")
					{
						row.RowFilter = new FixedAssetFilter(c, c2, c3);
						row = (ReportRow)rs.Rows[++i];
						row.UnderlineMode = UnderlineMode.Custom;
						row.ColumnUnderlineStyles.Add(new ColumnUnderlineStyle(c, UnderlineStyle.Single));
						row.ColumnUnderlineStyles.Add(new ColumnUnderlineStyle(c2, UnderlineStyle.Single));
					}
					else if (row.AccountType == "CA")
					{
						row.HiddenColumns.Add(c);
						row.HiddenColumns.Add(c3);
						row = (ReportRow)rs.Rows[++i];
						row.HiddenColumns.Add(c);
						row.HiddenColumns.Add(c3);
					}
					else if (row.AccountType == "CL")
					{
						row.HiddenColumns.Add(c2);
						row.HiddenColumns.Add(c3);
						row = (ReportRow)rs.Rows[++i];
						row.HiddenColumns.Add(c);
						row.HiddenColumns.Add(c3);
					}
					else
					{
						row.HiddenColumns.Add(c);
						row.HiddenColumns.Add(c2);
					}
				}
			}
			if (option.Notes != null)
			{
				rs.Notes = option.Notes;
			}
			return rs;
		}

		/// <summary>
		/// The GP groups give gross profit and the NP groups net profit; unless only net profit is
		/// wanted, the TX and AP groups lead to rows after tax and after appropriation. Each
		/// total's formula is the previous one with the new group's formula appended, percentages
		/// divide by the SL row, and groups use period amounts because upToDate is false.
		/// </summary>
		public ReportSetting CreateProfitLossReport(PLReportOption option, ReportOption option2)
		{
			if (option == null)
			{
				throw new ArgumentNullException("option");
			}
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
			int rowHeight = AddColumns(rs, option, false, option.WithPercent ? "SL" : null, option.WithPercent2, option.ShowCurrencySymbol ? option2.CurrencyCode : null);
			DataHelper dh = DataHelper.Create(myDBSetting);
			DataTable table = dh.GetPLAccGroup();
			string expr = AddAccTypeGroup(rs, table, "GP", option.AccountLevel, false, option.ShowZeroBalance, option.AccountIndent, rowHeight, option.UseAccountGroupLevel, option.SortByAccDescription ? SortMode.Description : SortMode.AccNo, option);
			ReportRow gpRow = AddFormulaRow(rs, "GP", GetText(option.Use2ndDescription, FinancialReportStringId.PL_GP), expr, BalanceType.Credit, "Heading2", "Total", UnderlineStyle.Single, rowHeight);
			gpRow.SkipSpace = 20;
			// Example: GP "0-SL+R4" and an NP group "0+R7" give "0-SL+R4+0+R7".
			expr = expr + "+" + AddAccTypeGroup(rs, table, "NP", option.AccountLevel, false, option.ShowZeroBalance, option.AccountIndent, rowHeight, option.UseAccountGroupLevel, option.SortByAccDescription ? SortMode.Description : SortMode.AccNo, option);
			ReportRow npRow = AddFormulaRow(rs, "NP", GetText(option.Use2ndDescription, FinancialReportStringId.PL_NP), expr, BalanceType.Credit, "Heading2", (option.HasAccumulatedProfitLoss ? "Total" : "GrandTotal"), (option.HasAccumulatedProfitLoss ? UnderlineStyle.Single : UnderlineStyle.Double), rowHeight);
			npRow.SkipSpace = 20;
			if (!option.NetProfitLossOnly)
			{
				// NP2 repeats the net profit at the top of a new page before the tax and
				// appropriation sections.
				if (option.AppropriationOnNewPage)
				{
					ReportRow gpRow2 = AddFormulaRow(rs, "NP2", GetText(option.Use2ndDescription, FinancialReportStringId.PL_NP), expr, BalanceType.Credit, "Heading2", "GrandTotal", UnderlineStyle.None, rowHeight);
					gpRow2.PageBreak = true;
				}
				expr = expr + "+" + AddAccTypeGroup(rs, table, "TX", option.AccountLevel, false, option.ShowZeroBalance, option.AccountIndent, rowHeight, option.UseAccountGroupLevel, option.SortByAccDescription ? SortMode.Description : SortMode.AccNo, option);
				ReportRow npRow2 = AddFormulaRow(rs, "NPAT", GetText(option.Use2ndDescription, FinancialReportStringId.PL_NPAT), expr, BalanceType.Credit, "Heading2", "Total", UnderlineStyle.Single, rowHeight);
				npRow2.SkipSpace = 20;
				expr = expr + "+" + AddAccTypeGroup(rs, table, "AP", option.AccountLevel, false, option.ShowZeroBalance, option.AccountIndent, rowHeight, option.UseAccountGroupLevel, option.SortByAccDescription ? SortMode.Description : SortMode.AccNo, option);
				ReportRow npRow3 = AddFormulaRow(rs, "NPAP", GetText(option.Use2ndDescription, FinancialReportStringId.PL_NPAP), expr, BalanceType.Credit, "Heading2", "Total", UnderlineStyle.Single, rowHeight);
				npRow3.SkipSpace = 20;
			}
			// PLBF is the brought-forward profit, taken from the SRE account when one exists, and
			// PLCF adds PROFIT() to it.
			if (option.HasAccumulatedProfitLoss)
			{
				DataRow[] r = myInquiry.GLMastTable.Select("SpecialAccType='SRE'");
				if (r.Length > 0)
				{
					string accNo = r[0]["AccNo"].ToString();
					ReportRow plbfRow = AddFormulaRow(rs, "PLBF", GetText(option.Use2ndDescription, FinancialReportStringId.PL_PLBF), "0-ARE(" + accNo + "," + accNo + ") + PROFITB()", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowHeight);
					plbfRow.SkipSpace = 20;
				}
				else
				{
					ReportRow plbfRow = AddFormulaRow(rs, "PLBF", GetText(option.Use2ndDescription, FinancialReportStringId.PL_PLBF), "PROFITB()", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowHeight);
					plbfRow.SkipSpace = 20;
				}
				AddFormulaRow(rs, "PLCF", GetText(option.Use2ndDescription, FinancialReportStringId.PL_PLCF), "PLBF + PROFIT()", BalanceType.Debit, "Heading2", "GrandTotal", UnderlineStyle.Double, rowHeight);
			}
			return rs;
		}

		/// <summary>
		/// Three sections, operating, investing and financing, each with a heading text row, an
		/// account row of that cash-flow category showing NetCash amounts, and a total row; then
		/// come the net change, opening cash and closing cash rows. No percentage columns are used.
		/// </summary>
		public ReportSetting CreateCashFlowReport(CFReportOption option, ReportOption option2)
		{
			if (option == null)
			{
				throw new ArgumentNullException("option");
			}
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
			int rowHeight = AddColumns(rs, option, false, null, false, option.ShowCurrencySymbol ? option2.CurrencyCode : null);

			ReportRow text = new ReportRow();
			text.Name = "TEXT1";
            text.Description = GetText(option.Use2ndDescription, FinancialReportStringId.CF_TEXT1);
			text.Height = rowHeight;
			text.TextStyle = (TextStyle)rs.TextStyles["Heading1"];
			rs.Rows.Add(text);

			// OA, IA and FA serve both as row names and as the operands of TOT1 to TOT3.
			ReportRow r = new ReportRow();
			r.Type = RowType.Account;
			r.AccountIndent = option.AccountIndent;
			r.Name = "OA";
			r.Description = "Operating Activities Accounts";
			r.Height = rowHeight;
			r.Indent = 1;
			r.Underline = UnderlineStyle.Single;
			r.SuppressZero = !option.ShowZeroBalance;
			r.Amount = AmountType.NetCash;
			r.Sorting = SortMode.AccNo;
			r.CashFlowCategory = CashFlowCategory.Operating;
			rs.Rows.Add(r);
            AddFormulaRow(rs, "TOT1", GetText(option.Use2ndDescription, FinancialReportStringId.CF_TOT1), "OA", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowHeight).Indent = 2;

			text = new ReportRow();
			text.Name = "TEXT2";
            text.Description = GetText(option.Use2ndDescription, FinancialReportStringId.CF_TEXT2);
			text.SkipSpace = 20;
			text.Height = rowHeight;
			text.TextStyle = (TextStyle)rs.TextStyles["Heading1"];
			rs.Rows.Add(text);

			r = new ReportRow();
			r.Type = RowType.Account;
			r.AccountIndent = option.AccountIndent;
			r.Name = "IA";
			r.Description = "Investing Activities Accounts";
			r.Height = rowHeight;
			r.Indent = 1;
			r.Underline = UnderlineStyle.Single;
			r.SuppressZero = !option.ShowZeroBalance;
			r.Amount = AmountType.NetCash;
			r.Sorting = SortMode.AccNo;
			r.CashFlowCategory = CashFlowCategory.Investing;
			rs.Rows.Add(r);
            AddFormulaRow(rs, "TOT2", GetText(option.Use2ndDescription, FinancialReportStringId.CF_TOT2), "IA", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowHeight).Indent = 2;

			text = new ReportRow();
			text.Name = "TEXT3";
            text.Description = GetText(option.Use2ndDescription, FinancialReportStringId.CF_TEXT3);
			text.SkipSpace = 20;
			text.Height = rowHeight;
			text.TextStyle = (TextStyle)rs.TextStyles["Heading1"];
			rs.Rows.Add(text);

			r = new ReportRow();
			r.Type = RowType.Account;
			r.AccountIndent = option.AccountIndent;
			r.Name = "FA";
			r.Description = "Financing Activities Accounts";
			r.Height = rowHeight;
			r.Indent = 1;
			r.Underline = UnderlineStyle.Single;
			r.SuppressZero = !option.ShowZeroBalance;
			r.Amount = AmountType.NetCash;
			r.Sorting = SortMode.AccNo;
			r.CashFlowCategory = CashFlowCategory.Financing;
			rs.Rows.Add(r);
            AddFormulaRow(rs, "TOT3", GetText(option.Use2ndDescription, FinancialReportStringId.CF_TOT3), "FA", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowHeight).Indent = 2;

            // DIFF sums the three section totals by name, so the rows TOT1 to TOT3 must keep those
            // names.
            AddFormulaRow(rs, "DIFF", GetText(option.Use2ndDescription, FinancialReportStringId.CF_DIFF), "TOT1+TOT2+TOT3", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.None, rowHeight).SkipSpace = 20;
            // CB and CE come from the CASHBEGIN() and CASHEND() formula functions rather than from
            // the rows above.
            AddFormulaRow(rs, "CB", GetText(option.Use2ndDescription, FinancialReportStringId.CF_CB), "CASHBEGIN()", BalanceType.Debit, "Heading2", "Total", UnderlineStyle.Single, rowHeight);
            AddFormulaRow(rs, "CE", GetText(option.Use2ndDescription, FinancialReportStringId.CF_CE), "CASHEND()", BalanceType.Debit, "Heading2", "GrandTotal", UnderlineStyle.Double, rowHeight);
			return rs;
		}

		/// <summary>
		/// One row per top-level account of the balance sheet or profit and loss chart, or a single
		/// row for option.AccNo, summed into TOT; balance sheet rows use end balances.
		/// </summary>
		public ReportSetting CreateGroupStatementReport(GSReportOption option, ReportOption option2)
		{
			if (option == null)
			{
				throw new ArgumentNullException("option");
			}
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
			// Column 0 is the description column here, because outside trial balances no
			// account-number column is added; the next line gives it an extra empty header line
			// sized to its width after fitting.
			int rowHeight = AddColumns(rs, option, false, null, false, option.ShowCurrencySymbol ? option2.CurrencyCode : null);
			((ReportColumn)rs.Columns[0]).Headers.Add(new Header("", null, 0, ((ReportColumn)rs.Columns[0]).Width, false, true));
			StringBuilder sb = new StringBuilder();
			// An empty AccNo means every account whose ParentAccNo is null or empty, sorted by
			// AccNo and named R0, R1 and so on.
			if (option.AccNo.Length == 0)
			{
				DataTable gldepmast;
				if (option.BS)
				{
					gldepmast = myInquiry.GetBalanceSheetAccounts();
				}
				else
				{
					gldepmast = myInquiry.GetProfitLossAccounts();
				}
				DataRow[] topLeveAcc = gldepmast.Select("ParentAccNo IS NULL OR ParentAccNo=''", "AccNo");
				for (int i = 0; i < topLeveAcc.Length; i++)
				{
					ReportRow row = new ReportRow();
					row.Type = RowType.Account;
					row.AccountIndent = option.AccountIndent;
					row.Name = "R" + i;
					row.Height = rowHeight;
					row.SuppressZero = !option.ShowZeroBalance;
					row.ShowAccount = ShowAccountMode.Both;
					row.Level = 0;
					row.Sorting = SortMode.AccNo;
					row.AccountFrom = topLeveAcc[i]["AccNo"].ToString();
					row.AccountTo = topLeveAcc[i]["AccNo"].ToString();
					if (option.BS)
					{
						row.Amount = AmountType.End;
					}
					rs.Rows.Add(row);
					if (i != 0)
					{
						sb.Append("+");
					}
					sb.Append(row.Name);
				}
				// Unlike the trial balance, this separator is added even when only one account row
				// exists.
				ReportRow line = new ReportRow();
				line.Name = "SP";
				line.Height = 10;
				line.UnderlineMode = UnderlineMode.All;
				line.Underline = UnderlineStyle.Full;
				rs.Rows.Add(line);
			}
			else
			{
				// A given account number yields one row limited to that account, at Level 0.
				ReportRow r = new ReportRow();
				r.Type = RowType.Account;
				r.AccountIndent = option.AccountIndent;
				r.Name = "ACC";
				r.Description = "Accounts";
				r.Height = rowHeight;
				r.UnderlineMode = UnderlineMode.All;
				r.Underline = UnderlineStyle.Full;
				r.SuppressZero = !option.ShowZeroBalance;
				r.ShowAccount = ShowAccountMode.Both;
				r.Level = 0;
				r.Sorting = SortMode.AccNo;
				r.AccountFrom = option.AccNo;
				r.AccountTo = option.AccNo;
				if (option.BS)
				{
					r.Amount = AmountType.End;
				}
				rs.Rows.Add(r);
				sb.Append(r.Name);
			}
			// TOT sums the rows, e.g. "R0+R1+R2" or just "ACC".
			AddFormulaRow(rs, "TOT", "", sb.ToString(), BalanceType.Debit, null, "Total", UnderlineStyle.Double, rowHeight);
			return rs;
		}

		/// <summary>
		/// Each entry holds a code, a display name, a column spec and a string of availability
		/// letters matched by GetReportFormat. As a static initializer it resolves the localized
		/// names and headers once, when the class is first used, in the culture active at that
		/// moment. "MBF" has an empty spec because the trial balance replaces it with custom
		/// columns.
		/// </summary>
		private static ReportFormat[] myReportFormats =
			new ReportFormat[]
				{
					new ReportFormat("Y", Localizer.GetString(FinancialReportStringId.ThisYear),
						string.Format("{0}:YTD:0, Percent", Localizer.GetString(FinancialReportStringId.ThisYear)), "TBPCG"),
					new ReportFormat("Y3C", Localizer.GetString(FinancialReportStringId.ThisYear3Columns),
						string.Format("{0}:YTD:0, {1}:YTD:0, {2}:YTD:0, Percent", Localizer.GetString(FinancialReportStringId.Cost), Localizer.GetString(FinancialReportStringId.AccDeprn), Localizer.GetString(FinancialReportStringId.ThisYear)), "B"),
					new ReportFormat("M", Localizer.GetString(FinancialReportStringId.ThisMonth),
						string.Format("{0}:MTD:0, Percent", Localizer.GetString(FinancialReportStringId.ThisMonth)), "TBPCG"),
					new ReportFormat("Y2", Localizer.GetString(FinancialReportStringId.ThisYearVSLastYear),
						string.Format("{0}:YTD:0, Percent, {1}:YTD:-1, Percent", Localizer.GetString(FinancialReportStringId.ThisYear), Localizer.GetString(FinancialReportStringId.LastYear)), "TBPCG"),
					new ReportFormat("M2",	Localizer.GetString(FinancialReportStringId.ThisMonthVSLastMonth),
						string.Format("{0}:MTD:0, Percent, {1}:Month:-1, Percent", Localizer.GetString(FinancialReportStringId.ThisMonth), Localizer.GetString(FinancialReportStringId.LastMonth)), "TBPCG"),
					new ReportFormat("M2Y2", Localizer.GetString(FinancialReportStringId.ThisMonthVSLastMonth_ThisYearVSLastYear),
						string.Format("{0}:MTD:0, Percent, {1}:Month:-1, Percent, {2}:YTD:0, Percent, {3}:YTD:-1, Percent", new object[] { Localizer.GetString(FinancialReportStringId.ThisMonth), Localizer.GetString(FinancialReportStringId.LastMonth), Localizer.GetString(FinancialReportStringId.ThisYear), Localizer.GetString(FinancialReportStringId.LastYear) }), "TBPCG"),
					new ReportFormat("MM", Localizer.GetString(FinancialReportStringId.MonthsComparison),
						string.Format("{0}:MTD:0, Percent, #EndDate(Month) #EndDate(yyyy):Month", Localizer.GetString(FinancialReportStringId.MTD)), "TBPCG"),
					new ReportFormat("YMM", Localizer.GetString(FinancialReportStringId.ThisYearVSMonthsComparison),
						string.Format("{0}:YTD:0, Percent, {1}:MTD:0, Percent, #EndDate(Month) #EndDate(yyyy):Month", Localizer.GetString(FinancialReportStringId.YTD), Localizer.GetString(FinancialReportStringId.MTD)), "TBPCG"),
					new ReportFormat("YY", Localizer.GetString(FinancialReportStringId.YearsComparison),
						string.Format("{0}:YTD:0, Percent, {1}:Year", Localizer.GetString(FinancialReportStringId.YTD), Localizer.GetString(FinancialReportStringId.YearWithParam)), "TBPCG"),
					new ReportFormat("QQ", Localizer.GetString(FinancialReportStringId.QuartersComparison),
						string.Format("{0}:QTD:0, Percent, #QuarterQ #Year:Quarter", Localizer.GetString(FinancialReportStringId.QTD)), "BPCG"),
					new ReportFormat("YQQ", Localizer.GetString(FinancialReportStringId.ThisYearVSQuartersComparison),
						string.Format("{0}:YTD:0, Percent, #QuarterQ #Year:QTD:0, Percent, #QuarterQ #Year:Quarter", Localizer.GetString(FinancialReportStringId.YearWithParam)), "BPCG"),
					new ReportFormat("Mm", Localizer.GetString(FinancialReportStringId.ThisMonthVSMonthBudget),
						string.Format("{0}:MTD:0, Percent, {1}:MTDB:0, Percent, Variance, Percent2", Localizer.GetString(FinancialReportStringId.ThisMonth), Localizer.GetString(FinancialReportStringId.MonthBudget)), "P"),
					new ReportFormat("Yy", Localizer.GetString(FinancialReportStringId.ThisYearVSYearBudget),
						string.Format("{0}:YTD:0, Percent, {1}:YTDB:0, Percent, Variance, Percent2", Localizer.GetString(FinancialReportStringId.ThisYear), Localizer.GetString(FinancialReportStringId.YearBudget)), "P"),
					new ReportFormat("MmYy", Localizer.GetString(FinancialReportStringId.ThisMonthVSMonthBudget_ThisYearVSYearBudget),
						string.Format("{0}:MTD:0, Percent, {1}:MTDB:0, Percent, Variance, Percent2, {2}:YTD:0, Percent, {3}:YTDB:0, Percent, Variance, Percent2", new object[] { Localizer.GetString(FinancialReportStringId.ThisMonth), Localizer.GetString(FinancialReportStringId.MonthBudget), Localizer.GetString(FinancialReportStringId.ThisYear), Localizer.GetString(FinancialReportStringId.YearBudget) }), "P"),
					new ReportFormat("mm", Localizer.GetString(FinancialReportStringId.MonthBudgetsComparison),
						string.Format("{0}:MTDB:0, #EndDate(Month) #EndDate(yyyy):MonthB", Localizer.GetString(FinancialReportStringId.MTD)), "P"),
					new ReportFormat("ymm", Localizer.GetString(FinancialReportStringId.YearBudgetVSMonthBudgetsComparison),
						string.Format("{0}:YTDB:0, Percent, #EndDate(Month) #EndDate(yyyy):MTDB:0, #EndDate(Month) #EndDate(yyyy):MonthB", Localizer.GetString(FinancialReportStringId.YearBudget)), "P"),
					new ReportFormat("PY", Localizer.GetString(FinancialReportStringId.ProjectsComparisonYTD),
						string.Format("{0}:YTD:0, Percent, Projects:YTD:0", Localizer.GetString(FinancialReportStringId.YTD)), "TBPC"),
					new ReportFormat("PM", Localizer.GetString(FinancialReportStringId.ProjectsComparisonMTD),
						string.Format("{0}:MTD:0, Percent, Projects:MTD:0", Localizer.GetString(FinancialReportStringId.MTD)), "TBPC"),
					new ReportFormat("DY", Localizer.GetString(FinancialReportStringId.DepartmentsComparisonYTD),
						string.Format("{0}:YTD:0, Percent, Departments:YTD:0", Localizer.GetString(FinancialReportStringId.YTD)), "TBPC"),
					new ReportFormat("DM", Localizer.GetString(FinancialReportStringId.DepartmentsComparisonMTD),
						string.Format("{0}:MTD:0, Percent, Departments:MTD:0", Localizer.GetString(FinancialReportStringId.MTD)), "TBPC"),
					new ReportFormat("MBF", Localizer.GetString(FinancialReportStringId.CurrentBalanceWithBalanceBF), "", "T"),
				};

		/// <summary>
		/// Returns the formats whose availability string contains type, leaving out those whose
		/// module is off. PY and PM need the project module, DY and DM the department module, and
		/// QQ and YQQ the advanced financial report module, while the budget formats are dropped
		/// only when both that module and the budget module are off. With the advanced module on,
		/// types B, P, C and G also get a "Custom" entry.
		/// </summary>
		public static ReportFormat[] GetReportFormat(DBSetting dbSetting, string type)
		{
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}
			ModuleControl mc = ModuleControl.GetOrCreate(dbSetting);
			ArrayList list = new ArrayList();
			bool project = mc.ModuleController.Project.Enable;
			bool department = mc.ModuleController.Department.Enable;
			bool advFR = mc.ModuleController.AdvancedFinancialReport.Enable;
			bool budget = mc.ModuleController.Budget.Enable;

			for (int i = 0; i < myReportFormats.Length; i++)
			{
				// The empty branches skip a format; only the final else can add one.
				if (!project && (myReportFormats[i].Code == "PY" || myReportFormats[i].Code == "PM"))
				{
				}
				else if (!department && (myReportFormats[i].Code == "DY" || myReportFormats[i].Code == "DM"))
				{
				}
				else if (!advFR && (myReportFormats[i].Code == "QQ" || myReportFormats[i].Code == "YQQ"
                          || (!budget && (myReportFormats[i].Code == "Mm" || myReportFormats[i].Code == "Yy" || myReportFormats[i].Code == "MmYy" || myReportFormats[i].Code == "mm" || myReportFormats[i].Code == "ymm"))))
				{
				}
				else
				{
					// IndexOf does a substring match, so an empty type matches every format.
					if (myReportFormats[i].Available.IndexOf(type) != -1)
					{
						list.Add(myReportFormats[i]);
					}
				}
			}

			// The Custom entry is not in the static table, so AddColumns never looks it up there;
			// it handles "Custom" on its own path.
			if (advFR)
			{
				if (type == "B" || type == "P" || type == "C" || type == "G")
				{
					list.Add(new ReportFormat("Custom", Localizer.GetString(FinancialReportStringId.CustomColumn), "", ""));
				}
			}
			return (ReportFormat[])list.ToArray(typeof(ReportFormat));
		}
	}
}
