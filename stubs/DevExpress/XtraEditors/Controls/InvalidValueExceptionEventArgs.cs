// Stand-in for DevExpress InvalidValueExceptionEventArgs: describes a value that failed an editor's validation.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value)
            : this(errorText, value, null) { }

        public InvalidValueExceptionEventArgs(string errorText, object value, Exception exception)
        {
            ErrorText = errorText;
            Value = value;
            Exception = exception ?? new Exception(errorText);
        }

        public string ErrorText { get; set; }
        public object Value { get; private set; }
        public Exception Exception { get; private set; }
        /// <summary>What the editor does with the invalid value; DisplayError by default.</summary>
        public ExceptionMode ExceptionMode { get; set; }
    }
}
