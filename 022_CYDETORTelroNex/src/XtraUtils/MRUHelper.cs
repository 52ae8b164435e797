/*
 * Base class for loading and saving the item list of a DevExpress MRU editor under a numeric key.
 * Create picks the SQL subclass, or throws for any other server type. It then stores the database
 * setting and key, attaches the editor, and loads the items. A dirty flag is set when the editor
 * adds an item or the user edits the list, so subclasses can skip saves when nothing changed.
 * LoadMRUItems and SaveMRUItems do nothing in this class.
 */
using System;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using DevExpress.XtraEditors.Controls;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Authentication;
using System.Windows.Forms;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.XtraUtils
{
    public class MRUHelper
    {
        protected DBSetting myDBSetting;
        protected int myMRUKey;
        protected RepositoryItemMRUEdit myMRUEdit;
        /// <summary>
        /// This is the dirty flag. It is set by the AddingMRUItem handler and by EditMRUItems, and
        /// subclasses clear it after a load or a save.
        /// </summary>
        protected bool myHasAddedItem;

        internal MRUHelper()
        {
            myHasAddedItem = false;
        }

        public bool HasAddedItem
        {
            get
            {
                return myHasAddedItem;
            }
        }

        public RepositoryItemMRUEdit MRUEdit
        {
            set
            {
                // The setter subscribes to AddingMRUItem, removes all editor buttons and makes
                // search case-sensitive. Assigning the same editor again adds a second
                // subscription, which only sets the flag again.
                myMRUEdit = value;
                myMRUEdit.AddingMRUItem += new AddingMRUItemEventHandler(MRUEdit_AddingMRUItem);
                myMRUEdit.Buttons.Clear();
                myMRUEdit.CaseSensitiveSearch = true;

            }
        }

        public static MRUHelper Create(DBSetting dbSetting, int MRUKey, RepositoryItemMRUEdit MRUEdit)
        {
            MRUHelper helper;
            // Only DBServerType.SQL is handled. Any other server type throws ArgumentException
            // before a helper is returned.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                helper = new MRUHelperSQL();
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            // The fields and the editor must be set before LoadMRUItems, because the subclass's
            // load reads all three.
            helper.myDBSetting = dbSetting;
            helper.myMRUKey = MRUKey;
            helper.MRUEdit = MRUEdit;
            helper.LoadMRUItems();
            return helper;
        }

        public virtual void LoadMRUItems()
        {
        }

        public virtual void SaveMRUItems()
        {
        }

        void MRUEdit_AddingMRUItem(object sender, AddingMRUItemEventArgs e)
        {
            myHasAddedItem = true;
        }

        public void EditMRUItems()
        {
            using (FormMRUItemsEdit frm = new FormMRUItemsEdit())
            {
                // Items are copied as strings into the edit form. On OK, the editor's list is
                // replaced by the form's lines in the same order, the list is marked dirty and
                // saved. On cancel, nothing changes.
                string[] myStringArray = new string[myMRUEdit.Items.Count];
                for (int i = 0; i < myMRUEdit.Items.Count; i++)
                {
                    myStringArray[i] = myMRUEdit.Items[i].ToString();
                }
                frm.Lines = myStringArray;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    myMRUEdit.Items.Clear();
                    for (int i = 0; i < frm.Lines.Length; i++)
                    {
                        myMRUEdit.Items.Add(frm.Lines[i]);
                    }
                    myHasAddedItem = true;
                    SaveMRUItems();
                }
            }
        }
    }
}
