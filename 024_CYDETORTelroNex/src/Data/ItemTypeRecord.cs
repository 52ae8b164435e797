/*
 * Read-only wrapper over one ItemType row fetched by CommonRecordUtils.GetItemType, giving the
 * type code, two descriptions and a note, each read as text.
 */
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public class ItemTypeRecord : BaseRecord
    {
        internal ItemTypeRecord(DataRow row)
            : base(row)
        {
        }

        /// <summary>
        /// This is the value an item's ItemType column holds, so it can be used to fetch this
        /// record for a given item.
        /// </summary>
        public string ItemType
        {
            get
            {
                return this.myRow["ItemType"].ToString();
            }
        }

        public string Description
        {
            get
            {
                return this.myRow["Description"].ToString();
            }

        }

        public string Desc2
        {
            get
            {
                return this.myRow["Desc2"].ToString();
            }
        }

        public string Note
        {
            get
            {
                return this.myRow["Note"].ToString();
            }
        }
    }
}
