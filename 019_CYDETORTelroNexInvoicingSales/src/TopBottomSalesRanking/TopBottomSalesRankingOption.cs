/*
 * Declares the option enums for top or bottom sales ranking. Three of them carry LocalizableString
 * and give each member a DefaultString, so their values have display text. ActionType has neither
 * attribute.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.TopBottomSalesRanking
{
    public enum ActionType
    {
        /// <summary>
        /// MainControl is the only member, so it is also the enum's default value 0.
        /// </summary>
        MainControl,
    }

    [LocalizableString]
    public enum ListingSequenceOption
    {
        [DefaultString("Top")]Top, 
        [DefaultString("Bottom")]Bottom,
    }

    [LocalizableString]
    public enum RankingTypeOption
    {
        [DefaultString("Debtor")]Debtor, 
        [DefaultString("Sales Agent")]SalesAgent,
        [DefaultString("Area")]Area, 
        [DefaultString("Debtor Type")]DebtorType, 
        [DefaultString("Item Group")]ItemGroup, 
        [DefaultString("Item Type")]ItemType,
        [DefaultString("Item Code")]ItemCode,
    }
    
    [LocalizableString]
    public enum ItemOption
    {
        [DefaultString("By Amount")]ByAmount, 
        [DefaultString("By Quantity")]ByQuantity,
    }
}
