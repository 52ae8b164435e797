/*
 * Carries the description of one user-defined column: its type and size, whether it is required or
 * unique, its default value and an optional foreign-key target. It holds no logic of its own.
 * Every property is a plain get/set over a private field, and SqlUDFDA reads these values to build
 * its ALTER TABLE and constraint statements.
 */
using System;

namespace CYDETOR.TelroNex.UDF.Data
{
    public class ColumnInfo
    {
        private DataType myType;
        private bool myRequired;
        private bool myUnique;
        /// <summary>
        /// SqlUDFDA turns string, Decimal, int and DateTime values into SQL literals. A null value
        /// means no default constraint is created and no rows are back-filled.
        /// </summary>
        private object myDefaultValue;
        /// <summary>
        /// Used only when Type is VarChar, as the n in nvarchar(n).
        /// </summary>
        private int mySize;
        /// <summary>
        /// Precision and Scale are used only when Type is Decimal, where they produce
        /// decimal(Precision,Scale).
        /// </summary>
        private int myPrecision;
        private int myScale;
        /// <summary>
        /// Written into the DDL unchanged as the column type when Type is Custom.
        /// </summary>
        private string myCustomType;
        /// <summary>
        /// A foreign key is created only when both this and ForeignKeyColumn are non-null.
        /// </summary>
        private string myForeignKeyTable;
        private string myForeignKeyColumn;

        public DataType Type
        {
            get { return myType; }
            set { myType = value; }
        }

        public bool Required
        {
            get { return myRequired; }
            set { myRequired = value; }
        }

        public bool Unique
        {
            get { return myUnique; }
            set { myUnique = value; }
        }

        public object DefaultValue
        {
            get { return myDefaultValue; }
            set { myDefaultValue = value; }
        }

        public int Size
        {
            get { return mySize; }
            set { mySize = value; }
        }

        public int Precision
        {
            get { return myPrecision; }
            set { myPrecision = value; }
        }

        public int Scale
        {
            get { return myScale; }
            set { myScale = value; }
        }

        public string CustomType
        {
            get { return myCustomType; }
            set { myCustomType = value; }
        }

        public string ForeignKeyTable
        {
            get { return myForeignKeyTable; }
            set { myForeignKeyTable = value; }
        }

        public string ForeignKeyColumn
        {
            get { return myForeignKeyColumn; }
            set { myForeignKeyColumn = value; }
        }
    }
}
