/*
 * Declares the start, finish, error and cancel events of a threaded binary downloader.
 */
namespace bc
{
interface ThreadBinaryDownloaderEvents_t
{
    event FinishedDownload_t FinishedDownload;
    event FinishedDownloadWithError_t FinishedDownloadWithError;
    event StartedDownload_t StartedDownload;
    event CancelledDownloads_t CancelledDownloads;
}
}
