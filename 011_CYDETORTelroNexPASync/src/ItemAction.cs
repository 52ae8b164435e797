namespace CYDETOR.TelroNex.PASync
{
    /// <summary>
    /// The action a row loaded for upload starts with, before it is compared with the device's
    /// copy: None, which the sync file writes as a new row (DBSyncFile.RowAction.Insert, also 0).
    /// </summary>
    public enum ItemAction
    {
        None
    }
}
