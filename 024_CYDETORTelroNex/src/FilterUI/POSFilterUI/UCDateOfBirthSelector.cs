/*
 * A DevExpress user control that edits a caller-supplied DOBFilter in place, setting its Type,
 * From and To. The option combo's index (0 to 5) picks the filter type and decides which of three
 * panels is shown: number combos for day, month or age, masked day/month text boxes, or two date
 * pickers. Initialize or ResetFilter must run first, because SelectionChanged throws while no
 * filter is stored. ResetFilter loads the editors from the filter with a guard flag set, so that
 * the option change does not wipe the loaded values. Each editor's change handler writes its value
 * back into the filter and moves the opposite bound so that From never ends up above To.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    public partial class UCDateOfBirthSelector : DevExpress.XtraEditors.XtraUserControl
    {
        public UCDateOfBirthSelector()
        {
            InitializeComponent();
        }

        #region Fields

        #region MyInResetFilter
        /// <summary>
        /// True only while ResetFilter is loading the editors. SelectionChanged checks it so the
        /// filter's From and To are not cleared during loading.
        /// </summary>
        private Boolean myInResetFilter = false;
        #endregion

        #region MyInResetEditors
        /// <summary>
        /// True while ResetEditors clears the editors, so the day/month handlers do not warn about
        /// the emptied text.
        /// </summary>
        private Boolean myInResetEditors = false;
        #endregion

        #region MyFilter
        /// <summary>
        /// The filter object being edited. Every handler writes into it directly, so the caller
        /// sees changes without any separate save step. It is null until Initialize or ResetFilter
        /// runs.
        /// </summary>
        private DOBFilter myFilter;
        #endregion

        #endregion

        #region Public Methods

        #region Initialize(DOBFilter filter)
        /// <summary>
        /// Entry point for first use. It only rejects null and then loads the filter through
        /// ResetFilter.
        /// </summary>
        public void Initialize(DOBFilter filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Reset filter
            this.ResetFilter(filter);
        }
        #endregion

        #region ResetFilter(DOBFilter filter)
        /// <summary>
        /// Loads the editors from the filter's current Type, From and To, and keeps the given
        /// instance as the one to update. The option indexes set here must match the switch in
        /// SelectionChanged.
        /// </summary>
        public void ResetFilter(DOBFilter filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // The try/finally makes sure the flag is cleared even if a cast below throws.
            this.myInResetFilter = true;
            try
            {
                // Store filter
                this.myFilter = filter;
                // To is captured first because setting the From editor fires its handler, which
                // can pull the To editor up and overwrite myFilter.To before it is read.
                object savedTo = this.myFilter.To;

                // Initialize Option
                if (this.myFilter.Type == DOBFilterType.None)
                {
                    this.comboBoxEditOption.SelectedIndex = 0;
                }
                else if (this.myFilter.Type == DOBFilterType.ByDate)
                {
                    this.comboBoxEditOption.SelectedIndex = 4;
                    // The ByDate branch casts From and To straight to DateTime, so in this mode
                    // both must hold DateTime values.
                    this.dateEdtFromDate.DateTime = (DateTime)this.myFilter.From;
                    this.dateEdtToDate.DateTime = (DateTime)savedTo;
                }
                else if (this.myFilter.Type == DOBFilterType.ByDayMonth)
                {
                    this.comboBoxEditOption.SelectedIndex = 3;
                    // A null bound leaves its text box empty, and a set bound is shown as
                    // day/month. For example, 5 March 2000 shows as "05/03".
                    this.txtEdtFromDayMonth.Text = this.myFilter.From != null
                        ? ((DateTime)this.myFilter.From).ToString("dd/MM") : null;
                    this.txtEdtToDayMonth.Text = savedTo != null
                        ? ((DateTime)savedTo).ToString("dd/MM") : null;
                }
                else
                {
                    // The combos are filled before an item is selected, because selecting an item
                    // that is not in the list has nothing to match.
                    this.FillComboBox();

                    if (this.myFilter.Type == DOBFilterType.ByDay)
                    {
                        this.comboBoxEditOption.SelectedIndex = 1;
                        this.cbEdtFrom.SelectedItem = this.myFilter.From;
                        this.cbEdtTo.SelectedItem = savedTo;
                    }
                    else if (this.myFilter.Type == DOBFilterType.ByMonth)
                    {
                        this.comboBoxEditOption.SelectedIndex = 2;
                        this.cbEdtFrom.SelectedItem = this.myFilter.From;
                        this.cbEdtTo.SelectedItem = savedTo;
                    }
                    else if (this.myFilter.Type == DOBFilterType.ByAge)
                    {
                        this.comboBoxEditOption.SelectedIndex = 5;
                        this.cbEdtFrom.SelectedItem = this.myFilter.From;
                        this.cbEdtTo.SelectedItem = savedTo;
                    }
                }

                // This call only shows the right panel here. Because myInResetFilter is set, none
                // of the loaded values are cleared.
                this.SelectionChanged();
            }
            finally
            {
                this.myInResetFilter = false;
            }
        }
        #endregion

        #endregion

        #region Events

        #region comboBoxEditOption_SelectedIndexChanged(object sender, EventArgs e)
        /// <summary>
        /// A user change of option goes through the same routine that ResetFilter uses.
        /// </summary>
        private void comboBoxEditOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SelectionChanged();
        }
        #endregion

        #region SelectionChanged()
        /// <summary>
        /// Shows the panel for the chosen option. Outside ResetFilter it also starts the filter
        /// over: it clears From and To, empties every editor, sets Type from the index, and focuses
        /// the first editor of the visible panel.
        /// </summary>
        private void SelectionChanged()
        {
            if (this.myFilter == null)
            {
                throw new NullReferenceException(Localizer.GetString(
                    DOBSelectorStringId.InitializeMethodHasNotBeenCalled));
            }

            // Show panel
            this.pnlMain.Visible = this.comboBoxEditOption.SelectedIndex == 1
                || this.comboBoxEditOption.SelectedIndex == 2
                || this.comboBoxEditOption.SelectedIndex == 5;
            this.pnlDayMonth.Visible = this.comboBoxEditOption.SelectedIndex == 3;
            this.pnlDate.Visible = this.comboBoxEditOption.SelectedIndex == 4;

            // During ResetFilter only the panel visibility changes, so the loaded bounds survive.
            if (!this.myInResetFilter)
            {
                // Reset value
                this.myFilter.From = null;
                this.myFilter.To = null;

                // Reset editors
                this.ResetEditors();

                // Update filter type
                switch (this.comboBoxEditOption.SelectedIndex)
                {
                    // Index order is None, ByDay, ByMonth, ByDayMonth, ByDate, ByAge. FillComboBox
                    // at the end reads the Type set here, so it must stay after this switch.
                    case 0:
                        // None
                        this.myFilter.Type = DOBFilterType.None;
                        break;

                    case 1:
                        // By Day
                        this.myFilter.Type = DOBFilterType.ByDay;
                        break;

                    case 2:
                        // By Month
                        this.myFilter.Type = DOBFilterType.ByMonth;
                        break;

                    case 3:
                        // By Day and Month
                        this.myFilter.Type = DOBFilterType.ByDayMonth;
                        break;

                    case 4:
                        // By Date
                        this.myFilter.Type = DOBFilterType.ByDate;
                        break;

                    case 5:
                        // By Age
                        this.myFilter.Type = DOBFilterType.ByAge;
                        break;
                }

                // Focus
                if (this.pnlMain.Visible)
                {
                    // Only one panel is visible at a time, so at most one editor receives focus.
                    this.cbEdtFrom.Focus();
                }
                else if (this.pnlDayMonth.Visible)
                {
                    this.txtEdtFromDayMonth.Focus();
                }
                else if (this.pnlDate.Visible)
                {
                    this.dateEdtFromDate.Focus();
                }

                // Build ComboBox
                this.FillComboBox();
            }
        }
        #endregion

        #region FillComboBox()
        /// <summary>
        /// Rebuilds both number combos from myFilter.Type. Any other type leaves them empty.
        /// </summary>
        private void FillComboBox()
        {
            // Clear
            this.cbEdtFrom.Properties.Items.Clear();
            this.cbEdtTo.Properties.Items.Clear();

            if (this.myFilter.Type == DOBFilterType.ByDay)
            {
                // 1st ~ 31th
                for (int x = 1; x < 32; x++)
                {
                    // Items are the plain numbers, so ByDay gives "1" through "31" and ByMonth
                    // gives "1" through "12".
                    string text = x.ToString().Length < 1
                        ? "0" + x.ToString()
                        : "" + x.ToString();

                    this.cbEdtFrom.Properties.Items.Add(text);
                    this.cbEdtTo.Properties.Items.Add(text);
                }
                return;
            }

            if (this.myFilter.Type == DOBFilterType.ByMonth)
            {
                // Jan ~ Dec
                for (int x = 1; x < 13; x++)
                {
                    string text = x.ToString().Length < 1
                        ? "0" + x.ToString()
                        : "" + x.ToString();

                    this.cbEdtFrom.Properties.Items.Add(text);
                    this.cbEdtTo.Properties.Items.Add(text);
                }
                return;
            }

            // Ages run from 0 to 100 inclusive, 101 items in each combo.
            if (this.myFilter.Type == DOBFilterType.ByAge)
            {
                // 0 ~ 100
                for (int x = 0; x < 101; x++)
                {
                    this.cbEdtFrom.Properties.Items.Add(x.ToString());
                    this.cbEdtTo.Properties.Items.Add(x.ToString());
                }
                return;
            }
        }
        #endregion

        #region cbEdtFromDay_SelectedIndexChanged(object sender, EventArgs e)
        /// <summary>
        /// Stores the selected text (or null) as From, then pulls To up if needed.
        /// </summary>
        private void cbEdtFromDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myFilter != null)
            {
                this.myFilter.From = this.cbEdtFrom.SelectedItem;
            }

            // A cleared selection, such as from ResetEditors, stores null and stops here.
            if (this.cbEdtFrom.SelectedItem == null)
            {
                return;
            }

            // Keeps To no lower than From by pulling To up when it is empty or is lower than From.
            // Setting it fires the To handler, which then finds no conflict, so the two do not
            // bounce.
            if (this.cbEdtTo.SelectedItem == null || Convert.ToInt32(
                this.cbEdtTo.SelectedItem) < Convert.ToInt32(this.cbEdtFrom.SelectedItem))
            {
                this.cbEdtTo.SelectedItem = this.cbEdtFrom.SelectedItem;
            }
        }
        #endregion

        #region cbEdtToDay_SelectedIndexChanged(object sender, EventArgs e)
        /// <summary>
        /// Mirror of the From handler. It stores To, and if From is empty or above To, it pulls
        /// From down to match.
        /// </summary>
        private void cbEdtToDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myFilter != null)
            {
                this.myFilter.To = this.cbEdtTo.SelectedItem;
            }

            if (this.cbEdtTo.SelectedItem == null)
            {
                return;
            }

            // The bounds are compared as integers, not as text. For example, To "9" and From "12"
            // give 9 < 12, so From becomes "9"; a text comparison would treat "9" as larger.
            if (this.cbEdtFrom.SelectedItem == null || Convert.ToInt32(
                this.cbEdtTo.SelectedItem) < Convert.ToInt32(this.cbEdtFrom.SelectedItem))
            {
                this.cbEdtFrom.SelectedItem = this.cbEdtTo.SelectedItem;
            }
        }
        #endregion

        #region txtEdtFromDayMonth_EditValueChanged(object sender, EventArgs e)
        /// <summary>
        /// Parses both day/month boxes against the year 2000. It stores From as that date and pulls
        /// the To box up to From when To is empty or earlier.
        /// </summary>
        private void txtEdtFromDayMonth_EditValueChanged(object sender, EventArgs e)
        {
            // Text with "_" is a mask that is still being typed, and a null value means the box
            // was cleared. Neither is checked.
            if ((sender as DevExpress.XtraEditors.TextEdit).Text.Contains("_") || (sender
                as DevExpress.XtraEditors.TextEdit).EditValue == null)
            {
                return;
            }

            // Input date
            DateTime? inputDateFrom = this.ParseDate(this.txtEdtFromDayMonth.Text);
            DateTime? inputDateTo = this.ParseDate(this.txtEdtToDayMonth.Text);

            // Check date input on textedit from
            if (!inputDateFrom.HasValue && !this.myInResetEditors)
            {
                // An impossible date such as "31/04" warns the user, clears the box and returns
                // focus to it. Clearing re-enters this handler, which then exits at the null
                // check.
                CYDETOR.Application.AppMessage.ShowWarningMessage(this.ParentForm, "Invalid Date Entered");
                (sender as DevExpress.XtraEditors.TextEdit).EditValue = null;
                this.pnlDayMonth.Focus();
                this.txtEdtFromDayMonth.Focus();
                return;
            }

            // Store input date to filter
            if (this.myFilter != null)
            {
                // The stored From is a DateTime in 2000, not text, so only its day and month carry
                // meaning.
                this.myFilter.From = inputDateFrom;
            }

            // Date compare
            if (this.txtEdtToDayMonth.Text == this.txtEdtToDayMonth.Properties.NullText
                || (inputDateTo < inputDateFrom))
            {
                // Copying the text fires the To handler. That handler stores the same date as To,
                // finds no conflict and stops.
                this.txtEdtToDayMonth.Text = this.txtEdtFromDayMonth.Text;
            }
        }
        #endregion

        #region txtEdtToDayMonth_EditValueChanged(object sender, EventArgs e)
        /// <summary>
        /// Mirror of the From handler. It stores To, and if To is earlier than From, it copies the
        /// To text into the From box.
        /// </summary>
        private void txtEdtToDayMonth_EditValueChanged(object sender, EventArgs e)
        {
            if ((sender as DevExpress.XtraEditors.TextEdit).Text.Contains("_") || (sender
                as DevExpress.XtraEditors.TextEdit).EditValue == null)
            {
                return;
            }

            // Input date
            DateTime? inputDateFrom = this.ParseDate(this.txtEdtFromDayMonth.Text);
            DateTime? inputDateTo = this.ParseDate(this.txtEdtToDayMonth.Text);

            // Check date input on textedit to
            if (!inputDateTo.HasValue && !this.myInResetEditors)
            {
                CYDETOR.Application.AppMessage.ShowWarningMessage(this.ParentForm, "Invalid Date Entered");
                (sender as DevExpress.XtraEditors.TextEdit).EditValue = null;
                this.pnlDayMonth.Focus();
                this.txtEdtToDayMonth.Focus();
                return;
            }

            // Store input date to filter
            if (this.myFilter != null)
            {
                this.myFilter.To = inputDateTo;
            }

            // Date compare
            if (this.txtEdtToDayMonth.Text == this.txtEdtToDayMonth.Properties.NullText
                || (inputDateTo < inputDateFrom))
            {
                this.txtEdtFromDayMonth.Text = this.txtEdtToDayMonth.Text;
            }
        }
        #endregion

        #region dateEdtFromDate_EditValueChanged(object sender, EventArgs e)
        /// <summary>
        /// Stores the picked date as From. If the To picker holds an earlier date, To is moved up
        /// to it. For example, From 10 March with To 1 March makes To 10 March. That fires the To
        /// handler, which finds no conflict.
        /// </summary>
        private void dateEdtFromDate_EditValueChanged(object sender, EventArgs e)
        {
            if (this.myFilter != null)
            {
                this.myFilter.From = this.dateEdtFromDate.DateTime;
            }

            DateTime from = this.dateEdtToDate.DateTime;
            DateTime to = this.dateEdtFromDate.DateTime;

            if (DateTime.Compare(from, to) < 0)
            {
                this.dateEdtToDate.DateTime = this.dateEdtFromDate.DateTime;
            }
        }
        #endregion

        #region dateEdtToDate_EditValueChanged(object sender, EventArgs e)
        /// <summary>
        /// Stores the picked date as To. If it is earlier than From, From is moved down to match.
        /// </summary>
        private void dateEdtToDate_EditValueChanged(object sender, EventArgs e)
        {
            if (this.myFilter != null)
            {
                this.myFilter.To = this.dateEdtToDate.DateTime;
            }

            DateTime from = this.dateEdtFromDate.DateTime;
            DateTime to = this.dateEdtToDate.DateTime;

            if (DateTime.Compare(to, from) < 0)
            {
                this.dateEdtFromDate.DateTime = this.dateEdtToDate.DateTime;
            }
        }
        #endregion

        #region EditorClicked(object sender, EventArgs e)
        /// <summary>
        /// Selecting everything on click or entry lets typing replace the whole masked value.
        /// </summary>
        private void txtEdtFromDayMonth_Click(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.TextEdit).SelectAll();
        }

        private void txtEdtFromDayMonth_Enter(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.TextEdit).SelectAll();
        }

        private void txtEdtToDayMonth_Enter(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.TextEdit).SelectAll();
        }

        private void txtEdtToDayMonth_Click(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.TextEdit).SelectAll();
        }
        #endregion

        #region Editor Text Check
        /// <summary>
        /// Turns "dd/MM" text into a date in the year 2000, or returns null if the text is not a
        /// real day. Because 2000 is a leap year, "29/02" parses.
        /// </summary>
        private DateTime? ParseDate(string input)
        {
            input += "/2000";
            DateTime inputDate;

            // Exact invariant parsing needs two-digit fields. For example, "05/03/2000" gives 5
            // March 2000.
            if (DateTime.TryParseExact(input, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None, out inputDate))
            {
                return inputDate;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #endregion 

        #region Reset Editors Method
        /// <summary>
        /// Empties all six editors. Each assignment can fire that editor's change handler.
        /// </summary>
        private void ResetEditors()
        {
            // The flag suppresses the day/month invalid-date warning while values are being
            // cleared.
            this.myInResetEditors = true;

            this.cbEdtFrom.SelectedIndex = -1;
            this.cbEdtTo.SelectedIndex = -1;
            this.txtEdtFromDayMonth.EditValue = null;
            this.txtEdtToDayMonth.EditValue = null;
            this.dateEdtFromDate.EditValue = null;
            this.dateEdtToDate.EditValue = null;

            this.myInResetEditors = false;
        }
        #endregion
    }
}
