// Plain stand-in for the licence dongle and the CopyMinder licence service, which cannot be had
// here. Every check refuses: no product key, no expiry date in the future. No setting, variable,
// file or date makes them accept a licence.
using System;

namespace Calsaria.Support.Licence
{
    /// <summary>
    /// How the program's licence is protected.
    /// </summary>
    public enum ProtectionType
    {
        CalsariaConnect,
        Dongle,
        CopyMinder,
        None,
        other
    }

    /// <summary>
    /// A licence that the program checks.
    /// </summary>
    public abstract class LicenceBase
    {
        /// <summary>
        /// Checks the licence; the stand-ins always refuse.
        /// </summary>
        public bool CheckLicence(bool blnShowMessages, bool blnCheckOnline)
        {
            return false;
        }

        public bool HasValidProductKey
        {
            get { return false; }
        }

        public DateTime ExpiryDate
        {
            get { return DateTime.MinValue; }
        }
    }

    /// <summary>
    /// Stand-in for the licence dongle: no dongle is ever found.
    /// </summary>
    public class DinkeyDonglePro : LicenceBase
    {
        public DinkeyDonglePro(string strLicenceDirectory, string strProductName, int intProductCode, string strCompany, string strProduct)
        {
        }
    }

    /// <summary>
    /// Stand-in for the CopyMinder licence service: no licence is ever found.
    /// </summary>
    public class CopyMinder : LicenceBase
    {
        public CopyMinder(string strLicenceDirectory, string strProductName, string strKeyPrefix, string strProduct)
        {
        }
    }
}
