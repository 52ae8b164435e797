using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Lists the detail lines priced above their maximum or below their minimum price
    /// (ItemController's min/max price checks) and asks whether to save anyway: Yes saves, No
    /// goes back to the document. When the user lacks the save right for a kind of violation
    /// found (needOverride), Yes first asks for that right's override (maxPriceCmdID,
    /// minPriceCmdID); refused, the window stays open. Price columns the user may not view are
    /// hidden.
    /// </summary>
    public class FormConfirmInvalidPrice : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly bool myNeedOverride;
        private readonly bool myHasPriceMoreThanMaxPrice;
        private readonly bool myHasPriceLessThanMinPrice;
        private readonly string myMaxPriceCmdID;
        private readonly string myMinPriceCmdID;
        private readonly GridControl myGridControl = new GridControl();
        private readonly GridView myGridView = new GridView();

        /// <summary>The sales form: selling price, minimum and maximum price each have a view right.</summary>
        public FormConfirmInvalidPrice(DBSetting dbSetting, DataTable invalidPriceTable, string message, bool needOverride,
            bool hasPriceMoreThanMaxPrice, bool hasPriceLessThanMinPrice, bool viewPrice, bool viewMinPrice, bool viewMaxPrice,
            string maxPriceCmdID, string minPriceCmdID)
        {
            myDBSetting = dbSetting;
            myNeedOverride = needOverride;
            myHasPriceMoreThanMaxPrice = hasPriceMoreThanMaxPrice;
            myHasPriceLessThanMinPrice = hasPriceLessThanMinPrice;
            myMaxPriceCmdID = maxPriceCmdID;
            myMinPriceCmdID = minPriceCmdID;

            Text = System.Windows.Forms.Application.ProductName;
            ClientSize = new Size(620, 320);
            StartPosition = FormStartPosition.CenterParent;
            Label label = new Label();
            label.Text = message;
            label.Dock = DockStyle.Top;
            label.Height = 40;

            myGridControl.Dock = DockStyle.Fill;
            myGridControl.MainView = myGridView;
            myGridView.GridControl = myGridControl;
            myGridView.OptionsBehavior.Editable = false;
            myGridView.Columns.AddVisible("ItemCode", "Item Code");
            myGridView.Columns.AddVisible("UOM", "UOM");
            AddColumn("UnitPrice", "Unit Price", viewPrice);
            AddColumn("LocalUnitPrice", "Local Unit Price", viewPrice);
            AddColumn("MinPrice", "Min. Price", viewMinPrice);
            AddColumn("MaxPrice", "Max. Price", viewMaxPrice);
            myGridView.Columns.AddVisible("Status", "Status");
            myGridControl.DataSource = invalidPriceTable;

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            Button yes = new Button();
            yes.Text = "&Yes";
            yes.SetBounds(440, 6, 80, 24);
            yes.Click += new EventHandler(Yes_Click);
            Button no = new Button();
            no.Text = "&No";
            no.SetBounds(530, 6, 80, 24);
            no.DialogResult = DialogResult.No;
            buttons.Controls.AddRange(new Control[] { yes, no });
            CancelButton = no;
            Controls.AddRange(new Control[] { myGridControl, label, buttons });
        }

        /// <summary>The purchase form: one right (view cost) covers the price and both limits.</summary>
        public FormConfirmInvalidPrice(DBSetting dbSetting, DataTable invalidPriceTable, string message, bool needOverride,
            bool hasPriceMoreThanMaxPrice, bool hasPriceLessThanMinPrice, bool viewCost, string maxPriceCmdID, string minPriceCmdID)
            : this(dbSetting, invalidPriceTable, message, needOverride, hasPriceMoreThanMaxPrice, hasPriceLessThanMinPrice,
                viewCost, viewCost, viewCost, maxPriceCmdID, minPriceCmdID)
        {
        }

        private void AddColumn(string fieldName, string caption, bool visible)
        {
            GridColumn column = myGridView.Columns.AddVisible(fieldName, caption);
            column.Visible = visible;
            column.OptionsColumn.ShowInCustomizationForm = visible;
        }

        private void Yes_Click(object sender, EventArgs e)
        {
            if (myNeedOverride)
            {
                AccessRight accessRight = UserAuthentication.GetOrCreate(myDBSetting).AccessRight;
                if (myHasPriceMoreThanMaxPrice && !accessRight.IsAccessible(myMaxPriceCmdID, this))
                    return;
                if (myHasPriceLessThanMinPrice && !accessRight.IsAccessible(myMinPriceCmdID, this))
                    return;
            }
            DialogResult = DialogResult.Yes;
        }
    }
}
