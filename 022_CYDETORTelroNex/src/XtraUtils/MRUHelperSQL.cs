/*
 * Stores each MRU list in the MRU table as one newline-separated text per key and logged-in user
 * ID. Loading replaces the editor's items with the stored lines and clears the dirty flag. Saving
 * writes only when the flag is set. It tries an UPDATE first and falls back to an INSERT when no
 * row was updated.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using System.IO;
using DevExpress.XtraEditors.Controls;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.XtraUtils
{
    public class MRUHelperSQL : MRUHelper
    {
        public override void LoadMRUItems()
        {
            // Load MRU Item
            myMRUEdit.Items.Clear();
            // The row is found by MRU key and the current login user ID. When no value comes back,
            // the list stays empty after the clear above.
            object obj = myDBSetting.ExecuteScalar("SELECT MRUItems FROM MRU WHERE MRUKey=? AND UserID=?", myMRUKey, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
            if (obj != null)
            {
                StringReader myReader = new StringReader(obj.ToString());
                string myLine;
                // ReadLine splits on \n, \r\n or \r, so each stored line becomes one item.
                while ((myLine = myReader.ReadLine()) != null)
                {
                    myMRUEdit.Items.Add(myLine);
                }
                myReader.Close();
            }
            // The list is clean after a load, so an immediate save writes nothing.
            myHasAddedItem = false;
        }

        public override void SaveMRUItems()
        {
            if (myHasAddedItem)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < myMRUEdit.Items.Count; i++)
                {
                    if (i > 0)
                    {
                        // Items are joined with '\n' so that ReadLine splits them back apart on
                        // load. An item containing a line break comes back as several items.
                        sb.Append('\n');
                    }
                    sb.Append(myMRUEdit.Items[i]);
                }

                string myUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                // If the UPDATE affects zero rows, the pair has no row yet and one is inserted.
                // The INSERT has no column list and relies on the table's column order being key,
                // user ID, then items.
                if (myDBSetting.ExecuteNonQuery("UPDATE MRU SET MRUItems = ? WHERE MRUKey = ? AND UserID = ?", sb.ToString(), myMRUKey, myUserID) == 0)
                    myDBSetting.ExecuteNonQuery("INSERT INTO MRU VALUES (?, ?, ?)", myMRUKey, myUserID, sb.ToString());
                myHasAddedItem = false;
            }
        }
    }
}
