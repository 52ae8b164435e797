namespace CYDETOR.TelroNex.ARAP.DebtorBalance
{
}
