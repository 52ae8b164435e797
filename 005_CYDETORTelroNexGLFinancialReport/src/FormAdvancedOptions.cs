/*
 * Builds one editor for each option property in AdvancedPropertyNames by reflection: a check box
 * for bool, a combo of names for an enum, and a spin editor from 0 to 100000 otherwise. Each
 * editor is loaded from the option and placed in a two-column table beside a label carrying the
 * property name. OK copies the editor values back into the option, converting them to the property
 * types, and saves the option as the report's criteria.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
    /// <summary>
    /// The report windows' advanced options: page layout, column widths, rounding, negative
    /// format and what the header and footer show. OK writes them into the window's option and
    /// saves that option as the report's default criteria (reportName, e.g. "__$BS", under
    /// "Default"), which the window reads when it opens. Written from the report windows' calls.
    /// </summary>
    public class FormAdvancedOptions : XtraForm
    {
        /// <summary>The option properties this dialog edits, in display order.</summary>
        public static readonly string[] AdvancedPropertyNames =
        {
            "ShowPageNo", "ShowDateTime", "ShowUserID", "ShowDecimal", "ShowCurrencySymbol", "AutoAdjustSize",
            "Rounding", "NegativeFormat",
            "AccNoColumnWidth", "DescriptionColumnWidth", "NumericColumnWidth", "PercentageColumnWidth",
            "AccountIndent", "RowHeight",
            "PaperWidth", "PaperHeight", "LeftMargin", "TopMargin", "RightMargin", "BottomMargin"
        };

        /// <summary>
        /// The option is edited in place, and only when OK is clicked.
        /// </summary>
        private readonly BaseReportOption myOption;
        private readonly string myReportName;
        private readonly DBSetting myDBSetting;
        /// <summary>
        /// Filled by InitializeComponent, keyed by property name; GetEditorValue and SetEditorValue
        /// throw for any name not in AdvancedPropertyNames.
        /// </summary>
        private readonly Dictionary<string, Control> myEditors = new Dictionary<string, Control>();

        public FormAdvancedOptions(BaseReportOption option, string reportName, DBSetting dbSetting)
        {
            myOption = option;
            myReportName = reportName;
            myDBSetting = dbSetting;
            InitializeComponent();
        }

        /// <summary>The value an editor shows for a property (checked state, number or enum name).</summary>
        public object GetEditorValue(string propertyName)
        {
            Control editor = myEditors[propertyName];
            if (editor is CheckEdit) return ((CheckEdit)editor).Checked;
            if (editor is ComboBoxEdit) return ((ComboBoxEdit)editor).EditValue;
            // Any editor that is neither a check box nor a combo is treated as a spin editor.
            return ((SpinEdit)editor).Value;
        }

        public void SetEditorValue(string propertyName, object value)
        {
            Control editor = myEditors[propertyName];
            // A combo gets the enum's name as text, or null to clear it, and a spin editor gets
            // the value through Convert.ToDecimal, so an int 12 shows as 12.
            if (editor is CheckEdit) ((CheckEdit)editor).Checked = (bool)value;
            else if (editor is ComboBoxEdit) ((ComboBoxEdit)editor).EditValue = value == null ? null : value.ToString();
            else ((SpinEdit)editor).Value = System.Convert.ToDecimal(value);
        }

        /// <summary>Writes the editors' values into the option (enum names parsed, numbers as ints).</summary>
        public void ApplyToOption()
        {
            foreach (string name in AdvancedPropertyNames)
            {
                // Every name in AdvancedPropertyNames must be a public property of
                // BaseReportOption for this lookup to find it.
                PropertyInfo property = typeof(BaseReportOption).GetProperty(name);
                object value = GetEditorValue(name);
                // The combo text is parsed back into the enum, and the spin editor's decimal
                // becomes an int. Convert.ToInt32 rounds to the nearest even number, so 12.5
                // becomes 12 and 13.5 becomes 14.
                if (property.PropertyType.IsEnum)
                    value = Enum.Parse(property.PropertyType, value.ToString());
                else if (property.PropertyType == typeof(int))
                    value = System.Convert.ToInt32(value);
                property.SetValue(myOption, value, null);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplyToOption();
                // Without a report name the option is still updated but nothing is saved.
                if (!string.IsNullOrEmpty(myReportName))
                    FRDBUtil.Create(myDBSetting).SaveCriteria(myReportName, "Default", myOption);
                DialogResult = DialogResult.OK;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                // Returning None keeps the dialog open after a save error; the option keeps the
                // values ApplyToOption already wrote.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Adding the label and then the editor fills the two-column table one property per row.
        /// </summary>
        private void InitializeComponent()
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.AutoScroll = true;
            foreach (string name in AdvancedPropertyNames)
            {
                PropertyInfo property = typeof(BaseReportOption).GetProperty(name);
                Control editor;
                if (property.PropertyType == typeof(bool))
                {
                    CheckEdit check = new CheckEdit();
                    check.Text = "";
                    editor = check;
                }
                else if (property.PropertyType.IsEnum)
                {
                    ComboBoxEdit combo = new ComboBoxEdit();
                    combo.Properties.Items.AddRange(Enum.GetNames(property.PropertyType));
                    editor = combo;
                }
                else
                {
                    SpinEdit spin = new SpinEdit();
                    spin.Properties.MinValue = 0;
                    spin.Properties.MaxValue = 100000;
                    editor = spin;
                }
                editor.Name = name;
                myEditors[name] = editor;
                Label label = new Label();
                label.Text = name;
                label.AutoSize = true;
                table.Controls.Add(label);
                table.Controls.Add(editor);
                SetEditorValue(name, property.GetValue(myOption, null));
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 32;
            SimpleButton ok = new SimpleButton();
            ok.Text = "OK";
            ok.Click += new EventHandler(okButton_Click);
            SimpleButton cancel = new SimpleButton();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);

            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 560);
            Text = "Advanced Options";
        }
    }
}
