namespace EvveriaRecorderLibrary
{
    /// <summary>
    /// Both fields are public and uninitialised, so a default instance has a null suffix and zero
    /// hours.
    /// </summary>
    public enum CleanupUnits { Days, Hours }
    public struct CleanupSetting
    {
        public string FilenameSuffix;
        public int CleanupAfterHours;
    }
}
