/*
 * AllowanceSelectionModel and ImportAllowanceModel have identical members but are separate types
 * with no conversion between them, so a member added to one must be added to the other by hand.
 * The Pay flags are plain bools that default to false.
 */
namespace TelroNex.Payroll.Migration.Models
{
    public class AllowanceSelectionModel
    {
        public string AllowanceId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public bool PayEPF { get; set; }
        public bool PaySOCSO { get; set; }
        public bool PayTax { get; set; }
        public string TaxExemptedRule { get; set; }
    }

    public class ImportAllowanceModel
    {
        public string AllowanceId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public bool PayEPF { get; set; }
        public bool PaySOCSO { get; set; }
        public bool PayTax { get; set; }
        public string TaxExemptedRule { get; set; }
    }
}
