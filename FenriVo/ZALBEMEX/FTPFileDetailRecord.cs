/*
 * Holds the text fields cut from one listing line, plus a file type that starts as File.
 */
namespace ZALBEMEX
{
    public class FTPFileDetailRecord
    {

        public FileType FileType = FileType.File;
        public string Attributes;
        public string Field1;
        public string Field2;
        public string Field3;
        public string FileSize;
        public string CreateDateTime;
        public string Name;

        public FTPFileDetailRecord()
        {
        }

    }
}
