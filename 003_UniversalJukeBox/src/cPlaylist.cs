/*
 * Describes one playlist by ID, name, file count and total play time. The name getter swaps in
 * fixed labels for two reserved IDs. An estimated byte size is derived from the play time and
 * passed through ConvBytes, which scales it to bytes, KB, MB, GB or TB for display.
 */
using System;
using System.Data.OleDb;

namespace Universal_JukeBox
{
    public class cPlaylist
    {
        private int m_FilesCount;
        private double m_TotalSeconds;
        private string m_PlaylistName = "";
        /// <summary>
        /// -1 matches neither reserved ID, so an instance made with the parameterless constructor
        /// returns its stored name.
        /// </summary>
        private int m_PlaylistID = -1;
        public cPlaylist(){}
        public cPlaylist(int ID, string Name, int Count, double totalseconds)
        {
            m_PlaylistID = ID;
            m_PlaylistName = Name;
            m_FilesCount = Count;
            m_TotalSeconds = totalseconds;
        }
        public string PlaylistNameOriginal
        {
            get 
            {
                // Reads through PlaylistName, so IDs 1 and 2 get the bracketed labels here too.
                return PlaylistName;
            }
            set
            {
                PlaylistName=value;
            }
        }
        public string PlaylistName
        {
            get 
            {
                // IDs 1 and 2 always return fixed labels; the setter still stores a new name for
                // them, but this getter never shows it.
                if (PlaylistID==1)
                {
                    return "[Default]" ;
                }
                else if (PlaylistID==2)
                {
                    return "[Party Mode]" ;
                }
                else
                {
                    return m_PlaylistName;                }
            }
            set
            {
               m_PlaylistName=value;
            }
        }
        public int PlaylistID
        {
            get { return m_PlaylistID; }
            set { m_PlaylistID = value; }
        }
        public int FilesCount
        {
            get { return m_FilesCount; }
            set { m_FilesCount = value; }
        }
        #region file size
        public string WavSizeText
        {
            get 
            {
                // Convert.ToInt64 rounds the double to the nearest whole byte before formatting.
                return ConvBytes((Convert.ToInt64(WavSize))) ;
            }
        }
        public double WavSize
        {
            get 
            {
                 // Example: 60 seconds gives 1411.2 × 60 / 8 = 10,584, times 1024 = 10,838,016
                 // bytes.
                 return ((1411.2 * m_TotalSeconds / 8) * 1024); //1411.2*(TotalTime*(1/8))
            }
        }
        private string ConvBytes(long Size)
        {
            double retnum;
            string disp;
            try
            {
                // The unit index is the base-1024 logarithm truncated toward zero; for 10,838,016
                // it is about 2.34, so 2, and 10,838,016 / 1,048,576 ≈ 10.34 prints as "10 MB".
                long index = (long)(Math.Log(Convert.ToDouble(Size)) / Math.Log(1024));
                if ((index <= 4) & (index >= 0))
                {
                    switch (index)
                    {
                        case 0:
                            disp = Size.ToString("#,0") + " bytes";
                            break;
                        case 1:
                            // Integer division drops the remainder here, while the other units
                            // divide as doubles and are rounded by the "#,0" format.
                            retnum = (Size / 1024);
                            disp = retnum.ToString("#,0") + " KB";
                            break;
                        case 2:
                            retnum = (Size / 1024.0) / 1024;
                            disp = retnum.ToString("#,0") + " MB";
                            break;
                        case 3:
                            retnum = ((Size / 1024.0) / 1024) / 1024;
                            disp = retnum.ToString("#,0") + " GB";
                            break;
                        case 4:
                            retnum = (((Size / 1024.0) / 1024) / 1024) / 1024;
                            disp = retnum.ToString("#,0") + " TB";
                            break;
                        default:
                            disp = "- -";
                            break;
                    }
                }
                else
                {
                    disp = "- -";
                }
            }
            catch (Exception ex)
            {
                // A failure is reported with the tag "cFileSystem" and yields an empty string
                // instead of a size.
                cErrorHandler.ShowError(ex, "cFileSystem"); 
                disp = "";
            }
            return disp;
        }

        #endregion
    }
}
