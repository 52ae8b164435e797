/*
 * Defines the single action value, MainControl, numbered 0, for item profit margin.
 */
namespace CYDETOR.TelroNex
{
    namespace Stock.ItemProfitMargin
    {
        public enum ActionType
        {
            MainControl,
        }
    }
}
