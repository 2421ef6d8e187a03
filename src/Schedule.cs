namespace AWSGlacier
{
    /// <summary>
    /// The stored simple schedule, mirrored by ConstClass.GetSchedule and BindSchedule.
    /// </summary>
    static class Schedule
    {
        public static string Enabled;
        public static string Time;
        public static string Directory;
        public static string Region;
        public static string Vault;
        public static string LastRun;

        public static bool IsRunning;
    }
}
