/*
 * Two helpers keep a list of link paths in step with a DataRow field stored as newline-separated
 * text. ExternalLink holds the list in memory and exposes index-based add, delete and open;
 * ExternalLinkHelper uses a ListBoxControl's items as the list and adds a file picker, delete
 * confirmation and error messages. Every change rewrites the whole field, and an empty list is
 * stored as DBNull.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Common
{
    /// <summary>
    /// 供给DataRow使用的Class
    /// </summary>
    public class ExternalLink
    {
        /// <summary>
        /// Mirrors the field's lines in order; indexes passed to DeleteLink and OpenLink refer to
        /// this list.
        /// </summary>
        private ArrayList myList;
        private DataRow myRow;
        private string myFieldName;

        public ExternalLink(DataRow row, string field)
        {
            myRow = row;
            myFieldName = field;
            myList = new ArrayList();

            this.Init();
        }

        /// <summary>
        /// An empty or null field gives an empty list. Only '\n' is split on, so any '\r' in the
        /// stored text stays on the ends of entries.
        /// </summary>
        private void Init()
        {
            myList.Clear();
            string s = myRow[myFieldName].ToString();
            if (s.Length == 0)
                return;

            string[] arrLink = s.Split('\n');
            foreach (string link in arrLink)
            {
                myList.Add(link);
            }
        }

        public int Count
        {
            get
            {
                return myList.Count;
            }
        }

        public void AddLink(string path)
        {
            myList.Add(path);
            GenerateExternalLinkValue();
        }

        /// <summary>
        /// An out-of-range index returns false and leaves both the list and the row unchanged.
        /// </summary>
        public bool DeleteLink(int index)
        {
            if (index >= 0 && index < myList.Count)
            {
                myList.RemoveAt(index);
                GenerateExternalLinkValue();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any exception thrown by Process.Start reaches the caller; nothing is caught here.
        /// </summary>
        public bool OpenLink(int index)
        {
            if (index >= 0 && index < myList.Count)
            {
                Process.Start(myList[index].ToString());
                return true;
            }

            return false;
        }

        /// <summary>
        /// Joins with '\n' and no trailing separator, so it round-trips with Init. Example: ["a",
        /// "b"] gives "a\nb".
        /// </summary>
        public override string ToString()
        {
            string s = "";
            int count = myList.Count;
            for (int i = 0; i < count; i++)
            {
                s += myList[i].ToString();
                if (i != count - 1)
                {
                    s += "\n";
                }
            }

            return s;
        }

        public string[] ToStringArray()
        {
            string[] list = new string[myList.Count];
            int count = myList.Count;
            for (int i = 0; i < count; i++)
            {
                list[i] = myList[i].ToString();
            }

            return list;
        }

        /// <summary>
        /// An empty list writes DBNull instead of an empty string.
        /// </summary>
        private void GenerateExternalLinkValue()
        {
            string s = this.ToString();
            if (s.Length == 0)
            {
                myRow[myFieldName] = DBNull.Value;
                return;
            }
            myRow[myFieldName] = s;
        }
    }
    /// <summary>
    /// 供给DataRow使用的Class，做一个External Link Helper
    /// </summary>
    public class ExternalLinkHelper
    {
        private ListBoxControl myListBox;
        private DataRow myRow;
        private string myField;

        public ExternalLinkHelper(ListBoxControl listBox, DataRow row, string field)
        {
            myListBox = listBox;
            myRow = row;
            myField = field;
        }

        /// <summary>
        /// The constructor does not fill the list box, so Init must be called before the other
        /// methods are used.
        /// </summary>
        public void Init()
        {
            myListBox.Items.Clear();
            string s = myRow[myField].ToString();
            if (s.Length == 0)
                return;

            string[] arrLink = s.Split('\n');
            foreach (string link in arrLink)
            {
                myListBox.Items.Add(link);
            }
        }

        public void AddLink()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            try
            {
                openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                // FilterIndex is 1-based, so 2 preselects the "All files" filter.
                openFileDialog.FilterIndex = 2;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    myListBox.Items.Add(openFileDialog.FileName);
                    GenerateExternalLinkValue();
                }
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Does nothing when no item is selected; the item is removed only after the user confirms.
        /// </summary>
        public void DeleteLink()
        {
            int selectedIndex = myListBox.SelectedIndex;
            if (selectedIndex == -1)
                return;

            if (DevExpress.XtraEditors.XtraMessageBox.Show(Localizer.GetString(ExternalLinkHelperStringId.ConfirmToDelete),
                Localizer.GetString(ExternalLinkHelperStringId.Delete), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                myListBox.Items.RemoveAt(selectedIndex);
                GenerateExternalLinkValue();
            }
        }

        /// <summary>
        /// Start failures are shown to the user as error messages instead of being thrown.
        /// </summary>
        public void OpenLink()
        {
            int selectedIndex = myListBox.SelectedIndex;
            if (selectedIndex == -1)
                return;

            string path = myListBox.Items[selectedIndex].ToString();

            try
            {
                Process.Start(path);
            }
            catch (NotSupportedException e)
            {
                AppMessage.ShowErrorMessage(e.Message);
            }
            catch (Exception e)
            {
                AppMessage.ShowErrorMessage(e.Message);
            }
        }

        /// <summary>
        /// Builds the same '\n'-joined text as ExternalLink.ToString, reading from the list box
        /// items.
        /// </summary>
        private void GenerateExternalLinkValue()
        {
            string s = "";
            int count = myListBox.Items.Count;
            for (int i = 0; i < count; i++)
            {
                s += myListBox.Items[i].ToString();
                if (i != count - 1)
                {
                    s += "\n";
                }
            }

            if (s.Length == 0)
            {
                myRow[myField] = DBNull.Value;
                return;
            }
            myRow[myField] = s;
        }
    }
}
