using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Setup
{
    /// <summary>
    /// One setup run against the Windows Installer stand-in (stubs/WindowsInstaller): its own
    /// installed-products record (MSI_RECORD) and folder, msiexec on PATH or not, and each message
    /// box answered in turn, its text kept.
    /// </summary>
    internal sealed class MsiRun : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "msirun-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Messages = new List<string>();
        private readonly string record, path = Environment.GetEnvironmentVariable("PATH");

        public MsiRun(bool msiexecOnPath = true)
        {
            Directory.CreateDirectory(Folder);
            record = Path.Combine(Folder, "products");
            Environment.SetEnvironmentVariable("MSI_RECORD", record);
            var dirs = path.Split(':').Where(d => !File.Exists(Path.Combine(d, "msiexec")));
            if (msiexecOnPath)
                dirs = new[] { StandIn() }.Concat(dirs);
            Environment.SetEnvironmentVariable("PATH", string.Join(":", dirs));
        }

        private static string StandIn()
        {
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "stubs/WindowsInstaller/msiexec")))
                    return Path.Combine(d.FullName, "stubs/WindowsInstaller");
            throw new FileNotFoundException("stubs/WindowsInstaller/msiexec");
        }

        /// <summary>Records product as installed at version, as an earlier install would have.</summary>
        public void Installed(string product, string version)
        {
            File.AppendAllText(record, "{" + product + "}=" + version + "\n");
        }

        /// <summary>Version recorded for product, or null when it is not installed.</summary>
        public string Version(string product)
        {
            var prefix = "{" + product + "}=";
            return File.Exists(record) ? File.ReadAllLines(record).Where(l => l.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).Select(l => l.Substring(prefix.Length)).SingleOrDefault() : null;
        }

        /// <summary>Runs setup on this thread; each message box gets the next answer (OK once they run out).</summary>
        public T Answer<T>(Func<T> setup, params DialogResult[] answers)
        {
            var queue = new Queue<DialogResult>(answers);
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in new ArrayList(Application.OpenForms))
                    {
                        // Mono's MessageBox form keeps its text in this field.
                        var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text == null || !box.Visible)
                            continue;
                        Messages.Add((string)text.GetValue(box));
                        box.DialogResult = queue.Count > 0 ? queue.Dequeue() : DialogResult.OK;
                    }
                };
                timer.Start();
                return setup();
            }
        }

        public void Answer(Action setup, params DialogResult[] answers)
        {
            Answer(() => { setup(); return 0; }, answers);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", path);
            Environment.SetEnvironmentVariable("MSI_RECORD", null);
            Directory.Delete(Folder, true);
        }
    }
}
