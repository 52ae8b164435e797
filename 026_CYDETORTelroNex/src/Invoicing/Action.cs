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
        // The sales documents' (019) names: a new document is added, an edited one modified, and
        // a saved one is viewed (the base's state after a save).
        Add = New, Modify = Edit, Saved = View,
        // Names the purchase documents (028) read: a new document, and an edited one.
        NewDoc = New, AddNew = New, Create = New, Update = Edit,
        // The GST processor (006) builds a period it only reads (to compare) with Init, and one it
        // changes with EDIT.
        Init = View, EDIT = Edit,
        // The cash sale entry's (019) name for a document not saved yet.
        NotExist = New,
        // States the purchase order entry (028) tests for and that no document enters here: a
        // revision opened for viewing, a view opened from edit mode and a delete being recalled.
        // Own values, since the aliases above would make them equal to View or New.
        Revise = 6, ViewFromEditMode = 7, RecallDelete = 8,
        // The cash purchase entry's (028) name for a saved document shown to be printed.
        ViewInPrintMode = View,
        // The cancel sales order entry's (019) name for a cancelled (voided) document.
        Void = Cancel,
        // The GST processor window's (006) name for a saved period, viewed like any saved document.
        Save = View,
        // The goods return entry's (028) state in which no detail row may be deleted; no document
        // enters it here. Own value, like Revise above.
        ViewUpdate = 9,
        // The goods received note and cancel purchase order entries' (028) names for a saved
        // document opened to be viewed (read-only).
        ViewExisting = View, ReadOnly = View
    }
}
