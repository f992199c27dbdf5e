/*
 * Runs the application's startup sequence before the base WPF startup. It sets the identity
 * constants in AppPrimaryDefs, initializes two context objects, and stops if another process with
 * the same name is running. It then loads dice settings from a key/value file in the working
 * folder into the AppCurrentContext. Last, it checks a license from a file and two registry
 * values, leaving ActiveLicenseKey and PrimaryA either filled or empty. Settings problems are
 * reported and skipped, but a license-stage exception ends the method early.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows;
using System.IO;
using System.Windows.Media;
using Microsoft.Win32;

namespace FlipTheCoins
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The order of the steps matters: the constants are set first, the contexts are
        /// initialized next, and the single-instance check comes before any file or registry work.
        /// Settings load before the license checks, and base.OnStartup runs only if neither early
        /// return fires.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            // These assignments come first, so everything later in this method that reads
            // AppPrimaryDefs sees them, including the captions of its message boxes.
            AppPrimaryDefs.FOLDER_ADD_ONS = "\\EldeVik\\Flip The Coins";
            AppPrimaryDefs.APPLICATION_NAME = "Flip The Coins";
            AppPrimaryDefs.APPLICATION_VERSION = "1.0";
            AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "ftc.lnk";
            AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "ftc.bat";
            AppPrimaryDefs.LICENSE_FILE = "ftc.msi";
            AppPrimaryDefs.PURCHASE_PAGE = "http://www.eldevik.example/product_flipthecoins.php";

            // Both contexts are initialized before the single-instance check. currentContext
            // supplies WorkingFolder and LicenseFileFolder, and cont receives the dice settings
            // and the license result.
            AppPrimaryCurrentContext currentContext = AppPrimaryCurrentContext.GetInstance();
            currentContext.CallToInitialize();

            AppCurrentContext cont = AppCurrentContext.GetInstance();
            cont.CallToInitialize();

            System.Diagnostics.Process currentProcess =   System.Diagnostics.Process.GetCurrentProcess();
            // GetProcessesByName also counts this process, so a length above 1 means another copy
            // with the same process name is running. Shutdown and return then skip settings,
            // licensing and base.OnStartup.
            if (System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName).Length > 1)
            {
                MessageBox.Show("Application is already running!", AppPrimaryDefs.APPLICATION_NAME  + " - " + AppPrimaryDefs.APPLICATION_VERSION);
                Application.Current.Shutdown();
                return;
            }

            string workingFolder = currentContext.WorkingFolder;
            try
            {
                // A failure to create the folder is only shown to the user and execution
                // continues. The settings file then normally does not exist, so no settings are
                // applied.
                if (!System.IO.Directory.Exists(workingFolder))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(workingFolder);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message + AppDefs.NEWLINE + exception.StackTrace, AppPrimaryDefs.APPLICATION_NAME  + " - " + AppPrimaryDefs.APPLICATION_VERSION);
                    }
                }
                // When the settings file is absent, nothing in this block assigns to cont, so its
                // dice properties keep whatever values they held before.
                String filePath = Path.Combine(workingFolder, AppDefs.FILES_APPLICATION_SETTINGS_FILE);
                if (File.Exists(filePath))
                {
                    AppStringOperations sf = new AppStringOperations();
                    Hashtable hashTable = sf.ReadPropertiesFromFileInHashTable(filePath, AppDefs.FILES_APPLICATION_SETTINGS_FILE_SEPARATOR);
                
                    if (hashTable != null)
                    {
                        // If the key is missing, DiceCount is not assigned. If conversion throws,
                        // for example on the text "abc", DiceCount falls back to 2. A null value
                        // converts to 0 and does not throw.
                        if (hashTable.Contains(AppDefs.APPLICATION_SETTINGS_DICE_COUNT))
                        {
                            try
                            {
                                Object objectDiceCount = hashTable[AppDefs.APPLICATION_SETTINGS_DICE_COUNT];
                                cont.DiceCount = Convert.ToInt32(objectDiceCount);
                            }
                            catch
                            {
                                cont.DiceCount = 2;
                            }
                        }
                        // Each channel starts at 255 and keeps it when its key is missing or
                        // unreadable. A file with none of the colour keys therefore still sets
                        // DiceColor, to opaque white (A=255, R=255, G=255, B=255).
                        Int32 colorA = 255, colorR = 255, colorG = 255, colorB = 255;
                        if (hashTable.Contains(AppDefs.APPLICATION_SETTINGS_DICE_COLOR_A))
                        {
                            try
                            {
                                Object objectDiceColor_A = hashTable[AppDefs.APPLICATION_SETTINGS_DICE_COLOR_A];
                                colorA = Convert.ToInt32(objectDiceColor_A);

                            }
                            catch
                            {
                                colorA = 255;
                            }
                        }
                        if (hashTable.Contains(AppDefs.APPLICATION_SETTINGS_DICE_COLOR_R))
                        {
                            try
                            {
                                Object objectDiceColor_R = hashTable[AppDefs.APPLICATION_SETTINGS_DICE_COLOR_R];
                                colorR = Convert.ToInt32(objectDiceColor_R);

                            }
                            catch
                            {
                                colorR = 255;
                            }
                        }
                        if (hashTable.Contains(AppDefs.APPLICATION_SETTINGS_DICE_COLOR_G))
                        {
                            try
                            {
                                Object objectDiceColor_G = hashTable[AppDefs.APPLICATION_SETTINGS_DICE_COLOR_G];
                                colorG = Convert.ToInt32(objectDiceColor_G);

                            }
                            catch
                            {
                                colorG = 255;
                            }
                        }
                        if (hashTable.Contains(AppDefs.APPLICATION_SETTINGS_DICE_COLOR_B))
                        {
                            try
                            {
                                Object objectDiceColor_B = hashTable[AppDefs.APPLICATION_SETTINGS_DICE_COLOR_B];
                                colorB = Convert.ToInt32(objectDiceColor_B);

                            }
                            catch
                            {
                                colorB = 255;
                            }
                        }
                        // The byte casts do not clamp. In C#'s default unchecked context, a stored
                        // R of 300 becomes 44 (300 − 256), and −1 becomes 255.
                        cont.DiceColor = Color.FromArgb((byte)colorA, (byte)colorR, (byte)colorG, (byte)colorB);                                              
                        if (hashTable.Contains(AppDefs.APPLICATION_SETTINGS_DICE_FACE))
                        {
                            try
                            {
                                Object objectDiceFace = hashTable[AppDefs.APPLICATION_SETTINGS_DICE_FACE];
                                // A null stored value makes ToString throw, which lands in the
                                // catch and selects "dice1".
                                cont.DiceFace = objectDiceFace.ToString();
                            }
                            catch
                            {
                                cont.DiceFace = "dice1";
                            }
                        }
                        if (hashTable.Contains(AppDefs.APPLICATION_SETTINGS_ROLL_UP_TO))
                        {
                            try
                            {
                                Object objectRollUpTo = hashTable[AppDefs.APPLICATION_SETTINGS_ROLL_UP_TO];
                                // Uses the same pattern as DiceCount: a missing key leaves
                                // RollUpTo unassigned, and a value that will not convert gives 2.
                                cont.RollUpTo = Convert.ToInt32(objectRollUpTo);
                            }
                            catch
                            {
                                cont.RollUpTo = 2;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // This catches failures outside the per-key try blocks, such as errors raised
                // while reading the file. Settings applied before the failure stay in place, and
                // startup goes on to the license stage.
                MessageBox.Show("Error reading application settings! " + exception.Message + AppDefs.NEWLINE + exception.StackTrace);               
            }

            try
            {
                // The license file is looked up in its own folder, which is separate from the
                // working folder that holds the settings file.
                String licenseFileForLatercheck = currentContext.LicenseFileFolder;

                Boolean savedStatusOfRun = currentContext.GetStatusOfRunningOnStartUp();
                if (!System.IO.Directory.Exists(licenseFileForLatercheck))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(licenseFileForLatercheck);
                    }
                    catch (Exception exFolder)
                    {
                        // A folder that cannot be created is reported through AppError as a
                        // warning and is not fatal. The File.Exists check below then fails and the
                        // key is cleared.
                        AppError errorFolder = new AppError(AppPrimaryDefs.ERROR_MAIN_WHILE_CREATING_APPLICATION_FOLDER_FOR_LICENSE_FILE, AppPrimaryDefs.ERROR_TYPE_WARNING, AppPrimaryDefs.ERROR_MAIN_WHILE_CREATING_APPLICATION_FOLDER_FOR_LICENSE_FILE_DETAILS + AppPrimaryDefs.NEWLINE + "Folder NOT created: " + licenseFileForLatercheck, exFolder.StackTrace + " " + exFolder.Message, AppPrimaryDefs.ERROR_MAIN_WHILE_CREATING_APPLICATION_FOLDER_FOR_LICENSE_FILE_TEXT);
                        errorFolder.HandleError(true, false);
                    }
                }
                String folderName = licenseFileForLatercheck;
                String filePath = Path.Combine(folderName, AppPrimaryDefs.LICENSE_FILE);
                if (System.IO.File.Exists(filePath))
                {
                    // The whole file is read as one string, line breaks included, and passed on
                    // unchanged apart from the transformation below.
                    System.IO.StreamReader file = new System.IO.StreamReader(filePath);
                    String licenseFromTheFile = file.ReadToEnd();
                    file.Close();
                    // Empty file text skips CheckLicenseExtendedR and goes straight to
                    // CheckLicense as an empty string.
                    if (!licenseFromTheFile.Equals(String.Empty))
                    {
                        AppLicenseOperations licenseOp = new AppLicenseOperations();
                        licenseFromTheFile = licenseOp.CheckLicenseExtendedR(licenseFromTheFile);
                    }
                    AppLicenseOperations appLicenseOperations = new AppLicenseOperations();
                    // A rejected file license clears ActiveLicenseKey at once and skips the
                    // registry confirmation below.
                    Boolean license = appLicenseOperations.CheckLicense(licenseFromTheFile);
                    if (!license)
                    {
                        Int32 errorNumber = appLicenseOperations.Error.ErrorNumber;
                        cont.ActiveLicenseKey = String.Empty;
                    }
                    else
                    {
                        String keyFromRegistry = String.Empty;
                        Object regValueFromKey = null;
                        try
                        {
                            // The subkey is opened read-only. OpenSubKey returns null when it does
                            // not exist, which leaves regValueFromKey null.
                            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\EldeVik\\Flip The Coins\\StartEntry", false))
                            {
                                if (key != null)
                                {
                                    try
                                    {
                                        // GetValue(String.Empty) reads the key's default (unnamed)
                                        // value. When that value is absent it is turned into an
                                        // empty string, so a present key always yields a non-null
                                        // value.
                                        regValueFromKey = key.GetValue(String.Empty);
                                        if (regValueFromKey == null)
                                        {
                                            regValueFromKey = String.Empty;
                                        }

                                    }
                                    catch
                                    {
                                    }
                                    finally
                                    {
                                        key.Close();
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }

                        // Any exception during the registry read is swallowed, so in that case
                        // keyFromRegistry stays empty.
                        if (regValueFromKey != null)
                        {
                            keyFromRegistry = regValueFromKey.ToString();
                            // The first character is dropped only when the text is longer than one
                            // character. For example, "XNOTFOUND" becomes "NOTFOUND", while a
                            // single-character value is kept whole.
                            if (keyFromRegistry.Length > 1)
                            {
                                keyFromRegistry = keyFromRegistry.Substring(1);
                            }
                        }
                        // Only the exact text "NOTFOUND" clears the key without a check. An empty
                        // string is not equal to it, so an empty or missing value still goes
                        // through CheckLicenseExtendedR1 and CheckLicense.
                        if (!keyFromRegistry.Equals("NOTFOUND"))
                        {
                            AppLicenseOperations appLicenseOperationsFromRegistry = new AppLicenseOperations();
                            keyFromRegistry = appLicenseOperationsFromRegistry.CheckLicenseExtendedR1(keyFromRegistry);
                            Boolean licenseFromRegistry = appLicenseOperationsFromRegistry.CheckLicense(keyFromRegistry);
                            if (!licenseFromRegistry)
                            {
                                Int32 errorNumber = appLicenseOperationsFromRegistry.Error.ErrorNumber;
                                cont.ActiveLicenseKey = String.Empty;
                            }
                            if (licenseFromRegistry)
                            {
                                // The key stored is the text from the file after
                                // CheckLicenseExtendedR, not the registry value. The registry
                                // entry only has to pass its own check for the file license to be
                                // accepted.
                                cont.ActiveLicenseKey = licenseFromTheFile;
                            }
                            else
                            {
                                cont.ActiveLicenseKey = String.Empty;
                            }
                        }
                        else
                        {
                            cont.ActiveLicenseKey = String.Empty;
                        }
                    }
                }
                else
                {
                    // With no license file, no registry entry is consulted in this block and the
                    // key is left empty.
                    cont.ActiveLicenseKey = String.Empty;
                    cont.ActiveLicenseKey = String.Empty;
                }
            }
            catch (Exception )
            {
                // Any exception in the license block ends startup here. The return skips both the
                // second registry check and base.OnStartup.
                AppError licenseError = new AppError(AppPrimaryDefs.ERROR_MAIN_WHILE_CHECKING_THE_LICENSE, AppPrimaryDefs.ERROR_TYPE_WARNING, AppPrimaryDefs.ERROR_MAIN_WHILE_CHECKING_THE_LICENSE_DETAILS, AppPrimaryDefs.ERROR_MAIN_WHILE_CHECKING_THE_LICENSE_DETAILS, AppPrimaryDefs.ERROR_MAIN_WHILE_CHECKING_THE_LICENSE_TEXT);
                licenseError.HandleError(true, false);
                return;
            }
            
            String keyFromRegistryPrim = String.Empty;
            Object regPrimValueFromKey = null;
            try
            {
                // The second registry check reads the default value of a different subkey. A
                // missing subkey or a swallowed exception leaves regPrimValueFromKey null and the
                // text empty.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\EldeVik\\Flip The Coins\\InfoMadeBy", false))
                {
                    if (key != null)
                    {
                        try
                        {
                            regPrimValueFromKey = key.GetValue(String.Empty);
                            if (regPrimValueFromKey == null)
                            {
                                regPrimValueFromKey = String.Empty;
                            }

                        }
                        catch
                        {
                        }
                        finally
                        {
                            key.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            if (regPrimValueFromKey != null)
            {
                keyFromRegistryPrim = regPrimValueFromKey.ToString();
                // For values longer than two characters, one character is removed from the front
                // and two from the end. For example, "ABCDE" becomes "BCDE" and then "BC". Values
                // of one or two characters are used as read.
                if (keyFromRegistryPrim.Length > 2)
                {
                    try
                    {
                        keyFromRegistryPrim = keyFromRegistryPrim.Substring(1);
                        keyFromRegistryPrim = keyFromRegistryPrim.Substring(0, keyFromRegistryPrim.Length - 2);
                    }
                    catch (Exception )
                    {
                    }
                }
            }
            // From here on, ActiveLicenseKey is only ever set to empty. This check can withdraw a
            // key accepted above but can never grant one.
            if (!keyFromRegistryPrim.Equals("NOTFOUND"))
            {
                // Unlike the earlier checks, this one uses the two-argument constructor and
                // CheckLicenseSP instead of CheckLicense.
                AppLicenseOperations appLicenseOperationsFromRegistryPrim = new AppLicenseOperations(1, 1);
                Boolean licenseFromRegistryPrim = appLicenseOperationsFromRegistryPrim.CheckLicenseSP(keyFromRegistryPrim);
                if (!licenseFromRegistryPrim)
                {
                    Int32 errorNumber = appLicenseOperationsFromRegistryPrim.Error.ErrorNumber;
                    AppPrimaryCurrentContext.GetInstance().PrimaryA = String.Empty;
                    cont.ActiveLicenseKey = String.Empty;
                }
                if (licenseFromRegistryPrim)
                {
                    // PrimaryA keeps the trimmed registry text only when CheckLicenseSP accepts
                    // it. Every other path in this block sets it to empty.
                    AppPrimaryCurrentContext.GetInstance().PrimaryA = keyFromRegistryPrim;
                }
                else
                {
                    AppPrimaryCurrentContext.GetInstance().PrimaryA = String.Empty;
                    cont.ActiveLicenseKey = String.Empty;
                }
            }
            else
            {
                AppPrimaryCurrentContext.GetInstance().PrimaryA = String.Empty;
                cont.ActiveLicenseKey = String.Empty;
            }

            // This is reached only when the single-instance check and the license-stage catch both
            // let startup continue.
            base.OnStartup(e);
        }
    }
}
