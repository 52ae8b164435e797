using System;
using System.Data;

namespace CYDETOR.Misc
{
    public class DataRowHelper
    {
        /// <summary>
        /// Copying a full row of data to another. The usage of this function would usually be done
        /// before the end of the Form_Closing sub, where the datatable has NOT been fully updated yet.
        /// Data in this table must be synced with the updated form state before returning back to the
        /// Grid or other SQL Database Operator Form or Class.
        /// </summary>
        public static void CopyDataRow(DataRow fromRow, DataRow toRow,
            string fromFieldList, string toFieldList)
        {
            //Extract the fields from the delimited string
            string[] fromField = fromFieldList.Split(';');
            string[] toField = toFieldList.Split(';');

            if (fromField.Length != toField.Length)
                throw new System.ArgumentException("Number of fields in fromFieldList and toFieldList is not same.");

            for (int i = 0; i < fromField.Length; i++ )
            {
                string fromf = fromField[i];
                string tof = toField[i];
                if (!toRow[tof].Equals(fromRow[fromf]))
                    toRow[tof] = fromRow[fromf];
            }
        }

        /// <summary>
        /// Same as the overload above, using the same field names on both rows.
        /// </summary>
        public static void CopyDataRow(DataRow fromRow, DataRow toRow, string fieldList)
        {
            string[] fields = fieldList.Split(';');

            for (int k = 0; k < fields.Length; k++)
            {
                string fld = fields[k];
                if (!toRow[fld].Equals(fromRow[fld]))
                    toRow[fld] = fromRow[fld];
            }
        }
    }/* DataRowHelper */
}
