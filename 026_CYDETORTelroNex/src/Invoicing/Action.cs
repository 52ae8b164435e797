using System;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// The kinds of action that can be taken on a document.
    /// </summary>
    public enum Action
    {
        New,
        View,
        Edit,
        Cancel,
        Delete,
        Approve
    }
}
