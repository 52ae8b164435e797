/*
 * Shows the price book matrices in a read-only grid and opens one matrix at a time in a modal
 * FormPriceBookMatrix. New asks PriceBookMatrix for a fresh entity, while Edit or a double-click
 * asks it for the selected row's matrix by MatrixKey; either way ShowMatrix opens the dialog and
 * reloads the list after it closes. The list is first loaded on the Load event, and Option opens
 * the price book options dialog without reloading.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook
{
    /// <summary>
    /// The Multi-Dimensional Price Book window the main menu opens (its designer half exists
    /// nowhere, so the layout is plain): the price book matrices of PriceBookMatrix, with New and
    /// Edit through FormPriceBookMatrix (which saves, copies and deletes a matrix) and the price
    /// book options through FormMDPriceBookOption.
    /// </summary>
    public class FormPriceBookRule : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly PriceBookMatrix myPriceBookMatrix;
        private readonly DataGridView myGrid = new DataGridView();

        public FormPriceBookRule(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myPriceBookMatrix = PriceBookMatrix.Create(dbSetting);
            Text = "Multi-Dimensional Price Book";
            Icon = TelroNex.Application.Icon;
            Width = 640;
            Height = 420;

            myGrid.Dock = DockStyle.Fill;
            myGrid.ReadOnly = true;
            myGrid.AllowUserToAddRows = false;
            myGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            myGrid.MultiSelect = false;
            // A double-click on the header row has RowIndex -1 and is ignored.
            myGrid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) EditMatrix(); };

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            // Right-to-left flow puts the first button added, Close, at the far right, so the row
            // reads New, Edit, Option, Close.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            buttons.Controls.Add(MakeButton("Close", (s, e) => Close()));
            buttons.Controls.Add(MakeButton("Option", (s, e) => ShowOption()));
            buttons.Controls.Add(MakeButton("Edit", (s, e) => EditMatrix()));
            buttons.Controls.Add(MakeButton("New", (s, e) => ShowMatrix(myPriceBookMatrix.NewMatrix())));

            Controls.Add(myGrid);
            Controls.Add(buttons);
            // The list loads on Load rather than in the constructor, once the grid is part of a
            // shown window.
            Load += (s, e) => RefreshList();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Multi_Dimensional_Price_Book.htm");
        }

        private static Button MakeButton(string text, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Click += click;
            return b;
        }

        private void RefreshList()
        {
            myGrid.DataSource = myPriceBookMatrix.GetPriceBookMatrix();
            // The key is kept in the bound data for EditMatrix but hidden from view; the check
            // avoids a failure when the list has no such column.
            if (myGrid.Columns.Contains("MatrixKey"))
                myGrid.Columns["MatrixKey"].Visible = false;
        }

        private void EditMatrix()
        {
            // No current row, or a row not bound to a DataRowView, leaves Edit doing nothing.
            DataRowView row = myGrid.CurrentRow == null ? null : myGrid.CurrentRow.DataBoundItem as DataRowView;
            if (row != null)
                ShowMatrix(myPriceBookMatrix.EditMatrix(System.Convert.ToInt64(row["MatrixKey"])));
        }

        private void ShowMatrix(PriceBookMatrixEntity entity)
        {
            // A null entity opens no dialog and skips the reload.
            if (entity == null)
                return;
            // The dialog is modal and disposed when it closes; the list reloads afterwards so
            // saves, copies and deletes made there show up.
            using (FormPriceBookMatrix form = new FormPriceBookMatrix(entity))
                form.ShowDialog(this);
            RefreshList();
        }

        private void ShowOption()
        {
            using (FormMDPriceBookOption form = new FormMDPriceBookOption(myDBSetting))
                form.ShowDialog(this);
        }
    }
}
