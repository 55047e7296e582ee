/*
 * Defines Days/Hours cleanup units and a setting pairing a filename suffix with an hour count.
 */
namespace EvveriaRecorderLibrary
{
    public enum CleanupUnits { Days, Hours }
    public struct CleanupSetting
    {
        public string FilenameSuffix;
        public int CleanupAfterHours;
    }
}
