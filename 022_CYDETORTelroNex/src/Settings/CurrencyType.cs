namespace CYDETOR.TelroNex.Settings
{
    /// <summary>
    /// Which currency an amount is in, as the sales (019) invoice list's group sums name it. The
    /// decimal setting keeps one currency precision, so every kind formats alike.
    /// </summary>
    public enum CurrencyType
    {
        Company
    }
}
