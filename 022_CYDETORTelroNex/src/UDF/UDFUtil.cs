using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Collections.Generic;

using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.XtraUtils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;



namespace CYDETOR.TelroNex.UDF {
    public class UDFUtil {
        private CYDETOR.Data.DBSetting myDBSetting;

        private class RichTextColumn {
            private CYDETOR.Data.DBSetting myDBSetting;
            private DevExpress.XtraGrid.Columns.GridColumn column;

            public RichTextColumn(CYDETOR.Data.DBSetting dbSetting, DevExpress.XtraGrid.Columns.GridColumn column) {
                this.myDBSetting = dbSetting;
                this.column = column;

                DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit item;
                item = new RepositoryItemButtonEdit();
                item.AutoHeight = false;
                item.Buttons.Clear();
                item.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "BLOB", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null));
                // The cell always shows the literal text "BLOB" instead of the content. With the
                // text editor disabled and the item read-only, the value can only change through
                // the dialog opened by the button.
                item.DisplayFormat.FormatString = "BLOB";
                item.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                item.TextEditStyle = TextEditStyles.DisableTextEditor;
                item.ReadOnly = true;
                item.ButtonClick += this.ButtonClick;
                column.ColumnEdit = item;
                column.View.GridControl.RepositoryItems.Add(item);
            }

            private void ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
                // Pending cell edits are committed first so the dialog shows the current row
                // value. If committing fails, for example because of a validation error, no dialog
                // opens.
                if (!CYDETOR.XtraUtils.GridViewUtils.EndGridViewEdit((DevExpress.XtraGrid.Views.Grid.GridView)column.View)) {
                    return;
                }

                // GetDataRow returns null when the focus is not on a data row, and then nothing
                // happens.
                DataRow dr = column.View.GetDataRow(column.View.FocusedRowHandle);
                if (dr != null) {
                    CYDETOR.Controls.MemoEdit memoEdit = new CYDETOR.Controls.MemoEdit();
                    memoEdit.ReadOnly = column.ReadOnly;
                    memoEdit.EditValue = dr[column.FieldName];
                    memoEdit.SetDBSetting(this.myDBSetting);
                    CYDETOR.Controls.InputDialog inputDialog = new CYDETOR.Controls.InputDialog(column.Caption, ((DevExpress.XtraGrid.Views.Base.BaseView)column.View).Editable, memoEdit);
                    if (inputDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        // The dialog result is written back only for a column that is not
                        // read-only. EndEdit then commits the row's pending changes.
                        if (!column.ReadOnly) {
                            dr[column.FieldName] = memoEdit.EditValue;
                            dr.EndEdit();
                        }
                    }
                }
            }
        }

        private class RichTextColumnTreeList {
            private DevExpress.XtraTreeList.Columns.TreeListColumn column;

            public RichTextColumnTreeList(DevExpress.XtraTreeList.Columns.TreeListColumn column) {
                this.column = column;

                DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit item;
                item = new RepositoryItemButtonEdit();
                item.AutoHeight = false;
                item.Buttons.Clear();
                item.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "BLOB", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null));
                item.DisplayFormat.FormatString = "BLOB";
                item.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                item.TextEditStyle = TextEditStyles.DisableTextEditor;
                item.ReadOnly = true;
                item.ButtonClick += this.ButtonClick;
                column.ColumnEdit = item;
                column.TreeList.RepositoryItems.Add(item);
            }

            private void ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
                this.column.TreeList.CloseEditor();

                // The record can be a DataRowView when the list is bound through a view, or a
                // DataRow. Any other record type leaves row null and no dialog is shown.
                object dr = this.column.TreeList.GetDataRecordByNode(this.column.TreeList.FocusedNode);
                System.Data.DataRow row = null;
                if (dr is System.Data.DataRowView) {
                    row = ((System.Data.DataRowView)dr).Row;
                } else if (dr is System.Data.DataRow) {
                    row = ((System.Data.DataRow)dr);
                }

                if (row != null) {
                    CYDETOR.Controls.MemoEdit memoEdit = new CYDETOR.Controls.MemoEdit();
                    memoEdit.EditValue = row[column.FieldName];
                    CYDETOR.Controls.InputDialog inputDialog = new CYDETOR.Controls.InputDialog(column.Caption, column.TreeList.OptionsBehavior.Editable, memoEdit);
                    if (inputDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        // Unlike the grid version, the value is written back whenever the dialog
                        // returns OK. Whether the dialog allows changes comes only from the tree
                        // list's Editable setting.
                        row[this.column.FieldName] = memoEdit.EditValue;
                        row.EndEdit();
                    }
                }
            }
        }
        public UDFUtil(CYDETOR.Data.DBSetting dbSetting) {
            myDBSetting = dbSetting;
        }

        public UDFColumn[] GetUDF(string tableName) {
            // Without the module licence an empty array is returned, never null, so callers can
            // loop over it directly.
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.UDF.Has) {
                return new UDFColumn[0];
            }
            UDFTable udfTable = new UDFTable(tableName, myDBSetting);

            UDFColumn[] result = new UDFColumn[udfTable.Count];
            for (int i = 0; i < udfTable.Count; i++) {
                Field field = udfTable[i];
                // Every date kind other than Time or DateTime is reported as Date. Result
                // positions follow the order of udfTable.
                if (field.Type == UDFType.Date) {
                    UDFDateSubType subType;
                    if (field.DateProperties.DateType == DateType.Time) {
                        subType = UDFDateSubType.Time;
                    } else if (field.DateProperties.DateType == DateType.DateTime) {
                        subType = UDFDateSubType.DateTime;
                    } else {
                        subType = UDFDateSubType.Date;
                    }
                    result[i] = new UDFColumn(field.Name, field.Caption, subType);
                } else {
                    result[i] = new UDFColumn(field.Name, field.Caption, field.Type);
                }
            }

            return result;
        }

        public void SetupGrid(DevExpress.XtraGrid.Views.Grid.GridView gridView, string tableName) {
            this.SetupGrid(gridView, tableName, true);
        }

        public void SetupGrid(DevExpress.XtraGrid.Views.Grid.GridView gridView, string tableName, bool includeMemoAndRichText) {
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.UDF.Has) {
                return;
            }
            UDFTable udfTable = new UDFTable(tableName, myDBSetting);

            //Remove not exists UDF columns
            ArrayList removeArray = new ArrayList();
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView.Columns) {
                if (col.Name.StartsWith("UDF_")) {
                    bool haveUDF = false;
                    for (int i = 0; i < udfTable.Count; i++) {
                        // Field names are matched without regard to case, so "UDF_color" and
                        // "UDF_Color" count as the same column.
                        if (String.Compare(col.Name, @"UDF_" + udfTable[i].Name, true) == 0) {
                            haveUDF = true;
                            break;
                        }
                    }
                    if (!haveUDF) {
                        removeArray.Add(col);
                    }
                }
            }
            // Columns are removed in a second pass because a collection cannot be changed while
            // foreach is enumerating it.
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in removeArray) {
                gridView.Columns.Remove(col);
            }

            InternalSetupGridView(gridView, udfTable, "", includeMemoAndRichText);
        }

        public void SetupReadOnlyGrid(DevExpress.XtraGrid.Views.Grid.GridView gridView, string tableName) {
            this.SetupReadOnlyGrid(gridView, tableName, true);
        }

        public void SetupReadOnlyGrid(DevExpress.XtraGrid.Views.Grid.GridView gridView, string tableName, bool includeMemoAndRichText) {
            this.SetupGrid(gridView, tableName, includeMemoAndRichText);

            SetReadOnlyToUDFColumns(gridView, "UDF_", Color.Transparent);
        }

        private static void SetReadOnlyToUDFColumns(DevExpress.XtraGrid.Views.Grid.GridView gridView, string prefix, Color backColor) {
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView.Columns) {
                if (col.Name.StartsWith(prefix)) {

                    // Button edits and memo popups stay editable so their ellipsis or popup can
                    // still open for viewing. ReadOnly below stops any change from being stored.
                    // RichTextColumn reads column.ReadOnly to decide whether to write back.
                    if (col.ColumnEdit != null) {
                        if (!(col.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit) &&
                            !(col.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit)) {
                            col.OptionsColumn.AllowEdit = false;
                        }
                    } else {
                        col.OptionsColumn.AllowEdit = false;
                    }

                    col.OptionsColumn.ReadOnly = true;
                    // Transparent means "keep the current background". Detail columns are tinted
                    // LightCyan so they can be told apart from master columns in the same listing.
                    if (backColor != Color.Transparent) {
                        col.AppearanceCell.BackColor = backColor;
                    }
                }
            }
        }

        public void SetupListingReportGrid(DevExpress.XtraGrid.Views.Grid.GridView gridView, string masterTableName) {
            this.SetupDetailListingReportGrid(gridView, masterTableName, "");
        }

        public void SetupDetailListingReportGrid(DevExpress.XtraGrid.Views.Grid.GridView gridView, string masterTableName, string detailTableName) {
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.UDF.Has) {
                return;
            }
            UDFTable masterUDFTable = new UDFTable(masterTableName, myDBSetting);
            UDFTable detailUDFTable = null;
            // detailTableName must not be null. An empty string means a master-only listing.
            if (detailTableName.Length > 0) {
                detailUDFTable = new UDFTable(detailTableName, myDBSetting);
            }

            //Remove not exists UDF columns
            ArrayList removeArray = new ArrayList();
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView.Columns) {
                // Listing report columns are named table name + "UDF_" + field, so "UDF_" is
                // searched anywhere in the name, not only at the start. Any column containing it
                // that matches no current master or detail field is removed.
                if (col.Name.IndexOf("UDF_") >= 0) {
                    bool haveUDF = false;
                    for (int i = 0; i < masterUDFTable.Count; i++) {
                        if (String.Compare(col.Name, masterTableName + @"UDF_" + masterUDFTable[i].Name, true) == 0) {
                            haveUDF = true;
                            break;
                        }
                    }
                    if (!haveUDF && (detailUDFTable != null)) {
                        for (int i = 0; i < detailUDFTable.Count; i++) {
                            if (String.Compare(col.Name, detailTableName + @"UDF_" + detailUDFTable[i].Name, true) == 0) {
                                haveUDF = true;
                                break;
                            }
                        }
                    }

                    if (!haveUDF) {
                        removeArray.Add(col);
                    }
                }
            }
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in removeArray) {
                gridView.Columns.Remove(col);
            }

            InternalSetupGridView(gridView, masterUDFTable, masterTableName, false);
            // With an empty master name the prefix is just "UDF_", which matches the names
            // InternalSetupGridView gave with an empty prefix.
            SetReadOnlyToUDFColumns(gridView, masterTableName + "UDF_", System.Drawing.Color.Transparent);
            if (detailUDFTable != null) {
                InternalSetupGridView(gridView, detailUDFTable, detailTableName, false);
                SetReadOnlyToUDFColumns(gridView, detailTableName + "UDF_", System.Drawing.Color.LightCyan);
            }
        }

        private void InternalSetupGridView(DevExpress.XtraGrid.Views.Grid.GridView gridView, UDFTable table, string prefix, bool includeMemoAndRichText) {
            for (int i = 0; i < table.Count; i++) {
                Field field = table[i];
                // Listing report grids pass false here, so memo and rich-text fields get no column
                // there.
                if (!includeMemoAndRichText && (field.Type == UDFType.Memo || field.Type == UDFType.RichText)) {
                    continue;
                }


                //Find Dock
                int dockVisibleIndex = -1;
                // An existing column with the expected name is reused, so its width and position
                // are kept and only its caption is refreshed. The scan stops at that match, so
                // dockVisibleIndex is only complete when no match is found, which is the only case
                // where it is used.
                DevExpress.XtraGrid.Columns.GridColumn widthControl = null;
                foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView.Columns) {
                    if (col.VisibleIndex > dockVisibleIndex) {
                        dockVisibleIndex = col.VisibleIndex;
                    }

                    if (String.Compare(col.Name, prefix + @"UDF_" + field.Name, true) == 0) {
                        widthControl = col;
                        break;
                    }
                }

                DevExpress.XtraGrid.Columns.GridColumn column = widthControl;
                if (column == null) {
                    column = new DevExpress.XtraGrid.Columns.GridColumn();
                    column.Caption = field.Caption;
                    column.Name = prefix + @"UDF_" + field.Name;
                    column.FieldName = prefix + @"UDF_" + field.Name;
                    // The new column goes right after the last visible one. Hidden columns have
                    // VisibleIndex -1 and do not count. With visible indexes 0 to 4 the first new
                    // column gets 5, and the next field's scan sees that column and gives 6.
                    column.VisibleIndex = dockVisibleIndex + 1;
                    column.ToolTip = prefix + @"UDF_" + field.Name;
                    gridView.Columns.Add(column);
                    column.Visible = true;
                } else {
                    column.Caption = field.Caption;
                }

                //Add Editor			
                if (field.Type == UDFType.Memo) {
                    DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit item = new RepositoryItemMemoExEdit();
                    item.WordWrap = false;
                    column.ColumnEdit = item;
                    column.View.GridControl.RepositoryItems.Add(item);
                } else if (field.Type == UDFType.RichText) {
                    new RichTextColumn(myDBSetting, column);
                } else if (field.Type == UDFType.Boolean) {
                    DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit item = new RepositoryItemCheckEdit();
                    // Boolean fields are stored as the strings "T" and "F", and a null value shows
                    // as unchecked.
                    item.ValueChecked = "T";
                    item.ValueUnchecked = "F";
                    item.NullStyle = StyleIndeterminate.Unchecked;
                    column.ColumnEdit = item;
                    column.View.GridControl.RepositoryItems.Add(item);
                } else if (field.Type == UDFType.Decimal) {
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit item = new RepositoryItemTextEdit();
                    item.Appearance.Options.UseTextOptions = true;
                    item.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    // The mask uses the field's scale as the number of decimals. Scale 2 gives
                    // "n2", which shows 1234.5 as 1,234.50 while editing and in display.
                    item.Mask.EditMask = "n" + field.DecimalProperties.Scale;
                    item.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    item.Mask.UseMaskAsDisplayFormat = true;
                    column.ColumnEdit = item;
                    column.View.GridControl.RepositoryItems.Add(item);
                } else if (field.Type == UDFType.Text) {
                    if (field.TextProperties.ListName.Length > 0) {
                        DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit item = new RepositoryItemLookUpEdit();
                        item.NullText = "";
                        // The length limit comes from the field's declared text size.
                        item.MaxLength = field.TextProperties.Size;
                        item.ShowHeader = false;
                        item.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;

                        List list = new UDFList(myDBSetting)[field.TextProperties.ListName];
                        // When the named list does not exist, the lookup is left without a data
                        // source.
                        if (list != null) {
                            item.DataSource = list.GetItems();
                        }
                        column.ColumnEdit = item;
                        column.View.GridControl.RepositoryItems.Add(item);
                    } else {
                        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit item = new RepositoryItemTextEdit();
                        item.MaxLength = field.TextProperties.Size;
                        column.ColumnEdit = item;
                        column.View.GridControl.RepositoryItems.Add(item);
                    }
                } else if (field.Type == UDFType.Integer) {
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit item = new RepositoryItemTextEdit();
                    item.Appearance.Options.UseTextOptions = true;
                    item.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    column.ColumnEdit = item;
                    column.View.GridControl.RepositoryItems.Add(item);
                } else if (field.Type == UDFType.Date) {
                    if (field.DateProperties.DateType == DateType.Date) {
                        DevExpress.XtraEditors.Repository.RepositoryItemDateEdit item = new RepositoryItemDateEdit();
                        // Required dates cannot be cleared to null in the editor.
                        if (field.DateProperties.Required) {
                            item.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                        }

                        CYDETOR.TelroNex.XtraUtils.FormControlUtil formUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
                        formUtil.SetupRepositoryItem(item, "Date");

                        column.ColumnEdit = item;
                        column.View.GridControl.RepositoryItems.Add(item);
                    } else {
                        DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit item = new RepositoryItemTimeEdit();
                        if (field.DateProperties.Required) {
                            item.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                        }
                        if (field.DateProperties.DateType == DateType.Time) {
                            // "hh" with "tt" is a 12-hour clock with AM/PM. The date-and-time form
                            // writes the day before the month.
                            item.EditMask = "hh:mm tt";
                        } else {
                            item.EditMask = "dd/MM/yyyy hh:mm tt";
                        }
                        column.ColumnEdit = item;
                        column.View.GridControl.RepositoryItems.Add(item);
                    }
                } else if (field.Type == UDFType.System) {
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit item = new RepositoryItemLookUpEdit();
                    BuildLookupEdit(item, field);
                    column.ColumnEdit = item;
                    column.View.GridControl.RepositoryItems.Add(item);
                }
            }

            System.Windows.Forms.FormUtils.AfterInitializeControlComponent(gridView.GridControl);
        }

        /// <summary>
        /// The handler list is static, so a handler added here applies to every UDFUtil instance
        /// and every database setting. Handlers are never removed.
        /// </summary>
        public static void AddBuildLookupEditEventHandler(BuildLookupEditEventHandler handler) {
            myBuildLookupEditEventHandlerList.Add(handler);
        }

        private void BuildLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit item, Field field) {
            // Handlers run in registration order and fill the lookup for System fields. With none
            // registered, the lookup gets no data source.
            foreach (BuildLookupEditEventHandler handler in myBuildLookupEditEventHandlerList) {
                handler(this.myDBSetting, item, field);
            }
            // This is set after the handlers, so it overrides whatever null setting a handler
            // chose.
            item.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
        }

        private void BuildSystemTypeLookupEdit(UCSystemUDF uc, Field field) {
            // DBSetting is assigned before the handlers run and before the table and column names
            // are set.
            uc.DBSetting = myDBSetting;
            BuildLookupEdit(uc.LookUpEdit.Properties, field);

            string customDataType = field.SystemProperties.CustomDataType;

            // CustomDataType is compared case-sensitively with the enum member name. An unknown
            // value leaves the table and column names of uc unset.
            if (customDataType == SystemType.Account.ToString()) {
                uc.TableName = "GLMast";
                uc.IDColumn = "AccNo";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.AreaCode.ToString()) {
                uc.TableName = "Area";
                uc.IDColumn = "AreaCode";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.CNType.ToString()) {
                uc.TableName = "CNType";
                uc.IDColumn = "CNType";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.Creditor.ToString()) {
                uc.TableName = "Creditor";
                uc.IDColumn = "AccNo";
                uc.DescriptionColumn = "CompanyName";
            } else if (customDataType == SystemType.CreditorType.ToString()) {
                uc.TableName = "CreditorType";
                uc.IDColumn = "CreditorType";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.CreditTerm.ToString()) {
                uc.TableName = "Terms";
                uc.IDColumn = "DisplayTerm";
                uc.DescriptionColumn = "Terms";
            } else if (customDataType == SystemType.Currency.ToString()) {
                uc.TableName = "Currency";
                uc.IDColumn = "CurrencyCode";
                uc.DescriptionColumn = "CurrencyWord";
            } else if (customDataType == SystemType.Debtor.ToString()) {
                uc.TableName = "Debtor";
                uc.IDColumn = "AccNo";
                uc.DescriptionColumn = "CompanyName";
            } else if (customDataType == SystemType.DebtorType.ToString()) {
                uc.TableName = "DebtorType";
                uc.IDColumn = "DebtorType";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.Department.ToString()) {
                uc.TableName = "Dept";
                uc.IDColumn = "DeptNo";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.DNType.ToString()) {
                uc.TableName = "DNType";
                uc.IDColumn = "DNType";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.ItemCode.ToString()) {
                uc.TableName = "Item";
                uc.IDColumn = "ItemCode";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.ItemGroup.ToString()) {
                uc.TableName = "ItemGroup";
                uc.IDColumn = "ItemGroup";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.ItemType.ToString()) {
                uc.TableName = "ItemType";
                uc.IDColumn = "ItemType";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.Location.ToString()) {
                uc.TableName = "Location";
                uc.IDColumn = "Location";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.PaymentMethod.ToString()) {
                uc.TableName = "PaymentMethod";
                uc.IDColumn = "PaymentMethod";
                uc.DescriptionColumn = "PaymentMethod";
            } else if (customDataType == SystemType.PriceCategory.ToString()) {
                uc.TableName = "PriceCategory";
                uc.IDColumn = "PriceCategory";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.Project.ToString()) {
                uc.TableName = "Project";
                uc.IDColumn = "ProjNo";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.PurchaseAgent.ToString()) {
                uc.TableName = "PurchaseAgent";
                uc.IDColumn = "PurchaseAgent";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.SalesAgent.ToString()) {
                uc.TableName = "SalesAgent";
                uc.IDColumn = "SalesAgent";
                uc.DescriptionColumn = "Description";
            } else if (customDataType == SystemType.ShippingMethod.ToString()) {
                uc.TableName = "ShippingMethod";
                uc.IDColumn = "ShippingMethod";
                uc.DescriptionColumn = "Description";
            }
        }

        public void SetupTreeListControl(DevExpress.XtraTreeList.TreeList treeList, string tableName) {
            this.SetupTreeListControl(treeList, tableName, true);
        }

        public void SetupTreeListControl(DevExpress.XtraTreeList.TreeList treeList, string tableName, bool includeMemoAndRichText) {
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.UDF.Has) {
                return;
            }
            UDFTable udfTable = new UDFTable(tableName, myDBSetting);

            //Remove not exists UDF columns
            ArrayList removeArray = new ArrayList();
            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in treeList.Columns) {
                if (col.Name.StartsWith("UDF_")) {
                    bool haveUDF = false;
                    for (int i = 0; i < udfTable.Count; i++) {
                        if (String.Compare(col.Name, @"UDF_" + udfTable[i].Name, true) == 0) {
                            haveUDF = true;
                            break;
                        }
                    }
                    if (!haveUDF) {
                        removeArray.Add(col);
                    }
                }
            }
            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in removeArray) {
                treeList.Columns.Remove(col);
            }

            InternalSetupTreeList(treeList, udfTable, "", includeMemoAndRichText);
        }

        private void InternalSetupTreeList(DevExpress.XtraTreeList.TreeList treeList, UDFTable table, string prefix, bool includeMemoAndRichText) {
            for (int i = 0; i < table.Count; i++) {
                Field field = table[i];
                if (!includeMemoAndRichText && (field.Type == UDFType.Memo || field.Type == UDFType.RichText)) {
                    continue;
                }


                //Find Dock
                int dockVisibleIndex = -1;
                DevExpress.XtraTreeList.Columns.TreeListColumn widthControl = null;
                foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in treeList.Columns) {
                    if (col.VisibleIndex > dockVisibleIndex) {
                        dockVisibleIndex = col.VisibleIndex;
                    }

                    if (String.Compare(col.Name, prefix + @"UDF_" + field.Name, true) == 0) {
                        widthControl = col;
                        break;
                    }
                }

                DevExpress.XtraTreeList.Columns.TreeListColumn column = widthControl;
                if (column == null) {
                    column = new DevExpress.XtraTreeList.Columns.TreeListColumn();
                    column.Caption = field.Caption;
                    column.Name = prefix + @"UDF_" + field.Name;
                    column.FieldName = prefix + @"UDF_" + field.Name;
                    column.VisibleIndex = dockVisibleIndex + 1;
                    treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { column });
                    column.Visible = true;
                } else {
                    column.Caption = field.Caption;
                }

                //Add Editor			
                if (field.Type == UDFType.Memo) {
                    DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit item = new RepositoryItemMemoExEdit();
                    item.WordWrap = false;
                    column.ColumnEdit = item;
                    column.TreeList.RepositoryItems.Add(item);
                } else if (field.Type == UDFType.RichText) {
                    new RichTextColumnTreeList(column);
                } else if (field.Type == UDFType.Boolean) {
                    DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit item = new RepositoryItemCheckEdit();
                    item.ValueChecked = "T";
                    item.ValueUnchecked = "F";
                    item.NullStyle = StyleIndeterminate.Unchecked;
                    column.ColumnEdit = item;
                    column.TreeList.RepositoryItems.Add(item);
                } else if (field.Type == UDFType.Decimal) {
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit item = new RepositoryItemTextEdit();
                    item.Appearance.Options.UseTextOptions = true;
                    item.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    item.Mask.EditMask = "n" + field.DecimalProperties.Scale;
                    item.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    item.Mask.UseMaskAsDisplayFormat = true;
                    column.ColumnEdit = item;
                    column.TreeList.RepositoryItems.Add(item);
                } else if (field.Type == UDFType.Text) {
                    if (field.TextProperties.ListName.Length > 0) {
                        DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit item = new RepositoryItemLookUpEdit();
                        item.NullText = "";
                        item.MaxLength = field.TextProperties.Size;
                        item.ShowHeader = false;
                        item.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;

                        List list = new UDFList(myDBSetting)[field.TextProperties.ListName];
                        if (list != null) {
                            item.DataSource = list.GetItems();
                        }
                        column.ColumnEdit = item;
                        column.TreeList.RepositoryItems.Add(item);
                    } else {
                        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit item = new RepositoryItemTextEdit();
                        item.MaxLength = field.TextProperties.Size;
                        column.ColumnEdit = item;
                        column.TreeList.RepositoryItems.Add(item);
                    }
                } else if (field.Type == UDFType.Integer) {
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit item = new RepositoryItemTextEdit();
                    item.Appearance.Options.UseTextOptions = true;
                    item.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    column.ColumnEdit = item;
                    column.TreeList.RepositoryItems.Add(item);
                } else if (field.Type == UDFType.Date) {
                    if (field.DateProperties.DateType == DateType.Date) {
                        DevExpress.XtraEditors.Repository.RepositoryItemDateEdit item = new RepositoryItemDateEdit();
                        if (field.DateProperties.Required) {
                            item.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                        }

                        CYDETOR.TelroNex.XtraUtils.FormControlUtil formUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
                        formUtil.SetupRepositoryItem(item, "Date");

                        column.ColumnEdit = item;
                        column.TreeList.RepositoryItems.Add(item);
                    } else {
                        DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit item = new RepositoryItemTimeEdit();
                        if (field.DateProperties.Required) {
                            item.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                        }
                        if (field.DateProperties.DateType == DateType.Time) {
                            item.EditMask = "hh:mm tt";
                        } else {
                            item.EditMask = "dd/MM/yyyy hh:mm tt";
                        }
                        column.ColumnEdit = item;
                        column.TreeList.RepositoryItems.Add(item);
                    }
                } else if (field.Type == UDFType.System) {
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit item = new RepositoryItemLookUpEdit();
                    BuildLookupEdit(item, field);
                    column.ColumnEdit = item;
                    column.TreeList.RepositoryItems.Add(item);
                }
            }

            System.Windows.Forms.FormUtils.AfterInitializeControlComponent(treeList);
        }

        public void SetupTabControl(DevExpress.XtraTab.XtraTabControl tabControl, string tableName, object dataSource) {
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.UDF.Has) {
                return;
            }
            ArrayList removeArray = new ArrayList();
            // Tab pages from an earlier call, recognised by the "UDF_" name prefix, are removed
            // and disposed. A repeated call therefore rebuilds the page instead of adding a second
            // one.
            foreach (DevExpress.XtraTab.XtraTabPage tabPage in tabControl.TabPages) {
                if (tabPage.Name.StartsWith("UDF_")) {
                    removeArray.Add(tabPage);
                }
            }

            foreach (DevExpress.XtraTab.XtraTabPage tabPage in removeArray) {
                tabControl.TabPages.Remove(tabPage);
                tabPage.Dispose();
            }

            Form form = tabControl.FindForm();
            UDFTable udfTable = new UDFTable(tableName, myDBSetting);
            if (udfTable.Count > 0) {

                DevExpress.XtraTab.XtraTabPage tabPage = new DevExpress.XtraTab.XtraTabPage();
                tabPage.Text = Localizer.GetString(UDFUtilStringId.UserDefinedField);
                // All fields go onto one page. The "UDF_" prefix is what lets the next call find
                // and remove it.
                tabPage.Name = "UDF_Page1";

                DevExpress.XtraEditors.XtraScrollableControl panel = new DevExpress.XtraEditors.XtraScrollableControl();
                panel.AllowTouchScroll = true;
                panel.AutoScroll = true;
                panel.Dock = DockStyle.Fill;
                tabPage.Controls.Add(panel);

                // Design positions are given at 96 DPI and scaled by the form's
                // AutoScaleDimensions, so the layout keeps its proportions on other settings.
                int mYPos = CalcNewY(form, 10);
                int mLabelYMargin = CalcNewY(form, 2);
                int mCheckBoxXPos = CalcNewX(form, 200);
                int mCheckBoxYMargin = CalcNewY(form, 15);
                int mLabelXPos = CalcNewX(form, 10);
                int mTextStart = CalcNewX(form, 110);
                int yMargin = CalcNewY(form, 5);

                // The handler is attached before the editors are added. At that point panel_Resize
                // finds no field editors and leaves everything unchanged.
                panel.Resize += panel_Resize;

                for (int i = 0; i < udfTable.Count; i++) {
                    Field field = udfTable[i];

                    Control control = CreateEditor(form, field, dataSource);
                    // A check box carries its own caption, so it gets no separate label and sits
                    // in the label column with a fixed width.
                    if (control is DevExpress.XtraEditors.CheckEdit) {
                        control.Left = mLabelXPos;
                        control.Width = mCheckBoxXPos;
                    } else {
                        Label myLabel = new Label();
                        myLabel.Text = field.Caption + " :";
                        myLabel.AutoSize = true;
                        myLabel.Left = mLabelXPos;
                        // The label sits slightly lower than its editor so its text lines up with
                        // the editor text.
                        myLabel.Top = mYPos + mLabelYMargin;
                        myLabel.Tag = "encoding";
                        System.Windows.Forms.FormUtils.AfterInitializeControlComponent(myLabel);

                        control.Left = mTextStart;
                        panel.Controls.Add(myLabel);
                    }

                    control.Top = mYPos;
                    // Editors stack downward, each starting yMargin below the bottom of the
                    // previous one. A taller memo editor therefore pushes the following rows down.
                    mYPos = control.Bottom + yMargin;

                    panel.Controls.Add(control);
                    control.BringToFront();
                }
                tabControl.TabPages.Add(tabPage);
            }
        }

        private void panel_Resize(object sender, EventArgs e) {
            Control panel = sender as Control;
            Form form = panel.FindForm();

            // Text, memo and rich-text editors stretch to the panel width minus 130 design pixels,
            // which is the 110-pixel label column plus a margin. At 96 DPI a 600-pixel panel gives
            // 470.
            int width = panel.Width - this.CalcNewX(form, 130);
            foreach (Control ctrl in panel.Controls) {
                // Only controls tagged with a Field are resized. Labels carry a string tag and
                // lookup editors are excluded, so both keep their width.
                if (ctrl.Tag is Field) {
                    Field field = ctrl.Tag as Field;

                    if ((field.Type == UDFType.Text && ctrl is DevExpress.XtraEditors.TextEdit && !(ctrl is DevExpress.XtraEditors.LookUpEdit))
                        || (field.Type == UDFType.Memo || field.Type == UDFType.RichText)) {

                        ctrl.Width = width;
                    }
                }
            }
        }

        private int CalcNewY(Form form, int y) {
            // Without a form, or with zero auto-scale dimensions, the value comes back unscaled.
            // SetupLayoutControl passes a null form, so its editors are never scaled.
            if (form == null || form.AutoScaleDimensions.Height == 0) {
                return y;
            } else {
                // A design value is scaled by the form's auto-scale size over 96. A height of 120
                // with y = 10 gives 12.5, which rounds to 12.
                return CYDETOR.Data.Convert.ToInt32(Math.Round(((form.AutoScaleDimensions.Height / 96.0f) * y)));
            }
        }

        private int CalcNewX(Form form, int x) {
            if (form == null || form.AutoScaleDimensions.Width == 0) {
                return x;
            } else {
                return CYDETOR.Data.Convert.ToInt32(Math.Round(((form.AutoScaleDimensions.Width / 96.0f) * x)));
            }
        }

        public System.Windows.Forms.Control CreateEditor(System.Windows.Forms.Form form, string tableName, string udfFieldName, object dataSource) {
            // Unlike the setup methods, which return silently, this entry point throws when the
            // module is not licensed.
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.UDF.Has) {
                throw new InvalidOperationException("UDF module does not exist.");
            }
            UDFTable udfTable = new UDFTable(tableName, myDBSetting);
            for (int i = 0; i < udfTable.Count; i++) {
                Field field = udfTable[i];
                if (string.Compare(field.Name, udfFieldName, true) == 0) {
                    return CreateEditor(form, field, dataSource);
                }
            }
            // Returns null when no field of the table has that name. The name is compared without
            // regard to case.
            return null;
        }

        private Control CreateEditor(Form form, Field field, object dataSource) {
            Control control = null;
            if (field.Type == UDFType.Text) {
                if (field.TextProperties.ListName.Length > 0) {
                    control = new DevExpress.XtraEditors.LookUpEdit();
                    // The width allows about 7 design pixels per character and only ever grows
                    // from the default. Size 40 gives 280 at 96 DPI.
                    int width = CalcNewX(form, field.TextProperties.Size * 7);
                    if (width > control.Width) {
                        control.Width = width;
                    }

                    DevExpress.XtraEditors.LookUpEdit lookUpEdit = control as DevExpress.XtraEditors.LookUpEdit;
                    lookUpEdit.Properties.NullText = "";
                    lookUpEdit.Properties.MaxLength = field.TextProperties.Size;
                    lookUpEdit.Properties.ShowHeader = false;
                    lookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
                    List list = new UDFList(myDBSetting)[field.TextProperties.ListName];
                    if (list != null) {
                        lookUpEdit.Properties.DataSource = list.GetItems();
                    }
                } else {
                    control = new DevExpress.XtraEditors.TextEdit();
                    int width = CalcNewX(form, field.TextProperties.Size * 7);
                    if (width > control.Width) {
                        control.Width = width;
                    }
                    (control as DevExpress.XtraEditors.TextEdit).Properties.MaxLength = field.TextProperties.Size;
                }

                if (dataSource != null) {
                    // Every editor binds to the column named "UDF_" plus the field name. Rich text
                    // binds to "Rtf", image links to "ImageFile", and System fields that show a
                    // label bind the inner lookup.
                    control.DataBindings.Add("EditValue", dataSource, "UDF_" + field.Name);
                }
            } else if (field.Type == UDFType.Decimal) {
                control = new DevExpress.XtraEditors.TextEdit();
                control.Width = CalcNewX(form, control.Width);

                DevExpress.XtraEditors.TextEdit textEdit = control as DevExpress.XtraEditors.TextEdit;
                textEdit.Properties.Appearance.Options.UseTextOptions = true;
                textEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                textEdit.Properties.Mask.EditMask = "n" + field.DecimalProperties.Scale;
                textEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                textEdit.Properties.Mask.UseMaskAsDisplayFormat = true;

                if (dataSource != null) {
                    control.DataBindings.Add("EditValue", dataSource, "UDF_" + field.Name);
                }
            } else if (field.Type == UDFType.Integer) {
                control = new DevExpress.XtraEditors.TextEdit();
                control.Width = CalcNewX(form, control.Width);

                DevExpress.XtraEditors.TextEdit textEdit = control as DevExpress.XtraEditors.TextEdit;
                textEdit.Properties.Appearance.Options.UseTextOptions = true;
                textEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

                if (dataSource != null) {
                    control.DataBindings.Add("EditValue", dataSource, "UDF_" + field.Name);
                }
            } else if (field.Type == UDFType.Date) {
                if (field.DateProperties.DateType == DateType.Date) {
                    DevExpress.XtraEditors.DateEdit dateEdit = new DevExpress.XtraEditors.DateEdit();
                    dateEdit.Width = CalcNewX(form, dateEdit.Width);
                    if (field.DateProperties.Required) {
                        dateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                        // A required date starts as today. The binding added below replaces this
                        // with the row's value once data is present.
                        dateEdit.EditValue = System.DateTime.Now.Date;
                    }
                    CYDETOR.TelroNex.XtraUtils.FormControlUtil formUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
                    formUtil.SetupRepositoryItem(dateEdit.Properties, "Date");
                    control = dateEdit;

                    if (dataSource != null) {
                        control.DataBindings.Add("EditValue", dataSource, "UDF_" + field.Name);
                    }
                } else {
                    DevExpress.XtraEditors.TimeEdit timeEdit = new DevExpress.XtraEditors.TimeEdit();
                    if (field.DateProperties.Required) {
                        timeEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                        timeEdit.EditValue = System.DateTime.Now;
                    }
                    if (field.DateProperties.DateType == DateType.Time) {
                        timeEdit.Properties.EditMask = "hh:mm tt";
                    } else {
                        timeEdit.Properties.EditMask = "dd/MM/yyyy hh:mm tt";
                        // Only the date-and-time form gets a wider editor, large enough for the
                        // full "dd/MM/yyyy hh:mm tt" mask.
                        timeEdit.Width = CalcNewX(form, 133);
                    }

                    control = timeEdit;
                    if (dataSource != null) {
                        control.DataBindings.Add("EditValue", dataSource, "UDF_" + field.Name);
                    }
                }
            } else if (field.Type == UDFType.Boolean) {
                DevExpress.XtraEditors.CheckEdit checkEdit = new DevExpress.XtraEditors.CheckEdit();
                checkEdit.Properties.Caption = field.Caption;
                checkEdit.Properties.ValueChecked = "T";
                checkEdit.Properties.ValueUnchecked = "F";
                // The check box starts as "F", so an unbound editor reads as unchecked rather than
                // null.
                checkEdit.EditValue = "F";
                control = checkEdit;
                if (dataSource != null) {
                    control.DataBindings.Add("EditValue", dataSource, "UDF_" + field.Name);
                }
            } else if (field.Type == UDFType.Memo) {
                control = new DevExpress.XtraEditors.MemoEdit();
                control.Width = CalcNewX(form, 300);
                control.Height = CalcNewY(form, 150);
                DevExpress.XtraEditors.MemoEdit memoEdit = (DevExpress.XtraEditors.MemoEdit)control;
                memoEdit.Properties.WordWrap = false;

                if (dataSource != null) {
                    control.DataBindings.Add("EditValue", dataSource, "UDF_" + field.Name);
                }
            } else if (field.Type == UDFType.RichText) {
                CYDETOR.Controls.MemoEdit memoEdit = new CYDETOR.Controls.MemoEdit();
                memoEdit.SetDBSetting(myDBSetting);

                control = memoEdit;
                control.Width = CalcNewX(form, 300);
                control.Height = CalcNewY(form, 150);

                if (dataSource != null) {
                    control.DataBindings.Add("Rtf", dataSource, "UDF_" + field.Name);
                }
            } else if (field.Type == UDFType.ImageLink) {
                control = new CYDETOR.Controls.ImageLinkEdit();
                control.Width = CalcNewX(form, control.Width);

                if (dataSource != null) {
                    control.DataBindings.Add("ImageFile", dataSource, "UDF_" + field.Name);
                }
            } else if (field.Type == UDFType.System) {
                if (!field.SystemProperties.ShowLabel) {
                    control = new DevExpress.XtraEditors.LookUpEdit();
                    int width = CalcNewX(form, 150);
                    if (width > control.Width) {
                        control.Width = width;
                    }

                    DevExpress.XtraEditors.LookUpEdit lookUpEdit = control as DevExpress.XtraEditors.LookUpEdit;
                    BuildLookupEdit(lookUpEdit.Properties, field);

                    if (dataSource != null) {
                        control.DataBindings.Add("EditValue", dataSource, "UDF_" + field.Name);
                    }
                } else {
                    control = new UCSystemUDF();
                    control.Width = CalcNewX(form, control.Width);

                    UCSystemUDF uc = (UCSystemUDF)control;
                    BuildSystemTypeLookupEdit(uc, field);

                    if (dataSource != null) {
                        uc.LookUpEdit.DataBindings.Add("EditValue", dataSource, "UDF_" + field.Name);
                    }
                }
            }
            // The name and the Field tag are what panel_Resize and the "UDF_" removal logic rely
            // on.
            control.Name = "UDF_" + field.Name;
            control.Tag = field;
            System.Windows.Forms.FormUtils.AfterInitializeControlComponent(control);
            return control;
        }

        public void SetupLayoutControl(DevExpress.XtraLayout.TabbedControlGroup tabGroup, string tableName, object dataSource) {
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.UDF.Has) {
                return;
            }

            ArrayList removeArray = new ArrayList();
            // Items named with the "UDF_" prefix come from an earlier call and are removed from
            // their parent group and disposed before the group is rebuilt.
            foreach (DevExpress.XtraLayout.BaseLayoutItem tabPage in tabGroup.TabPages) {
                if (tabPage.Name.StartsWith("UDF_")) {
                    removeArray.Add(tabPage);
                }
            }

            foreach (DevExpress.XtraLayout.BaseLayoutItem tabPage in removeArray) {
                tabPage.Parent.Remove(tabPage);
                tabPage.Dispose();
            }

            UDFTable udfTable = new UDFTable(tableName, myDBSetting);
            if (udfTable.Count > 0) {

                DevExpress.XtraLayout.LayoutControlGroup tabPage = new DevExpress.XtraLayout.LayoutControlGroup();
                tabPage.Text = Localizer.GetString(UDFUtilStringId.UserDefinedField);
                tabPage.Name = "UDF_Page1";

                for (int i = 0; i < udfTable.Count; i++) {
                    Field field = udfTable[i];

                    Control control = CreateEditor(null, field, dataSource);

                    DevExpress.XtraLayout.LayoutControlItem layoutItem = new DevExpress.XtraLayout.LayoutControlItem();
                    layoutItem.Name = "UDF_" + field.Name;

                    layoutItem.Control = control;
                    layoutItem.Text = field.Caption;

                    // Image link editors are taller than one line, so their caption is aligned to
                    // the top.
                    if (control is CYDETOR.Controls.ImageLinkEdit) {
                        layoutItem.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
                    }

                    tabPage.AddItem(layoutItem);

                }
                tabGroup.AddTabPage(tabPage);
            }
        }

        public string GetUDFSQLColumns(string prefix, string tableName) {
            UDFColumn[] udfInfo = this.GetUDF(tableName);

            StringBuilder result = new StringBuilder();
            for (int i = 0; i < udfInfo.Length; i++) {
                // Every entry starts with ", " so the text can be appended straight after an
                // existing column list. Prefix "A", table "Debtor" and field name "F" give ", A.F
                // AS DebtorF". The trailing newline is written only when at least one column was
                // added, so an unlicensed module or a table without fields yields "".
                result.Append(", ");
                if (prefix.Length > 0) {
                    result.Append(prefix + ".");
                }
                result.Append(udfInfo[i].FieldName + " AS " + tableName + udfInfo[i].FieldName);
            }

            if (udfInfo.Length > 0) {
                result.Append("\n");
            }

            return result.ToString();
        }


        public string GenerateUDFSearchString(System.Data.SqlClient.SqlCommand cmd, string tableName, string aliasName, string searchMsg) {

            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.UDF.Has) { return ""; }
            // An empty or blank search returns no condition and adds no parameters to cmd.
            if (searchMsg == null) { return ""; }
            if (searchMsg.Trim().Length == 0) { return ""; }

            string result = "";

            UDFUtil sc_UDF = new UDFUtil(myDBSetting);
            CYDETOR.TelroNex.UDF.UDFColumn[] udf_Array = sc_UDF.GetUDF(tableName);

            if (udf_Array == null || udf_Array.Length == 0) { return ""; }

            foreach (CYDETOR.TelroNex.UDF.UDFColumn udfCol in udf_Array) {
                // Columns with an empty field name get neither a condition nor a parameter.
                if (udfCol.FieldName.Length == 0) { continue; }

                if (result.Trim().Length == 0) {
                    // Each field gets its own parameter named alias plus field name, with no dot,
                    // all holding the same search text. For alias "M" and field name "F" this
                    // gives "M.F LIKE '%' + @MF + '%'". The wildcards are added in SQL, so the
                    // text itself is passed unchanged.
                    result = aliasName + "." + udfCol.FieldName + " LIKE '%' + @" + aliasName + udfCol.FieldName + " + '%'";
                } else {
                    result = result + " OR " + aliasName + "." + udfCol.FieldName + " LIKE '%' + @" + aliasName + udfCol.FieldName + " + '%'";
                }

                cmd.Parameters.AddWithValue("@" + aliasName + udfCol.FieldName, searchMsg);
            }

            return result;
        }


        /// <summary>
        /// Parameter names are alias plus field name, so masterAlias and detailAlias need to differ
        /// whenever both tables have a field with the same name. The result is a bare OR chain, so
        /// a caller that combines it with other conditions has to put it in parentheses.
        /// </summary>
        public string GenerateUDFSearchString(System.Data.SqlClient.SqlCommand cmd, string masterTableName, string masterAlias, string detailTableName, string detailAlias, string searchMsg) {

            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.UDF.Has) { return ""; }

            string result = "";

            if (masterTableName.Trim().Length > 0) {
                result = this.GenerateUDFSearchString(cmd, masterTableName, masterAlias, searchMsg);
            }

            if (detailTableName.Trim().Length > 0) {
                string detailResult = this.GenerateUDFSearchString(cmd, detailTableName, detailAlias, searchMsg);
                if (result.Trim().Length == 0) {
                    result = detailResult;
                } else if (detailResult.Trim().Length > 0) {
                    result = result + " OR " + detailResult;
                }
            }

            return result;
        }

        public void AddUDFIntoAdvancedSearch(SearchCriteria criteria, string tableName, string prefix) {
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.UDF.Has) { return; }
            UDFUtil udf = new UDFUtil(myDBSetting);
            foreach (CYDETOR.TelroNex.UDF.UDFColumn col in udf.GetUDF(tableName)) {
                SearchElement element = AddSearchFilter(prefix, col);
                if (element != null) {
                    criteria.Add(element);
                }
            }
        }

        private static SearchElement AddSearchFilter(string prefix, CYDETOR.TelroNex.UDF.UDFColumn col) {
            if (col.Type == UDFType.Boolean) {
                return new SearchFilter.BooleanSearch(prefix, col.FieldName, col.Caption);
            } else if (col.Type == UDFType.Date) {
                if (col.DateSubType == UDFDateSubType.Date) {
                    return new SearchFilter.Filter(prefix, col.FieldName, col.Caption, SearchFilter.FilterControlType.Date);
                } else if (col.DateSubType == UDFDateSubType.Time) {
                    return new SearchFilter.Filter(prefix, col.FieldName, col.Caption, SearchFilter.FilterControlType.Time);
                } else {
                    return new SearchFilter.Filter(prefix, col.FieldName, col.Caption, SearchFilter.FilterControlType.DateTime);
                }
            } else if (col.Type == UDFType.Decimal || col.Type == UDFType.Integer) {
                return new SearchFilter.NumberSearch(prefix, col.FieldName, col.Caption);
            } else if (col.Type == UDFType.Memo || col.Type == UDFType.RichText) {
                return new SearchFilter.MemoSearch(prefix, col.FieldName, col.Caption);
            } else if (col.Type == UDFType.Text || col.Type == UDFType.System) {
                return new SearchFilter.TextSearch(prefix, col.FieldName, col.Caption);
            }
            // Image link fields, and any type not listed, get no search filter.
            // AddUDFIntoAdvancedSearch skips the null result.
            return null;
        }

        public void SetDefaultValue(string tableName, DataTable table) {
            UDFTable udfTable = new UDFTable(tableName, myDBSetting);
            for (int i = 0; i < udfTable.Count; i++) {
                Field field = udfTable[i];
                string columnName = "UDF_" + field.Name;
                // Fields whose column is missing from this DataTable are skipped. Unlike the setup
                // methods, this method does not check the licence.
                if (table.Columns.Contains(columnName)) {
                    DataColumn column = table.Columns[columnName];
                    BaseUDF udf = field.Properties;

                    // Null is allowed on every extra-field column so that a row with no value can
                    // still be added. Required fields are checked afterwards by
                    // ValidateRequiredColumns, which reports the first missing value by caption.
                    if (!column.AllowDBNull) {
                        column.AllowDBNull = true;
                    }

                    // Each defaults branch only applies when the stored default has the expected
                    // runtime type. A decimal default held as double, or an integer held as long,
                    // is ignored and the column keeps no default.
                    if (udf is BooleanUDF) {
                        object defaultValue = ((BooleanUDF)udf).DefaultValue;
                        if (defaultValue != null) {
                            // The boolean default is stored in text form, because these columns
                            // hold the "T"/"F" strings used by the check editors.
                            column.DefaultValue = CYDETOR.Data.Convert.BooleanToText(System.Convert.ToBoolean(defaultValue));
                        }
                    } else if (udf is DateUDF) {
                        DateUDF dateUDF = (DateUDF)udf;
                        object defaultValue = dateUDF.DefaultValue;
                        // "Now()" is resolved once, when this method runs. DefaultValue keeps that
                        // fixed moment, so every row added later to this table gets the same date
                        // or time, not the time it was created.
                        if (defaultValue is string && ((string)defaultValue) == "Now()") {
                            if (dateUDF.DateType == DateType.Date) {
                                column.DefaultValue = System.DateTime.Today;
                            } else {
                                column.DefaultValue = System.DateTime.Now;
                            }
                        } else if (defaultValue is System.DateTime) {
                            System.DateTime defaultDateTime = (System.DateTime)defaultValue;
                            if (dateUDF.DateType == DateType.Date) {
                                // For date-only fields the time part of the stored default is
                                // dropped.
                                column.DefaultValue = defaultDateTime.Date;
                            } else {
                                column.DefaultValue = defaultDateTime;
                            }
                        }
                    } else if (udf is DecimalUDF) {
                        object defaultValue = ((DecimalUDF)udf).DefaultValue;
                        if (defaultValue is decimal) {
                            column.DefaultValue = (decimal)defaultValue;
                        }
                    } else if (udf is IntegerUDF) {
                        object defaultValue = ((IntegerUDF)udf).DefaultValue;
                        if (defaultValue is int) {
                            column.DefaultValue = (int)defaultValue;
                        }
                    } else if (udf is ImageLinkUDF || udf is MemoUDF || udf is RichTextUDF || udf is TextUDF || udf is SystemUDF) {
                        string defaultValue = udf.DefaultValue;
                        if (defaultValue != null) {
                            column.DefaultValue = defaultValue;
                        }
                    }
                }
            }
        }

        public void ValidateRequiredColumns(string tableName, DataTable table, out DataRow outRow, out string columnDisplayName, out string columnName) {
            List<DataColumn> columnArray = new List<DataColumn>();

            UDFTable udfTable = new UDFTable(tableName, myDBSetting);
            for (int i = 0; i < udfTable.Count; i++) {
                Field field = udfTable[i];
                string colName = "UDF_" + field.Name;
                if (table.Columns.Contains(colName)) {
                    DataColumn column = table.Columns[colName];
                    if (field.Properties.Required) {
                        columnArray.Add(column);
                    }
                }
            }

            if (columnArray.Count > 0) {
                // Rows are scanned in table order, and for each row the columns are checked in
                // field order. Only the first row and column with a missing value is reported.
                foreach (DataRow row in table.Rows) {
                    // Deleted rows are skipped because reading a field of a row in the Deleted
                    // state throws.
                    if (row.RowState != DataRowState.Deleted) {
                        foreach (DataColumn column in columnArray) {
                            if (row.IsNull(column)) {
                                outRow = row;
                                // Substring(4) drops the four-character "UDF_" prefix to get the
                                // field name back, e.g. "UDF_Color" gives "Color". This depends on
                                // the column names built above always being "UDF_" plus the field
                                // name.
                                Field field = udfTable[column.ColumnName.Substring(4)];
                                columnDisplayName = field.Caption;
                                columnName = column.ColumnName;
                                return;
                            }
                        }
                    }
                }
            }

            // This is reached when no required column exists in the table or every live row has a
            // value. The out values are then a null row and empty strings.
            outRow = null;
            columnDisplayName = "";
            columnName = "";
        }

        /// <summary>
        /// The handler list is shared by every UDFUtil in the process, for every database setting.
        /// </summary>
        private static List<BuildLookupEditEventHandler> myBuildLookupEditEventHandlerList = new List<BuildLookupEditEventHandler>();
    }
}
