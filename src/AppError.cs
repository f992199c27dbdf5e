/*
 * Carries one error's number, type and three texts. HandleError shows the texts in a message box
 * titled with the application name and version, and can then shut the application down. The
 * warning type picks the warning icon; every other type shows the error icon.
 */
using System;
using System.Windows;

namespace FlipTheCoins
{
    public class AppError
    {
        private Int32 errorNumber;
        private Int32 errorType;
        private String errorDetails;
        private String errorTechnicalDetails;
        private String errorText;

        public AppError(Int32 errorNumber, Int32 errorType, String errorDetails, String errorTechnicalDetails, String errorText)
        {
            this.errorNumber = errorNumber;
            this.errorType = errorType;
            this.errorDetails = errorDetails;
            this.errorTechnicalDetails = errorTechnicalDetails;
            this.errorText = errorText;
        }

        /// <summary>
        /// Shows the text, the details and the technical details when asked, then shuts the
        /// application down when asked.
        /// </summary>
        public void HandleError(Boolean showMessage, Boolean closeApplication)
        {
            if (showMessage)
            {
                MessageBoxImage icon = MessageBoxImage.Error;
                // Only ERROR_TYPE_WARNING (1) changes the icon; any other value, 0 included, keeps
                // Error.
                if (errorType == AppPrimaryDefs.ERROR_TYPE_WARNING)
                {
                    icon = MessageBoxImage.Warning;
                }
                // Text, details and technical details each get a line; an empty technical detail
                // still leaves a trailing line break.
                MessageBox.Show(errorText + AppPrimaryDefs.NEWLINE + errorDetails + AppPrimaryDefs.NEWLINE + errorTechnicalDetails, AppPrimaryDefs.APPLICATION_NAME + " - " + AppPrimaryDefs.APPLICATION_VERSION, MessageBoxButton.OK, icon);
            }
            if (closeApplication)
            {
                // Runs only after the box is closed, since MessageBox.Show blocks until OK is
                // pressed.
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Only the number is exposed; the texts are reached only through HandleError.
        /// </summary>
        public Int32 ErrorNumber
        {
            get { return errorNumber; }
        }
    }
}
