/*
 * Describes one import column: its name, .NET type, whether nulls are allowed, a default value and
 * a UDF type string. Subclasses fix the Type, so callers pass only the name and options. Name,
 * Type, AllowNull, DefaultValue and UDFType are set once in the constructor and are read-only.
 * Visible and Length can still be changed after construction.
 */
using System;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
    public class ColumnField
    {
        private string myFieldName;
        private string myFieldUDFType;
        private Type myFieldType;
        private bool myFieldAllowNull;
        private bool myFieldVisible;
        private object myFieldDefaultValue;
        /// <summary>
        /// The constructor never sets this, so Length is 0 until a caller assigns it.
        /// </summary>
        private int myFieldLength;

        public string Name
        {
            get { return myFieldName; }
        }

        public Type Type
        {
            get { return myFieldType; }
        }

        public bool AllowNull
        {
            get { return myFieldAllowNull; }
        }

        public object DefaultValue
        {
            get { return myFieldDefaultValue; }
        }

        public string UDFType
        {
            get { return myFieldUDFType; }
        }

        public bool Visible
        {
            get { return myFieldVisible; }
            set { myFieldVisible = value; }
        }

        public int Length
        {
            get { return myFieldLength; }
            set { myFieldLength = value; }
        }

        /// <summary>
        /// Columns always start hidden; a caller must set Visible to true afterwards to show one.
        /// </summary>
        public ColumnField(string name, Type type, bool allowNull, object defaultValue, string uDFType)
        {
            this.myFieldName = name;
            this.myFieldType = type;
            this.myFieldAllowNull = allowNull;
            this.myFieldDefaultValue = defaultValue;
            this.myFieldUDFType = uDFType;
            this.myFieldVisible = false;
        }
    }

    public class StringField : ColumnField
    {
        /// <summary>
        /// Each typed subclass only picks the Type; by default a column allows null, has no default
        /// value and an empty UDF type.
        /// </summary>
        public StringField(string name, bool allowNull = true, object defaultValue = null, string uDFType = "")
            : base(name, typeof(string), allowNull, defaultValue, uDFType) { }
    }

    public class DecimalField : ColumnField
    {
        public DecimalField(string name, bool allowNull = true, object defaultValue = null, string uDFType = "")
            : base(name, typeof(decimal), allowNull, defaultValue, uDFType) { }
    }

    /// <summary>
    /// Int32Field and Int64Field differ only in the Type they record, System.Int32 or System.Int64.
    /// </summary>
    public class Int32Field : ColumnField
    {
        public Int32Field(string name, bool allowNull = true, object defaultValue = null, string uDFType = "")
            : base(name, typeof(Int32), allowNull, defaultValue, uDFType) { }
    }

    public class Int64Field : ColumnField
    {
        public Int64Field(string name, bool allowNull = true, object defaultValue = null, string uDFType = "")
            : base(name, typeof(Int64), allowNull, defaultValue, uDFType) { }
    }

    public class BoolField : ColumnField
    {
        public BoolField(string name, bool allowNull = true, object defaultValue = null, string uDFType = "")
            : base(name, typeof(bool), allowNull, defaultValue, uDFType) { }
    }

    /// <summary>
    /// DateTime is a value type, so AllowNull is what records whether an empty date is accepted.
    /// </summary>
    public class DateTimeField : ColumnField
    {
        public DateTimeField(string name, bool allowNull = true, object defaultValue = null, string uDFType = "")
            : base(name, typeof(DateTime), allowNull, defaultValue, uDFType) { }
    }
}
