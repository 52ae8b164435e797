// Stand-in for DevExpress PopupBaseEdit: editor with a drop-down; tracks whether the drop-down is open.
using System;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupBaseEdit : ButtonEdit
    {
        private bool myIsPopupOpen;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupBase();
        }

        public new RepositoryItemPopupBase Properties
        {
            get { return (RepositoryItemPopupBase)base.Properties; }
        }

        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public bool IsPopupOpen
        {
            get { return myIsPopupOpen; }
        }

        public virtual void ShowPopup()
        {
            if (myIsPopupOpen) return;
            myIsPopupOpen = true;
            if (Popup != null) Popup(this, EventArgs.Empty);
        }

        public virtual void ClosePopup()
        {
            if (!myIsPopupOpen) return;
            myIsPopupOpen = false;
            if (CloseUp != null) CloseUp(this, EventArgs.Empty);
        }
    }
}
