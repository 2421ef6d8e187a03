namespace AWSGlacier
{
    #region

    using System;
    using System.Diagnostics;
    using System.IO;

    #endregion

    // This class simply stores the folder locations on Windows.
    // This is not a be-all end-all solution. It does not take into account
    // multiple users on one PC, for example. Not something OpenGlacier
    // needs to care about though.
    internal static class ApplicationStorage
    {
        #region Fields
        // Store the name of the running process.
        // It should be called OpenGlacier unless they rename it.
        private static string _processName = Process.GetCurrentProcess().ProcessName;

        // Using the current process name, combine that with the
        // Application Data folder to say, "The folder we want is
        // C:\Users\TheirUserName\AppData\Roaming\OpenGlacier, for example.
        // Or whatever their user name is combined with the process name.
        private static string _applicationData =
                     Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), _processName);

        /// <summary>
        /// Built from the same parts as _applicationData, so the two hold the same path.
        /// </summary>
        public static string appDataDirectory =
                     Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), _processName);
        #endregion Fields

        #region Methods
        /// <summary>
        /// Ensures the client PC has the necessary directories.
        /// </summary>
        public static void CreateStorage()
        {
            // We'll call MakeDirectory on three separate directories now.
            string applicationData =
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), _processName);
            // The parent is made first, then its subfolders; each call skips a folder that already
            // exists.
            MakeDirectory(applicationData);
            // Example: C:\Users\Name\AppData\Roaming\OpenGlacier\Download\
            MakeDirectory(applicationData + @"\Download\");
            MakeDirectory(applicationData + @"\Err\");
            
        }
        #endregion Methods

        #region Properties

        // Get the location of Application Data.
        public static string ApplicationData
        {
            // Read-only view of the per-user folder named after the running process.
            get { return _applicationData; }
        }


        // Get the location of the Download folder where inventory
        // responses are saved.
        public static string DownloadDir
        {
            // Take our application data folder and add "\Download\" to the end.
            get { return Path.Combine(_applicationData + @"\Download\"); }
        }

        // Get the location of the Err folder where error logs are saved.
        public static string ErrDir
        {
            // Add "\Err\" to the end.
            get { return Path.Combine(_applicationData + @"\Err\"); }
        }

        public static string SqlCePath
        {
            // Example: ...\Roaming\OpenGlacier\Data\AWSGlacier-IXVIRO.sdf. The folder name comes
            // from the process name, so renaming the executable moves the database.
            get { return Path.Combine(_applicationData + @"\Data\" + "AWSGlacier-IXVIRO.sdf"); }
        }
        #endregion Properties

        #region Other Methods

        /// <summary>
        /// Checks if the argument is an existing directory, and if not, creates it.
        /// </summary>
        /// <param name="p">Path to directory</param>
        private static void MakeDirectory(string p)
        {
            // Existing folders are left as they are, so CreateStorage can run on every start.
            if (!Directory.Exists(p))
            {
                Directory.CreateDirectory(p);
            }
        }
        #endregion Other Methods
    }
}
