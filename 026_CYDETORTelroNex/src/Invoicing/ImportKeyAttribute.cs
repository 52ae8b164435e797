using System;

namespace CYDETOR.TelroNex.Data
{
    /// <summary>
    /// Marks a property of a record class (InvoicingCommonMasterRecord, InvoicingCommonDetailRecord):
    /// The property identifies the record when data is imported.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ImportKeyAttribute : Attribute
    {
    }
}
