/*
 * Declares a title-taking callback delegate and enums for back color modes and main groups.
 */
using System;

namespace CYDETOR.TelroNex.HomePage
{
    public delegate void Execute(string title);

    [Flags]
    public enum BackColorMode
    {
        /// <summary>
        /// Members have implicit values, so Green is 0 and Orange is 1.
        /// </summary>
        Green,
        Orange
    }

    public enum MainGroup
    {
        Home,
        Customer,
        Supplier,
        Stock,
        BankingGL,
        MyFavorite
    }
}
