using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.Misc;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// Options page "General Stock Setting": the stock item cost encoding string (twelve characters
    /// standing for the digits 0-9, the thousand separator and the decimal point when a cost is
    /// shown encoded; no space), the reminder of an invalid stock level when a stock item is saved,
    /// multi-level stock assembly, and the serial number's cost for stock out (registry Misc).
    /// </summary>
    public class FormOptionStock : XtraForm
    {
        private DBSetting myDBSetting;
        private PanelControl pnlStock;
        private TextEdit txtStockCostEncodeString;
        private CheckEdit chkRemindInvalidStockLevel;
        private CheckEdit chkEnableMultiLevelStockAssembly;
        private CheckEdit chkUseSerialNumberCostForStockOut;
        private bool myModified;
        private bool myLoaded;

        public FormOptionStock(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            pnlStock = new PanelControl();
            pnlStock.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlStock.Dock = DockStyle.Fill;
            Label label = new Label();
            label.Text = "Stock Item Cost Encoding String";
            label.AutoSize = true;
            label.Location = new Point(12, 16);
            txtStockCostEncodeString = new TextEdit();
            txtStockCostEncodeString.Location = new Point(240, 12);
            txtStockCostEncodeString.Width = 160;
            txtStockCostEncodeString.EditValueChanged += new EventHandler(Modified);
            pnlStock.Controls.Add(label);
            pnlStock.Controls.Add(txtStockCostEncodeString);
            chkRemindInvalidStockLevel = AddCheck("Remind invalid stock level when saving a stock item", 1);
            chkEnableMultiLevelStockAssembly = AddCheck("Enable multi-level stock assembly", 2);
            chkUseSerialNumberCostForStockOut = AddCheck("Use serial number cost for stock out", 3);
            Controls.Add(pnlStock);
        }

        private CheckEdit AddCheck(string caption, int row)
        {
            CheckEdit check = new CheckEdit();
            check.Text = caption;
            check.Location = new Point(12, 12 + row * 30);
            check.Width = 400;
            check.CheckedChanged += new EventHandler(Modified);
            pnlStock.Controls.Add(check);
            return check;
        }

        public PanelControl OptionPanel { get { return pnlStock; } }

        public bool IsModified { get { return myModified; } }

        public bool IsValid
        {
            get
            {
                string error = ValidateCostEncodeString(txtStockCostEncodeString.Text);
                if (!myLoaded || error == null)
                    return true;
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, error);
                return false;
            }
        }

        /// <summary>The message the page shows for the encoding string, or null when it can be saved.</summary>
        public static string ValidateCostEncodeString(string encodeString)
        {
            if (encodeString.Length != 12)
                return Localizer.GetString(OptionStringId.ErrorMessage_StockItemCostEncodingMust12Char);
            if (encodeString.IndexOf(' ') >= 0)
                return Localizer.GetString(OptionStringId.ErrorMessage_StockItemCostEncodingCannotContainSpace);
            return null;
        }

        public void LoadData()
        {
            if (myLoaded)
                return;
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            txtStockCostEncodeString.Text = reg.GetString(new StockCostEncodeString());
            chkRemindInvalidStockLevel.Checked = reg.GetBoolean(new RemindInvalidStockLevelWhenSaveStockItem());
            chkEnableMultiLevelStockAssembly.Checked = reg.GetBoolean(new EnableMultiLevelStockAssembly());
            chkUseSerialNumberCostForStockOut.Checked = reg.GetBoolean(new UseSerialNumberCostForStockOut());
            myLoaded = true;
            myModified = false;
        }

        public void SaveData()
        {
            if (!myModified)
                return;
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            Set(reg, new StockCostEncodeString(), txtStockCostEncodeString.Text);
            Set(reg, new RemindInvalidStockLevelWhenSaveStockItem(), chkRemindInvalidStockLevel.Checked);
            Set(reg, new EnableMultiLevelStockAssembly(), chkEnableMultiLevelStockAssembly.Checked);
            Set(reg, new UseSerialNumberCostForStockOut(), chkUseSerialNumberCostForStockOut.Checked);
            myModified = false;
        }

        private static void Set(DBRegistry reg, BaseRegistryID id, object value)
        {
            id.NewValue = value;
            reg.SetValue(id);
        }

        private void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }
    }
}
