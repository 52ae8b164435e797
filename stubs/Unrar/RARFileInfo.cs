// Stand-in for Schematrix RARFileInfo: the header of the file an Unrar stands on (its name).
namespace Schematrix
{
    public class RARFileInfo
    {
        public string FileName { get; set; }
    }
}
