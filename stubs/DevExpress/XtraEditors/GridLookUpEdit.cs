// Stand-in for DevExpress GridLookUpEdit: a lookup editor whose drop-down lists the rows of Properties.DataSource (by their display member); the key/display lookup works over it.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class GridLookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemGridLookUpEdit();
        }

        public new RepositoryItemGridLookUpEdit Properties
        {
            get { return (RepositoryItemGridLookUpEdit)base.Properties; }
        }

        /// <summary>
        /// This stub's drop-down is a plain list of each row's display text, while DevExpress shows
        /// the rows in a grid view.
        /// </summary>
        protected override PopupBaseForm CreatePopupForm()
        {
            List<object> keys = new List<object>();
            List<string> texts = new List<string>();
            IList rows = Properties.GetList();
            string display = string.IsNullOrEmpty(Properties.DisplayMember) ? Properties.ValueMember : Properties.DisplayMember;
            for (int i = 0; rows != null && i < rows.Count; i++)
            {
                keys.Add(Properties.GetKeyValue(i));
                texts.Add(Convert.ToString(Properties.GetDataSourceValue(display, i)));
            }
            return new PopupListBoxForm(this, keys, texts, Properties.GetDataSourceRowIndexByKeyValue(EditValue), 7);
        }
    }
}
