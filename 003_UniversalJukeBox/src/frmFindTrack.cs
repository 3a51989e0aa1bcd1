/*
 * Searches the track database for the text in textBox1 and fills lstFiles with one row per result.
 * The selected rows can then be played, located, copied or added to playlists by handing them to
 * the owner form. Each row's Tag holds the folder path and the file name joined by ';', and every
 * action splits that string back into its two parts. Owner is cast to frmMain throughout, so the
 * form must be shown with a frmMain owner, and the public Con is passed to every database call. A
 * 250 ms timer turns the play and locate buttons on whenever exactly one row is selected. In party
 * mode those buttons stay off, and a single-select "Add to playlist" button adds tracks to
 * playlist 2 instead.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    public partial class frmFindTrack
    {      

            /// <summary>
            /// Attached to lstFiles for the form's lifetime; FindTrack detaches it while filling
            /// rows and reattaches it afterwards.
            /// </summary>
            private ListViewColumnSorter lvwColumnSorter;
            /// <summary>
            /// Text of the last search that was run; null before the first search and after one
            /// that threw.
            /// </summary>
            string LastSearchString;

            public frmFindTrack()
            {
                InitializeComponent();
                // The sorter is created here, before Load runs, because Load sets its initial
                // column and order.
                lvwColumnSorter = new ListViewColumnSorter();
                this.lstFiles.ListViewItemSorter = lvwColumnSorter;
            }

            private void textBox1_KeyDown(object sender, KeyEventArgs e)
            {
                // Enter starts the search; textBox1_KeyPress separately swallows the '\r'
                // character.
                if (e.KeyCode == Keys.Return)
                {
                    FindTrack(textBox1.Text);
                    return;
                }

                // Down selects and focuses the first row only when there are rows; pressing Up on
                // that row in lstFiles_KeyDown returns focus here.
                if (e.KeyCode == Keys.Down && lstFiles.Items.Count > 0)
                {
                    lstFiles.Items[0].Selected = true;
                    lstFiles.Items[0].EnsureVisible();
                    lstFiles.Focus();
                }
            }

            private void FindTrack(string TrackName)
            {
                // A search equal to the previous one, ignoring case, returns at once, so pressing
                // Enter or Search again with the same text does not re-query or refresh the list;
                // after a failed search the same text is searched again.
                if(LastSearchString != null && LastSearchString.ToLower() == TrackName.ToLower())
                {
                    return;
                }
                ((frmMain)this.Owner).LastFindTrack = TrackName;
                LastSearchString = TrackName;              
                
                this.Cursor = Cursors.WaitCursor;
                // Lets the wait cursor appear before the database query blocks the UI thread.
                Application.DoEvents();

                lstFiles.Items.Clear();
                // Buttons start disabled while the list is empty; the timer re-enables them once a
                // single row is selected.
                SetButtonStates(false);
                
                try
                {
                    lstFiles.BeginUpdate();
                    // Without a sorter, each Add does not re-sort the list; one Sort runs in
                    // finally after all rows are in.
                    this.lstFiles.ListViewItemSorter = null;

                    cFileSystem cf = new cFileSystem();

                    // The query uses textBox1.Text rather than TrackName; every caller passes
                    // textBox1.Text, so the two match.
                    List<cFile> files = cf.GetDBFilesWithFilter( textBox1.Text ,"attTrackNumber,attAlbum,attTitle",true,Con);
                   
                    int i = 0;
                    foreach (cFile fil in files)
                        {
                        i++;
                        // Running result number padded to four digits, e.g. the 7th result shows
                        // "0007", so its text order matches numeric order up to 9999 rows.
                        ListViewItem lst = new ListViewItem(i.ToString("0000"));
                        // Track number padded to two digits, e.g. 3 becomes "03".
                        lst.SubItems.Add(fil.Attributes.TrackNumber.ToString("00"));
                        lst.SubItems.Add(fil.Attributes.Title);
                        lst.SubItems.Add(fil.Attributes.Album);
                        lst.SubItems.Add(fil.Attributes.Artist);
                        lst.SubItems.Add(fil.Attributes.Genre);
                        lst.SubItems.Add(fil.Attributes.FormattedDuration);
                        lst.SubItems.Add(cf.ConvBytes(fil.Attributes.DataSize));
                        lst.SubItems.Add(fil.Attributes.Mode);
                        lst.SubItems.Add(fil.Attributes.Layer);
                        lst.SubItems.Add(fil.Attributes.BitRate);
                        lst.SubItems.Add(fil.Attributes.Frequency);                        
                        // The 13th column (SubItems index 12, "Source") holds the full path;
                        // locateFileToolStripMenuItem_Click reads it from there.
                        lst.SubItems.Add(System.IO.Path.Combine(fil.FolderPath, fil.FileName));
                        lst.ImageIndex = 0;
                        // Folder and file name joined with ';'; index 0 is read as the path and
                        // index 1 as the file name everywhere the Tag is split.
                        lst.Tag = fil.FolderPath + ";" + fil.FileName;
                        this.lstFiles.Items.Add(lst);
                    }
                }
                catch
                {
                    // Rows already added before the error stay in the list, and the count in
                    // finally includes them.
                    LastSearchString = null;
                    MessageBox.Show("Error, please try again");
                }
                finally
                {
                    // Runs on success and failure alike, so the status text, cursor and sorter are
                    // always restored.
                    lbMatch.Text = lstFiles.Items.Count.ToString() + " tracks in list.";
                    this.Cursor = Cursors.Default;
                    this.lstFiles.ListViewItemSorter = lvwColumnSorter;
                    lstFiles.EndUpdate();

                    lstFiles.Sort();
                    
                }
            }

            /// <summary>
            /// Acts only when exactly one row is selected. Locate asks the owner to find the file.
            /// Otherwise it also calls HandleFileSelect(true), but only when FindFile succeeded.
            /// </summary>
            private void FilePick(bool Locate, bool close)
            {
                if (lstFiles.SelectedItems.Count == 1)
                {
                    string[] tmpPAth;
                    tmpPAth = lstFiles.SelectedItems[0].Tag.ToString().Split(';');
                    string FileName = tmpPAth[1];
                    string Path = tmpPAth[0];
                    if (Locate)
                    {
                        if (!((frmMain)this.Owner).FindFile(FileName, Path))
                        {
                            MessageBox.Show("Internal error, file could not be located!");
                        }

                    }
                    else
                    {
                        if (!((frmMain)this.Owner).FindFile(FileName, Path))
                        {
                            MessageBox.Show("Internal error, file could not be located!");
                            
                        }
                        else
                        {
                            ((frmMain)this.Owner).HandleFileSelect(true);
                        }
                    }
                    // The form closes whenever a single row was picked, even if FindFile returned
                    // false.
                    if (close)
                    {
                        this.Close();
                    }
                }
            }

            private void frmFindTrack_Load(object sender, EventArgs e)
            {

                // Party mode removes the context menu and forces single selection, so only one
                // track at a time reaches AddFileToPartyList.
                if (((frmMain)this.Owner).Settings.PartyMode)
                {
                    this.lstFiles.ContextMenuStrip = null;
                    this.cmdPartyAdd.Visible = true;
                    this.lstFiles.MultiSelect = false;
                }
                // Only prefills the last search text; no search runs until Enter or Search is
                // pressed.
                this.textBox1.Text = ((frmMain)this.Owner).LastFindTrack;
                lstFiles.SmallImageList = ((frmMain)this.Owner).lstFileIconsSmall;                
                // These columns must stay in the same order as the SubItems added in FindTrack,
                // because index 2 (Title) and index 12 (Source) are read by position.
                lstFiles.Columns.Add("No", 50);
                lstFiles.Columns.Add("TN", 50);
                lstFiles.Columns.Add("Title", 200);
                lstFiles.Columns.Add("Album");
                lstFiles.Columns.Add("Artist");
                lstFiles.Columns.Add("Genre");                
                lstFiles.Columns.Add("Duration");
                lstFiles.Columns.Add("Size");
                lstFiles.Columns.Add("Mode");
                lstFiles.Columns.Add("Layer");
                lstFiles.Columns.Add("BitRate");
                lstFiles.Columns.Add("Freq");
                lstFiles.Columns.Add("Source");

                // Initial sort is the TN column, ascending. Header image 8 marks ascending,
                // matching lstFiles_ColumnClick.
                lvwColumnSorter.SortColumn = 1;
                lvwColumnSorter.Order = SortOrder.Ascending;
                lstFiles.Columns[1].ImageIndex = 8;
                


            }

            private void cmdLocate_Click(object sender, EventArgs e)
            {
                FilePick(true, true);
            }

            private void cmdPlay_Click(object sender, EventArgs e)
            {
                FilePick(false, true);
            }

            private void cmdCancel_Click(object sender, EventArgs e)
            {
                this.Close();
            }

            private void lstFiles_KeyDown(object sender, KeyEventArgs e)
            {
                // Up on the first row moves focus back to the search box. The key press is
                // suppressed so the selection does not change first.
                if (e.KeyCode == Keys.Up)
                {
                    if (lstFiles.Items.Count > 0)
                    {
                        if (lstFiles.Items[0].Selected)
                        {
                            e.SuppressKeyPress = true;
                            textBox1.Focus();
                        }
                    }
                    return;
                }
                // Enter in party mode adds the track and closes only if the add succeeded.
                // Otherwise it plays the track and keeps the form open.
                if (e.KeyCode == Keys.Return)
                {
                    e.SuppressKeyPress = true;
                    if (((frmMain)this.Owner).Settings.PartyMode)
                    {
                        if (AddFileToPartyList())
                        {
                            this.Close();
                        }
                    }
                    else
                    {
                        FilePick(false, false);
                    }
                }

            }

            private void textBox1_Enter(object sender, EventArgs e)
            {
                textBox1.SelectAll();
            }

            private void cmdLocateOnly_Click(object sender, EventArgs e)
            {
                FilePick(true, false);
            }

            private void cmdPlayOnly_Click(object sender, EventArgs e)
            {
                FilePick(false, false);
            }

            /// <summary>
            /// Double-click mirrors Enter, except that party mode never closes the form here.
            /// </summary>
            private void lstFiles_DoubleClick(object sender, EventArgs e)
            {
                if (((frmMain)this.Owner).Settings.PartyMode)
                {
                    AddFileToPartyList();                    
                }
                else
                {
                    FilePick(false, false);
                }
            }

            /// <summary>
            /// In party mode all four play and locate buttons are forced off, whatever enabled
            /// says.
            /// </summary>
            private void SetButtonStates(bool enabled)
            {
                if (((frmMain)this.Owner).Settings.PartyMode)
                {
                    cmdLocate.Enabled = false;
                    cmdLocateOnly.Enabled = false;
                    cmdPlay.Enabled = false;
                    cmdPlayOnly.Enabled = false;

                }
                else
                {
                    cmdLocate.Enabled = enabled;
                    cmdLocateOnly.Enabled = enabled;
                    cmdPlay.Enabled = enabled;
                    cmdPlayOnly.Enabled = enabled;
                }
            }

            private void cmdSearch_Click(object sender, EventArgs e)
            {
                FindTrack(textBox1.Text);
            }

            /// <summary>
            /// Marks the Enter character as handled so the single-line box does not process it; the
            /// search itself is started from KeyDown.
            /// </summary>
            private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                }
            }

            private void tmrEnabledStates_Tick(object sender, EventArgs e)
            {
                // Called every 250 ms, so the buttons follow selection changes from the mouse, the
                // keyboard or a new search.
                SetButtonStates(lstFiles.SelectedItems.Count == 1);
            }

            private void lstFiles_MouseUp(object sender, MouseEventArgs e)
            {
                // With nothing selected the context menu is disabled, so its items cannot act on
                // an empty selection.
                if (lstFiles.SelectedItems.Count == 0)
                {
                    ctxFiles.Enabled = false;
                    return;
                }

                ctxFiles.Enabled = true;

                if (e.Button == MouseButtons.Right)
                {
                    // The playlist submenu is rebuilt from the database on each right-click, so
                    // playlists created elsewhere appear.
                    this.addToPlaylistToolStripMenuItem.DropDownItems.Clear();

                    cFileSystem cf = new cFileSystem();

                    List<cPlaylist> lstPlay = cf.GetPlaylists(Con);

                    ToolStripItem it = this.addToPlaylistToolStripMenuItem.DropDownItems.Add("Add to new playlist...", null, AddTrackToNewPlaylist);
                    // Tag -1 marks the new-playlist entry; the existing-playlist entries carry
                    // their PlaylistID in Tag, which AddTrackToPlaylist reads back.
                    it.Tag = -1;
                    if (lstPlay.Count > 0)
                    {
                        // The separator is added only when at least one playlist follows it.
                        this.addToPlaylistToolStripMenuItem.DropDownItems.Add("-");    
                    }


                    foreach (cPlaylist playlist in lstPlay)
                    {
                        it = this.addToPlaylistToolStripMenuItem.DropDownItems.Add(playlist.PlaylistName, null, AddTrackToPlaylist);
                        it.Tag = playlist.PlaylistID;
                    }

                }
            }

            /// <summary>
            /// Creates a playlist through frmPlaylists and adds every selected row to it. If the
            /// dialog is not confirmed with OK, it disposes the dialog and returns without adding
            /// anything.
            /// </summary>
            private void AddTrackToNewPlaylist(object Sender, EventArgs e)
            {
                frmPlaylists frm = new frmPlaylists();
                cFileSystem cf = new cFileSystem();
                int NewPlaylistID = -1;

                int i = 0;

                if (frm.ShowDialog(this.Owner) == System.Windows.Forms.DialogResult.OK)
                {
                    NewPlaylistID = frm.NewPlaylistID;
                }
                else
                {
                    frm.Dispose();
                    return;
                }
                frm.Dispose();

                if (lstFiles.SelectedItems.Count > 0)
                {
                    // Positions are numbered from 1 in selection order, e.g. three selected rows
                    // get 1, 2 and 3.
                    for (int n = 0; n < lstFiles.SelectedItems.Count; n++)
                    {
                        i++;
                        string[] s;
                        string FileName;
                        string FilePath;

                        s = lstFiles.SelectedItems[n].Tag.ToString().Split(';');
                        FilePath = s[0];
                        s = lstFiles.SelectedItems[n].Tag.ToString().Split(';');
                        FileName = s[1];

                        cf.AddTrackToPlayList(NewPlaylistID, FileName, FilePath, i, Con);
                    }
                    ((frmMain)this.Owner).LoadPlaylists();
                }
            }

            /// <summary>
            /// Sender is the submenu item that was clicked; its Tag holds the target PlaylistID set
            /// in lstFiles_MouseUp.
            /// </summary>
            private void AddTrackToPlaylist(object Sender, EventArgs e)
            {
                if (lstFiles.SelectedItems.Count > 0)
                {

                    ToolStripItem it = (ToolStripItem)Sender;

                    cFileSystem cf = new cFileSystem();

                    for (int n = 0; n < lstFiles.SelectedItems.Count; n++)
                    {

                        string[] s;
                        string FileName;
                        string FilePath;

                        s = lstFiles.SelectedItems[n].Tag.ToString().Split(';');
                        FilePath = s[0];

                        s = lstFiles.SelectedItems[n].Tag.ToString().Split(';');
                        FileName = s[1];

                        // Existing playlists receive position -1, unlike the numbered positions
                        // used for a new playlist.
                        cf.AddTrackToPlayList((int)it.Tag, FileName, FilePath, -1, Con);

                    }
                    ((frmMain)this.Owner).LoadPlaylists((int)it.Tag);

                }
            }

            private void locateFileToolStripMenuItem_Click(object sender, EventArgs e)
            {
                try
                {
                    // Each selected row is opened from its Source column; the first exception
                    // stops the loop and shows its message.
                    for (int n = 0; n < lstFiles.SelectedItems.Count; n++)
                    {
                        ((frmMain)this.Owner).OpenFileInExplorer(lstFiles.SelectedItems[n].SubItems[12].Text, false);
                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message);
                }

            }

            private void textBox1_TextChanged(object sender, EventArgs e)
            {
                // Shows the current search text in the window title as it is typed.
                this.Text = this.textBox1.Text + " - Universal JukeBox - Find Track"; 
            }

            private void copyToToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
            {
                // With no copy folder set, the direct-copy entry is disabled and the user must use
                // Pick Folder... first.
                if (((frmMain)this.Owner).Settings.CopyToFolder.Length == 0)
                {
                    mnuCopyTo.Text = "Pick folder!";
                    mnuCopyTo.Enabled = false;

                }
                else
                {
                    mnuCopyTo.Text = ((frmMain)this.Owner).Settings.CopyToFolder;
                    mnuCopyTo.Enabled = true;
                }
            }

            private void mnuCopyTo_Click(object sender, EventArgs e)
            {
                CopySelectedFiles();
            }

            /// <summary>
            /// Builds parallel arrays in which FileName[n] and Path[n] belong to the same selected
            /// row, then hands them to the owner for copying.
            /// </summary>
            private void CopySelectedFiles()
            {
                if (lstFiles.SelectedItems.Count == 0)
                {
                    return;
                }

                string[] FileName = new string[lstFiles.SelectedItems.Count];
                string[] Path = new string[lstFiles.SelectedItems.Count];

                string[] s;

                for (int n = 0; n < lstFiles.SelectedItems.Count; n++)
                {
                    s = ((string)lstFiles.SelectedItems[n].Tag).Split(';');
                    FileName[n] = s[1];
                    Path[n] = s[0];
                }

                ((frmMain)this.Owner).CopySelectedFileToFolder(FileName, Path);
            }

            private void pickFolderToolStripMenuItem_Click(object sender, EventArgs e)
            {


                FolderBrowserDialog fbd = new FolderBrowserDialog();

                // The chosen folder is saved to the owner's settings before copying, so later Copy
                // To menus show it as the direct target.
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    ((frmMain)this.Owner).Settings.CopyToFolder = fbd.SelectedPath;
                    CopySelectedFiles();
                }
                fbd.Dispose();

            }

            private void frmFindTrack_KeyDown(object sender, KeyEventArgs e)
            {
            }

            private void cmdPartyAdd_Click(object sender, EventArgs e)
            {
                // Acts only on a single selected row; MultiSelect is off in party mode anyway.
                if (lstFiles.SelectedItems.Count != 1)
                {
                    return;
                }
                AddFileToPartyList();
            }

            /// <summary>
            /// Adds the single selected track to playlist 2 unless it is already there. Returns
            /// true only when the track was added, which callers use to decide whether to close.
            /// </summary>
            private bool AddFileToPartyList()
            {
                if (lstFiles.SelectedItems.Count == 1)
                {
                    string[] s;
                    string FileName;
                    string FilePath;

                    cFileSystem fs = new cFileSystem();

                    s = lstFiles.SelectedItems[0].Tag.ToString().Split(';');
                    FilePath = s[0];

                    s = lstFiles.SelectedItems[0].Tag.ToString().Split(';');
                    FileName = s[1];

                    // A duplicate is rejected with a warning that names the track by its Title
                    // column (index 2), and nothing is added.
                    if (!fs.PlaylistTrackExist(2, FileName, FilePath, -1, Con))
                    {
                        fs.AddTrackToPlayList(2, FileName, FilePath, -1, Con);
                        ((frmMain)this.Owner).LoadPlaylists(2);
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("The track '" + lstFiles.SelectedItems[0].SubItems[2].Text + "' already exists in the list. A track can only be in the list once!", "Problems!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    

                }
                return false;
            }

            private void lstFiles_ColumnClick(object sender, ColumnClickEventArgs e)
            { 

                // All header images are cleared first so that only the active sort column shows an
                // indicator.
                for (int i = 0; i < lstFiles.Columns.Count; i++)
                {
                    lstFiles.Columns[i].ImageIndex = -1;
                }


                    // Clicking the current sort column flips the order; clicking another column
                    // sorts it ascending.
                    if (e.Column == lvwColumnSorter.SortColumn)
                    {
                        if (lvwColumnSorter.Order == SortOrder.Ascending)
                            lvwColumnSorter.Order = SortOrder.Descending;
                        else
                            lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                    else
                    {
                        lvwColumnSorter.SortColumn = e.Column;
                        lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                // Image 8 marks ascending and 9 descending, using the list's small image list
                // taken from the owner.
                lstFiles.Columns[e.Column].ImageIndex = lvwColumnSorter.Order == SortOrder.Ascending ? 8 : 9;

                    this.lstFiles.Sort();
                    
            }

    }
}
