// FormAPDNEdit: the A/P debit note entry window FormAPDNCmd and FormAPDNList open through
// ThreadForm with (APDNFormAction, APDNEntity, DBSetting). The product's window exists nowhere in
// the tree (not even a designer half); it is written from its callers with a plain layout: the
// note's header fields bound to its master row, its details in a grid, and Save through APDNDB
// (which keeps the transaction count of an unregistered book), Edit from view mode, Close.
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APDN
{
    /// <summary>
    /// Entry window for one A/P debit note, whose mode in myFormAction decides what can be edited.
    /// The header boxes are bound to the note's master table and the grid to its detail table, so
    /// edits go straight into the entity's tables. Saving through APDNDB switches the window to
    /// view mode, and Edit switches it back after an access check.
    /// </summary>
    public class FormAPDNEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// These are the master columns offered as header boxes, laid out in this order. A name the
        /// note's master table lacks is skipped, and the next box takes its place.
        /// </summary>
        private static readonly string[] HeaderColumns = { "DocNo", "DocDate", "CreditorCode", "SupplierDNNo", "JournalType", "Description", "Ref", "CurrencyRate" };

        private readonly DBSetting myDBSetting;
        private APDNEntity myDN;
        private APDNFormAction myFormAction;
        /// <summary>
        /// The height of 120 holds the four rows per column that the constructor's 26-pixel step
        /// produces.
        /// </summary>
        private readonly Panel myHeaderPanel = new Panel { Dock = DockStyle.Top, Height = 120 };
        private readonly DataGridView myDetailGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
        private readonly Button mySaveButton = new Button { Text = "Save", Width = 80 };
        private readonly Button myEditButton = new Button { Text = "Edit", Width = 80 };
        private readonly Button myCloseButton = new Button { Text = "Close", Width = 80 };

        /// <summary>
        /// Throws ArgumentNullException on a null note or setting before any control is built. It
        /// ends with ApplyFormAction so the first paint already matches the mode it was opened in.
        /// </summary>
        public FormAPDNEdit(APDNFormAction action, APDNEntity dn, DBSetting dbSetting)
        {
            if (dn == null)
                throw new ArgumentNullException("dn");
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            myDN = dn;
            myDBSetting = dbSetting;
            myFormAction = action;
            Icon = CYDETOR.TelroNex.Application.Icon;
            Width = 760;
            Height = 480;

            // Each label and box pair moves down 26 pixels. Starting at y = 8, the rows fall at 8,
            // 34, 60 and 86; the next step gives 112, which is over 90, so y returns to 8 and x
            // moves 360 right. Eight columns therefore fill two columns of four.
            int x = 8, y = 8;
            foreach (string column in HeaderColumns)
            {
                if (!myDN.APDNTable.Columns.Contains(column))
                    continue;
                Label label = new Label { Text = column, Left = x, Top = y + 3, Width = 90 };
                // ApplyFormAction finds the number box through this name ("textDocNo"), so the
                // prefix must stay.
                TextBox box = new TextBox { Left = x + 92, Top = y, Width = 250, Name = "text" + column };
                // Formatting is on, and the row only takes the text when the box validates. This
                // is why Save calls Validate before saving.
                box.DataBindings.Add("Text", myDN.APDNTable, column, true, DataSourceUpdateMode.OnValidation);
                myHeaderPanel.Controls.Add(label);
                myHeaderPanel.Controls.Add(box);
                y += 26;
                if (y > 90) { y = 8; x += 360; }
            }
            myDetailGrid.DataSource = myDN.APDNDTLTable;

            // With right-to-left flow, the first control added, Close, sits rightmost, followed by
            // Save and then Edit.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(myCloseButton);
            buttons.Controls.Add(mySaveButton);
            buttons.Controls.Add(myEditButton);
            mySaveButton.Click += delegate { Save(); };
            myEditButton.Click += delegate { SwitchToEdit(); };
            myCloseButton.Click += delegate { Close(); };

            // WinForms docks the last added control first, so the buttons take the bottom and the
            // header the top before the grid fills what is left; changing this order changes the
            // layout.
            Controls.Add(myDetailGrid);
            Controls.Add(myHeaderPanel);
            Controls.Add(buttons);
            ApplyFormAction();
        }

        public APDNFormAction FormAction
        {
            get { return myFormAction; }
        }

        /// <summary>
        /// In View, every header box and the grid are read only, Save is hidden and Edit is shown.
        /// In Edit, everything is editable except the document number box, which only New leaves
        /// open. The title is the localized New, View or Edit caption.
        /// </summary>
        private void ApplyFormAction()
        {
            bool readOnly = myFormAction == APDNFormAction.View;
            foreach (Control control in myHeaderPanel.Controls)
            {
                TextBox box = control as TextBox;
                if (box != null)
                    box.ReadOnly = readOnly || (box.Name == "textDocNo" && myFormAction != APDNFormAction.New);
            }
            myDetailGrid.ReadOnly = readOnly;
            mySaveButton.Visible = !readOnly;
            myEditButton.Visible = readOnly;
            Text = Localizer.GetString(myFormAction == APDNFormAction.New ? ARAPStringId.Code_NewAPDebitNoteEntry
                : myFormAction == APDNFormAction.View ? ARAPStringId.Code_ViewAPDebitNoteEntry : ARAPStringId.Code_EditAPDebitNoteEntry);
        }

        private void SwitchToEdit()
        {
            // Without the "AP_DN_EDIT" right the call returns and the window stays in view mode.
            if (!myDN.UserAuthentication.AccessRight.IsAccessible("AP_DN_EDIT", true))
                return;
            myFormAction = APDNFormAction.Edit;
            ApplyFormAction();
        }

        private void Save()
        {
            // The order matters. Validate pushes the focused box's text into the row, EndEdit
            // commits a pending grid cell, and EndCurrentEdit closes the master row edit. Without
            // these steps the last typed value could be left out of the save.
            Validate();
            myDetailGrid.EndEdit();
            BindingContext[myDN.APDNTable].EndCurrentEdit();
            try
            {
                // Only on a successful save does the window go back to view. An AppException shows
                // its message and keeps the current mode so the entry can be corrected; other
                // exceptions are not caught here.
                new APDNDB(myDBSetting).Save(myDN);
                myFormAction = APDNFormAction.View;
                ApplyFormAction();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
    }
}
