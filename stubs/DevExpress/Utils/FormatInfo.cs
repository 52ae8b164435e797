// Stand-in for DevExpress FormatInfo: a format string (and optional IFormatProvider) turning values into display text.
using System;
using System.Globalization;

namespace DevExpress.Utils
{
    public class FormatInfo
    {
        private FormatType myFormatType = FormatType.None;
        private string myFormatString = string.Empty;
        private IFormatProvider myFormat;

        public event EventHandler Changed;

        public FormatType FormatType
        {
            get { return myFormatType; }
            set { if (myFormatType != value) { myFormatType = value; OnChanged(); } }
        }

        public string FormatString
        {
            get { return myFormatString; }
            set { value = value ?? string.Empty; if (myFormatString != value) { myFormatString = value; OnChanged(); } }
        }

        /// <summary>Provider used when formatting (for example a custom ICustomFormatter); null means the current culture.</summary>
        public IFormatProvider Format
        {
            get { return myFormat; }
            set { if (!object.ReferenceEquals(myFormat, value)) { myFormat = value; OnChanged(); } }
        }

        public bool IsEmpty
        {
            get { return myFormatType == FormatType.None && myFormatString.Length == 0 && myFormat == null; }
        }

        public void Assign(FormatInfo source)
        {
            if (source == null) return;
            myFormatType = source.myFormatType;
            myFormatString = source.myFormatString;
            myFormat = source.myFormat;
            OnChanged();
        }

        public void Reset()
        {
            myFormatType = FormatType.None;
            myFormatString = string.Empty;
            myFormat = null;
            OnChanged();
        }

        /// <summary>Formats a value: empty for null/DBNull, the format string applied as "{0:fmt}" or as a composite format containing "{0".</summary>
        public virtual string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            IFormatProvider provider = myFormat ?? CultureInfo.CurrentCulture;
            if (myFormatType == FormatType.None && myFormat == null) return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (myFormatString.Length == 0) return string.Format(provider, "{0}", value);
            try
            {
                if (myFormatString.IndexOf("{0", StringComparison.Ordinal) >= 0) return string.Format(provider, myFormatString, value);
                return string.Format(provider, "{0:" + myFormatString + "}", value);
            }
            catch (FormatException)
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        protected virtual void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}
