/*
 * Department shapes; the import form drops DepartmentId and carries only Code and Description.
 */
namespace TelroNex.Payroll.Migration.Models
{
    public class DepartmentSelectionModel
    {
        public string DepartmentId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class ImportDepartmentModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
