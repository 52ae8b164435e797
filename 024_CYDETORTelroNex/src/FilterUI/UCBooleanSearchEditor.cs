using System;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.FilterUI
{
    /// <summary>
    /// Editor of a BooleanSearch in the advanced search: a combo of the UCBooleanSearhOptions
    /// (0 = no filter, 1 = true, 2 = false, the order of BooleanSearchType), written straight into
    /// the search given to Initialize.
    /// </summary>
    public class UCBooleanSearchEditor : XtraUserControl
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        private BooleanSearch mySearch;
        private ComboBoxEdit comboBoxEditOption;

        public UCBooleanSearchEditor()
        {
            comboBoxEditOption = new ComboBoxEdit();
            comboBoxEditOption.Location = new Point(0, 0);
            comboBoxEditOption.Size = new Size(130, 20);
            comboBoxEditOption.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
            // SelectionChanged reads index 1 as True and 2 as False, so the enum strings must keep
            // that order.
            comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UCBooleanSearhOptions)));
            comboBoxEditOption.EditValueChanged += new EventHandler(comboBoxEditOption_EditValueChanged);
            Controls.Add(comboBoxEditOption);
            Size = new Size(410, 22);
        }

        public void Initialize(CYDETOR.Data.DBSetting dbSetting, BooleanSearch search)
        {
            myDBSetting = dbSetting;
            ResetSearch(search);
        }

        public void ResetSearch(BooleanSearch search)
        {
            // Assigned before SelectedIndex is set, because the combo's change handler calls
            // SelectionChanged, which throws while mySearch is null.
            mySearch = search;
            if (mySearch.Type == BooleanSearchType.True)
                comboBoxEditOption.SelectedIndex = 1;
            else if (mySearch.Type == BooleanSearchType.False)
                comboBoxEditOption.SelectedIndex = 2;
            else
                comboBoxEditOption.SelectedIndex = 0;
            // Called directly so Type follows the combo even when the index did not change; any
            // type other than True or False is written back as None.
            SelectionChanged();
        }

        public void Reset()
        {
            // Before Initialize, SelectionChanged throws here. The search is reset after its Type
            // has been set to None.
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            mySearch.Reset();
        }

        private void SelectionChanged()
        {
            if (mySearch == null)
                throw new NullReferenceException("Initialize method has not been called.");
            if (comboBoxEditOption.SelectedIndex == 1)
                mySearch.Type = BooleanSearchType.True;
            else if (comboBoxEditOption.SelectedIndex == 2)
                mySearch.Type = BooleanSearchType.False;
            else
                mySearch.Type = BooleanSearchType.None;
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
        {
            SelectionChanged();
        }
    }
}
