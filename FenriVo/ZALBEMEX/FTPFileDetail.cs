/*
 * Holds the flag character that marks a directory in listings.
 */
namespace ZALBEMEX
{
    public class FTPFileDetail
    {
        public string DirFlag = "d";
        public FTPFileDetail()
        {

        }
    }    
}
