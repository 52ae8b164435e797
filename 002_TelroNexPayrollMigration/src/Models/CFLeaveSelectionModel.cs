/*
 * Two leave shapes: one for selecting by CFLeaveId, employee and leave type, and one carrying
 * CFDays for a Period.
 */
namespace TelroNex.Payroll.Migration.Models
{
    public class CFLeaveSelectionModel
    {
        public string CFLeaveId { get; set; }
        public string EmployeeId { get; set; }
        public string LeaveTypeId { get; set; }
    }

    public class CFLeave
    {
        public string LeaveTypeId { get; set; }
        public string EmployeeId { get; set; }
        public int Period { get; set; }
        public decimal CFDays { get; set; }
    }
}
