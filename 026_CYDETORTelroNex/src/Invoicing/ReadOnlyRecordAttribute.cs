using System;

namespace CYDETOR.TelroNex.Data
{
    /// <summary>
    /// Marks a property of a record class (InvoicingCommonMasterRecord, InvoicingCommonDetailRecord):
    /// The property is shown but not edited by the user.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ReadOnlyRecordAttribute : Attribute
    {
    }
}
