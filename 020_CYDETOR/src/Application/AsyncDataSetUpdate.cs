using System.Data;

namespace CYDETOR.Application
{
    public enum AsyncDataSetUpdateAction
    {
        Update,
        Delete,
        // Part 026's item package maintenance reads an update as AddOrEdit (alias, same value).
        AddOrEdit = Update,
        // Other names the GL (021) commands pass for the same two actions (aliases, same values);
        // the bank reconciliation window reads an update as BeforeTask (refresh the row).
        Save = Update, AddOrUpdate = Update, Insert = Update, InsertOrReplace = Update, Changed = Update, Removed = Delete,
        BeforeTask = Update,
        // The sales documents' (019) names: a new or updated, a saved (None: nothing else to do
        // but update) and a deleted document.
        NewOrUpdate = Update, Saved = Update, None = Update, Deleted = Delete,
        // The stock assembly list (010) reads a save as SaveRecord.
        SaveRecord = Update,
        // Names the purchase documents' commands (028) pass after a save (DeleteInserted, Add,
        // AddOrModify: refresh the saved row) and after a delete (ReAcceptChanges, DeleteRow).
        DeleteInserted = Update, Add = Update, AddOrModify = Update, ReAcceptChanges = Delete, DeleteRow = Delete,
        // The purchase invoice's list reads a new or edited document as CreateEdit.
        CreateEdit = Update,
        // The sales documents' (019) list windows read a saved document as AddNew (quotation),
        // UpdateOneDoc (invoice) or OnlyMasterChanged (cancel S/O).
        AddNew = Update, UpdateOneDoc = Update, OnlyMasterChanged = Update,
        // The GST processor (006) passes a saved or changed period as AddModify or Undefined
        // (refresh the row) and a deleted one as DELETE.
        AddModify = Update, Undefined = Update, DELETE = Delete
    }

    /// <summary>
    /// Receives the DataSet and whether its changes are to be updated or deleted.
    /// </summary>
    public delegate void AsyncDataSetUpdateDelegate(DataSet ds, AsyncDataSetUpdateAction action);
}
