using System.Data;

namespace CYDETOR.Application
{
    public enum AsyncDataSetUpdateAction
    {
        Update,
        Delete,
        // Part 026's item package maintenance reads an update as AddOrEdit (alias, same value).
        AddOrEdit = Update
    }

    /// <summary>
    /// Receives the DataSet and whether its changes are to be updated or deleted.
    /// </summary>
    public delegate void AsyncDataSetUpdateDelegate(DataSet ds, AsyncDataSetUpdateAction action);
}
