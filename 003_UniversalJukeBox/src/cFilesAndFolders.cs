/*
 * Carries three counters as plain read-write properties with no validation: folders, files and
 * bytes, with the byte total held as a long so it can pass the int range.
 */
using System.Data.OleDb; 

namespace Universal_JukeBox
{
    #region "cFilesAndFolders"
    public class cFilesAndFolders
    {
        private int m_Folders;
        private int m_Files;
        private long m_Bytes;
        public int Folders
        {
            get { return m_Folders; }
            set { m_Folders = value; }
        }
        public int Files
        {
            get { return m_Files; }
            set { m_Files = value; }
        }
        public long TotalBytes
        {
            get { return m_Bytes; }
            set { m_Bytes = value; }
        }
    }
    #endregion
}
