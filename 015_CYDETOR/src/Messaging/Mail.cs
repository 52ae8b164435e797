/*
 * Wraps Simple MAPI so a caller can collect a subject, body, recipients and attachment files and
 * hand them to the system mail client in one Send call. The setters and Add methods only fill
 * managed fields and lists, and nothing native is touched until Send. Send logs on, copies the
 * collected data into unmanaged arrays through CreateMessage, calls MAPISendMail, logs off and
 * then frees those arrays with DisposeMessage. The private classes mirror native structures, so
 * their field order is part of the contract with MAPI32.DLL.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;

namespace CYDETOR.Messaging
{
    /// <summary>
    /// Mail , A simple class that wrapper Simple MAPI
    /// </summary>
    public sealed class Mail
    {
        /// <summary>
        /// MAPI_TO and MAPI_CC are the recipient class values that AddRecipient writes into
        /// MapiRecipDesc.RecipClass.
        /// </summary>
        private const int MAPI_TO = 1;
        private const int MAPI_CC = 2;
        private const int MAPI_LOGON_UI = 0x0001;
        private const int MAPI_DIALOG = 0x0008;
        /// <summary>
        /// Send treats this return code as success, so a user cancelling the mail dialog still
        /// yields true.
        /// </summary>
        private const int MAPI_E_USER_ABORT = 1;

        /// <summary>
        /// Holds the P/Invoke declarations, and the private constructor keeps it from being
        /// instantiated.
        /// </summary>
        private sealed class NativeMethods
        {
            private NativeMethods()
            {
            }

            [DllImport ("MAPI32.DLL", CharSet = CharSet.Ansi)]
            internal static extern int MAPILogon(IntPtr hwnd, /* Handle to the parent window, if any */
                                                 string profileName,    /* Profile name or NULL */
                                                 string password,  /* Password or NULL */
                                                 int flags,           /* Set to 1 to display logon dialog */
                                                 int reserv,          /* Reserved */
                                                 ref IntPtr session); /* MAPI session handle returned */

            [DllImport ("MAPI32.DLL")]
            internal static extern int MAPILogoff(IntPtr session,  /* an open MAPI session handle */
                                                  IntPtr hwnd,     /* Handle to the parent window, if any */
                                                  int flags,  /* Reserved, set to 0 */
                                                  int reserved); /* Reserved, set to 0 */

            /// <summary>
            /// MapiMessage is a class, so it is marshaled as a pointer to a sequential native
            /// structure; its Recips and Files pointers must already point to unmanaged arrays
            /// built by AllocRecips and AllocFiles.
            /// </summary>
            [DllImport ("MAPI32.DLL")]
            internal static extern int MAPISendMail(IntPtr session,  /* An open MAPI session */
                                                    IntPtr hwnd, /* Handle to the parent window, if any */
                                                    MapiMessage message,
                                                    int flags,
                                                    int reserved); /* Reserved, must be 0 */
        }

        /// <summary>
        /// Recipients are stored as ready-made MapiRecipDesc objects, and attachments as
        /// two-element string arrays of path and display name that AllocFiles reads back by index.
        /// </summary>
        private ArrayList myRecipients = new System.Collections.ArrayList();
        private ArrayList myAttachments = new System.Collections.ArrayList();
        private string mySubject;
        private string myBody;

        /// <summary>
        /// Field order and types follow the native message layout one for one, so reordering or
        /// retyping any member shifts the offsets MAPI reads; strings marshal as ANSI, the
        /// StructLayout default.
        /// </summary>
        [StructLayout (LayoutKind.Sequential)]
        private class MapiMessage
        {
            public int Reserved;
            public string Subject;
            public string NoteText;
            public string MessageType;
            public string DateReceived;
            public string ConversationID;
            public int Flags;
            public IntPtr Originator;
            public int RecipCount;
            public IntPtr Recips;
            public int FileCount;
            public IntPtr Files;
        } /* MapiMessage */

        [StructLayout (LayoutKind.Sequential)]
        private class MapiRecipDesc
        {
            public int Reserved;
            public int RecipClass;
            public string Name;
            public string Address;
            public int EIDSize;
            public IntPtr EntryID;
        }/* MapiRecipDesc */

        [StructLayout (LayoutKind.Sequential)]
        private class MapiFileDesc
        {
            public int Reserved;
            public int Flags;
            public int Position;
            public string PathName;
            public string FileName;
            public IntPtr FileType;
        }

        /// <summary>
        /// Tries a silent logon with the default profile first and shows the logon UI only if that
        /// fails; returns true when either attempt returns 0, leaving the handle in session.
        /// </summary>
        private static bool Logon (IntPtr hwnd, ref IntPtr session)
        {
            int nError = NativeMethods.MAPILogon (hwnd, null, null, 0, 0, ref session);
            if (nError != 0)
                nError = NativeMethods.MAPILogon (hwnd, null, null, MAPI_LOGON_UI, 0, ref session);

            return nError == 0;
        }

        /// <summary>
        /// Does nothing when session is zero, and zeroes it after logging off so a repeated call
        /// cannot log off the same handle twice.
        /// </summary>
        private static void Logoff (IntPtr hwnd, ref IntPtr session)
        {
            if (session != IntPtr.Zero)
            {
                NativeMethods.MAPILogoff (session, hwnd, 0, 0);
                session = IntPtr.Zero;
            }
        }

        /// <summary>
        /// The unmanaged memory allocated here is owned by the returned object until DisposeMessage
        /// releases it.
        /// </summary>
        private MapiMessage CreateMessage()
        {
            MapiMessage msg = new MapiMessage();
            msg.Reserved = 0;
            msg.Subject = mySubject;
            msg.NoteText = myBody;
            msg.MessageType = null;
            msg.DateReceived = null;
            msg.ConversationID = null;
            msg.Flags = 0;
            msg.Originator = IntPtr.Zero;
            // The out parameters keep RecipCount and FileCount in step with their pointers; an
            // empty list gives a zero pointer and a count of 0.
            msg.Recips = AllocRecips (out msg.RecipCount);
            msg.Files = AllocFiles (out msg.FileCount);
            return msg;
        }

        public void SetSubject (string subject)
        {
            mySubject = subject;
        }

        public void SetBody (string body)
        {
            myBody = body;
        }

        /// <summary>
        /// Name and address are trimmed and must be non-empty afterwards, otherwise an argument
        /// exception is thrown before anything is added; duplicate recipients are not checked.
        /// </summary>
        public void AddRecipient (string name, string address, bool cc)
        {
            if (name == null)
                throw new ArgumentNullException ("name");

            name = name.Trim();
            if (name.Length == 0)
                throw new ArgumentException ("name is empty.", "name");

            if (address == null)
                throw new ArgumentNullException ("address");

            address = address.Trim();
            if (address.Length == 0)
                throw new ArgumentException ("address is empty.", "address");

            MapiRecipDesc recipient = new MapiRecipDesc();
            recipient.Reserved = 0;
            recipient.RecipClass = cc ? MAPI_CC : MAPI_TO;
            recipient.Name = name;
            recipient.Address = address;
            recipient.EIDSize = 0;
            recipient.EntryID = IntPtr.Zero;
            myRecipients.Add (recipient);
        }

        public void ClearRecipients()
        {
            myRecipients.Clear();
        }

        /// <summary>
        /// The file must exist when it is added, not only when sending; a null or blank filename
        /// falls back to the file name part of path, so C:\data\report.pdf is shown as report.pdf.
        /// </summary>
        public void AddAttachment (string path, string filename)
        {
            if (path == null)
                throw new ArgumentNullException ("path");

            if (!File.Exists (path))
                throw new ArgumentException ("File: " + path + " not exist.");

            if (filename != null)
                filename = filename.Trim();

            if (filename == null || filename.Length == 0)
                filename = Path.GetFileName (path);

            myAttachments.Add (new string[] {path, filename});
        }

        public void ClearAttachments()
        {
            myAttachments.Clear();
        }

        /// <summary>
        /// Lays recipients out contiguously in one HGlobal block: with 3 recipients and structure
        /// size s the block is 3*s bytes and recipient i starts at offset i*s.
        /// </summary>
        private IntPtr AllocRecips (out int count)
        {
            count = myRecipients.Count;
            if (count == 0)
                return IntPtr.Zero;

            int recipSize = Marshal.SizeOf (typeof (MapiRecipDesc));
            IntPtr recipsPtr = Marshal.AllocHGlobal (count * recipSize);
            long p = recipsPtr.ToInt64();
            for (int i = 0; i < count; i++)
            {
                // fDeleteOld is false because the block is fresh; the marshaled string copies made
                // here are released later by DestroyStructure in DisposeMessage.
                Marshal.StructureToPtr (myRecipients[i], new IntPtr (p), false);
                p += recipSize;
            }
            return recipsPtr;
        }

        /// <summary>
        /// One MapiFileDesc instance is reused, so only PathName and FileName change per attachment
        /// while Reserved, Position, Flags and FileType stay the same for every entry.
        /// </summary>
        private IntPtr AllocFiles (out int count)
        {
            count = myAttachments.Count;
            if (count == 0)
                return IntPtr.Zero;

            int fileSize = Marshal.SizeOf (typeof (MapiFileDesc));
            IntPtr filesPtr = Marshal.AllocHGlobal (count * fileSize);
            MapiFileDesc file = new MapiFileDesc();
            file.Reserved = 0;
            file.Position = -1;
            file.Flags = 0;
            file.FileType = IntPtr.Zero;
            long p = filesPtr.ToInt64();
            for (int i = 0; i < count; i++)
            {
                string[] filenames = (string[])myAttachments[i];
                file.PathName = filenames[0];
                file.FileName = filenames[1];
                Marshal.StructureToPtr (file, new IntPtr (p), false);
                p += fileSize;
            }
            return filesPtr;
        }

        /// <summary>
        /// Walks each array with the stride used to build it, destroying each structure to free its
        /// marshaled strings before freeing the block; a zero pointer skips that array.
        /// </summary>
        private static void DisposeMessage (MapiMessage msg)
        {
            if (msg.Recips != IntPtr.Zero)
            {
                Type t = typeof (MapiRecipDesc);
                int recipSize = Marshal.SizeOf (t);

                long p = ((IntPtr)msg.Recips).ToInt64();
                for (int i = 0; i < msg.RecipCount; i++)
                {
                    Marshal.DestroyStructure (new IntPtr (p), t);
                    p += recipSize;
                }
                Marshal.FreeHGlobal (msg.Recips);
            }

            if (msg.Files != IntPtr.Zero)
            {
                Type t = typeof (MapiFileDesc);
                int fileSize = Marshal.SizeOf (t);

                long p = ((IntPtr)msg.Files).ToInt64();
                for (int i = 0; i < msg.FileCount; i++)
                {
                    Marshal.DestroyStructure (new IntPtr (p), t);
                    p += fileSize;
                }
                Marshal.FreeHGlobal (msg.Files);
            }
        }

        public bool Send()
        {
            return Send (IntPtr.Zero, false);
        }
        
        /// <summary>
        /// Logoff and DisposeMessage run only after MAPISendMail has returned, so the arrays stay
        /// valid for the whole call; a failed logon returns false without allocating anything.
        /// </summary>
        public bool Send (IntPtr hwnd, bool showDialog)
        {
            IntPtr session = IntPtr.Zero;
            if (Logon (hwnd, ref session))
            {
                MapiMessage msg = CreateMessage();
                int n = NativeMethods.MAPISendMail (session, hwnd, msg, showDialog ? MAPI_DIALOG : 0, 0);

                Logoff (hwnd, ref session);
                DisposeMessage (msg);

                // Only 0 and MAPI_E_USER_ABORT count as success; any other MAPI code gives false.
                return (n == 0 || n == MAPI_E_USER_ABORT);
            }
            else
                return false;
        }

    }/* Mail */
}
