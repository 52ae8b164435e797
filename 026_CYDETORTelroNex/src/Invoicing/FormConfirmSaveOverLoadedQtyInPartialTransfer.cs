/*
 * Builds in code a modal list of partial-transfer lines that move more than their source has left,
 * in one of two modes chosen by askConfirmation. Asking mode shows the confirm text with Yes and
 * No buttons. Blocking mode shows the error text with a single OK button, so only the asking mode
 * can return DialogResult.Yes. Every text comes through Localizer from the string IDs declared
 * here.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// ConfirmMessage, Yes and No are used only in asking mode; ErrorMessage and OK are used only
    /// in blocking mode.
    /// </summary>
    [LocalizableString]
    public enum FormConfirmSaveOverLoadedQtyInPartialTransferStringId
    {
        [DefaultString("Over Transferred Quantity")]
        Caption,
        [DefaultString("The lines below transfer more than the quantity left on their source documents.\nSave anyway?")]
        ConfirmMessage,
        [DefaultString("The lines below transfer more than the quantity left on their source documents, so the document cannot be saved.")]
        ErrorMessage,
        [DefaultString("&Yes")]
        Yes,
        [DefaultString("&No")]
        No,
        [DefaultString("&OK")]
        OK
    }

    /// <summary>
    /// Lists the lines of a partial transfer whose quantity is more than their source has left
    /// (the rows of dv). With askConfirmation the user may save anyway (Yes); without it the list
    /// only explains why the save stops.
    /// </summary>
    public class FormConfirmSaveOverLoadedQtyInPartialTransfer : XtraForm
    {
        private readonly LabelControl myLabel = new LabelControl();
        private readonly GridControl myGrid = new GridControl();
        private readonly GridView myView = new GridView();
        private readonly SimpleButton myYesButton = new SimpleButton();
        /// <summary>
        /// Serves as No when asking and is relabelled OK when blocking, so one button is always
        /// present.
        /// </summary>
        private readonly SimpleButton myNoButton = new SimpleButton();

        public FormConfirmSaveOverLoadedQtyInPartialTransfer(DBSetting dbSetting, DataView dv, bool askConfirmation)
        {
            Text = Localizer.GetString(FormConfirmSaveOverLoadedQtyInPartialTransferStringId.Caption);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 360);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            myLabel.Dock = DockStyle.Top;
            // With AutoSize off, top docking and the fixed 40-pixel height set the label's area.
            myLabel.AutoSize = false;
            myLabel.Height = 40;
            myLabel.Text = Localizer.GetString(askConfirmation
                ? FormConfirmSaveOverLoadedQtyInPartialTransferStringId.ConfirmMessage
                : FormConfirmSaveOverLoadedQtyInPartialTransferStringId.ErrorMessage);

            myGrid.MainView = myView;
            myGrid.ViewCollection.Add(myView);
            myGrid.Dock = DockStyle.Fill;
            myView.OptionsBehavior.Editable = false;
            // No columns are declared, so the grid takes its columns from dv and shows the rows
            // visible through it.
            myGrid.DataSource = dv;

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            myNoButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Anchored to the right edge, so at a width of 640 the No button sits at x=552 and Yes
            // at x=464, and both stay at the right when the form resizes.
            myNoButton.SetBounds(ClientSize.Width - 88, 6, 80, 24);
            myYesButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            myYesButton.SetBounds(ClientSize.Width - 176, 6, 80, 24);
            if (askConfirmation)
            {
                myYesButton.Text = Localizer.GetString(FormConfirmSaveOverLoadedQtyInPartialTransferStringId.Yes);
                myYesButton.DialogResult = DialogResult.Yes;
                myNoButton.Text = Localizer.GetString(FormConfirmSaveOverLoadedQtyInPartialTransferStringId.No);
                myNoButton.DialogResult = DialogResult.No;
                // Yes is added to the panel only in this branch, so blocking mode never shows it.
                buttons.Controls.Add(myYesButton);
                AcceptButton = myYesButton;
            }
            else
            {
                myNoButton.Text = Localizer.GetString(FormConfirmSaveOverLoadedQtyInPartialTransferStringId.OK);
                // Returns OK rather than Yes, so this mode cannot be read as consent to save.
                myNoButton.DialogResult = DialogResult.OK;
            }
            buttons.Controls.Add(myNoButton);
            // Esc presses this button in both modes: it acts as No when asking and as OK when
            // blocking.
            CancelButton = myNoButton;

            // The Fill grid is added first because WinForms docks controls from the last added
            // backwards; the label and button panel are placed first and the grid fills the space
            // that is left.
            Controls.Add(myGrid);
            Controls.Add(buttons);
            Controls.Add(myLabel);
        }
    }
}
