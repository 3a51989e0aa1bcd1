using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Lists RadioStations with a tick each (all ticked at first). On cmdOK, Checked[i] tells
    /// whether RadioStations[i] was ticked and the dialog closes with OK.
    /// </summary>
    public partial class frmRadioImportExport : System.Windows.Forms.Form
    {
        public List<cRadioStation> RadioStations = new List<cRadioStation>();
        public bool[] Checked = new bool[0];
        public frmRadioImportExport()
        {
            InitializeComponent();
        }
        private void frmRadioImportExport_Load(object sender, EventArgs e)
        {
            // LoadRadioStations gives null for a file it cannot read (it has reported the error).
            if (RadioStations == null)
            {
                Close();
                return;
            }
            lstStations.Items.Clear();
            for (int i = 0; i < RadioStations.Count; i++)
            {
                lstStations.Items.Add(RadioStations[i].StationName, true);
            }
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            Checked = new bool[RadioStations.Count];
            for (int i = 0; i < RadioStations.Count; i++)
            {
                Checked[i] = lstStations.GetItemChecked(i);
            }
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
