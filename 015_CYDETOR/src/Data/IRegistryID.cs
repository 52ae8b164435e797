namespace CYDETOR.Data
{
    /// <summary>
    /// 新增序號用的 ＩＤ
    /// </summary>
    public interface IRegistryID
    {
        /// <summary>
        /// 序號編號
        /// </summary>
        int ID
        {
            // Sequence number ID.
            get;
        }

        /// <summary>
        /// 序號從那一個號碼開始，只有在為第一次使用該ＩＤ時啟用
        /// </summary>
        object DefaultValue
        {
            // Value the sequence starts from, used only the first time this ID is used.
            get;
        }

        /// <summary>
        /// 要提供的序號自身公式：DefaultValue +1
        /// </summary>
        object NewValue
        {
            // Formula for the next sequence value: DefaultValue + 1.
            get;
        }
    }
}
