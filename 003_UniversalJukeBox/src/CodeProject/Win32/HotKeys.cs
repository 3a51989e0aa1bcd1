/*
 * Declares P/Invoke signatures for Win32 calls. User32 registers and unregisters system-wide hot
 * keys against a window handle and id. Kernel32 adds and deletes global atoms and locks and
 * unlocks global memory handles.
 */
using System;
using System.Runtime.InteropServices; 
using System.Windows.Forms; 

namespace CodeProject.Win32
{
    public class User32
    {
        [DllImport("user32.dll")] 
            public static extern bool RegisterHotKey( IntPtr hWnd, int id, int fsModifiers, int vlc);

        [DllImport("user32.dll")] 
            public static extern bool UnregisterHotKey( IntPtr hWnd,int id);

    }//User32
   public class Kernel32
    {
        [DllImport("kernel32.dll")] public static extern int GlobalAddAtom ( string Name );
        [DllImport("kernel32.dll")] public static extern int GlobalDeleteAtom( int atom );
        [DllImport("kernel32.dll")] public static extern IntPtr GlobalLock( IntPtr hMem );
        [DllImport("kernel32.dll")] public static extern bool GlobalUnlock( IntPtr hMem );
    }
}
