using System.Collections.Generic;
using System.Data;

namespace CYDETOR.Misc
{
    /// <summary>
    /// Summary description for DataSetHelper.
    /// </summary>
    public class DataSetHelper
    {
        /// <summary>
        /// Move all tables of DataSet "dsSource" to dataset "dsTarget".
        /// </summary>
        public static void TransferAllTables(DataSet dsSource, DataSet dsTarget)
        {
            // A table can belong to only one DataSet, so it leaves the source before joining the
            // target. Index 0 is taken each time because removal shifts the rest.
            // Relations and foreign keys between tables would block removal, so they are dropped first.
            dsSource.Relations.Clear();
            foreach (DataTable table in dsSource.Tables)
            {
                for (int i = table.Constraints.Count - 1; i >= 0; i--)
                {
                    if (table.Constraints[i] is ForeignKeyConstraint)
                        table.Constraints.RemoveAt(i);
                }
            }
            while (dsSource.Tables.Count > 0)
            {
                DataTable t = dsSource.Tables[0];
                dsSource.Tables.Remove(t);
                dsTarget.Tables.Add(t);
            }
        }
    }// class
}
