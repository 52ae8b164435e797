/*
 * Builds SQL WHERE fragments and display text from search elements. Filter matches a field by
 * range or by a list of values, SimpleSearch matches by substring with LIKE, and SearchCriteria
 * joins the non-empty fragments of its elements with AND or OR. Every BuildSQL call both returns
 * text and appends the matching parameters to the caller's list or command, so the fragment must
 * be run with that same list or command. Filter can also be saved to and rebuilt from a
 * newline-separated string. ReportCriteria turns option lists into aligned, localized report
 * header lines.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.SearchFilter
{
	/// <summary>
	/// Keeps a field filter in one of three modes chosen by Type: None, ByRange using From and To,
	/// or ByIndividual using the item List. Every builder below ignores the data of the mode that
	/// is not selected.
	/// </summary>
	[Serializable]
	public class Filter : SearchElement
	{
		/// <summary>
		/// Created by Initialize in every constructor. Items may be null or DBNull.Value, which the
		/// SQL builders turn into an IS NULL test.
		/// </summary>
		protected ArrayList List;
		public FilterType Type;
		/// <summary>
		/// Null means no lower bound, and DBNull.Value means rows with a NULL field also match. To
		/// follows the same rule for the upper bound.
		/// </summary>
		public object From;
		public object To;
		/// <summary>
		/// In this file it only picks the date format (g, t or d) when DateTime bounds are turned
		/// into text.
		/// </summary>
		public FilterControlType ControlType;

		public void Add(object item)
		{
			List.Add(item);
		}

		public object this[int index]
		{
			get
			{
				return List[index];
			}
		}

		public void Clear()
		{
			List.Clear();
		}

		public int Count
		{
			get
			{
				return List.Count;
			}
		}

		/// <summary>
		/// Set by the constructor that takes a class name, which also sets ControlType to Custom.
		/// </summary>
		public string FilterControlClassName = "";
		
		public Filter(string prefix, string fieldName, string caption, FilterControlType controlType)
			: base(prefix, fieldName, caption)
		{
			Initialize();
			ControlType = controlType;
		}

		public Filter(string prefix, string fieldName, string caption, string filterControlClassName)
			: base(prefix, fieldName, caption)
		{
			Initialize();
			FilterControlClassName = filterControlClassName;
			ControlType = FilterControlType.Custom;
		}

		public Filter(string prefix, string fieldName)
			: base(prefix, fieldName, "")
		{
			Initialize();
		}

		/// <summary>
		/// Uses an empty prefix and field name; only the mode, bounds and items are restored from
		/// the string.
		/// </summary>
		public static Filter CreateFromFilterTypeString(string filterTypeString)
		{
			Filter filter = new Filter("", "");
			filter.FromFilterTypeString(filterTypeString);
			return filter;
		}

		public Filter Copy()
		{
			// The copy gets its own list, but its items, From and To are the same object
			// references as in this filter. The ControlType constructor is used here, so
			// FilterControlClassName is copied separately below.
			Filter copyFilter = new Filter(myPrefix, myFieldName, myCaption, ControlType);
			copyFilter.From = From;
			copyFilter.To = To;
			copyFilter.Type = Type;
			copyFilter.FilterControlClassName = FilterControlClassName;
			for (int i = 0; i < Count; i++)
				copyFilter.Add(this[i]);
			return copyFilter;
		}

		public void AssignFrom(ReportFilter.StringFilter strFilter)
		{
			// Reset clears the old items first, so the AddRange below replaces the list rather
			// than appending to it. Example: myFrom "A" and myTo "" give From "A" and To null,
			// which is an open upper bound.
			Reset();
			Type = strFilter.myFilterType;
			if (strFilter.myFrom.Length == 0)
				From = null;
			else
				From = strFilter.myFrom;
			if (strFilter.myTo.Length == 0)
				To = null;
			else
				To = strFilter.myTo;
			List.AddRange(strFilter.myList);
		}

		public void AssignTo(ReportFilter.StringFilter strFilter)
		{
			// From and To must be null or strings here because they are cast to string. Null
			// becomes an empty string, the reverse of AssignFrom.
			strFilter.myFilterType = Type;
			if (From == null)
				strFilter.myFrom = "";
			else
				strFilter.myFrom = (string)From;
			if (To == null)
				strFilter.myTo = "";
			else
				strFilter.myTo = (string)To;
			strFilter.myList.Clear();
			strFilter.myList.AddRange(List);
		}

		private void Initialize()
		{
			// The list has to exist before Reset runs, because Reset clears it.
			List = new ArrayList();
			Reset();
		}

		public override void Reset()
		{
			Type = FilterType.None;
			From = null;
			To = null;
			List.Clear();
		}

		/// <summary>
		/// Gives a short summary: the range bounds, or for a list only how many items are selected,
		/// not their values.
		/// </summary>
		public override string ToString()
		{
			if (Type == FilterType.None)
				return "";
			else if (Type == FilterType.ByRange)
			{
				if ((From != null) && (To != null))
					return Localizer.GetString(FilterStringId.SelectFromTo, From.ToString(), To.ToString());
				else if (From != null)
					return Localizer.GetString(FilterStringId.SelectFrom, From.ToString());
				else if (To != null)
					return Localizer.GetString(FilterStringId.SelectTo, To.ToString());
				else
					return Localizer.GetString(FilterStringId.NoneWasSelected);
			}
			else
			{
				if (Count == 0)
					return Localizer.GetString(FilterStringId.NoneWasSelected);
				else if (Count == 1)
					return Localizer.GetString(FilterStringId.OneWasSelected);
				else
					return Localizer.GetString(FilterStringId.NWereSelected, Count);
			}
		}

		public override string BuildSQL(List<SqlParameter> parameters)
		{
			string sqlCMD = "";
			string fullFieldName;
			if (myPrefix != "")
				fullFieldName = myPrefix + "." + myFieldName;
			else
				fullFieldName = myFieldName;
			if (Type == FilterType.ByRange)
			{
				// Set when a bound is DBNull.Value. That bound adds no comparison and instead lets
				// rows with a NULL field match too.
				bool addIsNullPart = false;
				if (From != null)
				{
					if (From == DBNull.Value)
						addIsNullPart = true;
					else
					{
						string paramName = "@From" + myPrefix + myFieldName;
						sqlCMD += string.Format("({0} >= {1})", fullFieldName, paramName);
						parameters.Add(new SqlParameter(paramName, From));
					}
				}
				if (To != null)
				{
					if (To == DBNull.Value)
						addIsNullPart = true;
					else
					{
						if (sqlCMD != "")
							sqlCMD += " AND ";
						string paramName = "@To" + myPrefix + myFieldName;
						sqlCMD += string.Format("({0} <= {1})", fullFieldName, paramName);
						parameters.Add(new SqlParameter(paramName, To));
					}
				}
				// Trace: From 5 and To DBNull.Value give "(D.Qty >= @FromDQty)", which becomes
				// "((D.Qty >= @FromDQty)) OR (D.Qty IS NULL)". The outer wrap below keeps this OR
				// grouped when it is joined with AND.
				if (addIsNullPart)
				{
					if (sqlCMD.Length > 0)
						sqlCMD = string.Format("({0}) OR ({1} IS NULL)", sqlCMD, fullFieldName);
					else
						sqlCMD = string.Format("{0} IS NULL", fullFieldName);
				}
				if (sqlCMD.Length > 0)
					sqlCMD = "(" + sqlCMD + ")";
			}
			else if (Type == FilterType.ByIndividual)
			{
				// Up to ten values become separate parameters in an IN list. More than ten are
				// sent as one string to the database function List2.
				if (List.Count <= 10)
				{
					int i = 0;
					string paramName;
					bool addIsNullPart = false;
					foreach (object o in List)
					{
						if ((o != null) && (o != DBNull.Value))
						{
							if (sqlCMD != "")
								sqlCMD += ",";
							paramName = "@" + myPrefix + myFieldName + "P" + i.ToString();
							sqlCMD += paramName;

                            parameters.Add(new SqlParameter(paramName, o));

							// The counter only advances for real values, so names stay consecutive
							// (P0, P1, ...) even when null items are skipped.
							i++;
						}
						else
							addIsNullPart = true;
					}
					// Example: items "A", null and "B" give "(D.Code IN (@DCodeP0,@DCodeP1) OR
					// D.Code IS NULL)". A list of only nulls gives just the IS NULL test, and an
					// empty list gives an empty string.
					if (sqlCMD != "")
					{
						if (addIsNullPart)
							sqlCMD = string.Format("({0} IN (" + sqlCMD + ") OR {0} IS NULL)", fullFieldName);
						else
							sqlCMD = string.Format("({0} IN (" + sqlCMD + "))", fullFieldName);
					}
					else if (addIsNullPart)
						sqlCMD = string.Format("({0} IS NULL)", fullFieldName);
				}
				else
				{
					// Each value's text is followed by the two-character separator "\n\r". The
					// parameter below drops the last two characters, so its string ends with the
					// last value.
					StringBuilder sb = new StringBuilder();
					bool addIsNullPart = false;
					foreach (object o in List)
					{
						if ((o != null) && (o != DBNull.Value))
						{
							sb.Append(o.ToString());
							sb.Append("\n\r");
						}
						else
							addIsNullPart = true;
					}
					if (sb.Length > 0)
					{
						if (addIsNullPart)
							sqlCMD = string.Format("({0} IN (SELECT * FROM List2(@" + myPrefix + myFieldName + "List2)) OR {0} IS NULL)", fullFieldName);
						else
							sqlCMD = string.Format("({0} IN (SELECT * FROM List2(@" + myPrefix + myFieldName + "List2)))", fullFieldName);

                        // Only reached when at least one value was written, so sb.Length - 2 is
                        // never negative here.
                        parameters.Add(new SqlParameter("@" + myPrefix + myFieldName + "List2", sb.ToString(0, sb.Length - 2)));
					}
					else if (addIsNullPart)
						sqlCMD = string.Format("({0} IS NULL)", fullFieldName);
				}
			}
			return sqlCMD;
        }

        /// <summary>
        /// Builds the same condition as the List&lt;SqlParameter&gt; overload, but creates provider
        /// parameters through cmd so it works with any IDbCommand. The SQL text of the two
        /// overloads matches line for line.
        /// </summary>
        public override string BuildSQL(IDbCommand cmd)
        {
            string sqlCMD = "";
            string fullFieldName;
            if (myPrefix != "")
                fullFieldName = myPrefix + "." + myFieldName;
            else
                fullFieldName = myFieldName;
            if (Type == FilterType.ByRange)
            {
                bool addIsNullPart = false;
                if (From != null)
                {
                    if (From == DBNull.Value)
                        addIsNullPart = true;
                    else
                    {
                        string paramName = "@From" + myPrefix + myFieldName;
                        sqlCMD += string.Format("({0} >= {1})", fullFieldName, paramName);
                        IDbDataParameter param = cmd.CreateParameter();
                        param.Value = From;
                        param.ParameterName = paramName;
                        cmd.Parameters.Add(param);
                    }
                }
                if (To != null)
                {
                    if (To == DBNull.Value)
                        addIsNullPart = true;
                    else
                    {
                        if (sqlCMD != "")
                            sqlCMD += " AND ";
                        string paramName = "@To" + myPrefix + myFieldName;
                        sqlCMD += string.Format("({0} <= {1})", fullFieldName, paramName);
                        IDbDataParameter param = cmd.CreateParameter();
                        param.Value = To;
                        param.ParameterName = paramName;
                        cmd.Parameters.Add(param);
                    }
                }
                if (addIsNullPart)
                {
                    if (sqlCMD.Length > 0)
                        sqlCMD = string.Format("({0}) OR ({1} IS NULL)", sqlCMD, fullFieldName);
                    else
                        sqlCMD = string.Format("{0} IS NULL", fullFieldName);
                }
                if (sqlCMD.Length > 0)
                    sqlCMD = "(" + sqlCMD + ")";
            }
            else if (Type == FilterType.ByIndividual)
            {
                if (List.Count <= 10)
                {
                    int i = 0;
                    string paramName;
                    bool addIsNullPart = false;
                    foreach (object o in List)
                    {
                        if ((o != null) && (o != DBNull.Value))
                        {
                            if (sqlCMD != "")
                                sqlCMD += ",";
                            paramName = "@" + myPrefix + myFieldName + "P" + i.ToString();
                            sqlCMD += paramName;
                            IDbDataParameter param = cmd.CreateParameter();
                            param.Value = o;
                            param.ParameterName = paramName;
                            cmd.Parameters.Add(param);

                            i++;
                        }
                        else
                            addIsNullPart = true;
                    }
                    if (sqlCMD != "")
                    {
                        if (addIsNullPart)
                            sqlCMD = string.Format("({0} IN (" + sqlCMD + ") OR {0} IS NULL)", fullFieldName);
                        else
                            sqlCMD = string.Format("({0} IN (" + sqlCMD + "))", fullFieldName);
                    }
                    else if (addIsNullPart)
                        sqlCMD = string.Format("({0} IS NULL)", fullFieldName);
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    bool addIsNullPart = false;
                    foreach (object o in List)
                    {
                        if ((o != null) && (o != DBNull.Value))
                        {
                            sb.Append(o.ToString());
                            sb.Append("\n\r");
                        }
                        else
                            addIsNullPart = true;
                    }
                    if (sb.Length > 0)
                    {
                        if (addIsNullPart)
                            sqlCMD = string.Format("({0} IN (SELECT * FROM List2(@" + myPrefix + myFieldName + "List2)) OR {0} IS NULL)", fullFieldName);
                        else
                            sqlCMD = string.Format("({0} IN (SELECT * FROM List2(@" + myPrefix + myFieldName + "List2)))", fullFieldName);
                        IDbDataParameter param = cmd.CreateParameter();
                        // The joined list is typed as a string explicitly; the other parameters in
                        // this method leave DbType unset.
                        param.DbType = DbType.String;
                        param.Value = sb.ToString(0, sb.Length - 2);
                        param.ParameterName = "@" + myPrefix + myFieldName + "List2";
                        cmd.Parameters.Add(param);
                    }
                    else if (addIsNullPart)
                        sqlCMD = string.Format("({0} IS NULL)", fullFieldName);
                }
            }
            return sqlCMD;
        }

		/// <summary>
		/// Builds a localized description: the caption with its From/To text, or the caption with
		/// the comma-separated items. showNoFilter decides whether an unfiltered element gives a
		/// no-filter line or an empty string.
		/// </summary>
		public override string BuildReadableText(bool showNoFilter)
		{
			if (Type == FilterType.None)
			{
				if (showNoFilter)
					return Localizer.GetString(FilterStringId.NoFilter, myCaption);
				else
					return "";
			}
			else if (Type == FilterType.ByRange)
			{
				string strCriteria = myCaption + ": ";
				if (From != null)
				{
					// DateTime bounds use "g" (short date and time) for DateTime controls, "t"
					// (short time) for Time controls and "d" (short date) otherwise. Other values
					// are passed to Localizer as objects.
					if (From is DateTime)
					{
						DateTime dtFrom = (DateTime)From;
						if (ControlType == FilterControlType.DateTime)
							strCriteria += Localizer.GetString(FilterStringId.From, dtFrom.ToString("g"));
						else if (ControlType == FilterControlType.Time)
							strCriteria += Localizer.GetString(FilterStringId.From, dtFrom.ToString("t"));
						else
							strCriteria += Localizer.GetString(FilterStringId.From, dtFrom.ToString("d"));
					}
					else
						strCriteria += Localizer.GetString(FilterStringId.From, From);
				}
				if (To != null)
				{
					if (To is DateTime)
					{
						DateTime dtTo = (DateTime)To;
						if (ControlType == FilterControlType.DateTime)
							strCriteria += Localizer.GetString(FilterStringId.To, dtTo.ToString("g"));
						else if (ControlType == FilterControlType.Time)
							strCriteria += Localizer.GetString(FilterStringId.To, dtTo.ToString("t"));
						else
							strCriteria += Localizer.GetString(FilterStringId.To, dtTo.ToString("d"));
					}
					else
						strCriteria += Localizer.GetString(FilterStringId.To, To);
				}
				return strCriteria;
			}
			else if (Type == FilterType.ByIndividual)
			{
				string strCriteria = "";
				foreach (object o in List)
				{
					if (strCriteria != "")
						strCriteria += ",";
					// Dates in a list always use the short date format, whatever ControlType is.
					if (o is DateTime)
						strCriteria += ((DateTime)o).ToString("d");
					else
						strCriteria += o;
				}
				// An empty list returns an empty string rather than a none-selected text.
				if (strCriteria != "")
					strCriteria = Localizer.GetString(FilterStringId.In, myCaption, strCriteria);
				return strCriteria;
			}
			return "";
		}

		public override string BuildReadableText()
		{
			return BuildReadableText(true);
		}

		/// <summary>
		/// Fills the struct used for one row of BuildSearchCriteriaTable. Action holds fixed
		/// English words, while From, To and the list use the same date formats as
		/// BuildReadableText.
		/// </summary>
		public override SearchCriteriaStruct GetSearchCriteriaStruct()
		{
			SearchCriteriaStruct s = base.GetSearchCriteriaStruct();
			s.SearchElementType = "Filter";
			if (Type == FilterType.None)
				s.Action = "No filter";
			else if (Type == FilterType.ByRange)
			{
				s.Action = "Filter by range";
				if (From != null)
				{
					if (From is DateTime)
					{
						DateTime dtFrom = (DateTime)From;
						if (ControlType == FilterControlType.DateTime)
							s.From = dtFrom.ToString("g");
						else if (ControlType == FilterControlType.Time)
							s.From = dtFrom.ToString("t");
						else
							s.From = dtFrom.ToString("d");
					}
					else
						s.From = From.ToString();
				}
				if (To != null)
				{
					if (To is DateTime)
					{
						DateTime dtTo = (DateTime)To;
						if (ControlType == FilterControlType.DateTime)
							s.To = dtTo.ToString("g");
						else if (ControlType == FilterControlType.Time)
							s.To = dtTo.ToString("t");
						else
							s.To = dtTo.ToString("d");
					}
					else
						s.To = To.ToString();
				}
			}
			else if (Type == FilterType.ByIndividual)
			{
				// An individual filter with no items is reported as No filter, matching BuildSQL,
				// which adds no condition for it.
				if (List.Count == 0)
					s.Action = "No filter";
				else
				{
					s.Action = "Filter by multi-select";
					StringBuilder sb = new StringBuilder();
					foreach (object o in List)
					{
						if (sb.Length > 0)
							sb.Append(",");
						if (o is DateTime)
							sb.Append(((DateTime)o).ToString("d"));
						else
							sb.Append(o);
					}
					s.MultiSelectList = sb.ToString();
				}
			}
			return s;
		}

		/// <summary>
		/// Serializes the filter as parts split by "\n": "0" for none, "1\nFrom\nTo" for a range,
		/// and "2" followed by one part per item. A null or DBNull item is written as "\0".
		/// Example: a range from 5 with no upper bound gives "1\n5\n".
		/// </summary>
		public string ToFilterTypeString()
		{
			StringBuilder sb = new StringBuilder();
			if (Type == FilterType.None)
                sb.Append("0");
			else if (Type == FilterType.ByRange)
			{
				sb.Append("1\n");
				// A DBNull bound is written as an empty part, the same as no bound, so
				// FromFilterTypeString restores it as null.
				if ((From != null) && (From != DBNull.Value))
					sb.Append(From.ToString());
				sb.Append("\n");
				if ((To != null) && (To != DBNull.Value))
					sb.Append(To.ToString());
			}
			else if (Type == FilterType.ByIndividual)
			{
				sb.Append("2");
				foreach (object o in List)
				{
					if ((o == null) || (o == DBNull.Value))
                        sb.Append("\n\0");
					else
					{
						sb.Append("\n");
						sb.Append(o.ToString());
					}
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Reverses ToFilterTypeString, and all values come back as strings whatever type they had.
		/// It throws ArgumentException for an empty string or a first character outside '0' to '2',
		/// before changing any state.
		/// </summary>
		public void FromFilterTypeString(string filterTypeString)
		{
			if (filterTypeString.Length == 0)
				throw new ArgumentException("Invalid filter type string.");
			char type = filterTypeString[0];
			if ((type < '0') || (type > '2'))
				throw new ArgumentException("Invalid filter type string.");
			// Type '0' stops after this Reset, leaving the filter at None with no bounds or items.
			Reset();
			if (type == '1')
			{
				Type = FilterType.ByRange;
				string[] filterParts = filterTypeString.Split(new char[] {'\n'});
				// Parts come back as strings, and an empty part stays null, meaning no bound.
				if ((filterParts.Length > 1) && (filterParts[1].Length > 0))
					From = filterParts[1];
				if ((filterParts.Length > 2) && (filterParts[2].Length > 0))
					To = filterParts[2];
			}
			else if (type == '2')
			{
				Type = FilterType.ByIndividual;
				string[] filterParts = filterTypeString.Split(new char[] {'\n'});
				for (int i = 1; i < filterParts.Length; i++)
				{
                    // A "\0" part restores a DBNull item, so the IS NULL handling in BuildSQL
                    // survives the round trip. Example: "2\nA\n\0" gives the items "A" and
                    // DBNull.Value.
                    if (filterParts[i] == "\0")
						List.Add(DBNull.Value);
					else
						List.Add(filterParts[i]);
				}
			}
		}
	}

	/// <summary>
	/// Matches a field by substring. Any non-empty SearchData becomes a LIKE '%' + value + '%'
	/// condition, and an empty one adds no condition.
	/// </summary>
	[Serializable]
	public class SimpleSearch : SearchElement
	{
		/// <summary>
		/// Set only by the constructors; Reset leaves it unchanged.
		/// </summary>
		private bool myIsDate;
		public string SearchData;

		public SimpleSearch(string prefix, string fieldName, string caption, bool isDate)
			: base(prefix, fieldName, caption)
		{
			SearchData = "";
			myIsDate = isDate;
		}

		public SimpleSearch(string prefix, string fieldName, bool isDate)
			: base(prefix, fieldName, "")
		{
			SearchData = "";
			myIsDate = isDate;
		}

		public SimpleSearch(string prefix, string fieldName, string caption)
			: base(prefix, fieldName, caption)
		{
			SearchData = "";
			myIsDate = false;
		}

		public SimpleSearch(string prefix, string fieldName)
			: base(prefix, fieldName, "")
		{
			SearchData = "";
			myIsDate = false;
		}

		public override void Reset()
		{
			SearchData = "";
		}

		public override string BuildSQL(List<SqlParameter> parameters)
		{
			if (SearchData != "")
			{
				string fullFieldName;
				if (myPrefix != "")
					fullFieldName = myPrefix + "." + myFieldName;
				else
					fullFieldName = myFieldName;
				string paramName = "@" + myPrefix + myFieldName;
				string sqlCMD;
				// For dates, the field is turned into text with a SQL Server CONVERT style picked
				// from the separator the user typed. '/' uses 103 (dd/mm/yyyy), '.' uses 104
				// (dd.mm.yyyy), '-' uses 105 (dd-mm-yyyy), and anything else uses 106 (dd mon
				// yyyy). Example: "03/2024" contains '/', so the style 103 text is searched.
				if (myIsDate)
				{
					if (SearchData.IndexOf('/') >= 0)
						sqlCMD = string.Format("(CONVERT(CHAR(10), {0}, 103) LIKE '%' + {1} + '%')", fullFieldName, paramName);
					else if (SearchData.IndexOf('.') >= 0)
						sqlCMD = string.Format("(CONVERT(CHAR(10), {0}, 104) LIKE '%' + {1} + '%')", fullFieldName, paramName);
					else if (SearchData.IndexOf('-') >= 0)
						sqlCMD = string.Format("(CONVERT(CHAR(10), {0}, 105) LIKE '%' + {1} + '%')", fullFieldName, paramName);
					else
						sqlCMD = string.Format("(CONVERT(CHAR(10), {0}, 106) LIKE '%' + {1} + '%')", fullFieldName, paramName);
				}
				else
					sqlCMD = string.Format("({0} LIKE '%' + {1} + '%')", fullFieldName, paramName);
                parameters.Add(new SqlParameter(paramName, SearchData));
                return sqlCMD;
			}
			else
				return "";
        }

        /// <summary>
        /// Produces the same SQL as the overload above, with the parameter created through cmd.
        /// </summary>
        public override string BuildSQL(IDbCommand cmd)
        {
            if (SearchData != "")
            {
                string fullFieldName;
                if (myPrefix != "")
                    fullFieldName = myPrefix + "." + myFieldName;
                else
                    fullFieldName = myFieldName;
                string paramName = "@" + myPrefix + myFieldName;
                string sqlCMD;
                if (myIsDate)
                {
                    if (SearchData.IndexOf('/') >= 0)
                        sqlCMD = string.Format("(CONVERT(CHAR(10), {0}, 103) LIKE '%' + {1} + '%')", fullFieldName, paramName);
                    else if (SearchData.IndexOf('.') >= 0)
                        sqlCMD = string.Format("(CONVERT(CHAR(10), {0}, 104) LIKE '%' + {1} + '%')", fullFieldName, paramName);
                    else if (SearchData.IndexOf('-') >= 0)
                        sqlCMD = string.Format("(CONVERT(CHAR(10), {0}, 105) LIKE '%' + {1} + '%')", fullFieldName, paramName);
                    else
                        sqlCMD = string.Format("(CONVERT(CHAR(10), {0}, 106) LIKE '%' + {1} + '%')", fullFieldName, paramName);
                }
                else
                    sqlCMD = string.Format("({0} LIKE '%' + {1} + '%')", fullFieldName, paramName);
                IDbDataParameter param = cmd.CreateParameter();
                param.Value = SearchData;
                param.ParameterName = paramName;
                cmd.Parameters.Add(param);
                return sqlCMD;
            }
            else
                return "";
        }
    }

	/// <summary>
	/// Holds an ordered list of search elements and joins their SQL fragments with AND or OR. The
	/// joiner is kept as a string and exposed through MatchAll.
	/// </summary>
	[Serializable]
	public class SearchCriteria : CustomSetting
	{
		private string AndOr;
		private bool myKeepSearchResult = false;
		private ArrayList mySearchElementList;

		public SearchCriteria()
		{
			Initialize();
		}

		/// <summary>
		/// Builds a throwaway criteria with the default AND joiner, so every given element must
		/// match. Elements are kept in argument order.
		/// </summary>
		public static string BuildSQL(IDbCommand cmd, SearchElement search1, params SearchElement[] searchN)
		{
			SearchCriteria s = new SearchCriteria();
			s.Add(search1);
			foreach (SearchElement se in searchN)
				s.Add(se);
			return s.BuildSQL(cmd);
        }

        public static string BuildSQL(List<SqlParameter> parameters, SearchElement search1, params SearchElement[] searchN)
        {
            SearchCriteria s = new SearchCriteria();
            s.Add(search1);
            foreach (SearchElement se in searchN)
                s.Add(se);
            return s.BuildSQL(parameters);
        }

        /// <summary>
        /// Copies only when both objects have exactly the same runtime type, and returns false
        /// otherwise. The element list is shared, not copied, so later adding or resetting elements
        /// affects both objects.
        /// </summary>
        public bool Assign(SearchCriteria criteria)
		{
			if (this.GetType().FullName == criteria.GetType().FullName)
			{
				AndOr = criteria.AndOr;
				myKeepSearchResult = criteria.myKeepSearchResult;
				mySearchElementList = criteria.mySearchElementList;
				return true;
			}
			else
				return false;
		}

		private void Initialize()
		{
			myKeepSearchResult = false;
			// Setting MatchAll to false stores " OR ", but the assignment of " AND " below
			// overwrites it. A new criteria therefore matches all elements by default.
			MatchAll = false;
			mySearchElementList = new ArrayList();
			AndOr = " AND ";
		}

		public object this[int index]
		{
			get
			{
				return mySearchElementList[index];
			}
		}

		public void Clear()
		{
			mySearchElementList.Clear();
		}

		public int Count
		{
			get
			{
				return mySearchElementList.Count;
			}
		}

		public bool MatchAll
		{
			get
			{
				return AndOr == " AND ";
			}
			set
			{
				if (value)
					AndOr = " AND ";
				else
					AndOr = " OR ";
			}
		}

		public bool KeepSearchResult
		{
			get
			{
				return myKeepSearchResult;
			}
			set
			{
				myKeepSearchResult = value;
			}
		}

		public void AddSearch(SimpleSearch search)
		{
			mySearchElementList.Add(search);
		}

		public void AddFilter(Filter filter)
		{
			mySearchElementList.Add(filter);
		}

		public void Add(SearchElement search)
		{
			mySearchElementList.Add(search);
		}

		/// <summary>
		/// Resets each element in place, so any other criteria sharing this list through Assign
		/// sees the reset too.
		/// </summary>
		public void Reset()
		{
			foreach (object o in mySearchElementList)
				(o as SearchElement).Reset();
		}

        /// <summary>
        /// Joins only non-empty fragments, so elements with no condition add no stray AND or OR,
        /// and wraps the result in parentheses. It returns an empty string when no element yields
        /// SQL. Example: fragments f1, empty and f2 with MatchAll false give "(f1 OR f2)".
        /// </summary>
        public string BuildSQL(List<SqlParameter> parameters)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object o in mySearchElementList)
            {
                string sqlCMD = (o as SearchElement).BuildSQL(parameters);
                if (sqlCMD != "")
                {
                    if (sb.Length > 0)
                        sb.Append(AndOr);
                    sb.Append(sqlCMD);
                }
            }
            string result = sb.ToString();
            if (result.Length > 0)
                result = "(" + result + ")";
            return result;
        }

        /// <summary>
        /// Mirrors the overload above, with each element adding its parameters to cmd.
        /// </summary>
        public string BuildSQL(IDbCommand cmd)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object o in mySearchElementList)
            {
                string sqlCMD = (o as SearchElement).BuildSQL(cmd);
                if (sqlCMD != "")
                {
                    if (sb.Length > 0)
                        sb.Append(AndOr);
                    sb.Append(sqlCMD);
                }
            }
            string result = sb.ToString();
            if (result.Length > 0)
                result = "(" + result + ")";
            return result;
        }

        /// <summary>
        /// Returns one entry per element in list order, possibly empty, so indexes line up with the
        /// element list.
        /// </summary>
        public string[] BuildReadableTextArray()
        {
            string[] result = new string[mySearchElementList.Count];
            result.Initialize();
            for (int i = 0; i < mySearchElementList.Count; i++)
            {
                SearchElement se = (SearchElement)mySearchElementList[i];
                result[i] = se.BuildReadableText();
            }
            return result;
        }

		/// <summary>
		/// Separates element texts with "\n", adding a newline only once some text has already been
		/// written.
		/// </summary>
		public string BuildReadableText()
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < mySearchElementList.Count; i++)
			{
				SearchElement se = (SearchElement)mySearchElementList[i];
				if (result.Length > 0)
					result.Append("\n");
				result.Append(se.BuildReadableText());
			}
			return result.ToString();
		}

		/// <summary>
		/// Produces a table named AdvancedSearchCriteria with six string columns and one row per
		/// element, in list order, filled from GetSearchCriteriaStruct.
		/// </summary>
		public DataTable BuildSearchCriteriaTable()
		{
			DataTable dt = new DataTable("AdvancedSearchCriteria");
			dt.Columns.Add("SearchElementType", typeof(string));
			dt.Columns.Add("Caption", typeof(string));
			dt.Columns.Add("Action", typeof(string));
			dt.Columns.Add("From", typeof(string));
			dt.Columns.Add("To", typeof(string));
			dt.Columns.Add("MultiSelectList", typeof(string));
			for (int i = 0; i < mySearchElementList.Count; i++)
			{
				SearchCriteriaStruct s = ((SearchElement)mySearchElementList[i]).GetSearchCriteriaStruct();
				DataRow dr = dt.NewRow();
				dr["SearchElementType"] = s.SearchElementType;
				dr["Caption"] = s.Caption;
				dr["Action"] = s.Action;
				dr["From"] = s.From;
				dr["To"] = s.To;
				dr["MultiSelectList"] = s.MultiSelectList;
				dr.EndEdit();
				dt.Rows.Add(dr);
			}
			return dt;
		}
	}

    /// <summary>
    /// Adds report header text on top of the search criteria. The virtual option methods supply the
    /// lines, and ReadableTextArray lays them out under localized section headers.
    /// </summary>
    [Serializable]
    public class ReportCriteria : SearchCriteria
    {
        protected bool myShowCriteria = true;

        public bool IsShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        /// <summary>
        /// Joins ReadableTextArray with AppendLine, so every line, including the last, ends with a
        /// line break.
        /// </summary>
        public string ReadableText
        {
            get
            {
                string[] lines = ReadableTextArray;
                StringBuilder sb = new StringBuilder();
                foreach (string s in lines)
                    sb.AppendLine(s);
                return sb.ToString();
            }
        }

        /// <summary>
        /// The filter options section always appears, showing the no-filter text when
        /// GetFilterOptionsText is empty. The other three sections appear only when their method
        /// returns lines. Follow-up lines are indented with spaces as wide as the header plus its
        /// space; for example, a 16-character header prefix gives 16 spaces, so later values line
        /// up under the first.
        /// </summary>
        public virtual string[] ReadableTextArray
        {
            get
            {
                List<string> resultList = new List<string>();

                ArrayList filterOptions = GetFilterOptionsText();
                string text = Localizer.GetString(ReportCriteriaStringId.FilterOptions) + " ";
                if (filterOptions.Count == 0)
                    resultList.Add(text + Localizer.GetString(ReportCriteriaStringId.NoFilter));
                else
                {
                    resultList.Add(text + filterOptions[0].ToString());
                    string padText = "".PadLeft(text.Length, ' ');
                    for (int i = 1; i < filterOptions.Count; i++)
                        resultList.Add(padText + filterOptions[i].ToString());
                }

                // The delegate array and header array are matched by index, so a new section needs
                // an entry in both at the same position.
                GetOptionsTextDelegate[] getOptionsText = new GetOptionsTextDelegate[] {
                    GetOtherOptionsText,
                    GetReportOptionsText,
                    GetUOMOptionsText,
                };
                ReportCriteriaStringId[] headerText = new ReportCriteriaStringId[] {
                    ReportCriteriaStringId.OtherOptions,
                    ReportCriteriaStringId.ReportOptions,
                    ReportCriteriaStringId.UOMOptions,
                };
                for (int i = 0; i < getOptionsText.Length; i++)
                {
                    ArrayList options = getOptionsText[i]();
                    if (options.Count > 0)
                    {
                        text = Localizer.GetString(headerText[i]) + " ";
                        resultList.Add(text + options[0].ToString());
                        string padText = "".PadLeft(text.Length, ' ');
                        for (int j = 1; j < options.Count; j++)
                            resultList.Add(padText + options[j].ToString());
                    }
                }

                return resultList.ToArray();
            }
        }

        /// <summary>
        /// As shown, each of the four option methods returns an empty list, so ReadableTextArray
        /// yields only the filter header with the no-filter text.
        /// </summary>
        protected virtual ArrayList GetFilterOptionsText()
        {
            return new ArrayList();
        }

        protected virtual ArrayList GetOtherOptionsText()
        {
            return new ArrayList();
        }

        protected virtual ArrayList GetReportOptionsText()
        {
            return new ArrayList();
        }

		protected virtual ArrayList GetUOMOptionsText()
		{
			return new ArrayList();
		}

        /// <summary>
        /// Localizes the option value itself and inserts it into the cancelled-status line.
        /// </summary>
        protected string GetCancelledDocumentOptionText(CancelledDocumentOption option)
        {
            return Localizer.GetString(ReportCriteriaStringId.CancelledStatus, Localizer.GetString(option));
        }

        protected string GetSortByText(string sortBy)
        {
            return Localizer.GetString(ReportCriteriaStringId.SortBy, sortBy);
        }

        protected string GetGroupByText(string groupBy)
        {
            return Localizer.GetString(ReportCriteriaStringId.GroupBy, groupBy);
        }
    }
}
