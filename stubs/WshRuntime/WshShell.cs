// Stand-in for the Windows Script Host's WshShell COM class: only CreateShortcut, which the login
// window calls. A shell link is a Windows desktop object; this machine has no Windows shell, so the
// shortcut it hands back refuses to save and the caller shows that message.
using System;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }

        private class WshShortcut : IWshShortcut
        {
            private readonly string myFullName;

            public WshShortcut(string fullName)
            {
                myFullName = fullName;
            }

            public string FullName { get { return myFullName; } }
            public string Arguments { get; set; }
            public string Description { get; set; }
            public string IconLocation { get; set; }
            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }

            public void Save()
            {
                throw new PlatformNotSupportedException("The Windows shell is not on this machine: the shortcut " + myFullName + " was not made.");
            }
        }
    }
}
