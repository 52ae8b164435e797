/*
 * Shapes for leave transactions: a selection row keyed by LeaveTransId and date, and a view model
 * for a new leave request.
 */
using System;

namespace TelroNex.Payroll.Migration.Models
{
    public class LeaveTransSelectionModel
    {
        public string LeaveTransId { get; set; }
        public string EmployeeId { get; set; }
        public string LeaveTypeId { get; set; }
        public DateTime LeaveDate { get; set; }
    }

    public class NewLeaveRequesViewModel
    {
        public string EmployeeId { get; set; }
        public string LeaveTypeId { get; set; }
        /// <summary>
        /// FullDays is stored as text, not a number; the hour fields are nullable, so a request may
        /// carry none of them.
        /// </summary>
        public string FullDays { get; set; }
        public DateTime? HourlyDate { get; set; }
        public DateTime? FromHr { get; set; }
        public DateTime? ToHr { get; set; }
        public string Reason { get; set; }
    }
}
