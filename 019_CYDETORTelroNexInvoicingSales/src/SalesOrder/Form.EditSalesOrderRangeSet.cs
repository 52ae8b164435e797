/*
 * Lets the user set shipping, reference and remark fields on every selected row of a sales order
 * grid at once. RangeSet creates the dialog, limits each text editor to its DataTable column's
 * MaxLength, and fills the editors from the focused row. It then shows how many rows are selected
 * and opens the dialog modally. On OK, only the fields whose check boxes are ticked are written
 * into each selected DataRow, and the optional delegate is told which columns changed before the
 * edit is ended. The ship-via lookup list is built from the stored DBSetting when the form loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    public partial class FormEditSalesOrderRangeSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set by the constructor and read only in the Load handler to build the ship-via lookup.
        /// </summary>
        DBSetting myDBSetting;

        /// <summary>
        /// The grid's DataSource must be a DataTable, because the cast below throws for any other
        /// source. If the dialog is cancelled, no row is touched.
        /// </summary>
        public static void RangeSet(IWin32Window owner, GridView gridView, DBSetting dbSetting, CYDETOR.Application.FillRowValueDelegate fillRowValueDelegate)
        {
            using (FormEditSalesOrderRangeSet frm = new FormEditSalesOrderRangeSet(dbSetting))
            {

                foreach (DataColumn dc in ((DataTable)gridView.GridControl.DataSource).Columns)
                {
                    // A column whose MaxLength is 0 leaves the matching editor's length limit as
                    // designed.
                    if (dc.MaxLength == 0)
                        continue;

                    // Column names are matched case-insensitively. For example, a "shipinfo"
                    // column with MaxLength 40 caps edtShippingInfo at 40 characters. ShipVia is a
                    // lookup, so it gets no length cap here.
                    if (String.Compare(dc.ColumnName, "ShipInfo", true) == 0)
                        frm.edtShippingInfo.Properties.MaxLength = dc.MaxLength;
                    else if (String.Compare(dc.ColumnName, "Ref", true) == 0)
                        frm.edtRef.Properties.MaxLength = dc.MaxLength;
                    else if (String.Compare(dc.ColumnName, "RefDocNo", true) == 0)
                        frm.edtRefDocNo.Properties.MaxLength = dc.MaxLength;
                    else if (String.Compare(dc.ColumnName, "Remark1", true) == 0)
                        frm.edtRemark1.Properties.MaxLength = dc.MaxLength;
                    else if (String.Compare(dc.ColumnName, "Remark2", true) == 0)
                        frm.edtRemark2.Properties.MaxLength = dc.MaxLength;
                    else if (String.Compare(dc.ColumnName, "Remark3", true) == 0)
                        frm.edtRemark3.Properties.MaxLength = dc.MaxLength;
                    else if (String.Compare(dc.ColumnName, "Remark4", true) == 0)
                        frm.edtRemark4.Properties.MaxLength = dc.MaxLength;
                }

                // When no data row has focus, GetDataRow returns null and the editors keep their
                // designer defaults. Otherwise the focused row must contain all eight columns, or
                // the indexer throws.
                DataRow drFocused = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (drFocused != null)
                {
                    frm.ShipVia = drFocused["ShipVia"];
                    frm.ShippingInfo = drFocused["ShipInfo"];
                    frm.Ref = drFocused["Ref"];
                    frm.RefDocNo = drFocused["RefDocNo"];
                    frm.Remark1 = drFocused["Remark1"];
                    frm.Remark2 = drFocused["Remark2"];
                    frm.Remark3 = drFocused["Remark3"];
                    frm.Remark4 = drFocused["Remark4"];
                }
                
                // The count shown is the number of selected rows, which is the number of rows the
                // OK branch will visit.
                frm.SetTotalRowsAffected(gridView.SelectedRowsCount);
                if (frm.ShowDialog(owner) == DialogResult.OK)
                {
                    // Row handles are captured before any value is written, so the loop works on
                    // the selection as it was when OK was pressed.
                    int[] selectedRows = gridView.GetSelectedRows();
                    // First pass: count the ticked fields so the name array below is sized
                    // exactly.
                    int selectedColumnsCount = 0;
                    if (frm.SelectShipVia)
                        selectedColumnsCount++;
                    if (frm.SelectShippingInfo)
                        selectedColumnsCount++;
                    if (frm.SelectRef)
                        selectedColumnsCount++; 
                    if (frm.SelectRefDocNo)
                        selectedColumnsCount++;
                    if (frm.SelectRemark1)
                        selectedColumnsCount++;
                    if (frm.SelectRemark2)
                        selectedColumnsCount++;
                    if (frm.SelectRemark3)
                        selectedColumnsCount++;
                    if (frm.SelectRemark4)
                        selectedColumnsCount++;
                    string[] propertyNames = new string[selectedColumnsCount];
                    // Second pass: reuse the counter as the write index. For example, if ShipVia
                    // and Remark2 are ticked, the count is 2 and propertyNames becomes
                    // {"ShipVia","Remark2"}, in check-box order. With nothing ticked the array is
                    // empty, yet each row still reaches the delegate and EndEdit.
                    selectedColumnsCount = 0;
                    if (frm.SelectShipVia)
                        propertyNames[selectedColumnsCount++] = "ShipVia";
                    if (frm.SelectShippingInfo)
                        propertyNames[selectedColumnsCount++] = "ShipInfo";
                    if (frm.SelectRef)
                        propertyNames[selectedColumnsCount++] = "Ref";
                    if (frm.SelectRefDocNo)
                        propertyNames[selectedColumnsCount++] = "RefDocNo";
                    if (frm.SelectRemark1)
                        propertyNames[selectedColumnsCount++] = "Remark1";
                    if (frm.SelectRemark2)
                        propertyNames[selectedColumnsCount++] = "Remark2";
                    if (frm.SelectRemark3)
                        propertyNames[selectedColumnsCount++] = "Remark3";
                    if (frm.SelectRemark4)
                        propertyNames[selectedColumnsCount++] = "Remark4";

                    // Suspends the grid's refreshing while many rows change. The finally block
                    // resumes it even if an assignment throws, for example on a value the column
                    // rejects.
                    gridView.BeginDataUpdate();
                    try
                    {
                        foreach (int i in selectedRows)
                        {
                            // Handles that are not data rows give null and are skipped.
                            DataRow dr = gridView.GetDataRow(i);
                            if (dr != null)
                            {
                                if (frm.SelectShipVia)
                                    dr["ShipVia"] = frm.ShipVia;
                                if (frm.SelectShippingInfo)
                                    dr["ShipInfo"] = frm.ShippingInfo;
                                if (frm.SelectRef)
                                    dr["Ref"] = frm.Ref;
                                if (frm.SelectRefDocNo)
                                    dr["RefDocNo"] = frm.RefDocNo;
                                if (frm.SelectRemark1)
                                    dr["Remark1"] = frm.Remark1;
                                if (frm.SelectRemark2)
                                    dr["Remark2"] = frm.Remark2;
                                if (frm.SelectRemark3)
                                    dr["Remark3"] = frm.Remark3;
                                if (frm.SelectRemark4)
                                    dr["Remark4"] = frm.Remark4;

                                // Called after all ticked columns are assigned, so the delegate
                                // sees the row's new values along with the names of the columns
                                // that changed. EndEdit then commits the row's pending edit.
                                if (fillRowValueDelegate != null)
                                    fillRowValueDelegate(dr, propertyNames);
                                dr.EndEdit();
                            }
                        }
                    }
                    finally
                    {
                        gridView.EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// InitializeComponent must run first so the designer-created controls exist before
        /// AfterInitializeComponent and the icon assignment touch the form.
        /// </summary>
        public FormEditSalesOrderRangeSet(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Runs when ShowDialog first shows the form, which is after RangeSet has already put the
        /// focused row's ShipVia into lkEdtShipVia.
        /// </summary>
        private void FormEditInvoiceRangeSet_Load(object sender, EventArgs e)
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(lkEdtShipVia.Properties, myDBSetting);
        }

        /// <summary>
        /// Puts the row count into a localized message for the label.
        /// </summary>
        public void SetTotalRowsAffected(int row)
        {
            lblAffectedRows.Text = Localizer.GetString(SalesOrderStringId.ErrorMessage_AffectedRows, row.ToString());
        }

        /// <summary>
        /// Each Select property reflects one check box. It decides both whether the column is
        /// written and whether its name goes into propertyNames.
        /// </summary>
        public bool SelectShipVia
        {
            get { return ckEdtShipVia.Checked; }
        }

        public bool SelectShippingInfo
        {
            get { return ckEdtShippingInfo.Checked; }
        }

        public bool SelectRef
        {
            get { return ckEdtRef.Checked; }
        }

        public bool SelectRefDocNo
        {
            get { return ckEdtRefDocNo.Checked; }
        }

        public bool SelectRemark1
        {
            get { return ckEdtRemark1.Checked; }
        }

        public bool SelectRemark2
        {
            get { return ckEdtRemark2.Checked; }
        }

        public bool SelectRemark3
        {
            get { return ckEdtRemark3.Checked; }
        }

        public bool SelectRemark4
        {
            get { return ckEdtRemark4.Checked; }
        }

        /// <summary>
        /// The value properties pass the editors' EditValue through as object. A row value such as
        /// DBNull.Value can therefore be assigned directly, and whatever the editor holds is
        /// written back to the row unconverted.
        /// </summary>
        public object ShipVia
        {
            get { return lkEdtShipVia.EditValue; }
            set { lkEdtShipVia.EditValue = value; }
        }

        public object ShippingInfo
        {
            get { return edtShippingInfo.EditValue; }
            set { edtShippingInfo.EditValue = value; }
        }

        public object Ref
        {
            get { return edtRef.EditValue; }
            set { edtRef.EditValue = value; }
        }

        public object RefDocNo
        {
            get { return edtRefDocNo.EditValue; }
            set { edtRefDocNo.EditValue = value; }
        }

        public object Remark1
        {
            get { return edtRemark1.EditValue; }
            set { edtRemark1.EditValue = value; }
        }

        public object Remark2
        {
            get { return edtRemark2.EditValue; }
            set { edtRemark2.EditValue = value; }
        }

        public object Remark3
        {
            get { return edtRemark3.EditValue; }
            set { edtRemark3.EditValue = value; }
        }

        public object Remark4
        {
            get { return edtRemark4.EditValue; }
            set { edtRemark4.EditValue = value; }
        }
    }
}
