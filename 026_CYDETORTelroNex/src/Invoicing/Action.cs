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
        Approve,
        // Names the purchase documents (028) read: a new document, and one already saved
        // (edited from then on).
        NewDoc = New, Add = New, AddNew = New, Create = New, Update = Edit, Saved = Edit
    }
}
