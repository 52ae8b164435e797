using System;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using CYDETOR.TelroNex.Report;
using Xunit;

namespace Tests.SendMailByMAPI
{
    /// <summary>
    /// SendMailByMAPI as its caller starts it: the caller leaves an EmailData in a named memory-mapped
    /// file and passes the name. Mono shares named mappings only within one process, so Main runs in
    /// this one. The MAPI stand-in (stubs/MAPI) records each message in MAPI_OUTBOX.
    /// </summary>
    public class SendMailByMAPITests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "mapi-" + Guid.NewGuid().ToString("N"));

        public SendMailByMAPITests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("MAPI_OUTBOX", Path.Combine(folder, "outbox"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MAPI_OUTBOX", null);
            Directory.Delete(folder, true);
        }

        private static int Main(params string[] args)
        {
            var main = Type.GetType("SendMailByMAPI.Program, SendMailByMAPI", true).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            return (int)main.Invoke(null, new object[] { args });
        }

        /// <summary>Does the caller's part: data (an EmailData, or raw XML text) into a new mapping, then Main with its name.</summary>
        private static int Send(object data)
        {
            string name = "mail-" + Guid.NewGuid().ToString("N");
            using (var map = MemoryMappedFile.CreateNew(name, 1 << 16))
            {
                using (var view = map.CreateViewStream())
                {
                    if (data is string xml)
                        view.Write(Encoding.UTF8.GetBytes(xml), 0, Encoding.UTF8.GetByteCount(xml));
                    else
                        new XmlSerializer(typeof(EmailData)).Serialize(view, data);
                }
                return Main(name);
            }
        }

        private string[] Sent()
        {
            string outbox = Environment.GetEnvironmentVariable("MAPI_OUTBOX");
            return Directory.Exists(outbox) ? Directory.GetFiles(outbox).Select(File.ReadAllText).ToArray() : new string[0];
        }

        private string Attachment(string name)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, "content of " + name);
            return path;
        }

        private EmailData Mail(params PathAndFileNameEntity[] attachments)
        {
            var data = new EmailData(new EmailAndFaxInfo { Email = "ann@example.com; bob@example.com,, ", CCEmail = "carl@example.com;", Subject = "Invoice IV-1001", EmailBody = "Dear Ann,\nthe invoice is attached." });
            data.PathNameEntities = attachments;
            return data;
        }

        [Fact]
        public void SendsTheMailItsCallerLeftWithRecipientsCopiesSubjectBodyAndAttachments()
        {
            string invoice = Attachment("invoice.pdf"), terms = Attachment("terms.txt");
            Assert.Equal(0, Send(Mail(new PathAndFileNameEntity { Path = invoice, FileName = "IV-1001.pdf" }, new PathAndFileNameEntity { Path = terms, FileName = " " })));
            Assert.Equal("To: ann@example.com <ann@example.com>\nTo: bob@example.com <bob@example.com>\nCc: carl@example.com <carl@example.com>\nSubject: Invoice IV-1001\n"
                + "Attachment: IV-1001.pdf <" + invoice + ">\nAttachment: terms.txt <" + terms + ">\nDialog: yes\n\nDear Ann,\nthe invoice is attached.", Assert.Single(Sent()));
        }

        [Fact]
        public void ErrorPathsAnswerWithTheirExitCodesAndSendNothing()
        {
            Assert.Equal(-2, Main());                                        // no argument
            Assert.Equal(-1, Main("no-such-mapping"));                       // the caller left no mapping of that name
            Assert.Equal(-1, Send("<Invoice><Subject>x</Subject></Invoice>"));  // not an EmailData: the serializer throws
            Assert.Equal(1, Send("<EmailData xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:nil=\"true\" />")); // deserializes to no EmailData
            Assert.Equal(-1, Send(Mail(new PathAndFileNameEntity { Path = Path.Combine(folder, "missing.pdf") }))); // missing attachment
            Assert.Empty(Sent());
        }

        [Fact]
        public void AsItsOwnProcessItStartsButCannotSeeThisProcesssMapping()
        {
            string name = "mail-" + Guid.NewGuid().ToString("N");
            using (var map = MemoryMappedFile.CreateNew(name, 1 << 16))
            {
                Assert.Equal(254, Run(""));       // -2: no argument
                Assert.Equal(255, Run(name));     // -1: Mono keeps named mappings inside the process that made them
            }
        }

        private static int Run(string args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SendMailByMAPI.exe");
            using (var process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
