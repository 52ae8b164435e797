/*
 * Applies shared lookup-editor settings and wires popup behaviour for derived builders, which add
 * their own members and columns. BuildLookupEdit runs the setup on the owning control's UI thread,
 * then attaches Popup and CloseUp handlers and, by default, a display-text handler. While a popup
 * is open, its form is kept in a field. A mouse-up on a column header that was also pressed there,
 * without dragging, makes that column the search and sort column through reflection on non-public
 * DevExpress members. CloseUp detaches the mouse handler and clears the stored form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Reflection;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Controls;

namespace TelroNex.Payroll.Migration
{
    public abstract class LookupEditBuilder
    {
        /// <summary>
        /// Holds the flag passed to the most recent build; derived classes can read it.
        /// </summary>
        protected bool myUseCustomDisplayText;
        /// <summary>
        /// Popup form of the dropdown that is open now: set on Popup and cleared on CloseUp. It is
        /// one field shared by every item this instance has built.
        /// </summary>
        private PopupLookUpEditForm myPopupForm;

        public void BuildLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            BuildLookupEdit(lookupEdit, true);
        }

        public void BuildLookupEdit(RepositoryItemLookUpEdit lookupEdit, bool useCustomDisplayText)
        {
            LookUpEdit edit = (lookupEdit != null ? lookupEdit.OwnerEdit : null);
            // Calls from a worker thread are marshalled with BeginInvoke, so the build runs later
            // and asynchronously. An item with no owner control is built at once on the calling
            // thread.
            if (edit != null && edit.InvokeRequired)
            {
                edit.BeginInvoke((Action)delegate()
                {
                    InternalBuildLookupEdit(lookupEdit, useCustomDisplayText);
                });
            }
            else
            {
                InternalBuildLookupEdit(lookupEdit, useCustomDisplayText);
            }
        }

        private void InternalBuildLookupEdit(RepositoryItemLookUpEdit lookupEdit, bool useCustomDisplayText)
        {
            myUseCustomDisplayText = useCustomDisplayText;
            SetupLookupEdit(lookupEdit);
            if (lookupEdit != null)
            {
                // Each build adds these handlers again, so building the same item twice makes each
                // handler fire twice.
                lookupEdit.Popup += new EventHandler(myLookupEdit_Popup);
                lookupEdit.CloseUp += new CloseUpEventHandler(myLookupEdit_CloseUp);
                if (useCustomDisplayText)
                    lookupEdit.CustomDisplayText += new CustomDisplayTextEventHandler(lookupEdit_CustomDisplayText);
            }
        }

        /// <summary>
        /// Shows the raw value's string form instead of the DisplayMember text; a null value leaves
        /// the text the editor computed.
        /// </summary>
        private void lookupEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
                e.DisplayText = e.Value.ToString();
        }

        /// <summary>
        /// Defaults shared by every derived builder: autocomplete search, empty text for null, a
        /// typeable text box and no hot tracking.
        /// </summary>
        protected virtual void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            lookupEdit.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            lookupEdit.NullText = String.Empty;
            lookupEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lookupEdit.HotTrackItems = false;
            lookupEdit.UseCtrlScroll = true;
        }

        protected PopupLookUpEditForm GetPopupForm(LookUpEdit edit)
        {
            // GetField returns null if the library renames this private field, and the GetValue
            // call then throws; the two helpers below depend on library internals in the same way.
            FieldInfo prop = typeof(PopupBaseEdit).GetField("_popupForm", BindingFlags.Instance | BindingFlags.NonPublic);
            return prop.GetValue(edit) as PopupLookUpEditForm;
        }

        protected PopupLookUpEditFormViewInfo GetPopupFormViewInfo(PopupLookUpEditForm popupForm)
        {
            FieldInfo prop = typeof(PopupBaseForm).GetField("_viewInfo", BindingFlags.Instance | BindingFlags.NonPublic);
            return prop.GetValue(popupForm) as PopupLookUpEditFormViewInfo;
        }

        protected LookUpPopupHitTest GetPressInfo(PopupLookUpEditForm popupForm)
        {
            FieldInfo prop = typeof(PopupLookUpEditForm).GetField("_pressInfo", BindingFlags.Instance | BindingFlags.NonPublic);
            return prop.GetValue(popupForm) as LookUpPopupHitTest;
        }

        private void SavePopupParams(PopupLookUpEditForm popupForm)
        {
            // Invokes the form's non-public SavePopupParams with no arguments, so the header
            // indices set by the caller are passed to it.
            MethodInfo method = typeof(PopupLookUpEditForm).GetMethod("SavePopupParams", BindingFlags.Instance | BindingFlags.NonPublic);
            method.Invoke(popupForm, null);
        }

        private void popupForm_MouseUp(object sender, MouseEventArgs e)
        {
            PopupLookUpEditForm popupForm = sender as PopupLookUpEditForm;
            PopupLookUpEditFormViewInfo viewInfo = GetPopupFormViewInfo(popupForm);
            LookUpPopupHitTest hitTest = viewInfo.GetHitTest(new Point(e.X, e.Y));
            LookUpPopupHitTest pressInfo = GetPressInfo(sender as PopupLookUpEditForm);
            // The click counts only when press and release are on the same header and the pointer
            // moved less than the system drag size on both axes. With a 4 by 4 drag size, a
            // 3-pixel move selects the column, while a 4-pixel move does not.
            if (hitTest.HitType == pressInfo.HitType && hitTest.Index == pressInfo.Index &&
                hitTest.HitType == LookUpPopupHitType.Header && Math.Abs(hitTest.Point.X - pressInfo.Point.X) < SystemInformation.DragSize.Width &&
                Math.Abs(hitTest.Point.Y - pressInfo.Point.Y) < SystemInformation.DragSize.Height)
            {
                viewInfo.AutoSearchHeaderIndex = hitTest.Index;
                viewInfo.SortHeaderIndex = hitTest.Index;
                // Saves on the form stored at Popup, not on the sender.
                SavePopupParams(myPopupForm);

                // Derived builders get the new column index only after the search and sort indices
                // have been updated.
                OnColumnHeaderSelected(hitTest.Index);
            }
        }

        protected void myLookupEdit_Popup(object sender, EventArgs e)
        {
            // Each open stores the form and attaches a MouseUp handler, which CloseUp removes
            // again.
            myPopupForm = this.GetPopupForm(sender as LookUpEdit);
            if (myPopupForm != null)
                myPopupForm.MouseUp += new MouseEventHandler(popupForm_MouseUp);
        }

        protected void myLookupEdit_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (myPopupForm != null)
            {
                // Removing a newly created delegate works because delegate equality compares the
                // target and the method.
                myPopupForm.MouseUp -= new MouseEventHandler(popupForm_MouseUp);
                myPopupForm = null;
            }
        }

        /// <summary>
        /// Hook for derived builders, called after a header click has changed the search and sort
        /// column; the base does nothing.
        /// </summary>
        protected virtual void OnColumnHeaderSelected(int newColumnIndex)
        {

        }
    }
}
