/*
 * Bool callback over a DataRow and a column name; the ref flag writes back to the caller.
 */
using System.Data;

namespace CYDETOR.TelroNex.Invoicing
{
	public delegate bool ConfirmChangeEventHandler(DataRow row, ref bool isShowChangeWarning, string ColumnName);
}
