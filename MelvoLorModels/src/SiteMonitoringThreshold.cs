/*
 * Monitoring limits for one site: heartbeat minutes and obsolescence days, file count thresholds,
 * call age limits, an error file threshold, a lower meta file threshold and a priority alert
 * switch.
 */
namespace MelvoLor.Models
{
    using System;
    
    public partial class SiteMonitoringThreshold
    {
        public System.Guid Id { get; set; }
        public System.Guid SiteID { get; set; }
        public int HeartbeatThresholdMinutes { get; set; }
        public int HeartbeatObsoleteDays { get; set; }
        public int WavFileThreshold { get; set; }
        public int CCCFileThreshold { get; set; }
        public int CallTooLongAgoThresholdHours { get; set; }
        public int CallTooLongAgoNoLongerCountDays { get; set; }
        /// <summary>
        /// A short rather than an int, so values above 32767 cannot be stored.
        /// </summary>
        public short ErrorFileThreshold { get; set; }
        public int lowerMetaFileThreshold { get; set; }
        public bool EnablePriorityAlerts { get; set; }
    
        public virtual Site Site { get; set; }
    }
}
