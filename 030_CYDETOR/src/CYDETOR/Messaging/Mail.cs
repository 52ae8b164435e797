/*
 * Sends an email through Simple MAPI using the desktop's configured mail client. Callers collect
 * recipients and attachments in two lists and set the subject and body. Send then logs on and
 * copies those lists into unmanaged arrays of sequential structs. It passes a MapiMessage pointing
 * at them to MAPISendMail, logs off and frees the arrays. The nested classes mirror the native
 * MAPI structures field for field, so their field order and types must stay as they are.
 * CreateMessage rebuilds the message from the lists and strings on every send, so an instance can
 * be edited and sent again.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.IO;

namespace CYDETOR.Messaging
{
    public sealed class Mail
    {
        #region Class MapiMessage
        /// <summary>
        /// Passed by reference to MAPISendMail. Recips and Files point at unmanaged arrays built by
        /// AllocRecips and AllocFiles, with their lengths in RecipCount and FileCount. Under the
        /// default CharSet the string fields are marshalled as ANSI.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class MapiMessage
        {
            public int Reserved = new int();
            public string Subject;
            public string NoteText;
            public string MessageType;
            public string DateReceived;
            public string ConversationID;
            public int Flags = new int();
            public IntPtr Originator;
            public int RecipCount = new int();
            public IntPtr Recips;
            public int FileCount = new int();
            public IntPtr Files;
        } 
        #endregion



        #region Class MapiRecipDesc
        /// <summary>
        /// One element of the unmanaged recipient array. RecipClass holds MAPI_TO or MAPI_CC. No
        /// entry identifier is supplied (EIDSize 0, EntryID zero), so only Name and Address
        /// describe the recipient.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class MapiRecipDesc
        {
            public int Reserved = new int();
            public int RecipClass = new int();
            public string Name;
            public string Address;
            public int EIDSize = new int();
            public IntPtr EntryID;
        } 
        #endregion

        #region Class MapiFileDesc
        /// <summary>
        /// One element of the unmanaged attachment array: PathName is the file on disk and FileName
        /// the name shown for it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class MapiFileDesc
        {
            public int Reserved = new int();
            public int Flags = new int();
            public int Position = new int();
            public string PathName;
            public string FileName;
            public IntPtr FileType;
        } 
        #endregion



        /// <summary>
        /// Simple MAPI values: the two recipient classes, the logon flag that permits a logon
        /// prompt, the send flag that shows the compose dialog, and the code returned when the user
        /// cancels.
        /// </summary>
        private const int MAPI_TO           = 1;
        private const int MAPI_CC           = 2;
        private const int MAPI_LOGON_UI     = 0x00000001;
        private const int MAPI_DIALOG       = 0x00000008;
        private const int MAPI_E_USER_ABORT = 1;

        /// <summary>
        /// The recipient list holds MapiRecipDesc objects and the attachment list holds two-element
        /// string arrays {path, display name}. AllocRecips and AllocFiles cast elements back to
        /// these shapes.
        /// </summary>
        private ArrayList myRecipients  = new ArrayList();
        private ArrayList myAttachments = new ArrayList();
        private string mySubject, myBody;

        /// <summary>
        /// Tries a silent logon with the default profile first. Only if that returns a nonzero code
        /// does it retry with MAPI_LOGON_UI, which lets MAPI prompt the user. Returns true when
        /// either attempt returns 0.
        /// </summary>
        private static bool Logon(IntPtr hwnd, ref IntPtr session)
        {
            int error;
            error = NativeMethods.MAPILogon(hwnd, null, null, 0, 0, ref session);
            if (error != 0)
                error = NativeMethods.MAPILogon(hwnd, null, null, MAPI_LOGON_UI, 0, ref session);
            return (error == 0);
        }

        /// <summary>
        /// Closes the session only if one was opened, then zeroes the handle so a repeated call
        /// does nothing.
        /// </summary>
        private static void Logoff(IntPtr hwnd, ref IntPtr session)
        {
            if (session != IntPtr.Zero)
            {
                NativeMethods.MAPILogoff(session, hwnd, 0, 0);
                session = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Every call allocates new unmanaged arrays, which must be released with DisposeMessage
        /// after the send.
        /// </summary>
        private MapiMessage CreateMessage()
        {
            MapiMessage message  = new MapiMessage();
            message.Reserved     = 0;
            message.Subject      = mySubject;
            message.NoteText     = myBody;
            message.MessageType  = null;
            message.DateReceived = null;
            message.ConversationID = null;
            message.Flags        = 0;
            message.Originator   = IntPtr.Zero;
            // The out parameters write each count straight into the message, keeping every pointer
            // paired with its length.
            message.Recips       = AllocRecips(out message.RecipCount);
            message.Files        = AllocFiles(out message.FileCount);

            return message;
        }

        /// <summary>
        /// Copies each recipient into one contiguous AllocHGlobal block of count * size bytes. In a
        /// 32-bit process the struct is 24 bytes, so three recipients sit at offsets 0, 24 and 48.
        /// </summary>
        private IntPtr AllocRecips(out int count)
        {
            count = myRecipients.Count;
            // Nothing is allocated when the list is empty, and DisposeMessage skips a zero
            // pointer.
            if (count == 0)
                return IntPtr.Zero;

            Type recipType = typeof(MapiRecipDesc);
            int size = Marshal.SizeOf(recipType);
            IntPtr ptr = Marshal.AllocHGlobal(count * size);

            // Offsets are computed as Int64 so the stepping works for both 32-bit and 64-bit
            // pointers.
            long p = ptr.ToInt64();
            for (int i = 0; i < count; i++)
            {
                // fDeleteOld is false because freshly allocated memory holds no earlier strings to
                // free. StructureToPtr allocates native copies of Name and Address, which
                // DisposeMessage releases.
                Marshal.StructureToPtr(myRecipients[i], new IntPtr(p), false);
                p += size;
            }

            return ptr;
        }

        private IntPtr AllocFiles(out int count)
        {
            count = myAttachments.Count;
            if (count == 0)
                return IntPtr.Zero;

            Type fileType     = typeof(MapiFileDesc);
            int size          = Marshal.SizeOf(fileType);
            IntPtr ptr        = Marshal.AllocHGlobal(count * size);
            // One managed descriptor is reused for every element. Only the two strings change per
            // iteration, and each StructureToPtr writes an independent native copy.
            MapiFileDesc file = new MapiFileDesc();
            file.Reserved     = 0;
            // Position -1 tells MAPI not to place the attachment at a character position within
            // the body text.
            file.Position     = -1;
            file.Flags        = 0;
            file.FileType     = IntPtr.Zero;

            long p = ptr.ToInt64();
            for (int i = 0; i < count; i++)
            {
                // This is the element shape stored by AddAttachment: s[0] is the full path and
                // s[1] the display name.
                string[] s    = (string[])myAttachments[i];
                file.PathName = s[0];
                file.FileName = s[1];
                Marshal.StructureToPtr(file, new IntPtr(p), false);
                p += size;
            }

            return ptr;
        }

        /// <summary>
        /// Walks each array with the same stride used to build it. DestroyStructure frees the
        /// native strings created per element, then FreeHGlobal releases the block. This depends on
        /// RecipCount and FileCount still matching their arrays.
        /// </summary>
        private static void DisposeMessage(MapiMessage msg)
        {
            if (msg.Recips != IntPtr.Zero)
            {
                Type recipType = typeof(MapiRecipDesc);
                int size       = Marshal.SizeOf(recipType);
                long p = ((IntPtr)msg.Recips).ToInt64();
                for (int i = 0; i < msg.RecipCount; i++)
                {
                    Marshal.DestroyStructure(new IntPtr(p), recipType);
                    p += size;
                }
                Marshal.FreeHGlobal(msg.Recips);
            }
            if (msg.Files != IntPtr.Zero)
            {
                Type fileType = typeof(MapiFileDesc);
                int size      = Marshal.SizeOf(fileType);
                long p = ((IntPtr)msg.Files).ToInt64();
                for (int i = 0; i < msg.FileCount; i++)
                {
                    Marshal.DestroyStructure(new IntPtr(p), fileType);
                    p += size;
                }
                Marshal.FreeHGlobal(msg.Files);
            }
        }

        public void SetSubject(string subject)
        {
            this.mySubject = subject;
        }
        public void SetBody(string body)
        {
            this.myBody = body;
        }

        /// <summary>
        /// Both values are trimmed and must be non-empty, and cc selects MAPI_CC instead of
        /// MAPI_TO. The descriptor is only marshalled later, when Send runs.
        /// </summary>
        public void AddRecipient(string name, string address, bool cc)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            name = name.Trim();
            if (name.Length == 0)
                throw new ArgumentException("name is empty.", "name");
            if (address == null)
                throw new ArgumentNullException("address");
            address = address.Trim();
            if (address.Length == 0)
                throw new ArgumentException("address is empty.", "address");

            MapiRecipDesc recipient = new MapiRecipDesc();
            recipient.Reserved      = 0;
            recipient.RecipClass    = cc ? MAPI_CC : MAPI_TO;
            recipient.Name	    = name ;
            recipient.Address       = address ;
            recipient.EIDSize       = 0;
            recipient.EntryID       = IntPtr.Zero;
            myRecipients.Add(recipient);
        }

        public void ClearRecipients()
        {
            myRecipients.Clear();
        }

        /// <summary>
        /// The path must name an existing file at call time. A null or whitespace filename falls
        /// back to the last part of the path, so C:\tmp\r.pdf is shown as r.pdf.
        /// </summary>
        public void AddAttachment(string path, string filename)
        {
            if (path == null)
                throw new ArgumentNullException("path");
            if (!File.Exists(path))
                throw new ArgumentException("File: " + path + " not exist.");
            if (filename != null)
                filename = filename.Trim();
            if ((filename == null) || (filename.Length == 0))
                filename = Path.GetFileName(path);
            myAttachments.Add(new string[] { path, filename });
        }

        public void ClearAttachments()
        {
            myAttachments.Clear();
        }



        /// <summary>
        /// Sends with no owner window and without the compose dialog.
        /// </summary>
        public bool Send()
        {
            return this.Send(IntPtr.Zero, false);
        }

        /// <summary>
        /// Returns false without sending if logon fails. After MAPISendMail returns, the session is
        /// closed and the arrays freed whatever the result. Both 0 and a user cancel count as
        /// success, and any other code gives false.
        /// </summary>
        public bool Send(IntPtr hwnd, bool showDialog)
        {
            IntPtr session = IntPtr.Zero;
            if (!Logon(hwnd, ref session))
                return false;

            MapiMessage message = CreateMessage();
            int error = NativeMethods.MAPISendMail(session, hwnd, message,
                    showDialog ? MAPI_DIALOG : 0, 0);
            Logoff(hwnd, ref session);
            DisposeMessage(message);

            return ((error == 0) || (error == MAPI_E_USER_ABORT));
        }

        /// <summary>
        /// P/Invoke declarations for MAPI32.DLL. The private constructor prevents instances.
        /// </summary>
        private sealed class NativeMethods
        {
            [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
            internal static extern int MAPILogon(IntPtr hwnd, string profileName, string password,
                int flags, int reserved, ref IntPtr session);

            [DllImport("MAPI32.DLL")]
            internal static extern int MAPILogoff(IntPtr session, IntPtr hwnd, int flags, int reserved);

            [DllImport("MAPI32.DLL")]
            internal static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message,
                int flags, int reserved);

            private NativeMethods()
            {
            }
        }
    }
}
