using System;

namespace CYDETOR.TelroNex.Data
{
    /// <summary>
    /// Marks a property of a record class (InvoicingCommonMasterRecord, InvoicingCommonDetailRecord):
    /// The property is edited with a lookup over the given table.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class LookUpEditRecordAttribute : Attribute
    {
        public string TableName { get; set; }
        public string FieldName { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string HideColumnNames { get; set; }
        public string DescriptionMember { get; set; }
        public bool UseTableDesignSetting { get; set; }
        public bool AllowSyncColumnWidthByName { get; set; }
        public int PopupWidth { get; set; }
        public bool ValidIfNotInTable { get; set; }
    }
}
