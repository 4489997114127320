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
        public void vq() { sessions++; }
        /// <summary>A session ended (disconnect).</summary>
        public void vs() { disconnects++; }
        public void K(int count) { shutdowns += count; }
        public void g(int count) { captureErrors += count; }
        public void j(int count) { downloadRequests += count; }
        public void J(int count) { shots += count; }
        public void k(int count) { evfFrames += count; }
        /// <summary>Live view started.</summary>
        public void vu() { liveViewStarts++; }
        /// <summary>Live view stopped.</summary>
        public void vv() { liveViewStops++; }
        public void h(int count) { busyRetries += count; }
        public void H(int count) { busyEpisodes += count; }
        public void i(int count) { downloadBusyRetries += count; }
        public void I(int count) { downloadBusyEpisodes += count; }
    }
}
