// Stand-in for DevExpress StyleFormatCondition: an appearance applied to cells (or whole rows) whose column value meets a condition.
using System;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    public class StyleFormatCondition
    {
        private readonly AppearanceObject myAppearance = new AppearanceObject();

        public StyleFormatCondition()
        {
            Enabled = true;
        }

        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1) : this()
        {
            Condition = condition;
            Column = column;
            Tag = tag;
            Value1 = value1;
        }

        public AppearanceObject Appearance { get { return myAppearance; } }
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }

        /// <summary>Whether a cell value meets the condition. String values written in quotes ("\"High Level\"") compare without the quotes.</summary>
        public bool Check(object value)
        {
            if (!Enabled) return false;
            object v1 = Unquote(Value1), v2 = Unquote(Value2);
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return Compare(value, v1) == 0;
                case FormatConditionEnum.NotEqual: return Compare(value, v1) != 0;
                case FormatConditionEnum.Less: return Compare(value, v1) < 0;
                case FormatConditionEnum.LessOrEqual: return Compare(value, v1) <= 0;
                case FormatConditionEnum.Greater: return Compare(value, v1) > 0;
                case FormatConditionEnum.GreaterOrEqual: return Compare(value, v1) >= 0;
                case FormatConditionEnum.Between: return Compare(value, v1) >= 0 && Compare(value, v2) <= 0;
                case FormatConditionEnum.NotBetween: return Compare(value, v1) < 0 || Compare(value, v2) > 0;
                // An Expression condition lands in this default branch and never matches in this
                // stub, unlike DevExpress, where the condition's expression is evaluated against
                // the row.
                default: return false;
            }
        }

        private static object Unquote(object value)
        {
            string s = value as string;
            if (s != null && s.Length >= 2 && (s[0] == '"' || s[0] == '\'') && s[s.Length - 1] == s[0]) return s.Substring(1, s.Length - 2);
            return value;
        }

        private static int Compare(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null && b == null ? 0 : (a == null ? -1 : 1);
            try
            {
                if (a is IComparable && a.GetType() != b.GetType() && b is IConvertible) b = Convert.ChangeType(b, a.GetType());
                IComparable c = a as IComparable;
                if (c != null) return c.CompareTo(b);
            }
            catch (FormatException) { }
            catch (InvalidCastException) { }
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }
    }
}
