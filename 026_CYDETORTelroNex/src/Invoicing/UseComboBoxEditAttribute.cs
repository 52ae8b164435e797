using System;

namespace CYDETOR.TelroNex.Data
{
    /// <summary>
    /// Marks a property of a record class (InvoicingCommonMasterRecord, InvoicingCommonDetailRecord):
    /// The property is edited with a combo box of the given items or of a table field's values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class UseComboBoxEditAttribute : Attribute
    {
        public string Items { get; set; }
        public string TableName { get; set; }
        public string FieldName { get; set; }
        public bool AllowBlankItem { get; set; }
    }
}
