using System;

namespace TalmeVio
{
    /// <summary>
    /// Usage counters of one camera, kept in the camera profile XML. Each method adds to its
    /// counter; the peaks hold the retry count of the latest operation.
    /// </summary>
    [Serializable]
    public class CameraStats
    {
        public int sessions;
        public int disconnects;
        public int shutdowns;
        public int captureErrors;
        public int downloadRequests;
        public int shots;
        public int evfFrames;
        public int liveViewStarts;
        public int liveViewStops;
        public int busyRetries;
        public int busyEpisodes;
        public int downloadBusyRetries;
        public int downloadBusyEpisodes;

        public int BusyRetriesPeak { get; set; }
        public int BusyRetriesDownloadPeak { get; set; }

        /// <summary>A session began (connect).</summary>
        public void AddSession() { sessions++; }
        /// <summary>A session ended (disconnect).</summary>
        public void AddDisconnect() { disconnects++; }
        public void AddShutdowns(int count) { shutdowns += count; }
        public void AddCaptureErrors(int count) { captureErrors += count; }
        public void AddDownloadRequests(int count) { downloadRequests += count; }
        public void AddShots(int count) { shots += count; }
        public void AddEvfFrames(int count) { evfFrames += count; }
        /// <summary>Live view started.</summary>
        public void AddLiveViewStart() { liveViewStarts++; }
        /// <summary>Live view stopped.</summary>
        public void AddLiveViewStop() { liveViewStops++; }
        public void AddBusyRetries(int count) { busyRetries += count; }
        public void AddBusyEpisodes(int count) { busyEpisodes += count; }
        public void AddDownloadBusyRetries(int count) { downloadBusyRetries += count; }
        public void AddDownloadBusyEpisodes(int count) { downloadBusyEpisodes += count; }
    }
}
