/*
 * Holds the application's current dice settings and license key in one shared object that
 * GetInstance creates on its first call and returns on every later call. The constructor supplies
 * the defaults, and the properties read and write the fields directly with no range checks.
 */
using System.Windows.Media;

namespace FlipTheCoins
{
    public class AppCurrentContext
    {
        private static AppCurrentContext _appCurrentInstance;
        private int diceCount;
        private Color diceColor;
        private string diceFace;
        private int diceGeneration;
        private int rollUpTo;
        private string activeLicenseKey;

        /// <summary>
        /// Creates the shared instance lazily on the first call, so every later caller gets the
        /// same object and sees values set by earlier callers.
        /// </summary>
        public static AppCurrentContext GetInstance()
        {
            if (_appCurrentInstance == null)
            {
                _appCurrentInstance = new AppCurrentContext();
            }
            return _appCurrentInstance;
        }

        /// <summary>
        /// Defaults are one white die with face name dice1, generation 1, a roll limit of 2 and an
        /// empty license key.
        /// </summary>
        public AppCurrentContext()
        {
            diceCount = 1;
            diceColor = Colors.White;      
            diceFace = "dice1";
            diceGeneration = 1;
            rollUpTo = 2;
            activeLicenseKey = string.Empty;
            
        }

        public void CallToInitialize()
        {
        }

        #region Public Variable 

        public string ActiveLicenseKey
        {
            get { return activeLicenseKey; }
            set { activeLicenseKey = value; }
        }

        public int DiceCount
        {
            get { return diceCount; }
            set { diceCount = value; }
        }

        public Color DiceColor
        {
            get { return diceColor; }
            set { diceColor = value; }
        }

        public string DiceFace
        {
            get { return diceFace; }
            set { diceFace = value; }
        }

        public int DiceGeneration
        {
            get { return diceGeneration; }
            set { diceGeneration = value; }
        }

        public int RollUpTo
        {
            get { return rollUpTo; }
            set { rollUpTo = value; }
        }
        #endregion

        
    }
}
