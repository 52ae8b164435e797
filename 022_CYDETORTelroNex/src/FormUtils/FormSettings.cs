/*
 * Records a form's location and size plus selected property values of named child controls, and
 * applies them back to a form later. Add reads each property by reflection at the moment it is
 * called. Save passes the whole object to PersistenceUtil. Load reads the object back, optionally
 * moves and resizes the form, then pushes every recorded value into the control tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace CYDETOR.TelroNex.FormUtils
{
    [Serializable]
    public class FormSettings
    {
        /// <summary>
        /// One recorded value: the control's Name, the property name and the value read from that
        /// property.
        /// </summary>
        [Serializable]
        struct Entry
        {
            public string name ;
            public string property;
            public object value;
        }

        private Point myLocation;
        private Size mySize;
        private System.Collections.ArrayList myList = new ArrayList();

        public FormSettings(Form frm) {
            myLocation = frm.Location;
            mySize = frm.Size;
        }

        public void Add(Control ctrl, string property) {
            Entry e = new Entry();
            e.name = ctrl.Name;
            e.property = property;
            // Type.GetProperty returns null for an unknown property name, so GetValue then throws
            // to the caller.
            e.value = ctrl.GetType().GetProperty(property).GetValue(ctrl, null);
            myList.Add(e);
        }

        public void Save(string filename) {
            PersistenceUtil.SaveUserSetting(this, filename);
        }

        public static void Load(string filename, Form frm, bool bSetPosition) {
            try
            {
                // Any exception in this block is caught and discarded, including a failed cast
                // when the file holds another type. Values applied before the failure stay on the
                // form.
                FormSettings set = (FormSettings)PersistenceUtil.LoadUserSetting(filename);
                if (set != null)
                {
                    if (bSetPosition) {
                        frm.Location = set.myLocation;
                        frm.Size = set.mySize;
                        // Manual makes WinForms keep the assigned Location rather than choosing
                        // its own start position.
                        frm.StartPosition = FormStartPosition.Manual;
                    }

                    foreach (Entry e in set.myList)
                    {
                        TraverseControls(frm.Controls, e.name, e.property, e.value);
                    }
                }
            }
            catch (Exception) { 
            }
        }

        /// <summary>
        /// Searches depth-first and keeps going after a match, so every descendant with that exact
        /// Name gets the value. The name comparison is case-sensitive, and the form itself is never
        /// matched.
        /// </summary>
        private static void TraverseControls(IEnumerable controls, string name, string property, object value)
        {
            foreach (Control ctrl in controls)
            {
                if (ctrl.Name == name)
                {
                    ctrl.GetType().GetProperty(property).SetValue(ctrl, value, null);
                }

                if (ctrl.Controls.Count > 0)
                {
                    TraverseControls(ctrl.Controls, name, property, value);
                }
            }
        }
    }
}
