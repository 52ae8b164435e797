/*
 * Plugs the A/R forecast due date command into the shared table window, without New or Delete. The
 * constructor fills the otherwise hidden top panel with From and To date edits and an Inquire
 * button, then shows the panel. LoadTable sends both edits to the command's Inquire and returns
 * ARForecastDueDateTable. Save writes the table through SaveARForecastDueDate.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GL.CashFlowForecast
{
    /// <summary>
    /// The forecast due dates of open receivable (A/R invoices and debit notes) dated within a range (ARForecastDueDate): only
    /// ForecastDueDate is edited; Inquire reloads the range.
    /// </summary>
    public class FormARForecastDueDate : FormCashFlowForecastTable
    {
        private readonly ARForecastDueDate myCommand;
        private readonly DateEdit dateEditFrom;
        private readonly DateEdit dateEditTo;

        public FormARForecastDueDate(DBSetting dbSetting) : base(dbSetting, "AR Forecast Due Date", false)
        {
            myCommand = ARForecastDueDate.Create(dbSetting);
            dateEditFrom = new DateEdit();
            dateEditTo = new DateEdit();
            // From starts on the first of the month eleven months before today. Any day in June
            // gives 1 July of the previous year, a twelve-month window that ends today.
            dateEditFrom.DateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-11);
            dateEditTo.DateTime = DateTime.Today;
            SimpleButton inquire = new SimpleButton();
            inquire.Text = "Inquire";
            // A click reruns the base Reload with the current range. It replaces the grid's source
            // and reapplies the column setup, or shows a DataAccessException.
            inquire.Click += delegate { Reload(); };
            panelTop.Controls.Add(new Label { Text = "From", AutoSize = true });
            panelTop.Controls.Add(dateEditFrom);
            panelTop.Controls.Add(new Label { Text = "To", AutoSize = true });
            panelTop.Controls.Add(dateEditTo);
            panelTop.Controls.Add(inquire);
            panelTop.Visible = true;
        }

        protected override DataTable LoadTable()
        {
            myCommand.Inquire(dateEditFrom, dateEditTo);
            return myCommand.ARForecastDueDateTable;
        }

        protected override void SaveTable()
        {
            myCommand.SaveARForecastDueDate();
        }

        protected override void SetupColumns()
        {
            // Only the listed columns are locked, so every other column, including
            // ForecastDueDate, can be edited. Names missing from the table are ignored.
            SetReadOnly("DocKey", "DocType", "DocNo", "DocDate", "DisplayTerm", "LocalNetTotal", "Outstanding", "DueDate");
        }
    }
}
