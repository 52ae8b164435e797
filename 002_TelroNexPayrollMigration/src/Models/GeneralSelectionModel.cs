/*
 * A bank row whose BankId and Name match the bank lookup editor's members, and a country code with
 * its name.
 */
namespace TelroNex.Payroll.Migration.Models
{
    public class BankSelectionModel
    {
        public string BankId { get; set; }
        public string Name { get; set; }
    }

    public class Country
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
