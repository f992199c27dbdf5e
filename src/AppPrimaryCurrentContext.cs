using System;
using System.IO;

namespace FlipTheCoins
{
    public class AppPrimaryCurrentContext
    {
        private static AppPrimaryCurrentContext _appPrimaryCurrentInstance;
        private String workingFolder;
        private String licenseFileFolder;
        private String primaryA;

        /// <summary>
        /// Created lazily on first call and reused after.
        /// </summary>
        public static AppPrimaryCurrentContext GetInstance()
        {
            if (_appPrimaryCurrentInstance == null)
            {
                _appPrimaryCurrentInstance = new AppPrimaryCurrentContext();
            }
            return _appPrimaryCurrentInstance;
        }

        public AppPrimaryCurrentContext()
        {
            workingFolder = String.Empty;
            licenseFileFolder = String.Empty;
            primaryA = String.Empty;
        }

        /// <summary>
        /// Needs AppPrimaryDefs.FOLDER_ADD_ONS set first. It starts with a backslash, so it is
        /// joined by concatenation: Path.Combine would drop the first part.
        /// </summary>
        public void CallToInitialize()
        {
            workingFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + AppPrimaryDefs.FOLDER_ADD_ONS;
            licenseFileFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + AppPrimaryDefs.FOLDER_ADD_ONS;
        }

        /// <summary>
        /// True when the shortcut or the batch file is in the user's Startup folder. Never
        /// throws; any failure counts as not found.
        /// </summary>
        public Boolean GetStatusOfRunningOnStartUp()
        {
            try
            {
                String startupFolder = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                return File.Exists(Path.Combine(startupFolder, AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME))
                    || File.Exists(Path.Combine(startupFolder, AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT));
            }
            catch
            {
                return false;
            }
        }

        #region Public Variable

        public String WorkingFolder
        {
            get { return workingFolder; }
        }

        public String LicenseFileFolder
        {
            get { return licenseFileFolder; }
        }

        public String PrimaryA
        {
            get { return primaryA; }
            set { primaryA = value; }
        }
        #endregion
    }
}
