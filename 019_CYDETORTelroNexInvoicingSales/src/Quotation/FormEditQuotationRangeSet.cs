/*
 * A modal dialog copies chosen header values (ship-via, shipping info, references, remarks,
 * validity and terms) onto every selected row of a grid bound to a DataTable. RangeSet creates the
 * form and limits each text editor's length from the matching column. It fills the editors from
 * the focused row and shows the selected-row count. After OK, it writes only the checked fields
 * into each selected row. The form's controls are the only state shared with the caller: each
 * Select property reads a checkbox, and each value property reads or writes one editor's
 * EditValue.
 */
#region UsingDirectives

using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.XtraUtils;

using DevExpress.XtraEditors;
using CYDETOR.TelroNex.UDF;

#endregion UsingDirectives

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation {
  public partial class FormEditQuotationRangeSet : DevExpress.XtraEditors.XtraForm {
    /// <summary>
    /// The grid's DataSource must be a DataTable, or the cast throws. The using block disposes the
    /// form after the dialog closes, whether or not the user pressed OK.
    /// </summary>
    public static void RangeSet(IWin32Window owner, DevExpress.XtraGrid.Views.Grid.GridView gridView, DBSetting dbSetting, CYDETOR.Application.FillRowValueDelegate fillRowValueDelegate) {
      using (FormEditQuotationRangeSet form = new FormEditQuotationRangeSet(dbSetting)) {
        foreach (DataColumn column in ((DataTable)gridView.GridControl.DataSource).Columns) {
          // Columns whose MaxLength is 0 are skipped, so their editors keep the length set by the
          // designer.
          if (column.MaxLength == 0)
            continue;
          // Column names are matched ignoring case, so "remark1" sets edtRemark1. ShipVia has no
          // branch because it uses a lookup editor rather than a text editor.
          if (string.Compare(column.ColumnName, "ShipInfo", true) == 0)
            form.edtShippingInfo.Properties.MaxLength = column.MaxLength;
          else if (string.Compare(column.ColumnName, "Ref", true) == 0)
            form.edtRef.Properties.MaxLength = column.MaxLength;
          else if (string.Compare(column.ColumnName, "RefDocNo", true) == 0)
            form.edtRefDocNo.Properties.MaxLength = column.MaxLength;
          else if (string.Compare(column.ColumnName, "Remark1", true) == 0)
            form.edtRemark1.Properties.MaxLength = column.MaxLength;
          else if (string.Compare(column.ColumnName, "Remark2", true) == 0)
            form.edtRemark2.Properties.MaxLength = column.MaxLength;
          else if (string.Compare(column.ColumnName, "Remark3", true) == 0)
            form.edtRemark3.Properties.MaxLength = column.MaxLength;
          else if (string.Compare(column.ColumnName, "Remark4", true) == 0)
            form.edtRemark4.Properties.MaxLength = column.MaxLength;
          else if( string.Compare( column.ColumnName, "Validity", true ) == 0 )
            form.edtValidity.Properties.MaxLength = column.MaxLength;
          else if( string.Compare( column.ColumnName, "PaymentTerm", true ) == 0 )
            form.edtPaymentTerm.Properties.MaxLength = column.MaxLength;
          else if( string.Compare( column.ColumnName, "DeliveryTerm", true ) == 0 )
            form.edtDeliveryTerm.Properties.MaxLength = column.MaxLength;
          else if( string.Compare( column.ColumnName, "YourRef", true ) == 0 )
            form.edtYourRef.Properties.MaxLength = column.MaxLength;
          else if( string.Compare( column.ColumnName, "CC", true ) == 0 )
            form.edtCC.Properties.MaxLength = column.MaxLength;
        }
        // The editors are pre-filled from the focused row only, which can differ from the selected
        // rows. When GetDataRow returns null, the editors keep their defaults. Indexing by name
        // requires all thirteen columns to exist in the table.
        DataRow focusedRow = gridView.GetDataRow(gridView.FocusedRowHandle);
        if (focusedRow != null) {
          form.ShipVia = focusedRow["ShipVia"];
          form.ShippingInfo = focusedRow["ShipInfo"];
          form.Ref = focusedRow["Ref"];
          form.RefDocNo = focusedRow["RefDocNo"];
          form.Remark1 = focusedRow["Remark1"];
          form.Remark2 = focusedRow["Remark2"];
          form.Remark3 = focusedRow["Remark3"];
          form.Remark4 = focusedRow["Remark4"];
          form.Validity = focusedRow["Validity"];
          form.PaymentTerm = focusedRow["PaymentTerm"];
          form.DeliveryTerm = focusedRow["DeliveryTerm"];
          form.YourRef = focusedRow["YourRef"];
          form.CC = focusedRow["CC"];
        }    
        // The label shows SelectedRowsCount, the same set of rows that GetSelectedRows returns
        // below.
        form.SetTotalRowsAffected(gridView.SelectedRowsCount);
        // Any result other than OK skips all writes, so cancelling leaves every row untouched.
        if (form.ShowDialog(owner) == DialogResult.OK) {
          int[] rows = gridView.GetSelectedRows();
          // Two passes size the array exactly and then fill it. The second pass must test the
          // checkboxes in the same order as the first, or the index could run past the end.
          // Example: if only ShipVia and Remark2 are checked, columnCount becomes 2 and
          // columnNames is {"ShipVia", "Remark2"}.
          int columnCount = 0;
          if (form.SelectShipVia) columnCount++;
          if (form.SelectShippingInfo) columnCount++;
          if (form.SelectRef) columnCount++;
          if (form.SelectRefDocNo) columnCount++;
          if (form.SelectRemark1) columnCount++;
          if (form.SelectRemark2) columnCount++;
          if (form.SelectRemark3) columnCount++;
          if (form.SelectRemark4) columnCount++;
          if (form.SelectValidity) columnCount++;
          if (form.SelectPaymentTerm) columnCount++;
          if (form.SelectDeliveryTerm) columnCount++;
          if (form.SelectYourRef) columnCount++;
          if (form.SelectCC) columnCount++;
          string[] columnNames = new string[columnCount];
          columnCount = 0;
          if (form.SelectShipVia) columnNames[columnCount++] = "ShipVia";
          if (form.SelectShippingInfo) columnNames[columnCount++] = "ShipInfo";
          if (form.SelectRef) columnNames[columnCount++] = "Ref";
          if (form.SelectRefDocNo) columnNames[columnCount++] = "RefDocNo";
          if (form.SelectRemark1) columnNames[columnCount++] = "Remark1";
          if (form.SelectRemark2) columnNames[columnCount++] = "Remark2";
          if (form.SelectRemark3) columnNames[columnCount++] = "Remark3";
          if (form.SelectRemark4) columnNames[columnCount++] = "Remark4";
          if( form.SelectValidity ) columnNames[columnCount++] = "Validity";
          if( form.SelectPaymentTerm ) columnNames[columnCount++] = "PaymentTerm";
          if( form.SelectDeliveryTerm ) columnNames[columnCount++] = "DeliveryTerm";
          if( form.SelectYourRef ) columnNames[columnCount++] = "YourRef";
          if( form.SelectCC ) columnNames[columnCount++] = "CC";

          // BeginDataUpdate holds back grid refreshes while many rows change. The finally block
          // releases it even if a column assignment throws partway through.
          gridView.BeginDataUpdate();
          try {
            foreach (int row in rows) {
              // Rows with no DataRow behind them, where GetDataRow returns null, are skipped.
              DataRow dataRow = gridView.GetDataRow(row);
              if (dataRow != null) {
                if (form.SelectShipVia) dataRow["ShipVia"] = form.ShipVia;
                if (form.SelectShippingInfo) dataRow["ShipInfo"] = form.ShippingInfo;
                if (form.SelectRef) dataRow["Ref"] = form.Ref;
                if (form.SelectRefDocNo) dataRow["RefDocNo"] = form.RefDocNo;
                if (form.SelectRemark1) dataRow["Remark1"] = form.Remark1;
                if (form.SelectRemark2) dataRow["Remark2"] = form.Remark2;
                if (form.SelectRemark3) dataRow["Remark3"] = form.Remark3;
                if (form.SelectRemark4) dataRow["Remark4"] = form.Remark4;
                if( form.SelectValidity ) dataRow["Validity"] = form.Validity;
                if( form.SelectPaymentTerm ) dataRow["PaymentTerm"] = form.PaymentTerm;
                if( form.SelectDeliveryTerm ) dataRow["DeliveryTerm"] = form.DeliveryTerm;
                if( form.SelectYourRef ) dataRow["YourRef"] = form.YourRef;
                if( form.SelectCC ) dataRow["CC"] = form.CC;
                // The delegate receives the row together with the names of the columns just
                // written. It still runs when no box was checked, in which case the array is
                // empty.
                if (fillRowValueDelegate != null)
                  fillRowValueDelegate(dataRow, columnNames);
                // EndEdit commits the row's pending changes one row at a time, so an exception on
                // a later row leaves the earlier rows already committed.
                dataRow.EndEdit();
              }
            }
          }
          finally {
            gridView.EndDataUpdate();
          }
        }
      }
    }

    /// <summary>
    /// This is kept for the Load handler, which builds the ship-via lookup from it.
    /// </summary>
    private CYDETOR.Data.DBSetting myDBSetting;

    /// <summary>
    /// InitializeComponent must run first, because everything after it works on the controls it
    /// creates.
    /// </summary>
    public FormEditQuotationRangeSet(CYDETOR.Data.DBSetting dbSetting) {
      InitializeComponent();
      this.AfterInitializeComponent();
      this.Icon = CYDETOR.TelroNex.Application.Icon;
      myDBSetting = dbSetting;
    }

    /// <summary>
    /// This runs when ShowDialog first shows the form. That happens after RangeSet has already
    /// assigned ShipVia, so the lookup's list is built after its EditValue is set.
    /// </summary>
    private void FormEditInvoiceRangeSet_Load(object sender, EventArgs e) {
      DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(lkEdtShipVia.Properties, myDBSetting);
    }


    /// <summary>
    /// The count is turned into a string and passed into the localized message text.
    /// </summary>
    public void SetTotalRowsAffected(int row) {
      lblAffectedRows.Text = Localizer.GetString(QuotationStringId.ErrorMessage_AffectedRows, row.ToString());
    }

    /// <summary>
    /// Each Select property reports whether its checkbox is ticked. RangeSet reads each property
    /// twice: once to count and name the columns, and once to write the values.
    /// </summary>
    public bool SelectShipVia { get { return ckEdtShipVia.Checked; } }
    public bool SelectShippingInfo { get { return ckEdtShippingInfo.Checked; } }
    public bool SelectRef { get { return ckEdtRef.Checked; } }
    public bool SelectRefDocNo { get { return ckEdtRefDocNo.Checked; } }
    public bool SelectRemark1 { get { return ckEdtRemark1.Checked; } }
    public bool SelectRemark2 { get { return ckEdtRemark2.Checked; } }
    public bool SelectRemark3 { get { return ckEdtRemark3.Checked; } }
    public bool SelectRemark4 { get { return ckEdtRemark4.Checked; } }
    public bool SelectValidity { get { return ckEdtValidity.Checked; } }
    public bool SelectPaymentTerm { get { return ckEdtPaymentTerm.Checked; } }
    public bool SelectDeliveryTerm { get { return ckEdtDeliveryTerm.Checked; } }
    public bool SelectYourRef { get { return ckEdtYourRef.Checked; } }
    public bool SelectCC { get { return ckEdtCC.Checked; } }

    /// <summary>
    /// Each value property passes its editor's EditValue as a plain object with no conversion.
    /// Whatever the row held goes into the editor, and whatever the editor holds goes back into the
    /// row.
    /// </summary>
    public object ShipVia { get { return lkEdtShipVia.EditValue; } set { lkEdtShipVia.EditValue = value; } }
    public object ShippingInfo { get { return edtShippingInfo.EditValue; } set { edtShippingInfo.EditValue = value; } }
    public object Ref { get { return edtRef.EditValue; } set { edtRef.EditValue = value; } }
    public object RefDocNo { get { return edtRefDocNo.EditValue; } set { edtRefDocNo.EditValue = value; } }
    public object Remark1 { get { return edtRemark1.EditValue; } set { edtRemark1.EditValue = value; } }
    public object Remark2 { get { return edtRemark2.EditValue; } set { edtRemark2.EditValue = value; } }
    public object Remark3 { get { return edtRemark3.EditValue; } set { edtRemark3.EditValue = value; } }
    public object Remark4 { get { return edtRemark4.EditValue; } set { edtRemark4.EditValue = value; } }
    public object Validity { get { return edtValidity.EditValue; } set { edtValidity.EditValue = value; } }
    public object PaymentTerm { get { return edtPaymentTerm.EditValue; } set { edtPaymentTerm.EditValue = value; } }
    public object DeliveryTerm { get { return edtDeliveryTerm.EditValue; } set { edtDeliveryTerm.EditValue = value; } }
    public object YourRef { get { return edtYourRef.EditValue; } set { edtYourRef.EditValue = value; } }
    public object CC { get { return edtCC.EditValue; } set { edtCC.EditValue = value; } }
  }
}
