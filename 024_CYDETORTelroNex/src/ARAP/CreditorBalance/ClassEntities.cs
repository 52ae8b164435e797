namespace CYDETOR.TelroNex.ARAP.CreditorBalance
{
}
