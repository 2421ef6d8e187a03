namespace AWSGlacier
{
    /// <summary>
    /// Settings loaded by ConstClass.BindSettings and the program's running state.
    /// </summary>
    static class Globals
    {
        public static string AWSAccessCode;
        public static string AWSSecretKey;
        public static string SNSAlerts;
        public static string Email;

        public static bool Uploading;
        public static bool Downloading;
        public static bool AboutUs;
    }
}
