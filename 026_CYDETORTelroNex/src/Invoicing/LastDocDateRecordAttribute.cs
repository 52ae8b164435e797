using System;

namespace CYDETOR.TelroNex.Data
{
    /// <summary>
    /// Marks a property of a record class (InvoicingCommonMasterRecord, InvoicingCommonDetailRecord):
    /// The property defaults to the date of the last document entered.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class LastDocDateRecordAttribute : Attribute
    {
    }
}
