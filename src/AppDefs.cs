/*
 * Holds the settings file name, the key/value separator and the key names that the save routine
 * writes, each as one key=value line.
 */
using System;

namespace FlipTheCoins
{
    public static class AppDefs
    {
        /// <summary>
        /// Platform line break, used to put an exception's message and stack trace on separate
        /// lines.
        /// </summary>
        public static readonly String NEWLINE = Environment.NewLine;

        /// <summary>
        /// The settings file lies in the working folder and holds one key=value line a setting.
        /// </summary>
        public const String FILES_APPLICATION_SETTINGS_FILE = "settings.txt";
        public const char FILES_APPLICATION_SETTINGS_FILE_SEPARATOR = '=';

        /// <summary>
        /// The save routine writes the keys in this same order, each once per file.
        /// </summary>
        public const String APPLICATION_SETTINGS_DICE_COUNT = "DiceCount";
        public const String APPLICATION_SETTINGS_DICE_COLOR_A = "DiceColorA";
        public const String APPLICATION_SETTINGS_DICE_COLOR_R = "DiceColorR";
        public const String APPLICATION_SETTINGS_DICE_COLOR_G = "DiceColorG";
        public const String APPLICATION_SETTINGS_DICE_COLOR_B = "DiceColorB";
        public const String APPLICATION_SETTINGS_DICE_FACE = "DiceFace";
        public const String APPLICATION_SETTINGS_ROLL_UP_TO = "RollUpTo";
    }
}
