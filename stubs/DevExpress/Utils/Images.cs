// Stand-in for DevExpress Images: the image list of an ImageCollection, by index and by key name.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    public class Images : IEnumerable
    {
        private readonly List<Image> myList = new List<Image>();
        private readonly List<string> myKeys = new List<string>();

        /// <summary>The image at the index; null when the index is outside the list.</summary>
        public Image this[int index]
        {
            get { return index >= 0 && index < myList.Count ? myList[index] : null; }
        }

        /// <summary>The image given that key name; null when none has it.</summary>
        public Image this[string key]
        {
            get { int i = myKeys.IndexOf(key); return i < 0 ? null : myList[i]; }
        }

        public int Count
        {
            get { return myList.Count; }
        }

        public int Add(Image image)
        {
            myList.Add(image);
            myKeys.Add(null);
            return myList.Count - 1;
        }

        public void Clear()
        {
            myList.Clear();
            myKeys.Clear();
        }

        /// <summary>Names the image at the index (ignored outside the list).</summary>
        public void SetKeyName(int index, string name)
        {
            if (index >= 0 && index < myKeys.Count) myKeys[index] = name;
        }

        public IEnumerator GetEnumerator()
        {
            return myList.GetEnumerator();
        }
    }
}
