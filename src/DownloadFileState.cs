/*
 * Tracks a file download from START through DOWNLOADING to END, with ERROR set to -1, below every
 * normal state.
 */
namespace SelvaDex
{
    /// <summary>
    /// 下载文件状态
    /// <br />ERROR = -1
    /// <br />START = 0
    /// <br />DOWNLOADING = 1
    /// <br />END = 2
    /// </summary>
    public enum DownloadFileState
    {
        ERROR = -1,
        START = 0,
        DOWNLOADING = 1,
        END = 2,
    }
}
