/*
 * Reads a data-input encoding setting from the database registry and, when it is "zawgyi",
 * switches forms and controls to the Zawgyi-One 8.25 font. SetDBSetting must run first to fill the
 * shared static field; until then the field is empty and AfterInitializeComponent only applies the
 * application icon. The font pass walks child controls recursively through SetFont and
 * SetControlFont, which choose per control type what to change. Editors that keep their fonts in
 * repository items are handled by CheckSpecificRepositoryItem, which sets every appearance font of
 * look-up, memo and MRU items.
 */
using CYDETOR.XtraUtils;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;

namespace System.Windows.Forms
{
    public static class FormUtils
    {
        /// <summary>
        /// Encoding name shared by every form and control; it stays empty until SetDBSetting runs,
        /// so before that call no Zawgyi check can match.
        /// </summary>
        private static string myDataInputEncoding = "";

        public static void SetDBSetting(CYDETOR.Data.DBSetting dbSetting)
        {
            // DataInputEncodingID supplies the registry key and a default, and
            // DBRegistry.GetString returns the stored text.
            myDataInputEncoding = CYDETOR.Data.DBRegistry.Create(dbSetting).GetString(new DataInputEncodingID());

            // An empty result falls back to "unicode", so after this method the field is never
            // empty and only a stored "zawgyi" turns the font pass on.
            if (myDataInputEncoding.Length == 0)
            {
                myDataInputEncoding = "unicode";
            }
        }

        /// <summary>
        /// Registry key descriptor for the encoding setting; Init fills the base class's ID and
        /// default value.
        /// </summary>
        public class DataInputEncodingID : CYDETOR.Data.BaseRegistryID
        {
            protected override void Init()
            {
                myID = 0x30002;
                myDefaultValue = "unicode";
            }
        }

        /// <summary>
        /// Extension for a designer-built form, run after its InitializeComponent; the encoding
        /// test is an exact, case-sensitive match on "zawgyi".
        /// </summary>
        public static void AfterInitializeComponent(this Form form)
        {
            if (CYDETOR.Application.Properties.Icon != null)
            {
                form.Icon = CYDETOR.Application.Properties.Icon;
            }

            if (myDataInputEncoding == "zawgyi")
            {
                SetZawgyiFont(form);
            }
        }

        /// <summary>
        /// The counterpart of AfterInitializeComponent for a control built in code (a grid, a tree
        /// list, a label or an editor): with the Zawgyi encoding on, the control and the controls
        /// inside it get the Zawgyi font by the same rules.
        /// </summary>
        public static void AfterInitializeControlComponent(Control control)
        {
            // A null control is ignored, as is any call made while the encoding is not "zawgyi".
            if (control != null && myDataInputEncoding == "zawgyi")
            {
                // Unlike SetZawgyiFont, the control passed in gets the rules itself, not only its
                // children.
                SetControlFont(control, new System.Drawing.Font("Zawgyi-One", 8.25F));
            }
        }

        /// <summary>
        /// Only the children of the container are changed; the container's own font stays as it is.
        /// </summary>
        public static void SetZawgyiFont(Control containerControl)
        {
            // One Font object is made per call and shared by every control reached in this pass.
            System.Drawing.Font font = new System.Drawing.Font("Zawgyi-One", 8.25F);
            SetFont(containerControl, font);
        }

        /// <summary>
        /// Covers one level of children; deeper levels come from SetControlFont calling back here.
        /// </summary>
        private static void SetFont(Control containerControl, System.Drawing.Font font)
        {
            foreach (Control c in containerControl.Controls)
                SetControlFont(c, font);
        }

        /// <summary>The rules of SetFont for one control, and then for the controls inside it.</summary>
        private static void SetControlFont(Control c, System.Drawing.Font font)
        {
            {
                // Set when a type-specific rule applied, so the generic text-editor rule below is
                // skipped; a LookUpEdit, for example, is a TextEdit, yet it gets only its
                // repository item fonts and keeps its own Font.
                bool hasSpecificControl = false;

                Label label = c as Label;
                if (label != null)
                {
                    // Only labels whose Tag is exactly the string "encoding" get the font;
                    // untagged labels and labels with other tags keep theirs.
                    string tag = label.Tag as string;
                    if (tag != null)
                    {
                        if (tag == "encoding")
                        {
                            label.Font = font;
                            hasSpecificControl = true;
                        }
                    }
                }

                DevExpress.XtraEditors.LabelControl lc = c as DevExpress.XtraEditors.LabelControl;
                if (lc != null)
                {
                    string tag = lc.Tag as string;
                    if (tag != null)
                    {
                        if (tag == "encoding")
                        {
                            lc.Font = font;
                            hasSpecificControl = true;
                        }
                    }
                }

                // A checked list box takes the font for the whole control, items included.
                DevExpress.XtraEditors.CheckedListBoxControl cbl = c as DevExpress.XtraEditors.CheckedListBoxControl;
                if (cbl != null)
                {
                    cbl.Font = font;
                    hasSpecificControl = true;
                }

                // The look-up editor's font is set through its Properties item, including the
                // drop-down appearance.
                DevExpress.XtraEditors.LookUpEdit lookUpEdit = c as DevExpress.XtraEditors.LookUpEdit;
                if (lookUpEdit != null)
                {
                    CheckSpecificRepositoryItem(lookUpEdit.Properties, font);
                    hasSpecificControl = true;
                }

                DevExpress.XtraEditors.MemoEdit memoEdit = c as DevExpress.XtraEditors.MemoEdit;
                if (memoEdit != null)
                {
                    CheckSpecificRepositoryItem(memoEdit.Properties, font);
                    hasSpecificControl = true;
                }

                DevExpress.XtraGrid.GridControl gridControl = c as DevExpress.XtraGrid.GridControl;
                if (gridControl != null)
                {
                    // BandedGridView derives from GridView, so a banded view passes both casts:
                    // its group fonts are set twice and only the second block adds column headers
                    // and band headers.
                    foreach (DevExpress.XtraGrid.Views.Base.BaseView gridView in gridControl.Views)
                    {
                        DevExpress.XtraGrid.Views.Grid.GridView gv = gridView as DevExpress.XtraGrid.Views.Grid.GridView;
                        if (gv != null)
                        {
                            gv.Appearance.GroupRow.Font = font;
                            gv.Appearance.GroupPanel.Font = font;
                            gv.Appearance.GroupButton.Font = font;
                            gv.Appearance.GroupFooter.Font = font;
                            foreach (GridColumn col in gv.Columns)
                            {
                                col.AppearanceCell.Font = font;
                            }
                        }
                        DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bgv = gridView as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
                        if (bgv != null)
                        {
                            bgv.Appearance.GroupRow.Font = font;
                            bgv.Appearance.GroupPanel.Font = font;
                            bgv.Appearance.GroupButton.Font = font;
                            bgv.Appearance.GroupFooter.Font = font;
                            foreach (BandedGridColumn col in bgv.Columns)
                            {
                                col.AppearanceCell.Font = font;
                                col.AppearanceHeader.Font = font;
                            }
                            foreach (GridBand band in bgv.Bands)
                            {
                                band.AppearanceHeader.Font = font;
                            }
                        }
                    }
                    // Level templates under the top LevelTree nodes receive the same group and
                    // cell fonts as a plain grid view.
                    foreach (DevExpress.XtraGrid.GridLevelNode level in gridControl.LevelTree.Nodes)
                    {
                        GridView gv = level.LevelTemplate as GridView;
                        if (gv != null)
                        {
                            gv.Appearance.GroupRow.Font = font;
                            gv.Appearance.GroupPanel.Font = font;
                            gv.Appearance.GroupButton.Font = font;
                            gv.Appearance.GroupFooter.Font = font;
                            foreach (GridColumn col in gv.Columns)
                            {
                                col.AppearanceCell.Font = font;
                            }
                        }
                    }
                    // In-place editors used by grid cells live in the grid's repository, so each
                    // one is checked here.
                    foreach (DevExpress.XtraEditors.Repository.RepositoryItem item in gridControl.RepositoryItems)
                    {
                        CheckSpecificRepositoryItem(item, font);
                    }
                    hasSpecificControl = true;
                }

                TreeList treeControl = c as TreeList;
                if (treeControl != null)
                {
                    foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in treeControl.Columns)
                    {
                        col.AppearanceCell.Font = new System.Drawing.Font("Zawgyi-One", 8.25F);
                    }
                    foreach (DevExpress.XtraEditors.Repository.RepositoryItem item in treeControl.RepositoryItems)
                    {
                        CheckSpecificRepositoryItem(item, font);
                    }
                    hasSpecificControl = true;
                }

                // Fallback for plain editors with no specific rule: DevExpress text editors,
                // WinForms text boxes and combo boxes take the font on the control itself.
                if (!hasSpecificControl)
                {
                    if (c is DevExpress.XtraEditors.TextEdit || c is TextBoxBase || c is ComboBox)
                    {
                        c.Font = font;
                    }
                }

                // Recursion runs after the control's own rule; for example, a panel matches no
                // rule and is then searched for its children, such as a LookUpEdit inside it.
                if (c.Controls.Count > 0)
                {
                    SetFont(c, font);
                }
            }
        }

        /// <summary>
        /// Only look-up, memo and MRU repository items are changed, and any other item type passes
        /// through untouched; the memo item gets no drop-down appearance font.
        /// </summary>
        private static void CheckSpecificRepositoryItem(DevExpress.XtraEditors.Repository.RepositoryItem item, System.Drawing.Font font)
        {
            RepositoryItemLookUpEdit editor1 = item as RepositoryItemLookUpEdit;
            if (editor1 != null)
            {
                editor1.Appearance.Font = font;
                editor1.AppearanceDisabled.Font = font;
                editor1.AppearanceFocused.Font = font;
                editor1.AppearanceReadOnly.Font = font;
                editor1.AppearanceDropDown.Font = font;
            }

            RepositoryItemMemoEdit editor2 = item as RepositoryItemMemoEdit;
            if (editor2 != null)
            {
                editor2.Appearance.Font = font;
                editor2.AppearanceDisabled.Font = font;
                editor2.AppearanceFocused.Font = font;
                editor2.AppearanceReadOnly.Font = font;
            }

            RepositoryItemMRUEdit editor3 = item as RepositoryItemMRUEdit;
            if (editor3 != null)
            {
                editor3.Appearance.Font = font;
                editor3.AppearanceDisabled.Font = font;
                editor3.AppearanceFocused.Font = font;
                editor3.AppearanceReadOnly.Font = font;
                editor3.AppearanceDropDown.Font = font;
            }
        }
    }
}
