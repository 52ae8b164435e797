/*
 * Bulk-edits a set of selected tree-list rows. The static RangeSet opens this dialog prefilled
 * from the focused row and, after OK, copies each ticked field's value into every selected node.
 * Each field pairs a check box, read through a Select property, with an editor whose EditValue a
 * value property reads and writes. On Load the four lookup editors get their lists from the
 * DBSetting given to the constructor. The OK handler keeps the dialog open until at least one box
 * is ticked and every ticked numeric field converts to a decimal.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

#endregion

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
	public partial class FormStockAssemblyRangeSet : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Kept from the constructor only so the Load handler can build the lookup lists.
		/// </summary>
		private DBSetting myDBSetting;

		/// <summary>
		/// Shows the dialog prefilled from the focused row and, on OK, writes each ticked field's
		/// value to every selected node and passes its row and the changed columns to
		/// fillRowValueDelegate.
		/// </summary>
		public static void RangeSet(IWin32Window owner, TreeListNode focusNode, TreeListNodes selectedNodes, DBSetting dbSetting, CYDETOR.Application.FillRowValueDelegate fillRowValueDelegate)
		{
			using (FormStockAssemblyRangeSet frmSet = new FormStockAssemblyRangeSet(dbSetting))
			{
				// With no focused row the editors keep their empty initial values.
				if (focusNode != null)
				{
					frmSet.ItemCode = focusNode["ItemCode"];
                    frmSet.StockLocation = focusNode["Location"];
                    frmSet.ProjNo = focusNode["ProjNo"];
                    frmSet.DeptNo = focusNode["DeptNo"];
                    frmSet.Qty = focusNode["Qty"];
                    frmSet.UnitCost = focusNode["ItemCost"];
                    frmSet.OverheadCost = focusNode["OverheadCost"];
					frmSet.Description = focusNode["Description"];
				}

				// Only the label text is set, through a localized message that embeds the count of
				// selected nodes.
				frmSet.TotalRowsAffected = selectedNodes.Count;
				if (frmSet.ShowDialog(owner) == DialogResult.OK)
				{
					// The columns are found in two passes: first count the ticked flags to size
					// the array, then fill it. Both passes test the flags in the same order, so
					// ticking ItemCode and Qty gives n = 2 and the array {"ItemCode", "Qty"}.
					int n = 0;

                    if (frmSet.SelectItemCode) n++;
                    if (frmSet.SelectDescription) n++;
                    if (frmSet.SelectProjNo) n++;
                    if (frmSet.SelectDeptNo) n++;
                    if (frmSet.SelectQty) n++;
                    if (frmSet.SelectUnitCost) n++;
                    if (frmSet.SelectOverheadCost) n++;
					string[] updateColumns = new string[n];
					n = 0;
					if (frmSet.SelectItemCode) updateColumns[n++] = "ItemCode";                    
                    if (frmSet.SelectDescription) updateColumns[n++] = "Description";
					if (frmSet.SelectProjNo) updateColumns[n++] = "ProjNo";
					if (frmSet.SelectDeptNo) updateColumns[n++] = "DeptNo";
                    if (frmSet.SelectQty) updateColumns[n++] = "Qty";
                    if (frmSet.SelectUnitCost) updateColumns[n++] = "ItemCost";
                    if (frmSet.SelectOverheadCost) updateColumns[n++] = "OverheadCost";

					// Values are written to the node before the delegate runs, so the delegate
					// sees the updated row.
					foreach (TreeListNode node in selectedNodes)
					{
                        if (frmSet.SelectItemCode) node["ItemCode"] = frmSet.ItemCode;
                        if (frmSet.SelectDescription) node["Description"] = frmSet.Description;
                        if (frmSet.SelectLocation) node["Location"] = frmSet.StockLocation;
                        if (frmSet.SelectProjNo) node["ProjNo"] = frmSet.ProjNo;
                        if (frmSet.SelectDeptNo) node["DeptNo"] = frmSet.DeptNo;
                        if (frmSet.SelectQty) node["Qty"] = frmSet.Qty;
                        if (frmSet.SelectUnitCost) node["ItemCost"] = frmSet.UnitCost;
                        if (frmSet.SelectOverheadCost) node["OverheadCost"] = frmSet.OverheadCost;
                        // The delegate gets the DataRow behind the node, reached through the
                        // DataRowView the tree list returns, together with the same column array
                        // for every node.
                        if (fillRowValueDelegate != null)
                            fillRowValueDelegate(((System.Data.DataRowView)node.TreeList.GetDataRecordByNode(node)).Row, updateColumns);
					}
				}
			}
		}

		/// <summary>
		/// InitializeComponent must run first, because the form utility call and every property
		/// below work on the designer-created controls.
		/// </summary>
		public FormStockAssemblyRangeSet(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myDBSetting = dbSetting;
		}

        public bool SelectItemCode
        {
            get { return this.chkEdtItemCode.Checked; }
        }

		public bool SelectLocation
		{
			get { return this.chkEdtLocation.Checked; }
		}

		public bool SelectProjNo
		{
			get { return this.chkEdtProjNo.Checked; }
		}

		public bool SelectDeptNo
		{
			get { return this.chkEdtDeptNo.Checked; }
		}

		public bool SelectQty
		{
			get { return this.chkEdtQty.Checked; }
		}

		public bool SelectUnitCost
		{
			get { return this.chkEdtUnitCost.Checked; }
		}

		public bool SelectOverheadCost
		{
			get { return this.chkEdtOverheadCost.Checked; }
		}

        public bool SelectDescription
        {
            get { return this.chkEdtDescription.Checked; }
        }

        /// <summary>
        /// The value properties pass EditValue through as an untyped object, so whatever the
        /// focused row held goes back into the nodes unchanged.
        /// </summary>
        public object ItemCode
        {
            get { return this.luItemCode.EditValue; }
            set { this.luItemCode.EditValue = value; }
        }

		public object StockLocation
		{
			get { return this.luLocation.EditValue; }
			set { this.luLocation.EditValue = value; }
		}

		public object ProjNo
		{
			get { return this.luProjNo.EditValue; }
			set { this.luProjNo.EditValue = value; }
		}

		public object DeptNo
		{
			get { return this.luDeptNo.EditValue; }
			set { this.luDeptNo.EditValue = value; }
		}

		public object Qty
		{
			get { return this.edtQty.EditValue; }
			set { this.edtQty.EditValue = value; }
		}

		public object UnitCost
		{
			get { return this.edtUnitCost.EditValue; }
			set { this.edtUnitCost.EditValue = value; }
		}

		public object OverheadCost
		{
			get { return this.edtOverheadCost.EditValue; }
			set { this.edtOverheadCost.EditValue = value; }
		}

		public object Description
		{
			get { return this.edtDescription.EditValue; }
			set { this.edtDescription.EditValue = value; }
		}

		/// <summary>
		/// Write-only: the count is never stored, only shown in the label.
		/// </summary>
		public int TotalRowsAffected
		{
			set { this.lblAffectedRows.Text = Localizer.GetString(StockAssemblyStringId.ShowMessage_TotalRowsUpdated, value.ToString()); }
		}

		/// <summary>
		/// Runs when ShowDialog first shows the form, so the lookup lists are built after RangeSet
		/// has already assigned the prefilled values.
		/// </summary>
		private void FormStockDocumentBulkSet_Load(object sender, EventArgs e)
		{
			this.Icon = CYDETOR.TelroNex.Application.Icon;

			ItemLookupEditBuilder.Create().BuildLookupEdit(luItemCode.Properties, myDBSetting);
			new LocationLookupEditBuilder().BuildLookupEdit(luLocation.Properties, myDBSetting);
			new ProjectLookupEditBuilder().BuildLookupEdit(luProjNo.Properties, myDBSetting);
			new DepartmentLookupEditBuilder().BuildLookupEdit(luDeptNo.Properties, myDBSetting);
		}

		private void sbtnOK_Click(object sender, EventArgs e)
		{
			// The designer gives sbtnOK a DialogResult of OK, which would close the form after
			// this click; resetting it to None keeps the dialog open on every failed check, and
			// only the final line allows it to close.
			this.DialogResult = DialogResult.None;

			if (!chkEdtItemCode.Checked && !chkEdtLocation.Checked && !chkEdtProjNo.Checked && !chkEdtDeptNo.Checked && !chkEdtQty.Checked && !chkEdtUnitCost.Checked && !chkEdtOverheadCost.Checked && !chkEdtDescription.Checked)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(StockAssemblyStringId.ErrorMessage_CheckBox));
				chkEdtLocation.Focus();
				return;
			}

			if (chkEdtQty.Checked)
			{
				try
				{
					// The converted value is discarded; the call is only a test, and any exception
					// counts as an invalid quantity.
					CYDETOR.Data.Convert.ToDecimal(edtQty.EditValue);
				}
				catch
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(StockAssemblyStringId.ErrorMessage_InvalidQty));
					edtQty.Focus();
					return;
				}
			}

			if (chkEdtUnitCost.Checked)
			{
				try
				{
					CYDETOR.Data.Convert.ToDecimal(edtUnitCost.EditValue);
				}
				catch
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(StockAssemblyStringId.ErrorMessage_InvalidItemCost));
					edtUnitCost.Focus();
					return;
				}
			}

			if (chkEdtOverheadCost.Checked)
			{
				try
				{
					CYDETOR.Data.Convert.ToDecimal(edtOverheadCost.EditValue);
				}
				catch
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(StockAssemblyStringId.ErrorMessage_InvalidOverheadCost));
					edtOverheadCost.Focus();
					return;
				}
			}

			this.DialogResult = DialogResult.OK;
		}
	}
}
