/*
 * Lets the user edit a list of radio stations that the caller supplies in RadioStations. Each
 * station's name, genres, include or exclude words, year patterns and logo are edited in place on
 * the cRadioStation objects. The combo box, the word list and the year list mirror RadioStations,
 * NoWords and Years index for index, so every add, edit and remove changes both sides at the same
 * position. Two flags, _Loading and _cmbLoad, keep lstGenres_ItemChecked from rewriting a
 * station's genre list while the code itself sets check boxes. Check Count asks the owning
 * frmMain's Con, through cFileSystem, how many tracks the selected station matches.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Data;

namespace Universal_JukeBox
{
    public partial class frmRadioSchemes : Form
    {
        /// <summary>
        /// Stays true until Load has filled lstGenres, so ItemChecked events raised while genre
        /// items are added change nothing.
        /// </summary>
        private bool _Loading = true;
        /// <summary>
        /// Starts in the user's Pictures folder and then follows the folder of the last logo file
        /// picked.
        /// </summary>
        private string _LastRadioIconPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        private cFileSystem _FS = new cFileSystem();

        public frmRadioSchemes()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// True while code, not the user, changes genre check boxes. Without it, the first check
        /// change made while switching stations would clear the new station's Genres and rebuild it
        /// from boxes that still show the old station.
        /// </summary>
        private bool _cmbLoad = false;

        private void cmbRadioStations_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Removing the selected station leaves no selection for a moment, and nothing to show.
            if (cmbRadioStations.SelectedIndex < 0)
                return;

            _cmbLoad = true;
            for (int i = 0; i < lstGenres.Items.Count; i++)
            {
                // A genre is checked when the station's Genres holds its exact text. Genres that
                // are not among the listed items stay in the station and still appear in
                // lstSelGenres.
                lstGenres.Items[i].Checked = (RadioStations[cmbRadioStations.SelectedIndex].Genres.IndexOf(lstGenres.Items[i].Text) > -1);
            }
            lstNoWords.Items.Clear();
            for (int i = 0; i < RadioStations[cmbRadioStations.SelectedIndex].NoWords.Count; i++)
            {
                lstNoWords.Items.Add(RadioStations[cmbRadioStations.SelectedIndex].NoWords[i]);
            }
            lstYear.Items.Clear();
            for (int i = 0; i < RadioStations[cmbRadioStations.SelectedIndex].Years.Count; i++)
            {
                lstYear.Items.Add(RadioStations[cmbRadioStations.SelectedIndex].Years[i]);
            }
            
            // The picture box shows the station's own bitmap object, so both refer to the same
            // image.
            picLogo.Image = RadioStations[cmbRadioStations.SelectedIndex].StationLogo;
            ShowSelectedGenres();
            _cmbLoad = false;
        }

        private void cmdAddRadioStation_Click(object sender, EventArgs e)
        {
            frmEditRadioStation dlg = new frmEditRadioStation();
            dlg.Text = "Edit Radio Station - Universal JukeBox";
            dlg.lbEditCaption.Text = "Station Name:";
            dlg.txtStationName.Text = "";
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                cRadioStation sta = new cRadioStation();
                sta.StationName = dlg.txtStationName.Text;
                // The station is appended, so its combo index, Count - 1, matches its list index.
                // Setting SelectedIndex then fires SelectedIndexChanged, which shows its empty
                // lists.
                this.RadioStations.Add(sta);
                cmbRadioStations.Items.Add(RadioStations[RadioStations.Count - 1].StationName);
                cmbRadioStations.SelectedIndex = cmbRadioStations.Items.Count - 1;
                SetEnabledState();
            }
            dlg.Dispose();
        }

        private void lstGenres_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_cmbLoad)
                return;
            if (RadioStations == null)
                return;
            if (cmbRadioStations.SelectedIndex < 0)
                return;
            if (_Loading)
                return;

            // Genres is rebuilt from every checked item in list order, not in click order. For
            // example, with items A, B and C, checking C and then A gives Genres = [A, C].
            RadioStations[cmbRadioStations.SelectedIndex].Genres.Clear();
            for (int i = 0; i < lstGenres.Items.Count; i++)
            {
                if (lstGenres.Items[i].Checked)
                    RadioStations[cmbRadioStations.SelectedIndex].Genres.Add(lstGenres.Items[i].Text);
            }

            ShowSelectedGenres();
        }

        /// <summary>
        /// Assumes a station is selected; the callers only reach it after checking or setting
        /// SelectedIndex.
        /// </summary>
        private void ShowSelectedGenres()
        {
            lstSelGenres.Items.Clear();
            for (int i = 0; i < RadioStations[cmbRadioStations.SelectedIndex].Genres.Count; i++)
            {
                lstSelGenres.Items.Add(RadioStations[cmbRadioStations.SelectedIndex].Genres[i]);
            }
        }

        private void SetEnabledState()
        {
            // No selection (-1) disables every editing control, so the word, year and logo
            // handlers can index RadioStations by SelectedIndex without their own check.
            bool state = cmbRadioStations.SelectedIndex > -1;
            cmdLoadPic.Enabled = state;
            cmdClearPic.Enabled = state;
            cmdEditRadioStation.Enabled = state;
            cmdRemoveRadioStation.Enabled = state;
            cmdAddNoWord.Enabled = state;
            cmdEditNoWord.Enabled = state;
            cmdRemoveNoWord.Enabled = state;
            cmdAddYear.Enabled = state;
            cmdEditYear.Enabled = state;
            cmdRemoveYear.Enabled = state;
            lstGenres.Enabled = state;
        }

        /// <summary>
        /// RadioStations may be null here; then no stations are listed.
        /// </summary>
        private void frmRadioSchemes_Load(object sender, EventArgs e)
        {
            _Loading = true;
            if (RadioStations != null)
            {
                for (int i = 0; i < RadioStations.Count; i++)
                {
                    cmbRadioStations.Items.Add(RadioStations[i].StationName);
                }
            }
            // The single column is 30 pixels narrower than the list, 237 - 30 = 207 with the
            // designer size.
            lstGenres.Columns.Add("Genre", lstGenres.Width - 30);
            for (int i = 0; i < cRadioHelper.Genres.Length; i++)
            {
                ListViewItem item = new ListViewItem();
                item.Text = cRadioHelper.Genres[i];
                item.Checked = false;
                lstGenres.Items.Add(item);
            }
            // Cleared before selecting index 0, so the SelectedIndexChanged raised by that
            // selection fills the lists normally.
            _Loading = false;
            if (cmbRadioStations.Items.Count > 0)
                cmbRadioStations.SelectedIndex = 0;

            SetEnabledState();
        }

        private void cmdEditRadioStation_Click(object sender, EventArgs e)
        {
            if (cmbRadioStations.SelectedIndex < 0)
                return;

            frmEditRadioStation dlg = new frmEditRadioStation();
            dlg.Text = "Edit Radio Station - Universal JukeBox";
            dlg.lbEditCaption.Text = "Station Name:";
            dlg.txtStationName.Text = RadioStations[cmbRadioStations.SelectedIndex].StationName;
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                RadioStations[cmbRadioStations.SelectedIndex].StationName = dlg.txtStationName.Text;
                // Replacing the Items entry updates the shown text; the station stays at the same
                // index.
                cmbRadioStations.Items[cmbRadioStations.SelectedIndex] = dlg.txtStationName.Text;
            }
            dlg.Dispose();
        }

        private void cmdRemoveRadioStation_Click(object sender, EventArgs e)
        {
            if (cmbRadioStations.SelectedIndex < 0)
                return;

            if (MessageBox.Show("Remove '" + cmbRadioStations.Items[cmbRadioStations.SelectedIndex] + "' ?", "Remove Station?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The model is removed first while SelectedIndex still points at the station;
                // removing the combo item can reset the selection.
                RadioStations.RemoveAt(cmbRadioStations.SelectedIndex);
                cmbRadioStations.Items.RemoveAt(cmbRadioStations.SelectedIndex);
                // After removal, selection falls back to the first station rather than the
                // neighbour; with none left the lists are cleared by hand because
                // SelectedIndexChanged shows nothing without a selection.
                if (cmbRadioStations.Items.Count > 0)
                    cmbRadioStations.SelectedIndex = 0;
                else
                {
                    for (int i = 0; i < lstGenres.Items.Count; i++)
                    {
                        lstGenres.Items[i].Checked = false;
                    }
                    lstNoWords.Items.Clear();
                    lstYear.Items.Clear();
                    lstSelGenres.Items.Clear();
                    picLogo.Image = null;
                }
                SetEnabledState();
            }
        }

        private void cmdAddNoWord_Click(object sender, EventArgs e)
        {
            frmEditRadioStation dlg = new frmEditRadioStation();
            dlg.Text = "Add Word - Universal JukeBox";
            dlg.lbEditCaption.Text = "Word to include/exclude:";
            dlg.txtStationName.Text = "";
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                // The word is appended to both NoWords and the list box, which keeps their indexes
                // aligned.
                RadioStations[cmbRadioStations.SelectedIndex].NoWords.Add(dlg.txtStationName.Text);
                lstNoWords.Items.Add(dlg.txtStationName.Text);
            }
            dlg.Dispose();
        }

        private void cmdEditNoWord_Click(object sender, EventArgs e)
        {
            if (lstNoWords.SelectedIndex < 0)
                return;

            frmEditRadioStation dlg = new frmEditRadioStation();
            dlg.Text = "Edit Word - Universal JukeBox";
            dlg.lbEditCaption.Text = "Word to include/exclude:";
            dlg.txtStationName.Text = lstNoWords.Items[lstNoWords.SelectedIndex].ToString();
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                // The list box selection is read after the dialog closes and is still the edited
                // row, so the same index updates both the model and the display.
                RadioStations[cmbRadioStations.SelectedIndex].NoWords[lstNoWords.SelectedIndex] = dlg.txtStationName.Text;
                lstNoWords.Items[lstNoWords.SelectedIndex] = dlg.txtStationName.Text;
            }
            dlg.Dispose();

        }

        private void cmdRemoveNoWord_Click(object sender, EventArgs e)
        {
            if (lstNoWords.SelectedIndex < 0)
                return;

            // As with stations, the model entry goes first, before removing the list item can move
            // the selection.
            RadioStations[cmbRadioStations.SelectedIndex].NoWords.RemoveAt(lstNoWords.SelectedIndex);
            lstNoWords.Items.RemoveAt(lstNoWords.SelectedIndex);
        }

        private void cmdAddYear_Click(object sender, EventArgs e)
        {
            frmEditRadioStation dlg = new frmEditRadioStation();
            dlg.Text = "Add Year - Universal JukeBox";
            dlg.lbEditCaption.Text = "Year to include:";
            dlg.txtStationName.Text = "";
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                // The text is stored as typed; nothing here checks that it is a year.
                RadioStations[cmbRadioStations.SelectedIndex].Years.Add(dlg.txtStationName.Text);
                lstYear.Items.Add(dlg.txtStationName.Text);
            }
            dlg.Dispose();

        }

        private void cmdEditYear_Click(object sender, EventArgs e)
        {
            if (lstYear.SelectedIndex < 0)
                return;

            frmEditRadioStation dlg = new frmEditRadioStation();
            dlg.Text = "Edit Year - Universal JukeBox";
            dlg.lbEditCaption.Text = "Year to include:";
            dlg.txtStationName.Text = lstYear.Items[lstYear.SelectedIndex].ToString();
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                RadioStations[cmbRadioStations.SelectedIndex].Years[lstYear.SelectedIndex] = dlg.txtStationName.Text;
                lstYear.Items[lstYear.SelectedIndex] = dlg.txtStationName.Text;
            }
            dlg.Dispose();
        }

        private void cmdRemoveYear_Click(object sender, EventArgs e)
        {
            if (lstYear.SelectedIndex < 0)
                return;

            // Removes by the list index before the list box item, matching the order used for
            // words.
            RadioStations[cmbRadioStations.SelectedIndex].Years.RemoveAt(lstYear.SelectedIndex);
            lstYear.Items.RemoveAt(lstYear.SelectedIndex);
        }

        private void cmdLoadPic_Click(object sender, EventArgs e)
        {
            FileDialog dlg = new OpenFileDialog();
            // The first filter entry accepts all five extensions at once; each later pair selects
            // a single extension.
            dlg.Filter = "All files|*.jpg;*.bmp;*.gif;*.png;*.ico|*.jpg|*.jpg|*.bmp|*.bmp|*.gif|*.gif|*.png|*.png|*.ico|*.ico";
            dlg.InitialDirectory = _LastRadioIconPath;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                Bitmap Source = new Bitmap(dlg.FileName);
                Resizer r = new Resizer(Source);
                // The image is scaled to the picture box size, 58 by 48 with the designer layout.
                picLogo.Image = r.GetBitmap(picLogo.Width, picLogo.Height, true, SmoothingMode.HighQuality, InterpolationMode.HighQualityBilinear, CompositingQuality.HighQuality, ImageFormat.Jpeg, 100);
                // The file is not kept open once the logo is made from it.
                Source.Dispose();
                // The station keeps the resized bitmap that picLogo shows, not the source file or
                // its path.
                RadioStations[cmbRadioStations.SelectedIndex].StationLogo = (Bitmap)picLogo.Image;
                _LastRadioIconPath = System.IO.Path.GetDirectoryName(dlg.FileName);
            }
        }

        private void cmdClearPic_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Clear logo?", "Clear logo?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                picLogo.Image = null;
                // Both the display and the station lose the logo; the station then has a null
                // StationLogo.
                RadioStations[cmbRadioStations.SelectedIndex].StationLogo = null;
            }
        }

        private void selectNoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag stops each unchecked box from firing a rebuild; Genres and lstSelGenres are
            // cleared directly instead.
            _cmbLoad = true;
            RadioStations[cmbRadioStations.SelectedIndex].Genres.Clear();
            lstSelGenres.Items.Clear();

            for (int i = 0; i < lstGenres.Items.Count; i++)
            {
                lstGenres.Items[i].Checked = false;
            }
            _cmbLoad = false;
        }

        private void lstYear_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking opens the same editor as the Edit button, which returns at once if
            // no row is selected.
            this.cmdEditYear_Click(sender, e);
        }

        private void lstNoWords_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.cmdEditNoWord_Click(sender, e);
        }

        private void UpdateStatus()
        {
            // The form must be shown with a frmMain as its Owner, since its Con is passed to the
            // count query.
            int count = _FS.GetRandomTracksCount(RadioStations[cmbRadioStations.SelectedIndex], ((frmMain)Owner).Con);
            txtStatus.Text = count.ToString() + " tracks currently match this radio station.";
        }

        private void cmdCheckCount_Click(object sender, EventArgs e)
        {
            if (cmbRadioStations.SelectedIndex < 0)
                return;

            UpdateStatus();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (cmbRadioStations.SelectedIndex < 0)
                return;

            frmEditRadioStation dlg = new frmEditRadioStation();
            dlg.Text = "Copy Radio Station to... - Universal JukeBox";
            dlg.lbEditCaption.Text = "Station Name:";
            dlg.txtStationName.Text = "";
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                // The copy starts from Clone of the selected station, so its genres, words, years
                // and logo come from that station; only its name is new. It is appended and
                // selected like a new station.
                cRadioStation sta = (cRadioStation)RadioStations[cmbRadioStations.SelectedIndex].Clone();
                sta.StationName = dlg.txtStationName.Text;
                this.RadioStations.Add(sta);
                cmbRadioStations.Items.Add(RadioStations[RadioStations.Count - 1].StationName);
                cmbRadioStations.SelectedIndex = cmbRadioStations.Items.Count - 1;
                SetEnabledState();
            }
            dlg.Dispose();

        }

    }
}
