using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// The small window shown while an item's stock costing is recalculated after its opening
    /// balance or costing method changes: a progress bar over the item's stock transactions.
    /// </summary>
    public class FormRecalculateStockCostingProgress : DevExpress.XtraEditors.XtraForm
    {
        private readonly ProgressBar myProgressBar;
        private readonly Label myLabel;

        public FormRecalculateStockCostingProgress()
        {
            Text = "Recalculate Stock Costing";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(360, 70);

            myLabel = new Label();
            myLabel.SetBounds(12, 8, 336, 18);
            myProgressBar = new ProgressBar();
            myProgressBar.SetBounds(12, 32, 336, 22);
            Controls.Add(myLabel);
            Controls.Add(myProgressBar);
        }

        /// <summary>Transaction current of max done; the bar and its text follow it.</summary>
        public void SetProgress(int current, int max)
        {
            myProgressBar.Maximum = max < 1 ? 1 : max;
            myProgressBar.Value = current < 0 ? 0 : (current > myProgressBar.Maximum ? myProgressBar.Maximum : current);
            myLabel.Text = current + " / " + max;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>Item currentItem of maxItem (the stock import re-costs several): its text above the bar.</summary>
        public void SetItemProgress(int maxItem, string progressDesc, int currentItem)
        {
            Text = "Recalculate Stock Costing (" + currentItem + " / " + maxItem + ")";
            myLabel.Text = progressDesc;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>Transaction current of max of the item being re-costed.</summary>
        public void SetTransactionProgress(int current, int max)
        {
            myProgressBar.Maximum = max < 1 ? 1 : max;
            myProgressBar.Value = current < 0 ? 0 : (current > myProgressBar.Maximum ? myProgressBar.Maximum : current);
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
