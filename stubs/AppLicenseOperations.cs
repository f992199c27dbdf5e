// Stand-in for the maker's licence key check, which is not part of these sources and can't be
// had. It refuses every key, so the program runs as its trial version. It holds no key and
// offers no way round the check.
using System;

namespace FlipTheCoins
{
    public class AppLicenseOperations
    {
        private AppError error;

        public AppLicenseOperations()
        {

        }

        public AppLicenseOperations(Int32 a, Int32 b)
        {

        }

        /// <summary>
        /// Always refuses, and sets Error to say so.
        /// </summary>
        public Boolean CheckLicense(String licenseKey)
        {
            return Refuse();
        }

        public Boolean CheckLicenseSP(String licenseKey)
        {
            return Refuse();
        }

        /// <summary>
        /// Hands the value back unchanged.
        /// </summary>
        public String CheckLicenseExtendedR(String value)
        {
            return value;
        }

        public String CheckLicenseExtendedR1(String value)
        {
            return value;
        }

        private Boolean Refuse()
        {
            error = new AppError(AppPrimaryDefs.ERROR_LICENSE_KEY_NOT_VALID, AppPrimaryDefs.ERROR_TYPE_WARNING, AppPrimaryDefs.ERROR_LICENSE_KEY_NOT_VALID_DETAILS, String.Empty, AppPrimaryDefs.ERROR_LICENSE_KEY_NOT_VALID_TEXT);
            return false;
        }

        public AppError Error
        {
            get { return error; }
        }
    }
}
