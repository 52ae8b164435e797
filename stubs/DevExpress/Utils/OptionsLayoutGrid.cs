// Stand-in for DevExpress OptionsLayoutGrid: what a saved grid layout includes (columns, data settings, visual options).
namespace DevExpress.Utils
{
    public class OptionsLayoutGrid : OptionsLayoutBase
    {
        private readonly OptionsColumnLayout myColumns = new OptionsColumnLayout();

        public OptionsColumnLayout Columns
        {
            get { return myColumns; }
        }

        public bool StoreAllOptions { get; set; }
        public bool StoreVisualOptions { get; set; } = true;
        public bool StoreDataSettings { get; set; } = true;
        public bool StoreAppearance { get; set; }
    }
}
