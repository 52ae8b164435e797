// Stand-in for DevExpress OptionsLayoutBase: what a control's saved layout includes.
namespace DevExpress.Utils
{
    public class OptionsLayoutBase
    {
        /// <summary>Layout version text stored with a saved layout.</summary>
        public string LayoutVersion { get; set; } = string.Empty;

        public static OptionsLayoutBase FullLayout
        {
            get { return new OptionsLayoutBase(); }
        }
    }
}
