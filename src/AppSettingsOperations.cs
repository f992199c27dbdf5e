/*
 * Saves the dice settings held by AppCurrentContext to the settings file in the working folder,
 * replacing the earlier file. Each setting becomes one key=value line. The colour is split into
 * its A, R, G and B parts, so each part is saved as a plain number.
 */
using System;
using System.IO;
using System.Windows;

namespace FlipTheCoins
{
    public class AppSettingsOperations
    {
        public AppSettingsOperations()
        {

        }

        /// <summary>
        /// Writes the settings of AppCurrentContext as key=value lines, the form that App.OnStartup
        /// reads back through ReadPropertiesFromFileInHashTable.
        /// </summary>
        public void SaveApplicationSettings()
        {
            // WorkingFolder is empty until CallToInitialize runs; Path.Combine then gives just the
            // file name, which resolves against the process's current directory.
            AppCurrentContext cont = AppCurrentContext.GetInstance();
            String filePath = Path.Combine(AppPrimaryCurrentContext.GetInstance().WorkingFolder, AppDefs.FILES_APPLICATION_SETTINGS_FILE);
            char separator = AppDefs.FILES_APPLICATION_SETTINGS_FILE_SEPARATOR;
            try
            {
                // false makes StreamWriter truncate the existing file rather than append, so no
                // stale lines remain; the using block flushes and closes it.
                using (StreamWriter dataWriter = new StreamWriter(filePath, false))
                {
                    dataWriter.WriteLine(AppDefs.APPLICATION_SETTINGS_DICE_COUNT + separator + cont.DiceCount);
                    // Each colour channel gets its own key, so the colour is rebuilt from four
                    // numbers.
                    dataWriter.WriteLine(AppDefs.APPLICATION_SETTINGS_DICE_COLOR_A + separator + cont.DiceColor.A);
                    dataWriter.WriteLine(AppDefs.APPLICATION_SETTINGS_DICE_COLOR_R + separator + cont.DiceColor.R);
                    dataWriter.WriteLine(AppDefs.APPLICATION_SETTINGS_DICE_COLOR_G + separator + cont.DiceColor.G);
                    dataWriter.WriteLine(AppDefs.APPLICATION_SETTINGS_DICE_COLOR_B + separator + cont.DiceColor.B);
                    dataWriter.WriteLine(AppDefs.APPLICATION_SETTINGS_DICE_FACE + separator + cont.DiceFace);
                    dataWriter.WriteLine(AppDefs.APPLICATION_SETTINGS_ROLL_UP_TO + separator + cont.RollUpTo);
                }
            }
            catch (Exception ex)
            {
                // Write failures are reported to the user; the window still closes.
                MessageBox.Show(ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppPrimaryDefs.APPLICATION_NAME + " - " + AppPrimaryDefs.APPLICATION_VERSION);
            }
        }
    }
}
