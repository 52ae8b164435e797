/*
 * Holds a single settable flag, ShowProceedNewDebtor, which starts as true.
 */
namespace CYDETOR.TelroNex.ARAP.Debtor
{
	public class FormDebtorEditOption
	{
		public bool ShowProceedNewDebtor {get; set;} = true;
	}
}
