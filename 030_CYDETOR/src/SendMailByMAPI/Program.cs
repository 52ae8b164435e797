/*
 * Reads an EmailData XML document from a named memory-mapped file and sends it through MAPI with
 * the compose dialog shown. The mapping name arrives as the first argument, and the mapping must
 * already exist when this process opens it. The exit code reports the outcome: 0 when sent or
 * cancelled, 2 when logon or send fails, and 1 when the result is not EmailData. It returns -1 for
 * any exception and -2 when no argument is given.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using CYDETOR.TelroNex.Report;
using CYDETOR.Messaging;

namespace SendMailByMAPI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        /// -1 = An exception occurred.
        /// 2 = Email not sent (logon or send failed).
        /// 1 = Cannot Deserialize
        /// -2 = No CommandLine Parameter        
        /// 0 = Successfully Sent Email with MAPI (or the user closed the dialog).
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length > 0)
            {
                string memoryMappedFileName = args[0];
                try
                {
                    // OpenExisting throws if no mapping with this name exists, which ends in exit
                    // code -1.
                    using (System.IO.MemoryMappedFiles.MemoryMappedFile memoryMappedFile = System.IO.MemoryMappedFiles.MemoryMappedFile.OpenExisting(memoryMappedFileName))
                    {
                        // The view starts at offset 0 and spans the mapping, so the XML document
                        // must begin at the start of the mapped memory.
                        using (System.IO.MemoryMappedFiles.MemoryMappedViewStream viewStream = memoryMappedFile.CreateViewStream())
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(EmailData));
                            object output = serializer.Deserialize(viewStream);
                            if (output is EmailData)
                            {
                                EmailData data = (EmailData)output;
                                Mail mail = new Mail();

                                if (data.EmailAndFaxInfo.Email != null)
                                {
                                    // Addresses may be separated by commas or semicolons, and
                                    // blank pieces from doubled or trailing separators are
                                    // skipped. For example, "a@x; ;b@x," yields two recipients.
                                    // Each address is also used as its display name.
                                    foreach (string emailField in data.EmailAndFaxInfo.Email.Split(',', ';'))
                                    {
                                        string email = emailField.Trim();
                                        if (email.Length > 0)
                                            mail.AddRecipient(email, email, false);
                                    }
                                }
                                if (data.EmailAndFaxInfo.CCEmail != null)
                                {
                                    foreach (string emailField in data.EmailAndFaxInfo.CCEmail.Split(',', ';'))
                                    {
                                        string email = emailField.Trim();
                                        if (email.Length > 0)
                                            mail.AddRecipient(email, email, true);
                                    }
                                }
                                // Every path must exist when added, otherwise AddAttachment throws
                                // and the catch returns -1 before anything is sent.
                                for (int i = 0; i < data.PathNameEntities.Length; i++)
                                {
                                    PathAndFileNameEntity pathAndFileName = data.PathNameEntities[i];
                                    mail.AddAttachment(pathAndFileName.Path, pathAndFileName.FileName);
                                }
                                mail.SetSubject(data.EmailAndFaxInfo.Subject);
                                mail.SetBody(data.EmailAndFaxInfo.EmailBody);
                                // Shows the MAPI compose dialog with no owner window. A user
                                // cancel is reported as success by Mail.Send and so also returns
                                // 0.
                                if (mail.Send(IntPtr.Zero, true))
                                    return 0; // Send Sucessfully
                                else
                                    return 2; // Send Failed                     
                            }
                            else
                                return 1; // Deserialize Fail
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure ends here, including malformed XML, a missing attachment file or
                    // an empty recipient.
                    return -1; // Exception Occurred
                }
            }
            // No CommandLine Paramater
            return -2;
        }
    }
}
