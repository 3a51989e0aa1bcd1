/*
 * Exports radio stations: the user ticks stations in frmRadioImportExport and chooses a .ujr file,
 * and only the ticked stations are written through cRadioHelper. Cancelling either dialog writes
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    public partial class frmMain
    {
        private void exportRadioStationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmRadioImportExport frmRIE = new frmRadioImportExport();
            frmRIE.Text = "Export Radio Stations";
            frmRIE.cmdOK.Text = "Export";
            frmRIE.RadioStations = _RadioStations;
            frmRIE.ShowDialog(this);
            if (frmRIE.DialogResult == DialogResult.OK)
            {
                List<cRadioStation> SelectedStations = new List<cRadioStation>();
                // Checked is read index by index against frmRIE.RadioStations, so a tick at
                // position i selects station i.
                for (int i = 0; i < frmRIE.Checked.Length; i++)
                {
                    if (frmRIE.Checked[i])
                    {
                        SelectedStations.Add(frmRIE.RadioStations[i]);
                    }
                }

                // OverwritePrompt makes the save dialog ask before replacing an existing file.
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.Filter = "Radio Stations|*.ujr";
                saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // If the save dialog is cancelled, the method returns early, after disposing
                // frmRIE.
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    frmRIE.Dispose();
                    return;
                }

                cRadioHelper.SaveRadioStations(SelectedStations, saveFileDialog1.FileName);
            }
            frmRIE.Dispose();
        }
    }
}
