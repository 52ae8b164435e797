/*
 * Builds its GridView in the constructor: a hidden tick column, seven visible document columns,
 * and seven hidden ones the user can show through the grid's customization. TickColumnFieldName
 * renames the tick column's field, and ShowTickColumn shows it and also switches multi-select.
 * Initialize wires a CustomizeGridLayout for the parent form and hands it ReloadAllColumns. The
 * grid re-raises that callback and the group panel's custom draw as its own events, so the host
 * form can react without touching the view.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    /// <summary>
    /// Lists bonus point redemptions in the redemption command form: the document, its member
    /// (Name comes from the Member table) and the points redeemed. Call Initialize once, before
    /// assigning DataSource. BuildSQLColumnList gives the columns shown (or every column the user
    /// may show) without DocKey, which the command's LoadAllMasterData adds itself.
    /// </summary>
    public class BonusPointRedemptionGrid : UserControl
    {
        private readonly GridControl myGridControl = new GridControl();
        private readonly GridView myGridView = new GridView();
        /// <summary>
        /// The tick column starts with the field Tick; TickColumnFieldName replaces that field when
        /// the host sets it.
        /// </summary>
        private readonly GridColumn colCheck;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myGridLayout;

        public BonusPointRedemptionGrid()
        {
            myGridControl.Dock = DockStyle.Fill;
            myGridControl.MainView = myGridView;
            myGridView.GridControl = myGridControl;
            colCheck = myGridView.Columns.AddField("Tick");
            colCheck.Caption = " ";
            colCheck.Visible = false;
            // Hidden from the customization form, so only ShowTickColumn can make it visible.
            colCheck.OptionsColumn.ShowInCustomizationForm = false;
            myGridView.Columns.AddVisible("DocNo", "Doc. No.");
            myGridView.Columns.AddVisible("DocDate", "Date");
            myGridView.Columns.AddVisible("MemberNo", "Member No.");
            myGridView.Columns.AddVisible("Name", "Member Name");
            myGridView.Columns.AddVisible("DebtorCode", "Debtor Code");
            myGridView.Columns.AddVisible("TotalPointRedeem", "Point Redeemed");
            myGridView.Columns.AddVisible("Cancelled", "Cancelled");
            AddHiddenColumn("TotalAvailable", "Point Available");
            AddHiddenColumn("TotalAfterRedeem", "Point After Redeem");
            AddHiddenColumn("PrintCount", "Print Count");
            AddHiddenColumn("LastModified", "Last Modified");
            AddHiddenColumn("LastModifiedUserID", "Last Modified User");
            AddHiddenColumn("CreatedTimeStamp", "Created Time");
            AddHiddenColumn("CreatedUserID", "Created User");
            myGridView.CustomDrawGroupPanel += new CustomDrawEventHandler(CustomDrawGroupPanel);
            Controls.Add(myGridControl);
        }

        private void AddHiddenColumn(string fieldName, string caption)
        {
            GridColumn column = myGridView.Columns.AddField(fieldName);
            column.Caption = caption;
            column.Visible = false;
        }

        [Description("The DataSource of the GridControl"), Category("User Control"), DefaultValue(null)]
        public object DataSource
        {
            get { return myGridControl.DataSource; }
            set { myGridControl.DataSource = value; }
        }

        [Browsable(false)]
        public GridControl GridControl { get { return myGridControl; } }

        [Browsable(false)]
        public GridView GridView { get { return myGridView; } }

        [Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True."), Category("User Control")]
        public string TickColumnFieldName
        {
            get { return colCheck.FieldName; }
            set { colCheck.FieldName = value; }
        }

        /// <summary>Multi-select follows the tick column, which is shown first when shown.</summary>
        [Description("Specify whether the Tick Column will be show or hide, default is hide."), Category("User Control"), DefaultValue(false)]
        public bool ShowTickColumn
        {
            get { return colCheck.Visible; }
            set
            {
                colCheck.Visible = value;
                // MultiSelect follows the tick column's visibility, so hiding the column also
                // turns multi-select off.
                myGridView.OptionsSelection.MultiSelect = value;
                if (value)
                    colCheck.VisibleIndex = 0;
            }
        }

        [Description("Occurs whenever a column the data source lacks is shown on the grid."), Category("User Control")]
        public event EventHandler ReloadAllColumnsEvent;

        [Description("Occurs whenever there is a manually custom draw string on the grid group panel."), Category("User Control")]
        public event CustomDrawEventHandler DrawGroupPanelEvent;

        public void Initialize(DBSetting dbSetting)
        {
            // ForceInitialize readies the view's columns before CustomizeGridLayout reads them.
            myGridControl.ForceInitialize();
            // With no parent form, no layout object is made, so calling this before the control
            // sits on a form leaves layout handling and the reload callback unwired.
            if (ParentForm != null)
                myGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(dbSetting, ParentForm.Name, myGridView, new EventHandler(ReloadAllColumns));
        }

        public void EndEdit()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(myGridView);
        }

        public string BuildSQLColumnList(bool includeAllColumns)
        {
            // Both "Tick" and the current tick field name are excluded, so the tick column stays
            // out of the SQL even after TickColumnFieldName renames it.
            return CYDETOR.TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView(myGridView, "", includeAllColumns, null, new string[] { "DocKey", "Tick", colCheck.FieldName });
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            // The event is raised only when a handler is attached; with none, the layout's reload
            // request does nothing.
            if (ReloadAllColumnsEvent != null)
                ReloadAllColumnsEvent(sender, e);
        }

        private void CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            if (DrawGroupPanelEvent != null)
                DrawGroupPanelEvent(sender, e);
        }
    }
}
