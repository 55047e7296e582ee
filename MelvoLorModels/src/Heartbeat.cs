/*
 * Records one status report from a site's recorder. It holds counts of files by type, retry and
 * error counts, timestamps for the upload and submit services, drive usage, and the recorder's
 * type, version and IP address.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class Heartbeat
    {
        public System.Guid id { get; set; }
        public System.Guid SiteID { get; set; }
        public int WAVFileCount { get; set; }
        public int CCCFileCount { get; set; }
        public int SAVFileCount { get; set; }
        public int TRFFileCount { get; set; }
        /// <summary>
        /// Two clock readings are kept, the server's time and the recorder's own time of the last
        /// heartbeat, so the two can differ.
        /// </summary>
        public System.DateTime LastHeartbeatServerTime { get; set; }
        public System.DateTime LastHeardbeatRecorderTime { get; set; }
        /// <summary>
        /// The counts from here on are nullable, unlike the four counts above, so a report may omit
        /// them; null is distinct from zero.
        /// </summary>
        public Nullable<int> lowermetaFileCount { get; set; }
        public Nullable<int> upperMETAFileCount { get; set; }
        public Nullable<int> BadMetaFileCount { get; set; }
        public Nullable<int> lowerg729FileCount { get; set; }
        public Nullable<int> upperG729FileCount { get; set; }
        public Nullable<int> lowergsmFileCount { get; set; }
        public Nullable<int> upperGSMFileCount { get; set; }
        public Nullable<int> RetryFileCount { get; set; }
        public Nullable<int> ErrorFileCount { get; set; }
        public Nullable<int> DailyRetryCount { get; set; }
        public Nullable<int> GlobalRetryCount { get; set; }
        public Nullable<System.DateTime> UploadServiceTimestamp { get; set; }
        public Nullable<System.DateTime> SubmitServiceTimestamp { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> RecorderType { get; set; }
        public string RecorderVersion { get; set; }
        /// <summary>
        /// DriveUsage is a nullable float.
        /// </summary>
        public Nullable<float> DriveUsage { get; set; }
        public string IPAddress { get; set; }

        public virtual Site Site { get; set; }
    }
}
