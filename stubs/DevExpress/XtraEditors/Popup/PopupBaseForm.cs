// Stand-in for DevExpress PopupBaseForm: the drop-down window of a popup editor; a borderless form shown under the editor when it is on screen, passing the keys it gets to the editor.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupBaseForm : Form
    {
        // Layout data of the drop-down (callers read it by this name through reflection).
        private object _viewInfo;
        private readonly PopupBaseEdit myOwnerEdit;

        public PopupBaseForm(PopupBaseEdit ownerEdit)
        {
            myOwnerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            _viewInfo = CreateViewInfo();
            ResultValue = ownerEdit == null ? null : ownerEdit.EditValue;
        }

        public PopupBaseEdit OwnerEdit
        {
            get { return myOwnerEdit; }
        }

        /// <summary>The value chosen in the drop-down, taken by the editor when it closes with acceptance.</summary>
        public virtual object ResultValue { get; set; }

        protected object ViewInfoCore
        {
            get { return _viewInfo; }
        }

        protected virtual object CreateViewInfo()
        {
            return null;
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>Fills the drop-down and shows it under the editor (only when the editor is on a visible form).</summary>
        protected internal virtual void ShowPopupForm()
        {
            FillContent();
            if (myOwnerEdit == null || !myOwnerEdit.IsHandleCreated || !myOwnerEdit.Visible) return;
            Form host = myOwnerEdit.FindForm();
            if (host == null || !host.Visible) return;
            Point p = myOwnerEdit.PointToScreen(new Point(0, myOwnerEdit.Height));
            int width = myOwnerEdit.Properties.PopupWidth > 0 ? myOwnerEdit.Properties.PopupWidth : Math.Max(myOwnerEdit.Width, PreferredPopupWidth);
            Bounds = new Rectangle(p, new Size(width, PreferredPopupHeight));
            TopMost = true;
            Show(host);
            // Mono activates a shown form: the keys go back to the editor, which passes them on while the drop-down is open.
            if (ContainsFocus || Form.ActiveForm == this)
            {
                host.Activate();
                myOwnerEdit.Focus();
            }
        }

        /// <summary>Hides and disposes the drop-down; when it had the focus, the editor gets it back.</summary>
        protected internal virtual void HidePopupForm()
        {
            bool hadFocus = ContainsFocus || Form.ActiveForm == this;
            if (Visible) Hide();
            if (hadFocus && Owner != null) Owner.Activate();
            if (hadFocus && myOwnerEdit != null && myOwnerEdit.CanFocus) myOwnerEdit.Focus();
            Dispose();
        }

        /// <summary>Keys pressed while the drop-down has the focus (it may take it when shown or clicked) go to its editor.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && myOwnerEdit != null) myOwnerEdit.ProcessPopupFormKey(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && myOwnerEdit != null) myOwnerEdit.ProcessPopupFormKeyPress(e);
        }

        protected virtual int PreferredPopupWidth { get { return 200; } }
        protected virtual int PreferredPopupHeight { get { return 150; } }

        /// <summary>Builds the drop-down content from the editor's settings.</summary>
        protected virtual void FillContent() { }

        /// <summary>Handles a navigation key typed in the editor while the drop-down is open.</summary>
        protected internal virtual void ProcessPopupKey(KeyEventArgs e) { }

        /// <summary>Handles a character typed while the drop-down is open.</summary>
        public virtual void ProcessKeyPress(KeyPressEventArgs e) { }

        /// <summary>Closes the drop-down through the editor, accepting (or not) the chosen value.</summary>
        protected void ClosePopup(bool accept)
        {
            if (myOwnerEdit == null) return;
            if (accept) myOwnerEdit.ClosePopup(); else myOwnerEdit.CancelPopup();
        }
    }
}
