/*
 * Static helpers for WinForms and DevExpress controls. SetReadOnly walks a control collection and
 * sets read-only state by control type, falling back to reflection and to recursion into children.
 * Bind chooses the control property to bind by control type and adds byte-array-to-text converters
 * for MemoEdit fields stored as byte[]. The hot-track helpers restyle labels and controls while
 * the mouse is over them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using CYDETOR;

namespace CYDETOR.Controls
{
    public class Utils
    {
        /// <summary>
        /// A single field shared by every hot-tracked control: it holds the color of the control
        /// the mouse entered last, and MouseLeave restores that value.
        /// </summary>
        static Color myPrevColor;

        public static void SetReadOnly(IEnumerable controls, bool bReadOnly)
        {
            foreach (System.Windows.Forms.Control c in controls)
            {
                // A BaseEdit editor uses its Properties.ReadOnly, and its children are not
                // visited.
                if (c is BaseEdit)
                {
                    ((BaseEdit)c).Properties.ReadOnly = bReadOnly;
                }
                else if (c is DevExpress.XtraGrid.GridControl)
                {
                    DevExpress.XtraGrid.GridControl tmp = (DevExpress.XtraGrid.GridControl)c;
                    // Only a GridView main view is handled, by setting each column's ReadOnly;
                    // other view kinds are left unchanged.
                    if (tmp.MainView is DevExpress.XtraGrid.Views.Grid.GridView)
                    {
                        foreach (DevExpress.XtraGrid.Columns.GridColumn gridColumn in ((DevExpress.XtraGrid.Views.Grid.GridView)tmp.MainView).Columns)
                        {
                            gridColumn.OptionsColumn.ReadOnly = bReadOnly;
                        }
                    }
                }
                else
                {
                    //使用Reflection方式执行

                    PropertyInfo pi = c.GetType().GetProperty("ReadOnly", typeof(bool));

                    // A control with a bool ReadOnly property is set through it and its children
                    // are skipped, even when the set throws; only controls without such a
                    // property, a Panel for example, recurse into their Controls.
                    if (pi != null)
                    {
                        //不期望Cast时发生错误

                        try
                        {
                            pi.SetValue(c, bReadOnly, null);

                            continue;
                        }
                        catch (Exception) { continue; }
                    }

                    if (c.Controls.Count > 0)
                    {
                        SetReadOnly(c.Controls, bReadOnly);
                    }
                }
            }
        }

        public static void Bind(System.Windows.Forms.Control c, object dataSource, string dataMember)
        {
            // The checks run in order and the first match wins, with EditValue as the fallback for
            // any other control.
            if (c is System.Windows.Forms.Label || c is DevExpress.XtraEditors.LabelControl)
            {
                c.DataBindings.Add("Text", dataSource, dataMember);
                return;
            }

            if (c is CYDETOR.Controls.MemoEdit)
            {
                // Binds Rtf with formatting enabled; converters are added only when the source is
                // a DataTable or DataView whose column is byte[], so other sources bind the Rtf
                // value unconverted.
                Binding binding = new Binding("Rtf", dataSource, dataMember, true);

                if (dataSource is System.Data.DataTable)
                {
                    if (((DataTable)dataSource).Columns[dataMember].DataType == typeof(byte[]))
                    {
                        binding.Format += new ConvertEventHandler(binding_Format);
                        binding.Parse += new ConvertEventHandler(binding_Parse);
                    }
                }
                else if (dataSource is System.Data.DataView)
                {
                    if (((DataView)dataSource).Table.Columns[dataMember].DataType == typeof(byte[]))
                    {
                        binding.Format += new ConvertEventHandler(binding_Format);
                        binding.Parse += new ConvertEventHandler(binding_Parse);
                    }
                }

                c.DataBindings.Add(binding);
                return;
            }

            if (c is CYDETOR.Controls.ExternalLinkBox)
            {
                c.DataBindings.Add("Links", dataSource, dataMember);
                return;
            }

            c.DataBindings.Add("EditValue", dataSource, dataMember);
        }

        private static void binding_Parse(object sender, ConvertEventArgs e)
        {
            // Null and DBNull pass through unchanged; anything else is turned into text and stored
            // as its ASCII bytes.
            if (e.Value != null && (!(e.Value is DBNull)))
            {
                //将字符串内容,放入到Byte数组中

                e.Value = Encoding.ASCII.GetBytes(e.Value.ToString());
            }
        }

        private static void binding_Format(object sender, ConvertEventArgs e)
        {
            // Only byte[] values are decoded as ASCII text; DBNull and other values reach Rtf as
            // they are.
            if (e.Value != null && e.Value.GetType() == typeof(byte[]))
            {
                e.Value = Encoding.ASCII.GetString((byte[])e.Value);
            }
        }

        public static void SetHottrackLabels(Label[] arrLabel)
        {
            // Each label gets a hand cursor and a font that turns bold on enter and regular on
            // leave.
            foreach (Label lbl in arrLabel)
            {
                lbl.Cursor = Cursors.Hand;
                lbl.MouseEnter += new EventHandler(label_MouseEnter);
                lbl.MouseLeave += new EventHandler(label_MouseLeave);
            }
        }

        /// <summary>
        /// Builds a new Font from the current one with only Bold, so other styles such as Italic
        /// are replaced rather than combined.
        /// </summary>
        private static void label_MouseEnter(object sender, EventArgs e)
        {
            (sender as Label).Font = new Font((sender as Label).Font, FontStyle.Bold);
        }

        private static void label_MouseLeave(object sender, EventArgs e)
        {
            (sender as Label).Font = new Font((sender as Label).Font, FontStyle.Regular);
        }

        public static void SetHottrackControls(params System.Windows.Forms.Control[] arrControl)
        {
            foreach (System.Windows.Forms.Control c in arrControl)
            {
                c.MouseEnter += new EventHandler(ctrl_MouseEnter);
                c.MouseLeave += new EventHandler(ctrl_MouseLeave);
            }
        }

        private static void ctrl_MouseEnter(object sender, EventArgs e)
        {
            // HyperLinkEdit shows its color through Properties.LinkColor, so that property is
            // saved and replaced instead of ForeColor.
            if (sender is HyperLinkEdit)
            {
                HyperLinkEdit h = sender as HyperLinkEdit;

                //保存鼠标移入之前颜色值

                myPrevColor = h.Properties.LinkColor;

                h.Properties.LinkColor = Color.FromArgb(56, 115, 250);
            }
            else
            {
                Control c = sender as Control;

                myPrevColor = c.ForeColor;

                c.ForeColor = Color.FromArgb(56, 115, 250);
            }
        }

        /// <summary>
        /// Restores whatever color was saved by the most recent MouseEnter on any hot-tracked
        /// control.
        /// </summary>
        private static void ctrl_MouseLeave(object sender, EventArgs e)
        {
            if (sender is HyperLinkEdit)
            {
                (sender as HyperLinkEdit).Properties.LinkColor = myPrevColor;
            }
            else
            {
                (sender as Control).ForeColor = myPrevColor;
            }
        }
    }
}
