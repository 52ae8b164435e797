namespace CYDETOR.TelroNex
{
    /// <summary>
    /// MRU list keys (MRU.MRUKey) of the stock write-off entry's description and remark boxes, as
    /// MRUHelper.Create takes them. The product's own key numbers for these boxes are not in the
    /// project's files; these are chosen apart from every key the other windows use (1-385) and
    /// from the stock transfer's (MRUHelperType), so each box keeps a list of its own.
    /// </summary>
    public static class MRUEntryID
    {
        public const int WriteOffDescription = 910;
        public const int WriteOffRemark1 = 911;
        public const int WriteOffRemark2 = 912;
        public const int WriteOffRemark3 = 913;
        public const int WriteOffRemark4 = 914;
    }
}
