/*
 * Splits one fixed-width directory listing line into a FileZilla record, using the record's column
 * offsets.
 */
namespace ZALBEMEX
{
    public class FTPFileDetail_FileZilla : FTPFileDetail
    {
        public FTPFileDetail_FileZilla()
        {
        }

        public FTPFileDetailRecord_FileZilla FieldsFromListingDetail(string pFileListingDetail)
        {

            FTPFileDetailRecord_FileZilla _FD = new FTPFileDetailRecord_FileZilla();

            // The name runs from column 49 to the end, so a 60-character line gives an
            // 11-character name; a line shorter than 49 characters throws.
            _FD.Name_Length = pFileListingDetail.Length - (_FD.Name_StartIndex);
            _FD.Attributes = pFileListingDetail.Substring(_FD.Attributes_StartIndex, _FD.Attributes_Length);
            _FD.Name = pFileListingDetail.Substring(_FD.Name_StartIndex, _FD.Name_Length);
            //Attributes = first char.. let's have a look...
            if (_FD.Attributes[0] == DirFlag[0])
            {
                // Reached only when the first attribute character is DirFlag's 'd'; any other
                // character, such as '-' or 'l', gives File.
                _FD.FileType = FileType.Dir;
            }
            else
            {
                _FD.FileType = FileType.File;
            }
            _FD.FileSize = pFileListingDetail.Substring(_FD.FileSize_StartIndex, _FD.FileSize_Length);
            return _FD;
        }
    }
}
