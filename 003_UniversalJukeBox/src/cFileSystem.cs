/*
 * Scans disk folders for media files, reads their attributes through plug-in handlers, and stores
 * folders, files and playlists in an OLE DB database with the tables TAB_FOLDERS, TAB_FILES,
 * TAB_PLAYLISTS and TAB_PLAYLIST_DATA. A scan starts at ScanPath and recurses through ScanFolder.
 * It raises NewFolder and NewFile so a listener can stop it, calls GetFileAttributes for each
 * matching file, and hands each folder's results to AddDBFolder, which inserts or updates rows and
 * keeps the stored folder size and file count. CountFoldersAndFiles walks the same tree by the
 * same rules beforehand to give totals, and RemoveNonExistingFilesFromDB later prunes rows whose
 * files or folders are gone. The other methods read and edit playlists and build filtered or
 * random track queries, each on the connection it is given, which must already be open. The OLE DB
 * provider binds parameters by position, so each method adds its parameters in the order their
 * placeholders appear in the SQL text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FI_PlugIn;

namespace Universal_JukeBox {
    /// <summary>
    /// Scans folders for media files and keeps the file, folder and playlist
    /// tables of the database up to date. It has other functions as to retreive information about
    /// a file.
    /// </summary>
    public class cFileSystem {

        /// <summary>
        /// Attribute handlers that GetFileAttributes searches in list order; the first one whose
        /// HandledExtensions contains the file's lowercase extension supplies the attributes, so
        /// the order of this list decides which handler wins when two claim the same extension.
        /// </summary>
        private List<iAttributeHandler> Plugins;
        /// <summary>
        /// Raised by ScanFolder for each folder before its files are read; a handler sets StopScan
        /// to true to end the whole scan, not just this folder.
        /// </summary>
        public event NewFolderHandler NewFolder;
        /// <summary>
        /// Raised by ScanFolder for each matching file before its attributes are read, with the
        /// full path, the file name and the size in bytes; setting StopScan ends the whole scan.
        /// </summary>
        public event NewFileHandler NewFile;
        /// <summary>
        /// Collects the path and message of every file whose attributes could not be read in
        /// GetFileAttributes; entries build up across scans because nothing in this class clears
        /// the list.
        /// </summary>
        public List<cFileError> FileErrors = new List<cFileError>();

        /// <summary>
        /// Empty Constructor
        /// </summary>
        public cFileSystem() {
            // With no handlers GetFileAttributes falls back to the basic attributes that FileInfo
            // alone can give: file type, size and a title built from the name.
            Plugins = new List<iAttributeHandler>();
        }

        /// <summary>
        /// With LoadPlugins false the list starts empty, as with the parameterless constructor;
        /// with true, plug-ins are read from a folder named plugins beside the assembly that holds
        /// this class.
        /// </summary>
        public cFileSystem(bool LoadPlugins) {
            if (LoadPlugins) {
                FileInfo AppInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
                string AppPath = AppInfo.DirectoryName;
                Plugins = Load_iA_Plugins(Path.Combine(AppPath, "plugins"));
            }
            else{
                Plugins = new List<iAttributeHandler>();
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so a caller that adds or removes handlers
        /// changes what later attribute lookups use.
        /// </summary>
        public List<iAttributeHandler> Get_iA_Plugins {
            get { return Plugins; }
        }

        /// <summary>
        /// Loads each *.upa file in PluginPath as an assembly and creates its type named
        /// cAttributeHandler through the parameterless constructor. The type is looked up by that
        /// bare name, without a namespace. Every file that fails is counted and appended to
        /// errors.log in the same folder, and a single warning box names that folder after the
        /// loop. If nothing loads, or the folder does not exist, the built-in cAttributeHandler is
        /// added, so the list returned always holds at least one handler.
        /// </summary>
        public List<iAttributeHandler> Load_iA_Plugins(string PluginPath) {
            int PluginLoadErrors = 0;
            List<iAttributeHandler> pl = new List<iAttributeHandler>();
            if (Directory.Exists(PluginPath)) {
                DirectoryInfo di = new DirectoryInfo(PluginPath);
                // Files are taken in the order GetFiles returns them, and that order becomes the
                // handler order in Plugins.
                foreach (FileInfo fi in di.GetFiles("*.upa")) {
                    try {
                        // A file that is not a valid assembly throws here and is logged below.
                        Assembly a = Assembly.LoadFile(fi.FullName);
                        // GetType returns null when no type has this name; CreateInstance then
                        // throws, and a type that does not implement iAttributeHandler fails the
                        // cast, so both cases land in the catch below and are logged.
                        Type t = a.GetType("cAttributeHandler");
                        pl.Add((iAttributeHandler)Activator.CreateInstance(t));

                    }
                    catch (Exception exc) {
                        // A failure while writing the log is shown but does not stop the loop; the
                        // finally block closes the writer when a WriteLine threw before the
                        // explicit Close was reached.
                        StreamWriter sw = null;
                        PluginLoadErrors++;
                        try {
                            sw = new StreamWriter(Path.Combine(PluginPath, "errors.log"), true);
                            sw.WriteLine(DateTime.Now.ToString("dd-MM-yyyy hh:mm:ss") + " - Error loading plugin:");
                            sw.WriteLine(fi.FullName);
                            sw.WriteLine("Error:" + exc.Message);
                            sw.WriteLine("");
                            sw.Close();
                        }
                        catch (Exception e1) {
                            cErrorHandler.ShowError(e1, "Write error log for load_plugin_error");
                        }
                        finally {
                            if (sw != null)
                                sw.Close();
                        }
                    }
                }
                // Only one message box appears per call, however many plug-ins failed.
                if (PluginLoadErrors > 0) {
                    MessageBox.Show("One or more 'upa' plugins could not be loaded. See the error.log file, located in the folder '" + PluginPath + "'", "Error loading plugins", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // The built-in handler is the fallback when no plug-in loaded, so GetFileAttributes
            // always has a handler to try for the extensions it covers.
            if (pl.Count == 0) {
                pl.Add(new cAttributeHandler());
            }
            if (pl.Count > 0) {
                return pl;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Appends a parenthesised word filter to Where and adds the matching parameters to
        /// Parameters; GetRandomTracksSQL uses it for radio stations. Words come from ExplicitWords
        /// and from the comma-separated Filter: a leading + puts a word in the required group, - in
        /// the excluded group, and any other word in the optional group. Each word is tested with
        /// LIKE against folder path, file name, artist, title, description, formatted duration,
        /// album and genre. Values are bound exactly as given, so a word matches inside a field
        /// only when it carries its own % wildcards.
        /// </summary>
        public void GetTrackFilterWhereClause(List<string> ExplicitWords, string Filter, ref string Where, ref List<OleDbParameter> Parameters) {
            string[] s1Prms = null;
            // Filter is split only when it is not empty; a null Filter throws here, before the try
            // block.
            if (Filter.Length > 0) s1Prms = Filter.Split(',');
            string Sql = "";
            List<string> MWords = new List<string>();
            List<string> NoWords = new List<string>();
            List<string> YesWords = new List<string>();
            OleDbParameter Prm;

            //MWords are manditory words.
            if (ExplicitWords.Count > 0) {
                for (int MW = 0; MW < ExplicitWords.Count; MW++) {
                    // A leading "+" makes the word required, "-" makes it excluded, and anything
                    // else makes it optional; an empty word is skipped.
                    if (ExplicitWords[MW].Length == 0) continue;
                    if (ExplicitWords[MW].Substring(0, 1) == "+") {
                        MWords.Add(ExplicitWords[MW].Remove(0, 1));
                    }
                    else if (ExplicitWords[MW].Substring(0, 1) == "-") {
                        NoWords.Add(ExplicitWords[MW].Remove(0, 1));
                    }
                    else {
                        YesWords.Add(ExplicitWords[MW]);
                    }
                }
            }

            try {
                // When Where already holds a clause, as when GetRandomTracksSQL has written the
                // genre or year test, the word filter is joined with AND; otherwise it opens the
                // WHERE itself.
                if (Where.Length == 0)
                    Where = " WHERE (";
                else
                    Where = Where + " AND (";

                // Filter words are split on "," and trimmed, so "rock, +pop" gives the required
                // word "pop"; an empty word, as between two commas, is skipped.
                if (s1Prms != null) {
                    for (int i = 0; i < s1Prms.Length; i++) {
                        s1Prms[i] = s1Prms[i].Trim();
                        if (s1Prms[i].Length == 0) continue;
                        if (s1Prms[i].Substring(0, 1) == "+") {
                            MWords.Add(s1Prms[i].Remove(0, 1));
                        }
                        else if (s1Prms[i].Substring(0, 1) == "-") {
                            NoWords.Add(s1Prms[i].Remove(0, 1));
                        }
                        else {
                            YesWords.Add(s1Prms[i]);
                        }
                    }
                }

                #region Word group clauses
                // Example: with Where empty, Filter "rock,+pop,-live" builds " WHERE
                // (((...@FilterA_0)) AND ((...@FilterB_0)) AND NOT ((...@FilterC_0)))". Optional
                // words are joined with OR, so a row needs any one of them, and their parameters
                // FilterA_0, FilterA_1 and so on are added in placeholder order.
                if (YesWords.Count > 0) {
                    Sql += "(";
                    for (int i = 0; i < YesWords.Count; i++) {
                        Sql += @"(
					FolderPath like @FilterA_" + i.ToString() + @" or
					FileName like @FilterA_" + i.ToString() + @" or 
					attArtist like @FilterA_" + i.ToString() + @" or 
					attTitle like @FilterA_" + i.ToString() + @" or 
					attDescription like @FilterA_" + i.ToString() + @" or 
					attFormattedDuration like @FilterA_" + i.ToString() + @" or 
					attAlbum like @FilterA_" + i.ToString() + @" or
					attGenre like @FilterA_" + i.ToString() + @")";
                        // No OR follows the last word, so three optional words give A_0 OR A_1 OR
                        // A_2.
                        if (i < YesWords.Count - 1)
                            Sql += " OR ";
                        Prm = new OleDbParameter();
                        Prm.DbType = DbType.String;
                        Prm.ParameterName = "FilterA_" + i.ToString();
                        Prm.Value = YesWords[i];
                        Parameters.Add(Prm);
                    }
                    Sql += ")";
                }

                // Required words are joined with AND among themselves and with AND to the optional
                // group, so every required word must match somewhere in the row.
                if (MWords.Count > 0) {
                    if (Sql.Length > 0)
                        Sql += " AND (";
                    else
                        Sql += " (";
                    for (int i = 0; i < MWords.Count; i++) {
                        Sql += @"(
					FolderPath like @FilterB_" + i.ToString() + @" or
					FileName like @FilterB_" + i.ToString() + @" or 
					attArtist like @FilterB_" + i.ToString() + @" or 
					attTitle like @FilterB_" + i.ToString() + @" or 
					attDescription like @FilterB_" + i.ToString() + @" or 
					attFormattedDuration like @FilterB_" + i.ToString() + @" or 
					attAlbum like @FilterB_" + i.ToString() + @" or
					attGenre like @FilterB_" + i.ToString() + @")";
                        if (i < MWords.Count - 1)
                            Sql += " AND ";
                        Prm = new OleDbParameter();
                        Prm.DbType = DbType.String;
                        Prm.ParameterName = "FilterB_" + i.ToString();
                        Prm.Value = MWords[i];
                        Parameters.Add(Prm);
                    }
                    Sql += ")";
                }

                // Excluded words are joined with OR inside one NOT, so a row is dropped when any
                // excluded word matches. Because each group's index starts again at 0, the A, B
                // and C prefixes are what keep the parameter names apart.
                if (NoWords.Count > 0) {
                    if (Sql.Length > 0)
                        Sql += " AND NOT (";
                    else
                        Sql += " NOT (";
                    for (int i = 0; i < NoWords.Count; i++) {
                        Sql += @"(
					FolderPath like @FilterC_" + i.ToString() + @" or
					FileName like @FilterC_" + i.ToString() + @" or 
					attArtist like @FilterC_" + i.ToString() + @" or 
					attTitle like @FilterC_" + i.ToString() + @" or 
					attDescription like @FilterC_" + i.ToString() + @" or 
					attFormattedDuration like @FilterC_" + i.ToString() + @" or 
					attAlbum like @FilterC_" + i.ToString() + @" or
					attGenre like @FilterC_" + i.ToString() + @")";
                        if (i < NoWords.Count - 1)
                            Sql += " OR ";
                        Prm = new OleDbParameter();
                        Prm.DbType = DbType.String;
                        Prm.ParameterName = "FilterC_" + i.ToString();
                        Prm.Value = NoWords[i];
                        Parameters.Add(Prm);
                    }
                    Sql += ")";
                }

                #endregion
                // The closing parenthesis pairs the one opened with WHERE or AND above.
                Where = Where + Sql + ")";
            }
            catch { }
        }

        /// <summary>
        /// Returns full file records matching a comma-separated Filter, joined with their folder
        /// paths and sorted by OrderBy or else by FileName. Word prefixes work as in
        /// GetTrackFilterWhereClause: + required, - excluded, anything else optional. Here the
        /// parameters are numbered Filter_1, Filter_2 and so on across all three groups, and with
        /// UseWildCard each word is wrapped in % so it matches inside a field. An empty list comes
        /// back when no word remains; null comes back after an error, which is shown through
        /// cErrorHandler.
        /// </summary>
        public List<cFile> GetDBFilesWithFilter(string Filter, string OrderBy, bool UseWildCard, OleDbConnection Con) {
            List<cFile> Files = new List<cFile>();
            OleDbParameter Prm;
            OleDbDataReader Rdr = null;
            List<OleDbParameter> Parameters = new List<OleDbParameter>();

            // Split always yields at least one part, so an empty Filter gives one empty word; empty
            // words are skipped below.
            string[] s1Prms = Filter.Split(',');
            ArrayList MWords = new ArrayList();
            ArrayList NoWords = new ArrayList();
            ArrayList YesWords = new ArrayList();
            cFile File;
            int PrmCount = 0;
            // An empty char array makes TrimStart remove leading white space, so " +pop" is read
            // as the required word "pop".
            for (int i = 0; i < s1Prms.Length; i++) {
                s1Prms[i] = s1Prms[i].TrimStart(new char[] { });

            }
            // Example: "rock, +pop,-live" gives optional rock, required pop and excluded live;
            // empty parts, as between two commas, are skipped.
            for (int i = 0; i < s1Prms.Length; i++) {
                if (s1Prms[i].Length == 0) continue;
                if (s1Prms[i].Substring(0, 1) == "+") {
                    MWords.Add(s1Prms[i].Substring(1, s1Prms[i].Length - 1));
                }
                else if (s1Prms[i].Substring(0, 1) == "-") {
                    NoWords.Add(s1Prms[i].Substring(1, s1Prms[i].Length - 1));
                }
                else {
                    YesWords.Add(s1Prms[i]);
                }

            }

            string Sql = "";
            string MSql = "";
            string NSql = "";
            string TSql = "";

            // PrmCount keeps rising across the groups, so one word in each group gives Filter_1,
            // Filter_2 and Filter_3, in the same order as the parameters are added and the
            // placeholders written.
            PrmCount = 0;
            try {
                #region Word group clauses
                if (YesWords.Count > 0) {
                    Sql += "(";
                    for (int i = 0; i < YesWords.Count; i++) {
                        PrmCount++;
                        Sql += (i > 0 ? " OR " : "") + @"(
					FolderPath like @Filter_" + PrmCount.ToString() + @" or
					FileName like @Filter_" + PrmCount.ToString() + @" or 
					attArtist like @Filter_" + PrmCount.ToString() + @" or 
					attTitle like @Filter_" + PrmCount.ToString() + @" or 
					attDescription like @Filter_" + PrmCount.ToString() + @" or 
					attFormattedDuration like @Filter_" + PrmCount.ToString() + @" or 
					attAlbum like @Filter_" + PrmCount.ToString() + @" or
					attGenre like @Filter_" + PrmCount.ToString() + @")";

                        Prm = new OleDbParameter();
                        Prm.DbType = DbType.String;
                        Prm.ParameterName = "Filter_" + PrmCount.ToString();
                        // With UseWildCard the word "pop" is bound as "%pop%"; white space around
                        // the word is trimmed first.
                        if (UseWildCard)
                            Prm.Value = "%" + YesWords[i].ToString().TrimStart(new char[] { }).TrimEnd(new char[] { }) + "%";
                        else
                            Prm.Value = YesWords[i].ToString().TrimStart(new char[] { }).TrimEnd(new char[] { });
                        Parameters.Add(Prm);
                    }
                    Sql += ")";
                }

                if (MWords.Count > 0) {
                    MSql += "(";
                    for (int i = 0; i < MWords.Count; i++) {
                        PrmCount++;
                        MSql += (i > 0 ? " AND " : "") + @"(
					FolderPath like @Filter_" + PrmCount.ToString() + @" or
					FileName like @Filter_" + PrmCount.ToString() + @" or 
					attArtist like @Filter_" + PrmCount.ToString() + @" or 
					attTitle like @Filter_" + PrmCount.ToString() + @" or 
					attDescription like @Filter_" + PrmCount.ToString() + @" or 
					attFormattedDuration like @Filter_" + PrmCount.ToString() + @" or 
					attAlbum like @Filter_" + PrmCount.ToString() + @" or
					attGenre like @Filter_" + PrmCount.ToString() + @")";
                        Prm = new OleDbParameter();
                        Prm.DbType = DbType.String;
                        Prm.ParameterName = "Filter_" + PrmCount.ToString();
                        if (UseWildCard)
                            Prm.Value = "%" + MWords[i].ToString().TrimStart(new char[] { }).TrimEnd(new char[] { }) + "%";
                        else
                            Prm.Value = MWords[i].ToString().TrimStart(new char[] { }).TrimEnd(new char[] { });
                        Parameters.Add(Prm);
                    }
                    MSql += ")";
                }

                if (NoWords.Count > 0) {
                    NSql += "(";
                    for (int i = 0; i < NoWords.Count; i++) {
                        PrmCount++;
                        NSql += (i > 0 ? " OR " : "") + @"(
					FolderPath like @Filter_" + PrmCount.ToString() + @" or
					FileName like @Filter_" + PrmCount.ToString() + @" or 
					attArtist like @Filter_" + PrmCount.ToString() + @" or 
					attTitle like @Filter_" + PrmCount.ToString() + @" or 
					attDescription like @Filter_" + PrmCount.ToString() + @" or 
					attFormattedDuration like @Filter_" + PrmCount.ToString() + @" or 
					attAlbum like @Filter_" + PrmCount.ToString() + @" or
					attGenre like @Filter_" + PrmCount.ToString() + @")";
                        Prm = new OleDbParameter();
                        Prm.DbType = DbType.String;
                        Prm.ParameterName = "Filter_" + PrmCount.ToString();
                        if (UseWildCard)
                            Prm.Value = "%" + NoWords[i].ToString().TrimStart(new char[] { }).TrimEnd(new char[] { }) + "%";
                        else
                            Prm.Value = NoWords[i].ToString().TrimStart(new char[] { }).TrimEnd(new char[] { });
                        Parameters.Add(Prm);
                    }
                    NSql += ")";
                }
				// The groups are joined as (optional) AND (required) AND NOT (excluded), leaving
				// out any empty group; with only excluded words the clause starts with NOT.
				if (YesWords.Count > 0) {
                    TSql = Sql;
				}

				if (MWords.Count > 0) {
					if (YesWords.Count > 0) {
						TSql = TSql + " AND " + MSql;
					}else{
						TSql = TSql + MSql;
					}
				}

				if (NoWords.Count > 0) {
					if (YesWords.Count > 0 || MWords.Count > 0) {
						TSql = TSql + " AND NOT " + NSql;
					}else{
						TSql = TSql + " NOT " + NSql;
					}	
                }
                #endregion

                // With no words there is nothing to match, and the list stays empty.
                if (TSql.Length == 0) {
                    return Files;
                }

                // OrderBy goes into the SQL text as written, so it must be a valid column list;
                // the inner join leaves out files whose FolderID has no folder row.
                OleDbCommand Cmd = new OleDbCommand(@"
				SELECT
					TAB_FILES.*,TAB_FOLDERS.FolderPath
				FROM
					TAB_FILES
				INNER JOIN TAB_FOLDERS
					ON TAB_FOLDERS.ID = TAB_FILES.FolderID
				WHERE " + TSql + @"
				Order By " + (OrderBy.Length > 0 ? OrderBy : "FileName"), Con);

                for (int i = 0; i < Parameters.Count; i++) {
                    Cmd.Parameters.Add(Parameters[i]);
                }

                Rdr = Cmd.ExecuteReader();
                while (Rdr.Read()) {
                    // Each cast below assumes the column's stored type; an int, double, bool or
                    // DateTime column of another type, or a null in a cast column, throws and the
                    // method returns null after showing the error.
                    File = new cFile();
                    File.FolderPath = (string)Rdr["FolderPath"];
                    File.FileName = (string)Rdr["FileName"];
                    File.Modified = (DateTime)Rdr["dateModified"];
                    File.Attributes.About = Rdr["attAbout"].ToString();
                    File.Attributes.Album = Rdr["attAlbum"].ToString();
                    File.Attributes.Artist = Rdr["attArtist"].ToString();
                    File.Attributes.Author = Rdr["attAuthor"].ToString();
                    File.Attributes.BitRate = Rdr["attBitRate"].ToString();
                    File.Attributes.DataSize = (int)Rdr["attDataSize"];
                    File.Attributes.Description = Rdr["attDescription"].ToString();
                    File.Attributes.Duration = (double)Rdr["attDuration"];
                    File.Attributes.FileType = Rdr["attFileType"].ToString();
                    File.Attributes.FormattedDuration = Rdr["attFormattedDuration"].ToString();
                    File.Attributes.Frequency = Rdr["attFrequency"].ToString();
                    File.Attributes.Genre = Rdr["attGenre"].ToString();
                    File.Attributes.Height = (int)Rdr["attHeight"];
                    File.Attributes.IsLocal = (bool)Rdr["attIsLocal"];
                    File.Attributes.IsStreaming = (bool)Rdr["attIsStreaming"];
                    File.Attributes.IsVideo = (bool)Rdr["attIsVideo"];
                    File.Attributes.Layer = Rdr["attLayer"].ToString();
                    File.Attributes.Mode = Rdr["attMode"].ToString();
                    File.Attributes.Title = Rdr["attTitle"].ToString();
                    File.Attributes.Width = (int)Rdr["attWidth"];
                    File.Attributes.Year = (int)Rdr["attYear"];
					File.Attributes.TrackNumber = (int)Rdr["attTrackNumber"];

                    Files.Add(File);
                }
                return Files;
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return null;
            }
            finally {
                // The reader is closed on every path after it was opened, including the error path
                // that returns null.
                if (Rdr != null)
                    Rdr.Close();
            }
        }

		/// <summary>
		/// Returns all folder rows ordered by OrderBy, or by FolderName, in the direction SortDesc
		/// picks; an empty table gives an empty list, an error gives null after it is shown.
		/// OrderBy is inserted as raw SQL and gets a single ASC or DESC added at its end.
		/// </summary>
		public List<cFolder> GetDBFolders(string OrderBy, bool SortDesc, OleDbConnection Con) {
            List<cFolder> Folders = new List<cFolder>();
			string Sort = "";
            OleDbCommand Cmd;
            OleDbDataReader Rdr = null;
            try {
				if (OrderBy.Length > 0) {
					Sort = " ORDER BY " + OrderBy + (SortDesc ? " DESC" : " ASC");
				}
				else {
					Sort = " ORDER BY FolderName" + (SortDesc ? " DESC" : " ASC");
				}				

                Cmd = new OleDbCommand("SELECT * FROM TAB_FOLDERS" + Sort, Con);
                Rdr = Cmd.ExecuteReader();
                while (Rdr.Read()) {
                    Folders.Add(new cFolder((string)Rdr["FolderPath"], (int)Rdr["ID"], (decimal)Rdr["FolderSize"], (int)Rdr["NumberOfFiles"], (string)Rdr["FolderName"]));
                }
                return Folders;
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return null;
            }
            finally {
                if (Rdr != null)
                    Rdr.Close();
            }
        }

        /// <summary>
        /// Returns the folders whose QUY_FOLDER_GENRES rows have a genre in GenresFilter, bound as
        /// one parameter per genre. Unlike the overload without genres, it returns null both when
        /// no folder matches and after an error.
        /// </summary>
        public List<cFolder> GetDBFolders(string OrderBy, bool SortDesc, string[] GenresFilter, OleDbConnection Con) {
		  List<cFolder> Folders = new List<cFolder>();
			string Sort = "";
           OleDbCommand Cmd;
           OleDbDataReader Rdr = null;
		   string Genres = "";
		   string Sql = "";
           try {
				if (OrderBy.Length > 0) {
					Sort = " ORDER BY " + OrderBy + (SortDesc ? " DESC" : " ASC");
				}
				else {
					Sort = " ORDER BY FolderName" + (SortDesc ? " DESC" : " ASC");
				}				

				/* Get list of genre parameters */
				for (int i = 0; i < GenresFilter.Length; i++){
					// Example: two genres give "@Genre_0,@Genre_1" inside IN (...), and the
					// parameters are added below in the same order.
					Genres = Genres + "@Genre_" + i.ToString() + (i < GenresFilter.Length - 1 ? "," :"");
				}
				
				Sql = @"SELECT TAB_FOLDERS.* FROM TAB_FOLDERS
						INNER JOIN QUY_FOLDER_GENRES ON QUY_FOLDER_GENRES.ID = TAB_FOLDERS.ID
						WHERE QUY_FOLDER_GENRES.attGenre IN (" + Genres + ")" + Sort;

                Cmd = new OleDbCommand(Sql, Con);
				for (int i = 0; i < GenresFilter.Length; i++){
					Cmd.Parameters.AddWithValue("Genre_" + i.ToString(), GenresFilter[i]);
				}
                Rdr = Cmd.ExecuteReader();
                while (Rdr.Read()) {
                    Folders.Add(new cFolder((string)Rdr["FolderPath"], (int)Rdr["ID"], (decimal)Rdr["FolderSize"], (int)Rdr["NumberOfFiles"], (string)Rdr["FolderName"]));
                }
				if (Folders.Count > 0){
					return Folders;
				}else{
					return null;
				}
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return null;
            }
            finally {
                if (Rdr != null)
                    Rdr.Close();
            }
        }

        /// <summary>
        /// Picks one random track, limited to GenresFilter when it is given and skipping any track
        /// whose file name or folder path matches one of ExcludeWords through LIKE; exclusion words
        /// are bound as given, so wildcards must come with them. On success File receives the name,
        /// the folder path and the folder ID in cFile.ID, and true is returned; with no candidate
        /// File is set to null and false is returned. Database errors are not caught here.
        /// </summary>
        public bool GetRandomTrack(string[] GenresFilter, string ExcludeFilePath, ref cFile File, string[] ExcludeWords, OleDbConnection Con) {
			string Sql = "";
			string Genres = "";
			string ExcWords = "";
			string ExcFolder = "";
			OleDbDataReader Rdr = null;
			OleDbCommand Cmd;
			List<cFile> FoundFiles = new List<cFile>();
			int NextIndex = -1;
			Random R = new Random();
			string Filter = "";

			// Each excluded word adds one test on the file name and one on the folder path, all
			// joined with AND, so a track must avoid every word in both places.
			if (ExcludeWords != null){
				for (int i=0;i < ExcludeWords.Length;i++){
					ExcWords = ExcWords + "filename not like @ExcFile_" + i.ToString() + (i < ExcludeWords.Length - 1 ? " AND " : "");
					ExcFolder = ExcFolder + "FolderPath not like @ExcFolder_" + i.ToString() + (i < ExcludeWords.Length - 1 ? " AND " : "");
				}
			}
			
			if (GenresFilter != null){
				for (int i=0;i < GenresFilter.Length;i++){
					Genres = Genres + "@Genre_" + i.ToString() + (i < GenresFilter.Length - 1 ? "," : "");
				}
				// With genres the exclusions follow the genre test, joined with AND; without
				// genres a WHERE is written only when there are exclusions.
				Sql = @"SELECT FolderID,FileName,TAB_FOLDERS.FolderPath from TAB_FILES
					LEFT OUTER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FolderID
					WHERE attGenre in (" + Genres + ")";
					if (ExcWords.Length > 0){
						Sql = Sql + " AND (" + ExcWords + ")";
					}
					if (ExcFolder.Length > 0){
						Sql = Sql + " AND (" + ExcFolder + ")";
					}
			}else{
				Sql = @"SELECT FolderID,FileName,TAB_FOLDERS.FolderPath from TAB_FILES
					LEFT OUTER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FolderID";

					if (ExcWords.Length > 0){
						Filter = " WHERE (" + ExcWords + ")";
					}
					if (ExcFolder.Length > 0){
						if (Filter.Length == 0){
							Filter = " WHERE ";
						}else{
							Filter = Filter + " AND ";
						}
						Filter = Filter + "(" + ExcFolder + ")";
					}
					Sql = Sql + Filter;
			}
			Cmd = new OleDbCommand(Sql,Con);
			// Parameters follow placeholder order: genres first, then file-name exclusions, then
			// folder-path exclusions.
			if (GenresFilter != null){
				for (int i=0;i < GenresFilter.Length;i++){
					Cmd.Parameters.AddWithValue("Genre_" + i.ToString(), GenresFilter[i]);
				}
			}
			if (ExcludeWords != null){
				for (int i=0;i < ExcludeWords.Length;i++){
					Cmd.Parameters.AddWithValue("ExcFile_" + i.ToString(), ExcludeWords[i]);
				}
				for (int i=0;i < ExcludeWords.Length;i++){
					Cmd.Parameters.AddWithValue("ExcFolder_" + i.ToString(), ExcludeWords[i]);
				}
			}
			Rdr = Cmd.ExecuteReader();
			while(Rdr.Read()){
				cFile F = new cFile();
				F.FileName = (string)Rdr["FileName"];
				F.FolderPath = (string)Rdr["FolderPath"];
				F.ID = (int)Rdr["FolderID"];
				FoundFiles.Add(F);
			}
			Rdr.Close();
			if (FoundFiles.Count == 0){
				File = null;
				return false;
			}else {
				// With more than one candidate, drawing repeats until the full path differs,
				// ignoring case, from ExcludeFilePath, so the track just played is not picked
				// again; a single candidate is returned as it is.
				if (FoundFiles.Count > 1){
					do{
						NextIndex = R.Next(FoundFiles.Count);	
					}while (Path.Combine(FoundFiles[NextIndex].FolderPath,FoundFiles[NextIndex].FileName).ToLower() == ExcludeFilePath.ToLower());
					File = FoundFiles[NextIndex];
					return true;
				}else{
					File = FoundFiles[0];
					return true;
				}
			}
		}
		
		/// <summary>
		/// Counts the tracks a radio station would draw from, using the same SQL builder with
		/// CountOnly set; any error while running the count gives 0.
		/// </summary>
		public int GetRandomTracksCount(cRadioStation RadioStation,OleDbConnection Con){
			string Sql = "";
			OleDbCommand Cmd;
			List<OleDbParameter> parms = new List<OleDbParameter>();
			int Count = 0;
			Sql = GetRandomTracksSQL(RadioStation,true,ref parms);
			Cmd = new OleDbCommand(Sql,Con);
			foreach(OleDbParameter P in parms){
				Cmd.Parameters.Add(P);
			}

			try{
				Count = (int)Cmd.ExecuteScalar();
			}catch{}
			return Count;
		}

		/// <summary>
		/// Returns every track matched by the station's settings in random order, or every file
		/// when RadioStation is null. The rows are read into FoundFiles and then moved one at a
		/// time from a random index into ReturnFiles, a shuffle in which any order can come out;
		/// with three rows R.Next is called with 3, 2 and 1. Database errors are not caught here.
		/// </summary>
		public List<cFile> GetRandomTracks(cRadioStation RadioStation, OleDbConnection Con) {
			string Sql = "";
			List<OleDbParameter> Parameters = new List<OleDbParameter>();
			Sql = GetRandomTracksSQL(RadioStation,false,ref Parameters);
			OleDbDataReader Rdr = null;
			OleDbCommand Cmd;
			List<cFile> FoundFiles = new List<cFile>();
			List<cFile> ReturnFiles = new List<cFile>();
			Random R = new Random();
			Cmd = new OleDbCommand(Sql, Con);
			foreach(OleDbParameter P in Parameters){
				Cmd.Parameters.Add(P);
			}

			Rdr = Cmd.ExecuteReader();
			while (Rdr.Read()) {
				cFile F = new cFile();
				F.FileName = (string)Rdr["FileName"];
				F.FolderPath = (string)Rdr["FolderPath"];
				F.ID = (int)Rdr["FolderID"];
				FoundFiles.Add(F);
			}
			Rdr.Close();

			while (FoundFiles.Count > 0) {
				int NextIndex = R.Next(FoundFiles.Count);
				ReturnFiles.Add(FoundFiles[NextIndex]);
				FoundFiles.RemoveAt(NextIndex);
			}
			return ReturnFiles;
		}

		/// <summary>
		/// Builds the SELECT, or the COUNT when CountOnly is set, for a radio station, and appends
		/// its parameters to Parameters in placeholder order: genres, then years, then filter
		/// words. Genres give an attGenre IN test, Years an attYear IN test, and SearchCriteria
		/// with NoWords go through GetTrackFilterWhereClause. A null station selects every file,
		/// and its count form has neither a join nor parameters.
		/// </summary>
		private string GetRandomTracksSQL(cRadioStation RadioStation, bool CountOnly, ref List<OleDbParameter> Parameters) {
			string Sql = "";
			string Genres = "";
			string Years = "";
			List<string> YearValues = new List<string>();
			string Filter = "";
			OleDbParameter Prm;

			if (RadioStation != null) {
				if (RadioStation.Years.Count > 0) {
					for (int Y = 0; Y < RadioStation.Years.Count; Y++) {
						// A % or %% in a year expands to every year it covers: "199%" gives the 10
						// values 1990 to 1999 and "19%%" the 100 values 1900 to 1999, written with
						// two digits. A year without % is used as written.
						if (RadioStation.Years[Y].IndexOf('%') > -1) {
							int Loop = 0;
							string Wildcard = "";
							string DigitsFormat = "";
							if (RadioStation.Years[Y].IndexOf("%%") > -1) {
								Loop = 100;
								Wildcard = "%%";
								DigitsFormat = "00";
							}
							else {
								Loop = 10;
								Wildcard = "%";
								DigitsFormat = "0";
							}
							// Yr is the text before the wildcard, so "19%%" gives "19" and the
							// loop adds "00" to "99" after it.
							string Yr = RadioStation.Years[Y].Substring(0, RadioStation.Years[Y].IndexOf(Wildcard));
							for (int Z = 0; Z < Loop; Z++) {
								YearValues.Add(Yr + Z.ToString(DigitsFormat));
							}

						}
						else {
							YearValues.Add(RadioStation.Years[Y]);
						}
					}
					// One placeholder per expanded value, named Year_0, Year_1 and so on;
					// AddYearParameters uses the same indexes.
					for (int Y = 0; Y < YearValues.Count; Y++) {
						Years = Years + "@Year_" + Y.ToString() + (Y < YearValues.Count - 1 ? "," : "");
					}
				}

				if (RadioStation.Genres.Count > 0) {
					for (int i = 0; i < RadioStation.Genres.Count; i++) {
						Genres = Genres + "@Genre_" + i.ToString() + (i < RadioStation.Genres.Count - 1 ? "," : "");
						Prm = new OleDbParameter();
						Prm.DbType = DbType.String;
						Prm.ParameterName = "Genre_" + i.ToString();
						Prm.Value = RadioStation.Genres[i];
						Parameters.Add(Prm);
					}
					// CountOnly changes only the selected column; joins and filters stay the same,
					// so the count equals the number of rows GetRandomTracks reads.
					if (CountOnly) {
						Sql = @"SELECT Count(FileName) from TAB_FILES
					LEFT OUTER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FolderID
					WHERE attGenre in (" + Genres + ")";
					}else{
						Sql = @"SELECT FolderID,FileName,TAB_FOLDERS.FolderPath from TAB_FILES
					LEFT OUTER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FolderID
					WHERE attGenre in (" + Genres + ")";
					}

					// The year parameters are added after the genre ones, matching the order of
					// the genre IN list and the year IN list in the SQL.
					if (Years.Length > 0) {
						Sql = Sql + " AND attYear in (" + Years + ")";
						AddYearParameters(YearValues, Parameters);
					}

					// As in the branch without genres, word filtering also runs when only NoWords
					// are set.
					if (RadioStation.SearchCriteria.Length > 0 || RadioStation.NoWords.Count > 0) {
						// As in the branch without genres, word filtering also runs when only
						// NoWords are set.
						GetTrackFilterWhereClause(RadioStation.NoWords,RadioStation.SearchCriteria, ref Sql,ref Parameters);
					}
				}
				else {
					if (CountOnly) {
						Sql = @"SELECT Count(FileName) from TAB_FILES
					LEFT OUTER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FolderID";
					}else{
						Sql = @"SELECT FolderID,FileName,TAB_FOLDERS.FolderPath from TAB_FILES
					LEFT OUTER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FolderID";
					}
					// Without genres Filter starts empty, so the year test opens the WHERE and
					// GetTrackFilterWhereClause then joins its clause with AND; without years, the
					// word filter opens the WHERE itself.
					if (Years.Length > 0) {
						if (Filter.Length == 0) {
							Filter = " WHERE ";
						}
						else {
							Filter = Filter + " AND ";
						}
						Filter = Filter + "attYear in (" + Years + ")";
						AddYearParameters(YearValues, Parameters);
					}

					if (RadioStation.SearchCriteria.Length > 0 || RadioStation.NoWords.Count > 0) {
						GetTrackFilterWhereClause(RadioStation.NoWords,RadioStation.SearchCriteria, ref Filter,ref Parameters);
					}
					Sql = Sql + Filter;
				}
			}
			else {
				if (CountOnly) {
					Sql = @"SELECT Count(FileName) from TAB_FILES";
				}else{
					Sql = @"SELECT FolderID,FileName,TAB_FOLDERS.FolderPath from TAB_FILES
					LEFT OUTER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FolderID";
				}
			}
			return Sql;
		}

		/// <summary>
		/// Adds one Int32 parameter per expanded year, named Year_0 upward to match the
		/// placeholders built earlier; the value stays the string from YearValues.
		/// </summary>
		private void AddYearParameters(List<string> YearValues, List<OleDbParameter> Parameters) {
			for (int Y = 0; Y < YearValues.Count; Y++) {
				OleDbParameter Prm = new OleDbParameter();
				Prm.DbType = DbType.Int32;
				Prm.ParameterName = "Year_" + Y.ToString();
				Prm.Value = YearValues[Y];
				Parameters.Add(Prm);
			}
		}

        /// <summary>
        /// Looks up the folder ID by exact path and loads that row through GetDBFolder(int). No
        /// matching path makes ExecuteScalar return null, which Convert.ToInt32 turns into 0, so an
        /// empty cFolder comes back unless a folder has ID 0; any exception gives null.
        /// </summary>
        public cFolder GetDBFolder(string Path, OleDbConnection Con) {
            OleDbCommand Cmd;
            OleDbParameter Prm;
            int ID = 0;
            try {
                Cmd = new OleDbCommand("SELECT ID FROM TAB_FOLDERS WHERE FolderPath = @FolderPath", Con);
                Prm = new OleDbParameter();
                Prm.DbType = DbType.String;
                Prm.ParameterName = "FolderPath";
                Prm.Value = Path;
                Cmd.Parameters.Add(Prm);
                ID = Convert.ToInt32(Cmd.ExecuteScalar());
                return GetDBFolder(ID, Con);
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Returns the folder row with this ID, or an empty cFolder when none exists; null comes
        /// back only after an exception. FolderName is not read into the object here.
        /// </summary>
        public cFolder GetDBFolder(int ID, OleDbConnection Con) {
            cFolder Folder = new cFolder();
            OleDbCommand Cmd;
            OleDbDataReader Rdr = null;
            try {
                Cmd = new OleDbCommand("SELECT * FROM TAB_FOLDERS WHERE ID = " + ID.ToString(), Con);
                Rdr = Cmd.ExecuteReader();
                if (Rdr.Read()) {
                    Folder.FolderPath = (string)Rdr["FolderPath"];
                    Folder.ID = (int)Rdr["ID"];
                    Folder.Size = (decimal)Rdr["FolderSize"];
                    Folder.NumberOfFiles = (int)Rdr["NumberOfFiles"];
                }
                return Folder;
            }
            catch {
                return null;
            }
            finally {
                if (Rdr != null)
                    Rdr.Close();
            }
        }

        /// <summary>
        /// Loads one playlist with its track count and total length, where Siz is the sum of
        /// attDuration divided by 1000. A missing playlist gives an empty cPlaylist, and so does an
        /// error once it has been shown.
        /// </summary>
        public cPlaylist GetPlaylist(int PlaylistID, OleDbConnection Con) {
            OleDbDataReader Rdr = null;
            try {
                OleDbCommand Cmd = new OleDbCommand("SELECT *,(Select Count(refID) from QUY_PLAYLIST_DATA where refID = TAB_PLAYLISTS.ID) as Cnt,(select (sum(attDuration)/1000) as Siz from QUY_PLAYLIST_DATA where refID = TAB_PLAYLISTS.ID) as Siz FROM TAB_PLAYLISTS WHERE ID = " + PlaylistID.ToString(), Con);
                Rdr = Cmd.ExecuteReader();
                cPlaylist Playlist = new cPlaylist();
                if (Rdr.Read()) {
                    double PLength = 0;
                    // With no tracks the SUM is null, so Siz is read only when Cnt is above 0.
                    if ((int)Rdr["Cnt"] > 0) {
                        PLength = (double)Rdr["Siz"];
                    }
                    else {
                        PLength = 0;
                    }
                    Playlist = new cPlaylist((int)Rdr["ID"], (string)Rdr["PlaylistName"], (int)Rdr["Cnt"], PLength);
                }
                return Playlist;
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return new cPlaylist();
            }
            finally {
                if (Rdr != null)
                    Rdr.Close();
            }
        }

        public int GetPlaylistFilesLeft(int PlaylistID, System.Collections.ArrayList PlayedIDs, OleDbConnection Con) {
            string Filter;
            int i;
            OleDbCommand Cmd;
            OleDbParameter Prm;
            int Res = 0;
            try {
                Filter = "";
                // PlayedIDs must hold strings of whole numbers; each is converted and bound as a
                // parameter. An empty list leaves out the NOT IN test, so every track counts.
                for (i = 0; i < PlayedIDs.Count; i++) {
                    Filter = Filter + "@Played_" + i.ToString() + (i < PlayedIDs.Count - 1 ? "," : "");
                }
                Cmd = new OleDbCommand("SELECT COUNT(ID) FROM TAB_PLAYLIST_DATA WHERE refID = " + PlaylistID.ToString() + (Filter.Length > 0 ? " AND NOT ID IN (" + Filter + ")" : "") + ";", Con);
                for (i = 0; i < PlayedIDs.Count; i++) {
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Int32;
                    Prm.ParameterName = "Played_" + i.ToString();
                    Prm.Value = Convert.ToInt32((string)PlayedIDs[i]);
                    Cmd.Parameters.Add(Prm);
                }
                Res = (int)Cmd.ExecuteScalar();
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                Res = 0;
            }
            return Res;
        }

        /// <summary>
        /// Counts the files stored for the folder at FolderPath whose names are not in PlayedIDs,
        /// which here holds file names. Names and path go into the SQL text as quoted literals with
        /// each single quote doubled, so Rock'n'Roll.mp3 becomes 'Rock''n''Roll.mp3'. An empty list
        /// leaves out the NOT IN test; errors are shown and give 0.
        /// </summary>
        public int GetSystemFolderFilesLeft(string FolderPath, System.Collections.ArrayList PlayedIDs, OleDbConnection Con) {
            string Filter;
            int i;
            OleDbCommand Cmd;
            int RetVal;
            try {
                Filter = "";
                for (i = 0; i < PlayedIDs.Count; i++) {
                    Filter = Filter + "'" + ((string)PlayedIDs[i]).Replace("'", "''") + "'" + (i < PlayedIDs.Count - 1 ? "," : "");
                }
                Cmd = new OleDbCommand("SELECT COUNT(TAB_FILES.FileName) FROM TAB_FILES INNER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FOLDERID WHERE TAB_FOLDERS.FOLDERPATH = '" + FolderPath.Replace("'", "''") + "'" + (Filter.Length > 0 ? " AND NOT TAB_FILES.FileName IN (" + Filter + ")" : "") + ";", Con);
                RetVal = (int)Cmd.ExecuteScalar();
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                RetVal = 0;
            }
            return RetVal;
        }


        /// <summary>
        ///   Get the ID of the first track in a playlist.
        /// </summary>
        /// <param name="PlaylistID">
        ///   Playlist ID
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <returns> 
        ///   The ID of the first playlist track, or 0
        /// </returns>
        public int GetPlaylistFirstID(int PlaylistID, OleDbConnection Con) {
            // The first track is the one with the lowest SortID. An empty playlist makes
            // ExecuteScalar return null, the cast then throws, and the error is shown before 0 is
            // returned.
            try {
                OleDbCommand Cmd = new OleDbCommand("SELECT TOP 1 ID FROM QUY_PLAYLIST_DATA WHERE refID = " + PlaylistID.ToString() + " ORDER BY SortID ASC;", Con);
                return (int)Cmd.ExecuteScalar();
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return 0;
            }
        }

        /// <summary>
        /// Returns the ID of the track with the highest SortID; an empty playlist or any error
        /// gives -1 without a message.
        /// </summary>
        public int GetPlaylistLastID(int PlaylistID, OleDbConnection Con) {
            try {
                OleDbCommand Cmd = new OleDbCommand("SELECT TOP 1 ID FROM TAB_PLAYLIST_DATA WHERE refID = " + PlaylistID.ToString() + " ORDER BY SortID DESC;", Con);
                return (int)Cmd.ExecuteScalar();
            }
            catch {
                return -1;
            }
        }

        /// <summary>
        ///   Based on the switches for "order by" specifications, this function
        ///   returns the first track found in a specified folder;
        /// </summary>
        /// <param name="FolderPath">
        ///   Contains the folder path, to obtain the first track from
        /// </param>
        /// <param name="OrderBy">
        ///   Sorting order
        /// </param>
        /// <param name="SortDesc">
        ///   Sort <see langword="true" /> descending, <see langword="false" /> ascending
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <returns> 
        ///   The name of a file
        /// </returns>
        public string GetSystemFolderFirstTrack(string FolderPath, string OrderBy, bool SortDesc, OleDbConnection Con) {
            // Example: OrderBy "attArtist,attAlbum" with SortDesc gives " ORDER BY attArtist
            // DESC,attAlbum DESC", so each listed column gets the direction; without OrderBy it
            // sorts by FileName. TOP 1 then yields the first track, a folder with no files gives
            // null, and database errors are not caught.
            string Sort = "";
            string sDesc = (!SortDesc ? " ASC" : "DESC");
            if (OrderBy.Length > 0) {
                Sort = " ORDER BY " + OrderBy.Replace(",", " " + sDesc + ",") + " " + sDesc;
            }
            else {
                Sort = " ORDER BY FileName " + sDesc;
            }
            OleDbCommand Cmd = new OleDbCommand("SELECT TOP 1 FileName from TAB_FILES INNER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FOLDERID WHERE FolderPath = @FolderPath" + Sort, Con);
            OleDbParameter Prm = new OleDbParameter();
            Prm.ParameterName = "FolderPath";
            Prm.DbType = DbType.String;
            Prm.Value = FolderPath;
            Cmd.Parameters.Add(Prm);
            return (string)Cmd.ExecuteScalar();

        }

        /// <summary>
        /// Lowest playlist ID, or 0 when no playlist exists or the query fails.
        /// </summary>
        public int GetPlaylistFirstPlaylistID(OleDbConnection Con) {
            try {
                OleDbCommand Cmd = new OleDbCommand("SELECT TOP 1 ID FROM TAB_PLAYLISTS ORDER BY ID ASC;", Con);
                return (int)Cmd.ExecuteScalar();
            }
            catch {
                return 0;
            }
        }

        /// <summary>
        /// Highest playlist ID, or 0 when no playlist exists or the query fails.
        /// </summary>
        public int GetPlaylistLastPlaylistID(OleDbConnection Con) {
            try {
                OleDbCommand Cmd = new OleDbCommand("SELECT TOP 1 ID FROM TAB_PLAYLISTS ORDER BY ID DESC;", Con);
                return (int)Cmd.ExecuteScalar();
            }
            catch {
                return 0;
            }
        }

		/// <summary>
		/// Returns the first folder path in the chosen order; an empty table gives null from
		/// ExecuteScalar and an error gives an empty string.
		/// </summary>
		public string GetSystemFolderFirstFolder(string OrderBy, bool SortDesc, OleDbConnection Con) {
			try{
				string Sort = "";
				if (OrderBy.Length > 0){
					Sort = " ORDER BY " + OrderBy + (SortDesc ? " DESC" : " ASC");
				}else{
					Sort = " ORDER BY FolderName" + (SortDesc ? " DESC" : " ASC");
				}
                OleDbCommand Cmd = new OleDbCommand("SELECT TOP 1 FolderPath from TAB_FOLDERS " + Sort, Con);
                return (string)Cmd.ExecuteScalar();
            }
			catch {
                return "";
            }
		}

		/// <summary>
		/// Flips the direction SortDesc picks, so TOP 1 returns the folder that
		/// GetSystemFolderFirstFolder would list last.
		/// </summary>
		public string GetSystemFolderLastFolder(string OrderBy, bool SortDesc, OleDbConnection Con) {
			try{
				string Sort = "";
				if (OrderBy.Length > 0){
					Sort = " ORDER BY " + OrderBy + (SortDesc ? " ASC" : " DESC");
				}else{
					Sort = " ORDER BY FolderName" + (SortDesc ? " ASC" : " DESC");
				}
                OleDbCommand Cmd = new OleDbCommand("SELECT TOP 1 FolderPath from TAB_FOLDERS " + Sort, Con);
                return (string)Cmd.ExecuteScalar();
            }
			catch {
                return "";
            }
		}

		/// <summary>
		/// Works like GetSystemFolderFirstTrack with the direction flipped, so TOP 1 gives the last
		/// track of the requested order; example: "attTrackNumber" with SortDesc false gives "
		/// ORDER BY attTrackNumber DESC". Database errors are not caught.
		/// </summary>
		public string GetSystemFolderLastTrack(string FolderPath, string OrderBy, bool SortDesc, OleDbConnection Con) {
            string Sort = "";
			string sDesc = (SortDesc ? " ASC" : "DESC");
			if (OrderBy.Length > 0){
				Sort = " ORDER BY " + OrderBy.Replace(",", " " + sDesc + ",") + " " + sDesc;
			}else{
				Sort = " ORDER BY FileName" + (SortDesc ? " ASC" : " DESC");
			}

            OleDbCommand Cmd = new OleDbCommand("SELECT TOP 1 FileName from TAB_FILES INNER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FOLDERID WHERE FolderPath = @FolderPath" + Sort, Con);
            OleDbParameter Prm = new OleDbParameter();
            Prm.ParameterName = "FolderPath";
            Prm.DbType = DbType.String;
            Prm.Value = FolderPath;
            Cmd.Parameters.Add(Prm);

			return (string)Cmd.ExecuteScalar();
        }

        /// <summary>
        /// True only when a row with both this playlist ID and this track ID was deleted; errors
        /// are shown and give false.
        /// </summary>
        public bool RemovePlaylistTrack(int PlaylistID, int PlaylistTrackID, OleDbConnection Con) {
            try {
                OleDbCommand Cmd = new OleDbCommand("DELETE FROM TAB_PLAYLIST_DATA WHERE refID = " + PlaylistID.ToString() + " AND ID = " + PlaylistTrackID.ToString(), Con);
                return Cmd.ExecuteNonQuery() > 0;
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return false;
            }

        }

        /// <summary>
        /// Deletes the playlist's track rows first and then the playlist row, in two separate
        /// statements; true once both have run, false after an error is shown.
        /// </summary>
        public bool RemovePlaylist(int PlaylistID, OleDbConnection Con) {
            try {
                OleDbCommand Cmd = new OleDbCommand("DELETE FROM TAB_PLAYLIST_DATA WHERE refID = " + PlaylistID.ToString(), Con);
                Cmd.ExecuteNonQuery();
                Cmd = new OleDbCommand("DELETE FROM TAB_PLAYLISTS WHERE ID = " + PlaylistID.ToString(), Con);
                Cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return false;
            }

        }

        /// <summary>
        ///   Get all Playlists registered in the database
        /// </summary>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <returns> 
        ///   A list with cPlaylist objects, or null
        /// </returns>
        public List<cPlaylist> GetPlaylists(OleDbConnection Con) {
            return GetPlaylists(Con, false);
        }

        /// <summary>
        ///   Get all Playlists registered in the database
        /// </summary>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <param name="Fast">
        ///   leave Count & Length at 0;
        /// </param>
        /// <returns> 
        ///   A list with cPlaylist objects, or null
        /// </returns>
        /// <remarks>
        /// Fast function does not load Count and Length off playlist.
        /// use on startup when loading speed is importent.
        /// </remarks>
        public List<cPlaylist> GetPlaylists(OleDbConnection Con, bool Fast) {
            List<cPlaylist> Playlists = new List<cPlaylist>();
            OleDbCommand Cmd;            
            OleDbDataReader Rdr = null;
            try {
                // Fast skips the per-playlist subqueries and gives 0 for count and length. In both
                // forms ORDER BY ID = 1, ID = 2 sorts on comparisons; Jet SQL stores true as -1,
                // so playlist 1 comes first, playlist 2 next, then the rest by name.
                if(Fast){
                    Cmd = new OleDbCommand("SELECT ID,PlaylistName, 0 as Cnt,0 as Siz FROM TAB_PLAYLISTS ORDER BY ID = 1 ,ID = 2 , PlaylistName", Con);
                }else{
                   Cmd = new OleDbCommand("SELECT *,(Select Count(refID) from QUY_PLAYLIST_DATA where refID = TAB_PLAYLISTS.ID) as Cnt,(select (sum(attDuration)/1000) from QUY_PLAYLIST_DATA where refID = TAB_PLAYLISTS.ID) as Siz FROM TAB_PLAYLISTS ORDER BY ID = 1 ,ID = 2 , PlaylistName", Con);
                }
                Rdr = Cmd.ExecuteReader();
                while (Rdr.Read()) {
                    double PLength = 0;
                    if ((Int32)Rdr["Cnt"] > 0) {
                        PLength = (double)Rdr["Siz"];
                    }
                    else {
                        PLength = 0;
                    }
                    Playlists.Add(new cPlaylist((int)Rdr["ID"], (string)Rdr["PlaylistName"], (int)Rdr["Cnt"], PLength));
                }
                return Playlists;
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return null;
            }
            finally {
                if (Rdr != null)
                    Rdr.Close();
            }
        }

        /// <summary>
        ///   Add a new playlist record into the database
        /// </summary>
        /// <param name="PlaylistName">
        ///   The name of the playlist to register
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <returns> 
        ///   New playlist ID, or <see langword="-1" />, if playlist could not be registered.
        /// </returns>
        public int AddPlaylist(string PlaylistName, OleDbConnection Con) {
            return AddPlaylist(PlaylistName, false, Con);
        }

        /// <summary>
        ///   Add a new playlist record into the database
        /// </summary>
        /// <param name="PlaylistName">
        ///   The name of the playlist to register
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <param name="AutoRenameConflict">
        ///   auto rename file if conflict
        /// </param>
        /// <returns> 
        ///   New playlist ID, or <see langword="-1" />, if playlist could not be registered.
        /// </returns>
        public int AddPlaylist(string PlaylistName, bool AutoRenameConflict, OleDbConnection Con) {
            OleDbCommand Cmd;
            OleDbParameter Prm;
            int ID = 0;
            try {
                // The new ID is MAX(ID) + 1; on an empty table MAX is null, the cast throws and ID
                // 1 is used. The method returns that ID, or -1 after a failed insert is shown.
                Cmd = new OleDbCommand("SELECT MAX(ID) FROM TAB_PLAYLISTS", Con);
                ID = (int)Cmd.ExecuteScalar() + 1;
            }
            catch {
                ID = 1;
            }
            // The first pass tests the name as given; each name already taken moves on to "Name
            // (1)", "Name (2)" and so on. Example: with "Mix" and "Mix (1)" stored, the checks run
            // on Mix, Mix (1) and Mix (2), and "Mix (2)" is used.
            if (AutoRenameConflict) {
                int N = 0;
                string NewName = "";
                object Res = null;
                while (Res != null || N == 0) {
                    Cmd = new OleDbCommand("SELECT PlaylistName from TAB_PLAYLISTS Where PlayListName = @PlaylistName", Con);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "PlaylistName";
                    if (N > 0) {
                        NewName = PlaylistName + " (" + N.ToString() + ")";
                    }
                    else {
                        NewName = PlaylistName;
                    }
                    Prm.Value = NewName;
                    Cmd.Parameters.Add(Prm);
                    // ExecuteScalar returns null once no playlist has the tried name, which ends
                    // the loop.
                    Res = Cmd.ExecuteScalar();
                    N++;
                }
                PlaylistName = NewName;
            }
            try {
                // VALUES without a column list needs TAB_PLAYLISTS to hold exactly the ID and the
                // name column, in that order.
                Cmd = new OleDbCommand("INSERT INTO TAB_PLAYLISTS VALUES (" + ID.ToString() + ",@PlaylistName)", Con);
                Prm = new OleDbParameter();
                Prm.DbType = DbType.String;
                Prm.ParameterName = "PlaylistName";
                Prm.Value = PlaylistName;
                Cmd.Parameters.Add(Prm);
                Cmd.ExecuteNonQuery();
                return ID;
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");

                return -1;
            }
        }

        /// <summary>
        ///   Update the track position in a playlist
        /// </summary>
        /// <param name="PlaylistTrackID">
        ///   Track ID in a playlist
        /// </param>
        /// <param name="SortID">
        ///   SortID to set
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        public void SetPlaylistTrackSortID(int PlaylistTrackID, int SortID, OleDbConnection Con) {
            // SortID and the track ID go into the SQL text as numbers; errors are not caught here.
            OleDbCommand Cmd = new OleDbCommand("UPDATE TAB_PLAYLIST_DATA SET SortID = " + SortID.ToString() + " WHERE ID = " + PlaylistTrackID.ToString(), Con);
            Cmd.ExecuteNonQuery();
        }

        /// <summary>
        ///   Checks whether the folder already exists in the Folder table in our database
        /// </summary>
        /// <param name="Path">
        ///   Folder path
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <returns> 
        ///   <see langword="true" /> if found, or <see langword="false" /> if not.
        /// </returns>
        public bool FolderExistsInDatabase(string Path, OleDbConnection Con) {
            // A missing path makes ExecuteScalar return null and the int cast throw, so both a
            // missing row and a database error give false.
            OleDbCommand Cmd = new OleDbCommand("SELECT ID FROM TAB_FOLDERS WHERE FOLDERPATH = @FolderPath", Con);
            OleDbParameter Prm = new OleDbParameter();
            Prm.DbType = DbType.String;
            Prm.ParameterName = "FolderPath";
            Prm.Value = Path;
            Cmd.Parameters.Add(Prm);

            try {
                int R = (int)Cmd.ExecuteScalar();
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        ///   Check whether a file exist in DB
        /// </summary>
        /// <param name="FileName">
        ///   Filename without path
        /// </param>
        /// <param name="FolderPath">
        ///   Folder path
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <param name="FileModifiedDate">
        ///   receives the last modified date from DB when the file is found
        /// </param>
        /// <returns> 
        ///   Either <see langword="true" />, or <see langword="false" />
        /// </returns>
        public bool FileExistsInDB(string FileName, string FolderPath, OleDbConnection Con, ref System.DateTime FileModifiedDate) {
            OleDbParameter Prm;
            // FileModifiedDate is written only when the row is found; otherwise it keeps the value
            // the caller passed in.
            OleDbCommand Cmd = new OleDbCommand("SELECT TAB_FILES.FileName,TAB_FILES.dateModified FROM TAB_FILES INNER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FolderID WHERE TAB_FILES.FILENAME = @FileName AND TAB_FOLDERS.FOLDERPATH = @FolderPath", Con);
            OleDbDataReader Rdr = null;
            Prm = new OleDbParameter();
            Prm.DbType = DbType.String;
            Prm.ParameterName = "FileName";
            Prm.Value = FileName;
            Cmd.Parameters.Add(Prm);
            Prm = new OleDbParameter();
            Prm.DbType = DbType.String;
            Prm.ParameterName = "FolderPath";
            Prm.Value = FolderPath;
            Cmd.Parameters.Add(Prm);
            try {
                Rdr = Cmd.ExecuteReader();
                if (Rdr.Read()) {
                    FileModifiedDate = (System.DateTime)Rdr["dateModified"];
                    return true;
                }
                else {
                    return false;
                }
            }
            catch (Exception) {
                return false;
            }
            finally {
                if (Rdr != null)
                    Rdr.Close();
            }
        }

        /// <summary>
        ///   Checks whether the file exists in our database
        /// </summary>
        /// <param name="FileName">
        ///   Filename without path
        /// </param>
        /// <param name="FileLength">
        ///   File length in bytes
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <returns> 
        ///   Either <see langword="true" />, or <see langword="false" />
        /// </returns>
        public bool FileExistsInDB(string FileName, int FileLength, OleDbConnection Con) {
            OleDbParameter Prm;
            // Matches by name and size in any folder, so a file moved to another folder is still
            // found.
            OleDbCommand Cmd = new OleDbCommand("SELECT TAB_FILES.FileName FROM TAB_FILES WHERE TAB_FILES.FILENAME = @FileName AND TAB_FILES.attDataSize = @DataSize", Con);
            Prm = new OleDbParameter();
            Prm.DbType = DbType.String;
            Prm.ParameterName = "FileName";
            Prm.Value = FileName;
            Cmd.Parameters.Add(Prm);
            Prm = new OleDbParameter();
            Prm.DbType = DbType.Int32;
            Prm.ParameterName = "DataSize";
            Prm.Value = FileLength;
            Cmd.Parameters.Add(Prm);
            try {
                object V = Cmd.ExecuteScalar();
                if (V == null) {
                    return false;
                }
                else {
                    return true;
                }
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        ///   Get a filepath from the database based on filename and filesize.
        /// </summary>
        /// <param name="FileName">
        ///   Filename without path
        /// </param>
        /// <param name="FileLength">
        ///   File length in bytes
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <returns> 
        ///   String value with the filepath or Empty String.
        /// </returns>
        public string GetDBFile(string FileName, int FileLength, OleDbConnection Con) {
            OleDbParameter Prm;
            OleDbDataReader Drdr = null;
            // Returns the full path of the first row with this name and size, or an empty string
            // when none matches or the query fails.
            OleDbCommand Cmd = new OleDbCommand("SELECT TAB_FILES.FileName,TAB_FOLDERS.FolderPath FROM TAB_FILES INNER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FolderID WHERE TAB_FILES.FILENAME = @FileName AND TAB_FILES.attDataSize = @DataSize", Con);
            Prm = new OleDbParameter();
            Prm.DbType = DbType.String;
            Prm.ParameterName = "FileName";
            Prm.Value = FileName;
            Cmd.Parameters.Add(Prm);
            Prm = new OleDbParameter();
            Prm.DbType = DbType.Int32;
            Prm.ParameterName = "DataSize";
            Prm.Value = FileLength;
            Cmd.Parameters.Add(Prm);
            try {
                Drdr = Cmd.ExecuteReader();
                if (Drdr.Read()) {
                    return Path.Combine(Drdr["FolderPath"].ToString(), Drdr["FileName"].ToString());
                }
                else {
                    return "";
                }
            }
            catch (Exception) {
                return "";
            }
            finally {
                if (Drdr != null)
                    Drdr.Close();
            }
        }

        /// <summary>
        ///   Check whether a track i already in a playlist
        /// </summary>
        /// <param name="PlayListID">
        ///   Playlist ID
        /// </param>
        /// <param name="FileID">
        ///   Filename
        /// </param>
        ///<param name="FolderPath">
        ///   Folder path
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <returns> 
        ///   Either <see langword="true" />, or <see langword="false" />
        /// </returns>
        public bool TrackExistsInPlayList(Int32 PlayListID, string FileID, string FolderPath, OleDbConnection Con) {
            OleDbParameter Prm;
            // Counts rows with the same playlist, folder path and file name; database errors are
            // not caught here.
            OleDbCommand Cmd = new OleDbCommand("SELECT Count(ID) FROM TAB_PLAYLIST_DATA WHERE refID = @refID AND refFolderPath = @refFolderPath AND refFileID = @refFileID", Con);
            Prm = new OleDbParameter();
            Prm.DbType = DbType.Int32;
            Prm.ParameterName = "refID";
            Prm.Value = PlayListID;
            Cmd.Parameters.Add(Prm);
            Prm = new OleDbParameter();
            Prm.DbType = DbType.String;
            Prm.ParameterName = "refFolderPath";
            Prm.Value = FolderPath;
            Cmd.Parameters.Add(Prm);
            Prm = new OleDbParameter();
            Prm.DbType = DbType.String;
            Prm.ParameterName = "refFileID";
            Prm.Value = FileID;
            Cmd.Parameters.Add(Prm);
            return ((int)Cmd.ExecuteScalar() > 0);
        }

        /// <summary>
        ///   Check whether a track i already in a playlist
        /// </summary>
        /// <param name="PlayListID">
        ///   Playlist ID
        /// </param>
        /// <param name="FileID">
        ///   Filename
        /// </param>
        /// <param name="FolderPath">
        ///   Folder path
        /// </param>
        /// <param name="SortIndex">
        ///   Playlist track ID
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <returns> 
        ///   Either <see langword="true" />, or <see langword="false" />
        /// </returns>
        public bool PlaylistTrackExist(Int32 PlayListID, string FileID, string FolderPath, Int32 SortIndex, OleDbConnection Con) {
            OleDbCommand Cmd;
            OleDbParameter Prm;
            Int32 ID = 0;
            try {
                // Runs the same test as TrackExistsInPlayList, but any error gives false instead
                // of being thrown.
                Cmd = new OleDbCommand("SELECT count(ID) FROM TAB_PLAYLIST_DATA where refID = " + PlayListID.ToString() + " AND refFolderPath = @refFolderPath AND refFileID = @refFileID", Con);
                Prm = new OleDbParameter();
                Prm.ParameterName = "refFolderPath";
                Prm.DbType = DbType.String;
                Prm.Value = FolderPath;
                Cmd.Parameters.Add(Prm);
                Prm = new OleDbParameter();
                Prm.ParameterName = "refFileID";
                Prm.DbType = DbType.String;
                Prm.Value = FileID;
                Cmd.Parameters.Add(Prm);

                ID = (Int32)Cmd.ExecuteScalar();
                if (ID > 0) {
                    return true;
                }
                else {
                    return false;
                }
            }
            catch {
                ID = 0;
                return false;
            }
        }

        /// <summary>
        ///   Add a track to a playlist
        /// </summary>
        /// <param name="PlayListID">
        ///   Playlist ID
        /// </param>
        /// <param name="FileID">
        ///   Filename
        /// </param>
        /// <param name="FolderPath">
        ///   Folder path
        /// </param>
        /// <param name="SortIndex">
        ///   Preffered track position in playlist
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        public void AddTrackToPlayList(Int32 PlayListID, string FileID, string FolderPath, Int32 SortIndex, OleDbConnection Con) {
            OleDbParameter Prm;
            OleDbCommand Cmd;

            Int32 ID = 0;
            try {
                // MAX(ID) + 1 gives the new row ID; on an empty table the cast throws and 1 is
                // used.
                Cmd = new OleDbCommand("SELECT MAX(ID) FROM TAB_PLAYLIST_DATA", Con);
                ID = (Int32)Cmd.ExecuteScalar() + 1;
            }
            catch {
                ID = 1;
            }

            try {
                // A negative SortIndex appends the track: it becomes the highest SortID in the
                // playlist plus one, or 0 for an empty playlist. Example: a highest SortID of 7
                // gives 8.
                if (SortIndex < 0) {
                    try {
                        Cmd = new OleDbCommand("SELECT top 1 SortID from TAB_PLAYLIST_DATA WHERE refID = " + PlayListID.ToString() + " ORDER BY SortID DESC", Con);
                        SortIndex = (int)Cmd.ExecuteScalar();
                        SortIndex++;
                    }
                    catch {
                        SortIndex = 0;
                    }
                }
                // The VALUES order is ID, playlist ID, folder path, file name, SortID, and the
                // parameters below follow it; errors are shown and not rethrown.
                Cmd = new OleDbCommand("INSERT INTO TAB_PLAYLIST_DATA VALUES (" + ID.ToString() + ", @refID,@refFolderPath,@refFileID,@SortID)", Con);
                Prm = new OleDbParameter();
                Prm.DbType = DbType.Int32;
                Prm.ParameterName = "refID";
                Prm.Value = PlayListID;
                Cmd.Parameters.Add(Prm);
                Prm = new OleDbParameter();
                Prm.DbType = DbType.String;
                Prm.ParameterName = "refFolderPath";
                Prm.Value = FolderPath;
                Cmd.Parameters.Add(Prm);
                Prm = new OleDbParameter();
                Prm.DbType = DbType.String;
                Prm.ParameterName = "refFileID";
                Prm.Value = FileID;
                Cmd.Parameters.Add(Prm);
                Prm = new OleDbParameter();
                Prm.DbType = DbType.Int32;
                Prm.ParameterName = "SortID";
                Prm.Value = SortIndex;
                Cmd.Parameters.Add(Prm);
                Cmd.ExecuteNonQuery();
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
            }
        }

        /// <summary>
        ///   Empty all playlist data
        /// </summary>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <remarks>
        ///   The primary playlist will not be deleted
        /// </remarks>
        public bool ClearPlaylists(OleDbConnection Con) {
            try {
                // Playlists with ID 1 and 2, and their tracks, are kept.
                OleDbCommand Cmd = new OleDbCommand("DELETE * FROM TAB_PLAYLIST_DATA WHERE refID > 2", Con);
                Cmd.ExecuteNonQuery();
                Cmd = new OleDbCommand("DELETE * FROM TAB_PLAYLISTS WHERE ID > 2", Con);
                Cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return false;
            }
        }

        /// <summary>
        ///   Clear all folders, files , and playlist information in the database
        /// </summary>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <param name="ClearPlaylistData">
        ///   If <see langword="true" />, playlist data will also be cleared.
        /// </param>
        /// <remarks>
        ///   The primary playlist will not be deleted
        /// </remarks>
        public bool ClearDB(OleDbConnection Con, bool ClearPlaylistData) {
            try {
                // Folders are deleted before files; playlist rows above ID 2 go only when
                // ClearPlaylistData is set. The first failing statement stops the rest and gives
                // false.
                OleDbCommand Cmd = new OleDbCommand("DELETE FROM TAB_FOLDERS", Con);
                Cmd.ExecuteNonQuery();
                Cmd = new OleDbCommand("DELETE * FROM TAB_FILES", Con);
                Cmd.ExecuteNonQuery();
                if (ClearPlaylistData) {
                    Cmd = new OleDbCommand("DELETE * FROM TAB_PLAYLIST_DATA WHERE refID > 2", Con);
                    Cmd.ExecuteNonQuery();
                    Cmd = new OleDbCommand("DELETE * FROM TAB_PLAYLISTS WHERE ID > 2", Con);
                    Cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return false;
            }
        }

        /// <summary>
        ///   Add a new folder and its files to the database
        /// </summary>
        /// <param name="Files">
        ///   A collection of cFile objects
        /// </param>
        /// <param name="FolderPath">
        ///   The full path of the folder to add
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <returns> 
        ///   Either <see langword="true" />, or <see langword="false" />
        /// </returns>
        public bool AddDBFolder(List<cFile> Files, string FolderPath, OleDbConnection Con) {
            // Stores one scanned folder and its files. An existing folder row keeps its ID and its
            // stored count and size; a new one gets MAX(ID) + 1 with both set to 0. Each file is
            // updated when a row with the same name and folder ID exists and inserted otherwise,
            // and the folder totals are rewritten after every file. The first error is shown and
            // gives false; files written before it stay stored.
            string Sql = string.Empty;
            Int32 ID = -1;
            OleDbCommand Cmd;
            OleDbParameter Prm;
            decimal FolderSize = 0;
            int FolderNumberOfFiles = 0;
            object Res;

            try {
                Cmd = new OleDbCommand("SELECT ID FROM TAB_FOLDERS WHERE FOLDERPATH = @FolderPath", Con);
                Prm = new OleDbParameter();
                Prm.DbType = DbType.String;
                Prm.ParameterName = "FolderPath";
                Prm.Value = FolderPath;
                Cmd.Parameters.Add(Prm);
                // ExecuteScalar returns null when the path is not stored, leaving ID at -1 so a
                // new folder row is made below.
                Res = Cmd.ExecuteScalar();
                if (Res != null) {
                    ID = (Int32)Res;

                    // The count comes from the file rows, while the size comes from the folder's
                    // stored FolderSize; files new to the folder are added to both below.
                    Cmd = new OleDbCommand("SELECT COUNT(FileName) from TAB_FILES WHERE FolderID = " + ID.ToString(), Con);
                    Res = Cmd.ExecuteScalar();
                    if (Res != null) {
                        FolderNumberOfFiles = (int)Res;
                    }

                    Cmd = new OleDbCommand("SELECT sum(FolderSize) from TAB_FOLDERS WHERE ID = " + ID.ToString(), Con);
                    Res = Cmd.ExecuteScalar();
                    if (Res != null) {
                        FolderSize = (decimal)Res;
                    }
                }
            }
            catch (Exception) {
                // If error occurs, then the database is empty 
            }

            try {
                if (ID < 0) {
                    try {
                        Cmd = new OleDbCommand("SELECT MAX(ID) FROM TAB_FOLDERS", Con);
                        ID = (Int32)Cmd.ExecuteScalar() + 1;
                    }
                    catch {
                        ID = 1;
                    }

                    // The new row starts with size 0 and count 0; VALUES without columns needs the
                    // table order ID, path, size, count, name.
                    Cmd = new OleDbCommand("INSERT INTO TAB_FOLDERS VALUES(" + ID.ToString() + ",@FolderPath,0,0,@FolderName)", Con);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "FolderPath";
                    Prm.Value = FolderPath;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "FolderName";
                    // GetFileName gives the last path segment, and an empty string for a drive
                    // root such as D:\, in which case the whole path is stored as the name.
                    string BaseFolderName = Path.GetFileName(FolderPath);
                    if (BaseFolderName.Length == 0) {
                        BaseFolderName = FolderPath;
                    }
                    Prm.Value = BaseFolderName;
                    Cmd.Parameters.Add(Prm);
                    Cmd.ExecuteNonQuery();
                }
                bool TrackExists = false;

                foreach (cFile File in Files) {
                    // A row with the same name and folder ID decides between update and insert; a
                    // failed lookup counts as no row.
                    Cmd = new OleDbCommand("SELECT FileName from TAB_FILES WHERE Filename = @Fn AND FolderID = @FID", Con);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "Fn";
                    Prm.Value = File.FileName;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Int32;
                    Prm.ParameterName = "FID";
                    Prm.Value = ID;
                    Cmd.Parameters.Add(Prm);
                    try {
                        string R = (string)Cmd.ExecuteScalar();
                        if (R == null) {
                            TrackExists = false;
                        }
                        else {
                            TrackExists = true;
                        }
                    }
                    catch {
                        TrackExists = false;
                    }

                    // The update rewrites every attribute and the modified date of the stored row,
                    // while the folder totals stay as they were.
                    if (TrackExists) {
                        Cmd = new OleDbCommand(@"UPDATE TAB_FILES SET 
                        FolderID = @FolderID,
                        FileName = @FileName,
                        attArtist = @attArtist,
                        attAuthor = @attAuthor,
                        attTitle = @attTitle,
                        attDescription = @attDescription,
                        attYear = @attYear,
                        attGenre = @attGenre,
                        attAbout = @attAbout,
                        attWidth = @attWidth,
                        attHeight = @attHeight,
                        attIsVideo = @attIsVideo,
                        attIsStreaming = @attIsStreaming,
                        attDataSize = @attDataSize,
                        attDuration = @attDuration,
                        attIsLocal = @attIsLocal,
                        attFileType = @attFileType,
                        attMode = @attMode,
                        attBitRate = @attBitRate,
                        attFrequency = @attFrequency,
                        attFormattedDuration = @attFormattedDuration,
                        attLayer = @attLayer,
                        attAlbum = @attAlbum,
                        attTrackNumber = @attTrackNumber,
                        dateModified = @dateModified
                        WHERE FolderID = @FolderID AND FileName = @FileName
                        ", Con);

                    }
                    else {
                        // Size and count rise only for a file not stored yet, so rescanning an
                        // existing folder does not add its files to the totals again.
                        FolderSize += File.Attributes.DataSize;
                        FolderNumberOfFiles++;

                        Cmd = new OleDbCommand(@"INSERT INTO TAB_FILES
                        Values(
                        @FolderID,
                        @FileName,
                        @attArtist,
                        @attAuthor,
                        @attTitle,
                        @attDescription,
                        @attYear,
                        @attGenre,
                        @attAbout,
                        @attWidth,
                        @attHeight,
                        @attIsVideo,
                        @attIsStreaming,
                        @attDataSize,
                        @attDuration,
                        @attIsLocal,
                        @attFileType,
                        @attMode,
                        @attBitRate,
                        @attFrequency,
                        @attFormattedDuration,
                        @attLayer,
                        @attAlbum,
                        @attTrackNumber,
                        @dateModified
                        )", Con);
                    }

                    // Parameters are added in the column order of the INSERT values.
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Int32;
                    Prm.ParameterName = "FolderID";
                    Prm.Value = ID;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "FileName";
                    Prm.Value = File.FileName;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attArtist";
                    Prm.Value = File.Attributes.Artist;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attAuthor";
                    Prm.Value = File.Attributes.Author;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attTitle";
                    Prm.Value = File.Attributes.Title;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attDescription";
                    Prm.Value = File.Attributes.Description;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Int32;
                    Prm.ParameterName = "attYear";
                    Prm.Value = File.Attributes.Year;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attGenre";
                    Prm.Value = File.Attributes.Genre;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attAbout";
                    Prm.Value = File.Attributes.About;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Int32;
                    Prm.ParameterName = "attWidth";
                    Prm.Value = File.Attributes.Width;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Int32;
                    Prm.ParameterName = "attHeight";
                    Prm.Value = File.Attributes.Height;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Boolean;
                    Prm.ParameterName = "attIsVideo";
                    Prm.Value = File.Attributes.IsVideo;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Boolean;
                    Prm.ParameterName = "attIsStreaming";
                    Prm.Value = File.Attributes.IsStreaming;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Int32;
                    Prm.ParameterName = "attDataSize";
                    Prm.Value = File.Attributes.DataSize;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Double;
                    Prm.ParameterName = "attDuration";
                    Prm.Value = File.Attributes.Duration;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Boolean;
                    Prm.ParameterName = "attIsLocal";
                    Prm.Value = File.Attributes.IsLocal;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attFileType";
                    Prm.Value = File.Attributes.FileType;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attMode";
                    Prm.Value = File.Attributes.Mode;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attBitRate";
                    Prm.Value = File.Attributes.BitRate;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attFrequency";
                    Prm.Value = File.Attributes.Frequency;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attFormattedDuration";
                    Prm.Value = File.Attributes.FormattedDuration;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attLayer";
                    Prm.Value = File.Attributes.Layer;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "attAlbum";
                    Prm.Value = File.Attributes.Album;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Int32;
                    Prm.ParameterName = "attTrackNumber";
                    Prm.Value = File.Attributes.TrackNumber;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.DateTime;
                    Prm.ParameterName = "dateModified";
                    // The modified time is rebuilt from its parts, which drops fractions of a
                    // second; the differential scans accept a difference under 2 seconds when
                    // comparing it with the file on disk.
                    Prm.Value = new System.DateTime(File.Modified.Year, File.Modified.Month, File.Modified.Day, File.Modified.Hour, File.Modified.Minute, File.Modified.Second);
                    Cmd.Parameters.Add(Prm);

                    Cmd.ExecuteNonQuery();

                    // FolderSize and NumberOfFiles are written as literal numbers after each file,
                    // so the folder row is current for every file stored before a later one fails.
                    Cmd = new OleDbCommand("UPDATE TAB_FOLDERS SET FolderSize = " + FolderSize.ToString() + ",NumberOfFiles = " + FolderNumberOfFiles.ToString() + " WHERE ID = " + ID.ToString(), Con);
                    Cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return false;
            }
        }


        /// <summary>
        /// Walks the tree by the same rules as ScanFolder but only counts: matching files, their
        /// total bytes, and folders holding at least one counted file. Subfolders are counted first
        /// and their totals added to this folder's. Returns null for a folder that cannot be read
        /// or no longer exists, or after another error is shown; the recursion skips such a null
        /// child.
        /// </summary>
        public cFilesAndFolders CountFoldersAndFiles(string Path, string FilePattern, bool Recursive, ScanModes ScanMode, OleDbConnection Con) {
            int Count = 0;
            cFilesAndFolders FAf = new cFilesAndFolders();

            DirectoryInfo DInfo;
            DirectoryInfo[] DInfos;
            cFilesAndFolders SubPathFF;
            string[] PatternList;
            FileInfo[] FInfos;
            DateTime FileModifiedDateFromDB;
            try {
                DInfo = new DirectoryInfo(Path);

                // Subfolders are listed before Recursive is checked, so an unreadable folder gives
                // null even in a flat count.
                DInfos = DInfo.GetDirectories();
				if (Recursive) {
					foreach (DirectoryInfo DInf in DInfos) {
						SubPathFF = CountFoldersAndFiles(DInf.FullName, FilePattern, Recursive, ScanMode, Con);
						if (SubPathFF != null) {
							FAf.Folders = FAf.Folders + SubPathFF.Folders;
							FAf.Files = FAf.Files + SubPathFF.Files;
							FAf.TotalBytes = FAf.TotalBytes + SubPathFF.TotalBytes;
						}
					}
				}

				// In folder-differential mode a stored folder returns only its subfolders' totals,
				// as ScanFolder leaves its files alone.
				if (ScanMode == ScanModes.smFoldersDifferential){
					if (FolderExistsInDatabase(DInfo.FullName, Con)){
						return FAf;
					}
				}
				
				// FilePattern "*.mp3;*.wma" becomes ".mp3" and ".wma" once the star is removed,
				// compared with the lowercase extension, so the patterns must be written in
				// lowercase.
				PatternList = FilePattern.Split(';');
				FInfos = DInfo.GetFiles();
				foreach (FileInfo FInfo in FInfos) {
					foreach (string FPattern in PatternList) {
						if (FInfo.Extension.ToLower() == FPattern.Replace("*", "")) {
							if (ScanMode == ScanModes.smFilesDifferential){
								FileModifiedDateFromDB = new DateTime();
								if (FileExistsInDB(FInfo.Name, DInfo.FullName, Con, ref FileModifiedDateFromDB)) {
									// A file is skipped as unchanged when its stored time is
									// within 2 seconds of LastWriteTime in either direction.
									if (Math.Abs((FileModifiedDateFromDB - FInfo.LastWriteTime).TotalSeconds) < 2) {
										continue;
									}
								}
							}
							Count++;
							FAf.Files = FAf.Files + 1;
							FAf.TotalBytes = FAf.TotalBytes + FInfo.Length;
						}
					}
				}

				if (Count > 0) {
					// There are one or more files in folder, that we accept
					FAf.Folders = FAf.Folders + 1;
				}
				return FAf;
            }
            catch (UnauthorizedAccessException) {
                return null;
            }
            catch (DirectoryNotFoundException) {
                return null;
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return null;
            }
        }

		/// <summary>
		/// Set when a NewFolder or NewFile handler asks to stop; ScanPath clears it, and each
		/// ScanFolder call returns at once while it is set.
		/// </summary>
		private bool m_CancelScan = false;
		
        /// <summary>
        /// Starts a scan of Path by clearing the stop flag and running ScanFolder. Returns
        /// ScanFolder's result for the top folder, or false after an error is shown.
        /// </summary>
        public bool ScanPath(string Path, string FilePattern, bool Recursive, OleDbConnection Con, ScanModes ScanMode) {
            try {
				m_CancelScan = false;
                return ScanFolder(Path, FilePattern, Recursive, Con,ScanMode);
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return false;
            }
        }

        /// <summary>
        /// Scans one folder, first recursing into its subfolders when Recursive is set, so the
        /// deepest folders are stored first. It raises NewFolder, collects matching files, reads
        /// their attributes and passes them to AddDBFolder when at least one qualified. Returns
        /// true when done or stopped, and false for a folder skipped in folder-differential mode, a
        /// folder that is denied or missing, or after another error is shown.
        /// </summary>
        private bool ScanFolder(string Path, string FilePattern, bool Recursive, OleDbConnection Con, ScanModes ScanMode) {
            int Count = 0;
            bool StopScan = false;
			if (m_CancelScan){
				return true;
			}
            try {
                DirectoryInfo DInfo = new DirectoryInfo(Path);
                DirectoryInfo[] DInfos = DInfo.GetDirectories();
                if (Recursive) {
                    foreach (DirectoryInfo DInf in DInfos) {
                        ScanFolder(DInf.FullName, FilePattern, Recursive, Con, ScanMode);
                    }
                }
				// In folder-differential mode a stored folder's own files are left alone once its
				// subfolders have been scanned.
				if (ScanMode == ScanModes.smFoldersDifferential){
					if (FolderExistsInDatabase(DInfo.FullName, Con)){
						return false;
					}
				}

               

                string[] PatternList = FilePattern.Split(';');
                if (NewFolder != null) {
                    // NewFolder fires before any file is read; a StopScan set by the handler sets
                    // m_CancelScan, so folders still to come return at once.
                    NewFolder(DInfo.FullName, ref StopScan);
                    if (StopScan) {
						m_CancelScan = true;
                        return true;
                    }
                }
                List<cFile> Files = new List<cFile>();
                // Each file is tested against each pattern, and only a lowercase extension equal
                // to a pattern with its star removed reaches the checks below.
                FileInfo[] FInfos = DInfo.GetFiles();
                DateTime FileModifiedDateFromDB;
                foreach (FileInfo FInfo in FInfos) {
                    foreach (string FPattern in PatternList) {
                        if (FInfo.Extension.ToLower() == FPattern.Replace("*", "")) {
                            if (ScanMode == ScanModes.smFilesDifferential){
								FileModifiedDateFromDB = new DateTime();
                                if (FileExistsInDB(FInfo.Name, DInfo.FullName, Con, ref FileModifiedDateFromDB)) {
                                    if (Math.Abs((FileModifiedDateFromDB - FInfo.LastWriteTime).TotalSeconds) < 2) {
                                        continue;
                                    }
                                }
                            }
                            // CD audio tracks are only taken from the root of a drive
                            if ((FInfo.Extension.ToLower() != ".cda") || (DInfo.FullName.Length <= 3)) {
                                if (NewFile != null) {
                                    // NewFile gets the full path, the name and the length in bytes
                                    // before attributes are read; StopScan ends the scan as with
                                    // NewFolder, and files already collected for this folder are
                                    // then not stored.
                                    NewFile(FInfo.FullName, FInfo.Name, FInfo.Length, ref StopScan);
                                    if (StopScan) {
                                        m_CancelScan = true;
                                        return true;
                                    }
                                }

                                cFile File = new cFile();
                                File.FileName = FInfo.Name;
                                File.Modified = FInfo.LastWriteTime;
                                // GetFileAttributes returns null on failure and records the path
                                // in FileErrors; such a file is left out of the folder.
                                File.Attributes = GetFileAttributes(FInfo.FullName);

                                if (File.Attributes != null) {
                                    Count++;
                                    Files.Add(File);
                                }
                            }
                        }
                    }
                }
                if (Count > 0) {
                    // No reason to register a folder where there are no media files registered
                    AddDBFolder(Files, DInfo.FullName, Con);
                }

                // True also when no matching file was found and nothing was stored.
                return true;
            }
            catch (UnauthorizedAccessException) {
                // Suppress folder access errors
                return false;
            }
            catch (DirectoryNotFoundException) {
                // Suppress directory not found errors
                return false;
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                return false;
            }

        }

        /// <summary>
        ///   This function scans the database and compares the paths that exists in the database with
        ///   the paths given in the function. If a file that is in the database does not exists, it will
        ///   be removed from the database.
        /// </summary>
        /// <param name="ScanPaths">
        ///   Paths are included in the scan, and therefor suspected for removal
        /// </param>
        /// <param name="ScanPathsEnabled">
        ///   Corresponding value to the above paramenter, indicating whether the file is enabled or disabled
        ///   If the ScanPath is indicated disabled, then the file will be removed despite it exists.
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <returns> 
        ///   cFileSystem.RemoveInformation structure containing information of the removed files and numbers
        /// </returns>
        public RemoveInformation RemoveNonExistingFilesFromDB(ArrayList ScanPaths, ArrayList ScanPathsEnabled, OleDbConnection Con) {
            return RemoveNonExistingFilesFromDB(ScanPaths, ScanPathsEnabled, "", Con);
        }

        /// <summary>
        ///   This function scans the database and compares the paths that exists in the database with
        ///   the paths given in the function. If a file that is in the database does not exists, it will
        ///   be removed from the database.
        /// </summary>
        /// <param name="ScanPaths">
        ///   Paths are included in the scan, and therefor suspected for removal
        /// </param>
        /// <param name="ScanPathsEnabled">
        ///   Corresponding value to the above paramenter, indicating whether the file is enabled or disabled
        ///   If the ScanPath is indicated disabled, then the file will be removed despite it exists.
        /// </param>
        /// <param name="FolderPath">
        ///   specific FolderPath
        /// </param>
        /// <param name="Con">
        ///   OleDbconnection object
        /// </param>
        /// <returns> 
        ///   cFileSystem.RemoveInformation structure containing information of the removed files and numbers
        /// </returns>
        public RemoveInformation RemoveNonExistingFilesFromDB(ArrayList ScanPaths, ArrayList ScanPathsEnabled, string FolderPath, OleDbConnection Con) {
            // Prunes the database in four steps: list file rows and folder rows to remove, delete
            // the listed folders, subtract each listed file from its folder's totals and delete
            // it, then delete any folder left with no files. A row is removed when its folder path
            // contains no entry of ScanPaths, when the first entry it contains is disabled in
            // ScanPathsEnabled, or when the file or folder no longer exists on disk. A non-empty
            // FolderPath limits both lists; database errors are not caught here.
            List<cFile> FilesToRemove = new List<cFile>();
            List<cFolder> FoldersToRemove = new List<cFolder>();

            OleDbDataReader Rdr = null;
            OleDbParameter Prm;
            OleDbCommand Cmd;

            bool Remove = false;
            int ScanPathCountID = -1;
            if (FolderPath == null)
                FolderPath = "";
            if (FolderPath.Length != 0) {
                Cmd = new OleDbCommand("SELECT TAB_FILES.FILENAME,TAB_FOLDERS.FolderPath,TAB_FOLDERS.ID FROM TAB_FILES INNER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FolderID WHERE TAB_FOLDERS.FolderPath like @FP", Con);
                Prm = new OleDbParameter();
                Prm.DbType = DbType.String;
                Prm.ParameterName = "FP";
                // The path is wrapped in %, so every folder path containing it matches, its
                // subfolders included.
                Prm.Value = "%" + FolderPath + "%";
                Cmd.Parameters.Add(Prm);
            }
            else {
                Cmd = new OleDbCommand("SELECT TAB_FILES.FILENAME,TAB_FOLDERS.FolderPath,TAB_FOLDERS.ID FROM TAB_FILES INNER JOIN TAB_FOLDERS ON TAB_FOLDERS.ID = TAB_FILES.FolderID", Con);
            }

            Rdr = Cmd.ExecuteReader();

            while (Rdr.Read()) {
                // Check whether the folder in database contains the scan paths

                ScanPathCountID = -1;

                // The first scan path found anywhere in the folder path decides, by case-sensitive
                // substring. Example: ScanPaths D:\Music and E:\Video with enabled true and false;
                // a file under E:\Video\Clips is removed, one under F:\Other is removed as
                // matching none, and an existing file under D:\Music\Rock is kept.
                for (int i = 0; i < ScanPaths.Count; i++) {
                    if (((string)Rdr["FolderPath"]).IndexOf((string)ScanPaths[i]) > -1) {
                        ScanPathCountID = i;
                        break;
                    }
                }
                if (ScanPathCountID > -1) {
                    // ScanPathsEnabled must hold a bool at the same index as each scan path.
                    Remove = !(bool)ScanPathsEnabled[ScanPathCountID];
                }
                else {
                    Remove = true;
                }
                // The disk is checked only for rows the scan-path rules have not already marked.
                if (!Remove) {
                    Remove = !File.Exists(Path.Combine((string)Rdr["FolderPath"], (string)Rdr["FileName"]));
                }

                if (Remove) {
                    cFile File = new cFile();
                    File.FileName = (string)Rdr["FileName"];
                    File.FolderPath = (string)Rdr["FolderPath"];
                    File.ID = (int)Rdr["ID"];
                    FilesToRemove.Add(File);
                }
            }
            Rdr.Close();

            // The second pass lists folder rows under the same path filter, tested against the
            // same scan-path rules.
            if (FolderPath.Length > 0) {
                Cmd = new OleDbCommand("SELECT TAB_FOLDERS.FOLDERPATH,TAB_FOLDERS.ID FROM TAB_FOLDERS WHERE FolderPath like @FP", Con);
                Prm = new OleDbParameter();
                Prm.DbType = DbType.String;
                Prm.ParameterName = "FP";
                Prm.Value = "%" + FolderPath + "%";
                Cmd.Parameters.Add(Prm);
            }
            else {
                Cmd = new OleDbCommand("SELECT TAB_FOLDERS.FOLDERPATH,TAB_FOLDERS.ID FROM TAB_FOLDERS", Con);
            }

            Rdr = Cmd.ExecuteReader();
            while (Rdr.Read()) {
                // Check whether the folder in database contains the scan paths

                ScanPathCountID = -1;

                for (int i = 0; i < ScanPaths.Count; i++) {
                    if (((string)Rdr["FolderPath"]).IndexOf((string)ScanPaths[i]) > -1) {
                        ScanPathCountID = i;
                        break;
                    }
                }
                if (ScanPathCountID > -1) {
                    Remove = !(bool)ScanPathsEnabled[ScanPathCountID];
                }
                else {
                    Remove = true;
                }
                if (!Remove) {
                    // Folders are tested with Directory.Exists just as files are tested with
                    // File.Exists.
                    Remove = !Directory.Exists((string)Rdr["FolderPath"]);
                }

                if (Remove) {
                    cFolder Fld = new cFolder();
                    Fld.FolderPath = (string)Rdr["FolderPath"];
                    Fld.ID = (int)Rdr["ID"];
                    FoldersToRemove.Add(Fld);
                }
            }
            Rdr.Close();

            if (FoldersToRemove.Count > 0) {
                for (int i = 0; i < FoldersToRemove.Count; i++) {
                    // Remove root folders and let the SQL statement remove the files belonging to the folder
                    Cmd = new OleDbCommand("DELETE FROM TAB_FOLDERS WHERE FOLDERPATH = @FolderPath", Con);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "FolderPath";
                    Prm.Value = FoldersToRemove[i].FolderPath;
                    Cmd.Parameters.Add(Prm);
                    Cmd.ExecuteNonQuery();
                }
            }

            if (FilesToRemove.Count > 0) {
                for (int i = 0; i < FilesToRemove.Count; i++) {

                    // Get numbers to remove from the Folders table
                    int NumberOfFiles = 0;
                    // NumberOfFiles and SumSize cover every row with this name and folder ID and
                    // are subtracted from the folder row before those file rows are deleted.
                    int SumSize = 0;
                    Cmd = new OleDbCommand("SELECT COUNT(TAB_FILES.FILENAME) FROM TAB_FILES WHERE TAB_FILES.FILENAME = @FileName AND TAB_FILES.FolderID = @FolderID", Con);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "FileName";
                    Prm.Value = FilesToRemove[i].FileName;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Int32;
                    Prm.ParameterName = "FolderID";
                    Prm.Value = FilesToRemove[i].ID;
                    Cmd.Parameters.Add(Prm);
                    NumberOfFiles = (int)Cmd.ExecuteScalar();

                    Cmd = new OleDbCommand("SELECT SUM(TAB_FILES.attDataSize) FROM TAB_FILES WHERE TAB_FILES.FILENAME = @FileName AND TAB_FILES.FolderID = @FolderID", Con);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "FileName";
                    Prm.Value = FilesToRemove[i].FileName;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Int32;
                    Prm.ParameterName = "FolderID";
                    Prm.Value = FilesToRemove[i].ID;
                    Cmd.Parameters.Add(Prm);
                    // The cast expects the provider to return the sum as a double, which is then
                    // truncated to int.
                    SumSize = (int)(double)Cmd.ExecuteScalar();

                    // Update the Folders table
                    Cmd = new OleDbCommand("UPDATE TAB_FOLDERS SET NumberOfFiles = (NumberOfFiles - " + NumberOfFiles + "), FolderSize = (FolderSize - " + SumSize + ") WHERE ID = " + FilesToRemove[i].ID.ToString(), Con);
                    Cmd.ExecuteNonQuery();

                    Cmd = new OleDbCommand("DELETE FROM TAB_FILES WHERE TAB_FILES.FILENAME = @FileName AND TAB_FILES.FolderID = @FolderID", Con);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.String;
                    Prm.ParameterName = "FileName";
                    Prm.Value = FilesToRemove[i].FileName;
                    Cmd.Parameters.Add(Prm);
                    Prm = new OleDbParameter();
                    Prm.DbType = DbType.Int32;
                    Prm.ParameterName = "FolderID";
                    Prm.Value = FilesToRemove[i].ID;
                    Cmd.Parameters.Add(Prm);
                    Cmd.ExecuteNonQuery();
                }
            }
            
            // A folder with no file rows gets a count of 0 through the RIGHT JOIN, so this step
            // deletes every empty folder, including ones emptied just above; these are not part of
            // the returned Folders count.
            Cmd = new OleDbCommand("SELECT TAB_FOLDERS.ID FROM TAB_FILES RIGHT JOIN TAB_FOLDERS ON TAB_FILES.FolderID = TAB_FOLDERS.ID GROUP BY TAB_FOLDERS.ID HAVING (((Count(TAB_FILES.FileName))=0))",Con);
            Rdr = Cmd.ExecuteReader();
            ArrayList FoldersToDelete = new ArrayList();
            string IDList = "";
            while(Rdr.Read()){
                FoldersToDelete.Add((int)Rdr["ID"]);
            }
            Rdr.Close();
            // The IDs come from the database as integers and are joined into the IN list as
            // literals, for example "3,8,12".
            if (FoldersToDelete.Count > 0){
                for (int i=0;i < FoldersToDelete.Count;i++){
                    IDList = IDList + FoldersToDelete[i].ToString() + (i < FoldersToDelete.Count-1 ? "," : "");
                }
                Cmd = new OleDbCommand("DELETE FROM TAB_FOLDERS WHERE ID IN (" + IDList + ")",Con);
                Cmd.ExecuteNonQuery();
            }

            // Files and Folders count the rows listed for removal in the two checking passes.
            return new RemoveInformation() { Files = FilesToRemove.Count, Folders = FoldersToRemove.Count };
        }

        /// <summary>
        ///   Get attributes for an individual file
        /// </summary>
        /// <param name="FilePath">
        ///   Full file path
        /// </param>
        /// <returns> 
        ///   a cAttributes object
        /// </returns>
        public cAttributes GetFileAttributes(string FilePath) {

            // The first plug-in whose HandledExtensions contains the lowercase extension supplies
            // all attributes. Otherwise only FileType, DataSize and Title are set from FileInfo;
            // example: Song.mp3 gives FileType ".mp3" and Title "Song". Any exception, including
            // one thrown by a plug-in, adds a cFileError and returns null.
            try {
                FileInfo FInfo = new FileInfo(FilePath);


                if (Plugins != null) {
                    for (int i = 0; i < Plugins.Count; i++) {
                        if (Plugins[i].HandledExtensions.Contains(FInfo.Extension.ToLower())) {
                            return Plugins[i].GetAttributes(FilePath);
                        }
                    }
                }

                cAttributes Attr = new cAttributes();
                Attr.FileType = FInfo.Extension;
                Attr.DataSize = FInfo.Length;
                // A file without an extension gets an empty title.
                if (FInfo.Extension.Length > 0) {
                    Attr.Title = FInfo.Name.Replace(FInfo.Extension, "");
                }
                else {
                    Attr.Title = "";
                }
                return Attr;
            }
            catch (Exception Exc) {
                FileErrors.Add(new cFileError(FilePath, Exc.Message));
                return null;
            }
        }

        /// <summary>
        ///   Convert bytes to representative Kilo or Mega bytes
        /// </summary>
        /// <param name="Size">
        ///   Size in bytes
        /// </param>
        /// <returns> 
        ///   Formatted string
        /// </returns>
        public string ConvBytes(long Size) {
            double Val;
            string Ret;
            try {
                // The unit exponent is the base-1024 logarithm truncated toward zero: 5,000,000
                // bytes gives about 2.2, so E is 2 and the value 4.77 is shown as "5 MB" because
                // the "#,0" format rounds. Exponents outside 0 to 4 give "- -".
                long E = (long)(Math.Log(Size) / Math.Log(1024));
				if (E <= 4 && E >= 0){
					switch (E) {
						case 0:
							Ret = Size.ToString("#,0") + " bytes";
							break;
						case 1:
							// Size / 1024 is integer division, so 1,536 bytes gives 1 and shows "1
							// KB"; the larger units divide as doubles.
							Val = Size / 1024;
							Ret = Val.ToString("#,0") + " KB";
							break;
						case 2:
							Val = Size / 1024.0 / 1024.0;
							Ret = Val.ToString("#,0") + " MB";
							break;
						case 3:
							Val = Size / 1024.0 / 1024.0 / 1024.0;
							Ret = Val.ToString("#,0") + " GB";
							break;
						case 4:
							Val = Size / 1024.0 / 1024.0 / 1024.0 / 1024;
							Ret = Val.ToString("#,0") + " TB";
							break;
						default:
							Ret = "- -";
							break;
					}
				}else{
					Ret = "- -";
				}
            }
            catch (Exception Exc) {
                cErrorHandler.ShowError(Exc, "cFileSystem");
                Ret = "";
            }
            return Ret;
        }

        /// <summary>
        /// The event handler for onNewFile event.
        /// </summary>
        public delegate void NewFileHandler(string FilePath, string FileName, long FileSize, ref bool StopScan);

        /// <summary>
        /// The event handler for onNewFolder event.
        /// </summary>
        public delegate void NewFolderHandler(string FolderPath, ref bool StopScan);

        /// <summary>
        /// Result of RemoveNonExistingFilesFromDB: the file rows and folder rows listed for removal
        /// in its two checking passes.
        /// </summary>
        public struct RemoveInformation {
            public int Files;
            public int Folders;
        }

        /// <summary>
        /// smComplete reads and stores every matching file; smFoldersDifferential skips the files
        /// of folders already in TAB_FOLDERS while still visiting their subfolders;
        /// smFilesDifferential skips files stored with a modified time within 2 seconds of the file
        /// on disk.
        /// </summary>
        public enum ScanModes {
            smComplete = 0,
            smFoldersDifferential = 1,
            smFilesDifferential = 2,
        }
    }

}
