/*
 * Ties the CancelSO master record to the shared sales master record with no extra members.
 */
using CYDETOR.Data;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public class CancelSOCommonMasterRecord : SalesCommonMasterRecord
    {
        internal CancelSOCommonMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

    }
}
