/*
 * Edits a text search condition. The user picks an operator such as begins with, contains or is
 * blank from a combo, and types the text to match. Initialize or ResetSearch must run first to
 * store the MemoSearch object and load its type and text into the controls. After that, each combo
 * change goes through SelectionChanged, which maps the index to a MemoSearchType and shows the
 * text box only for operators that take text. Each text change is written straight into the search
 * object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.FilterUI
{
    public partial class UCMemoSearchEditor : DevExpress.XtraEditors.XtraUserControl
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        private MemoSearch mySearch;

        public UCMemoSearchEditor()
        {
            InitializeComponent();
            this.panel1.Visible = false;
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.Properties.Items.Clear();
            // The designer items are replaced with localized texts for UCMemoSearchOptions.
            // ResetSearch and SelectionChanged both rely on their order, from index 0 for no
            // search to index 8 for IsNotBlank.
            this.comboBoxEditOption.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(UCMemoSearchOptions)));
        }


        public void Initialize(CYDETOR.Data.DBSetting dbSetting, MemoSearch search)
        {
            this.myDBSetting = dbSetting;
            this.ResetSearch(search);
        }

        public void ResetSearch(MemoSearch search)
        {
            // Assigned before any control is touched, because setting the combo index or the text
            // can raise the change handlers, and those write into mySearch.
            mySearch = search;

            if (mySearch.Type == MemoSearchType.None)
            {
                this.comboBoxEditOption.SelectedIndex = 0;
            }
            else if (mySearch.Type == MemoSearchType.BeginsWith)
            {
                this.comboBoxEditOption.SelectedIndex = 1;
            }
            else if (mySearch.Type == MemoSearchType.DoesNotBeginWith)
            {
                this.comboBoxEditOption.SelectedIndex = 2;
            }
            else if (mySearch.Type == MemoSearchType.EndsWith)
            {
                this.comboBoxEditOption.SelectedIndex = 3;
            }
            else if (mySearch.Type == MemoSearchType.DoesNotEndWith)
            {
                this.comboBoxEditOption.SelectedIndex = 4;
            }
            else if (mySearch.Type == MemoSearchType.Contains)
            {
                this.comboBoxEditOption.SelectedIndex = 5;
            }
            else if (mySearch.Type == MemoSearchType.DoesNotContain)
            {
                this.comboBoxEditOption.SelectedIndex = 6;
            }
            else if (mySearch.Type == MemoSearchType.IsBlank)
            {
                this.comboBoxEditOption.SelectedIndex = 7;
            }
            else
            {
                // IsNotBlank and any type not matched above both end on index 8.
                this.comboBoxEditOption.SelectedIndex = 8;
            }
            this.textEditFrom.EditValue = mySearch.From;

            SelectionChanged();
        }


        /// <summary>
        /// Clearing the text can already write an empty string into the search through
        /// textEditFrom_EditValueChanged. mySearch.Reset runs last and needs a search stored by
        /// ResetSearch.
        /// </summary>
        public void Reset()
        {
            this.textEditFrom.Text = "";
            this.comboBoxEditOption.SelectedIndex = 0;
            this.SelectionChanged();
            this.mySearch.Reset();
        }



        private void SelectionChanged()
        {
            if (mySearch == null)
            {
                throw new NullReferenceException("Initialize method has not been called.");
            }

            int index = this.comboBoxEditOption.SelectedIndex;
            // Indexes 1 to 6 are the operators that compare against text, so only they show the
            // text box. Indexes 0, 7 (IsBlank) and 8 (IsNotBlank) hide it.
            panel1.Visible = (index > 0 && index < 7);


            // An index outside 0 to 8, such as -1 when nothing is selected, matches no branch and
            // leaves the type unchanged.
            if (this.comboBoxEditOption.SelectedIndex == 0)
            {
                mySearch.Type = MemoSearchType.None;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 1)
            {
                mySearch.Type = MemoSearchType.BeginsWith;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 2)
            {
                mySearch.Type = MemoSearchType.DoesNotBeginWith;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 3)
            {
                mySearch.Type = MemoSearchType.EndsWith;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 4)
            {
                mySearch.Type = MemoSearchType.DoesNotEndWith;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 5)
            {
                mySearch.Type = MemoSearchType.Contains;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 6)
            {
                mySearch.Type = MemoSearchType.DoesNotContain;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 7)
            {
                mySearch.Type = MemoSearchType.IsBlank;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 8)
            {
                mySearch.Type = MemoSearchType.IsNotBlank;
            }


            // Focus moves to the text box for every index above 0, including 7 and 8, whose panel
            // is hidden.
            if (this.comboBoxEditOption.SelectedIndex > 0)
            {
                this.textEditFrom.Focus();
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
        {
            SelectionChanged();
        }

        /// <summary>
        /// Copies the text on every change, so the search object holds the current text without
        /// waiting for validation.
        /// </summary>
        private void textEditFrom_EditValueChanged(object sender, EventArgs e)
        {
            mySearch.From = this.textEditFrom.Text;
        }
    }
}
