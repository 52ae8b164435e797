/*
 * Walks a WinForms control tree and configures the DevExpress editors, grids, tree lists, pivot
 * grids and labels it finds so that bound fields registered by name get the project's date, time
 * and numeric formats, input masks, parse handlers and string length limits. Callers register
 * field-name-to-type pairs with AddField or AddFields, and optionally use SetTextEdit or
 * SetAllTextEdit, before calling InitControls, because each control reads myFields and myEditors
 * at the moment it is visited. Decimal counts and number formats come from the IDecimalSetting in
 * myDecimalSetting, and date patterns come from myShortDateFormat. When colour tracking is
 * enabled, event handlers compare current values with the DataRow's original version, showing new
 * grid rows in green and edited values in blue.
 */
using System;
using System.Collections;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using CYDETOR.Data;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraPivotGrid;
using System.Reflection;

namespace CYDETOR.TelroNex.XtraUtils {
    /// <summary>
    /// Form控件工具包
    /// </summary>
    public class FormControlUtil {
        /// <summary>
        /// 成本字段
        /// </summary>
        public const string COST_FIELD = "Cost";
        /// <summary>
        /// 货币字段
        /// </summary>
        public const string CURRENCY_FIELD = "Currency";
        /// <summary>
        /// 金额字段(零用空字符串)
        /// </summary>
        public const string CURRENCY_ZERO_EMPTY_FIELD = "CurrencyZeroEmpty";
        /// <summary>
        /// 金额字段(零用破折号)
        /// </summary>
        public const string CURRENCY_ZERO_DASH_FIELD = "CurrencyZeroDash";
        /// <summary>
        /// 货币兑换率字段
        /// </summary>
        public const string CURRENCYRATE_FIELD = "CurrencyRate";
        /// <summary>
        /// 销售单尾页参数字段
        /// </summary>
        public const string SALESFOOTER1PARAM_FIELD = "SalesFooter1Param";
        /// <summary>
        /// 销售单尾页参数2字段
        /// </summary>
        public const string SALESFOOTER2PARAM_FIELD = "SalesFooter2Param";
        /// <summary>
        /// 销售单尾页参数3字段
        /// </summary>
        public const string SALESFOOTER3PARAM_FIELD = "SalesFooter3Param";
        /// <summary>
        /// 购买单尾页参数字段
        /// </summary>
        public const string PURCHASEFOOTER1PARAM_FIELD = "PurchaseFooter1Param";
        /// <summary>
        /// 购买单尾页参数2字段
        /// </summary>
        public const string PURCHASEFOOTER2PARAM_FIELD = "PurchaseFooter2Param";
        /// <summary>
        /// 购买单尾页参数3字段
        /// </summary>
        public const string PURCHASEFOOTER3PARAM_FIELD = "PurchaseFooter3Param";
        /// <summary>
        /// 价格字段
        /// </summary>
        public const string PRICE_FIELD = "Price";
        /// <summary>
        /// 进货单位价格字段
        /// </summary>
        public const string PURCHASE_PRICE_FIELD = "PurchasePrice";
        /// <summary>
        /// 数量字段
        /// </summary>
        public const string QUANTITY_FIELD = "Quantity";
        /// <summary>
        /// 容积字段
        /// </summary>
        public const string VOLUME_FIELD = "Volume";
        /// <summary>
        /// 重量字段
        /// </summary>
        public const string WEIGHT_FIELD = "Weight";
        /// <summary>
        /// 日期字段
        /// </summary>
        public const string DATE_FIELD = "Date";
        /// <summary>
        /// 日期字段(空值时为今天)
        /// </summary>
        public const string DATE_FIELD2 = "Date2";
        /// <summary>
        /// 日期+时间字段(小时+分钟)
        /// </summary>
        public const string DATETIME_FIELD = "DateTime";
        /// <summary>
        /// 日期+时间字段(小时+分钟+秒)
        /// </summary>
        public const string DATETIME_FIELD2 = "DateTime2";
        /// <summary>
        /// 百分比字段
        /// </summary>
        public const string PERCENT_FIELD = "Percent";
        /// <summary>
        /// 整数字段
        /// </summary>
        public const string INTEGER_FIELD = "Integer";
        /// <summary>
        /// 时间字段
        /// </summary>
        public const string TIME_FIELD = "Time";
        /// <summary>
        /// 时间+秒数字段
        /// </summary>
        public const string TIME2_FIELD = "Time2";
        /// <summary>
        /// 会员积分字段
        /// </summary>
        public const string MEMBER_POINT_FIELD = "MemberPoint";

        /// <summary>
        /// Maps lower-cased bound field names to one of the type constants above. AddFields fills
        /// it and FindFieldType reads it, so lookups ignore case as long as both sides go through
        /// ToLower.
        /// </summary>
        private Hashtable myFields = new Hashtable();
        /// <summary>
        /// Maps a control's Name to the original value given to SetTextEdit. SetupTextEdit copies
        /// the entry into the Tag of an unbound editor so the second set of TextEdit handlers can
        /// compare against it. Keys here are case-sensitive, unlike myFields.
        /// </summary>
        private Hashtable myEditors = new Hashtable();
        /// <summary>
        /// Source of decimal counts and DecimalNumberFormatInfo objects. It stays null when the
        /// DBSetting constructor receives null. In that case CreateDisplayFormatInfo returns null
        /// and GetDecimalNum returns -1, so numeric formats and summary rewrites are skipped.
        /// </summary>
        private IDecimalSetting myDecimalSetting;
        /// <summary>
        /// Set by SetAllTextEdit. Any unbound editor that has no SetTextEdit entry then turns blue
        /// on its first edit.
        /// </summary>
        private bool myAllTextEdit = false;
        /// <summary>
        /// Controls whether the colour-tracking event handlers are attached during setup. Masks,
        /// formats and length limits are applied whatever its value.
        /// </summary>
        private bool myEnableColor = true;
        /// <summary>
        /// When true (the default), TraverseControls does not descend into the children of a
        /// UserControl, so editors inside one are not configured by this walk.
        /// </summary>
        private bool mySkipUserControl = true;
        /// <summary>
        /// Base date pattern. The date-time types append " HH:mm" or " HH:mm:ss" to it. Init falls
        /// back to a fixed day/month/year pattern when it has no DBSetting.
        /// </summary>
        private string myShortDateFormat;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="decimalSetting">数量设定接口</param>
        /// <param name="shortDateFormat">日期格式</param>
        /// <param name="enableColor">是否启用新增单据时显示绿色文字，更新单据显示蓝色文字的功能</param>
        public FormControlUtil(IDecimalSetting decimalSetting, String shortDateFormat, bool enableColor) {
            // Takes the settings as given instead of loading them, so passing a null
            // decimalSetting here disables numeric formatting in the same way as a null DBSetting
            // does.
            myDecimalSetting = decimalSetting;
            myShortDateFormat = shortDateFormat;
            myEnableColor = enableColor;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbSetting">DBSetting</param>
        public FormControlUtil(DBSetting dbSetting) {
            // This overload takes no enableColor, so colour tracking stays on through the field
            // initialiser.
            Init(dbSetting);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbSetting">DBSetting</param>
        /// <param name="enableColor">是否启用新增单据时显示绿色文字，更新单据显示蓝色文字的功能</param>
        public FormControlUtil(DBSetting dbSetting, bool enableColor) {
            // The flag is set before Init, and Init does not read it, so the order of these two
            // lines does not affect the result.
            myEnableColor = enableColor;
            Init(dbSetting);
        }

        /// <summary>
        /// Loads the short date format and the decimal settings from the per-database setting
        /// objects through GetOrCreate. With a null dbSetting it sets only the fixed date pattern
        /// and leaves myDecimalSetting null, so dates still format while numbers do not.
        /// </summary>
        private void Init(DBSetting dbSetting) {
            if (dbSetting == null) {
                myShortDateFormat = "dd/MM/yyyy";
                return;
            }
            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(dbSetting);
            myShortDateFormat = generalSetting.ShortDateFormat;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// 初始化窗口
        /// </summary>
        /// <param name="ctrl">窗口</param>
        public void InitControls(Control ctrl) {
            // Only the children of ctrl are visited, not ctrl itself, so a grid or editor passed
            // in directly is not configured. Label paint and colour handlers are attached on each
            // call without checking for earlier ones, and fields must be registered before this
            // call.
            TraverseControls(ctrl.Controls);
        }

        /// <summary>
        /// 添加绑定的字段类型
        /// </summary>
        /// <param name="fieldname">字段名称</param>
        /// <param name="fieldtype">字段类型</param>
        public void AddField(string fieldname, string fieldtype) {
            // Wraps the single name in a one-element array so that AddFields applies its
            // case-folding and overwrite rules.
            AddFields(new string[]{fieldname}, fieldtype);
        }

        /// <summary>
        /// 添加数个绑定的字段类型
        /// </summary>
        /// <param name="fieldname">字段名称</param>
        /// <param name="fieldtype">字段类型</param>
        public void AddFields(string[] fieldname, string fieldtype) {
            // Names are lower-cased before they are stored so that binding lookups ignore case.
            // Registering a name again replaces its type instead of throwing: AddField("Qty",
            // QUANTITY_FIELD) followed by AddField("QTY", PRICE_FIELD) leaves the key "qty" mapped
            // to "Price". A null array or a null entry throws.
            for (int i = 0; i < fieldname.Length; i++) {
                string key = fieldname[i].ToLower();
                if (myFields.ContainsKey(key)) {
                    myFields[key] = fieldtype;
                } else {
                    myFields.Add(key, fieldtype);
                }
            }
        }

        /// <summary>
        /// 设置绑定的TextEdit(非Field绑定)
        /// </summary>
        /// <param name="name">控件名称</param>
        /// <param name="originalValue">原始值</param>
        public void SetTextEdit(string name, object originalValue) {
            // Stores or replaces the original value under the control's exact Name. SetupTextEdit
            // reads it only for editors that have no EditValue binding and only while colour
            // tracking is on, so this must be called before InitControls.
            if (myEditors.ContainsKey(name)) {
                myEditors[name] = originalValue;
            } else {
                myEditors.Add(name, originalValue);
            }
        }

        /// <summary>
        /// 设为所有TextEdit都使用此模式,而非Field绑定。
        /// </summary>
        public void SetAllTextEdit() {
            myAllTextEdit = true;
        }

        /// <summary>
        /// 是否跳过UserControl内的控件
        /// </summary>
        public bool SkipUserControl {
            get {
                return mySkipUserControl;
            }
            set {
                mySkipUserControl = value;
            }
        }

        /// <summary>
        /// Sends each control to a setup method by its runtime type, testing the types in a fixed
        /// order. GridLookUpEdit is tested before TextEdit because it derives from it, and it would
        /// otherwise get the plain editor setup instead of its popup view setup. A control that
        /// matches one of these types does not have its own children walked.
        /// </summary>
        private void TraverseControls(IEnumerable controls) {
            foreach (System.Windows.Forms.Control ctrl in controls) {
                if (ctrl is Label) {
                    SetupLabel((Label)ctrl);
                } else if (ctrl is LabelControl) {
                    SetupLabelControl((LabelControl)ctrl);
                } else if (ctrl is GridLookUpEdit) {
                    SetupGridLookUpEdit((GridLookUpEdit)ctrl);
                } else if (ctrl is TextEdit) {
                    SetupTextEdit((TextEdit)ctrl);
                } else if (ctrl is GridControl) {
                    SetupGridControl((GridControl)ctrl);
                } else if (ctrl is VGridControl) {
                    SetupVGridControl((VGridControl)ctrl);
                } else if (ctrl is TreeList) {
                    SetupTreeList((TreeList)ctrl);
                } else if (ctrl is PivotGridControl) {
                    SetupPivotGridControl((PivotGridControl)ctrl);
                } else {
                    // Recursion happens only through this branch, for containers such as panels
                    // and group boxes. UserControl children are walked only when SkipUserControl
                    // has been set to false.
                    if (ctrl.Controls.Count > 0) {
                        if (ctrl is System.Windows.Forms.UserControl) {
                            if (!mySkipUserControl) {
                                TraverseControls(ctrl.Controls);
                            }
                        } else {
                            TraverseControls(ctrl.Controls);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the registered type constant for a field name, ignoring case, or null when the
        /// name was never registered. Every setup method uses the null result to mean "leave this
        /// field's format alone".
        /// </summary>
        private string FindFieldType(string fieldname) {
            string key = fieldname.ToLower();
            if (myFields.ContainsKey(key)) {
                return myFields[key].ToString();
            } else {
                return null;
            }
        }

        /// <summary>
        /// Only labels whose Text property is data-bound are touched. For registered date and time
        /// types the Tag receives a date pattern string and label_DatePaint redraws the text. Other
        /// registered types get a DecimalNumberFormatInfo in the Tag and label_NumberPaint. The
        /// paint and colour handlers tell these cases apart by the runtime type of Tag, so a Tag
        /// set elsewhere is overwritten for registered fields.
        /// </summary>
        private void SetupLabel(Label label) {
            Binding binding = label.DataBindings["Text"];
            if (binding == null)
                return;
            string fieldname = binding.BindingMemberInfo.BindingField;
            string fieldtype;
            // A bound label whose field is not registered skips formatting but still receives the
            // colour handlers below.
            if ((fieldtype = FindFieldType(fieldname)) != null) {
                if (fieldtype == DATE_FIELD || fieldtype == DATE_FIELD2) {
                    label.Tag = myShortDateFormat;
                    label.Paint += new PaintEventHandler(label_DatePaint);
                } else if (fieldtype == DATETIME_FIELD) {
                    // A date followed by hours and minutes, for example "dd/MM/yyyy HH:mm" with
                    // the fallback pattern. label_DatePaint puts this whole string into
                    // ShortDatePattern and prints with "d", so the time part appears as well.
                    label.Tag = myShortDateFormat + " HH:mm";
                    label.Paint += new PaintEventHandler(label_DatePaint);
                } else if (fieldtype == DATETIME_FIELD2) {
                    label.Tag = myShortDateFormat + " HH:mm:ss";
                    label.Paint += new PaintEventHandler(label_DatePaint);
                } else if (fieldtype == TIME_FIELD) {
                    label.Tag = "HH:mm";
                    label.Paint += new PaintEventHandler(label_DatePaint);
                } else if (fieldtype == TIME2_FIELD) {
                    label.Tag = "HH:mm:ss";
                    label.Paint += new PaintEventHandler(label_DatePaint);
                } else {
                    label.TextAlign = ContentAlignment.MiddleRight;
                    // CreateDisplayFormatInfo can return null when no decimal setting is loaded or
                    // the type has no number format. The Tag is then null and label_NumberPaint
                    // draws nothing of its own, so the label keeps its normal painting but is
                    // still right-aligned.
                    label.Tag = CreateDisplayFormatInfo(fieldtype);
                    label.Paint += new PaintEventHandler(label_NumberPaint);
                }
            }
            // Colour handlers go on every bound label, registered or not. ChangeLabelTextColor
            // then compares dates for labels whose Tag is not a number format.
            if (myEnableColor) {
                label.TextChanged += new EventHandler(label_TextChanged);
                label.VisibleChanged += new EventHandler(label_VisibleChanged);
            }
        }

        /// <summary>
        /// Does the same as SetupLabel for the DevExpress LabelControl. It uses Appearance text
        /// options for far and centred alignment and the labelControl_ paint and colour handlers.
        /// </summary>
        private void SetupLabelControl(LabelControl label) {
            Binding binding = label.DataBindings["Text"];
            if (binding == null)
                return;
            string fieldname = binding.BindingMemberInfo.BindingField;
            string fieldtype;
            if ((fieldtype = FindFieldType(fieldname)) != null) {
                if (fieldtype == DATE_FIELD || fieldtype == DATE_FIELD2) {
                    label.Tag = myShortDateFormat;
                    label.Paint += new PaintEventHandler(labelControl_DatePaint);
                } else if (fieldtype == DATETIME_FIELD) {
                    label.Tag = myShortDateFormat + " HH:mm";
                    label.Paint += new PaintEventHandler(labelControl_DatePaint);
                } else if (fieldtype == DATETIME_FIELD2) {
                    label.Tag = myShortDateFormat + " HH:mm:ss";
                    label.Paint += new PaintEventHandler(labelControl_DatePaint);
                } else if (fieldtype == TIME_FIELD) {
                    label.Tag = "HH:mm";
                    label.Paint += new PaintEventHandler(labelControl_DatePaint);
                } else if (fieldtype == TIME2_FIELD) {
                    label.Tag = "HH:mm:ss";
                    label.Paint += new PaintEventHandler(labelControl_DatePaint);
                } else {
                    label.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                    label.Appearance.TextOptions.VAlignment = VertAlignment.Center;
                    label.Tag = CreateDisplayFormatInfo(fieldtype);
                    label.Paint += new PaintEventHandler(labelControl_NumberPaint);
                }
            }
            if (myEnableColor) {
                label.TextChanged += new EventHandler(labelControl_TextChanged);
                label.VisibleChanged += new EventHandler(labelControl_VisibleChanged);
            }
        }

        /// <summary>
        /// An editor with an EditValue binding gets the mask and formats of its registered type. A
        /// DateEdit bound to an unregistered field, or not bound at all, still gets the DATE_FIELD
        /// settings. When the binding source is a DataTable or DataView, the MaxLength of a string
        /// column is copied to the editor so input is limited to the column width.
        /// </summary>
        private void SetupTextEdit(TextEdit edit) {
            Binding binding = edit.DataBindings["EditValue"];
            if (binding != null) {
                string fieldname = binding.BindingMemberInfo.BindingField;
                string fieldtype;
                if ((fieldtype = FindFieldType(fieldname)) != null) {
                    // The registered type takes priority over the DateEdit fallback, so a DateEdit
                    // registered as DATETIME_FIELD keeps its time part.
                    SetupRepositoryItem(edit.Properties, fieldtype);
                } else if (edit is DateEdit) {
                    SetupRepositoryItem(edit.Properties, DATE_FIELD);
                }
                object dataSource = binding.DataSource;
                // Only DataTable and DataView sources are inspected for column lengths. Other
                // binding sources skip the length limit.
                if (dataSource is DataTable || dataSource is DataView) {
                    DataTable dataTable = null;
                    if (dataSource is DataTable)
                        dataTable = (DataTable)dataSource;
                    else
                        dataTable = ((DataView)dataSource).Table;
                    if (dataTable != null) {
                        DataColumn column = dataTable.Columns[fieldname];
                        // DataColumn.MaxLength is -1 when no limit is set, and the >= 0 test
                        // excludes that case, so an unlimited string column leaves the editor's
                        // own limit in place.
                        if (column != null && column.DataType == typeof(string) && column.MaxLength >= 0) {
                            if (edit.Properties != null) {
                                // Going through SetRepositoryItemTextEditMaxLength lets a lookup
                                // editor opt out of the length limit through its Tag.
                                SetRepositoryItemTextEditMaxLength(edit.Properties, column.MaxLength);
                            } else {
                                edit.Properties.MaxLength = column.MaxLength;
                            }
                        }
                    }
                }
            } else if (edit is DateEdit) {
                SetupRepositoryItem(edit.Properties, DATE_FIELD);
            }
            // Three tracking modes are tried in order. Bound editors compare against the original
            // version of their DataRow. Unbound editors registered through SetTextEdit compare
            // against the value stored in Tag. Any other unbound editor turns blue on change when
            // SetAllTextEdit was called. An unbound editor that matches none of these gets no
            // colour handler.
            if (myEnableColor) {
                if (binding != null) {
                    edit.VisibleChanged += new EventHandler(TextEditVisibleChanged);
                    edit.EditValueChanged += new EventHandler(TextEditChanged);
                } else if (myEditors.ContainsKey(edit.Name)) {
                    // The Tag is replaced by the original value. TextEditChanged2 and
                    // TextEditVisibleChanged2 read it back from here, so nothing else should store
                    // data in the Tag of such an editor.
                    edit.Tag = myEditors[edit.Name];
                    edit.VisibleChanged += new EventHandler(TextEditVisibleChanged2);
                    edit.EditValueChanged += new EventHandler(TextEditChanged2);
                } else if (myAllTextEdit) {
                    edit.EditValueChanged += new EventHandler(TextEditChanged3);
                }
            }
        }

        /// <summary>
        /// Collects the main view and every level template view, then handles each column view in
        /// turn. It applies registered formats to columns, sets string lengths from the bound
        /// DataTable, rewrites the formats of Max, Min, Average and Sum summaries with the
        /// configured decimal count, and attaches the colour handler to GridViews. The DataTable is
        /// read once from the grid's DataSource and used for the main view and the template views
        /// alike.
        /// </summary>
        private void SetupGridControl(GridControl grid) {
            ArrayList views = new ArrayList();
            views.Add(grid.MainView);
            foreach (BaseView view in grid.LevelTree.GetTemplates()) {
                views.Add(view);
            }
            object dataSource = grid.DataSource;
            DataTable dataTable = null;
            if (dataSource is DataTable || dataSource is DataView) {
                if (dataSource is DataTable)
                    dataTable = (DataTable)dataSource;
                else
                    dataTable = ((DataView)dataSource).Table;
            }
            foreach (BaseView view in views) {
                if (view is ColumnView) {
                    foreach (GridColumn col in ((ColumnView)view).Columns) {
                        string fieldtype;
                        if ((fieldtype = FindFieldType(col.FieldName)) != null) {
                            // Clearing the column's own format type hands display formatting over
                            // to the repository item that is set up below.
                            col.DisplayFormat.FormatType = FormatType.None;
                            RepositoryItem r = col.ColumnEdit;
                            // A new editor is created only when the column has none. Date and
                            // date-time types get a DateEdit, time types a TimeEdit and numeric
                            // types a TextEdit. An existing ColumnEdit, such as a lookup or calc
                            // editor, is kept and only reformatted. A new item is added to
                            // grid.RepositoryItems so that the grid holds it.
                            if (r == null) {
                                switch (fieldtype) {
                                    case DATE_FIELD:
                                    case DATE_FIELD2:
                                    case DATETIME_FIELD:
                                    case DATETIME_FIELD2:
                                        r = new RepositoryItemDateEdit();
                                        break;
                                    case TIME_FIELD:
                                    case TIME2_FIELD:
                                        r = new RepositoryItemTimeEdit();
                                        break;
                                    default:
                                        r = new RepositoryItemTextEdit();
                                        break;
                                }
                                grid.RepositoryItems.Add(r);
                                col.ColumnEdit = r;
                            }
                            SetupRepositoryItem(r, fieldtype);
                        } else if (col.DisplayFormat.FormatType == FormatType.DateTime) {
                            col.DisplayFormat.FormatType = FormatType.None;
                            RepositoryItem r = col.ColumnEdit;
                            if (r == null) {
                                r = new RepositoryItemDateEdit();
                                grid.RepositoryItems.Add(r);
                                col.ColumnEdit = r;
                            }
                            SetupRepositoryItem(r, DATE_FIELD);
                        }
                        // A string column gets a text editor even when its field was not
                        // registered, so its input can be length-limited. A non-text repository
                        // item already on the column gets no limit.
                        if (dataTable != null) {
                            DataColumn column = dataTable.Columns[col.FieldName];
                            if (column != null && column.DataType == typeof(string)) {
                                RepositoryItem r = col.ColumnEdit;
                                if (r == null) {
                                    r = new RepositoryItemTextEdit();
                                    grid.RepositoryItems.Add(r);
                                    col.ColumnEdit = r;
                                }
                                if (r is RepositoryItemTextEdit && column.MaxLength >= 0) {
                                    SetRepositoryItemTextEditMaxLength((RepositoryItemTextEdit)r, column.MaxLength);
                                }
                            }
                        }
                        // The summary is formatted by the type of the field it summarises, which
                        // may differ from the column's own field. Only Max, Min, Average and Sum
                        // results are rewritten, because a count is not measured in the field's
                        // unit.
                        if ((fieldtype = FindFieldType(col.SummaryItem.FieldName)) != null) {
                            bool displayFixedSizeDecimal = true;
                            int noOfDecimals = GetDecimalNum(fieldtype, out displayFixedSizeDecimal);
                            // GetDecimalNum returns -1 for date, time and unknown types, and also
                            // when no decimal setting is loaded, which skips the rewrite.
                            if (noOfDecimals != -1) {
                                switch (col.SummaryItem.SummaryType) {
                                    case DevExpress.Data.SummaryItemType.Max:
                                    case DevExpress.Data.SummaryItemType.Min:
                                    case DevExpress.Data.SummaryItemType.Average:
                                    case DevExpress.Data.SummaryItemType.Sum:
                                        col.SummaryItem.DisplayFormat = ConvertNumericFormatString(fieldtype, noOfDecimals, col.SummaryItem.DisplayFormat, displayFixedSizeDecimal);
                                        break;
                                }
                            }
                        }
                    }
                    // Group summaries exist only on GridView. Other column views, such as card or
                    // layout views, get column formatting but no group summary work and no colour
                    // handler.
                    if (view is GridView) {
                        GridView gView = (GridView)view;
                        // Group summaries follow the same rule as column footers: the summarised
                        // field's type decides the decimal count, and only Max, Min, Average and
                        // Sum are rewritten.
                        for (int i = 0; i < gView.GroupSummary.Count; i++) {
                            GridSummaryItem summaryItem = gView.GroupSummary[i];
                            string fieldtype;
                            if ((fieldtype = FindFieldType(summaryItem.FieldName)) != null) {
                                bool displayFixedSizeDecimal = true;
                                int noOfDecimals = GetDecimalNum(fieldtype, out displayFixedSizeDecimal);
                                if (noOfDecimals != -1) {
                                    switch (summaryItem.SummaryType) {
                                        case DevExpress.Data.SummaryItemType.Max:
                                        case DevExpress.Data.SummaryItemType.Min:
                                        case DevExpress.Data.SummaryItemType.Average:
                                        case DevExpress.Data.SummaryItemType.Sum:
                                            summaryItem.DisplayFormat = ConvertNumericFormatString(fieldtype, noOfDecimals, summaryItem.DisplayFormat, displayFixedSizeDecimal);
                                            break;
                                    }
                                }
                            }
                        }
                        if (myEnableColor) {
                            // Colours are worked out per cell each time the view paints, so they
                            // follow changes to the row state without any further setup calls.
                            gView.RowCellStyle += new RowCellStyleEventHandler(RowCellStyle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the vertical grid's rows recursively through SetRow so that nested children are
        /// formatted too, then attaches per-record cell styling when colour tracking is on.
        /// </summary>
        private void SetupVGridControl(VGridControl grid) {
            foreach (BaseRow row in grid.Rows) {
                SetRow(row, grid);
            }
            if (myEnableColor) {
                grid.RecordCellStyle += new GetCustomRowCellStyleEventHandler(RecordCellStyle);
            }
        }

        /// <summary>
        /// EditorRow carries one field and MultiEditorRow carries several. Other row kinds are not
        /// formatted themselves, but their ChildRows are still visited.
        /// </summary>
        private void SetRow(BaseRow row, VGridControl grid) {
            if (row is EditorRow) {
                SetRowProperties(row.Properties, grid);
            } else if (row is MultiEditorRow) {
                foreach (RowProperties p in ((MultiEditorRow)row).PropertiesCollection) {
                    SetRowProperties(p, grid);
                }
            }
            foreach (BaseRow childRow in row.ChildRows) {
                SetRow(childRow, grid);
            }
        }

        /// <summary>
        /// Applies the grid column rules to one RowProperties, in the same order: the registered
        /// type first, otherwise an existing DateTime format, and then the string length limit. The
        /// DataTable is read again from grid.DataSource for each row property.
        /// </summary>
        private void SetRowProperties(RowProperties p, VGridControl grid) {
            object dataSource = grid.DataSource;
            DataTable dataTable = null;
            if (dataSource is DataTable || dataSource is DataView) {
                if (dataSource is DataTable)
                    dataTable = (DataTable)dataSource;
                else
                    dataTable = ((DataView)dataSource).Table;
            }
            string fieldtype;
            if ((fieldtype = FindFieldType(p.FieldName)) != null) {
                p.Format.FormatType = FormatType.None;
                RepositoryItem r = p.RowEdit;
                if (r == null) {
                    switch (fieldtype) {
                        case DATE_FIELD:
                        case DATE_FIELD2:
                        case DATETIME_FIELD:
                        case DATETIME_FIELD2:
                            r = new RepositoryItemDateEdit();
                            break;
                        case TIME_FIELD:
                        case TIME2_FIELD:
                            r = new RepositoryItemTimeEdit();
                            break;
                        default:
                            r = new RepositoryItemTextEdit();
                            break;
                    }
                    grid.RepositoryItems.Add(r);
                    p.RowEdit = r;
                }
                SetupRepositoryItem(r, fieldtype);
            } else if (p.Format.FormatType == FormatType.DateTime) {
                p.Format.FormatType = FormatType.None;
                RepositoryItem r = p.RowEdit;
                if (r == null) {
                    r = new RepositoryItemDateEdit();
                    grid.RepositoryItems.Add(r);
                    p.RowEdit = r;
                }
                SetupRepositoryItem(r, DATE_FIELD);
            }
            if (dataTable != null) {
                DataColumn column = dataTable.Columns[p.FieldName];
                if (column != null && column.DataType == typeof(string)) {
                    RepositoryItem r = p.RowEdit;
                    if (r == null) {
                        r = new RepositoryItemTextEdit();
                        grid.RepositoryItems.Add(r);
                        p.RowEdit = r;
                    }
                    if (r is RepositoryItemTextEdit && column.MaxLength >= 0) {
                        SetRepositoryItemTextEditMaxLength((RepositoryItemTextEdit)r, column.MaxLength);
                    }
                }
            }
        }

        /// <summary>
        /// A RepositoryItemLookUpEdit opts out when its Tag holds
        /// RepositoryItemLookUpEditTagMode.NoSetMaxLength. Any other Tag, including Normal, null or
        /// a value of another type, lets the column length be applied.
        /// </summary>
        private void SetRepositoryItemTextEditMaxLength(RepositoryItemTextEdit r, int maxLength) {
            bool setMaxLength = true;
            if (r is RepositoryItemLookUpEdit) {
                if (((RepositoryItemLookUpEdit)r).Tag is RepositoryItemLookUpEditTagMode && (RepositoryItemLookUpEditTagMode)((RepositoryItemLookUpEdit)r).Tag == RepositoryItemLookUpEditTagMode.NoSetMaxLength) {
                    setMaxLength = false;
                }
            }
            if (setMaxLength) {
                r.MaxLength = maxLength;
            }
        }

        /// <summary>
        /// Follows the same per-column steps as the grid. The difference is that summary formats
        /// are rewritten for the column's own registered type, covering both the row footer and the
        /// summary footer. The unqualified SummaryItemType here is not the DevExpress.Data enum
        /// that the grid code qualifies.
        /// </summary>
        private void SetupTreeList(TreeList tree) {
            object dataSource = tree.DataSource;
            DataTable dataTable = null;
            if (dataSource is DataTable || dataSource is DataView) {
                if (dataSource is DataTable)
                    dataTable = (DataTable)dataSource;
                else
                    dataTable = ((DataView)dataSource).Table;
            }
            foreach (TreeListColumn col in tree.Columns) {
                string fieldtype;
                if ((fieldtype = FindFieldType(col.FieldName)) != null) {
                    col.Format.FormatType = FormatType.None;
                    RepositoryItem r = col.ColumnEdit;
                    if (r == null) {
                        switch (fieldtype) {
                            case DATE_FIELD:
                            case DATE_FIELD2:
                            case DATETIME_FIELD:
                            case DATETIME_FIELD2:
                                r = new RepositoryItemDateEdit();
                                break;
                            case TIME_FIELD:
                            case TIME2_FIELD:
                                r = new RepositoryItemTimeEdit();
                                break;
                            default:
                                r = new RepositoryItemTextEdit();
                                break;
                        }
                        tree.RepositoryItems.Add(r);
                        col.ColumnEdit = r;
                    }
                    SetupRepositoryItem(r, fieldtype);
                    bool displayFixedSizeDecimal = true;
                    int noOfDecimals = GetDecimalNum(fieldtype, out displayFixedSizeDecimal);
                    // The decimal count depends only on the column's type, so the row footer and
                    // the summary footer receive the same numeric pattern when both use a value
                    // summary.
                    if (noOfDecimals != -1) {
                        switch (col.RowFooterSummary) {
                            case SummaryItemType.Max:
                            case SummaryItemType.Min:
                            case SummaryItemType.Average:
                            case SummaryItemType.Sum:
                                col.RowFooterSummaryStrFormat = ConvertNumericFormatString(fieldtype, noOfDecimals, col.RowFooterSummaryStrFormat, displayFixedSizeDecimal);
                                break;
                        }
                        switch (col.SummaryFooter) {
                            case SummaryItemType.Max:
                            case SummaryItemType.Min:
                            case SummaryItemType.Average:
                            case SummaryItemType.Sum:
                                col.SummaryFooterStrFormat = ConvertNumericFormatString(fieldtype, noOfDecimals, col.SummaryFooterStrFormat, displayFixedSizeDecimal);
                                break;
                        }
                    }
                } else if (col.Format.FormatType == FormatType.DateTime) {
                    col.Format.FormatType = FormatType.None;
                    RepositoryItem r = col.ColumnEdit;
                    if (r == null) {
                        r = new RepositoryItemDateEdit();
                        tree.RepositoryItems.Add(r);
                        col.ColumnEdit = r;
                    }
                    SetupRepositoryItem(r, DATE_FIELD);
                }
                if (dataTable != null) {
                    DataColumn column = dataTable.Columns[col.FieldName];
                    if (column != null && column.DataType == typeof(string)) {
                        RepositoryItem r = col.ColumnEdit;
                        if (r == null) {
                            r = new RepositoryItemTextEdit();
                            tree.RepositoryItems.Add(r);
                            col.ColumnEdit = r;
                        }
                        if (r is RepositoryItemTextEdit && column.MaxLength >= 0) {
                            SetRepositoryItemTextEditMaxLength((RepositoryItemTextEdit)r, column.MaxLength);
                        }
                    }
                }
            }
            // Node colours are worked out while the tree paints, in GetNodeCellStyle.
            if (myEnableColor) {
                tree.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(GetNodeCellStyle);
            }
        }

        /// <summary>
        /// Pivot fields receive numeric cell formats only. A registered type with a decimal count
        /// switches the cell format to Numeric with the built pattern. Date and time types, and
        /// numeric types when no decimal setting is loaded, end with FormatType.None and an
        /// unchanged format string. No colour tracking is attached.
        /// </summary>
        private void SetupPivotGridControl(PivotGridControl pivotGrid) {
            foreach (PivotGridField col in pivotGrid.Fields) {
                string fieldtype;
                if ((fieldtype = FindFieldType(col.FieldName)) != null) {
                    col.CellFormat.FormatType = FormatType.None;
                    bool displayFixedSizeDecimal = true;
                    int noOfDecimals = GetDecimalNum(fieldtype, out displayFixedSizeDecimal);
                    if (noOfDecimals != -1) {
                        col.CellFormat.FormatType = FormatType.Numeric;
                        col.CellFormat.FormatString = ConvertNumericFormatString(fieldtype, noOfDecimals, col.CellFormat.FormatString, displayFixedSizeDecimal);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the grid column rules to the popup view of a GridLookUpEdit, using the editor's
        /// own RepositoryItems and DataSource. The lookup's own EditValue binding and length are
        /// not handled, because TraverseControls stops at the GridLookUpEdit branch and never calls
        /// SetupTextEdit for it.
        /// </summary>
        private void SetupGridLookUpEdit(GridLookUpEdit grid) {
            ArrayList views = new ArrayList();
            views.Add(grid.Properties.View);
            object dataSource = grid.Properties.DataSource;
            DataTable dataTable = null;
            if (dataSource is DataTable || dataSource is DataView) {
                if (dataSource is DataTable)
                    dataTable = (DataTable)dataSource;
                else
                    dataTable = ((DataView)dataSource).Table;
            }
            foreach (BaseView view in views) {
                if (view is ColumnView) {
                    foreach (GridColumn col in ((ColumnView)view).Columns) {
                        string fieldtype;
                        if ((fieldtype = FindFieldType(col.FieldName)) != null) {
                            col.DisplayFormat.FormatType = FormatType.None;
                            RepositoryItem r = col.ColumnEdit;
                            if (r == null) {
                                switch (fieldtype) {
                                    case DATE_FIELD:
                                    case DATE_FIELD2:
                                    case DATETIME_FIELD:
                                    case DATETIME_FIELD2:
                                        r = new RepositoryItemDateEdit();
                                        break;
                                    case TIME_FIELD:
                                    case TIME2_FIELD:
                                        r = new RepositoryItemTimeEdit();
                                        break;
                                    default:
                                        r = new RepositoryItemTextEdit();
                                        break;
                                }
                                grid.Properties.RepositoryItems.Add(r);
                                col.ColumnEdit = r;
                            }
                            SetupRepositoryItem(r, fieldtype);
                        } else if (col.DisplayFormat.FormatType == FormatType.DateTime) {
                            col.DisplayFormat.FormatType = FormatType.None;
                            RepositoryItem r = col.ColumnEdit;
                            if (r == null) {
                                r = new RepositoryItemDateEdit();
                                grid.Properties.RepositoryItems.Add(r);
                                col.ColumnEdit = r;
                            }
                            SetupRepositoryItem(r, DATE_FIELD);
                        }
                        if (dataTable != null) {
                            DataColumn column = dataTable.Columns[col.FieldName];
                            if (column != null && column.DataType == typeof(string)) {
                                RepositoryItem r = col.ColumnEdit;
                                if (r == null) {
                                    r = new RepositoryItemTextEdit();
                                    grid.Properties.RepositoryItems.Add(r);
                                    col.ColumnEdit = r;
                                }
                                if (r is RepositoryItemTextEdit && column.MaxLength >= 0) {
                                    SetRepositoryItemTextEditMaxLength((RepositoryItemTextEdit)r, column.MaxLength);
                                }
                            }
                        }
                        if ((fieldtype = FindFieldType(col.SummaryItem.FieldName)) != null) {
                            bool displayFixedSizeDecimal = true;
                            int noOfDecimals = GetDecimalNum(fieldtype, out displayFixedSizeDecimal);
                            if (noOfDecimals != -1) {
                                switch (col.SummaryItem.SummaryType) {
                                    case DevExpress.Data.SummaryItemType.Max:
                                    case DevExpress.Data.SummaryItemType.Min:
                                    case DevExpress.Data.SummaryItemType.Average:
                                    case DevExpress.Data.SummaryItemType.Sum:
                                        col.SummaryItem.DisplayFormat = ConvertNumericFormatString(fieldtype, noOfDecimals, col.SummaryItem.DisplayFormat, displayFixedSizeDecimal);
                                        break;
                                }
                            }
                        }
                    }
                    if (view is GridView) {
                        GridView gView = (GridView)view;
                        foreach (GridSummaryItem summaryItem in gView.GroupSummary) {
                            string fieldtype;
                            if ((fieldtype = FindFieldType(summaryItem.FieldName)) != null) {
                                bool displayFixedSizeDecimal = true;
                                int noOfDecimals = GetDecimalNum(fieldtype, out displayFixedSizeDecimal);
                                if (noOfDecimals != -1) {
                                    switch (summaryItem.SummaryType) {
                                        case DevExpress.Data.SummaryItemType.Max:
                                        case DevExpress.Data.SummaryItemType.Min:
                                        case DevExpress.Data.SummaryItemType.Average:
                                        case DevExpress.Data.SummaryItemType.Sum:
                                            summaryItem.DisplayFormat = ConvertNumericFormatString(fieldtype, noOfDecimals, summaryItem.DisplayFormat, displayFixedSizeDecimal);
                                            break;
                                    }
                                }
                            }
                        }
                        if (myEnableColor) {
                            gView.RowCellStyle += new RowCellStyleEventHandler(RowCellStyle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the negative-number pattern and the zero display from the field type.
        /// CURRENCY_FIELD uses the configured currency negative pattern, the ZeroDash and ZeroEmpty
        /// variants change how zero is shown, and every other type uses a minus sign with standard
        /// zeros. myDecimalSetting is non-null here, since callers pass a decimal count other than
        /// -1 only when it is loaded.
        /// </summary>
        private string ConvertNumericFormatString(string type, int noOfDecimals, string formatString, bool displayFixedSizeDecimal) {
            ZeroFormat zeroFormat = ZeroFormat.Standard;
            NegativePattern negativePattern = NegativePattern.Minus;
            if (type == CURRENCY_FIELD) {
                negativePattern = myDecimalSetting.CurrencyNegativePattern;
            } else if (type == CURRENCY_ZERO_DASH_FIELD) {
                zeroFormat = ZeroFormat.Dash;
            } else if (type == CURRENCY_ZERO_EMPTY_FIELD) {
                zeroFormat = ZeroFormat.Empty;
            }
            // An empty format string becomes the generated pattern on its own. Otherwise each
            // literal "{0}" in the existing string is replaced by it, so "Total={0}" keeps its
            // prefix, while "Sum={0:n2}" contains no plain "{0}" and is returned unchanged.
            if (formatString.Length == 0) {
                formatString = BaseDecimalSetting.BuildNumericFormatString(noOfDecimals, negativePattern, 0, zeroFormat, displayFixedSizeDecimal);
            } else {
                formatString = formatString.Replace("{0}", BaseDecimalSetting.BuildNumericFormatString(noOfDecimals, negativePattern, 0, zeroFormat, displayFixedSizeDecimal));
            }
            return formatString;
        }

        /// <summary>
        /// 设置绑定类型
        /// </summary>
        /// <param name="r">RepositoryItem</param>
        /// <param name="fieldtype">类型</param>
        public void SetupRepositoryItem(RepositoryItem r, string fieldtype) {
            // Configures one repository item by type, in three families. Date and date-time types
            // get a DateTime mask, a value range and matching display and edit formats. Time types
            // get a time pattern on TimeEdit items. Every other type is treated as numeric, with a
            // DecimalNumberFormatInfo, far alignment, select-all on click and a parse handler. A
            // calc editor's precision is then set from the decimal count.
            if (fieldtype == DATE_FIELD || fieldtype == DATE_FIELD2 || fieldtype == DATETIME_FIELD || fieldtype == DATETIME_FIELD2) {
                // An empty short date format falls back to the standard "d" pattern with no time
                // part, even for the date-time types.
                string format = myShortDateFormat;
                if (format.Length == 0) {
                    format = "d";
                } else {
                    if (fieldtype == DATETIME_FIELD) {
                        format += " HH:mm";
                    } else if (fieldtype == DATETIME_FIELD2) {
                        format += " HH:mm:ss";
                    }
                }
                if (r is RepositoryItemDateEdit) {
                    RepositoryItemDateEdit repPeriod = (RepositoryItemDateEdit)r;
                    // The advancing-caret mask moves the caret on to the next date part as digits
                    // are typed. The edit mask uses the same pattern as the display.
                    repPeriod.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
                    repPeriod.Mask.EditMask = format;
                    // The lower bound matches the earliest date of SQL Server's datetime type. The
                    // date parse handlers clamp typed values into this range by reading MinValue
                    // and MaxValue back.
                    repPeriod.MaxValue = new DateTime(9999, 12, 31);
                    repPeriod.MinValue = new DateTime(1753, 1, 1);
                }
                // The pattern comparison stops a repeated setup of the same item from subscribing
                // ParseEditValue again. An item already showing this pattern keeps its existing
                // handlers.
                if (r.DisplayFormat.FormatString != format) {
                    r.DisplayFormat.FormatType = FormatType.DateTime;
                    r.DisplayFormat.FormatString = format;
                    r.EditFormat.FormatType = FormatType.DateTime;
                    r.EditFormat.FormatString = format;
                    // DATE_FIELD parses blank input to DBNull. DATE_FIELD2 and both date-time
                    // types parse blank input to today's date through ParseDateEditValue2.
                    if (fieldtype == DATE_FIELD) {
                        r.ParseEditValue += new ConvertEditValueEventHandler(ParseDateEditValue);
                    } else {
                        r.ParseEditValue += new ConvertEditValueEventHandler(ParseDateEditValue2);
                    }
                }
            } else {
                if (fieldtype == TIME_FIELD || fieldtype == TIME2_FIELD) {
                    // Time settings apply only to TimeEdit items. Any other item registered with a
                    // time type is left unchanged apart from the calc editor check below.
                    if (r is RepositoryItemTimeEdit) {
                        RepositoryItemTimeEdit repTime = (RepositoryItemTimeEdit)r;
                        string format = fieldtype == TIME2_FIELD ? "HH:mm:ss" : "HH:mm";
                        repTime.DisplayFormat.FormatType = FormatType.DateTime;
                        repTime.DisplayFormat.FormatString = format;
                        repTime.EditFormat.FormatType = FormatType.DateTime;
                        repTime.EditFormat.FormatString = format;
                        repTime.Mask.EditMask = format;
                    }
                } else if (!(r.DisplayFormat.Format is DecimalNumberFormatInfo)) {
                    r.Appearance.Options.UseTextOptions = true;
                    r.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                    // This may be null when no decimal setting is loaded. The alignment and
                    // handlers are attached either way.
                    r.DisplayFormat.Format = CreateDisplayFormatInfo(fieldtype);
                    r.Click += new EventHandler(TextEdit_Click);
                    // Sales and purchase footer parameters parse blank input to DBNull, whereas
                    // the other numeric types parse it to zero.
                    if (fieldtype == SALESFOOTER1PARAM_FIELD || fieldtype == SALESFOOTER2PARAM_FIELD || fieldtype == SALESFOOTER3PARAM_FIELD || fieldtype == PURCHASEFOOTER1PARAM_FIELD || fieldtype == PURCHASEFOOTER2PARAM_FIELD || fieldtype == PURCHASEFOOTER3PARAM_FIELD) {
                        r.ParseEditValue += new ConvertEditValueEventHandler(ParseTextEditValue2);
                    } else {
                        r.ParseEditValue += new ConvertEditValueEventHandler(ParseTextEditValue);
                    }
                }
            }
            // Runs for every type. A calc editor registered with a date or time type gets no
            // precision, because GetDecimalNum returns -1 for those types.
            if (r is RepositoryItemCalcEdit) {
                RepositoryItemCalcEdit ce = (RepositoryItemCalcEdit)r;
                bool displayFixedSizeDecimal = true;
                int noOfDecimals = GetDecimalNum(fieldtype, out displayFixedSizeDecimal);
                if (noOfDecimals >= 0) ce.Precision = noOfDecimals;
            }
        }

        /// <summary>
        /// Maps a type constant to the matching DecimalNumberFormatInfo from myDecimalSetting. The
        /// three currency variants share one currency format, and they differ only in the summary
        /// patterns built by ConvertNumericFormatString. Date, time and unknown types return null.
        /// </summary>
        private DecimalNumberFormatInfo CreateDisplayFormatInfo(string fieldtype) {
            if (myDecimalSetting == null) return null;
            switch (fieldtype) {
                case COST_FIELD:
                    return myDecimalSetting.GetCostDisplayFormatInfo();
                case CURRENCY_FIELD:
                case CURRENCY_ZERO_DASH_FIELD:
                case CURRENCY_ZERO_EMPTY_FIELD:
                    return myDecimalSetting.GetCurrencyDisplayFormatInfo();
                case CURRENCYRATE_FIELD:
                    return myDecimalSetting.GetCurrencyRateDisplayFormatInfo();
                case SALESFOOTER1PARAM_FIELD:
                    return myDecimalSetting.GetSalesFooter1ParamDisplayFormatInfo();
                case SALESFOOTER2PARAM_FIELD:
                    return myDecimalSetting.GetSalesFooter2ParamDisplayFormatInfo();
                case SALESFOOTER3PARAM_FIELD:
                    return myDecimalSetting.GetSalesFooter3ParamDisplayFormatInfo();
                case PURCHASEFOOTER1PARAM_FIELD:
                    return myDecimalSetting.GetPurchaseFooter1ParamDisplayFormatInfo();
                case PURCHASEFOOTER2PARAM_FIELD:
                    return myDecimalSetting.GetPurchaseFooter2ParamDisplayFormatInfo();
                case PURCHASEFOOTER3PARAM_FIELD:
                    return myDecimalSetting.GetPurchaseFooter3ParamDisplayFormatInfo();
                case PRICE_FIELD:
                    return myDecimalSetting.GetSalesPriceDisplayFormatInfo();
                case PURCHASE_PRICE_FIELD:
                    return myDecimalSetting.GetPurchasePriceDisplayFormatInfo();
                case QUANTITY_FIELD:
                    return myDecimalSetting.GetQuantityDisplayFormatInfo();
                case VOLUME_FIELD:
                    return myDecimalSetting.GetVolumeDisplayFormatInfo();
                case WEIGHT_FIELD:
                    return myDecimalSetting.GetWeightDisplayFormatInfo();
                case PERCENT_FIELD:
                    return myDecimalSetting.GetPercentDisplayFormatInfo();
                case INTEGER_FIELD:
                    return myDecimalSetting.GetIntegerDisplayFormatInfo();
                case MEMBER_POINT_FIELD:
                    return myDecimalSetting.GetMemberPointDisplayFormatInfo();
            }
            return null;
        }

        /// <summary>
        /// Returns the configured decimal count for a numeric type and reports through
        /// displayFixedSizeDecimal whether fixed-size decimal display applies. A result of -1 means
        /// no number format applies: either no decimal setting is loaded or the type is a date,
        /// time or unknown type. Currency types report true, footer parameters and integers report
        /// false, and the others follow their own DisplayFixedSize setting.
        /// </summary>
        private int GetDecimalNum(string fieldtype, out bool displayFixedSizeDecimal) {
            if (myDecimalSetting == null) {
                displayFixedSizeDecimal = true;
                return -1;
            }
            switch (fieldtype) {
                case COST_FIELD:
                    displayFixedSizeDecimal = myDecimalSetting.DisplayFixedSizeCostDecimal;
                    return myDecimalSetting.CostDecimal;
                case CURRENCY_FIELD:
                case CURRENCY_ZERO_DASH_FIELD:
                case CURRENCY_ZERO_EMPTY_FIELD:
                    displayFixedSizeDecimal = true;
                    return myDecimalSetting.CurrencyDecimal;
                case CURRENCYRATE_FIELD:
                    displayFixedSizeDecimal = myDecimalSetting.DisplayFixedSizeCurrencyRateDecimal;
                    return myDecimalSetting.CurrencyRateDecimal;
                case SALESFOOTER1PARAM_FIELD:
                    displayFixedSizeDecimal = false;
                    return myDecimalSetting.SalesFooter1ParamDecimal;
                case SALESFOOTER2PARAM_FIELD:
                    displayFixedSizeDecimal = false;
                    return myDecimalSetting.SalesFooter2ParamDecimal;
                case SALESFOOTER3PARAM_FIELD:
                    displayFixedSizeDecimal = false;
                    return myDecimalSetting.SalesFooter3ParamDecimal;
                case PURCHASEFOOTER1PARAM_FIELD:
                    displayFixedSizeDecimal = false;
                    return myDecimalSetting.PurchaseFooter1ParamDecimal;
                case PURCHASEFOOTER2PARAM_FIELD:
                    displayFixedSizeDecimal = false;
                    return myDecimalSetting.PurchaseFooter2ParamDecimal;
                case PURCHASEFOOTER3PARAM_FIELD:
                    displayFixedSizeDecimal = false;
                    return myDecimalSetting.PurchaseFooter3ParamDecimal;
                case PRICE_FIELD:
                    displayFixedSizeDecimal = myDecimalSetting.DisplayFixedSizeSalesPriceDecimal;
                    return myDecimalSetting.SalesPriceDecimal;
                case PURCHASE_PRICE_FIELD:
                    displayFixedSizeDecimal = myDecimalSetting.DisplayFixedSizePurchasePriceDecimal;
                    return myDecimalSetting.PurchasePriceDecimal;
                case QUANTITY_FIELD:
                    displayFixedSizeDecimal = myDecimalSetting.DisplayFixedSizeQuantityDecimal;
                    return myDecimalSetting.QuantityDecimal;
                case VOLUME_FIELD:
                    displayFixedSizeDecimal = myDecimalSetting.DisplayFixedSizeVolumeDecimal;
                    return myDecimalSetting.VolumeDecimal;
                case WEIGHT_FIELD:
                    displayFixedSizeDecimal = myDecimalSetting.DisplayFixedSizeWeightDecimal;
                    return myDecimalSetting.WeightDecimal;
                case PERCENT_FIELD:
                    displayFixedSizeDecimal = myDecimalSetting.DisplayFixedSizePercentageDecimal;
                    return myDecimalSetting.PercentDecimal;
                case INTEGER_FIELD:
                    displayFixedSizeDecimal = false;
                    return myDecimalSetting.IntegerDecimal;
                case MEMBER_POINT_FIELD:
                    displayFixedSizeDecimal = myDecimalSetting.DisplayFixedSizeMemberPointDecimal;
                    return myDecimalSetting.MemberPointDecimal;
            }
            displayFixedSizeDecimal = true;
            return -1;
        }

        /// <summary>
        /// Converts typed text back to a value for numeric editors. Blank text becomes decimal zero
        /// with Handled set, and a null value is left to the editor's default parsing.
        /// </summary>
        private static void ParseTextEditValue(object sender, ConvertEditValueEventArgs e) {
            e.Handled = false;
            if (e.Value == null) return;
            if (e.Value.ToString().Length == 0) {
                if (e.Value.GetType() == typeof(int)) {
                    e.Value = (int)0;
                } else {
                    e.Value = (decimal)0;
                }
                e.Handled = true;
                return;
            }
            try {
                // Only a TextEdit sender whose display format is a DecimalNumberFormatInfo is
                // converted and rounded by that format. In any other case Handled stays false and
                // the editor parses the value itself.
                if (sender is TextEdit) {
                    IFormatProvider p = ((TextEdit)sender).Properties.DisplayFormat.Format;
                    if (p is DecimalNumberFormatInfo) {
                        // The value is converted with the project's Convert helper and then
                        // rounded by the format's Round, so the stored number matches the
                        // precision on display. An int input stays an int after rounding.
                        decimal v = CYDETOR.Data.Convert.ToDecimal(e.Value);
                        v = ((DecimalNumberFormatInfo)p).Round(v);
                        if (e.Value.GetType() == typeof(int)) {
                            e.Value = (int)v;
                        } else {
                            e.Value = v;
                        }
                        e.Handled = true;
                    }
                }
            } catch (Exception) {
                e.Value = (decimal)0;
            }
        }

        /// <summary>
        /// Performs the same conversion as ParseTextEditValue, except that null or blank input and
        /// conversion failures become DBNull instead of zero.
        /// </summary>
        private static void ParseTextEditValue2(object sender, ConvertEditValueEventArgs e) {
            e.Handled = false;
            if (e.Value == null || e.Value.ToString().Length == 0) {
                e.Value = System.DBNull.Value;
                e.Handled = true;
                return;
            }
            try {
                if (sender is TextEdit) {
                    IFormatProvider p = ((TextEdit)sender).Properties.DisplayFormat.Format;
                    if (p is DecimalNumberFormatInfo) {
                        decimal v = CYDETOR.Data.Convert.ToDecimal(e.Value);
                        v = ((DecimalNumberFormatInfo)p).Round(v);
                        if (e.Value.GetType() == typeof(int)) {
                            e.Value = (int)v;
                        } else {
                            e.Value = v;
                        }
                        e.Handled = true;
                    }
                }
            } catch (Exception) {
                e.Value = System.DBNull.Value;
            }
        }

        /// <summary>
        /// Parses typed text by placing the editor's display pattern into the ShortDatePattern of a
        /// new DateTimeFormatInfo, then clamps the result to the MinValue and MaxValue set by
        /// SetupRepositoryItem. Blank text becomes DBNull. Any exception, including one from a null
        /// value or text that cannot be parsed, is swallowed with Handled false, leaving the
        /// editor's default parsing to run.
        /// </summary>
        private static void ParseDateEditValue(object sender, ConvertEditValueEventArgs e) {
            e.Handled = false;
            try {
                if (sender is DateEdit) {
                    DateEdit d = (DateEdit)sender;
                    if (e.Value.ToString().Length == 0) {
                        e.Value = System.DBNull.Value;
                        e.Handled = true;
                    } else {
                        string format = d.Properties.DisplayFormat.FormatString;
                        if (format.Length > 0) {
                            // Taking the pattern from the editor means the order of day and month
                            // in the input is read the way the display shows it, rather than by
                            // the invariant defaults of a new DateTimeFormatInfo.
                            DateTimeFormatInfo f = new DateTimeFormatInfo();
                            f.ShortDatePattern
                                    = format;
                            DateTime date = System.Convert.ToDateTime(e.Value, f);
                            // Clamping keeps out-of-range typed dates, such as a year before the
                            // editor's minimum, from reaching the bound field.
                            if (date < d.Properties.MinValue)
                                date = d.Properties.MinValue;
                            if (date > d.Properties.MaxValue)
                                date = d.Properties.MaxValue;
                            e.Value = date;
                            e.Handled = true;
                        }
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Works like ParseDateEditValue, except that blank input becomes today's date at midnight
        /// instead of DBNull. It is used for DATE_FIELD2 and both date-time types.
        /// </summary>
        private static void ParseDateEditValue2(object sender, ConvertEditValueEventArgs e) {
            e.Handled = false;
            try {
                if (sender is DateEdit) {
                    DateEdit d = (DateEdit)sender;
                    if (e.Value.ToString().Length == 0) {
                        e.Value = System.DateTime.Now.Date;
                        e.Handled = true;
                    } else {
                        string format = d.Properties.DisplayFormat.FormatString;
                        if (format.Length > 0) {
                            DateTimeFormatInfo f = new DateTimeFormatInfo();
                            f.ShortDatePattern
                                    = format;
                            DateTime date = System.Convert.ToDateTime(e.Value, f);
                            if (date < d.Properties.MinValue)
                                date = d.Properties.MinValue;
                            if (date > d.Properties.MaxValue)
                                date = d.Properties.MaxValue;
                            e.Value = date;
                            e.Handled = true;
                        }
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Selects the whole text when the editor is clicked, so typing replaces the current
        /// number.
        /// </summary>
        private static void TextEdit_Click(object sender, EventArgs e) {
            if (sender is TextEdit) {
                TextEdit t = (TextEdit)sender;
                t.SelectAll();
            }
        }

        /// <summary>
        /// Supplies the colour for edited values in text editors and labels. Grid, vertical grid
        /// and tree list cells choose their own blue shades instead.
        /// </summary>
        private static Color GetModifiedColor() {
            return Color.Blue;
        }

        /// <summary>
        /// Compares a bound editor's value with the original version of its DataRow field. New or
        /// detached rows and unchanged values use the window text colour, and changed values use
        /// blue. It returns false without touching the colour when there is no binding, no binding
        /// manager, no current position, or the current item is not a DataRowView.
        /// </summary>
        private static bool ChangeTextEditColor(TextEdit edit) {
            Binding binding = edit.DataBindings["EditValue"];
            if (binding == null)
                return false;
            BindingManagerBase bm = edit.BindingManager;
            if (bm == null)
                return false;
            if (bm.Position == -1)
                return false;
            object obj = bm.Current;
            if (obj is DataRowView) {
                DataRowView datarowview = (DataRowView)obj;
                string dataField = binding.BindingMemberInfo.BindingField;
                DataRow datarow = datarowview.Row;
                // Added and detached rows have no original version to read, so they are settled
                // here before the comparison below.
                if (datarow.RowState == DataRowState.Added ||
                        datarow.RowState == DataRowState.Detached) {
                    edit.ForeColor = SystemColors.WindowText;
                } else {
                    // Equals compares boxed values by type as well as by value, so an original
                    // decimal 1 and an editor value of int 1 count as changed, as do an original
                    // DBNull and a null EditValue.
                    if (!datarow[dataField, DataRowVersion.Original].Equals(edit.EditValue)) {
                        edit.ForeColor = GetModifiedColor();
                    } else {
                        edit.ForeColor = SystemColors.WindowText;
                    }
                }
                return true;
            }
            return false;
        }

        private static void TextEditChanged(object sender, EventArgs e) {
            ChangeTextEditColor((TextEdit)sender);
        }

        /// <summary>
        /// Hiding is ignored, and the colour is worked out again when the editor is shown.
        /// </summary>
        private static void TextEditVisibleChanged(object sender, EventArgs e) {
            TextEdit t = (TextEdit)sender;
            if (!t.Visible) return;
            ChangeTextEditColor(t);
        }

        /// <summary>
        /// Colours an unbound editor by comparing EditValue with the original stored in Tag. When
        /// the original is null, any change is shown as modified.
        /// </summary>
        private static void TextEditChanged2(object sender, EventArgs e) {
            TextEdit t = (TextEdit)sender;
            object originalValue = t.Tag;
            if (originalValue == null) {
                t.ForeColor = GetModifiedColor();
            } else {
                t.ForeColor = t.EditValue.Equals(originalValue) ? System.Drawing.SystemColors.WindowText : GetModifiedColor();
            }
        }

        /// <summary>
        /// Unlike the change handler, this one leaves the colour alone when the original is null.
        /// </summary>
        private static void TextEditVisibleChanged2(object sender, EventArgs e) {
            TextEdit t = (TextEdit)sender;
            if (!t.Visible) return;
            object originalValue = t.Tag;
            if (originalValue != null) {
                t.ForeColor = t.EditValue.Equals(originalValue) ? System.Drawing.SystemColors.WindowText : GetModifiedColor();
            }
        }

        /// <summary>
        /// Any edit marks the editor as modified, and this handler never switches it back to the
        /// normal colour.
        /// </summary>
        private static void TextEditChanged3(object sender, EventArgs e) {
            ((TextEdit)sender).ForeColor = GetModifiedColor();
        }

        /// <summary>
        /// Styles each grid cell at paint time from the state of its DataRow. Cells of added or
        /// detached rows get a green foreground, and cells of other rows whose current value
        /// differs from the original version get blue. The shade depends on the cell's background:
        /// a lighter one for the hue and saturation ranges tested below or for dark greyish
        /// backgrounds, and a darker one otherwise.
        /// </summary>
        private static void RowCellStyle(object sender, RowCellStyleEventArgs e) {
            object row = ((GridView)sender).GetRow(e.RowHandle);
            // Rows that do not come from a DataRowView, including those GetRow cannot resolve,
            // keep their default styling.
            if (row == null) return;
            if (!(row is DataRowView)) return;
            DataRow datarow = ((DataRowView)row).Row;
            if (datarow.RowState == DataRowState.Added ||
                    datarow.RowState == DataRowState.Detached) {
                Color originalBackColor = e.Appearance.BackColor;
                Color originalForeColor = e.Appearance.ForeColor;
                Color foreColor;
                // For example, white has saturation 0 and brightness 1.0, which fails both tests,
                // so new-row text is dark green (0,120,0). A mid grey with saturation 0 and
                // brightness about 0.5 passes the second test and gets light green (128,255,128).
                // The alpha of the original foreground is kept.
                if ((originalBackColor.GetHue() >= 70 && originalBackColor.GetHue() <= 270 && originalBackColor.GetSaturation() >= 0.15) || (originalBackColor.GetSaturation() <= 0.10 && originalBackColor.GetBrightness() <= 0.60)) {
                    foreColor = Color.FromArgb(originalForeColor.A, 128, 255, 128);
                } else {
                    foreColor = Color.FromArgb(originalForeColor.A, 0, 120, 0);
                }
                // A new AppearanceObject copies the font and back colour and carries the new fore
                // colour, and UseForeColor lets Assign apply that colour. The horizontal alignment
                // is copied from the column's editor so that numeric cells keep their alignment
                // after Assign.
                AppearanceObject a = new AppearanceObject();
                a.Options.UseForeColor = true;
                a.Font = e.Appearance.Font;
                a.BackColor = e.Appearance.BackColor;
                a.ForeColor = foreColor;
                a.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                RepositoryItem r = e.Column.ColumnEdit;
                if (r != null) {
                    a.TextOptions.HAlignment = r.Appearance.TextOptions.HAlignment;
                }
                e.Appearance.Assign(a);
                a.Dispose();
            } else if (datarow.Table.Columns.Contains(e.Column.FieldName) && !datarow[e.Column.FieldName, DataRowVersion.Original].Equals(datarow[e.Column.FieldName])) {
                Color originalBackColor = e.Appearance.BackColor;
                Color originalForeColor = e.Appearance.ForeColor;
                Color foreColor;
                // Light cyan (0,255,255) is used on blue-to-violet or dark greyish backgrounds,
                // and plain blue (0,0,255) otherwise.
                if ((originalBackColor.GetHue() >= 180 && originalBackColor.GetHue() <= 270 && originalBackColor.GetSaturation() >= 0.15) || (originalBackColor.GetSaturation() <= 0.10 && originalBackColor.GetBrightness() <= 0.60)) {
                    foreColor = Color.FromArgb(originalForeColor.A, 0, 255, 255);
                } else {
                    foreColor = Color.FromArgb(originalForeColor.A, 0, 0, 255);
                }
                AppearanceObject a = new AppearanceObject();
                a.Options.UseForeColor = true;
                a.Font = e.Appearance.Font;
                a.BackColor = e.Appearance.BackColor;
                a.ForeColor = foreColor;
                a.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                RepositoryItem r = e.Column.ColumnEdit;
                if (r != null) {
                    a.TextOptions.HAlignment = r.Appearance.TextOptions.HAlignment;
                }
                e.Appearance.Assign(a);
                a.Dispose();
            }
        }

        /// <summary>
        /// Works like RowCellStyle for the vertical grid. It fetches each record with
        /// GetRecordObject and resolves the field name and editor from the row's properties. The
        /// new-row green here is (0,180,0) instead of the grid's (0,120,0), and far alignment is
        /// set only when the editor uses a DecimalNumberFormatInfo. The new appearance replaces
        /// e.Appearance instead of being assigned into it.
        /// </summary>
        private static void RecordCellStyle(object sender, GetCustomRowCellStyleEventArgs e) {
            if (!(e.Row is DevExpress.XtraVerticalGrid.Rows.EditorRow)) return;
            VGridControl g = (VGridControl)sender;
            // Without a data source there are no records whose state can be compared.
            if (g.DataSource == null) return;
            object row = g.GetRecordObject(e.RecordIndex);
            if (row == null) return;
            if (!(row is DataRowView)) return;
            RepositoryItem r;
            string fieldName;
            if (e.Row is MultiEditorRow) {
                RowProperties p = ((MultiEditorRow)e.Row).PropertiesCollection[e.CellIndex];
                r = p.RowEdit;
                fieldName = p.FieldName;
            } else {
                r = e.Row.Properties.RowEdit;
                fieldName = e.Row.Properties.FieldName;
            }
            // The same two-branch order as in the grid handler keeps added and detached rows away
            // from the Original version lookup.
            DataRow datarow = ((DataRowView)row).Row;
            if (datarow.RowState == DataRowState.Added ||
                    datarow.RowState == DataRowState.Detached) {
                Color originalBackColor = e.Appearance.BackColor;
                Color originalForeColor = e.Appearance.ForeColor;
                Color foreColor;
                if ((originalBackColor.GetHue() >= 70 && originalBackColor.GetHue() <= 270 && originalBackColor.GetSaturation() >= 0.15) || (originalBackColor.GetSaturation() <= 0.10 && originalBackColor.GetBrightness() <= 0.60)) {
                    foreColor = Color.FromArgb(originalForeColor.A, 128, 255, 128);
                } else {
                    foreColor = Color.FromArgb(originalForeColor.A, 0, 180, 0);
                }
                AppearanceObject a = new AppearanceObject();
                a.Options.UseForeColor = true;
                a.Font = e.Appearance.Font;
                a.BackColor = e.Appearance.BackColor;
                a.ForeColor = foreColor;
                a.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                if (r != null && r.DisplayFormat.Format is DecimalNumberFormatInfo) {
                    a.TextOptions.HAlignment = HorzAlignment.Far;
                }
                e.Appearance = a;
                a.Dispose();
            } else if (datarow.Table.Columns.Contains(fieldName) && !datarow[fieldName, DataRowVersion.Original].Equals(datarow[fieldName])) {
                Color originalBackColor = e.Appearance.BackColor;
                Color originalForeColor = e.Appearance.ForeColor;
                Color foreColor;
                if ((originalBackColor.GetHue() >= 180 && originalBackColor.GetHue() <= 270 && originalBackColor.GetSaturation() >= 0.15) || (originalBackColor.GetSaturation() <= 0.10 && originalBackColor.GetBrightness() <= 0.60)) {
                    foreColor = Color.FromArgb(originalForeColor.A, 0, 255, 255);
                } else {
                    foreColor = Color.FromArgb(originalForeColor.A, 0, 0, 255);
                }
                AppearanceObject a = new AppearanceObject();
                a.Options.UseForeColor = true;
                a.Font = e.Appearance.Font;
                a.BackColor = e.Appearance.BackColor;
                a.ForeColor = foreColor;
                a.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                if (r != null && r.DisplayFormat.Format is DecimalNumberFormatInfo) {
                    a.TextOptions.HAlignment = HorzAlignment.Far;
                }
                e.Appearance = a;
                a.Dispose();
            }
        }

        /// <summary>
        /// Works like RowCellStyle for the tree list, reading each node's data record with
        /// GetDataRecordByNode. It shares the vertical grid's (0,180,0) new-row shade and sets far
        /// alignment only for editors that use a DecimalNumberFormatInfo.
        /// </summary>
        private static void GetNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e) {
            object row = ((TreeList)sender).GetDataRecordByNode(e.Node);
            if (row == null) return;
            if (!(row is DataRowView)) return;
            DataRow datarow = ((DataRowView)row).Row;
            if (datarow.RowState == DataRowState.Added ||
                    datarow.RowState == DataRowState.Detached) {
                Color originalBackColor = e.Appearance.BackColor;
                Color originalForeColor = e.Appearance.ForeColor;
                Color foreColor;
                if ((originalBackColor.GetHue() >= 70 && originalBackColor.GetHue() <= 270 && originalBackColor.GetSaturation() >= 0.15) || (originalBackColor.GetSaturation() <= 0.10 && originalBackColor.GetBrightness() <= 0.60)) {
                    foreColor = Color.FromArgb(originalForeColor.A, 128, 255, 128);
                } else {
                    foreColor = Color.FromArgb(originalForeColor.A, 0, 180, 0);
                }
                AppearanceObject a = new AppearanceObject();
                a.Options.UseForeColor = true;
                a.Font = e.Appearance.Font;
                a.BackColor = e.Appearance.BackColor;
                a.ForeColor = foreColor;
                a.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                RepositoryItem r = e.Column.ColumnEdit;
                if (r != null && r.DisplayFormat.Format is DecimalNumberFormatInfo) {
                    a.TextOptions.HAlignment = HorzAlignment.Far;
                }
                e.Appearance.Assign(a);
                a.Dispose();
            } else if (datarow.Table.Columns.Contains(e.Column.FieldName) && !datarow[e.Column.FieldName, DataRowVersion.Original].Equals(datarow[e.Column.FieldName])) {
                Color originalBackColor = e.Appearance.BackColor;
                Color originalForeColor = e.Appearance.ForeColor;
                Color foreColor;
                if ((originalBackColor.GetHue() >= 180 && originalBackColor.GetHue() <= 270 && originalBackColor.GetSaturation() >= 0.15) || (originalBackColor.GetSaturation() <= 0.10 && originalBackColor.GetBrightness() <= 0.60)) {
                    foreColor = Color.FromArgb(originalForeColor.A, 0, 255, 255);
                } else {
                    foreColor = Color.FromArgb(originalForeColor.A, 0, 0, 255);
                }
                AppearanceObject a = new AppearanceObject();
                a.Options.UseForeColor = true;
                a.Font = e.Appearance.Font;
                a.BackColor = e.Appearance.BackColor;
                a.ForeColor = foreColor;
                a.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                RepositoryItem r = e.Column.ColumnEdit;
                if (r != null && r.DisplayFormat.Format is DecimalNumberFormatInfo) {
                    a.TextOptions.HAlignment = HorzAlignment.Far;
                }
                e.Appearance.Assign(a);
                a.Dispose();
            }
        }

        /// <summary>
        /// Applies the modified-value check to labels by comparing text rather than typed values.
        /// The original field value and the label text are both normalised, through the label's
        /// DecimalNumberFormatInfo or through the short date pattern when the Tag holds anything
        /// else, and then compared as strings. New or detached rows return to the window text
        /// colour.
        /// </summary>
        private void ChangeLabelTextColor(Label label) {
            Binding binding = label.DataBindings["Text"];
            if (binding == null)
                return;
            // The binding's own BindingManagerBase supplies the current row, so the label follows
            // the same record position as the editors bound to that source.
            BindingManagerBase bm = binding.BindingManagerBase;
            if (bm == null)
                return;
            if (bm.Position == -1)
                return;
            object obj = bm.Current;
            if (obj is DataRowView) {
                DataRowView datarowview = (DataRowView)obj;
                string dataField = binding.BindingMemberInfo.BindingField;
                DataRow datarow = datarowview.Row;
                if (datarow.RowState == DataRowState.Added ||
                        datarow.RowState == DataRowState.Detached) {
                    label.ForeColor = SystemColors.WindowText;
                } else {
                    string original = datarow[dataField, DataRowVersion.Original].ToString();
                    string compare = label.Text;
                    // Exceptions from formatting or comparison are swallowed and leave the colour
                    // as it was.
                    try {
                        // Empty strings skip normalisation, so an empty original against an empty
                        // label counts as unchanged, and against non-empty text it counts as
                        // changed.
                        if (compare.Length > 0 && original.Length > 0) {
                            if (label.Tag is DecimalNumberFormatInfo) {
                                DecimalNumberFormatInfo s = (DecimalNumberFormatInfo)label.Tag;
                                // Formatting both sides the same way lets a raw stored number
                                // match the formatted text the label shows.
                                original = s.Format("", original, null);
                                compare = s.Format("", compare, null);
                            } else {
                                // Both sides are parsed with the current culture by TryParse and
                                // written out again with the short date pattern. Text that does
                                // not parse as a date is compared unchanged, which also covers
                                // unregistered labels with a null Tag.
                                DateTimeFormatInfo f = new DateTimeFormatInfo();
                                f.ShortDatePattern = myShortDateFormat;
                                DateTime date;
                                if (DateTime.TryParse(original, out date)) {
                                    original = date.ToString("d", f);
                                }
                                if (DateTime.TryParse(compare, out date)) {
                                    compare = date.ToString("d", f);
                                }
                            }
                        }
                        label.ForeColor = original.Equals(compare) ? System.Drawing.SystemColors.WindowText : GetModifiedColor();
                    } catch (Exception) {
                    }
                }
            }
        }

        private void label_TextChanged(object sender, EventArgs e) {
            ChangeLabelTextColor((Label)sender);
        }

        /// <summary>
        /// Hidden labels are skipped, and the colour is worked out again when the label is shown.
        /// </summary>
        private void label_VisibleChanged(object sender, EventArgs e) {
            Label t = (Label)sender;
            if (!t.Visible) return;
            ChangeLabelTextColor((Label)sender);
        }

        /// <summary>
        /// Redraws a label with substituted text. It calls the protected OnPaintBackground through
        /// reflection to paint the background over the label's own text, then draws the new text in
        /// the label's fore colour. The text is right-aligned only when TextAlign is MiddleRight,
        /// and LineAlignment Near places it at the top.
        /// </summary>
        private void PaintLabel(Label label, string text, PaintEventArgs e) {
            MethodInfo mi = typeof(Label).GetMethod("OnPaintBackground", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod);
            mi.Invoke(label, new object[]{e});
            StringFormat format = new StringFormat();
            if (label.TextAlign == ContentAlignment.MiddleRight) {
                format.Alignment = StringAlignment.Far;
            }
            format.LineAlignment = StringAlignment.Near;
            using (Brush brush = new SolidBrush(label.ForeColor)) {
                e.Graphics.DrawString(text, label.Font, brush, label.ClientRectangle, format);
            }
            format.Dispose();
        }

        /// <summary>
        /// Formats the bound raw text with the Tag's DecimalNumberFormatInfo at paint time.
        /// label.Text stays unchanged, so the binding and ChangeLabelTextColor still see the raw
        /// value. Exceptions are swallowed and leave the default painting.
        /// </summary>
        private void label_NumberPaint(object sender, PaintEventArgs e) {
            try {
                Label label = (Label)sender;
                if (label.Tag is DecimalNumberFormatInfo) {
                    string s = ((DecimalNumberFormatInfo)label.Tag).Format("", label.Text, null);
                    PaintLabel(label, s, e);
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Parses the label text as a date and redraws it with the Tag pattern. The pattern becomes
        /// ShortDatePattern and is printed with "d", so a Tag such as "dd/MM/yyyy HH:mm" yields
        /// both date and time. Text that does not parse keeps the default painting.
        /// </summary>
        private void label_DatePaint(object sender, PaintEventArgs e) {
            try {
                Label label = (Label)sender;
                if (label.Tag is string) {
                    DateTimeFormatInfo f = new DateTimeFormatInfo();
                    f.ShortDatePattern = label.Tag.ToString();
                    DateTime date;
                    if (DateTime.TryParse(label.Text, out date)) {
                        string s = date.ToString("d", f);
                        PaintLabel(label, s, e);
                    }
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Performs the same comparison as ChangeLabelTextColor for LabelControl, reading the
        /// current row through the binding's BindingManagerBase and normalising both sides by the
        /// Tag's type.
        /// </summary>
        private void ChangeLabelControlTextColor(LabelControl label) {
            Binding binding = label.DataBindings["Text"];
            if (binding == null)
                return;
            BindingManagerBase bm = binding.BindingManagerBase;
            if (bm == null)
                return;
            if (bm.Position == -1)
                return;
            object obj = bm.Current;
            if (obj is DataRowView) {
                DataRowView datarowview = (DataRowView)obj;
                string dataField = binding.BindingMemberInfo.BindingField;
                DataRow datarow = datarowview.Row;
                if (datarow.RowState == DataRowState.Added ||
                        datarow.RowState == DataRowState.Detached) {
                    label.ForeColor = SystemColors.WindowText;
                } else {
                    string original = datarow[dataField, DataRowVersion.Original].ToString();
                    string compare = label.Text;
                    try {
                        if (compare.Length > 0 && original.Length > 0) {
                            if (label.Tag is DecimalNumberFormatInfo) {
                                DecimalNumberFormatInfo s = (DecimalNumberFormatInfo)label.Tag;
                                original = s.Format("", original, null);
                                compare = s.Format("", compare, null);
                            } else {
                                DateTimeFormatInfo f = new DateTimeFormatInfo();
                                f.ShortDatePattern = myShortDateFormat;
                                DateTime date;
                                if (DateTime.TryParse(original, out date)) {
                                    original = date.ToString("d", f);
                                }
                                if (DateTime.TryParse(compare, out date)) {
                                    compare = date.ToString("d", f);
                                }
                            }
                        }
                        label.ForeColor = original.Equals(compare) ? System.Drawing.SystemColors.WindowText : GetModifiedColor();
                    } catch (Exception) {
                    }
                }
            }
        }

        private void labelControl_TextChanged(object sender, EventArgs e) {
            ChangeLabelControlTextColor((LabelControl)sender);
        }

        /// <summary>
        /// As with Label, a hidden control is skipped and its colour is worked out again when it
        /// becomes visible.
        /// </summary>
        private void labelControl_VisibleChanged(object sender, EventArgs e) {
            LabelControl t = (LabelControl)sender;
            if (!t.Visible) return;
            ChangeLabelControlTextColor((LabelControl)sender);
        }

        /// <summary>
        /// The LabelControl version of PaintLabel. Right alignment follows
        /// Appearance.TextOptions.HAlignment being Far, as SetupLabelControl sets for numeric
        /// fields.
        /// </summary>
        private void PaintLabelControl(LabelControl label, string text, PaintEventArgs e) {
            MethodInfo mi = typeof(Label).GetMethod("OnPaintBackground", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod);
            mi.Invoke(label, new object[]{e});
            StringFormat format = new StringFormat();
            if (label.Appearance.TextOptions.HAlignment == HorzAlignment.Far) {
                format.Alignment = StringAlignment.Far;
            }
            format.LineAlignment = StringAlignment.Near;
            using (Brush brush = new SolidBrush(label.ForeColor)) {
                e.Graphics.DrawString(text, label.Font, brush, label.ClientRectangle, format);
            }
            format.Dispose();
        }

        /// <summary>
        /// Works like label_NumberPaint for LabelControl: the text is formatted only for drawing,
        /// and failures keep the default painting.
        /// </summary>
        private void labelControl_NumberPaint(object sender, PaintEventArgs e) {
            try {
                LabelControl label = (LabelControl)sender;
                if (label.Tag is DecimalNumberFormatInfo) {
                    string s = ((DecimalNumberFormatInfo)label.Tag).Format("", label.Text, null);
                    PaintLabelControl(label, s, e);
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Works like label_DatePaint for LabelControl, using the Tag pattern as ShortDatePattern
        /// and printing with "d".
        /// </summary>
        private void labelControl_DatePaint(object sender, PaintEventArgs e) {
            try {
                LabelControl label = (LabelControl)sender;
                if (label.Tag is string) {
                    DateTimeFormatInfo f = new DateTimeFormatInfo();
                    f.ShortDatePattern = label.Tag.ToString();
                    DateTime date;
                    if (DateTime.TryParse(label.Text, out date)) {
                        string s = date.ToString("d", f);
                        PaintLabelControl(label, s, e);
                    }
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// 用作判断RepositoryItemLookUpEdit的Tag
        /// </summary>
        public enum RepositoryItemLookUpEditTagMode {
            /// <summary>
            /// 代表不需要设置此RepositoryItemLookUpEdit的MaxLength
            /// </summary>
            NoSetMaxLength = 0,
            /// <summary>
            /// An ordinary lookup: its MaxLength follows the bound column like any text editor.
            /// </summary>
            Normal = 1
        }
    }
}
