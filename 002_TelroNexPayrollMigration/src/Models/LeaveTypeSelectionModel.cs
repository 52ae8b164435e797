/*
 * A leave type selection row with Code and Description, and an import shape for creating leave
 * types.
 */
using System;

namespace TelroNex.Payroll.Migration.Models
{
    public class LeaveTypeSelectionModel
    {
        public string LeaveTypeId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class ImportLeaveTypeModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public bool IsUnpaid { get; set; }
        /// <summary>
        /// IsLimited is a 16-bit integer, not a bool like IsUnpaid.
        /// </summary>
        public Int16 IsLimited { get; set; }
    }
}
