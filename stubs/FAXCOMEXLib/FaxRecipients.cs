// Stand-in for FAXCOMEXLib FaxRecipients: the recipient list of a FaxDocument (Add and Count, as the suite calls them).
using System.Collections;
using System.Collections.Generic;

namespace FAXCOMEXLib
{
    public class FaxRecipients : IEnumerable
    {
        private readonly List<FaxRecipient> myItems = new List<FaxRecipient>();

        internal FaxRecipients()
        {
        }

        public FaxRecipient Add(string bstrFaxNumber, string bstrRecipientName)
        {
            FaxRecipient recipient = new FaxRecipient(bstrFaxNumber, bstrRecipientName);
            myItems.Add(recipient);
            return recipient;
        }

        public int Count
        {
            get { return myItems.Count; }
        }

        /// <summary>One-based, as the COM collection.</summary>
        public FaxRecipient this[int lIndex]
        {
            get { return myItems[lIndex - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return myItems.GetEnumerator();
        }
    }
}
