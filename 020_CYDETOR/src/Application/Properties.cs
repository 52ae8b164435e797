using System.Drawing;

namespace CYDETOR.Application
{
    /// <summary>
    /// Application-wide properties set by the program's start: the icon every form shows.
    /// </summary>
    public static class Properties
    {
        public static Icon Icon;
    }
}
