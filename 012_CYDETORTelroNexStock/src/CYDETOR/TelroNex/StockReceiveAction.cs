/*
 * Declares the New, View and Edit modes for stock receive, numbered 0, 1 and 2.
 */
namespace CYDETOR.TelroNex
{
    using CYDETOR.Localization;

    namespace Stock.StockReceive
    {
        public enum StockReceiveAction
        {
            New,
            View,
            Edit
        }
    }
}
