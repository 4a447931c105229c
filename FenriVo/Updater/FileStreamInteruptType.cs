/*
 * Instructions a progress handler returns to steer a running file transfer.
 */
namespace FenriVo.Updater
{
    public enum FileStreamInteruptType
    {
        Continue = 0,
        Skip = 1,
        Cancel = 2,
    }
}
