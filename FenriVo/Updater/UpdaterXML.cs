namespace FenriVo.Updater
{
    /// <summary>
    /// The launcher file beside the program: where updates come from, and the product's name.
    /// </summary>
    public class LauncherXML
    {
        public string ProductName = string.Empty;
        public string UpdateUNC = string.Empty;
        public string UpdateURL = string.Empty;

        public LauncherXML()
        {
        }
    }

    /// <summary>
    /// The proxy file; its details exist as soon as the file object does.
    /// </summary>
    public class ProxyXML
    {
        public WebProxyDetailsForXML ProxyDetails = new WebProxyDetailsForXML();

        public ProxyXML()
        {
        }
    }

    /// <summary>
    /// The version file, one for the installed program and one where the updates are.
    /// </summary>
    public class ProductVersionInfo
    {
        public CLFileVersionInfo ProductVersion = new CLFileVersionInfo();

        public ProductVersionInfo()
        {
        }
    }

    public class CLFileVersionInfo
    {
        public string FileName = string.Empty;
        public int Major;
        public int Minor;
        public int Build;
        public int Revision;

        public CLFileVersionInfo()
        {
        }

        /// <summary>
        /// True when the other version is later than this one.
        /// </summary>
        public bool NewerVersionInHere(CLFileVersionInfo Other)
        {
            int[] mine = { Major, Minor, Build, Revision };
            int[] theirs = { Other.Major, Other.Minor, Other.Build, Other.Revision };
            for (int i = 0; i < mine.Length; i++)
            {
                if (theirs[i] != mine[i])
                    return theirs[i] > mine[i];
            }
            return false;
        }
    }
}
