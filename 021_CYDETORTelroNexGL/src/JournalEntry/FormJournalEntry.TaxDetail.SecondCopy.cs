/*
 * Handles the journal entry form's rounding-method menu, the lookup of tax registration numbers
 * for detail rows, the tax-detail dialog and form disposal. The five rounding-method check items
 * behave as a radio group: the submenu popup sets their checks from the entry's RoundingMethod,
 * and the shared CheckedChanged handler asks for confirmation, clears the other items and writes
 * the chosen method back to the entry. When a detail row's TaxBName changes, TaxBRNo and
 * TaxRegisterNo are filled in from another row of the same table or from the database. Dispose
 * unlinks the lookup edit handlers once before releasing components.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    using System;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;

    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraTreeList;

    using CYDETOR.Application;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;

    public partial class FormJournalEntry : XtraForm
    {
        /// <summary>
        /// Shared CheckedChanged handler for all five rounding-method items. It checks which item
        /// fired, and only on a confirmed change does it alter RoundingMethod and clear the other
        /// four items.
        /// </summary>
        private void barChkItmCalcFormat_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            BarCheckItem item = (BarCheckItem)e.Item;
            // All five subscriptions are removed first because this handler sets Checked on the
            // other items and reverts the sender's own check. With the handlers still attached,
            // each of those assignments would call this handler again and could show more
            // confirmation prompts.
            barChkItmWholeDocument_Ver1.CheckedChanged -= new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged -= new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged -= new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver1.CheckedChanged -= new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged -= new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);

            // Items may be re-enabled only when the registry setting permits changing the rounding
            // method and the entry is not opened in View mode.
            bool allow = DBRegistry.Create(myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod()) && myJournalEntry.Action != JournalEntryAction.View;

            // An item that was just unchecked skips every branch and only has its Enabled state
            // updated below.
            if (item.Checked)
            {
                if (item == barChkItmWholeDocument_Ver1)
                {
                    // Checking the item that already matches the entry's method asks nothing and
                    // changes nothing.
                    if (myJournalEntry.RoundingMethod != DocumentRoundingMethod.WholeDocument_Ver1)
                    {
                        // Whole document version 1 uses its own confirmation text. The other four
                        // methods share ConfirmMsg_ChangeRoundingMethod, with the method's
                        // localized name filled in.
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(JEStringId.ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1, Localizer.GetString(DocumentRoundingMethod.WholeDocument_Ver1))))
                        {
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allow;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allow;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allow;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allow;
                            myJournalEntry.RoundingMethod = DocumentRoundingMethod.WholeDocument_Ver1;
                        }
                        else
                        {
                            // Declining reverts the check. The handlers are detached at this
                            // point, so this does not re-enter the method.
                            item.Checked = false;
                        }
                    }
                }
                else if (item == barChkItmWholeDocument_Ver2)
                {
                    if (myJournalEntry.RoundingMethod != DocumentRoundingMethod.WholeDocument_Ver2)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(JEStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.WholeDocument_Ver2))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allow;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allow;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allow;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allow;
                            myJournalEntry.RoundingMethod = DocumentRoundingMethod.WholeDocument_Ver2;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == barChkItmWholeDocument_Ver3)
                {
                    if (myJournalEntry.RoundingMethod != DocumentRoundingMethod.WholeDocument_Ver3)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(JEStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.WholeDocument_Ver3))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allow;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allow;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allow;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allow;
                            myJournalEntry.RoundingMethod = DocumentRoundingMethod.WholeDocument_Ver3;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == barChkItmLineByLine_Ver1)
                {
                    if (myJournalEntry.RoundingMethod != DocumentRoundingMethod.LineByLine_Ver1)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(JEStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.LineByLine_Ver1))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allow;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allow;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allow;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allow;
                            myJournalEntry.RoundingMethod = DocumentRoundingMethod.LineByLine_Ver1;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == barChkItmLineByLine_Ver2)
                {
                    if (myJournalEntry.RoundingMethod != DocumentRoundingMethod.LineByLine_Ver2)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(JEStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.LineByLine_Ver2))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allow;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allow;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allow;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allow;
                            myJournalEntry.RoundingMethod = DocumentRoundingMethod.LineByLine_Ver2;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
            }
            // A checked item is disabled so the current method cannot be clicked off, and an
            // unchecked item is enabled only if allow is true. For example, with allow true,
            // confirming LineByLine_Ver1 leaves it checked and disabled while the other four are
            // unchecked and enabled. Declining leaves it unchecked and enabled.
            item.Enabled = !item.Checked && allow;

            // The handler is attached again to the same five items that were detached above. No
            // branch returns early, so every normal run reaches this point.
            barChkItmWholeDocument_Ver1.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver1.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
        }

        /// <summary>
        /// Sets the checks from the entry before the submenu shows, turning on at most the one item
        /// that matches RoundingMethod. If the method is none of these five values, all five stay
        /// unchecked. Enabled is not changed here.
        /// </summary>
        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
        {
            barChkItmWholeDocument_Ver1.Checked = myJournalEntry.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver1;
            barChkItmWholeDocument_Ver2.Checked = myJournalEntry.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver2;
            barChkItmWholeDocument_Ver3.Checked = myJournalEntry.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver3;
            barChkItmLineByLine_Ver1.Checked = myJournalEntry.RoundingMethod == DocumentRoundingMethod.LineByLine_Ver1;
            barChkItmLineByLine_Ver2.Checked = myJournalEntry.RoundingMethod == DocumentRoundingMethod.LineByLine_Ver2;
        }

        /// <summary>
        /// Opens the editor for the most-recently-used business name list used by the grid.
        /// </summary>
        private void iEditGridBusinessNameMRU_ItemClick(object sender, ItemClickEventArgs e)
        {
            myGridBusinessNameMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Fills in a row's registration numbers when its tax business name is edited. Matching
        /// rows in memory are tried first, then the database.
        /// </summary>
        private void DataTableDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // The column-name comparison ignores case. Writing TaxBRNo or TaxRegisterNo below
            // raises this event again for those columns, but it does not pass this test, so the
            // lookup does not repeat.
            if (string.Compare(e.Column.ColumnName, "TaxBName", true) == 0)
            {
                string businessName = e.Row["TaxBName"].ToString();
                object businessRegisterNo = null;
                object taxRegisterNo = null;
                // The row's own DtlKey is excluded from the Select, so a row never copies its
                // numbers from itself.
                long detailKey = CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]);

                // Check whether there is other row in the data table contains the same business name
                DataRow[] rows = myJournalEntry.DataTableDetail.Select(string.Format("TaxBName='{0}' AND DtlKey<>{1}", StringHelper.ToSingleQuoteString(businessName), detailKey), "Seq");
                // The first matching row in Seq order supplies both numbers. A DBNull.Value taken
                // from that row is not null, so it stops the database fallbacks below and is
                // copied as it is.
                if (rows.Length > 0)
                {
                    businessRegisterNo = rows[0]["TaxBRNo"];
                    taxRegisterNo = rows[0]["TaxRegisterNo"];
                }

                // Each fallback runs only while the value is still null. The order is the newest
                // JEDTL line with that name, then the newest CBDTL line, then the Debtor company,
                // then the Creditor company. Debtor and Creditor store the value as RegisterNo.
                if (businessRegisterNo == null)
                {
                    businessRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxBRNo FROM JEDTL WHERE TaxBName=? ORDER BY DtlKey DESC", businessName);
                    if (businessRegisterNo == null)
                    {
                        businessRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxBRNo FROM CBDTL WHERE TaxBName=? ORDER BY DtlKey DESC", businessName);
                        if (businessRegisterNo == null)
                        {
                            businessRegisterNo = myDBSetting.ExecuteScalar("SELECT RegisterNo FROM Debtor WHERE CompanyName=?", businessName);
                            if (businessRegisterNo == null)
                            {
                                businessRegisterNo = myDBSetting.ExecuteScalar("SELECT RegisterNo FROM Creditor WHERE CompanyName=?", businessName);
                            }
                        }
                    }
                }
                
                // The tax register number is looked up separately from the business register
                // number. The two values can therefore come from different sources.
                if (taxRegisterNo == null)
                {
                    taxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM JEDTL WHERE TaxBName=? ORDER BY DtlKey DESC", businessName);
                    if (taxRegisterNo == null)
                    {
                        taxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM CBDTL WHERE TaxBName=? ORDER BY DtlKey DESC", businessName);
                        if (taxRegisterNo == null)
                        {
                            taxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM Debtor WHERE CompanyName=?", businessName);
                            if (taxRegisterNo == null)
                            {
                                taxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM Creditor WHERE CompanyName=?", businessName);
                            }
                        }
                    }
                }

                // Values are written only when one was found, so a row keeps whatever numbers it
                // already had when nothing matches.
                if (businessRegisterNo != null)
                {
                    e.Row["TaxBRNo"] = businessRegisterNo;
                }

                if (taxRegisterNo != null)
                {
                    e.Row["TaxRegisterNo"] = taxRegisterNo;
                }
            }
        }

        
        private void repositoryItemButtonEditTaxDetail_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Commits any value still in the grid editor to the data source, so the dialog works
            // on current row data.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewJournalEntryDetail);

            // The focused grid handle is turned into an index in the DataTableDetail rows. A
            // negative result means there is no data row to show, so nothing opens.
            int rowIndex = gridViewJournalEntryDetail.GetDataSourceRowIndex(gridViewJournalEntryDetail.FocusedRowHandle);
            if (rowIndex < 0)
                return;

            // Unlike the rounding menu, this depends only on the View action and not on the
            // registry setting. It is passed to the dialog as a flag.
            bool allow = myJournalEntry.Action != JournalEntryAction.View;
            // The MRU list is saved before the dialog opens. It is reloaded afterwards only if the
            // dialog reports that a grid business name was added.
            myGridBusinessNameMRUHelper.SaveMRUItems();
            // The dialog gets the whole detail table plus the focused row index, and the using
            // block disposes it after it closes.
            using (CYDETOR.TelroNex.CommonForms.FormSetTaxDetails frm = new CYDETOR.TelroNex.CommonForms.FormSetTaxDetails(myDBSetting, this.myJournalEntry.DataTableDetail, rowIndex, allow, true))
            {
                frm.ShowDialog();
                if (frm.IsGridBusinessNameAdded())
                {
                    myGridBusinessNameMRUHelper.LoadMRUItems();
                }
            }
        }

        /// <summary>
        /// Commits the inclusive-tax check box to the data source as soon as it is toggled, instead
        /// of waiting for the cell to lose focus.
        /// </summary>
        private void repositoryItemCheckEditInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewJournalEntryDetail);
        }

        #region Unlink LookupEdit Event Handlers

        /// <summary>
        /// Overrides disposal so the lookup edit handlers are unlinked as well as the designer
        /// components released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag makes unlinking happen at most once even if Dispose is called again. It
            // runs whether disposing is true or false.
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEditEventHandlers();
                myHasUnlinkLookupEditEventHandlers = true;
            }

            // Managed components are released only on the explicit disposing path and only if the
            // designer created a container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposal runs last, after the handlers and components of this class
            // are released.
            base.Dispose(disposing);
        }
        #endregion
    }
}
#pragma warning restore 1591
