/*
 * Lets the user choose which of a module's reports are shown, and in what order. The constructor
 * splits the comma-separated ReportLinkName and VisibleReportLink of the ActionLink. Hidden
 * reports go into checkedListBoxControl2 on the left and visible ones into the ordered
 * lsbDisplayReport on the right. The arrow buttons move reports between the two lists and the up
 * and down buttons reorder the right list. sBtnOK_Click writes the right list back into the shared
 * settings string held by HomeFormHelper, saves it through HomeSQL, updates VisibleReportLink and
 * sets isChange before closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormReportOrganizeList : DevExpress.XtraEditors.XtraForm
    {
        ActionLink myActionLink;
        /// <summary>
        /// Set to true only by sBtnOK_Click, so a caller can tell after the form closes whether the
        /// order was saved.
        /// </summary>
        public bool isChange;
        HomeFormHelper myHomeFormHelper;

        public FormReportOrganizeList(ActionLink actionLink, HomeFormHelper homeFormHelper)
        {   
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;

            this.myActionLink = actionLink;
            this.myHomeFormHelper = homeFormHelper;

            DevExpress.XtraEditors.Controls.CheckedListBoxItem oNewItem;
            int i = -1 ;
            string[] oLink = this.myActionLink.ReportLinkName.Split(',');   
            DevExpress.XtraEditors.Controls.CheckedListBoxItem[] oCheckItem = new DevExpress.XtraEditors.Controls.CheckedListBoxItem[oLink.Length];
            string[] oVisibleLink = this.myActionLink.VisibleReportLink.Split(',');
            // Visible reports enter lsbDisplayReport in the order they were saved in
            // VisibleReportLink.
            for (int j = 0; j < oLink.Length; j++)
            {
                bool oSelected;
                if (Array.IndexOf(oVisibleLink,oLink[j].ToString() ) >= 0)
                    oSelected = true;
                else
                    oSelected = false;

                oNewItem = new DevExpress.XtraEditors.Controls.CheckedListBoxItem(oLink[j].ToString(), oSelected);
                oCheckItem[++ i] = oNewItem;

                // Only reports not listed as visible start on the left, unchecked; the visible
                // ones are added to the right list by the next loop.
                if (!oSelected)
                    this.checkedListBoxControl2.Items.Add(oNewItem);
            }
            foreach (string oName in oVisibleLink)
            {
                // A visible name that is not in ReportLinkName is skipped, so the right list never
                // holds a report the module lacks.
                if (Array.IndexOf(oLink, oName) >= 0)
                    this.lsbDisplayReport.Items.Add(oName);
            }
            this.checkedListBoxControl2.SelectedIndex = 0;
        }

        private void sBtnUp_Click(object sender, EventArgs e)
        {
            // A value below 1 covers both no selection (-1) and the top row (0). For example, with
            // [A,B,C] and C selected at 2, the swap gives [A,C,B] and the selection moves to 1, so
            // C stays selected.
            if (this.lsbDisplayReport.SelectedIndex < 1)
                return;

            int i = this.lsbDisplayReport.SelectedIndex;
            object oItem = this.lsbDisplayReport.Items[i - 1];

            this.lsbDisplayReport.Items[i - 1] = this.lsbDisplayReport.SelectedItem;
            this.lsbDisplayReport.Items[i] = oItem;
            this.lsbDisplayReport.SelectedIndex = i - 1;
        }

        private void sBtnDown_Click(object sender, EventArgs e)
        {
            // The same swap as sBtnUp_Click with the next row; it does nothing with no selection
            // or when the last row is selected.
            if (this.lsbDisplayReport.SelectedIndex == -1 || this.lsbDisplayReport.SelectedIndex == this.lsbDisplayReport.Items.Count - 1)
                return;

            int i = this.lsbDisplayReport.SelectedIndex;
            object oItem = this.lsbDisplayReport.Items[i + 1];

            this.lsbDisplayReport.Items[i + 1] = this.lsbDisplayReport.SelectedItem;
            this.lsbDisplayReport.Items[i] = oItem;
            this.lsbDisplayReport.SelectedIndex = i + 1;
        }

        public  void sBtnCheckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.checkedListBoxControl2.Items.Count; i++)
            {
                this.checkedListBoxControl2.SetItemChecked(i, true);
            }
        }

        public void sBtnOK_Click(object sender, EventArgs e)
        {
            string[] oLink = this.myActionLink.ReportLinkName.Split(',');
            int i = -1;

            string oDisplay = this.myActionLink.ModuleName + "#";

            string s = this.myHomeFormHelper.StringFunctionsSetting;
            string s1 = "";

            for(int j = 0; j < this.lsbDisplayReport.Items.Count; j ++)     
            {
                // Only names still found in ReportLinkName are written. The result looks like
                // "Sales#a,b".
                if (Array.IndexOf (oLink,this.lsbDisplayReport.Items[j].ToString()) >= 0)
                    oDisplay = oDisplay + this.lsbDisplayReport.Items[j].ToString() + ",";
            }

            // With an empty right list, oDisplay stays "ModuleName#" with no trailing comma to
            // strip.
            if (oDisplay != this.myActionLink.ModuleName + "#")
                oDisplay = oDisplay.Substring(0,oDisplay.Length - 1);


            // Everything before the first '@' is kept unchanged in s; the module entries from '@'
            // onward go into s1. With no '@', s1 stays empty, so the new entry is stored as
            // ":ModuleName#..." with no '@' before it.
            i = s.IndexOf("@");
            if (i != -1)
            {
                s1 = s.Substring(i, s.Length - i);
                s = s.Substring(0, i);
            }

            // The first entry follows the '@' itself, so '@' counts as a separator here too.
            int k = s1.Replace('@', ':').IndexOf(":" + this.myActionLink.ModuleName.ToString() + "#");
            // The +1 steps past the separator so that k points at the module name itself.
            if (k != -1)
                k = k + 1;

            // Example: s1 "@:Sales#a,b:Stock#c" with oDisplay "Sales#b" gives k at "Sales", l at
            // the next ':', the entry between them "Sales#a,b" replaced, and the result
            // "@:Sales#b:Stock#c".
            if (k == -1)
                s1 = s1 + ":" + oDisplay;
            else
            {
                // The entry ends at the next ':' or, for the last entry, at the end of s1.
                int l = s1.IndexOf(":", k);
                if (l == -1)
                    l = s1.Length - 0;

                s1 = s1.Substring(0, k) + oDisplay + s1.Substring(l);
            }

            // The in-memory setting changes before the database save. If the save throws, the
            // message is shown, and the visible list, isChange and the close still go ahead.
            this.myHomeFormHelper.StringFunctionsSetting = s + s1;

            HomeSQL oSQL = new HomeSQL(this.myActionLink.ADBSetting);
            try
            {
                oSQL.SaveIconDisplaySetting(oSQL.ConvertToDisplay(this.myHomeFormHelper.StringFunctionsSetting, 2));            
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
            
            // Drops the "ModuleName#" prefix, so "Sales#b,a" becomes "b,a", matching the comma
            // list the constructor splits.
            this.myActionLink.VisibleReportLink = oDisplay.Replace(this.myActionLink.ModuleName + "#","");
            this.isChange = true;
            this.Close();
        }

        private void checkedListBoxControl1_ItemChecking(object sender, DevExpress.XtraEditors.Controls.ItemCheckingEventArgs e)
        {
           
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// If nothing is checked there is nothing to clear, so it returns early.
        /// </summary>
        private void sBtnUncheckAll_Click(object sender, EventArgs e)
        {
            if (this.checkedListBoxControl2.CheckedItems.Count == 0)
                return;

            for (int i = 0; i < this.checkedListBoxControl2.Items.Count; i++)
            {
                this.checkedListBoxControl2.SetItemChecked(i, false);
            }
        }

        private void sBtnToRight_Click(object sender, EventArgs e)
        {
            this.AddReport();
        }

        /// <summary>
        /// Checked items are appended to the bottom of the right list in the left list's sorted
        /// order. They are removed in a second pass so the first loop does not change the
        /// collection it is walking. Each item is unchecked before removal.
        /// </summary>
        private void AddReport()
        {
            System.Collections.ArrayList oItemList = new System.Collections.ArrayList();
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem oNewItem in this.checkedListBoxControl2.Items)
            {
                if (oNewItem.CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    this.lsbDisplayReport.Items.Add(oNewItem.Value);
                    oItemList.Add(oNewItem);
                }   
            }
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem oNewItem in oItemList)
            {
                oNewItem.CheckState = CheckState.Unchecked;
                this.checkedListBoxControl2.Items.Remove(oNewItem);
            }
        }

        private void sBtnToLeft_Click(object sender, EventArgs e)
        {
            this.RemoveReport();
        }

        private void RemoveReport()
        {
            if (this.lsbDisplayReport.SelectedIndex != -1)
            {
                // The returned report goes back unchecked; because the left list sorts ascending,
                // it lands in name order rather than at the end.
                DevExpress.XtraEditors.Controls.CheckedListBoxItem oNewItem = new DevExpress.XtraEditors.Controls.CheckedListBoxItem(this.lsbDisplayReport.SelectedValue, false);
                this.checkedListBoxControl2.Items.Add(oNewItem);
                this.lsbDisplayReport.Items.Remove(this.lsbDisplayReport.SelectedItem);
            }
        }

        /// <summary>
        /// Keeps the move buttons in step with the selection. With three items and index 2, Up is
        /// enabled and Down disabled; with a single item at index 0, both are disabled.
        /// </summary>
        private void lsbDisplayReport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lsbDisplayReport.SelectedIndex == 0)
                this.sBtnUp.Enabled = false;
            else
                this.sBtnUp.Enabled = true;

            if (this.lsbDisplayReport.SelectedIndex == this.lsbDisplayReport.Items.Count - 1)
                this.sBtnDown.Enabled = false;
            else
                this.sBtnDown.Enabled = true;
        }

    }
}
