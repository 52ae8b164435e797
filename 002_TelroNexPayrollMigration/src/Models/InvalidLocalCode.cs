/*
 * Row pairing an item's CurrentCode with a NewCode, together with its payroll item type, item type
 * and descriptions.
 */
namespace TelroNex.Payroll.Migration.Models
{
    public class InvalidLocalCode
    {
        public string PayrollItemType { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeDesc { get; set; }
        public string CurrentCode { get; set; }
        public string Description { get; set; }
        public string NewCode { get; set; }
    }
}
