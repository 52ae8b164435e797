// Stand-in for DevExpress PopupBaseEdit: editor with a drop-down; opens and closes it (F4 / Alt+Down, Enter, Esc, the combo button), asking QueryPopUp/QueryCloseUp and raising Popup, CloseUp and Closed.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Opens and closes a drop-down window and hands its chosen value to EditValue. Opening first
    /// asks the QueryPopUp handlers, then the settings object; a read-only or already open editor
    /// opens nothing. Closing asks QueryCloseUp the same way and lets CloseUp handlers change the
    /// value or refuse it. It then clears the open state and hides the window before the value is
    /// set, and raises Closed last. The close key (F4 unless CloseUpKey is set) or Alt+Down toggles
    /// the drop-down, Enter accepts, Esc cancels, and other keys go to the window.
    /// </summary>
    public class PopupBaseEdit : ButtonEdit
    {
        private bool myIsPopupOpen;
        // The open drop-down window (callers read it by this name through reflection).
        private PopupBaseForm _popupForm;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupBase();
        }

        public new RepositoryItemPopupBase Properties
        {
            get { return (RepositoryItemPopupBase)base.Properties; }
        }

        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;

        public bool IsPopupOpen
        {
            get { return myIsPopupOpen; }
        }

        /// <summary>The drop-down window while it is open, else null.</summary>
        protected PopupBaseForm PopupForm
        {
            get { return _popupForm; }
        }

        /// <summary>Creates the drop-down window of this editor kind; null when the editor has none.</summary>
        protected virtual PopupBaseForm CreatePopupForm()
        {
            return new PopupBaseForm(this);
        }

        /// <summary>The value the drop-down holds when it is closed with acceptance.</summary>
        protected virtual object GetPopupEditValue()
        {
            return _popupForm == null ? EditValue : _popupForm.ResultValue;
        }

        public virtual void ShowPopup()
        {
            if (myIsPopupOpen || Properties.ReadOnly) return;
            CancelEventArgs q = new CancelEventArgs();
            if (QueryPopUp != null) QueryPopUp(this, q);
            if (q.Cancel || !Properties.RaiseQueryPopUp(this)) return;
            _popupForm = CreatePopupForm();
            myIsPopupOpen = true;
            if (_popupForm != null) _popupForm.ShowPopupForm();
            OnPopup();
        }

        protected virtual void OnPopup()
        {
            if (Popup != null) Popup(this, EventArgs.Empty);
            Properties.RaisePopup(this);
        }

        /// <summary>Closes the drop-down, accepting the value chosen in it.</summary>
        public virtual void ClosePopup()
        {
            ClosePopup(PopupCloseMode.Normal, true);
        }

        /// <summary>Closes the drop-down, keeping the current value.</summary>
        public virtual void CancelPopup()
        {
            ClosePopup(PopupCloseMode.Cancel, false);
        }

        protected void ClosePopup(PopupCloseMode mode, bool accept)
        {
            if (!myIsPopupOpen) return;
            CancelEventArgs q = new CancelEventArgs();
            if (QueryCloseUp != null) QueryCloseUp(this, q);
            if (q.Cancel || !Properties.RaiseQueryCloseUp(this)) return;
            object value = accept ? GetPopupEditValue() : EditValue;
            CloseUpEventArgs e = new CloseUpEventArgs(value, accept, mode);
            if (CloseUp != null) CloseUp(this, e);
            Properties.RaiseCloseUp(this, e);
            PopupBaseForm form = _popupForm;
            _popupForm = null;
            myIsPopupOpen = false;
            if (form != null) form.HidePopupForm();
            if (e.AcceptValue) EditValue = e.Value;
            ClosedEventArgs c = new ClosedEventArgs(mode);
            if (Closed != null) Closed(this, c);
            Properties.RaiseClosed(this, c);
        }

        protected override void OnClickButton(EditorButton button)
        {
            base.OnClickButton(button);
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown)
            {
                if (myIsPopupOpen) ClosePopup(); else ShowPopup();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            Keys closeKey = Properties.CloseUpKey == null ? Keys.F4 : Properties.CloseUpKey.Key;
            if (e.KeyData == closeKey || e.KeyData == (Keys.Alt | Keys.Down))
            {
                if (myIsPopupOpen) ClosePopup(PopupCloseMode.CloseUpKey, true); else ShowPopup();
                e.Handled = true;
            }
            else if (myIsPopupOpen && e.KeyCode == Keys.Enter)
            {
                ClosePopup();
                e.Handled = true;
            }
            else if (myIsPopupOpen && e.KeyCode == Keys.Escape)
            {
                CancelPopup();
                e.Handled = true;
            }
            else if (myIsPopupOpen && _popupForm != null)
            {
                _popupForm.ProcessPopupKey(e);
            }
        }

        /// <summary>A key pressed while the drop-down window has the focus, handled as if typed in the editor.</summary>
        internal void ProcessPopupFormKey(KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        internal void ProcessPopupFormKeyPress(KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (myIsPopupOpen && (_popupForm == null || !_popupForm.ContainsFocus)) ClosePopup(PopupCloseMode.Immediate, true);
            base.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _popupForm != null)
            {
                _popupForm.Dispose();
                _popupForm = null;
            }
            base.Dispose(disposing);
        }
    }
}
