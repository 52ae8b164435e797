/*
 * EPF shapes: the selection form lists id, code and description, while the import form adds
 * employee and employer rate types and rates.
 */
namespace TelroNex.Payroll.Migration.Models
{
    public class EPFSelectionModel
    {
        public string EPFId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class ImportEPFModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public string EmployeeRateType { get; set; }
        /// <summary>
        /// The rates are non-nullable decimals, so an unset rate is sent as 0.
        /// </summary>
        public decimal EmployeeRate { get; set; }
        public string EmployerRateType { get; set; }
        public decimal EmployerRate { get; set; }
        public decimal EmployerRate2 { get; set; }
    }
}
