/*
 * Builds the column headings for an aging report grid, chooses which master and detail columns are
 * shown, runs print, preview, design and report-option commands, and opens a row's source document
 * on drill-down. Captions are fetched once from an AgingWord object built from the aging date, and
 * the same strings go to four column families: master, detail, local-currency master and
 * local-currency detail. Column layout depends on cbedtAgingMonths and the two currency check
 * boxes, and the master and detail grids use the same slot numbers. Print and preview first make
 * sure gctrReport has data, then check an access right, save the criteria, sort the detail data
 * and hand off to myFormHelper. Drill-down turns the focused row's DocType into another code
 * before opening it through DocumentDispatcher.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
	public partial class FormCreditorAgingByAgent : DevExpress.XtraEditors.XtraForm
	{
        #region Grid Column Changes
        /// <summary>
        /// Fetches every caption first and only then assigns them, so a DataAccessException raised
        /// while fetching leaves all existing column captions unchanged. Single buckets use GetWord
        /// for indices 0 to 22, and cumulative buckets use GetAboveWord for indices 1 to 23. Each
        /// string is assigned to the master column and to its detail twin. The local-currency
        /// columns get the same text with a prefix.
        /// </summary>
        private void SetAgingMonthsCaption()
        {
            try
            {
                // The captions depend on dateEditAging.DateTime at the moment of the call. A later
                // change to that date is not reflected until this method runs again. The value 24
                // is passed to AgingWord exactly as given.
                AgingWord aw = new AgingWord(this.myDBSetting, 24, this.dateEditAging.DateTime);
                string sColAging0Caption = aw.GetWord(0);
                string	sColAging1Caption = aw.GetWord(1);
                string sColAging2Caption = aw.GetWord(2);
                string sColAging3Caption = aw.GetWord(3);
                string sColAging4Caption = aw.GetWord(4);
                string sColAging5Caption = aw.GetWord(5);
                string sColAging6Caption = aw.GetWord(6);
                string sColAging7Caption = aw.GetWord(7);
                string sColAging8Caption = aw.GetWord(8);
                string sColAging9Caption = aw.GetWord(9);
                string sColAging10Caption = aw.GetWord(10);
                string sColAging11Caption = aw.GetWord(11);
                string sColAging12Caption = aw.GetWord(12);
                string sColAging13Caption = aw.GetWord(13);
                string sColAging14Caption = aw.GetWord(14);
                string sColAging15Caption = aw.GetWord(15);
                string sColAging16Caption = aw.GetWord(16);
                string sColAging17Caption = aw.GetWord(17);
                string sColAging18Caption = aw.GetWord(18);
                string sColAging19Caption = aw.GetWord(19);
                string sColAging20Caption = aw.GetWord(20);
                string sColAging21Caption = aw.GetWord(21);
                string sColAging22Caption = aw.GetWord(22);
                // The cumulative words start at 1 rather than 0 and run one step past the last
                // single bucket. That is why colAging23AndOver exists with no colAging23 beside
                // it, and why there is no colAging0AndOver.
                string sColAging1AndOverCaption = aw.GetAboveWord(1);
                string sColAging2AndOverCaption = aw.GetAboveWord(2);
                string sColAging3AndOverCaption = aw.GetAboveWord(3);
                string sColAging4AndOverCaption = aw.GetAboveWord(4);
                string sColAging5AndOverCaption = aw.GetAboveWord(5);
                string sColAging6AndOverCaption = aw.GetAboveWord(6);
                string sColAging7AndOverCaption = aw.GetAboveWord(7);
                string sColAging8AndOverCaption = aw.GetAboveWord(8);
                string sColAging9AndOverCaption = aw.GetAboveWord(9);
                string sColAging10AndOverCaption = aw.GetAboveWord(10);
                string sColAging11AndOverCaption = aw.GetAboveWord(11);
                string sColAging12AndOverCaption = aw.GetAboveWord(12);
                string sColAging13AndOverCaption = aw.GetAboveWord(13);
                string sColAging14AndOverCaption = aw.GetAboveWord(14);
                string sColAging15AndOverCaption = aw.GetAboveWord(15);
                string sColAging16AndOverCaption = aw.GetAboveWord(16);
                string sColAging17AndOverCaption = aw.GetAboveWord(17);
                string sColAging18AndOverCaption = aw.GetAboveWord(18);
                string sColAging19AndOverCaption = aw.GetAboveWord(19);
                string sColAging20AndOverCaption = aw.GetAboveWord(20);
                string sColAging21AndOverCaption = aw.GetAboveWord(21);
                string sColAging22AndOverCaption = aw.GetAboveWord(22);
                string sColAging23AndOverCaption = aw.GetAboveWord(23);
					
                // Each single bucket N is paired with its "N and over" column. This lets either
                // layout in SetAgingMonthsColumn end on any cumulative column and still have a
                // heading for it.
                colAging0.Caption = sColAging0Caption;
                colAging1.Caption = sColAging1Caption;
                colAging1AndOver.Caption = sColAging1AndOverCaption;
                colAging2.Caption = sColAging2Caption;
                colAging2AndOver.Caption = sColAging2AndOverCaption;
                colAging3.Caption = sColAging3Caption;
                colAging3AndOver.Caption = sColAging3AndOverCaption;
                colAging4.Caption = sColAging4Caption;
                colAging4AndOver.Caption = sColAging4AndOverCaption;
                colAging5.Caption = sColAging5Caption;
                colAging5AndOver.Caption = sColAging5AndOverCaption;
                colAging6.Caption = sColAging6Caption;
                colAging6AndOver.Caption = sColAging6AndOverCaption;
                colAging7.Caption = sColAging7Caption;
                colAging7AndOver.Caption = sColAging7AndOverCaption;
                colAging8.Caption = sColAging8Caption;
                colAging8AndOver.Caption = sColAging8AndOverCaption;
                colAging9.Caption = sColAging9Caption;
                colAging9AndOver.Caption = sColAging9AndOverCaption;
                colAging10.Caption = sColAging10Caption;
                colAging10AndOver.Caption = sColAging10AndOverCaption;
                colAging11.Caption = sColAging11Caption;
                colAging11AndOver.Caption = sColAging11AndOverCaption;
                colAging12.Caption = sColAging12Caption;
                colAging12AndOver.Caption = sColAging12AndOverCaption;
                colAging13.Caption = sColAging13Caption;
                colAging13AndOver.Caption = sColAging13AndOverCaption;
                colAging14.Caption = sColAging14Caption;
                colAging14AndOver.Caption = sColAging14AndOverCaption;
                colAging15.Caption = sColAging15Caption;
                colAging15AndOver.Caption = sColAging15AndOverCaption;
                colAging16.Caption = sColAging16Caption;
                colAging16AndOver.Caption = sColAging16AndOverCaption;
                colAging17.Caption = sColAging17Caption;
                colAging17AndOver.Caption = sColAging17AndOverCaption;
                colAging18.Caption = sColAging18Caption;
                colAging18AndOver.Caption = sColAging18AndOverCaption;
                colAging19.Caption = sColAging19Caption;
                colAging19AndOver.Caption = sColAging19AndOverCaption;
                colAging20.Caption = sColAging20Caption;
                colAging20AndOver.Caption = sColAging20AndOverCaption;
                colAging21.Caption = sColAging21Caption;
                colAging21AndOver.Caption = sColAging21AndOverCaption;
                colAging22.Caption = sColAging22Caption;
                colAging22AndOver.Caption = sColAging22AndOverCaption;
                colAging23AndOver.Caption = sColAging23AndOverCaption;

                // The detail grid reuses the exact strings set on the master grid, so a bucket has
                // the same heading in both views.
                colDetailAging0.Caption = sColAging0Caption;
                colDetailAging1.Caption = sColAging1Caption;
                colDetailAging1AndOver.Caption = sColAging1AndOverCaption;
                colDetailAging2.Caption = sColAging2Caption;
                colDetailAging2AndOver.Caption = sColAging2AndOverCaption;
                colDetailAging3.Caption = sColAging3Caption;
                colDetailAging3AndOver.Caption = sColAging3AndOverCaption;
                colDetailAging4.Caption = sColAging4Caption;
                colDetailAging4AndOver.Caption = sColAging4AndOverCaption;
                colDetailAging5.Caption = sColAging5Caption;
                colDetailAging5AndOver.Caption = sColAging5AndOverCaption;
                colDetailAging6.Caption = sColAging6Caption;
                colDetailAging6AndOver.Caption = sColAging6AndOverCaption;
                colDetailAging7.Caption = sColAging7Caption;
                colDetailAging7AndOver.Caption = sColAging7AndOverCaption;
                colDetailAging8.Caption = sColAging8Caption;
                colDetailAging8AndOver.Caption = sColAging8AndOverCaption;
                colDetailAging9.Caption = sColAging9Caption;
                colDetailAging9AndOver.Caption = sColAging9AndOverCaption;
                colDetailAging10.Caption = sColAging10Caption;
                colDetailAging10AndOver.Caption = sColAging10AndOverCaption;
                colDetailAging11.Caption = sColAging11Caption;
                colDetailAging11AndOver.Caption = sColAging11AndOverCaption;
                colDetailAging12.Caption = sColAging12Caption;
                colDetailAging12AndOver.Caption = sColAging12AndOverCaption;
                colDetailAging13.Caption = sColAging13Caption;
                colDetailAging13AndOver.Caption = sColAging13AndOverCaption;
                colDetailAging14.Caption = sColAging14Caption;
                colDetailAging14AndOver.Caption = sColAging14AndOverCaption;
                colDetailAging15.Caption = sColAging15Caption;
                colDetailAging15AndOver.Caption = sColAging15AndOverCaption;
                colDetailAging16.Caption = sColAging16Caption;
                colDetailAging16AndOver.Caption = sColAging16AndOverCaption;
                colDetailAging17.Caption = sColAging17Caption;
                colDetailAging17AndOver.Caption = sColAging17AndOverCaption;
                colDetailAging18.Caption = sColAging18Caption;
                colDetailAging18AndOver.Caption = sColAging18AndOverCaption;
                colDetailAging19.Caption = sColAging19Caption;
                colDetailAging19AndOver.Caption = sColAging19AndOverCaption;
                colDetailAging20.Caption = sColAging20Caption;
                colDetailAging20AndOver.Caption = sColAging20AndOverCaption;
                colDetailAging21.Caption = sColAging21Caption;
                colDetailAging21AndOver.Caption = sColAging21AndOverCaption;
                colDetailAging22.Caption = sColAging22Caption;
                colDetailAging22AndOver.Caption = sColAging22AndOverCaption;
                colDetailAging23AndOver.Caption = sColAging23AndOverCaption;

				//Local / Home currency
				string sLocal = "LOCAL ";
				// The prefix follows the letter case of the 1-and-over caption. "LOCAL " is used
				// when that caption has no lowercase letter, including when it is empty, and
				// "Local " is used as soon as any lowercase character is found. For example, a
				// caption written entirely in capitals keeps "LOCAL ", while one with any
				// lowercase letter switches to "Local ". Only this one caption is inspected, and
				// its result is applied to all of the local columns.
				foreach (char c in sColAging1AndOverCaption)
					if (char.IsLower(c))
					{
                        // Breaking on the first lowercase character is enough, because one match
                        // decides the prefix.
                        sLocal = "Local ";
						break;
					}
                    
				// Local-currency master columns repeat the creditor-currency headings with the
				// prefix in front. For example, bucket 0 becomes sLocal followed by the bucket-0
				// word.
				colLocalAging0.Caption = sLocal + sColAging0Caption;
				colLocalAging1.Caption = sLocal + sColAging1Caption;
				colLocalAging1AndOver.Caption = sLocal + sColAging1AndOverCaption;
				colLocalAging2.Caption = sLocal + sColAging2Caption;
				colLocalAging2AndOver.Caption = sLocal + sColAging2AndOverCaption;
				colLocalAging3.Caption = sLocal + sColAging3Caption;
				colLocalAging3AndOver.Caption = sLocal + sColAging3AndOverCaption;
				colLocalAging4.Caption = sLocal + sColAging4Caption;
				colLocalAging4AndOver.Caption = sLocal + sColAging4AndOverCaption;
				colLocalAging5.Caption = sLocal + sColAging5Caption;
				colLocalAging5AndOver.Caption = sLocal + sColAging5AndOverCaption;
				colLocalAging6.Caption = sLocal + sColAging6Caption;
				colLocalAging6AndOver.Caption = sLocal + sColAging6AndOverCaption;
				colLocalAging7.Caption = sLocal + sColAging7Caption;
				colLocalAging7AndOver.Caption = sLocal + sColAging7AndOverCaption;
				colLocalAging8.Caption = sLocal + sColAging8Caption;
				colLocalAging8AndOver.Caption = sLocal + sColAging8AndOverCaption;
				colLocalAging9.Caption = sLocal + sColAging9Caption;
				colLocalAging9AndOver.Caption = sLocal + sColAging9AndOverCaption;
				colLocalAging10.Caption = sLocal + sColAging10Caption;
				colLocalAging10AndOver.Caption = sLocal + sColAging10AndOverCaption;
				colLocalAging11.Caption = sLocal + sColAging11Caption;
				colLocalAging11AndOver.Caption = sLocal + sColAging11AndOverCaption;
				colLocalAging12.Caption = sLocal + sColAging12Caption;
				colLocalAging12AndOver.Caption = sLocal + sColAging12AndOverCaption;
				colLocalAging13.Caption = sLocal + sColAging13Caption;
				colLocalAging13AndOver.Caption = sLocal + sColAging13AndOverCaption;
				colLocalAging14.Caption = sLocal + sColAging14Caption;
				colLocalAging14AndOver.Caption = sLocal + sColAging14AndOverCaption;
				colLocalAging15.Caption = sLocal + sColAging15Caption;
				colLocalAging15AndOver.Caption = sLocal + sColAging15AndOverCaption;
				colLocalAging16.Caption = sLocal + sColAging16Caption;
				colLocalAging16AndOver.Caption = sLocal + sColAging16AndOverCaption;
				colLocalAging17.Caption = sLocal + sColAging17Caption;
				colLocalAging17AndOver.Caption = sLocal + sColAging17AndOverCaption;
				colLocalAging18.Caption = sLocal + sColAging18Caption;
				colLocalAging18AndOver.Caption = sLocal + sColAging18AndOverCaption;
				colLocalAging19.Caption = sLocal + sColAging19Caption;
				colLocalAging19AndOver.Caption = sLocal + sColAging19AndOverCaption;
				colLocalAging20.Caption = sLocal + sColAging20Caption;
				colLocalAging20AndOver.Caption = sLocal + sColAging20AndOverCaption;
				colLocalAging21.Caption = sLocal + sColAging21Caption;
				colLocalAging21AndOver.Caption = sLocal + sColAging21AndOverCaption;
				colLocalAging22.Caption = sLocal + sColAging22Caption;
				colLocalAging22AndOver.Caption = sLocal + sColAging22AndOverCaption;
				colLocalAging23AndOver.Caption = sLocal + sColAging23AndOverCaption;

				// Local-currency detail columns get the same prefixed text as the local master
				// columns, which keeps the two grids aligned.
				colLocalDetailAging0.Caption = sLocal + sColAging0Caption;
				colLocalDetailAging1.Caption = sLocal + sColAging1Caption;
				colLocalDetailAging1AndOver.Caption = sLocal + sColAging1AndOverCaption;
				colLocalDetailAging2.Caption = sLocal + sColAging2Caption;
				colLocalDetailAging2AndOver.Caption = sLocal + sColAging2AndOverCaption;
				colLocalDetailAging3.Caption = sLocal + sColAging3Caption;
				colLocalDetailAging3AndOver.Caption = sLocal + sColAging3AndOverCaption;
				colLocalDetailAging4.Caption = sLocal + sColAging4Caption;
				colLocalDetailAging4AndOver.Caption = sLocal + sColAging4AndOverCaption;
				colLocalDetailAging5.Caption = sLocal + sColAging5Caption;
				colLocalDetailAging5AndOver.Caption = sLocal + sColAging5AndOverCaption;
				colLocalDetailAging6.Caption = sLocal + sColAging6Caption;
				colLocalDetailAging6AndOver.Caption = sLocal + sColAging6AndOverCaption;
				colLocalDetailAging7.Caption = sLocal + sColAging7Caption;
				colLocalDetailAging7AndOver.Caption = sLocal + sColAging7AndOverCaption;
				colLocalDetailAging8.Caption = sLocal + sColAging8Caption;
				colLocalDetailAging8AndOver.Caption = sLocal + sColAging8AndOverCaption;
				colLocalDetailAging9.Caption = sLocal + sColAging9Caption;
				colLocalDetailAging9AndOver.Caption = sLocal + sColAging9AndOverCaption;
				colLocalDetailAging10.Caption = sLocal + sColAging10Caption;
				colLocalDetailAging10AndOver.Caption = sLocal + sColAging10AndOverCaption;
				colLocalDetailAging11.Caption = sLocal + sColAging11Caption;
				colLocalDetailAging11AndOver.Caption = sLocal + sColAging11AndOverCaption;
				colLocalDetailAging12.Caption = sLocal + sColAging12Caption;
				colLocalDetailAging12AndOver.Caption = sLocal + sColAging12AndOverCaption;
				colLocalDetailAging13.Caption = sLocal + sColAging13Caption;
				colLocalDetailAging13AndOver.Caption = sLocal + sColAging13AndOverCaption;
				colLocalDetailAging14.Caption = sLocal + sColAging14Caption;
				colLocalDetailAging14AndOver.Caption = sLocal + sColAging14AndOverCaption;
				colLocalDetailAging15.Caption = sLocal + sColAging15Caption;
				colLocalDetailAging15AndOver.Caption = sLocal + sColAging15AndOverCaption;
				colLocalDetailAging16.Caption = sLocal + sColAging16Caption;
				colLocalDetailAging16AndOver.Caption = sLocal + sColAging16AndOverCaption;
				colLocalDetailAging17.Caption = sLocal + sColAging17Caption;
				colLocalDetailAging17AndOver.Caption = sLocal + sColAging17AndOverCaption;
				colLocalDetailAging18.Caption = sLocal + sColAging18Caption;
				colLocalDetailAging18AndOver.Caption = sLocal + sColAging18AndOverCaption;
				colLocalDetailAging19.Caption = sLocal + sColAging19Caption;
				colLocalDetailAging19AndOver.Caption = sLocal + sColAging19AndOverCaption;
				colLocalDetailAging20.Caption = sLocal + sColAging20Caption;
				colLocalDetailAging20AndOver.Caption = sLocal + sColAging20AndOverCaption;
				colLocalDetailAging21.Caption = sLocal + sColAging21Caption;
				colLocalDetailAging21AndOver.Caption = sLocal + sColAging21AndOverCaption;
				colLocalDetailAging22.Caption = sLocal + sColAging22Caption;
				colLocalDetailAging22AndOver.Caption = sLocal + sColAging22AndOverCaption;
				colLocalDetailAging23AndOver.Caption = sLocal + sColAging23AndOverCaption;
			}
            catch (CYDETOR.Data.DataAccessException ex)
            {
                // The form is passed as the message owner. Captions assigned before the failure
                // stay as they were.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the master grid layout from scratch. Every column is hidden, then the six key
        /// columns are placed at slots 0 to 5, then bucket columns are placed depending on the
        /// selected aging option. Combo index 0 shows buckets 0, 1, 2 and "3 and over", and index 1
        /// shows buckets 0 to 4 and "5 and over". Any other index, or both check boxes cleared,
        /// leaves only the key columns visible.
        /// </summary>
        private void SetAgingMonthsColumn()
        {
            // The previous cursor is saved so the finally block can restore it even if the layout
            // code throws.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Hiding everything first stops columns from an earlier layout, such as colAging4
                // from option 1, from staying visible after switching to option 0.
                foreach(DevExpress.XtraGrid.Columns.GridColumn col in this.gvMaster.Columns)
                {
                    // Only columns that are currently visible are touched, so already hidden
                    // columns are not written to again.
                    if (col.Visible)
                        col.Visible = false;
                }

				// Key identity columns always take the first six slots, whatever the aging option
				// or currency choice.
				colAccNo.VisibleIndex = 0;
				colCompanyName.VisibleIndex = 1;
				colCreditorAgent.VisibleIndex = 2;
				colCreditorType.VisibleIndex = 3;
				colPhone1.VisibleIndex = 4;
				colCurrencyCode.VisibleIndex = 5;

                // In the short layout, slots 10 and 11 have no column. Total overdue and balance
                // are still set to 12 and 13, so those two columns get the same slot numbers in
                // both layouts.
                if (this.cbedtAgingMonths.SelectedIndex == 0)
                {
                    if(chkedtShowCreditorCurrency.Checked ) {
                        colAging0.VisibleIndex = 6;
                        colAging1.VisibleIndex = 7;
                        colAging2.VisibleIndex = 8;
                        colAging3AndOver.VisibleIndex = 9;
                        // Total overdue and balance are shown only together with the
                        // creditor-currency buckets. They do not appear when only local currency
                        // is chosen.
                        colTotalOverDue.VisibleIndex = 12;
                        colBalance.VisibleIndex = 13;
                    }
					
                    // Local-currency slots always start at 14, whether or not the
                    // creditor-currency block above was shown. The two blocks are therefore
                    // independent.
                    if(chkedtShowLocalCurrency.Checked ) {
                        colLocalAging0.VisibleIndex = 14;
                        colLocalAging1.VisibleIndex = 15;
                        colLocalAging2.VisibleIndex = 16;
                        colLocalAging3AndOver.VisibleIndex = 17;
                        // Local total overdue and balance use slots 20 and 21 in both layouts,
                        // which mirrors the creditor-currency 12 and 13.
                        colLocalTotalOverDue.VisibleIndex = 20;
                        colLocalBalance.VisibleIndex = 21;
                    }
                }
                else if (this.cbedtAgingMonths.SelectedIndex == 1)
                {
                    // The long layout fills slots 6 to 11 without gaps: buckets 0 to 4, then "5
                    // and over". It then reuses slots 12 and 13 for the totals.
                    if(this.chkedtShowCreditorCurrency.Checked) {
                        colAging0.VisibleIndex = 6;
                        colAging1.VisibleIndex = 7;
                        colAging2.VisibleIndex = 8;
                        colAging3.VisibleIndex = 9;
                        colAging4.VisibleIndex = 10;
                        colAging5AndOver.VisibleIndex = 11;
                        colTotalOverDue.VisibleIndex = 12;
                        colBalance.VisibleIndex = 13;
                    }
					
                    // This is the local-currency counterpart of the long layout, filling slots 14
                    // to 19 and then 20 and 21.
                    if(chkedtShowLocalCurrency.Checked) {
                        colLocalAging0.VisibleIndex = 14;
                        colLocalAging1.VisibleIndex = 15;
                        colLocalAging2.VisibleIndex = 16;
                        colLocalAging3.VisibleIndex = 17;
                        colLocalAging4.VisibleIndex = 18;
                        colLocalAging5AndOver.VisibleIndex = 19;
                        colLocalTotalOverDue.VisibleIndex = 20;
                        colLocalBalance.VisibleIndex = 21;
                    }
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Applies to gvDetail the same slot scheme used for the master grid, so bucket columns
        /// line up between the two views. The detail grid has no total-overdue column. Its balance
        /// columns take slots 13 and 21, and colIsOverDue is always shown at slot 22, whatever the
        /// option and check boxes.
        /// </summary>
        private void SetDetailAgingMonthColumn()
        {
            // The wait cursor is restored in finally, just as in the master layout method.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // All visible detail columns are hidden first, so a layout change cannot leave
                // bucket columns from the previous option visible.
                foreach (DevExpress.XtraGrid.Columns.GridColumn col in this.gvDetail.Columns)
                {
                    if (col.Visible)
                        col.Visible = false;
                }

                // Document identity columns fill slots 0 to 5 and are always shown.
                this.colCreditorCode.VisibleIndex = 0;
                this.colDocNo.VisibleIndex = 1;
                this.colSupplierDocNo.VisibleIndex = 2;
                this.colDueDate.VisibleIndex = 3;
                this.colDocDate.VisibleIndex = 4;
                this.colDocType.VisibleIndex = 5;
                // The overdue flag column is placed at slot 22 before any branch runs. It stays
                // visible even when neither currency check box is ticked.
                this.colIsOverDue.VisibleIndex = 22;
				

                // This is the short layout, matching option 0 of the master grid. Slots 10 to 12
                // are left empty in the detail grid.
                if (this.cbedtAgingMonths.SelectedIndex == 0)
                {
                    if(chkedtShowCreditorCurrency.Checked) 
                    {
                        this.colDetailAging0.VisibleIndex = 6;
                        this.colDetailAging1.VisibleIndex = 7;
                        this.colDetailAging2.VisibleIndex = 8;
                        this.colDetailAging3AndOver.VisibleIndex = 9;
                        this.colDetailBalance.VisibleIndex = 13;
                    }
                    
                    if(chkedtShowLocalCurrency.Checked) {
                        this.colLocalDetailAging0.VisibleIndex = 14;
                        this.colLocalDetailAging1.VisibleIndex = 15;
                        this.colLocalDetailAging2.VisibleIndex = 16;
                        this.colLocalDetailAging3AndOver.VisibleIndex = 17;
                        this.colDetailLocalBalance.VisibleIndex = 21;
                    }
                }
                else if (this.cbedtAgingMonths.SelectedIndex == 1)
                {
                    // This is the long layout, matching option 1 of the master grid. Buckets fill
                    // slots 6 to 11 and the balance sits at 13.
                    if(this.chkedtShowCreditorCurrency.Checked) {
                        this.colDetailAging0.VisibleIndex = 6;
                        this.colDetailAging1.VisibleIndex = 7;
                        this.colDetailAging2.VisibleIndex = 8;
                        this.colDetailAging3.VisibleIndex = 9;
                        this.colDetailAging4.VisibleIndex = 10;
                        this.colDetailAging5AndOver.VisibleIndex = 11;
                        this.colDetailBalance.VisibleIndex = 13;
                    }
					
                    // The local-currency long layout fills slots 14 to 19, with the local balance
                    // at 21.
                    if(chkedtShowLocalCurrency.Checked) {
                        this.colLocalDetailAging0.VisibleIndex = 14;
                        this.colLocalDetailAging1.VisibleIndex = 15;
                        this.colLocalDetailAging2.VisibleIndex = 16;
                        this.colLocalDetailAging3.VisibleIndex = 17;
                        this.colLocalDetailAging4.VisibleIndex = 18;
                        this.colLocalDetailAging5AndOver.VisibleIndex = 19;
                        this.colDetailLocalBalance.VisibleIndex = 21;
                    }
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }
        #endregion

        #region Print / Preview / Design

        /// <summary>
        /// Printing needs loaded data. If gctrReport has no data source, the inquiry button is
        /// clicked to load it, and if there is still none the handler returns without printing. The
        /// access right is checked only after that load attempt. Criteria are saved and the detail
        /// data is sorted before PrintReport receives the event args.
        /// </summary>
        private void sbtnPrint_Print(object sender, PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                // PerformClick runs the inquiry button's click handling inside this handler, so
                // the data source can be checked again straight afterwards.
                this.sbtnInquiry.PerformClick();
            }

            // A second null check covers the case where the inquiry did not produce a data source.
            // The handler then ends quietly.
            if (this.gctrReport.DataSource == null)
                return;

            // The right is checked with the form passed in. A refusal ends the handler before the
            // cursor changes or any criteria are saved.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_AGING_BY_AGENT_PRINT", this)) 
            {
                return;
            }

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            try
            {
                // Saving the criteria and sorting the detail data must both happen before the
                // report call. Only a DataAccessException is caught, and it is shown as a message.
                SaveReportCriteria();
                SortDetailDataSource();
                this.myFormHelper.PrintReport(e);
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }
        
        /// <summary>
        /// Opens the report designer after saving the current criteria. Unlike print and preview,
        /// this handler does not load data, check an access right or sort the detail data before
        /// its helper call.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                SaveReportCriteria();
                this.myFormHelper.DesignReport();
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Shows the report option dialog on myFormHelper.ReportOption and then saves the options.
        /// The save runs after the dialog returns, and the dialog's result is not checked.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(this.myFormHelper.ReportOption);
            this.myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Follows the same sequence as printing: load data through inquiry if needed, give up if
        /// there is still none, check the preview right, save criteria, sort detail data, then
        /// preview.
        /// </summary>
        private void sbtnPreview_Preview(object sender, PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                // The inquiry is triggered only when there is no data source yet. Previewing again
                // reuses the data already loaded.
                this.sbtnInquiry.PerformClick();
            }

            if (this.gctrReport.DataSource == null)
                return;

            // The preview right is separate from the print right, so a user may hold one without
            // the other.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_AGING_BY_AGENT_PREVIEW", this)) 
            {
                return;
            }
            
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                SaveReportCriteria();
                SortDetailDataSource();
                this.myFormHelper.PreviewReport(e);
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }
        #endregion

        #region GoToDocument
        /// <summary>
        /// Works on whichever view of gctrReport has focus and reads that view's focused row.
        /// Nothing happens when there is no focused data row. DocType is translated into the code
        /// that DocumentDispatcher is called with. For example, "IN" becomes "PB", both "PV" and
        /// "RCHQ" become "PP", and both "RF" and "RFRQ" become "PF". Any other type shows the
        /// drill-down-not-available message and returns.
        /// </summary>
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView cv = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gctrReport.FocusedView;
            // GetDataRow returns null for positions that are not data rows, and the null check
            // below turns that case into no action.
            DataRow row = cv.GetDataRow(cv.FocusedRowHandle);
            if (row != null)
            {
                // Comparisons are exact string matches, so a DocType with different case or extra
                // spaces falls to the error branch.
                string docType = row["DocType"].ToString();
                if (docType == "IN")
                    docType = "PB";
                else if (docType == "PV" || docType == "RCHQ")
                    docType = "PP";
                else if (docType == "CN")
                    docType = "PC";
                else if (docType == "DN")
                    docType = "PD";
                else if(docType == "CON")
                    docType = "CT";
                else if (docType == "RF" || docType == "RFRQ")
                    docType = "PF";
                else
                {
                    // The unmapped-type branch returns before DocKey is read, so DocKey is
                    // converted only for types that have a mapping.
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DrillDownNotAvailable));
                    return;
                }
                // DocKey is converted with CYDETOR.Data.Convert.ToInt64 and passed with the mapped
                // type and the database setting.
                long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                DocumentDispatcher.Open(this.myDBSetting, docType, docKey);
            }
        }

        /// <summary>
        /// Drill-down on double-click happens only when three things hold: the left button was the
        /// one pressed, according to myMouseDownHelper; the click hit a row rather than a header or
        /// empty space; and the user has the SYS_BHV_DRILLDOWN right.
        /// </summary>
        private void gvDetail_DoubleClick(object sender, EventArgs e)
        {
            if (!this.myMouseDownHelper.IsLeftMouseDown)
                return;
            
            // The hit test uses the view that raised the event, so clicks on column headers or
            // group panels do not open a document.
            if (GridViewUtils.GetGridHitInfo(((DevExpress.XtraGrid.Views.Grid.GridView)sender)).InRow)
            {
                if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                    GoToDocument();
            }
        }

        /// <summary>
        /// This handler does not check the drill-down right itself. barManager1_QueryShowPopupMenu
        /// cancels popupMenuReport when the user lacks SYS_BHV_DRILLDOWN.
        /// </summary>
        private void barbtnViewSourceDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }

        /// <summary>
        /// The view-source item is enabled only while the view has at least one row. The null check
        /// guards against the bar item being absent.
        /// </summary>
        private void gvDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool assigned = ((DevExpress.XtraGrid.Views.Base.BaseView)sender).RowCount > 0;

            if (this.barbtnViewSourceDoc != null)
                this.barbtnViewSourceDoc.Enabled = assigned;
        }

        /// <summary>
        /// Decides whether popupMenuReport opens and whether its view-source item shows. The menu
        /// is cancelled without the drill-down right or when no hit info is returned. A right-click
        /// on a row of any view other than gvMaster shows the item. A click that is not on the
        /// column panel or group panel (which includes a master row) hides the item, but the menu
        /// still opens. Column panel and group panel clicks cancel the menu.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != this.popupMenuReport)
                return;

            if (!this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            // A fresh GridView is passed by ref to the hit-test helper, and the comparison with
            // gvMaster below depends on what the helper leaves in that variable.
            DevExpress.XtraGrid.Views.Grid.GridView gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = GridViewUtils.GetGridHitInfo(this.gctrReport, ref gridView);

            if (gridHitInfo == null)
            {
                e.Cancel = true;
                return;
            }

            // For example, a right-click on a gvDetail row lands here and the item is set to
            // Always. A right-click on a gvMaster row skips this branch and ends up with the item
            // hidden.
            if ((gridHitInfo.InRow) && (gridView != this.gvMaster))
            {
                this.barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                return;
            }
            else if (!gridHitInfo.InColumnPanel && !gridHitInfo.InGroupPanel)
            {
                this.barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                return;
            }

            // Reached only for clicks on the column panel or group panel, which get no context
            // menu.
            e.Cancel = true;
        }

        /// <summary>
        /// Uses the same drill-down rules for the PDC payment grid as for gvDetail: left button
        /// only, row hits only, and the SYS_BHV_DRILLDOWN right required. GoToDocument then reads
        /// the focused view of gctrReport.
        /// </summary>
        private void gvPDCPayment_DoubleClick(object sender, EventArgs e)
        {
            if (!this.myMouseDownHelper.IsLeftMouseDown)
                return;
            
            if (GridViewUtils.GetGridHitInfo(((DevExpress.XtraGrid.Views.Grid.GridView)sender)).InRow)
            {
                if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                    GoToDocument();
            }
        }


        /// <summary>
        /// The view-source item shares its enabled state between the detail and PDC payment grids.
        /// Whichever grid last changed its focused row decides it, based on that grid's row count.
        /// </summary>
        private void gvPDCPayment_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool assigned = ((DevExpress.XtraGrid.Views.Base.BaseView)sender).RowCount > 0;
            if (this.barbtnViewSourceDoc != null)
                this.barbtnViewSourceDoc.Enabled = assigned;
        }

        #endregion
	}
}
