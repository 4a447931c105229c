namespace ZALBEMEX
{
    /// <summary>
    /// Refer to FileZilla implementation
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Listed first, so it is 0 and the default value.
        /// </summary>
        File,
        Dir
    }
}

namespace FenriVo.CommonClasses
{
    public delegate void dGridRowMoved();
}
