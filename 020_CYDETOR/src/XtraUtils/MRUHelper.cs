/*
 * Keeps a DevExpress MRU editor's item list in a database table, one row per key, with the items
 * stored as newline-separated text. Create picks the SQL subclass for SQL servers, stores the
 * setting and key, and attaches the editor through the MRUEdit setter before loading the items. A
 * dirty flag is set when an item is added or the edit dialog is accepted. SaveMRUItems writes only
 * while that flag is set, and both load and save clear it.
 */
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using CYDETOR.Application;
using DevExpress.XtraEditors.Controls;
using System.Text;
using System.IO;

namespace CYDETOR.XtraUtils
{
  public class MRUHelper
  {
    protected DBSetting   myDBSetting;
    protected int         myMRUKey;
    protected RepositoryItemMRUEdit myMRUEdit;
    /// <summary>
    /// Dirty flag: set by the adding event and by EditMRUItems, cleared by LoadMRUItems and after a
    /// save, and checked by SaveMRUItems to skip the database.
    /// </summary>
    protected bool        myHasAddedItem;

    internal MRUHelper()
    {
      myHasAddedItem = false;
    }
    
    /// <summary>
    /// The property can only be set; assigning it subscribes the dirty-flag handler and removes the
    /// editor's buttons.
    /// </summary>
    public RepositoryItemMRUEdit MRUEdit
    {
      set
      {
        myMRUEdit = value;
        myMRUEdit.AddingMRUItem += new AddingMRUItemEventHandler(MRUEdit_AddingMRUItem);
        myMRUEdit.Buttons.Clear(); // hide Toogle buttons
        myMRUEdit.CaseSensitiveSearch = true; 
      }
    }
    
    public static MRUHelper Create(DBSetting dbSetting, int MRUKey, RepositoryItemMRUEdit MRUEdit)
    {
      MRUHelper er = null;

      // Only DBServerType.SQL produces an instance; any other server type goes to
      // ThrowServerTypeNotSupportedException.
      if( dbSetting.ServerType == DBServerType.SQL )
      {
        er = new MRUHelperSQL();
      }
      else
      {
        dbSetting.ThrowServerTypeNotSupportedException();
      }
  
      er.myDBSetting   = dbSetting;
      er.myMRUKey      = MRUKey;
      er.MRUEdit       = MRUEdit;

      // Loading comes last because it queries by myMRUKey and fills the editor that was just
      // assigned.
      er.LoadMRUItems();

      return er;
    }
    
    protected virtual void LoadMRUItems()
    {
      // abstract
    }

    public virtual void SaveMRUItems()
    {
      // abstract
    }

    private void MRUEdit_AddingMRUItem(object sender, AddingMRUItemEventArgs e)
    {
      myHasAddedItem = true;
    }

    public void EditMRUItems()
    {
      FormMRUItemsEdit frm = new FormMRUItemsEdit();
      
      // The items are copied as text through ToString, so the dialog edits its own array and not
      // the editor's list.
      string[] Lines = new string[myMRUEdit.Items.Count];
      for( int i = 0; i < myMRUEdit.Items.Count; i++ )
      {
        Lines[i] = myMRUEdit.Items[i].ToString();
      }
      
      frm.Lines = Lines;

      if( frm.ShowDialog() == DialogResult.OK )
      {
        // The whole list is replaced by the dialog's lines, in the same order.
        myMRUEdit.Items.Clear();
        
        for( int i = 0; i < frm.Lines.Length; i++ )
        {
          myMRUEdit.Items.Add(frm.Lines[i]);
        }
        
        // Edits made here mark the list as changed so the save below writes them.
        myHasAddedItem = true;
        SaveMRUItems();
      }

      // The form is disposed whether the dialog returned OK or not.
      frm.Dispose();
    }
  }

  public class MRUHelperSQL : MRUHelper
  {
    protected override void LoadMRUItems()
    {
      myHasAddedItem = false;
      myMRUEdit.Items.Clear();

      // ExecuteScalar returns null when no row exists for the key, and the list then stays empty.
      // The stored text is split by ReadLine, so "a\nb" gives the items "a" and "b".
      object res = myDBSetting.ExecuteScalar("SELECT MRUItems FROM MRU WHERE MRUKey=?", myMRUKey);
      if( res != null )
      {
        StringReader sr = new StringReader(res.ToString());

        string line;
        while( (line = sr.ReadLine()) != null )
        {
          myMRUEdit.Items.Add(line);
        }
      }
    }

    public override void SaveMRUItems()
    {
      if( !myHasAddedItem )
      {
        return;
      }

      // Items are joined with '\n' and no trailing separator, so three items give "a\nb\nc", which
      // the load splits back into three.
      StringBuilder sb = new StringBuilder();

      for( int i = 0; i < myMRUEdit.Items.Count; i++ )
      {
        if( i > 0 )
        {
          sb.Append('\n');
        }
        
        sb.Append(myMRUEdit.Items[i]);
      }
      
      // If the update affects zero rows, no row exists for this key yet, so the row is inserted.
      if( myDBSetting.ExecuteNonQuery("UPDATE MRU SET MRUItems=? WHERE MRUKey=?", sb.ToString(), myMRUKey) == 0 )
      {
        myDBSetting.ExecuteNonQuery("INSERT INTO MRU VALUES (?, ?)", sb.ToString(), myMRUKey);
      }
      
      myHasAddedItem = false;
    }
  }
}
