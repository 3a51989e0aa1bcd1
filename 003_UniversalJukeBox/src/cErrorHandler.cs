using System;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    /// <summary>
    /// Shows an error to the user, naming where it came from.
    /// </summary>
    public static class cErrorHandler
    {
        public static void ShowError(Exception Ex, string Source)
        {
            MessageBox.Show(Ex.Message, "Error in " + Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowError(Exception Ex, string Source, string ExtraText)
        {
            MessageBox.Show(Ex.Message + "\n" + ExtraText, "Error in " + Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
