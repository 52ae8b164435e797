/*
 * Row shape for picking a record by its BIKId, shown with its Description.
 */
namespace TelroNex.Payroll.Migration.Models
{
    public class BIKSelectionModel
    {
        public string BIKId { get; set; }
        public string Description { get; set; }
    }
}
