/*
 * Builds the recalculation window in code and runs one recalculation at a time. A click on the
 * Calculate button first copies the window's choices into a single criteria object and checks
 * them. It then sets up a new RecalculateStockCosting, and sometimes a
 * RecalculateSalesDocumentCosting collector, and hands the run to a background thread. The thread
 * reports progress and its final result back through BeginInvoke, so only the UI thread touches
 * controls. The myIsRunning, myRecalculate and mySalesDocumentCosting fields are shared between
 * the click handler, the worker and Finished.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Stock;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Tools
{
    /// <summary>
    /// The Tools menu's Recalculate Stock Costing window (opened by MainFormHelper with no access
    /// check). It runs part 013's RecalculateStockCosting over the items its criteria choose (item,
    /// item group and item type filters, the costing methods ticked, stock-controlled items only),
    /// optionally changing those items to a new costing method first, and can pass every changed
    /// sales/purchase line cost to RecalculateSalesDocumentCosting, which writes them back to the
    /// documents when the run ends and shows its error log if any update failed. The run goes on a
    /// worker thread so Cancel (the same button) can stop it after the current item; the texts are
    /// RecalculateStockCostingStringId's. Updating the stock documents' own costs waits for 013's
    /// UpdateStockDocumentsFromRecalculateStockCosting (not compiled yet), so that option is off.
    /// </summary>
    public class FormRecalculateStockCosting : XtraForm
    {
        private readonly DBSetting myDBSetting;
        /// <summary>
        /// This one instance lasts for the life of the form. The selectors receive its filter
        /// objects in the constructor, so their ApplyFilter calls write straight into it.
        /// </summary>
        private readonly RecalculateStockCostingCriteria myCriteria = new RecalculateStockCostingCriteria();
        /// <summary>
        /// Replaced on every run. Finished reads its Cancel flag to tell a cancelled run from a
        /// completed one.
        /// </summary>
        private RecalculateStockCosting myRecalculate;
        private RecalculateSalesDocumentCosting mySalesDocumentCosting;
        /// <summary>
        /// Set to true on the UI thread before the worker starts and back to false in Finished. It
        /// controls the button's caption, the Close button and whether the form may close.
        /// </summary>
        private bool myIsRunning;
        private DateTime myStartTime;

        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector;
        private CheckEdit chkFixedCost;
        private CheckEdit chkWeightedAverage;
        private CheckEdit chkFIFO;
        private CheckEdit chkLIFO;
        private CheckEdit chkMostRecently;
        private CheckEdit chkAutoReorder;
        private CheckEdit chkEndDate;
        private DateEdit dateEditEndDate;
        private CheckEdit chkChangeCostingMethod;
        private ComboBoxEdit cbCostingMethod;
        private CheckEdit chkUpdateDocumentCost;
        private CheckEdit chkUpdateStockDocumentCost;
        private ProgressBarControl progressBar;
        private LabelControl lblCurrentItem;
        private SimpleButton sbtnCalculate;
        private SimpleButton sbtnClose;

        public FormRecalculateStockCosting(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            // Each selector is handed the matching criteria filter, which ApplyOptions later
            // fills.
            ucItemSelector.Initialize(myDBSetting, myCriteria.ItemFilter);
            ucItemGroupSelector.Initialize(myDBSetting, myCriteria.ItemGroupFilter);
            ucItemTypeSelector.Initialize(myDBSetting, myCriteria.ItemTypeFilter);

            // Items are added in the order Enum.GetValues gives, which is sorted by underlying
            // value. The code then casts between list index and CostingMethod, so each position
            // stands for a method value.
            foreach (CostingMethod method in Enum.GetValues(typeof(CostingMethod)))
                cbCostingMethod.Properties.Items.Add(Localizer.GetString(method));
            cbCostingMethod.SelectedIndex = (int)CostingMethod.FIFO;
            dateEditEndDate.DateTime = DateTime.Today;
            // sbtnCalculate gets no text in InitializeComponent, so this call gives it the
            // Calculate caption and sets the editors' enabled states before the form is shown.
            UpdateEnabled();
        }

        /// <summary>The criteria the window's choices were last put into (read when a run starts).</summary>
        public RecalculateStockCostingCriteria Criteria
        {
            get { return myCriteria; }
        }

        /// <summary>
        /// Puts the window's choices into the criteria: the three filters, the costing methods, the
        /// reorder option and the end date (none when its box is clear).
        /// </summary>
        public void ApplyOptions()
        {
            ucItemSelector.ApplyFilter();
            ucItemGroupSelector.ApplyFilter();
            ucItemTypeSelector.ApplyFilter();
            myCriteria.FixedCost = chkFixedCost.Checked;
            myCriteria.WeightedAverage = chkWeightedAverage.Checked;
            myCriteria.FIFO = chkFIFO.Checked;
            myCriteria.LIFO = chkLIFO.Checked;
            myCriteria.MostRecently = chkMostRecently.Checked;
            myCriteria.AutoReorder = chkAutoReorder.Checked;
            // DateTime.MinValue means no end date. The .Date call drops any time of day from the
            // chosen date.
            myCriteria.EndDate = chkEndDate.Checked ? dateEditEndDate.DateTime.Date : DateTime.MinValue;
        }

        private void sbtnCalculate_Click(object sender, EventArgs e)
        {
            // While a run is going, the same button asks whether to cancel. Cancelling only sets a
            // flag on the running recalculation, and the worker goes on until that code checks the
            // flag.
            if (myIsRunning)
            {
                if (myRecalculate != null && AppMessage.ShowConfirmMessage(this, Localizer.GetString(RecalculateStockCostingStringId.ConfirmMessage_CancelRecalculateStockCosting)))
                    myRecalculate.Cancel = true;
                return;
            }

            // The options are read again on every click, so changes made between runs take effect.
            ApplyOptions();
            // At least one costing method must be chosen, or no item can be selected.
            if (!(myCriteria.FixedCost || myCriteria.WeightedAverage || myCriteria.FIFO || myCriteria.LIFO || myCriteria.MostRecently))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_ChooseCostingMethod));
                return;
            }

            // A fresh instance for each run keeps an earlier run's Cancel flag from carrying over.
            myRecalculate = RecalculateStockCosting.Create(myDBSetting);
            myRecalculate.ItemProgressEvent = new ItemProgressDelegate(ItemProgress);
            myRecalculate.NeedToUpdateStockDocumentCost = false;
            myRecalculate.NeedToUpdateDocumentCost = chkUpdateDocumentCost.Checked;
            // Cleared so that a collector left from a previous run is neither updated nor asked
            // for errors this time.
            mySalesDocumentCosting = null;
            if (chkUpdateDocumentCost.Checked)
            {
                mySalesDocumentCosting = new RecalculateSalesDocumentCosting(myDBSetting);
                myRecalculate.UpdateDocumentCost = new UpdateDocumentCostDelegate(mySalesDocumentCosting.CalculateDetailLocalTotalCost);
            }

            bool changeMethod = chkChangeCostingMethod.Checked;
            // The combo box values are read here on the UI thread because the worker must not
            // touch controls. Math.Max turns an index of -1 (nothing selected) into 0, the first
            // enum value.
            CostingMethod newMethod = (CostingMethod)Math.Max(0, cbCostingMethod.SelectedIndex);

            // Set before the thread starts, so a second click takes the cancel branch instead of
            // starting another run.
            myIsRunning = true;
            myStartTime = DateTime.Now;
            UpdateEnabled();
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(RecalculateStockCostingStringId.RunningRecalculateStockCosting, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");

            // Because IsBackground is true, this thread does not keep the process alive when the
            // application exits.
            Thread thread = new Thread(delegate () { Run(changeMethod, newMethod); });
            thread.IsBackground = true;
            thread.Start();
        }

        private void Run(bool changeMethod, CostingMethod newMethod)
        {
            // Any exception is caught on the worker and handed to Finished, so the UI thread
            // reports it.
            Exception error = null;
            try
            {
                myRecalculate.Recalculate(myCriteria, changeMethod, newMethod);
                // Sales documents are written only when the recalculation ran to the end without
                // being cancelled.
                if (mySalesDocumentCosting != null && !myRecalculate.Cancel)
                {
                    mySalesDocumentCosting.UpdateDetailLocalTotalCost();
                    mySalesDocumentCosting.UpdateMasterLocalTotalCost();
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            // BeginInvoke needs a window handle. If the handle is gone, Finished is not called at
            // all.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate () { Finished(error); }));
        }

        private void Finished(Exception error)
        {
            // The running state is reset before any message is shown, so the form is usable again
            // whatever the outcome.
            myIsRunning = false;
            UpdateEnabled();
            if (error != null)
            {
                AppMessage.ShowErrorMessage(this, error.Message);
                return;
            }
            if (myRecalculate.Cancel)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(RecalculateStockCostingStringId.Code_RecalculateWasCancelled));
                return;
            }
            // The elapsed time is shown by component. For example, a run of 1 h 2 min 3.5 s shows
            // as 1, 2, 3 and 500.
            TimeSpan t = DateTime.Now - myStartTime;
            AppMessage.ShowMessage(this, Localizer.GetString(RecalculateStockCostingStringId.Code_RecalculateCompleted, t.Hours, t.Minutes, t.Seconds, t.Milliseconds));
            // Shown after the completion message, and only when document costs were being updated.
            if (mySalesDocumentCosting != null)
                mySalesDocumentCosting.ShowError();
        }

        /// <summary>Called by the recalculation before each item, on the worker thread.</summary>
        private void ItemProgress(int maxItem, string itemCode, int currentItem)
        {
            if (!IsHandleCreated)
                return;
            // This call is asynchronous, so the worker does not wait for the UI to repaint between
            // items.
            BeginInvoke(new MethodInvoker(delegate ()
            {
                // Maximum is set first so the new position is measured against this run's item
                // count.
                progressBar.Properties.Maximum = maxItem;
                progressBar.Position = currentItem;
                lblCurrentItem.Text = Localizer.GetString(RecalculateStockCostingStringId.Code_CurrentItem, currentItem, maxItem, itemCode);
            }));
        }

        private void UpdateEnabled()
        {
            sbtnCalculate.Text = Localizer.GetString(myIsRunning ? RecalculateStockCostingStringId.Code_Cancel : RecalculateStockCostingStringId.Code_Calculate);
            sbtnClose.Enabled = !myIsRunning;
            // The date and method editors are enabled only while their check boxes are ticked and
            // no run is going. The check boxes' CheckedChanged handlers call this method.
            dateEditEndDate.Enabled = chkEndDate.Checked && !myIsRunning;
            cbCostingMethod.Enabled = chkChangeCostingMethod.Checked && !myIsRunning;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The run cannot be left behind: closing waits until it has stopped.
            if (myIsRunning)
                e.Cancel = true;
            base.OnFormClosing(e);
        }

        private CheckEdit NewCheck(string text, bool isChecked, int x, int y, Control parent)
        {
            CheckEdit c = new CheckEdit();
            c.Text = text;
            c.Checked = isChecked;
            c.Location = new System.Drawing.Point(x, y);
            // The fixed width of 260 fits the 268-pixel groups these boxes are placed in.
            c.Width = 260;
            parent.Controls.Add(c);
            return c;
        }

        /// <summary>
        /// Defaults: all five costing methods, automatic reordering and the document cost update
        /// are ticked. End date and change of method start cleared, and the stock document cost box
        /// is always disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Text = Localizer.GetString(RecalculateStockCostingStringId.RecalculateStockCosting);
            this.Name = "FormRecalculateStockCosting";
            this.ClientSize = new System.Drawing.Size(560, 470);
            this.StartPosition = FormStartPosition.CenterParent;

            GroupControl grpFilter = new GroupControl();
            grpFilter.Text = Localizer.GetString(RecalculateStockCostingStringId.FilterOptions);
            grpFilter.SetBounds(8, 8, 544, 120);
            ucItemSelector = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            ucItemGroupSelector = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            ucItemTypeSelector = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            AddFilterRow(grpFilter, RecalculateStockCostingStringId.ItemCode, ucItemSelector, 24);
            AddFilterRow(grpFilter, RecalculateStockCostingStringId.ItemGroup, ucItemGroupSelector, 56);
            AddFilterRow(grpFilter, RecalculateStockCostingStringId.ItemType, ucItemTypeSelector, 88);

            GroupControl grpMethod = new GroupControl();
            grpMethod.Text = Localizer.GetString(RecalculateStockCostingStringId.CostingMethod);
            grpMethod.SetBounds(8, 134, 268, 150);
            chkFixedCost = NewCheck(Localizer.GetString(RecalculateStockCostingStringId.FixedCost), true, 8, 24, grpMethod);
            chkWeightedAverage = NewCheck(Localizer.GetString(RecalculateStockCostingStringId.WeightedAverage), true, 8, 48, grpMethod);
            chkFIFO = NewCheck(Localizer.GetString(RecalculateStockCostingStringId.FIFO), true, 8, 72, grpMethod);
            chkLIFO = NewCheck(Localizer.GetString(RecalculateStockCostingStringId.LIFO), true, 8, 96, grpMethod);
            chkMostRecently = NewCheck(Localizer.GetString(RecalculateStockCostingStringId.MostRecently), true, 8, 120, grpMethod);

            GroupControl grpOptions = new GroupControl();
            grpOptions.Text = Localizer.GetString(RecalculateStockCostingStringId.RecalculateOptions);
            grpOptions.SetBounds(284, 134, 268, 150);
            chkAutoReorder = NewCheck(Localizer.GetString(RecalculateStockCostingStringId.AutomaticReorderTransactionSequence), true, 8, 24, grpOptions);
            chkEndDate = NewCheck(Localizer.GetString(RecalculateStockCostingStringId.EndDate, ""), false, 8, 48, grpOptions);
            chkEndDate.CheckedChanged += delegate { UpdateEnabled(); };
            dateEditEndDate = new DateEdit();
            dateEditEndDate.SetBounds(28, 72, 150, 20);
            grpOptions.Controls.Add(dateEditEndDate);
            chkChangeCostingMethod = NewCheck(Localizer.GetString(RecalculateStockCostingStringId.ChangeToNewCostingMethod), false, 8, 96, grpOptions);
            chkChangeCostingMethod.CheckedChanged += delegate { UpdateEnabled(); };
            cbCostingMethod = new ComboBoxEdit();
            cbCostingMethod.SetBounds(28, 120, 150, 20);
            cbCostingMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            grpOptions.Controls.Add(cbCostingMethod);

            GroupControl grpUpdate = new GroupControl();
            grpUpdate.Text = Localizer.GetString(RecalculateStockCostingStringId.UpdateDocumentCostOptions);
            grpUpdate.SetBounds(8, 290, 544, 74);
            chkUpdateDocumentCost = NewCheck(Localizer.GetString(RecalculateStockCostingStringId.UpdateDocumentCost), true, 8, 24, grpUpdate);
            chkUpdateStockDocumentCost = NewCheck(Localizer.GetString(RecalculateStockCostingStringId.UpdateStockDocumentCost), false, 8, 48, grpUpdate);
            chkUpdateStockDocumentCost.Enabled = false;

            lblCurrentItem = new LabelControl();
            lblCurrentItem.SetBounds(8, 372, 544, 16);
            progressBar = new ProgressBarControl();
            progressBar.SetBounds(8, 392, 544, 18);

            sbtnCalculate = new SimpleButton();
            sbtnCalculate.SetBounds(372, 430, 86, 26);
            sbtnCalculate.Click += new EventHandler(sbtnCalculate_Click);
            sbtnClose = new SimpleButton();
            sbtnClose.Text = Localizer.GetString(ToolsStringId.Code_Close);
            sbtnClose.SetBounds(466, 430, 86, 26);
            sbtnClose.DialogResult = DialogResult.Cancel;

            this.Controls.AddRange(new Control[] { grpFilter, grpMethod, grpOptions, grpUpdate, lblCurrentItem, progressBar, sbtnCalculate, sbtnClose });
            this.CancelButton = sbtnClose;
            this.ResumeLayout(false);
        }

        private static void AddFilterRow(Control parent, RecalculateStockCostingStringId caption, Control selector, int y)
        {
            LabelControl label = new LabelControl();
            label.Text = Localizer.GetString(caption);
            // The label sits 3 pixels lower than its selector so that their text lines up.
            label.SetBounds(8, y + 3, 100, 16);
            selector.SetBounds(112, y, 420, 24);
            parent.Controls.Add(label);
            parent.Controls.Add(selector);
        }
    }
}
