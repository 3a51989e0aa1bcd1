// Stand-in for the XtractPro.Files wrapper of the Windows shell call ShellExecuteEx, which the
// program uses only with the "properties" verb (the shell's Properties dialog of a file or a
// folder). Here that dialog is a plain message box with the name, place, size and dates.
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
            FileSystemInfo FI;
            string Folder;
            long Size = 0;
            if (Directory.Exists(info.lpFile))
            {
                // A folder's size is that of all the files below it, as the shell counts it.
                DirectoryInfo DI = new DirectoryInfo(info.lpFile);
                foreach (FileInfo F in DI.GetFiles("*", SearchOption.AllDirectories))
                    Size += F.Length;
                FI = DI;
                Folder = DI.Parent == null ? "" : DI.Parent.FullName;
            }
            else
            {
                FileInfo F = new FileInfo(info.lpFile);
                Size = F.Length;
                FI = F;
                Folder = F.DirectoryName;
            }
            MessageBox.Show(
                "Name: " + FI.Name + "\n" +
                "Folder: " + Folder + "\n" +
                "Size: " + Size.ToString("N0") + " bytes\n" +
                "Created: " + FI.CreationTime + "\n" +
                "Modified: " + FI.LastWriteTime + "\n" +
                "Accessed: " + FI.LastAccessTime,
                FI.Name + " Properties");
            return true;
        }
    }
}
