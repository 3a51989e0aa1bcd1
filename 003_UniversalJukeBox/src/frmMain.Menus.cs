/*
 * Handles the main window's menus, list drag-and-drop, play-mode buttons, hotkeys, volume bar,
 * seeking and tray behaviour, and keeps the database, Settings and the primary sound channel in
 * step with what the user does. Playlist edits go through a new cFileSystem over the shared
 * connection Con, and the lists are then reloaded or reselected so the screen matches the stored
 * data. Volume changes go through the SetVolume overloads, which set channel[_PrimaryChannelIndex]
 * and redraw the volume bar from Settings.Volume. A right-button fade stores its target in
 * m_FadeTo and m_FadeUP, which tmrFade_Tick then follows step by step. Hotkeys are cleared and
 * registered again around the hotkey dialog, and hotKey_Pressed routes each key to the same
 * actions as the buttons.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic;
using vbAccelerator.Components.HotKey;
using System.Collections;
namespace Universal_JukeBox
{
    public partial class frmMain : HotKeyForm
    {
        #region ContextMenu Files
        #region remove
        /// <summary>
        /// Removes the selected tracks from the playlist selected in lstPlayLists, then reselects a
        /// track near where the removal happened. It does nothing unless at least one track and
        /// exactly one playlist are selected, which matches the Enabled rule set in
        /// ctxFiles_Opening.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = -1;
            if ((lstFiles.SelectedItems.Count > 0) && (lstPlayLists.SelectedItems.Count == 1))
            {
                cFileSystem fs = new cFileSystem();
                // Always takes SelectedItems[0], because removing an item also drops it from the
                // selection. The loop ends once the selection is empty. If a database removal
                // fails, the method returns at once: tracks removed before that stay removed, and
                // the playlist is not reloaded.
                while (lstFiles.SelectedItems.Count > 0)
                {
                    // The item Tag is a semicolon-separated string. Field 3 and field 2 are passed
                    // to RemovePlaylistTrack in that order, and field 2 is also the value used for
                    // sort IDs in lstFiles_DragDrop.
                    string[] fields = ((string)lstFiles.SelectedItems[0].Tag).Split(';');
                    if (!fs.RemovePlaylistTrack(Convert.ToInt32(fields[3]), Convert.ToInt32(fields[2]), this.Con))
                    {
                        MessageBox.Show("Unable to remove track from playlist!");
                        return;
                    }
                    // Keeps the list position of the last removed item, read just before it goes,
                    // so the selection can return to that spot after the reload.
                    index = lstFiles.SelectedItems[0].Index;
                    lstFiles.SelectedItems[0].Remove();
                }
                // Reloads through LoadPlaylists with the ID of the selected playlist. The
                // reselection below then works on whatever lstFiles holds afterwards.
                LoadPlaylists((int)lstPlayLists.SelectedItems[0].Tag);
                if (lstFiles.Items.Count > 0)
                {
                    // Selects the track now at the remembered position, or the last track if the
                    // list got shorter. Example: with 5 tracks, removing those at positions 3 and
                    // 4 leaves index 4. After the reload there are 3 tracks, 2 >= 4 is false, so
                    // the last track (position 2) is selected.
                    if (lstFiles.Items.Count - 1 >= index)
                    {
                        lstFiles.Items[index].Selected = true;
                        lstFiles.Items[index].EnsureVisible();
                    }
                    else
                        if (lstFiles.Items.Count > 0)
                        {
                            lstFiles.Items[lstFiles.Items.Count - 1].Selected = true;
                            lstFiles.Items[lstFiles.Items.Count - 1].EnsureVisible();
                        }
                }
            }
        }
        #endregion
        #region dragdrop
        /// <summary>
        /// Moves the dragged tracks onto the drop position, then numbers every row again and saves
        /// each row's new order through SetPlaylistTrackSortID. It leaves without any change when
        /// nothing is selected or the drop point is not on an item.
        /// </summary>
        private void lstFiles_DragDrop(object sender, DragEventArgs e)
        {
            if (lstFiles.SelectedItems.Count == 0) return;

            Point dragPoint = lstFiles.PointToClient(new Point(e.X, e.Y));
            ListViewItem dragTarget = lstFiles.GetItemAt(dragPoint.X, dragPoint.Y);
            if (dragTarget == null) return;
            int dropIndex = dragTarget.Index;

            // The selection is copied into an array first, because inserting and removing items
            // below changes lstFiles.SelectedItems while the loop runs.
            ListViewItem[] selectedItems = new ListViewItem[lstFiles.SelectedItems.Count];

            for (int i = 0; i <= lstFiles.SelectedItems.Count - 1; i++)
            {
                selectedItems[i] = lstFiles.SelectedItems[i];
            }
            for (int i = 0; i < selectedItems.GetLength(0); i++)
            {
                //'// Insert the Item into its new place in the collection
                ListViewItem insertItem = selectedItems[i];
                int _index = dropIndex;
                // Dropping an item onto itself leaves the whole method, so no rows are moved,
                // renumbered or saved.
                if (insertItem.Index == _index) return;
                // A clone is inserted and then the original is removed, so the target index is
                // adjusted by direction. Example with A B C D: dragging A onto C inserts at 3,
                // giving A B C A' D, then removes A, so A ends up after C. Dragging D onto B
                // inserts at 1, so D ends up before B.
                if (insertItem.Index < _index)
                {
                    _index += 1;
                }
                else
                {
                    _index = dropIndex + i;
                }
                ListViewItem Item = (ListViewItem)insertItem.Clone();
                lstFiles.Items.Insert(_index, Item);
                lstFiles.Items.Remove(insertItem);
            }
            // Renumbers all rows, not only the moved ones, so the three-digit text and the stored
            // sort ID stay equal. The first row shows "001" and gets sort ID 1, using field 2 of
            // its Tag.
            cFileSystem fs = new cFileSystem();
            for (int i = 0; i < lstFiles.Items.Count; i++)
            {
                lstFiles.Items[i].Text = (i + 1).ToString("000");
                string[] fields = ((string)lstFiles.Items[i].Tag).Split(';');
                fs.SetPlaylistTrackSortID(Convert.ToInt32(fields[2]), i + 1, Con);
            }
        }
        #endregion
        #region dragenter
        /// <summary>
        /// Accepts the drag as a Move only when the data offers the ListView selected-items
        /// collection type, which is what lstFiles_ItemDrag sends. Other drag data leaves Effect
        /// unset here.
        /// </summary>
        private void lstFiles_DragEnter(object sender, DragEventArgs e)
        {
            int formats = e.Data.GetFormats().Length - 1;
            for (int i = 0; i <= formats; i++)
            {
                if (e.Data.GetFormats()[i].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }
        #endregion
        #region itemdrag
        /// <summary>
        /// Starts the drag with the whole selection collection as its data. That collection's type
        /// name is the format lstFiles_DragEnter checks for.
        /// </summary>
        private void lstFiles_ItemDrag(object sender, ItemDragEventArgs e)
        {
            lstFiles.DoDragDrop(lstFiles.SelectedItems, DragDropEffects.Move);
        }
        #endregion
        private void picSpectrum_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// Builds the "add to playlist" submenu again on every opening so it lists the current
        /// playlists. With no track selected, the menu is disabled but still opens.
        /// </summary>
        private void ctxFiles_Opening(object sender, CancelEventArgs e)
        {
            if (lstFiles.SelectedItems.Count == 0)
            {
                ctxFiles.Enabled = false;
            }
            else
            {
                ctxFiles.Enabled = true;
                addToPlaylistToolStripMenuItem.DropDownItems.Clear();
                cFileSystem fs = new cFileSystem();
                List<cPlaylist> playlists = fs.GetPlaylists(Con, true);
                // The new-playlist entry is always first and is tagged -1. Each playlist entry
                // below it is tagged with its PlaylistID.
                ToolStripItem addNewpl = addToPlaylistToolStripMenuItem.DropDownItems.Add("Add to new playlist...", null, AddTrackToNewPlaylist);
                addNewpl.Image = Universal_JukeBox.Properties.Resources.playlist_new;
                addNewpl.Tag = -1;
                // Adds the separator only when there are playlists, so the submenu never ends with
                // a lone separator.
                if (playlists.Count > 0)
                {
                    addToPlaylistToolStripMenuItem.DropDownItems.Add("-");
                }
                foreach (cPlaylist pl in playlists)
                {
                    ToolStripItem tsmi = addToPlaylistToolStripMenuItem.DropDownItems.Add(pl.PlaylistName, null, AddTrackToPlaylist);
                    tsmi.Image = Universal_JukeBox.Properties.Resources.playlist_2;


                    tsmi.Tag = pl.PlaylistID;
                }
            }
            // Remove is enabled only with exactly one playlist selected, which
            // removeToolStripMenuItem_Click also requires.
            removeToolStripMenuItem.Enabled = (lstPlayLists.SelectedItems.Count == 1);
        }
        #endregion
        #region PlayLists
        /// <summary>
        /// Opens the playlist dialog and reloads the playlist list after OK. The ID of the selected
        /// playlist is read before the dialog opens, because LoadPlaylists rebuilds the list.
        /// </summary>
        private void addNewPlaylistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = -1;
            frmPlaylists frmPlaylists = new frmPlaylists();
            if (lstPlayLists.SelectedItems.Count > 0)
            {
                index = (int)lstPlayLists.SelectedItems[0].Tag;
            }
            frmPlaylists.ShowDialog(this);
            if (frmPlaylists.DialogResult == DialogResult.OK)
            {
                LoadPlaylists();
                // Reselects the previously selected playlist by its Tag ID, but only while
                // Settings.PlayingFromPlaylist is set. With nothing selected beforehand the ID is
                // -1, and no row with a different tag is matched.
                if (Settings.PlayingFromPlaylist)
                {
                    for (int i = 0; i < lstPlayLists.Items.Count; i++)
                    {
                        if ((int)lstPlayLists.Items[i].Tag == index)
                        {
                            lstPlayLists.Items[i].Selected = true;
                            lstPlayLists.Items[i].EnsureVisible();
                            break;
                        }
                    }
                }
            }
            frmPlaylists.Dispose();
        }
        /// <summary>
        /// Any selection enables copying, import-file generation and opening in a media player.
        /// Deleting is also refused for the playlists tagged 1 and 2.
        /// </summary>
        private void ctxPlaylist_Opening(object sender, CancelEventArgs e)
        {
            if (lstPlayLists.SelectedItems.Count > 0)
            {
                deletePlaylistToolStripMenuItem.Enabled = ((int)lstPlayLists.SelectedItems[0].Tag != 1) && ((int)lstPlayLists.SelectedItems[0].Tag != 2);
                copyToToolStripMenuItem2.Enabled = true;
                mnuPlaylistGenerateImportFile.Enabled = true;
                openWithMediaPlayerToolStripMenuItem2.Enabled = true;
            }
            else
            {
                deletePlaylistToolStripMenuItem.Enabled = false;
                copyToToolStripMenuItem2.Enabled = false;
                mnuPlaylistGenerateImportFile.Enabled = false;
                openWithMediaPlayerToolStripMenuItem2.Enabled = false;
            }
        }
        #endregion
        #region SystemFolders
        /// <summary>
        /// On a right-click over a selected system folder, fills the folder context submenu with a
        /// new-playlist entry (tag -1), a separator when playlists exist, and one entry per
        /// playlist tagged with its PlaylistID. With no selection the menu is disabled and nothing
        /// is built.
        /// </summary>
        private void lstSystemFolders_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstSystemFolders.SelectedItems.Count == 0)
            {
                ctxSystemFolders.Enabled = false;
                return;
            }
            else
            {
                ctxSystemFolders.Enabled = true;
            }
            if (e.Button == MouseButtons.Right)
            {
                addToPlaylistSysteFolders.DropDownItems.Clear();
                cFileSystem fs = new cFileSystem();
                List<cPlaylist> playlists = fs.GetPlaylists(Con, true);
                ToolStripItem addNewpl = addToPlaylistSysteFolders.DropDownItems.Add("Add to new playlist...", null, AddSystemFolderToNewPlaylist);
                addNewpl.Image = Universal_JukeBox.Properties.Resources.playlist_new;
                addNewpl.Tag = -1;
                if (playlists.Count > 0)
                {
                    addToPlaylistSysteFolders.DropDownItems.Add("-");
                }
                foreach (cPlaylist pl in playlists)
                {
                    ToolStripItem tsmi = addToPlaylistSysteFolders.DropDownItems.Add(pl.PlaylistName, null, AddSystemFolderToPlaylist);
                    tsmi.Image = Universal_JukeBox.Properties.Resources.playlist_2;
                    tsmi.Tag = pl.PlaylistID;
                }
            }
        }
        #endregion
        #region Spectrum
        /// <summary>
        /// Does nothing while the spectrum is disabled. A left click switches the visualization. A
        /// right click flips the display between HighQuality and HighSpeed smoothing, and any other
        /// smoothing mode becomes HighQuality.
        /// </summary>
        private void picSpectrum_MouseDown(object sender, MouseEventArgs e)
        {
            if (!Settings.EnableSpectrum) return;
            if (e.Button == MouseButtons.Left)
            {
                SwitchVisualization();
            }
            if (e.Button == MouseButtons.Right)
            {
                if (FMODDisplay.SmoothingMode == SmoothingMode.HighQuality)
                {
                    FMODDisplay.SmoothingMode = SmoothingMode.HighSpeed;
                }
                else
                {
                    FMODDisplay.SmoothingMode = SmoothingMode.HighQuality;
                }
            }
        }
        #endregion
        /// <summary>
        /// Asks for confirmation and deletes the single selected playlist through RemovePlaylist.
        /// Only when that returns true are the row removed, lstFiles cleared and a neighbour
        /// selected. A false result changes nothing and shows no message.
        /// </summary>
        private void deletePlaylistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstPlayLists.SelectedItems.Count != 1) return;
            if (MessageBox.Show("Delete playlist '" + lstPlayLists.SelectedItems[0].Text + "' ?", "Delete?", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) return;
            cFileSystem fs = new cFileSystem();
            if (fs.RemovePlaylist((int)lstPlayLists.SelectedItems[0].Tag, this.Con))
            {
                int index = lstPlayLists.SelectedItems[0].Index;
                lstPlayLists.SelectedItems[0].Remove();
                lstFiles.Items.Clear();
                if (lstPlayLists.Items.Count > 0)
                {
                    // Selects the playlist that moved into the deleted row's position, or the last
                    // playlist if the deleted one was last.
                    if (lstPlayLists.Items.Count - 1 >= index)
                    {
                        lstPlayLists.Items[index].Selected = true;
                        lstPlayLists.Items[index].EnsureVisible();
                    }
                    else
                        if (lstPlayLists.Items.Count > 0)
                        {
                            lstPlayLists.Items[lstPlayLists.Items.Count - 1].Selected = true;
                            lstPlayLists.Items[lstPlayLists.Items.Count - 1].EnsureVisible();
                        }
                }
            }
        }
        /// <summary>
        /// Cancels the opening while the system-folder submenu has no entries. Once
        /// lstSystemFolders_MouseUp has filled it, it always holds at least the new-playlist entry.
        /// </summary>
        private void ctxSystemFolders_Opening(object sender, CancelEventArgs e)
        {
            if (addToPlaylistSysteFolders.DropDownItems.Count == 0)
            {
                e.Cancel = true;
            }
        }
        #region PlayMode

        #region TrackMode
        /// <summary>
        /// Moves to the next track mode and refreshes the play-mode display.
        /// </summary>
        private void cmdTrackMode_Click(object sender, EventArgs e)
        {
            Settings.TrackMode = GetNextTrackMode();
            ShowPlayMode();
        }
        #endregion
        #region ListMode
        /// <summary>
        /// Moves to the next list mode and refreshes the play-mode display. While the track mode is
        /// RandomTrackRandomList, the mode stays the same.
        /// </summary>
        private void cmdListMode_Click(object sender, EventArgs e)
        {
            Settings.ListMode = GetNextListMode();
            ShowPlayMode();
        }
        #endregion
        /// <summary>
        /// Steps through TrackModes by their numeric values and wraps to value 0 after
        /// RandomTrackRandomList. This assumes the values run without gaps from 0 and that
        /// RandomTrackRandomList is the highest.
        /// </summary>
        public cSettings.TrackModes GetNextTrackMode()
        {
            int index = (int)Settings.TrackMode;
            index++;
            if (index > (int)cSettings.TrackModes.RandomTrackRandomList) index = 0;
            return (cSettings.TrackModes)index;
        }
        /// <summary>
        /// Steps through ListModes by numeric value and wraps to 0 after Stop. In
        /// RandomTrackRandomList track mode it returns the current list mode unchanged.
        /// </summary>
        public cSettings.ListModes GetNextListMode()
        {
            if (Settings.TrackMode == cSettings.TrackModes.RandomTrackRandomList) return Settings.ListMode;
            int index = (int)Settings.ListMode;
            index++;
            if (index > (int)cSettings.ListModes.Stop) index = 0;
            return (cSettings.ListModes)index;
        }
        #endregion
        /// <summary>
        /// Compacts the database file only after CloseCon succeeds. The connection is opened again
        /// on every path after it was closed. If CloseCon returns false, nothing happens and no
        /// message is shown.
        /// </summary>
        private void CompactDatabase()
        {
            if (CloseCon())
            {
                // The work file goes in the system temp folder and is named after the database.
                // For example, "music.mdb" gives "music_cTmp.mdb" there.
                string TempPath = Path.Combine(Path.GetTempPath(),
                 Path.GetFileNameWithoutExtension(m_DatabasePath) + "_cTmp" + Path.GetExtension(m_DatabasePath));
                // A temp file left over from an earlier run is removed first; if it cannot be
                // deleted the compact is abandoned and the connection is reopened.
                if (File.Exists(TempPath))
                {
                    try
                    {
                        File.Delete(TempPath);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Unable to delete temp-file before compacting\n" + e.Message);
                        OpenCon();
                        return;
                    }
                }
                // CompactAccessDB is given the database path and the temp path. Its true or false
                // result only decides which message is shown.
                if (cJRONativeLateBind.CompactAccessDB(m_DatabasePath, TempPath))
                {
                    MessageBox.Show("Database Successfully compacted.", "Compact & Repair database succeded.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("There were errors compacting the database.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                OpenCon();
            }
        }
        private void compactDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CompactDatabase();
        }

        /// <summary>
        /// Flips the setting and mirrors it on the menu check mark. frmMain_SizeChanged reads this
        /// setting when the window is minimized.
        /// </summary>
        private void minimizeToTrayToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Settings.MinimizeToTray = !Settings.MinimizeToTray;
            menuOptionsMinimizeToTray.Checked = Settings.MinimizeToTray;
        }

        /// <summary>
        /// Flips the single-instance setting and mirrors it on the menu check mark.
        /// </summary>
        private void menuOptionsAllowOneInstanceOnly_Click(object sender, EventArgs e)
        {
            Settings.AllowOneInstanceOnly = !Settings.AllowOneInstanceOnly;
            menuOptionsAllowOneInstanceOnly.Checked = Settings.AllowOneInstanceOnly;
        }
        #region Tray
        /// <summary>
        /// Shows the window again after it was hidden in the tray. Setting TopMost on and then off
        /// brings it to the front without keeping it always on top.
        /// </summary>
        private void RestoreFromTray()
        {
            this.Show();
            WindowState = FormWindowState.Normal;
            TopMost = true;
            this.Focus();
            TopMost = false;
        }
        /// <summary>
        /// When minimize-to-tray is on, minimizing hides the form, so it leaves the taskbar until
        /// RestoreFromTray runs. ShowMinimizeWarning is only cleared here.
        /// </summary>
        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            if (Settings.MinimizeToTray)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    this.Hide();
                    if (ShowMinimizeWarning)
                    {
                        ShowMinimizeWarning = false;
                    }
                }
            }
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuShowJukeBox_Click(object sender, EventArgs e)
        {
            RestoreFromTray();
        }
        #endregion
        /// <summary>
        /// After the visualization dialog closes, redraws the position bar and the volume bar so
        /// any changed display settings show at once.
        /// </summary>
        private void configureMusicVisualizationToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmFMODProperties frm = new frmFMODProperties();
            frm.ShowDialog(this);
            frm.Dispose();
            DrawPosBar();
            UpdateVolumeBar();
        }

        private void lstSystemFolders_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            HandleSystemFolderPick();
        }

        /// <summary>
        /// After confirmation, clears the database through ClearDB and empties all three lists.
        /// Nothing is reloaded here.
        /// </summary>
        private void MenuClearDatabase_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Clear database?", "Clear database?", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                cFileSystem fs = new cFileSystem();
                fs.ClearDB(Con,true);
                lstSystemFolders.Items.Clear();
                lstPlayLists.Items.Clear();
                lstFiles.Items.Clear();
            }

        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout frmAbout = new frmAbout();
            frmAbout.ShowDialog(this);
            frmAbout.Dispose();
        }

        /// <summary>
        /// Flips the check mark and stores the new state as the text of a bool ("True" or "False")
        /// under the AlwaysTrackPlaying custom property.
        /// </summary>
        private void mnuAlwaysTrackPlaying_Click(object sender, EventArgs e)
        {
            mnuAlwaysTrackPlaying.Checked = !mnuAlwaysTrackPlaying.Checked;
            Settings.CustomProperties["AlwaysTrackPlaying", true, false.ToString()].Value = mnuAlwaysTrackPlaying.Checked.ToString();
        }
        #region hotkeys
        /// <summary>
        /// Clears the registered hotkey collection. defineHotkeysToolStripMenuItem_Click calls it
        /// before RegisterHotkeys, so keys are not added twice.
        /// </summary>
        private void UnregisterHotkeys()
        {
            HotKeys.Clear();
        }
        /// <summary>
        /// Adds every hotkey from Settings. Each one is tried on its own, so one failing key does
        /// not stop the rest. All failures are gathered into a single warning, and the outer catch
        /// reports any other error.
        /// </summary>
        private void RegisterHotkeys()
        {
            ArrayList errors = new ArrayList();
            try
            {
                for (int i = 0; i < Settings.HotKeys.Count; i++)
                {
                    try
                    {
                        HotKeys.Add(Settings.HotKeys[i]);
                    }
                    catch (Exception ex)
                    {
                        errors.Add("Unable to registering HotKey:" + Settings.HotKeys[i].Name + "(" + ex.Message + ")");
                    }
                }
                if (errors.Count > 0)
                {
                    string list = "";
                    for (int i = 0; i < errors.Count; i++)
                    {
                        list += errors[i] + Environment.NewLine;
                    }
                    MessageBox.Show("Unable to register one or more hotkeys:" + Environment.NewLine + Environment.NewLine + list, "Unable to register hotkeys", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception e)
            {
                cErrorHandler.ShowError(e, "Universal_JukeBox.frmMain::RegisterHotkeys()");
            }
        }
        /// <summary>
        /// Routes a pressed hotkey by its lower-cased name. Play, pause, previous and next act only
        /// while the matching button is enabled, so they follow the same state as the UI. List
        /// switches always start the next track. Seeks move 2 seconds, hkmute does nothing, and
        /// unknown names are ignored.
        /// </summary>
        private void hotKey_Pressed(object sender, HotKeyPressedEventArgs e)
        {
            try
            {
                switch (e.HotKey.Name.ToLower())
                {
                    case "hkpausecontinue": if (pauseButton.Enabled) Pause();
                        break;
                    case "hkplaystop": if (playButton.Enabled) Play();
                        break;
                    case "hkprevioustrack": if (cmdPrev.Enabled) PlayPreviousTrack();
                        break;
                    case "hknexttrack": if (cmdNext.Enabled) EndOfTrack(false, true);
                        break;
                    case "hknextlist": NextList();
                        PlayNextTrack();
                        break;
                    case "hkpreviouslist": PreviousList();
                        PlayNextTrack();
                        break;
                    case "hkaddtoplaylist": AddPlayingTrackToDefaultPlaylist();
                        break;
                    case "hkseekbackward": SeekBackward(2);
                        break;
                    case "hkseekforward": SeekForward(2);
                        break;
                    // One volume step is 4 pixels of the volume bar, e.g. a 100-pixel bar gives a
                    // step of 0.04; the result is kept within 0 and 1.
                    case "hkvolumedown": if (Settings.Volume > 0)
                        {
                            Settings.Volume = Math.Max(0f, Settings.Volume - (1f / picVol.Height * 4));
                            SetVolume(Settings.Volume);
                        }
                        break;
                    case "hkvolumeup": if (Settings.Volume < 1f)
                        {
                            Settings.Volume = Math.Min(1f, Settings.Volume + (1f / picVol.Height * 4));
                            SetVolume(Settings.Volume);
                        }
                        break;
                    case "hkmute": break;
                }
            }
            catch (Exception ex)
            {
                cErrorHandler.ShowError(ex, "Universal_JukeBox.frmMain::hot_Key_Pressed()");
            }
        }
        private void VolumeUP()
        {

        }
        private void VolumeDOWN()
        {

        }
        private void defineHotkeysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hotkeys are unregistered before the dialog opens and registered again afterwards,
            // from the new settings on OK and from the unchanged ones on Cancel.
            frmHotkeyDefine frm = null;
            try
            {
                frm = new frmHotkeyDefine();
                UnregisterHotkeys();
                frm.ShowDialog(this);
                RegisterHotkeys();
            }
            catch (Exception ex)
            {
                cErrorHandler.ShowError(ex, "Universal_JukeBox.frmMain::defineHotkeysToolStripMenuItem_Click()");
            }
            finally
            {
                frm.Dispose();
            }
        }
        #endregion
        #region Volume
        /// <summary>
        /// Sets the volume, shows the volume label and stores the value in Settings.
        /// </summary>
        private void SetVolume(float Volume)
        {
            SetVolume(Volume, true);
        }
        /// <summary>
        /// Sets the volume, with the choice to show or hide the label, and always stores the value
        /// in Settings.
        /// </summary>
        private void SetVolume(float Volume, bool VisualizeVolume)
        {
            SetVolume(Volume, VisualizeVolume, true);
        }
        /// <summary>
        /// The channel volume and the stored Settings.Volume change only when a primary channel
        /// exists. The bar is redrawn either way, but from Settings.Volume rather than the
        /// argument, so with no channel or with the flag false it shows the stored value.
        /// </summary>
        private void SetVolume(float Volume, bool VisualizeVolume, bool AdjustmentVolumeVariable)
        {
            if (channel[_PrimaryChannelIndex] != null)
            {
                channel[_PrimaryChannelIndex].setVolume(Volume);
                if (AdjustmentVolumeVariable)
                {
                    Settings.Volume = Volume;
                }
            }
            UpdateVolumeBar(VisualizeVolume);
        }
        /// <summary>
        /// Returns the primary channel's volume, or -1 when there is no channel. This keeps "no
        /// channel" apart from a real value between 0 and 1.
        /// </summary>
        private float GetVolume()
        {
            float vol = 0;
            if (channel[_PrimaryChannelIndex] != null)
            {
                channel[_PrimaryChannelIndex].getVolume(ref vol);

                return vol;
            }
            return -1f;

        }
        #region UpdateVolBar
        private void UpdateVolumeBar()
        {
            UpdateVolumeBar(true);
        }
        /// <summary>
        /// Draws the volume bar as horizontal lines every 2 pixels, starting at the bottom. A line
        /// is active while its distance from the bottom is less than Height * Volume. Example:
        /// height 100 and volume 0.5 give mypos 50. The lines from y=100 up to y=52 are active, and
        /// y=50 and above are inactive.
        /// </summary>
        private void UpdateVolumeBar(bool VisualizeVolume)
        {
            Pen pen1 = new Pen(ColorSchemes[Settings.ColorSchemeIndex].VolumeActiveDotColor);
            Pen pen2 = new Pen(ColorSchemes[Settings.ColorSchemeIndex].VolumeInActiveDotColor);
            int mypos = (int)((picVol.Height / 1f) * Settings.Volume);
            Bitmap img = new Bitmap(picVol.Width, picVol.Height);
            Graphics gp = Graphics.FromImage(img);
            gp.Clear(ColorSchemes[Settings.ColorSchemeIndex].VolumeBackground);
            for (int i = picVol.Height; i > 0; i -= 2)
            {
                if ((picVol.Height - i) >= mypos)
                {
                    gp.DrawLine(pen2, 0, i, picVol.Width, i);
                }
                else
                {
                    gp.DrawLine(pen1, 0, i, picVol.Width, i);
                }

            }
            using (Pen BorderPen = new Pen(ColorSchemes[Settings.ColorSchemeIndex].VolumeBorderColor)) gp.DrawRectangle(BorderPen, 0, 0, picVol.Width - 1, picVol.Height - 1);
            gp.Dispose();
            pen1.Dispose();
            pen2.Dispose();
            // The previous bar image is disposed before the new bitmap replaces it, so each redraw
            // does not leave a bitmap behind.
            if (picVol.Image != null) picVol.Image.Dispose();
            picVol.Image = img;
            // The clamp to 0..Height affects only the label position, because the bar is already
            // drawn.
            if (mypos > picVol.Height) mypos = picVol.Height;
            if (mypos < 0) mypos = 0;
            // The label shows the volume as a whole percent, e.g. 0.5 gives "Volume 50%", 0.05
            // gives "05" and 1.0 gives "100". It sits left of the bar at the level's height. The
            // removal timer starts only when the label first becomes visible.
            if (VisualizeVolume)
            {
                if (!lbVolumeInfo.Visible)
                {
                    lbVolumeInfo.Visible = true;
                    tmrlbVolumeRemove.Enabled = true;
                }
                lbVolumeInfo.Text = "Volume " + Convert.ToInt32(Settings.Volume * 100f).ToString("00") + "%";
                lbVolumeInfo.Left = picVol.Left - lbVolumeInfo.Width;
                lbVolumeInfo.Top = (picVol.Height - mypos) + picVol.Top;
            }
            UpdateChannelVis();
        }

        #endregion
        /// <summary>
        /// While a button is held and the mouse moves, this keeps applying the volume: the right
        /// button fades and the left button sets it directly. In party mode it is ignored unless
        /// master mode is on.
        /// </summary>
        private void picVol_MouseMove(object sender, MouseEventArgs e)
        {
            if ((Settings.PartyMode) && !Settings.MasterMode) return;

            if (e.Button == MouseButtons.Right)
            {
                SetVolumeFader(e.Y);
            }
            if (e.Button == MouseButtons.Left)
            {
                SetVolumeFromMousePoint(e.Y);
            }
        }

        #region SetVolume
        /// <summary>
        /// Turns a Y position measured from the top into a volume, with the top as 1 and the bottom
        /// as 0, clamped for drags outside the bar. Example: height 100 and Y 25 give 0.75.
        /// </summary>
        private void SetVolumeFromMousePoint(int Y)
        {
            float VolumeY = 1f - ((1f / picVol.Height) * Y);
            if (VolumeY > 1f) VolumeY = 1f;
            if (VolumeY < 0f) VolumeY = 0f;
            SetVolume(VolumeY);
        }
        /// <summary>
        /// Stores the fade target and direction that tmrFade_Tick reads, then starts the timer. A
        /// target equal to the current volume counts as fading up, and the first tick stops the
        /// timer.
        /// </summary>
        private void SetVolumeFader(int Y)
        {

            m_FadeTo = 1f - ((1f / picVol.Height) * Y);
            if (m_FadeTo > 1f) m_FadeTo = 1f;
            if (m_FadeTo < 0f) m_FadeTo = 0f;
            if (m_FadeTo < Settings.Volume)
            {
                m_FadeUP = false;
            }
            else
            {
                m_FadeUP = true;
            }
            tmrFade.Enabled = true;
        }
        #endregion
        private void picVol_MouseDown(object sender, MouseEventArgs e)
        {
            if ((Settings.PartyMode) && !Settings.MasterMode) return;

            if (e.Button == MouseButtons.Right)
            {
                SetVolumeFader(e.Y);
            }
            if (e.Button == MouseButtons.Left)
            {
                SetVolumeFromMousePoint(e.Y);
            }
        }
        /// <summary>
        /// Moves the volume 0.01 per tick toward m_FadeTo, clamped to 0..1, and stops once the
        /// target is reached or passed. It can overshoot by less than one step. Example: going down
        /// from 0.30 to 0.255 stops at 0.25.
        /// </summary>
        private void tmrFade_Tick(object sender, EventArgs e)
        {
            if (m_FadeUP)
            {
                if (Settings.Volume < m_FadeTo)
                {
                    Settings.Volume += 0.01f;
                    if (Settings.Volume > 1f) Settings.Volume = 1f;
                    SetVolume(Settings.Volume);
                }
                else
                {
                    tmrFade.Enabled = false;
                }
            }
            else
            {
                if (Settings.Volume > m_FadeTo)
                {
                    Settings.Volume -= 0.01f;
                    if (Settings.Volume < 0f) Settings.Volume = 0f;
                    SetVolume(Settings.Volume);
                }
                else
                {
                    tmrFade.Enabled = false;
                }
            }
        }
        #endregion
        #region Seek
        /// <summary>
        /// Moves the primary channel back by the given number of seconds and stops at the start.
        /// Example: at 1500 ms, going back 2 s gives -500, so the position becomes 0. The position
        /// bar is then redrawn.
        /// </summary>
        private void SeekBackward(int Seconds)
        {
            if (channel[_PrimaryChannelIndex] != null)
            {
                uint ms = 0;
                int position = 0;
                int newPosition = 0;
                channel[_PrimaryChannelIndex].getPosition(ref ms, FMOD.TIMEUNIT.MS);
                position = (int)ms;
                newPosition = position - (Seconds * 1000);
                if (newPosition >= 0)
                {
                    channel[_PrimaryChannelIndex].setPosition((uint)newPosition, FMOD.TIMEUNIT.MS);
                }
                else
                {
                    channel[_PrimaryChannelIndex].setPosition(0, FMOD.TIMEUNIT.MS);
                }
                DrawPosBar();

            }
        }
        /// <summary>
        /// Moves forward using the track length from the matching sound. If the new position would
        /// pass the end, it calls EndOfTrack(false, false) instead. Example: length 180000 ms and
        /// position 179000 ms plus 2000 gives 181000, which ends the track.
        /// </summary>
        private void SeekForward(int Seconds)
        {
            if (channel[_PrimaryChannelIndex] != null)
            {
                int position = 0;
                int newPosition = 0;
                int songLength = 0;
                uint ms = 0;
                sound[_PrimaryChannelIndex].getLength(ref ms, FMOD.TIMEUNIT.MS);
                songLength = (int)ms;
                channel[_PrimaryChannelIndex].getPosition(ref ms, FMOD.TIMEUNIT.MS);
                position = (int)ms;
                newPosition = position + (Seconds * 1000);
                if (newPosition <= songLength)
                {
                    channel[_PrimaryChannelIndex].setPosition((uint)newPosition, FMOD.TIMEUNIT.MS);
                }
                else
                {
                    EndOfTrack(false, false);
                }
                DrawPosBar();

            }
        }
        /// <summary>
        /// Holding a seek button enables its timer, which seeks 1 second per tick until the
        /// matching MouseUp turns it off.
        /// </summary>
        private void cmdSeekBackward_MouseDown(object sender, MouseEventArgs e)
        {
            tmrSeekBackward.Enabled = true;
        }
        private void tmrSeekBackward_Tick(object sender, EventArgs e)
        {
            SeekBackward(1);
        }
        private void tmrSeekForward_Tick(object sender, EventArgs e)
        {
            SeekForward(1);
        }
        private void cmdSeekBackward_MouseUp(object sender, MouseEventArgs e)
        {
            tmrSeekBackward.Enabled = false;
        }

        private void cmdSeekForward_MouseDown(object sender, MouseEventArgs e)
        {
            tmrSeekForward.Enabled = true;
        }

        private void cmdSeekForward_MouseUp(object sender, MouseEventArgs e)
        {
            tmrSeekForward.Enabled = false;
        }
        #endregion
        #region ScanPaths
        /// <summary>
        /// Reduces the scan paths so that none lies under another, comparing without regard to
        /// case, and keeps the shorter path. Example: ["C:\Music\Rock", "C:\Music"] gives
        /// ["C:\Music"]. Duplicates are dropped. The match is on leading characters, so "C:\Music2"
        /// also counts as under "C:\Music".
        /// </summary>
        private ArrayList GetUniqueScanArray(ArrayList Paths)
        {
            ArrayList res = new ArrayList();
            bool found = false;
            foreach (string path in Paths)
            {
                found = false;
            repeat:
                foreach (string scanpath in res)
                {
                    if (scanpath.Length < path.Length)
                    {
                        if (path.Substring(0, scanpath.Length).ToLower() == scanpath.ToLower())
                        {
                            found = true;
                        }
                    }
                    else
                    {
                        if (scanpath.ToLower() != path.ToLower())
                        {
                            if (scanpath.Substring(0, path.Length).ToLower() == path.ToLower())
                            {
                                // The first path under it is replaced by it, and any further one,
                                // met once path stands in the list, is dropped.
                                if (found) res.Remove(scanpath); else res[res.IndexOf(scanpath)] = path;
                                // Changing res while the foreach runs over it would make the next
                                // step throw, so after each change the scan of res starts again
                                // from the beginning.
                                goto repeat;
                            }
                        }
                        else
                        {
                            found = true;
                        }
                    }
                }
                if (!found)
                {
                    res.Add(path);
                }
            }
            return res;
        }
        /// <summary>
        /// Lets the user edit the scan folders in a dialog that shares this form's Settings. A scan
        /// runs only when the dialog asks for one and at least one scan path is enabled.
        /// </summary>
        private void mnuScanFolders_Click(object sender, EventArgs e)
        {
            frmFolders frmFolders = new frmFolders();
            frmFolders.Settings = Settings;
            frmFolders.ShowDialog();
            if (frmFolders.DoScan)
            {
                if (EnabledScanPaths() != 0)
                {
                    DefineScanFoldersAndScan();
                }
            }
            frmFolders.Dispose();
        }
        #endregion

        /// <summary>
        /// Opens the selected system folder in Explorer, using the path in subitem 3. It acts only
        /// when exactly one folder is selected.
        /// </summary>
        private void openFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstSystemFolders.SelectedItems.Count == 1)
                {
                    OpenFolderInExplorer(lstSystemFolders.SelectedItems[0].SubItems[3].Text);
                }

            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
        }

        /// <summary>
        /// Opens one Explorer window for each selected track, with that track highlighted, using
        /// the path in subitem 12.
        /// </summary>
        private void locateFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < lstFiles.SelectedItems.Count; i++)
                {
                    OpenFileInExplorer(lstFiles.SelectedItems[i].SubItems[12].Text, false);
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
        }
        /// <summary>
        /// Opens explorer.exe @ location of given file
        /// </summary>
        /// <param name="FilePath">Full path to file</param>
        /// <param name="Open">True to open file, false to highlight it</param>
        public void OpenFileInExplorer(string FilePath, bool Open)
        {
            try
            {
                Path.GetDirectoryName(FilePath);
                string FileArg = "";
                // The /open form opens the file and the /select form opens its folder with the
                // file highlighted. The quotes keep a path with spaces as one argument. Errors are
                // shown in a message box, not thrown to the caller.
                if (Open)
                {
                    FileArg = "/e,/n,/open,\"" + FilePath + "\"";
                }
                else
                {
                    FileArg = "/e,/n,/select,\"" + FilePath + "\"";
                }
                System.Diagnostics.Process.Start(@"Explorer.exe", FileArg);
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
        }
        /// <summary>
        /// Opens explorer.exe @ given folder location
        /// </summary>
        /// <param name="FolderPath">Full path to folder</param>
        public void OpenFolderInExplorer(string FolderPath)
        {
            try
            {
                // Starts Explorer on the folder, quoted so paths with spaces stay one argument.
                // Failures are shown in a message box.
                String Arg = "/e,\"" + FolderPath + "\"";
                System.Diagnostics.Process.Start(@"Explorer.exe", Arg);
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
        }

        private void dispPanel_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the color scheme dialog modally and disposes it when it closes.
        /// </summary>
        private void colorSchemesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmColorSchemes frm = new frmColorSchemes();
            frm.ShowDialog(this);
            frm.Dispose();
        }
        /// <summary>
        /// Loads the schemes and resets an out-of-range Settings.ColorSchemeIndex to 0 before
        /// applying that scheme. Indexing the list requires at least one scheme to have loaded.
        /// UpdateVolumeBar reads ColorSchemes with the same index.
        /// </summary>
        public void LoadColorSchemes()
        {
            ColorSchemes = cColorSchemeHelper.LoadColorSchemes(m_ColorSchemesPath, m_ColorSchemesPathOrg);
            if (Settings.ColorSchemeIndex < 0) Settings.ColorSchemeIndex = 0;
            if (Settings.ColorSchemeIndex > ColorSchemes.Count - 1) Settings.ColorSchemeIndex = 0;
            LoadColorScheme(ColorSchemes[Settings.ColorSchemeIndex]);
        }

    }
}
