/*
 * Declares a window-message handler delegate with a ref Handled flag, and modifier-key bit flags
 * that can be combined.
 */
using System.Windows.Forms;

namespace CodeProject.Win32
{
    public delegate void MessageEventHandler(object Sender, ref Message msg, ref bool Handled);

    public enum Modifiers
    {
        MOD_ALT = 1,
        MOD_CONTROL = 2,
        MOD_SHIFT = 4,
        MOD_WIN = 8
    }
}
