/*
 * Gives named access to the CNType, Description, Desc2 and IsActive columns of one row. It reads
 * and writes the row directly with values typed as object, so DBNull passes through unchanged.
 */
namespace CYDETOR.TelroNex.GeneralMaint.CNType
{
    using CYDETOR.TelroNex.Data;
    using System.Data;

    public class CreditNoteTypeRecord : BaseRecord
    {
        internal CreditNoteTypeRecord(DataRow row) : base(row)
        {
        }

        /// <summary>
        /// Writing here raises the table's ColumnChanged event, which an entity forwards to its
        /// script.
        /// </summary>
        public object CNType
        {
            get
            {
                return base.myRow["CNType"];
            }
            set
            {
                base.myRow["CNType"] = value;
            }
        }

        public object Description
        {
            get
            {
                return base.myRow["Description"];
            }
            set
            {
                base.myRow["Description"] = value;
            }
        }

        public object Desc2
        {
            get
            {
                return base.myRow["Desc2"];
            }
            set
            {
                base.myRow["Desc2"] = value;
            }
        }

        public object IsActive
        {
            get
            {
                return base.myRow["IsActive"];
            }
            // Holds the text form produced by CYDETOR.Data.Convert.BooleanToText, not a bool.
            set
            {
                base.myRow["IsActive"] = value;
            }
        }
    }
}
