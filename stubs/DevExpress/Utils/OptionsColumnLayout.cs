// Stand-in for DevExpress OptionsColumnLayout: which column settings a saved grid layout includes and how columns are merged on restore.
namespace DevExpress.Utils
{
    public class OptionsColumnLayout
    {
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreLayout { get; set; } = true;
        /// <summary>Keep columns that exist now but are missing from the restored layout.</summary>
        public bool AddNewColumns { get; set; } = true;
        /// <summary>Drop columns named in the restored layout that do not exist now.</summary>
        public bool RemoveOldColumns { get; set; } = true;
    }
}
