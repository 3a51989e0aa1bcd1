// Stand-in for the program's own Windows API calls (user32 DestroyIcon, kernel32
// GetShortPathName). Mono's icons hold no Windows handle and this file system has no 8.3 names.
using System.Runtime.InteropServices;

namespace Universal_JukeBox
{
    public static class Win32Native
    {
        /// <summary>
        /// Nothing to free: the icon's memory goes with the Icon object.
        /// </summary>
        public static bool DestroyIcon(HandleRef hIcon)
        {
            return true;
        }

        /// <summary>
        /// There are no short names here, so the path is its own short name.
        /// </summary>
        public static string GetShortFileName(string path)
        {
            return path;
        }
    }
}
