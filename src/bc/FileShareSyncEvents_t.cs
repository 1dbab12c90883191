namespace bc
{
    /// <summary>
    /// Relays what a cloud storage device's native sync reports to managed listeners: a request
    /// finished (with or without success) or made progress. The native device calls the On…
    /// methods (Module1.NotifyRequestCompleted, NotifyProgressUpdated).
    /// </summary>
    internal class FileShareSyncEvents_t
    {
        public event RequestCompletedHandler_t RequestCompleted;
        public event ProgressUpdatedHandler_t ProgressUpdated;

        public unsafe void OnRequestCompleted( ProgressRequest* aRequest, bool aSuccess )
        {
            RequestCompletedHandler_t lHandler = RequestCompleted;
            if ( lHandler != null )
            {
                lHandler( aRequest, aSuccess );
            }
        }

        public unsafe void OnProgressUpdated( ProgressRequest* aRequest )
        {
            ProgressUpdatedHandler_t lHandler = ProgressUpdated;
            if ( lHandler != null )
            {
                lHandler( aRequest );
            }
        }
    }
}
