/*
 * Immutable pair of an index and a file name, both set only by the constructor and exposed through
 * read-only properties.
 */
namespace InstallControler.FileInfomation
{
    public class FileArrInfo
    {
        private int index;

        private string fname;


        public FileArrInfo(int index, string fname)
        {
            this.index = index;
            this.fname = fname;
        }


        public int getIndex { get { return index; } }

        public string getFileName { get { return fname; } }
    }
}
