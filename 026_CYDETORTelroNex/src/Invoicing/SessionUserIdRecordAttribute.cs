using System;

namespace CYDETOR.TelroNex.Data
{
    /// <summary>
    /// Marks a property of a record class (InvoicingCommonMasterRecord, InvoicingCommonDetailRecord):
    /// The property is filled with the user id of the current session.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class SessionUserIdRecordAttribute : Attribute
    {
    }
}
