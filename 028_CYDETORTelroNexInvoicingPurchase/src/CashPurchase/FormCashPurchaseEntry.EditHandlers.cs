/*
 * Event handlers for the cash purchase entry form. They keep the currency, creditor and tax-rate
 * controls in step, switch the footer between the instant-info panel and the outstanding figure,
 * route undo to the master or detail undo objects, copy and paste through clipboard XML, and size
 * and draw detail rows by their stored font style. Keyboard shortcuts are mapped onto the form's
 * buttons, and closing asks about unsaved changes. Several handlers return early when
 * myCashPurchase is null. Grid edits that go through ExecuteWithPauseUndo run inside that wrapper
 * rather than being called directly.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.WinForms;
using ACC = CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GST;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase {
  public partial class FormCashPurchaseEntry : DevExpress.XtraEditors.XtraForm {
    #region Private Member

    /// <summary>
    /// Runs when the currency code changes. It re-evaluates the currency-rate control, narrows the
    /// purchase currency lookup to the creditor's currency (an empty filter when the creditor row
    /// has no value or DBNull), and then sets the tax-rate editor's read-only state.
    /// </summary>
    private void textEditCurrencyCode_EditValueChanged(object sender, EventArgs e) {
      if (myCashPurchase == null) {
        return;
      }
      AutoEnableCurrencyRateControl();
      if (myPurchaseCurrencyLookupEditBuilder != null) {
        // Despite its name, creditor holds the CurrencyCode column of the creditor lookup's
        // current row, not the creditor code.
        object creditor = lookUpEditCreditorCode.GetColumnValue("CurrencyCode");
        if (creditor == null || creditor == DBNull.Value) {
          myPurchaseCurrencyLookupEditBuilder.FilterCurrency("");
        } else {
          myPurchaseCurrencyLookupEditBuilder.FilterCurrency(creditor.ToString());
        }
      }

      // When the document currency equals the tax base currency, the rate to the tax currency is
      // locked; any other currency leaves it editable.
      calcEditToTaxCurrencyRate.Properties.ReadOnly = myCashPurchaseCommand.TaxBaseCurrencyCode == myCashPurchase.CurrencyCode;
    }

    /// <summary>
    /// The creditor popup is cancelled with a message only when a creditor is already set and
    /// CanChangeCreditor refuses. An empty creditor code always lets the list open.
    /// </summary>
    private void lookUpEditCreditorCode_QueryPopUp(object sender, CancelEventArgs e) {
      if (myCashPurchase == null) {
        return;
      }
      if (myCashPurchase.CreditorCode.ToString().Length > 0 && !CanChangeCreditor()) {
        AppMessage.ShowInformationMessage(this, Localizer.GetString(CashPurchaseStringId.InfoMessage_UnableChange));
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Toggles the footer between the inquiry control and the outstanding-amount display. The
    /// inquiry control is created on first use. The flag and the control's visibility are flipped
    /// as two separate statements.
    /// </summary>
    private void simpleButton_ShowInstantInfo_Click(object sender, EventArgs e) {
      if (myUCInquiry == null) {
        CreateUCInquiry();
      }

      myIsInstantInfoShown = !myIsInstantInfoShown;
      myUCInquiry.Visible = !myUCInquiry.Visible;
      // onlyShowOutstanding is true when the inquiry control has just been hidden. It then shows
      // the right footer panel, label and amount, and hides the splitter; the reverse holds when
      // the inquiry is shown.
      bool onlyShowOutstanding = !myUCInquiry.Visible;
      panelFooter_Right.Visible = onlyShowOutstanding;
      lblOutstanding.Visible = onlyShowOutstanding;
      edtOutstanding.Visible = onlyShowOutstanding;
      splitterControl1.Visible = !onlyShowOutstanding;

      // Called on every toggle, before the footer height and button caption are set.
      ToTaxCurrencyRateAdjustment();

      if (myUCInquiry.Visible) {
        // The shown state uses a fixed footer height of 156 and reloads inquiry data. The hidden
        // state leaves sizing to FooterAdjustment. The caption always names the view the next
        // click will switch to.
        panelFooter_Parent.Height = 156;
        sbtnShowInstantInfo.Text = Localizer.GetString(CashPurchaseStringId.Code_ShowFooter);
        ReloadInquiryUserControl();
      } else {
        FooterAdjustment();
        sbtnShowInstantInfo.Text = Localizer.GetString(CashPurchaseStringId.Code_ShowInstantInfo);
      }
    }

    /// <summary>
    /// On each change of focused column, the batch and UOM lookups are re-filtered for the focused
    /// row. Column editability is then reapplied under the cash purchase system option policy.
    /// </summary>
    private void gvDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) {
      FilterItemBatchAndUOM(gvDetail);
      GridViewHelper.HandleGridColumnEditable(gvDetail, null, myCashPurchase, SystemOptionPolicy.GetOrCreate(myDBSetting).CashPurchaseSystemOptionPolicy);
    }

    /// <summary>
    /// Master undo does nothing in view mode. It is refused with a message when CanChangeCreditor
    /// is false, and otherwise undoes one step only if one is available.
    /// </summary>
    private void iUndoMaster_ItemClick(object sender, ItemClickEventArgs e) {
      if (myCashPurchase.Action == Action.View) {
        return;
      }
      if (!CanChangeCreditor()) {
        AppMessage.ShowInformationMessage(this, Localizer.GetString(CashPurchaseStringId.InfoMessage_UnableUndo));
        return;
      }
      if (myMasterRecordUndo.CanUndo) {
        myMasterRecordUndo.Undo();
      }
    }

    /// <summary>
    /// One click undoes one step from the detail stack and one from the package-detail stack, each
    /// only if available. BeginUpdate/EndUpdate batches the grid refresh, and the finally block
    /// ends the update even if an Undo throws.
    /// </summary>
    private void iUndoDetail_ItemClick(object sender, ItemClickEventArgs e) {
      if (myCashPurchase.Action == Action.View) {
        return;
      }
      gvDetail.BeginUpdate();
      try {
        if (myDetailRecordUndo.CanUndo) {
          myDetailRecordUndo.Undo();
        }

        if (myPackageDetailRecordUndo.CanUndo) {
          myPackageDetailRecordUndo.Undo();
        }
      } finally {
        gvDetail.EndUpdate();
      }
    }

    /// <summary>
    /// Keeps the master undo menu item enabled only while the master undo object has something to
    /// undo.
    /// </summary>
    private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e) {
      iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
    }

    /// <summary>
    /// The detail undo button is enabled if either the detail or the package-detail stack can undo,
    /// matching iUndoDetail_ItemClick, which undoes both.
    /// </summary>
    private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e) {
      sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;
    }

    /// <summary>
    /// Reuses the preview form while it is still alive and builds a new one after it has been
    /// closed or disposed. The undo-pausing delegate is reassigned on every click, so style changes
    /// made in the preview go through ExecuteWithPauseUndo.
    /// </summary>
    private void sbtnFontStyle_Click(object sender, EventArgs e) {
      if (myFontStylePreviewForm == null || myFontStylePreviewForm.IsDisposed) {
        myFontStylePreviewForm = new FormFontStylePreview(myDBSetting, gvDetail);
      }
      myFontStylePreviewForm.ExecuteWithPauseUndoEvent = new ExecuteWithPauseUndoDelegate(ExecuteWithPauseUndo);
      myFontStylePreviewForm.Show();
    }

    /// <summary>
    /// Indent changes are run through ExecuteWithPauseUndo instead of being called directly.
    /// </summary>
    private void sbtnRightIndent_Click(object sender, EventArgs e) {
      ExecuteWithPauseUndo(new MethodInvoker(IncreaseIndent));
    }

    private void sbtnLeftIndent_Click(object sender, EventArgs e) {
      ExecuteWithPauseUndo(new MethodInvoker(DecreaseIndent));
    }

    /// <summary>
    /// Unlike sbtnFontStyle_Click, this builds a new preview form on every click and sets no
    /// ExecuteWithPauseUndo delegate on it.
    /// </summary>
    private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e) {
      FormFontStylePreview fontStylePreview = new FormFontStylePreview(myDBSetting, gvDetail);
      fontStylePreview.Show();
    }

    /// <summary>
    /// Rows with a FontStyle value get a height of the style's font height plus 4; for example, a
    /// font height of 15 gives a row height of 19. Rows with no style keep the grid's default
    /// height.
    /// </summary>
    private void gvDetail_CalcRowHeight(object sender, RowHeightEventArgs e) {
      try {
        DataRow row = gvDetail.GetDataRow(e.RowHandle);
        if (row != null && row["FontStyle"].ToString() != string.Empty) {
          // Any failure to resolve or apply the style is swallowed here, so the row keeps its
          // default height instead of interrupting layout.
          try {
            FontStyleObject fontStyleObj = myCashPurchaseCommand.GetFontStyleObject(row["FontStyle"].ToString());
            if (fontStyleObj != null) {
              // The temporary appearance is built from the row paint appearance only to measure
              // the styled font, and it is disposed straight after.
              using (AppearanceObject newAppearance = new AppearanceObject(gvDetail.PaintAppearance.Row)) {
                newAppearance.Font = fontStyleObj.Font;
                e.RowHeight = newAppearance.FontHeight + 4;
              }
            }
          } catch {
          }
        }
      } catch (AppException ex) {
        AppMessage.ShowErrorMessage(this, ex.Message);
      }
    }

    /// <summary>
    /// Menu states are recomputed each time the submenu opens. Copying selected details needs at
    /// least one selected row; pasting and saving in KIV are disabled in view mode. The discount
    /// check mirrors the document flag.
    /// </summary>
    private void barSubItem5_Popup(object sender, EventArgs e) {
      barItemCopySelectedDetails.Enabled = gvDetail.SelectedRowsCount > 0;
      barItemPasteItemDetailOnly.Enabled = (myCashPurchase.Action != Action.View);
      barItemPasteWholeDocument.Enabled = (myCashPurchase.Action != Action.View);
      barBtnSaveInKIV.Enabled = (myCashPurchase.Action != Action.View);
      bChkItmCalcDiscountOnUnitPrice.Checked = myCashPurchase.CalcDiscountOnUnitPrice;
    }

    /// <summary>
    /// Pending edits must be committed before export so the XML includes them. A false return from
    /// EndDocumentEdit aborts the copy.
    /// </summary>
    private void barItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e) {
      if (!EndDocumentEdit()) {
        return;
      }

      ClipboardHelper.SetDataObject(myCashPurchase.ExportAsXml());
    }

    /// <summary>
    /// Only the grid edit has to be ended here, since just the selected detail rows are exported.
    /// </summary>
    private void barItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e) {
      if (!EndGridEdit()) {
        return;
      }

      ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
    }

    /// <summary>
    /// The whole-document paste commits the document edit first and passes true to
    /// PasteFromClipboard.
    /// </summary>
    private void barItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e) {
      if (!EndDocumentEdit()) {
        return;
      }

      PasteFromClipboard(true);
    }

    /// <summary>
    /// The detail-only paste ends the grid edit, then runs PasteItemDetailOnly through
    /// ExecuteWithPauseUndo.
    /// </summary>
    private void barItemPasteItemDetailOnly_ItemClick(object sender, ItemClickEventArgs e) {
      if (!EndGridEdit()) {
        return;
      }

      ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
    }

    /// <summary>
    /// After the creditor changes, the lookup is validated. EndDocumentEdit is queued with
    /// BeginInvoke so it runs after this handler finishes. The creditor's cash-purchase block
    /// status is then read to decide whether the suspended label is shown.
    /// </summary>
    private void lookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e) {
      lookUpEditCreditorCode.DoValidate();
      BeginInvoke(new EndDocumentEditMethodInvoker(EndDocumentEdit));
      bool accountSuspended = false;
      // The lookup's display text is passed as the AccNo parameter, so the query assumes the text
      // is the account number.
      DataRow drow = myDBSetting.GetFirstDataRow("SELECT CPBlockStatus AS BlockStatus, CPBlockMessage AS BlockMessage FROM CREDITOR WHERE AccNo=?", lookUpEditCreditorCode.Text);
      if (drow != null) {
        // Only a block status of exactly 9 counts as suspended and fills the label with the stored
        // block message. Any other status, or no matching creditor row, hides the label.
        accountSuspended = CYDETOR.Data.Convert.ToInt32(drow["BlockStatus"]) == 9;
        if (accountSuspended) {
          labelAccountSuspended.Text = Localizer.GetString(InvoicingStringId.AccountSuspended, drow["BlockMessage"].ToString());
        }
      }
      labelAccountSuspended.Visible = accountSuspended;

      ReloadInquiryUserControl();

      // The branch address lookup exists only in some setups. When present, it is narrowed to the
      // new creditor's branches.
      if (myBranchAddressLookupEdit != null) {
        myBranchAddressLookupEdit.FilterBranch(lookUpEditCreditorCode.Text);
      }

      AdjustCreditSaleButton();
    }

    /// <summary>
    /// Only edits to ItemCode re-evaluate the serial-number button, using the item code now in the
    /// edited row.
    /// </summary>
    private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e) {
      if (e.Column.FieldName == "ItemCode") {
        DataRow row = gvDetail.GetDataRow(e.RowHandle);
        if (row != null) {
          ToggleSerialNumberButtonVisibility(row["ItemCode"].ToString());
        }
      }
    }

    /// <summary>
    /// Each activation re-reads the AllowDifferentGSTCurrencyRate registry setting and the
    /// item-code input mode, unless mySkipExecuteFormActivated is set.
    /// </summary>
    private void FormCashPurchase_Activated(object sender, EventArgs e) {
      if (mySkipExecuteFormActivated) {
        return;
      }
      myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());

      SetUseLookupEditToInputItemCode();

      // Lookups and landed cost are refreshed only when the form is returning after a
      // deactivation.
      if (myHasDeactivated) {
        RefreshLookupEdit();
        ToggleLandedCost();
      }

      // After a close-and-reuse cycle, the tax type and footer are reinitialised and the flag is
      // reset so this runs once. The focus call is posted with BeginInvoke so it runs after
      // activation completes.
      if (myHasClosed) {
        InitTaxType();
        FooterAdjustment();
        myHasClosed = false;
        BeginInvoke(new MethodInvoker(FocusFirstControl));
      }

      SetCreditorCodeEditable();
    }

    /// <summary>
    /// The unsaved-changes prompt appears only outside view mode, while the form is visible and was
    /// not just saved in KIV. UpdateCurrentRow commits the grid's pending row first so IsModified
    /// can see it.
    /// </summary>
    private void FormCashPurchase_Closing(object sender, CancelEventArgs e) {
      if (myCashPurchase == null) {
        return;
      }

      if (myCashPurchase.Action != Action.View) {
        if (this.Visible && !mySaveInKIV) {
          gridControlDetail.MainView.UpdateCurrentRow();
          if (myCashPurchase.IsModified()) {
            this.Activate();
            DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
            // Yes does not save here; it tells the user to pick a payment type and keeps the form
            // open. No discards and closes. Any other answer keeps the form open.
            if (result == DialogResult.Yes) {
              AppMessage.ShowInformationMessage(Localizer.GetString(CashPurchaseStringId.InfoMessage_SelectPaymentType));
              e.Cancel = true;
            } else if (result == DialogResult.No) {
              e.Cancel = false;
            } else {
              e.Cancel = true;
            }
          }
        }
      }

      // Once closing goes ahead, the OnFormClosed script hook is called on the form's script
      // object and twice on the document's script object. The later call passes the sender and an
      // args object carrying the header panel, detail grid and tab control. Cleanup runs last.
      if (!e.Cancel) {
        FormClosedEventArgs eCloseForm = new FormClosedEventArgs(this, myCashPurchase);
        myScriptObject.RunMethod("OnFormClosed", new Type[] { eCloseForm.GetType() }, new object[] { eCloseForm });
        myCashPurchase.ScriptObject.RunMethod("OnFormClosed", new Type[] { eCloseForm.GetType() }, new object[] { eCloseForm });

        CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase.FormClosedEventArgs eFormClosed = new CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase.FormClosedEventArgs(myCashPurchase, panelHeader, this.gridControlDetail, this.tabControl1);
        myCashPurchase.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), eFormClosed.GetType() }, new object[] { this, eFormClosed });

        Cleanup();
      }
    }

    /// <summary>
    /// Columns listed in myDisplayColumnsHashTable show the raw field text. Columns in
    /// myNoCustomDrawCellColumnsHashTable stop there and get no font-style drawing.
    /// </summary>
    private void gvDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
      DataRow row = gvDetail.GetDataRow(e.RowHandle);
      if (row == null) {
        return;
      }
      if (myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName)) {
        e.DisplayText = row[e.Column.FieldName].ToString();
      }

      if (myNoCustomDrawCellColumnsHashTable.ContainsKey(e.Column.FieldName)) return;

      try {
        if (row != null) {
          myCashPurchaseCommand.DrawFontStyle(row, false, (decimal)myCashPurchase.CurrencyRate, e);
          // While detail buttons are shown, the ItemCode cell of a row with a blank PackageDocKey
          // has its expand button rectangle cleared. Only package rows keep the expander.
          if (e.Column.FieldName == "ItemCode") {
            if (row["PackageDocKey"].ToString().Trim().Length == 0 && gvDetail.OptionsView.ShowDetailButtons) {
              (e.Cell as GridCellInfo).CellButtonRect = System.Drawing.Rectangle.Empty;
            }
          }
        }
      } catch (AppException ex) {
        AppMessage.ShowErrorMessage(this, ex.Message);
      }
    }

    /// <summary>
    /// Inserting a row before the focused one runs through ExecuteWithPauseUndo.
    /// </summary>
    private void sbtnInsertBefore_Click(object sender, EventArgs e) {
      ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBeforeRow));
    }

    /// <summary>
    /// Ctrl+Shift+M, E, N and H switch tabs and focus their main control, even in view mode. In
    /// edit mode, plain keys fire the payment and search buttons, other modifier combinations fire
    /// grid and layout buttons, and each only while its button is visible (and usually enabled). In
    /// view mode, F2 and Delete map to Edit and Delete without checking modifiers.
    /// </summary>
    private void FormCashPurchase_KeyDown(object sender, KeyEventArgs e) {
      if (myCashPurchase == null) {
        return;
      }
      if (e.Shift && e.Control) {
        if (e.KeyCode == Keys.M) {
          if (tabControl1.SelectedTabPage != tabPageMain) {
            tabControl1.SelectedTabPage = tabPageMain;
          }
          gridControlDetail.Focus();
          e.Handled = true;
        } else if (e.KeyCode == Keys.E) {
          if (tabControl1.SelectedTabPage != tabPageExtLink) {
            tabControl1.SelectedTabPage = tabPageExtLink;
          }
          this.externalLinkBox1.Focus();
          e.Handled = true;
        } else if (e.KeyCode == Keys.N) {
          if (tabControl1.SelectedTabPage != tabPageNote) {
            tabControl1.SelectedTabPage = tabPageNote;
          }
          memoEditNote.Focus();
          e.Handled = true;
        } else if (e.KeyCode == Keys.H) {
          if (tabControl1.SelectedTabPage != tabPageMoreHeader) {
            tabControl1.SelectedTabPage = tabPageMoreHeader;
          }
          mruEditDescription.Focus();
          e.Handled = true;
        }
      } else if (myCashPurchase.Action != Action.View) {
        if (!e.Shift && !e.Control && !e.Alt) {
          // F3 has its own if statement. F5, F7 and F8 form one chain, so at most one of them
          // fires per key press.
          if (e.KeyCode == Keys.F3 && sbtnCash.Visible) {
            sbtnCash.PerformClick();
            e.Handled = true;
          }
          if (e.KeyCode == Keys.F5 && sbtnCredit.Visible) {
            sbtnCredit.PerformClick();
            e.Handled = true;
          } else if (e.KeyCode == Keys.F7 && sbtnCreditCard.Visible) {
            sbtnCreditCard.PerformClick();
            e.Handled = true;
          } else if (e.KeyCode == Keys.F8 && sbtnMulti.Visible) {
            sbtnMulti.PerformClick();
            e.Handled = true;
          }

          if (e.KeyCode == Keys.Insert) {
            AddNewDetail();
            e.Handled = true;
          } else if (e.KeyCode == Keys.F9 && sbtnItemSearch.Enabled && sbtnItemSearch.Visible) {
            sbtnItemSearch.PerformClick();
            e.Handled = true;
          } else if (e.KeyCode == Keys.F12 && sbtnRangeSet.Enabled && sbtnRangeSet.Visible) {
            sbtnRangeSet.PerformClick();
            e.Handled = true;
          } else if (e.KeyCode == Keys.F6) {
            // F6 climbs the parent chain from the active control. With focus outside every tab
            // page (the header), it moves into the selected tab's main control; from inside a tab
            // page it returns to the creditor lookup.
            Control c = this.ActiveControl;
            while (c != null && !(c is XtraTabPage)) {
              c = c.Parent;
            }
            if (c == null) {
              if (tabControl1.SelectedTabPage == tabPageMain) {
                if (gridControlDetail.CanFocus) gridControlDetail.Focus();
              } else if (tabControl1.SelectedTabPage == tabPageExtLink) {
                if (this.externalLinkBox1.CanFocus) this.externalLinkBox1.Focus();
              } else if (tabControl1.SelectedTabPage == tabPageMoreHeader) {
                if (mruEditDescription.CanFocus) mruEditDescription.Focus();
              } else {
                if (memoEditNote.CanFocus) memoEditNote.Focus();
              }
            } else {
              if (lookUpEditCreditorCode.CanFocus) lookUpEditCreditorCode.Focus();
            }
          }
        } else if (e.Control && e.Alt) {//Ctrl + Alt
          if (e.KeyCode == Keys.A) {
            gvDetail.SelectAll();
            gridControlDetail.Focus();
            e.Handled = true;
          }
        } else if (e.Alt && e.Shift) {
          if (e.KeyCode == Keys.Up) {
            if (sbtnUp.Enabled && sbtnUp.Visible) {
              sbtnUp.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.Down) {
            if (sbtnDown.Enabled && sbtnDown.Visible) {
              sbtnDown.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.Left) {
            if (sbtnLeftIndent.Enabled && sbtnLeftIndent.Visible) {
              sbtnLeftIndent.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.Right) {
            if (sbtnRightIndent.Enabled && sbtnRightIndent.Visible) {
              sbtnRightIndent.PerformClick();
              e.Handled = true;
            }
          }
        } else if (e.Control) {
          if (e.KeyCode == Keys.Delete) {
            if (sbtnDeleteDTL.Enabled && sbtnDeleteDTL.Visible) {
              sbtnDeleteDTL.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.Insert) {
            InsertDetailBeforeRow();
            gridControlDetail.Focus();
            e.Handled = true;
          } else if (e.KeyCode == Keys.Z) {
            if (sbtnUndo.Enabled && sbtnUndo.Visible) {
              sbtnUndo.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.F) {
            // Ctrl+F opens the further-description editor directly. The handler never reads its
            // event args, so null is passed.
            repItemBtnEdt_FurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
            e.Handled = true;
          } else if (e.KeyCode == Keys.D1) {
            if (sbtnShowInstantInfo.Visible && sbtnShowInstantInfo.Enabled) {
              sbtnShowInstantInfo.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.D2) {
            if (sbtnFontStyle.Enabled && sbtnFontStyle.Visible) {
              sbtnFontStyle.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.D4) {
            if (sbtnDiscount.Enabled && sbtnDiscount.Visible) {
              sbtnDiscount.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.D3) {
            if (sbtnGroupTotal.Enabled && sbtnGroupTotal.Visible) {
              sbtnGroupTotal.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.F9) {
            if (sbtnFindCreditor.Enabled && sbtnFindCreditor.Visible) {
              sbtnFindCreditor.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.P) {
            if (sbtnItemPackage.Enabled && sbtnItemPackage.Visible) {
              sbtnItemPackage.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.S) {
            if (sbtnSerialNo.Enabled && sbtnSerialNo.Visible) {
              sbtnSerialNo.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.L) {
            if (sbtnLandedCost.Enabled && sbtnLandedCost.Visible) {
              sbtnLandedCost.PerformClick();
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.Left) {
            // Ctrl+Left and Ctrl+Right collapse or expand the package sub-rows (relation 0) of the
            // focused row. Negative row handles, such as the new-item row, are ignored.
            if (myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0) {
              gvDetail.CollapseMasterRow(gvDetail.FocusedRowHandle, 0);
              e.Handled = true;
            }
          } else if (e.KeyCode == Keys.Right) {
            if (myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0) {
              gvDetail.ExpandMasterRow(gvDetail.FocusedRowHandle, 0);
              e.Handled = true;
            }
          }
        }
      } else {//View Action
        if (e.KeyCode == Keys.F2) {
          if (sbtnEdit.Enabled && sbtnEdit.Visible) {
            sbtnEdit.PerformClick();
            e.Handled = true;
          }
        } else if (e.KeyCode == Keys.Delete) {
          if (sbtnDelete.Enabled && sbtnDelete.Visible) {
            sbtnDelete.PerformClick();
            e.Handled = true;
          }
        }
      }
    }

    /// <summary>
    /// Cancel goes through Close, so the Closing handler's unsaved-changes prompt still applies.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e) {
      this.Close();
    }

    /// <summary>
    /// Opens the rich-text editor on FurtherDescription, read-only in view mode. For a focused
    /// package-detail row, its DtlKey is mapped to the row index in the package table. Otherwise
    /// the main grid's data-source index into DataViewDetail is used. A negative index opens
    /// nothing.
    /// </summary>
    private void repItemBtnEdt_FurtherDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
      if (!EndGridEdit()) {
        return;
      }

      bool canEdit = myCashPurchase.Action != Action.View;
      GridView focusedView = gridControlDetail.FocusedView as GridView;
      if (focusedView == null) {
        return;
      }

      if (focusedView.Name == gvPackageDetail.Name && myIsItemPackageEnable) {
        DataRow row = focusedView.GetDataRow(focusedView.FocusedRowHandle);
        if (row == null) {
          return;
        }
        int dataSourceIndex = CommonFunction.GetDataSourceRowIndexByDtlKey(myCashPurchase.DataTablePackageDetail, CYDETOR.Data.Convert.ToInt64(row["DtlKey"]));
        if (dataSourceIndex < 0) return;
        using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor f = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, myCashPurchase.DataTablePackageDetail, dataSourceIndex, "FurtherDescription", "Further Description", canEdit)) {
          f.ShowDialog(this);
        }
      } else {
        int dataSourceIndex = gvDetail.GetDataSourceRowIndex(gvDetail.FocusedRowHandle);
        if (dataSourceIndex < 0) return;
        using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor f = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, myCashPurchase.DataViewDetail, dataSourceIndex, "FurtherDescription", "Further Description", canEdit)) {
          f.ShowDialog(this);
        }
      }
    }

    /// <summary>
    /// Any change to the save-and-new check box is stored at once in the local settings.
    /// </summary>
    private void chkedtSaveNew_CheckedChanged(object sender, EventArgs e) {
      SaveLocalSetting();
    }
    #endregion
  }
}
