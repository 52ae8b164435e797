/*
 * Restricts the AP payment edit form according to the user's payment edit and knock-off access
 * rights. It opens the withholding tax dialog for the focused payment detail row. It also rebuilds
 * the knock-off document grid from fresh creditor data without losing what the user had entered.
 * The refresh reads the original versions of rows in APPaymentKnockOffTable to restore amounts
 * already saved against this payment, then reapplies selections from the grid's previous table
 * where they still fit. Unapplied amount updates are switched off while the table is rebuilt.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.Data;
using CYDETOR.TelroNex.WithholdingTax;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using CYDETOR.XtraUtils;
using System.Collections;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
	public partial class FormAPPaymentEdit : DevExpress.XtraEditors.XtraForm
	{
    /// <summary>
    /// With both rights nothing is locked. With edit only, the knock-off grid is locked. With
    /// knock-off only, every control except the knock-off grid is locked and the search and grid
    /// buttons are hidden. With neither right this method changes no control.
    /// </summary>
    private void SetupControls()
    {
      bool hasPaymentEditRight = myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_EDIT", false);
      bool hasPaymentSettlementRight = myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_KNOCK_OFF", false);

      if (hasPaymentEditRight && hasPaymentSettlementRight)
        return;

      if (hasPaymentEditRight)
      {
        SetReadOnly(gridControl2, null);
        return;
      }
      if (hasPaymentSettlementRight)
      {
        searchButton.Enabled = false;

        panelGridButtons.Visible = false; 

        simpleButtonChangeLocalPayment.Visible = false;

        SetReadOnly(this, gridControl2);
        return;
      }
    }

    /// <summary>
    /// Walks the control tree and skips excludeControl with its whole subtree. Editors get
    /// Properties.ReadOnly, and grids with a GridView get every column locked. Other controls get a
    /// bool ReadOnly property set by reflection, with setter exceptions ignored. Only controls
    /// without such a property are descended into.
    /// </summary>
    private static void SetReadOnly(System.Windows.Forms.Control control, System.Windows.Forms.Control excludeControl)
    {
      if (control == excludeControl)
        return;

      if (control is DevExpress.XtraEditors.BaseEdit)
      {
        ((DevExpress.XtraEditors.BaseEdit)control).Properties.ReadOnly = true;
        return;
      }
      if (control is DevExpress.XtraGrid.GridControl)
      {
        DevExpress.XtraGrid.GridControl grid = (DevExpress.XtraGrid.GridControl) control;
        if (grid.MainView is DevExpress.XtraGrid.Views.Grid.GridView)
        {
          foreach (DevExpress.XtraGrid.Columns.GridColumn column in ((DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView).Columns)
          {
            column.OptionsColumn.ReadOnly = true;
          }
        }
      }
      else
      {
        System.Reflection.PropertyInfo prop = control.GetType().GetProperty("ReadOnly", typeof(bool));
        if (prop != null)
        {
          try
          {
            prop.SetValue(control, true, null);
          }
          catch (Exception)
          {
          }
        }
        else
        {
          if (control.Controls.Count > 0)
          {
            foreach (System.Windows.Forms.Control childControl in control.Controls)
            {
              SetReadOnly(childControl, excludeControl);
            }
          }
        }
      }
    }

    private void gridView1_DoubleClick(object sender, EventArgs e)
    {
      // Acts only when myMouseDownHelper recorded a left button press, so other buttons do not
      // open the dialog.
      if (!myMouseDownHelper.IsLeftMouseDown)
        return;
      
      GridHitInfo info = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridView1);

      // Opens the dialog only for a double-click on a data row while the WithholdingTax column is
      // focused.
      if (info.InRow && (gridView1.FocusedColumn.FieldName == "WithholdingTax"))
      {
        GoToWithholdingTaxDetail();
      }
    }

    private void repositoryItemButtonEditWithholdingTaxDetail_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      GoToWithholdingTaxDetail();
    }

    private void GoToWithholdingTaxDetail()
    {
      CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
      int focusedHandle = gridView1.FocusedRowHandle;
      // The row handle and the data source index differ once the grid is sorted or grouped, so
      // both are taken from the same focused handle.
      int focusedIndex = gridView1.GetDataSourceRowIndex(focusedHandle);
      DataRow row = gridView1.GetDataRow(focusedHandle);
      if (row == null)
        return;

      long parentDtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
      // Edit mode is passed for every form action except View.
      bool editMode = (this.myFormAction != APPaymentFormAction.View);

      using (FormWithholdingTaxDocument form = new FormWithholdingTaxDocument(myDBSetting, WithholdingTaxReceiptPayment.Payment, parentDtlKey, 
        myPayment.APPaymentDTLTable, myPayment.WithholdingTaxDocDTLTable, focusedIndex, editMode))
      {
        // The dialog calls back through this handler to create new withholding tax detail rows on
        // the payment.
        form.AddWithholdingTaxCodeEvent += new AddWithholdingTaxCodeEventHandler(AddWithholdingTaxCode);
        form.ShowDialog(this);
      }
    }

    private long AddWithholdingTaxCode(long parentDtlKey)
    {
      // Returns the key of the withholding tax detail row that the payment creates under
      // parentDtlKey.
      return myPayment.NewWithholdingTaxDetail(parentDtlKey).TaxDocDtlKey;
    }

    private void barSubItem3_Popup(object sender, EventArgs e)
    {
      // Refreshing would rewrite knock-off amounts, so the menu item is disabled in View mode.
      this.barButtonItemRefreshKnockOffDetails.Enabled = (this.myFormAction != APPaymentFormAction.View);
    }

    private void barButtonItemRefreshKnockOffDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (this.gridControl2.DataSource != null && this.myFormAction != APPaymentFormAction.View)
      {
        // Keeps the currently bound table so the user's selections can be reapplied after
        // ShowKnockOffDocuments binds a new one, which the second read of DataSource below
        // expects.
        DataTable selectedDocTable = (DataTable) this.gridControl2.DataSource;
        string creditorCode = this.lookUpEditCreditorCode.EditValue.ToString();

        APPaymentCreditorData creditor = APPaymentDataAccess.Create(this.myDBSetting).GetCreditorData(creditorCode, this.myPayment.DocKey);
        
        this.ShowKnockOffDocuments(creditor);

        DataTable dtKnockOffDoc = (DataTable)this.gridControl2.DataSource;
        this.gridControl2.DataSource = null;

        this.DisableUpdateUnappliedAmt();

        Hashtable htOrgKnockOffDocKey = new Hashtable();
        // OriginalRows with the Original version gives the knock-offs as they were loaded,
        // including rows deleted since. Only the first row for each KnockOffDocKey is kept.
        DataRow[] rowArray = this.myPayment.APPaymentKnockOffTable.Select("", "", DataViewRowState.OriginalRows);
        foreach (DataRow row in rowArray)
        {
          long knockOffDocKey = CYDETOR.Data.Convert.ToInt64(row["KnockOffDocKey", DataRowVersion.Original]);
          if (!htOrgKnockOffDocKey.Contains(knockOffDocKey))
          {
            htOrgKnockOffDocKey[knockOffDocKey] = row;
          }
        }
        
        // Marks documents already knocked off by this payment with their saved amounts.
        // AcceptChanges then makes these values the rows' original version.
        foreach (DataRow row in dtKnockOffDoc.Rows)
        {
          long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
          if (htOrgKnockOffDocKey.Contains(docKey))
          {
            DataRow orgRow = (DataRow) htOrgKnockOffDocKey[docKey];
            row["PaidAmt"] = orgRow["Amount", DataRowVersion.Original];
            row["DiscountAmt"] = orgRow["DiscountAmt", DataRowVersion.Original];
            row["Select"] = true;
            row["GainLossDate"] = orgRow["GainLossDate", DataRowVersion.Original];
          }
        }

        dtKnockOffDoc.AcceptChanges();

        // The current values are then cleared, and the saved amounts are added back to the
        // outstanding balance. Example: OrgOutstanding 300, saved Amount 200 and DiscountAmt 10
        // give Outstanding 510.
        foreach (DataRow row in dtKnockOffDoc.Rows)
        {
          long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
          if (htOrgKnockOffDocKey.Contains(docKey))
          {
            DataRow orgRow = (DataRow)htOrgKnockOffDocKey[docKey];
            row["Outstanding"] = CYDETOR.Data.Convert.ToDecimal(row["OrgOutstanding"]) + CYDETOR.Data.Convert.ToDecimal(orgRow["Amount", DataRowVersion.Original]) + CYDETOR.Data.Convert.ToDecimal(orgRow["DiscountAmt", DataRowVersion.Original]);
            
            row["PaidAmt"] = 0;
            row["DiscountAmt"] = 0;
            row["Select"] = false;
            row["GainLossDate"] = System.DBNull.Value;
          }
        }
        
        // Indexes the new rows by DocKey, keeping the first row for each key.
        Hashtable htDocKey = new Hashtable();
        foreach (DataRow row in dtKnockOffDoc.Rows)
        {
          long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
          if (!htDocKey.Contains(docKey))
          {
            htDocKey[docKey] = row;
          }
        }

        foreach (DataRow selectedDoc in selectedDocTable.Rows)
        {
          // The cast needs Select to hold a bool. A DBNull there would throw.
          if ((bool)selectedDoc["Select"])
          {
            long docKey = CYDETOR.Data.Convert.ToInt64(selectedDoc["DocKey"]);
            if (htDocKey.Contains(docKey))
            {
              DataRow row = (DataRow)htDocKey[docKey];
              // Outstanding is recomputed from OrgOutstanding plus any saved knock-off, as in the
              // earlier pass.
              decimal outstanding = CYDETOR.Data.Convert.ToDecimal(row["OrgOutstanding"]);
              long rowDocKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
              if (htOrgKnockOffDocKey.Contains(rowDocKey))
              {
                DataRow orgRow = (DataRow)htOrgKnockOffDocKey[rowDocKey];
                outstanding += CYDETOR.Data.Convert.ToDecimal(orgRow["Amount", DataRowVersion.Original]) + CYDETOR.Data.Convert.ToDecimal(orgRow["DiscountAmt", DataRowVersion.Original]);
              }
              
              decimal paidAmt = CYDETOR.Data.Convert.ToDecimal(selectedDoc["PaidAmt"]);
              decimal discountAmt = CYDETOR.Data.Convert.ToDecimal(selectedDoc["DiscountAmt"]); 
              // Reapplies a selection only if it pays something and fits the balance. Example:
              // outstanding 510, paid 400 and discount 10 leave 100. Paid 600 is dropped and the
              // row stays unselected.
              if (paidAmt > 0 && ((paidAmt + discountAmt) <= outstanding))
              {
                row["PaidAmt"] = paidAmt;
                row["DiscountAmt"] = discountAmt;
                row["Outstanding"] = outstanding - paidAmt - discountAmt;
                row["Select"] = true;
                row["GainLossDate"] = selectedDoc["GainLossDate"];
              }
            }
          }
        }

        // Updates are switched on again before rebinding, so the unapplied amount is recomputed
        // once from the finished table.
        this.EnableUpdateUnappliedAmt();

        this.gridControl2.DataSource = dtKnockOffDoc;
        this.UpdateUnappliedAmt();
      }
    }

    private void gridView2_ShowCustomizationForm(object sender, EventArgs e)
    {
      // bCustomForm tracks whether the column customization form is open.
      this.bCustomForm = true;
    }

    private void gridView2_HideCustomizationForm(object sender, EventArgs e)
    {
      this.bCustomForm = false;
    }

    private void gridControl2_Resize(object sender, EventArgs e)
    {
      // The embedded navigator is shown only when the grid is taller than 132 pixels.
      gridControl2.UseEmbeddedNavigator = (gridControl2.Height > 132);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The module listener is removed only if one was registered.
        if (myModuleDelegate != null)
        {
          CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
        }
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
	}
}
