namespace ZALBEMEX
{
    public class FTPFileDetailRecord_FileZilla:FTPFileDetailRecord
    {
        //Flag-  d,- or l
        //-rwxr - xr-x   UNIX attribute Commander(continue along, no leading space)
        //1 Number of links
        //user name associated with UID
        //group name associated with GID
        //52335 Size in bytes
        //May  1 Timestamp
        //2003 · Different to ls if longer than 12 months.Will insert Space before year if shortened
        //junk.pl The file (or folder) name, along with any page width spaces

        //The actual offsets are stored here in index sequence, AS WE WILL USE THIS FOR READING THE STRINGS
        public int Attributes_StartIndex = 0;
        /// <summary>
        /// Ten characters of flag plus permissions, where index 0 is the d, - or l flag.
        /// </summary>
        public int Attributes_Length = 10;

        public int Field1_StartIndex = 11;
        public int Field1_Length = 1;

        public int Field2_StartIndex = 13;
        public int Field2_Length = 3;

        public int Field3_StartIndex = 17;
        public int Field3_Length = 3;

        public int FileSize_StartIndex = 21;
        public int FileSize_Length = 14;

        /// <summary>
        /// The date spans columns 37 to 48, and the name starts right after, at 49.
        /// </summary>
        public int CreateDateTime_StartIndex = 37;
        public int CreateDateTime_Length = 12;

        public int Name_StartIndex = 49;
        /// <summary>
        /// Left unset here and computed per line from its length.
        /// </summary>
        public int Name_Length;
        public FTPFileDetailRecord_FileZilla()
        {
        }
    }
}
