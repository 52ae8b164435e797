// Stand-in for DevExpress FormatInfo: a display format (kind and .NET format string) and the text it gives a value.
using System;

namespace DevExpress.Utils
{
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            IFormattable f = value as IFormattable;
            if (f != null && !string.IsNullOrEmpty(FormatString) && FormatType != FormatType.None)
                return f.ToString(FormatString, null);
            return value.ToString();
        }
    }
}
