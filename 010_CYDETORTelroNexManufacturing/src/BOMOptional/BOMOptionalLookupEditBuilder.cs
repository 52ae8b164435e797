/*
 * Supplies a DevExpress lookup editor listing codes and descriptions from the BOMOptional table,
 * with the results cached to a file. The constructor sets the query and cache settings for the
 * base builder. SetupLookupEdit binds myDataTable to an editor and attaches a key handler, which
 * UnlinkEventHandlers later detaches. Typing a printable character in a closed editor opens its
 * popup and passes that character on.
 */
using System.Text;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.BOMOptional
{
    public class BOMOptionalLookupEditBuilder : CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx 
    {
        public BOMOptionalLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "BOMOptional.Data";
            myCmdString = "SELECT BOMOptionalCode, Description FROM BOMOptional";
        }

        protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit myLookupEdit)
        {
            base.SetupLookupEdit(myLookupEdit);

            myLookupEdit.DisplayMember = "BOMOptionalCode";
            myLookupEdit.ValueMember = "BOMOptionalCode";
            myLookupEdit.DataSource = myDataTable;
            myLookupEdit.Columns.Clear();
            myLookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BOMOptionalCode", Localizer.GetString(BOMOptionalString.BOMOptionalCode), 80));
            myLookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", Localizer.GetString(BOMOptionalString.Description), 150));
            // The popup width of 230 equals the two column widths, 80 plus 150.
            myLookupEdit.PopupWidth = 230;
            // Index 1 is the Description column, so incremental search matches descriptions, not
            // codes.
            myLookupEdit.AutoSearchColumnIndex = 1;
            myLookupEdit.Columns["BOMOptionalCode"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;


            myLookupEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(LookupEdt_KeyPress);
        }

        protected override int GetChangeCount()
        {
            return myChangeCount.GetChangeCount("BOMOptional");
        }

        public override void UnlinkEventHandlers(RepositoryItemLookUpEdit lookupEdit)
        {
            base.UnlinkEventHandlers(lookupEdit);

            // Delegates compare equal by target and method, so this new delegate detaches the one
            // added in SetupLookupEdit.
            lookupEdit.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(LookupEdt_KeyPress);
        }
        private void LookupEdt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (sender is DevExpress.XtraEditors.LookUpEdit)
            {
                DevExpress.XtraEditors.LookUpEdit myLookupEdit = sender as DevExpress.XtraEditors.LookUpEdit;
                // When the popup is already open, the key is left for the popup to handle.
                if (myLookupEdit.IsPopupOpen) return;
                DevExpress.XtraGrid.Views.Base.BaseView focusView = null;

                // a-z, 0-9
                if (e.KeyChar >= 32 && e.KeyChar <= 126) // around 0-9, a-z
                {
                    if (focusView != null)
                    {
                        focusView.ShowEditorByKey(new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F4));
                        focusView.ShowEditorByKeyPress(new System.Windows.Forms.KeyPressEventArgs(e.KeyChar));
                    }
                    else
                    {
                        myLookupEdit.ShowPopup();
                        // The popup is opened first so this forwarded character goes to its
                        // search.
                        myLookupEdit.SendKey(new System.Windows.Forms.Message(), new System.Windows.Forms.KeyPressEventArgs(e.KeyChar));
                    }
                    // Marking the key handled stops the editor from also processing the original
                    // keystroke.
                    e.Handled = true;
                }
            }
        }
    
    }
}
