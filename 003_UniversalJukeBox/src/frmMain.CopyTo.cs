/*
 * Applies colour schemes to the display, fills the three copy-to submenus, copies files into one
 * shared target folder, and reacts to clicks on the tray icon. The files to copy come from the
 * file-list selection, the one selected system folder or the one selected playlist. Every copy
 * route ends in CopyFileTo, which streams one file in blocks into Settings.CopyToFolder while a
 * non-modal frmCopyFile shows per-file and overall progress. The batch loops stop when CopyFileTo
 * returns false or the progress window reports Aborted. Picking a folder in any menu stores it in
 * Settings, so all three copy menus then offer the same target.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using vbAccelerator.Components.HotKey;


namespace Universal_JukeBox
{

    public partial class frmMain : HotKeyForm
    {
        /// <summary>
        /// Pushes every colour of the scheme to the LCD controls, the FMOD display and the panel
        /// backgrounds first, then calls the size and redraw routines so they paint with the new
        /// colours. CheckAndUpdateWaveForm takes its colours from
        /// ColorSchemes[Settings.ColorSchemeIndex], not from this parameter, so the waveform
        /// matches only when that index points at the same scheme, as ColorSchemeMenuItem_Click
        /// arranges by setting the index before calling here.
        /// </summary>
        public void LoadColorScheme(cColorScheme ColorScheme)
        {
            foreach (Control CC in this.dispPanel.Controls)
            {
                // Only LCD dot-matrix controls on the display panel take the display colours;
                // other child controls keep theirs.
                if (CC is LCDDotMatrix.LCD)
                {
                    ((LCDDotMatrix.LCD)CC).BackgroundColor = ColorScheme.DisplayBackgroundColor;
                    ((LCDDotMatrix.LCD)CC).ActiveDot = ColorScheme.DisplayActiveDotColor;
                    ((LCDDotMatrix.LCD)CC).InactiveDot = ColorScheme.DisplayInActiveDotColor;
                }
            }
            FMODDisplay.OscilliscopeCenterLineColor = ColorScheme.OscilliscopeCenterLineColor;
            FMODDisplay.OscilliscopeLeftLineColor = ColorScheme.OscilliscopeLeftLineColor;
            FMODDisplay.OscilliscopeRightLineColor = ColorScheme.OscilliscopeRightLineColor;
            FMODDisplay.OscilliscopeSeparatorColor = ColorScheme.OscilliscopeSeparatorColor;
            FMODDisplay.SpectrumBackColor = ColorScheme.SpectrumBackgroundColor;
            FMODDisplay.SpectrumBorderColor = ColorScheme.SpectrumBorderColor;
            FMODDisplay.SpectrumColor = ColorScheme.SpectrumColor;
            FMODDisplay.VUMeterBackColor = ColorScheme.VUBackgroundColor;
            FMODDisplay.VUMeterBorderColor = ColorScheme.VUBorderColor;
            FMODDisplay.VUMeterLColor = ColorScheme.VUMeterLColor;
            FMODDisplay.VUMeterRColor = ColorScheme.VUMeterRColor;
            FMODDisplay.SpectrumColorA = ColorScheme.SpectrumColorA;
            FMODDisplay.SpectrumColorB = ColorScheme.SpectrumColorB;
            FMODDisplay.SpectrumColorC = ColorScheme.SpectrumColorC;
            dispPanel.BackColor = ColorScheme.DisplayBackgroundColor;
            // The radio and VU panels both take the spectrum border colour rather than a colour of
            // their own.
            radioPanel.BackColor = ColorScheme.SpectrumBorderColor;
            ex_vuPanel.BackColor = ColorScheme.SpectrumBorderColor;
            // The display panel's size handler is called directly, so it runs without an actual
            // resize.
            dispPanel_SizeChanged(this, new EventArgs());
            UpdateSpectrum();
            DrawPosBar();
            CheckAndUpdateWaveForm();
            UpdateVolumeBar();
            PosPanel_SizeChanged(null, null);
        }



        /// <summary>
        /// Refreshes the file-list copy submenu each time it opens: with no target folder both
        /// entries are disabled and show placeholder text, otherwise they show the folder path.
        /// </summary>
        private void copyToToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (Settings.CopyToFolder.Length == 0)
            {
                mnuCopyToFolder.Text = "Pick folder!";
                mnuCopyToFolder.Enabled = false;
                mnuCopyToFolderOpen.Text = "...";
                mnuCopyToFolderOpen.Enabled = false;
                return;
            }
            mnuCopyToFolder.Text = Settings.CopyToFolder;
            mnuCopyToFolder.Enabled = true;
            mnuCopyToFolderOpen.Text = "Open \"" + Settings.CopyToFolder + "\"";
            mnuCopyToFolderOpen.Enabled = true;
        }

        /// <summary>
        /// Asks for a target folder, stores it as the shared copy target and copies the selected
        /// files at once; cancelling the dialog changes nothing and copies nothing.
        /// </summary>
        private void pickFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog frmF = new FolderBrowserDialog();
            if (frmF.ShowDialog() == DialogResult.OK)
            {
                Settings.CopyToFolder = frmF.SelectedPath;
                CopySelectedFileToFolder();
            }
        }

        private void mnuCopyToFolder_Click(object sender, EventArgs e)
        {
            CopySelectedFileToFolder();
        }
    
 
        /// <summary>
        /// Same as the file-list variant, but copies the files of the selected system folder.
        /// </summary>
        private void pickFolderToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog frmF = new FolderBrowserDialog();
            if (frmF.ShowDialog() == DialogResult.OK)
            {
                Settings.CopyToFolder = frmF.SelectedPath;
                CopySelectedSystemFolderToFolder();
            }
        }

        /// <summary>
        /// Same gating as the file-list submenu, for the system-folder entries.
        /// </summary>
        private void copyToToolStripMenuItem1_DropDownOpening(object sender, EventArgs e)
        {
            if (Settings.CopyToFolder.Length == 0)
            {
                mnuSystemCopyToFolder.Text = "Pick folder!";
                mnuSystemCopyToFolder.Enabled = false;
                mnuSystemCopyToFolderOpen.Text = "...";
                mnuSystemCopyToFolderOpen.Enabled = false;
                return;
            }
            mnuSystemCopyToFolder.Text = Settings.CopyToFolder;
            mnuSystemCopyToFolder.Enabled = true;
            mnuSystemCopyToFolderOpen.Text = "Open \"" + Settings.CopyToFolder + "\"";
            mnuSystemCopyToFolderOpen.Enabled = true;

        }

        private void mnuSystemCopyToFolder_Click(object sender, EventArgs e)
        {
            CopySelectedSystemFolderToFolder();
        }

        private void pickFolderToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog frmF = new FolderBrowserDialog();
            if (frmF.ShowDialog() == DialogResult.OK)
            {
                Settings.CopyToFolder = frmF.SelectedPath;
                CopySelectedPlaylistToFolder();
            }
        }

        /// <summary>
        /// Only the playlist copy entry is gated here.
        /// </summary>
        private void copyToToolStripMenuItem2_DropDownOpening(object sender, EventArgs e)
        {
            if (Settings.CopyToFolder.Length == 0)
            {
                mnuCopyPlaylistToFolder.Text = "Pick folder!";
                mnuCopyPlaylistToFolder.Enabled = false;
                return;
            }
            mnuCopyPlaylistToFolder.Text = Settings.CopyToFolder;
            mnuCopyPlaylistToFolder.Enabled = true;

        }

        private void mnuCopyPlaylistToFolder_Click(object sender, EventArgs e)
        {
            CopySelectedPlaylistToFolder();
        }

        /// <summary>
        /// Parameterless form used by the menus: null arrays make the overload below read the
        /// current list selection.
        /// </summary>
        private void CopySelectedFileToFolder()
        {
            CopySelectedFileToFolder(null, null);
        }

        /// <summary>
        /// Copies the given files, or, when either array is null, the files selected in lstFiles,
        /// into Settings.CopyToFolder. Filenames and Filepaths are paired by index, so Filepaths
        /// needs at least as many entries as Filenames.
        /// </summary>
        public void CopySelectedFileToFolder(string[] Filenames, string[] Filepaths)
        {
            int TotalCopied = 0;
            string[] SrcPaths;
            string[] SrcFiles;

            if (Filenames != null && Filepaths != null)
            {
                SrcFiles = Filenames;
                SrcPaths = Filepaths;
            }
            else
            {
                SrcFiles = new string[lstFiles.SelectedItems.Count];
                SrcPaths = new string[lstFiles.SelectedItems.Count];
                for (int i = 0; i < lstFiles.SelectedItems.Count; i++)
                {
                    // Each item's Tag is split on ';': the first part is used as the folder and
                    // the second as the file name, e.g. a Tag of "Music;a.mp3" yields folder
                    // "Music" and file "a.mp3".
                    var parts = ((string)lstFiles.SelectedItems[i].Tag).Split(';');
                    SrcFiles[i] = parts[1];
                    SrcPaths[i] = parts[0];
                }
            }

            // The wait cursor is set and DoEvents run so the cursor shows before the progress
            // window opens.
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            frmCopyFile fm = new frmCopyFile();
            fm.lbCaption.Text = "Copying files...";
            fm.lbCurProgress.Text = "...";
            fm.lbOverallProgress.Text = "...";
            // The progress window is shown non-modally and owned by this form, so the loop keeps
            // running while it is visible; DoEvents in the loop lets it repaint and register its
            // abort.
            fm.Show(this);
            for (int i = 0; i < SrcFiles.Length; i++)
            {
                // The counter goes up before the copy, so "1 / 3" is shown while the first of
                // three files is being copied.
                TotalCopied++;
                fm.lbOverallProgress.Text = TotalCopied.ToString() + " / " + SrcFiles.Length.ToString();
                fm.ProgressBar2(TotalCopied, SrcFiles.Length);
                Application.DoEvents();
                // With AutoRename true, CopyFileTo returns false only when the user answers No to
                // its error prompt, which ends the batch.
                if (!CopyFileTo(Path.Combine(SrcPaths[i], SrcFiles[i]), Settings.CopyToFolder, m_FileCopy_BufferSize, ref fm, true))
                {
                    break;
                }
                // An abort during a file is seen here after CopyFileTo has already deleted the
                // partial copy.
                if (fm.Aborted)
                {
                    break;
                }
            }

            // Closing and disposing here covers both the normal end of the loop and the break
            // paths.
            fm.Close();
            fm.Dispose();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Copies every file the database lists for the one selected system folder; with no folder
        /// or several folders selected nothing happens.
        /// </summary>
        private void CopySelectedSystemFolderToFolder()
        {
            int TotalCopied = 0;
            cFileSystem FS = new cFileSystem(false);
            string FPath = "";
            cFolder F;
            List<cFile> Files;

            if (lstSystemFolders.SelectedItems.Count != 1)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            // The folder item's Tag holds the folder path, which is looked up through Con; when no
            // folder is found only the cursor is reset.
            FPath = (string)lstSystemFolders.SelectedItems[0].Tag;
            F = FS.GetDBFolder(FPath, Con);
            if (F != null)
            {
                Files = F.GetDBFiles("",false, Con);
                frmCopyFile fm = new frmCopyFile();
                fm.lbCaption.Text = "Copying files...";
                fm.lbCurProgress.Text = "...";
                fm.lbOverallProgress.Text = "...";
                fm.Show(this);
                foreach (cFile CurFile in Files)
                {
                    TotalCopied++;
                    fm.lbOverallProgress.Text = TotalCopied.ToString() + " / " + Files.Count.ToString();
                    fm.ProgressBar2(TotalCopied, Files.Count);
                    Application.DoEvents();
                    if (!CopyFileTo(Path.Combine(CurFile.FolderPath, CurFile.FileName), Settings.CopyToFolder, m_FileCopy_BufferSize, ref fm, true))
                    {
                        break;
                    }
                    if (fm.Aborted)
                    {
                        break;
                    }
                }

                fm.Close();
                fm.Dispose();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Copies every file of the one selected playlist, using the same loop as the folder copy.
        /// </summary>
        private void CopySelectedPlaylistToFolder()
        {
            int TotalCopied = 0;
            cFileSystem FS = new cFileSystem(false);
            int PListID = -1;
            List<cFile> Files;

            if (lstPlayLists.SelectedItems.Count != 1)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            // The playlist item's Tag holds the playlist ID as an int.
            PListID = (int)lstPlayLists.SelectedItems[0].Tag;
            // An empty cFolder is built only to call GetDBPlaylistFiles, which is given the
            // playlist ID.
            cFolder F = new cFolder("",0,0,0,"");
            if (F != null)
            {
                Files = F.GetDBPlaylistFiles(PListID, "", Con);
                frmCopyFile fm = new frmCopyFile();
                fm.lbCaption.Text = "Copying files...";
                fm.lbCurProgress.Text = "...";
                fm.lbOverallProgress.Text = "...";
                fm.Show(this);
                foreach (cFile CurFile in Files)
                {
                    TotalCopied++;
                    fm.lbOverallProgress.Text = TotalCopied.ToString() + " / " + Files.Count.ToString();
                    fm.ProgressBar2(TotalCopied, Files.Count);
                    Application.DoEvents();
                    if (!CopyFileTo(Path.Combine(CurFile.FolderPath, CurFile.FileName), Settings.CopyToFolder, m_FileCopy_BufferSize, ref fm, true))
                    {
                        break;
                    }
                    if (fm.Aborted)
                    {
                        break;
                    }
                }

                fm.Close();
                fm.Dispose();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Overload for callers that do not need the final destination path.
        /// </summary>
        private bool CopyFileTo(string SourceFile, string DestinationFolder, int BufferSize, ref frmCopyFile fm, bool AutoRename)
        {
            string NewDistination = "";
            return CopyFileTo(SourceFile, DestinationFolder, BufferSize, ref fm, AutoRename, ref NewDistination);
        }

        /// <summary>
        /// Copies SourceFile into DestinationFolder in blocks of BufferSize bytes, updating fm's
        /// current-file label and bar at most every 500 ms. With AutoRename an existing name gets a
        /// counter; otherwise an existing target makes it return false at once. It returns true on
        /// success and on abort, after deleting the partial copy; on an exception it asks the user
        /// and returns their Yes or No as true or false. NewDistination is set only when the copy
        /// was not aborted.
        /// </summary>
        private bool CopyFileTo(string SourceFile, string DestinationFolder, int BufferSize, ref frmCopyFile fm, bool AutoRename, ref string NewDistination)
        {
            FileStream src = null;
            FileStream dst = null;
            string Dest = Path.Combine(DestinationFolder, Path.GetFileName(SourceFile));
            int FileI = 0;
            string NewFile = "";
            try
            {
                if (AutoRename)
                {
                    // Tries numbered names until a free one is found: if song.mp3 and song (1).mp3
                    // exist, the copy becomes song (2).mp3.
                    while (File.Exists(Dest))
                    {
                        FileI++;
                        NewFile = Path.GetFileNameWithoutExtension(Path.GetFileName(SourceFile)) + " (" + FileI.ToString() + ")" + Path.GetExtension(Path.GetFileName(SourceFile));
                        Dest = Path.Combine(DestinationFolder, NewFile);
                    }
                }
                else
                {
                    if (File.Exists(Dest))
                    {
                        return false;
                    }
                }
                src = new FileStream(SourceFile, FileMode.Open, FileAccess.Read);
                // FileMode.Create truncates an existing file, so the checks above are what keep a
                // target from being overwritten.
                dst = new FileStream(Dest, FileMode.Create, FileAccess.Write);
                int ReturnByte = -1;
                int TotalBytes = (int)src.Length;
                int TotalRead = 0;
                double Progress = 0;
                DateTime PrevProgressTime = System.DateTime.Now;
                byte[] Buffer = new byte[BufferSize];
                fm.lbCurProgress.Text = "...";
                fm.Progress1Clear();
                // The loop ends when Read returns 0 at end of file; that last pass writes zero
                // bytes.
                while (ReturnByte != 0)
                {
                    ReturnByte = src.Read(Buffer, 0, BufferSize);
                    TotalRead += ReturnByte;
                    TotalBytes -= ReturnByte;
                    dst.Write(Buffer, 0, ReturnByte);
                    // Percent done comes from the bytes still left: for a 2000-byte file after 500
                    // bytes, TotalBytes is 1500 and Progress is (2000 - 1500) / 20 = 25.
                    Progress = (src.Length - TotalBytes) / (src.Length / 100.0);
                    // The label, the bar and the abort check are all updated only once 500 ms have
                    // passed, so an abort takes effect at the next such tick.
                    if ((DateTime.Now - PrevProgressTime).TotalMilliseconds >= 500)
                    {
                        PrevProgressTime = System.DateTime.Now;
                        fm.lbCurProgress.Text = Path.GetFileName(SourceFile) + " (" + Progress.ToString("00") + "%)";
                        fm.ProgressBar1((int)Progress, 100);
                        if (fm.Aborted)
                        {
                            break;
                        }
                    }
                    Application.DoEvents();
                }
                // Streams are closed before a partial copy can be deleted; the finally block
                // closes them again on paths where an exception skipped this.
                src.Close();
                dst.Close();
                // 100% is shown even after an abort, just before the partial file is removed.
                Progress = 100;
                fm.lbCurProgress.Text = Path.GetFileName(SourceFile) + " (" + Progress.ToString("00") + "%)";
                fm.ProgressBar1((int)Progress, 100);
                Application.DoEvents();
                if (fm.Aborted)
                {
                    if (File.Exists(Dest))
                    {
                        File.Delete(Dest);
                    }
                }
                else
                {
                    NewDistination = Dest;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any error, such as an unreadable source or an unwritable folder, shows a prompt;
                // Yes returns true so the batch goes on with the next file, No returns false and
                // stops it.
                return (MessageBox.Show("Error copying file '" + SourceFile + "' To '" + Dest + "'" + "\r\n" + ex.Message + "\r\n\r\nContinue operation?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes);
            }
            finally
            {
                if (src != null)
                {
                    src.Close();
                }
                if (dst != null)
                {
                    dst.Close();
                }
            }
        }




        /// <summary>
        /// A left double-click on the tray icon brings the window back from the tray.
        /// </summary>
        private void SysTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                RestoreFromTray();
            }
        }

        /// <summary>
        /// A left click on the tray icon brings the window forward. With minimize-to-tray on, a
        /// hidden window is restored, and a visible, not minimized window is activated only when
        /// another window has the foreground; a visible but minimized window is left as it is.
        /// </summary>
        private void SysTray_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (Settings.MinimizeToTray)
                {
                    if (!this.Visible)
                    {
                        RestoreFromTray();
                    }
                    else
                    {
                        if (this.WindowState != FormWindowState.Minimized && vbAccelerator.Libraries.Win32.Win32Native.GetForegroundWindow() != this.Handle)
                        {
                            this.Activate();
                        }
                    }
                }
                else
                {
                    // Without minimize-to-tray, a minimized window is set back to normal and
                    // activated; otherwise it is activated only if it is not already in the
                    // foreground.
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        this.WindowState = FormWindowState.Normal;
                        this.Activate();
                    }
                    else
                    {
                        if (vbAccelerator.Libraries.Win32.Win32Native.GetForegroundWindow() != this.Handle)
                        {
                            this.Activate();
                        }
                    }
                }
            }
        }

    }
}
