namespace CYDETOR.TelroNex.XtraUtils
{
    /// <summary>
    /// Whether a layout title is free, already used by the same form and component, or used by
    /// another form or component (which must not be overwritten).
    /// </summary>
    public enum TitleStatus
    {
        NoExist,
        Exist,
        ExistButNotSameType
    }
}
