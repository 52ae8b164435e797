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
            while (dsSource.Tables.Count > 0)
            {
                DataTable t = dsSource.Tables[0];
                dsSource.Tables.Remove(t);
                dsTarget.Tables.Add(t);
            }
        }
    }// class
}
