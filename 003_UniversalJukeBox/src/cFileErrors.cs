/*
 * Holds one file path paired with a text saying what went wrong with that file, set through the
 * two-argument constructor or later through the properties.
 */
namespace Universal_JukeBox
{
    #region "class cFileErrors"
    public class cFileError
    {
        private string _FilePath;
        private string _FileProblem;
        public cFileError() { }
        public cFileError(string FilePath, string FileProblem) 
        {
            _FilePath = FilePath;
            _FileProblem = FileProblem;
        }
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }
        public string FileProblem
        {
            get { return _FileProblem; }
            set { _FileProblem = value; }
        }
    }
    #endregion
}
