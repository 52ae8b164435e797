// Stand-in for DevExpress RepositoryItemPopupBase: settings shared by editors with a drop-down.
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        private readonly AppearanceObject myAppearanceDropDown = new AppearanceObject();

        protected override ButtonPredefines DefaultButtonKind
        {
            get { return ButtonPredefines.Combo; }
        }

        public AppearanceObject AppearanceDropDown
        {
            get { return myAppearanceDropDown; }
        }

        /// <summary>Raised when the drop-down opens and closes (the stand-in shows no drop-down).</summary>
        public event System.EventHandler Popup;
        public event DevExpress.XtraEditors.Controls.CloseUpEventHandler CloseUp;
    }
}
