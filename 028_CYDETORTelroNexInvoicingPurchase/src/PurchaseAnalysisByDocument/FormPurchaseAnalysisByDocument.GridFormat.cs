/*
 * Rebuilds the purchase analysis grid's columns from scratch, based on the form's grouping combos,
 * summary and include check boxes, description setting and multi-currency licensing. FormatGrid
 * first detaches old editors and clears every column. It then appends, in a fixed order, group ID
 * and description columns from the caption pairs it is given, optional area code and currency code
 * columns, the amount columns and the quantity columns. Many columns the current choices do not
 * call for are still created with a visible index of -1, so the user can bring them back and the
 * closing formatting pass can find them by field name. That pass hands each needed column's editor
 * to FormControlUtil as a currency or quantity editor, so its conditions must stay in step with
 * the creation branches above it.
 */
using System.Collections;
using System.Data.SqlClient;
using System.Drawing;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument;
using CYDETOR.Data;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraReports.UI;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    public partial class FormPurchaseAnalysisByDocument : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// GridColName holds captions in pairs: an even index is the caption for a group ID column
        /// and the next odd index is the caption for its description column. With four entries the
        /// loop builds GroupID1, GroupIDDescription1, GroupID2 and GroupIDDescription2 in that
        /// order. An odd count makes GridColName[i + 1] read past the end on the last pair, and the
        /// ArrayList indexer throws ArgumentOutOfRangeException. An empty list adds no group
        /// columns, so the first visible column is Currency Code or Balance BF at index 0.
        /// </summary>
        private void FormatGrid(ArrayList GridColName)
        {
            // Read once and reused by every later block that tests it. Where a block tests this
            // flag, a true value leaves that column's footer SummaryType as it was on the new
            // column, so no footer total is configured for it. Group summaries are added whatever
            // the flag says, and the hidden variants of each column set their footer Sum without
            // looking at it.
            bool TwoCurrInclusiveBF = this.CheckTwoCurrency();

            #region Clear Old Column
            // Editors on the previous layout's columns are taken out of the GridControl's
            // repository before the columns themselves go. This keeps a rerun of FormatGrid from
            // leaving the old layout's editors registered there after their columns are gone.
            foreach (GridColumn item in this.gvPurchase.Columns)
            {
                if (item.ColumnEdit != null)
                {
                    this.gvPurchase.GridControl.RepositoryItems.Remove(item.ColumnEdit);
                }
            }
            // After this the collection is empty. That is what lets noOfColCount - 1 serve below
            // as the index of the column just added, since the count starts again from zero.
            this.gvPurchase.Columns.Clear();
            #endregion Clear Old Column

            #region Create column information
            GridColumn col;

            // Next display position for a column that should be shown. Only visible columns use up
            // a slot; hidden ones get -1 and leave the counter alone, so the shown columns stay
            // numbered without gaps from 0 upward whatever mix of options is active.
            int colVisibleIndex = 0;
            // 1-based number of the current group pair. It is appended to both Name and FieldName
            // of the ID and description columns, giving colGroupID1 and GroupID1 for the first
            // pair, colGroupID2 and GroupID2 for the second, and so on.
            int noOfGroup = 0;
            // Tracks Columns.Count by hand. Each block increments it right after Columns.Add, so
            // Columns[noOfColCount - 1] reaches the same object as col. Example: after two group
            // pairs and a currency code column it is 5, and the next column added lands at index
            // 5.
            int noOfColCount = 0;
            for (int i = 0; i < GridColName.Count; i++)
            {
                // Only even indexes start a pair. Odd indexes are read as GridColName[i + 1]
                // inside this branch and do nothing on their own turn of the loop.
                if (i % 2 == 0)
                {
                    noOfGroup++;
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Name = "colGroupID" + noOfGroup;
                    col.Caption = GridColName[i].ToString();
                    // FieldName binds the column to the data source, so the bound data needs
                    // fields named GroupID1, GroupIDDescription1 and so on, in the same pair order
                    // as GridColName.
                    col.FieldName = "GroupID" + noOfGroup;
                    // The ID column of every pair is always visible and takes the next slot.
                    col.VisibleIndex = colVisibleIndex;
                    colVisibleIndex++;

                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Name = "colGroupDesc" + noOfGroup;
                    col.Caption = GridColName[i + 1].ToString();
                    col.FieldName = "GroupIDDescription" + noOfGroup;

                    // Description columns are shown only when the criteria ask for them. Otherwise
                    // they stay in the grid but hidden and do not take a slot. Example with two
                    // pairs and descriptions off: GroupID1 gets 0 and GroupID2 gets 1, so the next
                    // visible column starts at 2. With descriptions on, the four columns take 0 to
                    // 3 and the next one starts at 4.
                    if (myFormHelper.Criteria.showDescription)
                    {
                        col.VisibleIndex = colVisibleIndex;
                        colVisibleIndex++;
                    }
                    else
                    {
                        // A visible index of -1 keeps the column in the collection but off the
                        // display.
                        col.VisibleIndex = -1;
                    }

                }
            }

            // The area code column is added, hidden, only when at least one of the four grouping
            // combos has index 1 selected and none of them has index 3. It is listed in the
            // customization form so the user can drag it into view. In every other case no
            // AreaCode column exists at all.
            if (this.cboedtGroupLevel1.SelectedIndex == 1 || this.cboedtGroupLevel2.SelectedIndex == 1 || this.cboedtGroupLevel12.SelectedIndex == 1 || this.cboedtGroupLevel22.SelectedIndex == 1)
            {
                if (this.cboedtGroupLevel1.SelectedIndex != 3 && this.cboedtGroupLevel2.SelectedIndex != 3 && this.cboedtGroupLevel12.SelectedIndex != 3 && this.cboedtGroupLevel22.SelectedIndex != 3)
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Name = "colAreaCode";
                    col.Caption = "Area Code";
                    col.FieldName = "AreaCode";
                    col.VisibleIndex = -1;
                    col.OptionsColumn.ShowInCustomizationForm = true;
                }
            }

            // Multi-currency licensing decides whether a visible Currency Code column is added. It
            // takes the next slot, ahead of all amount columns, and gets no summary or editor of
            // its own.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Name = "colCurrencyCode";
                col.Caption = "Currency Code";
                col.FieldName = "CurrencyCode";
                // The post-increment assigns the current slot and moves the counter on for the
                // next visible column.
                col.VisibleIndex = colVisibleIndex++;
            }

            // Balance BF is always created and always visible. Unlike the other amount fields, its
            // FieldName contains a space, and the formatting pass looks it up by that exact
            // string.
            col = new GridColumn();
            this.gvPurchase.Columns.Add(col);
            noOfColCount++;
            col.Caption = "Balance BF";
            col.Name = "colBalanceBF";
            col.FieldName = "Balance BF";
            // When TwoCurrInclusiveBF is true this column gets no footer Sum. Its group summary on
            // the following lines is still added.
            if (!TwoCurrInclusiveBF)
                col.SummaryItem.SummaryType = SummaryItemType.Sum;            
            // This reaches the column through noOfColCount rather than through col; both point to
            // the column just added.
            this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
            // Group rows always get a Sum for this field, whatever TwoCurrInclusiveBF says. The
            // group summary is placed under this column and formatted with the same currency
            // string as the footer.
            this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Balance BF", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
            col.VisibleIndex = colVisibleIndex++;
            // Each amount column gets its own text editor as ColumnEdit. The formatting pass at
            // the end configures it as a currency editor through SetupRepositoryItem.
            DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gvPurchase.GridControl.RepositoryItems.Add(col1);
            col.ColumnEdit = col1;

            // Per-type amount section. PI, CP and PR columns are created in every case. In this
            // branch each include check box decides whether its column joins the visible order or
            // stays hidden with -1, and Current Balance follows as a visible column. The else
            // branch creates the same four columns with no visible index at all.
            if (!this.chkedtShowPurchaseSummary1.Checked || !this.chkedtShowPurchaseSummary1.Checked)//Normal
            {
                // When checked, PI takes the next visible slot and its footer sum depends on
                // TwoCurrInclusiveBF. When unchecked, the else branch hides it with an
                // unconditional footer Sum.
                if (this.chkIncludePI.Checked)
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "PI";
                    col.Name = "colPI";
                    col.FieldName = "PI";
                    if (!TwoCurrInclusiveBF)
                        col.SummaryItem.SummaryType = SummaryItemType.Sum;                    
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PI", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                    col.VisibleIndex = colVisibleIndex++;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col2;
                }
                else
                {
                    // Hidden PI variant. It uses no visible slot, so the columns after it keep
                    // consecutive positions, and it is still created so that later lookups of "PI"
                    // by field name succeed.
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "PI";
                    col.Name = "colPI";
                    col.FieldName = "PI";
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PI", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                    col.VisibleIndex = -1;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col3;
                }
                // CP follows the same visible-or-hidden pattern as PI, controlled by chkIncludeCP.
                // Example: with PI and CP both checked and PR unchecked, and Balance BF at slot 2,
                // PI gets 3, CP gets 4, PR is hidden and Current Balance gets 5.
                if (this.chkIncludeCP.Checked)
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "CP";
                    col.Name = "colCP";
                    col.FieldName = "CP";
                    if (!TwoCurrInclusiveBF)
                        col.SummaryItem.SummaryType = SummaryItemType.Sum;                    
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CP", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                    col.VisibleIndex = colVisibleIndex++;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col4;
                }
                else
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "CP";
                    col.Name = "colCP";
                    col.FieldName = "CP";
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CP", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                    col.VisibleIndex = -1;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col5 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col5;
                }
                // PR uses the same pattern, controlled by chkIncludePR.
                if (this.chkIncludePR.Checked)
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "PR";
                    col.Name = "colPR";
                    col.FieldName = "PR";
                    if (!TwoCurrInclusiveBF)
                        col.SummaryItem.SummaryType = SummaryItemType.Sum;                    
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PR", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                    col.VisibleIndex = colVisibleIndex++;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col6 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col6;
                }
                else
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "PR";
                    col.Name = "colPR";
                    col.FieldName = "PR";
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PR", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                    col.VisibleIndex = -1;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col7 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col7;
                }

                // Current Balance is always visible in this branch and comes after whichever of
                // PI, CP and PR are shown.
                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "Current Balance";
                col.Name = "colCurrentBalance";
                col.FieldName = "CurrentBalance";
                if (!TwoCurrInclusiveBF)
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;                
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CurrentBalance", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                col.VisibleIndex = colVisibleIndex++;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col8 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col8;
            }
            else
            {
                // Summary layout of the per-type section. PI, CP, PR and Current Balance are still
                // created, each with a footer and group Sum, but none gets a visible index here.
                // All four are listed in the customization form, and because they exist, the
                // formatting pass's lookups for them find a column whenever that pass asks.
                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "PI";
                col.Name = "colPI";
                col.FieldName = "PI";
                col.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PI", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                col.OptionsColumn.ShowInCustomizationForm = true;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col9 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col9;

                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "CP";
                col.Name = "colCP";
                col.FieldName = "CP";
                col.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CP", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                col.OptionsColumn.ShowInCustomizationForm = true;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col10 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col10;

                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "PR";
                col.Name = "colPR";
                col.FieldName = "PR";
                col.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PR", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                col.OptionsColumn.ShowInCustomizationForm = true;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col11 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col11;

                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "Current Balance";
                col.Name = "colCurrentBalance";
                col.FieldName = "CurrentBalance";
                col.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CurrentBalance", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                col.OptionsColumn.ShowInCustomizationForm = true;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col12 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col12;
            }

            // Totals section, used when either summary box is checked. Purchase Amount appears if
            // PI or CP is included, Returns Amount if PR is included, and Net Purchase always.
            // Example: with PI checked and PR unchecked, Purchase Amount and Net Purchase take
            // consecutive slots and no ReturnsAmt column is created at all.
            if (this.chkedtShowPurchaseSummary1.Checked || this.chkedtShowPurchaseSummary2.Checked)
            {
                // When neither PI nor CP is included, no PurchaseAmt column exists in this branch,
                // so the formatting pass repeats this exact test before it looks the column up.
                if (this.chkIncludePI.Checked || this.chkIncludeCP.Checked)
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "Purchase Amount";
                    col.Name = "colPurchaseAmount";
                    col.FieldName = "PurchaseAmt";
                    if (!TwoCurrInclusiveBF)
                        col.SummaryItem.SummaryType = SummaryItemType.Sum;                    
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PurchaseAmt", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                    col.VisibleIndex = colVisibleIndex++;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col13 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col13;
                }
                // ReturnsAmt likewise exists in this branch only with PR included, and the
                // formatting pass guards its lookup with chkIncludePR.
                if (this.chkIncludePR.Checked)
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "Returns Amount";
                    col.Name = "colReturnsAmount";
                    col.FieldName = "ReturnsAmt";
                    if (!TwoCurrInclusiveBF)
                        col.SummaryItem.SummaryType = SummaryItemType.Sum;                    
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ReturnsAmt", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                    col.VisibleIndex = colVisibleIndex++;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col14 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col14;
                }

                // Net Purchase has no include condition and is always visible whenever the totals
                // section is on.
                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "Net Purchase";
                col.Name = "colNetPurchase";
                col.FieldName = "NetPurchase";
                if (!TwoCurrInclusiveBF)
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;                
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NetPurchase", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                col.VisibleIndex = colVisibleIndex++;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col15 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col15;
            }
            else
            {
                // With neither summary box checked, all three total columns are created but hidden
                // and offered in the customization form, each with an unconditional footer Sum and
                // a group Sum.
                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "Purchase Amount";
                col.Name = "colPurchaseAmount";
                col.FieldName = "PurchaseAmt";
                col.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PurchaseAmt", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                col.OptionsColumn.ShowInCustomizationForm = true;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col16 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col16;

                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "Returns Amount";
                col.Name = "colReturnsAmount";
                col.FieldName = "ReturnsAmt";
                col.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ReturnsAmt", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                col.OptionsColumn.ShowInCustomizationForm = true;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col17 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col17;

                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "Net Purchase";
                col.Name = "colNetPurchase";
                col.FieldName = "NetPurchase";
                col.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NetPurchase", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
                col.OptionsColumn.ShowInCustomizationForm = true;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col18 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col18;
            }

            // Balance CF closes the amount columns. It is always visible and is one of the two
            // currency columns the formatting pass sets up every time.
            col = new GridColumn();
            this.gvPurchase.Columns.Add(col);
            noOfColCount++;
            col.Caption = "Balance CF";
            col.Name = "colBalanceCF";
            col.FieldName = "BalanceCF";
            if (!TwoCurrInclusiveBF)
                col.SummaryItem.SummaryType = SummaryItemType.Sum;            
            this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myCurrencyFormatString;
            this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "BalanceCF", this.gvPurchase.Columns[noOfColCount - 1], myCurrencyFormatString));
            col.VisibleIndex = colVisibleIndex++;
            DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col19 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gvPurchase.GridControl.RepositoryItems.Add(col1);
            col.ColumnEdit = col19;

            // Quantity columns are visible only when cboedtGroupLevel1 or cboedtGroupLevel12 has
            // index 6, or cboedtGroupLevel2 or cboedtGroupLevel22 has index 7; the two pairs of
            // combos use different indexes for this test. If the test fails, the column is still
            // built but hidden. Both variants use myQtyFormatString and blue cell text.
            if (this.cboedtGroupLevel1.SelectedIndex == 6 || this.cboedtGroupLevel2.SelectedIndex == 7 || this.cboedtGroupLevel12.SelectedIndex == 6 || this.cboedtGroupLevel22.SelectedIndex == 7)
            {
                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "Balance BF Qty";
                col.Name = "colBalanceBFQty";
                col.FieldName = "BalanceBFQty";
                if (!TwoCurrInclusiveBF)
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;                
                // Quantity columns format their footer and group summaries with myQtyFormatString
                // instead of the currency string.
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "BalanceBFQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                col.VisibleIndex = colVisibleIndex++;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col20 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col20;
                // Blue text is set on the visible and the hidden variant alike, so the colour is
                // there whenever the user brings the column back.
                this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
            }
            else
            {
                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "Balance BF Qty";
                col.Name = "colBalanceBFQty";
                col.FieldName = "BalanceBFQty";
                col.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "BalanceBFQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                // Hidden Balance BF Qty is still created, because the formatting pass looks up
                // BalanceBFQty with no condition.
                col.VisibleIndex = -1;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col21 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col21;
                this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
            }

            // Per-type quantity section. Its test is true unless both summary boxes are checked,
            // while the totals-quantity section below runs when either box is checked. With
            // exactly one box checked, both sets of quantity columns are therefore created.
            if (!this.chkedtShowPurchaseSummary1.Checked || !this.chkedtShowPurchaseSummary2.Checked)
            {
                // PIQty is shown only when the quantity grouping test passes and PI is included.
                // If either part fails, it is hidden but still created, so the formatting pass can
                // find it.
                if ((this.cboedtGroupLevel1.SelectedIndex == 6 || this.cboedtGroupLevel2.SelectedIndex == 7 || this.cboedtGroupLevel12.SelectedIndex == 6 || this.cboedtGroupLevel22.SelectedIndex == 7) && this.chkIncludePI.Checked)
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "PIQty";
                    col.Name = "colPIQty";
                    col.FieldName = "PIQty";
                    if (!TwoCurrInclusiveBF)
                        col.SummaryItem.SummaryType = SummaryItemType.Sum;                        
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PIQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = colVisibleIndex++;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col22 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col22;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }
                else
                {
                    // Hidden PIQty: it takes no slot, and its footer Sum is set without checking
                    // TwoCurrInclusiveBF.
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "PIQty";
                    col.Name = "colPIQty";
                    col.FieldName = "PIQty";
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PIQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = -1;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col23 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col23;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }

                // CPQty follows the PIQty pattern, with chkIncludeCP in place of chkIncludePI.
                if ((this.cboedtGroupLevel1.SelectedIndex == 6 || this.cboedtGroupLevel2.SelectedIndex == 7 || this.cboedtGroupLevel12.SelectedIndex == 6 || this.cboedtGroupLevel22.SelectedIndex == 7) && this.chkIncludeCP.Checked)
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "CPQty";
                    col.Name = "colCPQty";
                    col.FieldName = "CPQty";
                    if (!TwoCurrInclusiveBF)
                        col.SummaryItem.SummaryType = SummaryItemType.Sum;                        
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CPQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = colVisibleIndex++;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col24 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col24;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }
                else
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "CPQty";
                    col.Name = "colCPQty";
                    col.FieldName = "CPQty";
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CPQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = -1;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col25 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col25;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }

                // PRQty follows the same pattern with chkIncludePR.
                if ((this.cboedtGroupLevel1.SelectedIndex == 6 || this.cboedtGroupLevel2.SelectedIndex == 7 || this.cboedtGroupLevel12.SelectedIndex == 6 || this.cboedtGroupLevel22.SelectedIndex == 7) && this.chkIncludePR.Checked)
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "PRQty";
                    col.Name = "colPRQty";
                    col.FieldName = "PRQty";
                    if (!TwoCurrInclusiveBF)
                        col.SummaryItem.SummaryType = SummaryItemType.Sum;                        
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PRQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = colVisibleIndex++;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col26 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col26;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }
                else
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "PRQty";
                    col.Name = "colPRQty";
                    col.FieldName = "PRQty";
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PRQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = -1;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col27 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col27;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }

                // Current Balance Qty depends only on the quantity grouping test, not on any
                // include box, and it sets its footer Sum in both variants.
                if (this.cboedtGroupLevel1.SelectedIndex == 6 || this.cboedtGroupLevel2.SelectedIndex == 7 || this.cboedtGroupLevel12.SelectedIndex == 6 || this.cboedtGroupLevel22.SelectedIndex == 7)
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "Current Balance Qty";
                    col.Name = "colCurrentBalanceQty";
                    col.FieldName = "CurrentBalanceQty";
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CurrentBalanceQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = colVisibleIndex++;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col28 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col28;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }
                else
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "Current Balance Qty";
                    col.Name = "colCurrentBalanceQty";
                    col.FieldName = "CurrentBalanceQty";
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CurrentBalanceQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = -1;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col29 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col29;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }
            }

            // Totals-quantity section, on when either summary box is checked. Unlike the amount
            // totals, all three quantity totals are created here in every case and hidden when
            // their condition fails. The formatting pass relies on this, since it looks up all
            // three under this same test with no include-box checks.
            if (this.chkedtShowPurchaseSummary1.Checked || this.chkedtShowPurchaseSummary2.Checked)
            {
                // Purchase Amount Qty needs the quantity grouping test to pass and either PI or CP
                // to be included, the same include rule as the PurchaseAmt column above.
                if ((this.cboedtGroupLevel1.SelectedIndex == 6 || this.cboedtGroupLevel2.SelectedIndex == 7 || this.cboedtGroupLevel12.SelectedIndex == 6 || this.cboedtGroupLevel22.SelectedIndex == 7) && (this.chkIncludePI.Checked || this.chkIncludeCP.Checked))
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "Purchase Amount Qty";
                    col.Name = "colPurchaseAmtQty";
                    col.FieldName = "PurchaseAmtQty";
                    if (!TwoCurrInclusiveBF)
                        col.SummaryItem.SummaryType = SummaryItemType.Sum;                        
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PurchaseAmtQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = colVisibleIndex++;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col30 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col30;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }
                else
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "Purchase Amount Qty";
                    col.Name = "colPurchaseAmtQty";
                    col.FieldName = "PurchaseAmtQty";
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PurchaseAmtQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = -1;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col31 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col31;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }

                // Returns Amount Qty needs the grouping test and chkIncludePR.
                if ((this.cboedtGroupLevel1.SelectedIndex == 6 || this.cboedtGroupLevel2.SelectedIndex == 7 || this.cboedtGroupLevel12.SelectedIndex == 6 || this.cboedtGroupLevel22.SelectedIndex == 7) && this.chkIncludePR.Checked)
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "Returns Amount Qty";
                    col.Name = "colReturnsAmtQty";
                    col.FieldName = "ReturnsAmtQty";
                    if (!TwoCurrInclusiveBF)
                        col.SummaryItem.SummaryType = SummaryItemType.Sum;                        
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ReturnsAmtQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = colVisibleIndex++;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col32 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col32;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }
                else
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "Returns Amount Qty";
                    col.Name = "colReturnsAmtQty";
                    col.FieldName = "ReturnsAmtQty";
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ReturnsAmtQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = -1;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col33 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col33;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }

                // Net Purchase Qty depends only on the grouping test, as Net Purchase is shown
                // whenever the totals section is on.
                if (this.cboedtGroupLevel1.SelectedIndex == 6 || this.cboedtGroupLevel2.SelectedIndex == 7 || this.cboedtGroupLevel12.SelectedIndex == 6 || this.cboedtGroupLevel22.SelectedIndex == 7)
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "Net Purchase Qty";
                    col.Name = "colNetPurchaseQty";
                    col.FieldName = "NetPurchaseQty";
                    if (!TwoCurrInclusiveBF)
                        col.SummaryItem.SummaryType = SummaryItemType.Sum;                    
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NetPurchaseQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = colVisibleIndex++;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col34 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col34;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }
                else
                {
                    col = new GridColumn();
                    this.gvPurchase.Columns.Add(col);
                    noOfColCount++;
                    col.Caption = "Net Purchase Qty";
                    col.Name = "colNetPurchaseQty";
                    col.FieldName = "NetPurchaseQty";
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;
                    this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                    this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NetPurchaseQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                    col.VisibleIndex = -1;
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col35 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                    col.ColumnEdit = col35;
                    this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
                }
            }

            // BalanceCF Qty is always created: it is visible under the quantity grouping test and
            // hidden otherwise. It is the last column added, so when visible it holds the highest
            // slot.
            if (this.cboedtGroupLevel1.SelectedIndex == 6 || this.cboedtGroupLevel2.SelectedIndex == 7 || this.cboedtGroupLevel12.SelectedIndex == 6 || this.cboedtGroupLevel22.SelectedIndex == 7)
            {
                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "BalanceCF Qty";
                col.Name = "colBalanceCFQty";
                col.FieldName = "BalanceCFQty";
                if (!TwoCurrInclusiveBF)
                    col.SummaryItem.SummaryType = SummaryItemType.Sum;                
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "BalanceCFQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                col.VisibleIndex = colVisibleIndex++;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col36 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col36;
                this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
            }
            else
            {
                col = new GridColumn();
                this.gvPurchase.Columns.Add(col);
                noOfColCount++;
                col.Caption = "BalanceCF Qty";
                col.Name = "colBalanceCFQty";
                col.FieldName = "BalanceCFQty";
                col.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.gvPurchase.Columns[noOfColCount - 1].SummaryItem.DisplayFormat = myQtyFormatString;
                this.gvPurchase.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "BalanceCFQty", this.gvPurchase.Columns[noOfColCount - 1], myQtyFormatString));
                col.VisibleIndex = -1;
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit col37 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.gvPurchase.GridControl.RepositoryItems.Add(col1);
                col.ColumnEdit = col37;
                this.gvPurchase.Columns[noOfColCount - 1].AppearanceCell.ForeColor = Color.Blue;
            }

            #endregion Create column information

            #region Formating item.
            // Formatting pass. Each lookup uses the column collection's string indexer, which
            // matches on FieldName, so "Balance BF" needs its space. Every lookup must hit a
            // column created above; a missing column gives null, and reading ColumnEdit then
            // throws. For that reason the conditions here repeat the ones used at creation.
            DBSetting dbSetting = myDBSetting;
            // A FormControlUtil built on the form's DB setting. SetupRepositoryItem receives each
            // column's editor together with a kind name, "Currency" or "Quantity".
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(dbSetting, false);
            formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["BalanceCF"].ColumnEdit, "Currency");
            formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["Balance BF"].ColumnEdit, "Currency");
            // Inside the totals section, PurchaseAmt and ReturnsAmt are optional, so their setup
            // repeats the include-box tests from creation, while NetPurchase always exists there.
            if (this.chkedtShowPurchaseSummary1.Checked || this.chkedtShowPurchaseSummary2.Checked)
            {
                if (this.chkIncludePI.Checked || this.chkIncludeCP.Checked)
                {
                    formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["PurchaseAmt"].ColumnEdit, "Currency");
                }
                if (this.chkIncludePR.Checked)
                {
                    formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["ReturnsAmt"].ColumnEdit, "Currency");
                }
                formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["NetPurchase"].ColumnEdit, "Currency");
            }

            // PI, CP, PR and CurrentBalance are created by both branches of the per-type amount
            // section, so these four lookups find a column whenever they run.
            if (!this.chkedtShowPurchaseSummary1.Checked || !this.chkedtShowPurchaseSummary2.Checked)
            {
                formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["CurrentBalance"].ColumnEdit, "Currency");
                formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["PI"].ColumnEdit, "Currency");
                formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["CP"].ColumnEdit, "Currency");
                formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["PR"].ColumnEdit, "Currency");
            }

            // Both balance quantity columns are created in every case, visible or hidden, so they
            // are set up every time.
            formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["BalanceCFQty"].ColumnEdit, "Quantity");
            formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["BalanceBFQty"].ColumnEdit, "Quantity");
            // All three totals-quantity columns exist whenever either summary box is checked,
            // because their section creates a hidden column whenever the visible condition fails.
            if (this.chkedtShowPurchaseSummary1.Checked || this.chkedtShowPurchaseSummary2.Checked)
            {
                formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["PurchaseAmtQty"].ColumnEdit, "Quantity");
                formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["ReturnsAmtQty"].ColumnEdit, "Quantity");
                formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["NetPurchaseQty"].ColumnEdit, "Quantity");
            }

            // Same test as the per-type quantity section, which builds all four of these columns
            // in either their visible or hidden form.
            if (!this.chkedtShowPurchaseSummary1.Checked || !this.chkedtShowPurchaseSummary2.Checked)
            {
                formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["CurrentBalanceQty"].ColumnEdit, "Quantity");
                formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["PIQty"].ColumnEdit, "Quantity");
                formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["CPQty"].ColumnEdit, "Quantity");
                formControlUtil.SetupRepositoryItem(this.gvPurchase.Columns["PRQty"].ColumnEdit, "Quantity");
            }
            #endregion Format item
        }
    }
}
