// Stand-in for the missing SelviZa.Licensing library. It ALWAYS REFUSES: no licence file, key,
// setting, date or caller can make it grant a licence.
using System;
using System.ComponentModel;
using SelviZa.Exceptions;

namespace SelviZa.Licensing
{
    /// <summary>
    /// The licence provider of the licensed classes ([LicenseProvider(typeof(AuthorizationComponent))]).
    /// It grants no licence.
    /// </summary>
    public class AuthorizationComponent : LicenseProvider
    {
        /// <inheritdoc />
        /// <exception cref="LicensingException">when <paramref name="allowExceptions"/> is set</exception>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (allowExceptions)
            {
                throw new LicensingException("No licence is installed for " + type.FullName + ".");
            }
            return null;
        }
    }
}
