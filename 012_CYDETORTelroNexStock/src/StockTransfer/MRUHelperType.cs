namespace CYDETOR.TelroNex
{
    /// <summary>
    /// MRU list keys (MRU.MRUKey) of the stock transfer entry's description, reason, reference,
    /// authorised-by and remark boxes, as MRUHelper.Create takes them. The product's own key
    /// numbers for these boxes are not in the project's files; these are chosen apart from every
    /// key the other windows use (1-385), so each box keeps a list of its own.
    /// </summary>
    public static class MRUHelperType
    {
        public const int TransfferDescription = 900;
        public const int TransferReason = 901;
        public const int TransferRef = 902;
        public const int TransferAuthorisedBy = 903;
        public const int TransferRemark1 = 904;
        public const int TransferRemark2 = 905;
        public const int TransferRemark3 = 906;
        public const int TransferRemark4 = 907;
    }
}
