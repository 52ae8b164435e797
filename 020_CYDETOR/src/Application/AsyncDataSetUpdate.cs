using System.Data;

namespace CYDETOR.Application
{
    public enum AsyncDataSetUpdateAction
    {
        Update,
        Delete
    }

    /// <summary>
    /// Receives the DataSet and whether its changes are to be updated or deleted.
    /// </summary>
    public delegate void AsyncDataSetUpdateDelegate(DataSet ds, AsyncDataSetUpdateAction action);
}
