/*
 * Turns text from a barcode scanner into item entries. Scanning runs when the barcode edit box
 * loses focus. A script object gets the first chance to handle or reject the text. Otherwise the
 * code takes an optional quantity prefix before the separator, then looks for an item package,
 * then an item by barcode or original code according to the scan mode, and finally, if allowed,
 * offers a partial-match picker. Each match goes through BarCodeInput, where the script may cancel
 * it before OnBarCodeInput is raised. Initialize must run first, because it loads the settings and
 * the helper that Scan relies on.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID.BarCode;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// This control is used for scanning barcode device (eg gun type).
    /// When there is a valid barcode, the OnBarCodeInput event is triggered.
    /// Below are methods and events:
    ///     -- Initialize(DBSetting)
    ///         Initialize this control. Required.
    ///     -- OnBarCodeInput(Object, BarCodeInputEventArgs)
    ///         Occurs when this control detected a valid barcode. Required.
    ///         Decode the BarCodeData value.
    /// 
    /// Example:
    /// ========
    /// 
    /// 1. In form OnActivate event
    ///    -- scanBarcodeControl.Initialize(this.DBSetting);
    /// 
    /// 2. To handle the OnBarCodeInput event
    ///    -- void scanBarcodeControl_OnBarCodeInput(Object sender, BarCodeInputEventArgs e)
    ///       {
    ///           // ...
    ///       }
    /// </summary>
    public class ScanBarcodeControl : XtraUserControl
    {
        private Label label1;
        private TextEdit edtBarCode;
        private global::System.ComponentModel.Container components = null;

        /// <summary>
        /// The class of this control.
        /// </summary>
        public ScanBarcodeControl()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Occurs when there is an input from this control.
        /// </summary>
        [Description("Occurs when there is an input from this control.")]
        [Category("User Control")]
        [DefaultValue(null)]
        public event BarCodeInputEventHandler OnBarCodeInput;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private CYDETOR.Data.DBSetting myDBSetting;
        private String myQtySeparator;
        private StockHelper myStockHelper;
        private BarCodeScanMode myScanMode;
        private bool myAllowPartialMatching;
        /// <summary>
        /// Guards Scan against re-entry. Scan shows message boxes and dialogs and moves focus,
        /// which can fire the edit box's Leave event again while a scan is still running.
        /// </summary>
        private bool myInScanning = false;
        /// <summary>
        /// Script object created in Initialize. Its ScanBarCode and OnBarCodeInput methods are
        /// called at fixed points during each scan.
        /// </summary>
        private ScriptObject myScanBarcodeControlScriptObject;

        /// <summary>
        /// When true, the barcode is first looked up as an item package code, before any item
        /// lookup.
        /// </summary>
        public bool EnableItemPackage { get; set; }

        public void Initialize(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            myScanBarcodeControlScriptObject = ScriptManager.CreateObject(myDBSetting, "ScanBarCodeControl");

            // FindForm returns null until the control is placed on a form, so the F11 hook is only
            // attached if Initialize runs after that, such as from the form's activate event.
            Form form = this.FindForm();
            if (form != null)
            {
                // KeyPreview lets the form see key presses before the focused child does, so F11
                // can move focus to this control from anywhere on the form.
                form.KeyPreview = true;
                form.KeyDown += new KeyEventHandler(form_KeyDown);
            }

            DBRegistry registry = DBRegistry.Create(myDBSetting);
            // With barcodes disabled, the control hides itself and the separator, scan mode,
            // partial-match flag and stock helper are left unset.
            Visible = registry.GetBoolean(new EnableBarCode());
            if (Visible)
            {
                myQtySeparator = registry.GetString(new QtySeparator());
                myScanMode = (BarCodeScanMode)registry.GetInt32(new ScanMode());
                myAllowPartialMatching = registry.GetBoolean(new AllowPartialMatching());
                myStockHelper = StockHelper.Create(myDBSetting);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScanBarcodeControl));
            label1 = new System.Windows.Forms.Label();
            edtBarCode = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(edtBarCode.Properties)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.ForeColor = Color.DarkGreen;
            label1.Name = "label1";
            // 
            // edtBarCode
            // 
            resources.ApplyResources(edtBarCode, "edtBarCode");
            edtBarCode.Name = "edtBarCode";
            edtBarCode.Leave += new EventHandler(edtBarCode_Leave);
            Controls.Add(edtBarCode);
            Controls.Add(label1);
            Name = "ScanBarcodeControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(edtBarCode.Properties)).EndInit();
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Copies the result into a separate args object for the script's OnBarCodeInput. If the
        /// script sets Cancel, nothing is raised and false is returned. Otherwise the public event
        /// gets the original args e, not the script's copy, and true is returned.
        /// </summary>
        private bool BarCodeInput(BarCodeInputEventArgs e, StockHelper stockHelper)
        {
            OnBarCodeInputEventArgs onBarCodeInputEventArgs = new OnBarCodeInputEventArgs(myDBSetting, stockHelper);
            onBarCodeInputEventArgs.ItemPackageCode = e.ItemPackageCode;
            onBarCodeInputEventArgs.ItemCode = e.ItemCode;
            onBarCodeInputEventArgs.UOM = e.UOM;
            onBarCodeInputEventArgs.BatchNo = e.BatchNo;
            onBarCodeInputEventArgs.Discount = e.Discount;
            onBarCodeInputEventArgs.SerialNo = e.SerialNo;
            onBarCodeInputEventArgs.Qty = e.Qty;
            onBarCodeInputEventArgs.UnitPrice = e.UnitPrice;
            onBarCodeInputEventArgs.SubTotal = e.SubTotal;

            myScanBarcodeControlScriptObject.RunMethod("OnBarCodeInput", new Type[] { typeof(OnBarCodeInputEventArgs) }, new Object[] { onBarCodeInputEventArgs });

            if (onBarCodeInputEventArgs.Cancel)
                return false;

            if (OnBarCodeInput != null)
                OnBarCodeInput(this, e);

            return true;
        }

        private void Scan()
        {
            // Blocks a nested scan started by a focus change while a dialog from this scan is
            // open.
            if (myInScanning)
                return;

            myInScanning = true;
            try
            {
                if (edtBarCode.Text.Length > 0)
                {
                    // Set to false before any barcode handling in this scan.
                    EnterKeyMessageFilter.InsertFirstRow = false;
                    try
                    {
                        String barCode = edtBarCode.Text.Trim();

                        ScanBarCodeEventArgs scanBarCodeEventArgs = new ScanBarCodeEventArgs(myDBSetting, myStockHelper, barCode);
                        // The script may fill ErrorMessage to reject the barcode, or set Handled
                        // and fill the item fields to supply its own result. Either way the
                        // built-in lookup below is skipped.
                        myScanBarcodeControlScriptObject.RunMethod("ScanBarCode", new Type[] { typeof(ScanBarCodeEventArgs) }, new Object[] { scanBarCodeEventArgs });
                        if (scanBarCodeEventArgs.ErrorMessage.Length > 0)
                        {
                            AppMessage.ShowErrorMessage(scanBarCodeEventArgs.ErrorMessage);
                            // This return still passes through the finally block below, so the
                            // edit box is cleared and refocused.
                            return;
                        }

                        if (scanBarCodeEventArgs.Handled)
                        {
                            BarCodeInputEventArgs a = new BarCodeInputEventArgs();
                            a.ItemPackageCode = scanBarCodeEventArgs.ItemPackageCode;
                            a.ItemCode = scanBarCodeEventArgs.ItemCode;
                            a.UOM = scanBarCodeEventArgs.UOM;
                            a.BatchNo = scanBarCodeEventArgs.BatchNo;
                            a.Discount = scanBarCodeEventArgs.Discount;
                            a.SerialNo = scanBarCodeEventArgs.SerialNo;
                            a.Qty = scanBarCodeEventArgs.Qty;
                            a.UnitPrice = scanBarCodeEventArgs.UnitPrice;
                            a.SubTotal = scanBarCodeEventArgs.SubTotal;
                            
                            try
                            {
                                // Built from the script's values. Its text is cleared here as well
                                // as by the outer finally, so the box is empty even if
                                // BarCodeInput throws.
                                BarCodeInput(a, myStockHelper);
                            }
                            finally
                            {
                                edtBarCode.Text = "";
                                edtBarCode.Focus();
                            }
                            return;
                        }

                        // Defaults to one unit when the text has no usable quantity prefix.
                        Decimal qty = 1m;
                        String origBarcode = barCode;

                        // QtySeparator
                        Boolean hasQtySeparator = false;
                        if (myQtySeparator.Length > 0)
                        {
                            int idx = barCode.IndexOf(myQtySeparator);
                            // Only the first separator counts, and only if it is not at position
                            // 0. A leading separator leaves the whole text as the barcode.
                            // Everything after the separator becomes the barcode, and any text
                            // before the digits is dropped.
                            if (idx > 0)
                            {
                                origBarcode = barCode.Substring(idx + myQtySeparator.Length);
                                String qtyStr = "";
                                Boolean hasDot = false;
                                Boolean hasNumber = false;
                                // Walks left from the separator, collecting digits and at most one
                                // dot. Example: "12*ABC" with separator "*" gives qtyStr "12",
                                // origBarcode "ABC" and qty 12. In "1.2.3*X" the walk stops at the
                                // second dot from the right, so qtyStr is ".3".
                                while (--idx >= 0 && (Char.IsDigit(barCode, idx) || (!hasDot && barCode[idx] == '.')))
                                {
                                    qtyStr = barCode[idx] + qtyStr;
                                    if (barCode[idx] == '.')
                                        hasDot = true;
                                    else
                                        hasNumber = true;
                                }
                                // A minus sign just before the digits makes the quantity negative.
                                // Example: "-3.5*X" gives qty -3.5.
                                if (idx >= 0 && barCode[idx] == '-')
                                    qtyStr = barCode[idx] + qtyStr;
                                    
                                // A prefix that is only a dot, as in ".*X", has no digits, so qty
                                // stays 1.
                                if (qtyStr.Length > 0 && hasNumber)
                                    qty = CYDETOR.Data.Convert.ToDecimal(qtyStr);
                            }
                        }

                        // Becomes true once any lookup below has passed a result to BarCodeInput,
                        // even if the script then cancels it. That stops the later lookups and the
                        // invalid-barcode message.
                        Boolean found = false;

                        // First search ItemPackage
                        if (EnableItemPackage)
                        {
                            String itemPackageCode = "";
                            if (myStockHelper.GetItemPackageCodeFromBarCode(origBarcode, ref itemPackageCode))
                            {
                                BarCodeInputEventArgs e = new BarCodeInputEventArgs();
                                e.ItemPackageCode = itemPackageCode;
                                e.Qty = qty;
                                BarCodeInput(e, myStockHelper);
                                found = true;
                            }
                        }

                        if (!found)
                        {
                            // By Scan Mode
                            if (myScanMode == BarCodeScanMode.Auto)
                            {
                                String itemCode = "";
                                String uom = "";
                                if (myStockHelper.GetItemCodeFromBarCode(origBarcode, ref itemCode, ref uom))
                                {
                                    BarCodeInputEventArgs e = new BarCodeInputEventArgs();
                                    e.ItemCode = itemCode;
                                    e.UOM = uom;
                                    e.Qty = qty;
                                    BarCodeInput(e, myStockHelper);
                                    found = true;
                                }
                                else
                                {
                                    String itemCode2 = myStockHelper.GetOriginalItemCode(origBarcode);
                                    if (itemCode2.Length > 0)
                                    {
                                        BarCodeInputEventArgs e2 = new BarCodeInputEventArgs();
                                        e2.ItemCode = itemCode2;
                                        e2.Qty = qty;
                                        BarCodeInput(e2, myStockHelper);
                                        found = true;
                                    }
                                }
                            }
                            // BarCode Only
                            else if (myScanMode == BarCodeScanMode.BarCode)
                            {
                                String itemCode = "";
                                String uom = "";
                                if (myStockHelper.GetItemCodeFromBarCode(origBarcode, ref itemCode, ref uom))
                                {
                                    BarCodeInputEventArgs e = new BarCodeInputEventArgs();
                                    e.ItemCode = itemCode;
                                    e.UOM = uom;
                                    e.Qty = qty;
                                    BarCodeInput(e, myStockHelper);
                                    found = true;
                                }
                            }
                            // Original Only
                            else
                            {
                                String itemCode = myStockHelper.GetOriginalItemCode(origBarcode);
                                if (itemCode.Length > 0)
                                {
                                    BarCodeInputEventArgs e = new BarCodeInputEventArgs();
                                    e.ItemCode = itemCode;
                                    e.Qty = qty;
                                    BarCodeInput(e, myStockHelper);
                                    found = true;
                                }
                            }
                        }

                        if (!found)
                        {
                            // With partial matching on, candidate rows matching part of the
                            // barcode under the current scan mode are offered in a picker. No
                            // rows, or a null table, is reported as an invalid barcode. If the
                            // picker is closed without OK, nothing is entered and no message is
                            // shown.
                            if (myAllowPartialMatching)
                            {
                                DataTable partialMatchBarCodes = FormPartialMatchBarCode.GetPartialMatchBarCode(myDBSetting, origBarcode, myScanMode);
                                if (partialMatchBarCodes == null || partialMatchBarCodes.Rows.Count == 0)
                                    AppMessage.ShowErrorMessage(this.FindForm(), Localizer.GetString(ScanBarCodeControlStringId.InvalidBarCode));
                                else
                                {
                                    using (FormPartialMatchBarCode frm = new FormPartialMatchBarCode(myDBSetting, partialMatchBarCodes))
                                    {
                                        if (frm.ShowDialog() == DialogResult.OK)
                                        {
                                            BarCodeInputEventArgs e = new BarCodeInputEventArgs();
                                            e.ItemCode = frm.SelectedItemCode;
                                            e.UOM = frm.SelectedUOM;
                                            e.Qty = qty;
                                            BarCodeInput(e, myStockHelper);
                                        }
                                    }
                                }
                            }
                            else
                                AppMessage.ShowErrorMessage(this.FindForm(), Localizer.GetString(ScanBarCodeControlStringId.InvalidBarCode));
                        }
                    }
                    catch (CYDETOR.Data.DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(this.FindForm(), ex.Message);
                    }
                    finally
                    {
                        // Runs on every path through a non-empty scan, so the box is always ready
                        // for the next barcode.
                        edtBarCode.Text = "";
                        edtBarCode.Focus();
                    }
                }
            }
            finally
            {
                // Reset in the outer finally so that an exception cannot leave scanning blocked
                // for good.
                myInScanning = false;
            }
        }

        private void edtBarCode_Leave(object sender, EventArgs e)
        {
            // Scanning starts when focus leaves the edit box, which a scanner's trailing Enter can
            // cause. An empty box starts nothing.
            if (edtBarCode.Text.Length > 0 && !myInScanning)
                Scan();
        }

        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 moves focus to this control, which lets a user return to scanning from any field
            // on the form.
            if (e.KeyCode == Keys.F11 && this.CanFocus)
                this.Focus();
        }
    }

    /// <summary>
    /// Result passed to OnBarCodeInput handlers. Every field starts as DB null, and each lookup
    /// fills only the fields it knows, such as ItemCode, UOM and Qty, or ItemPackageCode and Qty.
    /// </summary>
    public class BarCodeInputEventArgs
    {
        public DBString ItemPackageCode = new DBString(System.DBNull.Value);
        public DBString ItemCode = new DBString(System.DBNull.Value);
        public DBString UOM = new DBString(System.DBNull.Value);
        public DBString BatchNo = new DBString(System.DBNull.Value);
        public DBString SerialNo = new DBString(System.DBNull.Value);
        public DBString Discount = new DBString(System.DBNull.Value);
        public DBDecimal Qty = new DBDecimal(System.DBNull.Value);
        public DBDecimal UnitPrice = new DBDecimal(System.DBNull.Value);
        public DBDecimal SubTotal = new DBDecimal(System.DBNull.Value);
    }

    /// <summary>
    /// Passed to the script's ScanBarCode before any built-in lookup. It exposes the trimmed
    /// barcode, the settings and the stock helper. A non-empty ErrorMessage aborts the scan. If
    /// Handled is true, the item fields below are used as the result.
    /// </summary>
    public class ScanBarCodeEventArgs
    {
        private DBSetting myDBSetting;
        private StockHelper myStockHelper;
        private String myBarCode;
        /// <summary>
        /// Starts empty. Scan treats any non-empty value as a rejection and shows it.
        /// </summary>
        private String myErrorMessage = "";

        public Boolean Handled;

        public DBString ItemPackageCode = new DBString(System.DBNull.Value);
        public DBString ItemCode = new DBString(System.DBNull.Value);
        public DBString UOM = new DBString(System.DBNull.Value);
        public DBString BatchNo = new DBString(System.DBNull.Value);
        public DBString SerialNo = new DBString(System.DBNull.Value);
        public DBString Discount = new DBString(System.DBNull.Value);
        public DBDecimal Qty = new DBDecimal(System.DBNull.Value);
        public DBDecimal UnitPrice = new DBDecimal(System.DBNull.Value);
        public DBDecimal SubTotal = new DBDecimal(System.DBNull.Value);
        
        public ScanBarCodeEventArgs(DBSetting dbSetting, StockHelper stockHelper, String barCode)
        {
            myDBSetting = dbSetting;
            myStockHelper = stockHelper;
            myBarCode = barCode;
        }

        public String ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

        public DBSetting DBSetting { get { return myDBSetting; } }

        public StockHelper StockHelper { get { return myStockHelper; } }

        public String BarCode { get { return myBarCode; } }

        /// <summary>
        /// Same effect as setting ErrorMessage.
        /// </summary>
        public void SetErrorMessage(String errorMessage)
        {
            myErrorMessage = errorMessage;
        }
    }

    /// <summary>
    /// Copy of the scan result given to the script's OnBarCodeInput. Setting Cancel stops the
    /// public event from being raised. Changes to the item fields here do not reach the public
    /// handlers.
    /// </summary>
    public class OnBarCodeInputEventArgs
    {
        private DBSetting myDBSetting;
        private StockHelper myStockHelper;

        public Boolean Cancel;
        
        public DBString ItemPackageCode = new DBString(System.DBNull.Value);
        public DBString ItemCode = new DBString(System.DBNull.Value);
        public DBString UOM = new DBString(System.DBNull.Value);
        public DBString BatchNo = new DBString(System.DBNull.Value);
        public DBString SerialNo = new DBString(System.DBNull.Value);
        public DBString Discount = new DBString(System.DBNull.Value);
        public DBDecimal Qty = new DBDecimal(System.DBNull.Value);
        public DBDecimal UnitPrice = new DBDecimal(System.DBNull.Value);
        public DBDecimal SubTotal = new DBDecimal(System.DBNull.Value);

        public OnBarCodeInputEventArgs(DBSetting dbSetting, StockHelper stockHelper)
        {
            myDBSetting = dbSetting;
            myStockHelper = stockHelper;
        }

        public DBSetting DBSetting { get { return myDBSetting; } }

        public StockHelper StockHelper { get { return myStockHelper; } }
    }
}
