// Stand-in for the Windows Script Host's IWshShortcut COM interface: the members the login window sets.
namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string Arguments { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }
}
