/*
 * Read-write company name and two fax numbers.
 */
namespace CYDETOR.TelroNex
{
    public interface IFaxAccount
    {
        string CompanyName { get; set; }
        string Fax1 { get; set; }
        string Fax2 { get; set; }
    }
}
