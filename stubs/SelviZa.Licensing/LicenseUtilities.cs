// Stand-in for the missing SelviZa.Licensing library. It ALWAYS REFUSES: no licence file, key,
// setting, date or caller can make it grant a licence.
using System;
using System.ComponentModel;
using SelviZa.Exceptions;

namespace SelviZa.Licensing
{
    /// <summary>
    /// The licence of this process, as the code asks for it.
    /// </summary>
    public static class LicenseUtilities
    {
        /// <summary>The licence context that <see cref="LicenseManager.Validate(Type, object)"/> runs in.</summary>
        public static LicenseContext License
        {
            get { return _License; }
        }

        /// <summary>Checks that the calling code is licensed: it never is, so this always throws.</summary>
        /// <exception cref="LicensingException">always</exception>
        public static void ValidateCaller()
        {
            throw new LicensingException("No licence is installed for this product.");
        }

        private static readonly LicenseContext _License = new LicenseContext();
    }
}
