/*
 * Edits the named pick-lists held in one UDFList: the left box shows their names and the text box
 * shows the items of the list named by myShownName. Before the text box is loaded with another
 * list, and before saving or adding, KeepItems writes its lines back into the shown List. Edits
 * thus move between lists in memory and reach the database only through UDFList.Save.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.UDF.UI
{
    /// <summary>
    /// The UDF list maintenance window the main menu opens (LaunchAppForm, DBSetting only): the
    /// named pick-lists of UDFList, one item a line. New asks for a name (UDFList.IsValidName:
    /// letter first, letters or digits, up to 10; an existing name is refused with
    /// FormListEditStringId.ListNameAlreadyExist), Delete removes the chosen list, Save writes
    /// every change; closing without saving drops them. Written from its callers (023
    /// MainFormHelper), UDFList/List and the string ids beside it.
    /// </summary>
    public class FormUDFListCmd : DevExpress.XtraEditors.XtraForm
    {
        private readonly UDFList myUDFList;
        private readonly ListBox lstNames = new ListBox();
        private readonly TextBox txtItems = new TextBox();
        /// <summary>
        /// Name of the list whose items the text box holds, or null; KeepItems writes to it, so it
        /// is cleared whenever the text box must not be copied back.
        /// </summary>
        private string myShownName;

        public FormUDFListCmd(DBSetting dbSetting)
        {
            myUDFList = new UDFList(dbSetting);
            Text = "UDF Lists";
            ClientSize = new System.Drawing.Size(480, 360);
            lstNames.SetBounds(12, 12, 150, 304);
            txtItems.SetBounds(170, 12, 298, 304);
            txtItems.Multiline = true;
            txtItems.ScrollBars = ScrollBars.Vertical;
            txtItems.AcceptsReturn = true;
            lstNames.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            txtItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Button btnNew = new Button { Text = "New" };
            Button btnDelete = new Button { Text = "Delete" };
            Button btnSave = new Button { Text = "Save" };
            Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            btnNew.SetBounds(12, 326, 75, 24);
            btnDelete.SetBounds(93, 326, 75, 24);
            btnSave.SetBounds(312, 326, 75, 24);
            btnClose.SetBounds(393, 326, 75, 24);
            btnNew.Anchor = btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSave.Anchor = btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lstNames.SelectedIndexChanged += delegate { ShowList(lstNames.SelectedItem as string); };
            btnNew.Click += delegate { NewList(); };
            btnDelete.Click += delegate { DeleteList(); };
            btnSave.Click += delegate { Save(); };
            btnClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lstNames, txtItems, btnNew, btnDelete, btnSave, btnClose });
            FillNames(null);
        }

        private void FillNames(string select)
        {
            lstNames.Items.Clear();
            lstNames.Items.AddRange(myUDFList.GetNames());
            // With no names no selection event fires, so ShowList(null) is called directly to
            // empty and disable the text box.
            if (select != null) lstNames.SelectedItem = select;
            else if (lstNames.Items.Count > 0) lstNames.SelectedIndex = 0;
            else ShowList(null);
        }

        /// <summary>
        /// Keeps the items typed for the list shown so far, then shows another one.
        /// </summary>
        private void ShowList(string name)
        {
            KeepItems();
            myShownName = name;
            // A name that UDFList no longer holds gives null, which shows an empty, disabled box.
            List list = name == null ? null : myUDFList[name];
            txtItems.Enabled = list != null;
            txtItems.Lines = list == null ? new string[0] : list.GetItems();
        }

        private void KeepItems()
        {
            List shown = myShownName == null ? null : myUDFList[myShownName];
            if (shown == null) return;
            System.Collections.Generic.List<string> items = new System.Collections.Generic.List<string>();
            // Lines are trimmed and blank ones dropped: '  Red', '', 'Blue ' become Red and Blue.
            foreach (string line in txtItems.Lines)
                if (line.Trim().Length > 0) items.Add(line.Trim());
            shown.SetItems(items.ToArray());
        }

        private void NewList()
        {
            // The prompt caps input at 10 characters, matching IsValidName's length limit; null
            // means Cancel or a blank entry.
            string name = TextPrompt.Ask(this, "New list name", 10);
            if (name == null) return;
            if (!UDFList.IsValidName(name))
            {
                AppMessage.ShowErrorMessage(this, "Invalid name: " + name);
                return;
            }
            if (myUDFList[name] != null)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormListEditStringId.ListNameAlreadyExist));
                return;
            }
            // The shown list's edits are kept first; clearing myShownName then stops the old text
            // from being copied into any list when the new name is selected.
            KeepItems();
            myShownName = null;
            myUDFList.Add(name, new string[0]);
            FillNames(name);
        }

        private void DeleteList()
        {
            string name = lstNames.SelectedItem as string;
            if (name == null || !AppMessage.ShowConfirmMessage(this, "Delete list " + name + "?")) return;
            // Cleared before Delete so the deleted list's unsaved text is discarded rather than
            // written back.
            myShownName = null;
            myUDFList.Delete(name);
            FillNames(null);
        }

        private void Save()
        {
            // Pending text of the shown list joins the save. On failure the error is shown and the
            // in-memory lists stay as edited, ready for another try.
            KeepItems();
            try
            {
                myUDFList.Save();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
    }
}
