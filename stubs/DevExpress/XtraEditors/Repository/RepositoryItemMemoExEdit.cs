// Stand-in for DevExpress RepositoryItemMemoExEdit: settings of a memo editor whose text is edited in a drop-down.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public bool ShowIcon { get; set; } = true;
        public bool WordWrap { get; set; } = true;
        public System.Windows.Forms.ScrollBars ScrollBars { get; set; } = System.Windows.Forms.ScrollBars.Both;

        /// <summary>Shows only the first line of the text in the editor.</summary>
        protected override string GetDisplayTextCore(object value)
        {
            string text = base.GetDisplayTextCore(value);
            int nl = text.IndexOfAny(new[] { '\r', '\n' });
            return nl < 0 ? text : text.Substring(0, nl);
        }
    }
}
