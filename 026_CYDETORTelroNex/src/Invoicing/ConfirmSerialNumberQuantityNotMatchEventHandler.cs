/*
 * Bool callback handed DB settings and a DataTable; it returns one bool.
 */
using CYDETOR.Data;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing
{
	public delegate bool ConfirmSerialNumberQuantityNotMatchEventHandler(DBSetting dbSetting, DataTable table);
}
