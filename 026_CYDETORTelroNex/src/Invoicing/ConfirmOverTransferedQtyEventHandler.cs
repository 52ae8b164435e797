/*
 * Bool callback handed DB settings, a DataView, and an askConfirmation flag.
 */
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
	public delegate bool ConfirmOverTransferedQtyEventHandler(DBSetting dbSetting, DataView dv, bool askConfirmation);
}
