/*
 * Receives size changes of the position panel and does nothing with them.
 */
using System;

namespace Universal_JukeBox
{
    public partial class frmMain
    {

        private void PosPanel_SizeChanged(object sender, EventArgs e)
        {
        }

    }
}
