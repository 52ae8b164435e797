/*
 * Void callback handed the discount as a string rather than a number.
 */
namespace CYDETOR.TelroNex.Invoicing
{
	public delegate void InvalidDiscountEventHandler(string discount);
}
