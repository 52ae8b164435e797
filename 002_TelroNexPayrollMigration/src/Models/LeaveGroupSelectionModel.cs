/*
 * Shapes for employee groups and their leave entitlements. The selection row's EmployeeGroupId and
 * Title match the employee group lookup editor's members, and the import model pairs a group with
 * its detail rows.
 */
using System.Collections.Generic;

namespace TelroNex.Payroll.Migration.Models
{
    public class LeaveGroupSelectionModel
    {
        public string EmployeeGroupId { get; set; }
        public string Title { get; set; }

        public List<EmployeeGroupLeaves> LeaveGroupDTLs { get; set; }
    }

    public class ImportLeaveGroupModel
    {
        public EmployeeGroup EmployeeGroup { get; set; }
        public List<EmployeeGroupLeaves> LeaveGroupDTLs { get; set; }
    }

    public class EmployeeGroup
    {
        public string EmployeeGroupId { get; set; }
        public string Title { get; set; }
        public bool? IsActive { get; set; }
    }

    public class EmployeeGroupLeaves
    {
        public string LeaveTypeId { get; set; }
        /// <summary>
        /// YearFrom and YearTo are nullable, so either end of a detail row's year range may be
        /// unset.
        /// </summary>
        public short? YearFrom { get; set; }
        public short? YearTo { get; set; }
        public decimal EntitledDays { get; set; }
        public decimal? BFMaxDays { get; set; }
    }
}
