/*
 * Holds the application-wide names that are filled in at startup, plus the error numbers and
 * message texts for folder and license failures. Each error comes as a number, a details text and
 * a main text, which are handed together to AppError. The warning type constant decides the
 * message box icon there.
 */
using System;

namespace FlipTheCoins
{
    public static class AppPrimaryDefs
    {
        /// <summary>
        /// Set by App.OnStartup before anything reads them. FOLDER_ADD_ONS starts with a
        /// backslash, so it is appended to a folder path by plain concatenation.
        /// </summary>
        public static String FOLDER_ADD_ONS = String.Empty;
        public static String APPLICATION_NAME = String.Empty;
        public static String APPLICATION_VERSION = String.Empty;
        public static String APPLICATION_STARTUP_SHORTCUT_NAME = String.Empty;
        public static String APPLICATION_STARTUP_SHORTCUT_NAME_BAT = String.Empty;
        public static String LICENSE_FILE = String.Empty;
        public static String PURCHASE_PAGE = String.Empty;

        /// <summary>
        /// Same line break as AppDefs.NEWLINE; AppError joins its message lines with this one.
        /// </summary>
        public static readonly String NEWLINE = Environment.NewLine;

        /// <summary>
        /// Compared in AppError.HandleError; any other type value shows the error icon.
        /// </summary>
        public const Int32 ERROR_TYPE_WARNING = 1;

        /// <summary>
        /// The error numbers run 1001 to 1003 in the order below.
        /// </summary>
        public const Int32 ERROR_MAIN_WHILE_CREATING_APPLICATION_FOLDER_FOR_LICENSE_FILE = 1001;
        public const String ERROR_MAIN_WHILE_CREATING_APPLICATION_FOLDER_FOR_LICENSE_FILE_DETAILS = "The folder for the license file could not be created.";
        public const String ERROR_MAIN_WHILE_CREATING_APPLICATION_FOLDER_FOR_LICENSE_FILE_TEXT = "Error while creating the folder for the license file.";

        public const Int32 ERROR_MAIN_WHILE_CHECKING_THE_LICENSE = 1002;
        public const String ERROR_MAIN_WHILE_CHECKING_THE_LICENSE_DETAILS = "The license could not be checked. The application runs as the trial version.";
        public const String ERROR_MAIN_WHILE_CHECKING_THE_LICENSE_TEXT = "Error while checking the license.";

        /// <summary>
        /// Set on every refused key; EnterLicense shows it as a warning and leaves the dialog open.
        /// </summary>
        public const Int32 ERROR_LICENSE_KEY_NOT_VALID = 1003;
        public const String ERROR_LICENSE_KEY_NOT_VALID_DETAILS = "The license key was not accepted.";
        public const String ERROR_LICENSE_KEY_NOT_VALID_TEXT = "The license key is not valid.";
    }
}
