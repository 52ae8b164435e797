/*
 * The selection and import classes have identical members but are separate types, so a member
 * added to one is absent from the other. Unlike the allowance models, they carry no
 * TaxExemptedRule.
 */
namespace TelroNex.Payroll.Migration.Models
{
    public class DeductionSelectionModel
    {
        public string DeductionId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public bool PayEPF { get; set; }
        public bool PaySOCSO { get; set; }
        public bool PayTax { get; set; }
    }

    public class ImportDeductionModel
    {
        public string DeductionId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public bool PayEPF { get; set; }
        public bool PaySOCSO { get; set; }
        public bool PayTax { get; set; }
    }
}
