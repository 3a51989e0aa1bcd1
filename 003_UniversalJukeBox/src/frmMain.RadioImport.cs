/*
 * Imports radio stations from a .ujr file: the file's stations are shown for ticking, and each
 * ticked one is appended to _RadioStations, renamed when its name is already taken. Cancelling
 * either dialog adds nothing.
 */
using System;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    public partial class frmMain
    {
        private void importRadioStationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileDialog FD = new OpenFileDialog();
            FD.Filter = "Radio Stations|*.ujr";
            FD.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (FD.ShowDialog() != DialogResult.OK)
            {
                FD.Dispose();
                return;
            }
            frmRadioImportExport frmRIE = new frmRadioImportExport();
            frmRIE.Text = "Import Radio Stations";
            frmRIE.cmdOK.Text = "Import";
            frmRIE.RadioStations = cRadioHelper.LoadRadioStations(FD.FileName);
            FD.Dispose();
            frmRIE.ShowDialog(this);
            if (frmRIE.DialogResult == DialogResult.OK)
            {
                int Found;
                // Checked and frmRIE.RadioStations are matched by index.
                for (int i = 0; i < frmRIE.Checked.Length; i++)
                {
                    Found = 0;
                    if (frmRIE.Checked[i])
                    {
                        for (int j = 0; j < _RadioStations.Count; j++)
                        {
                            // Names are compared case-insensitively and every match is counted, so
                            // importing "Jazz" when "Jazz" and "JAZZ" exist gives "Jazz (2)".
                            if (_RadioStations[j].StationName.ToLower() == frmRIE.RadioStations[i].StationName.ToLower())
                            {
                                Found +=1;
                            }
                        }
                        if (Found > 0)
                        {
                            frmRIE.RadioStations[i].StationName = frmRIE.RadioStations[i].StationName + " (" + Found.ToString() + ")";
                        }
                        _RadioStations.Add(frmRIE.RadioStations[i]);
                    }
                }
            }
            frmRIE.Dispose();
        }
    }
}
