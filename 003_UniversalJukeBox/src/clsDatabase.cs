/*
 * Maps folders and media files stored in an OleDb database onto cFolder and cFile objects. A
 * cFolder holds its database ID, which FilesCount and GetDBFiles filter on, along with path, name,
 * size and file count. Every query runs on an OleDbConnection that the caller passes in already
 * open. GetDBFiles builds a single SQL string from the sort order and an optional file-name or
 * genre list, then copies each row into a cFile, filling Attributes column by column.
 * GetDBPlaylistFiles does the same for rows of QUY_PLAYLIST_DATA. Errors in both are passed to
 * cErrorHandler.ShowError and come back as null.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace Universal_JukeBox
{
    public class cFolder
    {
        /// <summary>
        /// These values are only stored. NumberOfFiles is not recomputed from the database;
        /// FilesCount runs its own query instead.
        /// </summary>
        private string m_FolderPath = null;
        private int m_ID = 0;
        private decimal m_size = 0;
        private int m_NumberOfFiles = 0;
        private string m_FolderName = null;

        public cFolder() {}

        public string FolderName
        {
            get { return m_FolderName; }
            set { m_FolderName = value; }
        }

        public decimal Size
        {
            get { return m_size; }
            set { m_size = value; }
        }

        public int NumberOfFiles
        {
            get { return m_NumberOfFiles; }
            set { m_NumberOfFiles = value; }
        }

        public int FilesCount(OleDbConnection Con)
        {
            // The unboxing cast to int succeeds only if the provider returns the count as Int32.
            // There is no try/catch here, so database errors reach the caller.
            OleDbCommand cmd = new OleDbCommand("SELECT count(FolderID) FROM TAB_FILES WHERE FolderID = " + this.m_ID, Con);
            return (int)cmd.ExecuteScalar();
        }

        public string FolderSizeFormatted
        {
            get 
            {
                return ConvBytes(this.Size);
            }
        }

        private string ConvBytes(decimal Size)
        {
            // The unit comes from the base-1024 logarithm truncated to a whole number. For
            // 1,500,000 bytes, log is about 2.05, so L=2 and the text is "1 MB", since 1.43 is
            // rounded by "#,0". Sizes of zero or below skip the log and print as bytes.
            long L = Size > 0 ? (long)(Math.Log(Convert.ToDouble(Size)) / Math.Log(1024)) : 0;
            // L above 4 means at least about 1024^5 bytes, which falls through to the fixed text
            // at the end.
            if (L <= 4 && L >= 0)
            {
                switch (L)
                {
                    case 0:
                        return Size.ToString("#,0") + " bytes";
                    case 1:
                        return ((double)Size / 1024).ToString("#,0") + " KB";
                    case 2:
                        return ((double)Size / 1024 / 1024).ToString("#,0") + " MB";
                    case 3:
                        return ((double)Size / 1024 / 1024 / 1024).ToString("#,0") + "GB";
                    case 4:
                        return ((double)Size / 1024 / 1024 / 1024 / 1024).ToString("#,0") + "TB";
                }
            }
            return "REALLY HUGE!";
        }

        public cFolder (string FolderPath, int ID, decimal FolderSize, int NumberOfFiles, string foldername) 
        {
            this.m_FolderPath = FolderPath;
            this.m_size = FolderSize;
            this.m_NumberOfFiles = NumberOfFiles;
            this.m_ID = ID;
            this.m_FolderName = foldername;
        }

        public int ID
        {
            get { return this.m_ID; }
            set { this.m_ID = value;}
        }

        public string FolderPath
        {
            get { return this.m_FolderPath; }
            set { this.m_FolderPath = value;} 
        }

        /// <summary>
        /// The three shorter overloads pass null for the filter they lack and forward to the full
        /// overload.
        /// </summary>
        public List<cFile> GetDBFiles(string OrderBy, bool SortDesc, OleDbConnection Con)
        {
            return GetDBFiles(null, OrderBy, SortDesc, null, Con);
        }

        public List<cFile> GetDBFiles(string OrderBy, bool SortDesc, string[] GenresFilter, OleDbConnection Con)
        {
            return GetDBFiles(null, OrderBy, SortDesc, GenresFilter, Con);
        }

        public List<cFile> GetDBFiles(string[] FileIDs, string OrderBy, bool SortDesc, OleDbConnection Con)
        {
            return GetDBFiles(FileIDs, OrderBy, SortDesc, null, Con);
        }

        public List<cFile> GetDBFiles(string[] FileIDs, string OrderBy, bool SortDesc, string[] GenresFilter, OleDbConnection Con)
        {
            List<cFile> Files = new List<cFile>();
            cFile File;
            OleDbCommand cmd;
            OleDbDataReader dr = null;
            string SortBy = "";
            string Genres = "";
            string SortWay = SortDesc == false ? " ASC" : "DESC";
            try
            {
                // A null OrderBy throws here and ends in the catch block, returning null. Each
                // comma-separated column gets the direction, e.g. "attArtist,attAlbum" with
                // SortDesc true becomes " ORDER BY attArtist DESC,attAlbum DESC".
                if (OrderBy.Length > 0)
                    SortBy = " ORDER BY " + OrderBy.Replace(",", " " + SortWay + ",") + " " + SortWay;
                else
                    SortBy = " ORDER BY FileName " + SortWay;

                // FileIDs takes precedence: when it is set, GenresFilter is ignored even if both
                // are given.
                if (FileIDs != null)
                {
                    string strIDs = "";
                    for (int i = 0; i < FileIDs.Length; i++)
                    {
                        // Each value is quoted with embedded single quotes doubled, e.g.
                        // O'Neil.mp3 becomes 'O''Neil.mp3', and values are joined by commas with
                        // none after the last. The values are matched against the FILENAME column.
                        strIDs += "'" + FileIDs[i].Replace("'", "''") + "'" + (i < FileIDs.Length - 1 ? "," : "");
                    }

                    cmd = new OleDbCommand("SELECT " + 
                                            "TAB_FILES.* " +
                                         "FROM " +
                                            "TAB_FILES " +
                                         "WHERE " +
                                            "FolderID = " + this.m_ID + " AND " +
                                            "FILENAME IN (" + strIDs + ")" + SortBy, Con);
                }
                else if (GenresFilter != null)
                {
                    for (int i = 0; i < GenresFilter.Length; i++)
                    {
                        // Genres are quoted the same way and must equal attGenre exactly; files
                        // with other genres are left out.
                        Genres += "'" + GenresFilter[i].Replace("'", "''") + "'" + (i < GenresFilter.Length - 1 ? "," : "");
                    }
                    // The \r\n\t characters only lay out the SQL text; the database reads them as
                    // whitespace.
                    cmd = new OleDbCommand("SELECT\r\n\t\t\t\t\t\t\t\t" +
                                                "TAB_FILES.*\r\n\t\t\t\t\t\t\t" +
                                            "FROM\r\n\t\t\t\t\t\t\t\t" +
                                                "TAB_FILES\r\n\t\t\t\t\t\t\t" +
                                            "WHERE\r\n\t\t\t\t\t\t\t\t" +
                                                "FolderID = " + this.m_ID + 
                                                " AND attGenre in (" + Genres + ")" + 
                                            SortBy, Con);
                }
                else
                {
                    cmd = new OleDbCommand("SELECT\r\n\t\t\t\t\t\t\t\t" +
                                                "TAB_FILES.*\r\n\t\t\t\t\t\t\t" +
                                            "FROM\r\n\t\t\t\t\t\t\t\t" +
                                                "TAB_FILES\r\n\t\t\t\t\t\t\t" +
                                            "WHERE\r\n\t\t\t\t\t\t\t\t" +
                                                "FolderID = " + this.m_ID + SortBy, Con);
                }

                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // ID is not read in this loop, so these files keep the default ID of 0.
                    File = new cFile();
                    // Direct casts to string, DateTime, int, double or bool throw on a DBNull
                    // column, which aborts the whole read and returns null via the catch. Columns
                    // read with ToString() become empty strings instead.
                    File.FileName = (string)dr["FileName"];
                    File.Modified = (DateTime)dr["dateModified"];
                    // The path comes from this folder rather than the row, since every row matched
                    // this folder's ID.
                    File.FolderPath = this.FolderPath;
                    File.Attributes.About = dr["attAbout"].ToString();
                    File.Attributes.Album = dr["attAlbum"].ToString();
                    File.Attributes.Artist = dr["attArtist"].ToString();
                    File.Attributes.Author = dr["attAuthor"].ToString();
                    File.Attributes.BitRate = dr["attBitRate"].ToString();
                    File.Attributes.DataSize = (int)dr["attDataSize"];
                    File.Attributes.Description = dr["attDescription"].ToString();
                    File.Attributes.Duration = (double)dr["attDuration"];
                    File.Attributes.FileType = dr["attFileType"].ToString();
                    File.Attributes.FormattedDuration = dr["attFormattedDuration"].ToString();
                    File.Attributes.Frequency = dr["attFrequency"].ToString();
                    File.Attributes.Genre = dr["attGenre"].ToString();
                    File.Attributes.Height = (int)dr["attHeight"];
                    File.Attributes.IsLocal = (bool)dr["attIsLocal"];
                    File.Attributes.IsStreaming = (bool)dr["attIsStreaming"];
                    File.Attributes.IsVideo = (bool)dr["attIsVideo"];
                    File.Attributes.Layer = dr["attLayer"].ToString();
                    File.Attributes.Mode = dr["attMode"].ToString();
                    File.Attributes.Title = dr["attTitle"].ToString();
                    File.Attributes.Width = (int)dr["attWidth"];
                    File.Attributes.Year = (int)dr["attYear"];
                    File.Attributes.TrackNumber = (int)dr["attTrackNumber"];
                    Files.Add(File);
                }
                // No rows is reported as null, not as an empty list, so a null result means either
                // no matches or an error.
                if (Files.Count > 0)
                    return Files;
                else
                    return null;
            }
            catch(Exception e)
            {
                // ShowError gets the exception and the class name, and the method then returns
                // null instead of rethrowing.
                cErrorHandler.ShowError(e, "cFolder");
                return null;
            }
            finally
            {
                // The reader is closed on every path, including after a return inside try. The
                // connection is left open for the caller.
                if (dr != null)
                    dr.Close();
            }
        }


        /// <summary>
        /// Reads the rows of QUY_PLAYLIST_DATA whose REFID equals PlaylistID. It ignores this
        /// folder's ID and path, and returns an empty list rather than null when no rows match.
        /// </summary>
        public List<cFile> GetDBPlaylistFiles(int PlaylistID, string OrderBy, OleDbConnection Con)
        {
            List<cFile> Files = new List<cFile>();
            cFile File;
            OleDbCommand cmd;
            string SortBy = "";
            OleDbDataReader dr = null;

            try
            {
                // OrderBy is inserted as given, with no direction added. Because the query adds a
                // space before SortBy, PlaylistID 5 with no OrderBy gives "... WHERE REFID = 5
                // ORDER BY SortID".
                if (OrderBy.Length > 0)
                    SortBy = " ORDER BY " + OrderBy;
                else
                    SortBy = "ORDER BY SortID";

                cmd = new OleDbCommand("SELECT * FROM QUY_PLAYLIST_DATA WHERE REFID = " + PlaylistID + " " + SortBy,Con);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    File = new cFile();
                    File.FileName = (string)dr["FileName"];
                    File.Modified = (DateTime)dr["dateModified"];
                    // Folder path and ID come from each row, because a playlist can hold files
                    // from different folders.
                    File.FolderPath = (string) dr["FolderPath"];
                    File.ID = (int)dr["ID"];
                    File.Attributes.About = dr["attAbout"].ToString();
                    File.Attributes.Album = dr["attAlbum"].ToString();
                    File.Attributes.Artist = dr["attArtist"].ToString();
                    File.Attributes.Author = dr["attAuthor"].ToString();
                    File.Attributes.BitRate = dr["attBitRate"].ToString();
                    File.Attributes.DataSize =  (int)dr["attDataSize"];
                    File.Attributes.Description = dr["attDescription"].ToString();
                    File.Attributes.Duration =  (double)dr["attDuration"];
                    File.Attributes.FileType = dr["attFileType"].ToString();
                    File.Attributes.FormattedDuration = dr["attFormattedDuration"].ToString();
                    File.Attributes.Frequency = dr["attFrequency"].ToString();
                    File.Attributes.Genre = dr["attGenre"].ToString();
                    File.Attributes.Height =  (int)dr["attHeight"];
                    File.Attributes.IsLocal =  (bool)dr["attIsLocal"];
                    File.Attributes.IsStreaming = (bool)dr["attIsStreaming"];
                    File.Attributes.IsVideo = (bool)dr["attIsVideo"];
                    File.Attributes.Layer = dr["attLayer"].ToString();
                    File.Attributes.Mode = dr["attMode"].ToString();
                    File.Attributes.Title = dr["attTitle"].ToString();
                    File.Attributes.Width = (int)dr["attWidth"];
                    File.Attributes.Year =  (int)dr["attYear"];
                    File.Attributes.TrackNumber = (int)dr["attTrackNumber"];
                    Files.Add(File);
                }
                return Files;
            }
            catch (Exception e)
            {
                cErrorHandler.ShowError(e, "cFolder");
                return null;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }
    }

    /// <summary>
    /// One media file: its name, folder path, modification time, database ID and an
    /// FI_PlugIn.cAttributes object.
    /// </summary>
    public class cFile
    {
        private string m_FileName;
        private FI_PlugIn.cAttributes m_Attributes;
        private string m_FolderPath;
        private int m_ID;
        private DateTime m_Modified;

        public cFile() 
        {
            // Attributes is created up front so that loaders can assign its properties straight
            // away; the setter can still replace it, including with null.
            m_Attributes = new FI_PlugIn.cAttributes();
        }

        public DateTime Modified
        {
            get { return m_Modified; }
            set { m_Modified = value; }
        }

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string FileName
        {
            get
            {
                return this.m_FileName;
            }
            set
            {
                this.m_FileName = value;
            }
        }

        public FI_PlugIn.cAttributes Attributes
        {
            get { return this.m_Attributes; }
            set { this.m_Attributes = value; }
        }

        public string FolderPath
        {
            get
            {
                return this.m_FolderPath;
            }
            set
            {
                this.m_FolderPath = value;
            }
        }
    }
}
