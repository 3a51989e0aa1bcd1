// Stand-in for the XtractPro.Files wrapper of the Windows shell call ShellExecuteEx, which the
// program uses only with the "properties" verb (the shell's file Properties dialog). Here that
// dialog is a plain message box with the file's name, folder, size and dates.
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace XtractPro.Files
{
    [StructLayout(LayoutKind.Sequential)]
    public class SHELLEXECUTEINFO
    {
        public int cbSize;
        public string lpVerb;
        public int fMask;
        public int nShow;
        public string lpFile;
    }

    public static class Win32
    {
        public static bool ShellExecuteEx(SHELLEXECUTEINFO info)
        {
            FileInfo FI = new FileInfo(info.lpFile);
            MessageBox.Show(
                "Name: " + FI.Name + "\n" +
                "Folder: " + FI.DirectoryName + "\n" +
                "Size: " + FI.Length.ToString("N0") + " bytes\n" +
                "Created: " + FI.CreationTime + "\n" +
                "Modified: " + FI.LastWriteTime + "\n" +
                "Accessed: " + FI.LastAccessTime,
                FI.Name + " Properties");
            return true;
        }
    }
}
