// Stand-in for FAXCOMEXLib FaxDocument: a fax to send. This host has no Windows Fax Services, so
// Submit records the fax (Submitted) and then refuses it with the COMException a host without
// the fax service gives; nothing is ever dialled or sent.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FAXCOMEXLib
{
    public class FaxDocument
    {
        /// <summary>HRESULT of a refused submission: the fax service is not installed or not running.</summary>
        public const int FaxServiceUnavailable = unchecked((int)0x800706BA);

        private static readonly List<FaxDocument> mySubmitted = new List<FaxDocument>();
        private readonly FaxRecipients myRecipients = new FaxRecipients();

        public FaxDocument()
        {
            DocumentName = "";
            Subject = "";
            Body = "";
            Priority = FAX_PRIORITY_TYPE_ENUM.fptNORMAL;
            ReceiptType = FAX_RECEIPT_TYPE_ENUM.frtNONE;
        }

        public FaxRecipients Recipients
        {
            get { return myRecipients; }
        }

        public string DocumentName { get; set; }

        public string Subject { get; set; }

        /// <summary>Path of the file that is faxed.</summary>
        public string Body { get; set; }

        public FAX_PRIORITY_TYPE_ENUM Priority { get; set; }

        public FAX_RECEIPT_TYPE_ENUM ReceiptType { get; set; }

        public bool AttachFaxToReceipt { get; set; }

        /// <summary>Server the last Submit was given ("" for the local fax server).</summary>
        public string SubmittedToServer { get; private set; }

        /// <summary>Every fax handed to Submit in this process, in order (all of them refused).</summary>
        public static IList<FaxDocument> Submitted
        {
            get
            {
                lock (mySubmitted)
                {
                    return mySubmitted.ToArray();
                }
            }
        }

        /// <summary>
        /// Records the fax and refuses it: throws COMException (FaxServiceUnavailable), as the COM
        /// library does on a host whose fax service cannot be reached.
        /// </summary>
        public object Submit(string bstrFaxServerName)
        {
            SubmittedToServer = bstrFaxServerName ?? "";
            lock (mySubmitted)
            {
                mySubmitted.Add(this);
            }
            throw new COMException("Windows Fax Services are not available on this host; the fax was not sent.", FaxServiceUnavailable);
        }
    }
}
