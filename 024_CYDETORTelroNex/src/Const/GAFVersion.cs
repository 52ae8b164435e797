namespace CYDETOR.TelroNex.Const
{
    /// <summary>
    /// To maintain GAF version
    /// </summary>
    public class GAFVersion
    {
        /// <summary>
        /// GAF version 1.0.0
        /// </summary>
        public const string Version1 = "GAFv1.0.0";
        /// <summary>
        /// GAF version 2.0
        /// </summary>
        public const string Version2 = "GAFv2.0";
    }
}
