#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;

#endregion


namespace SelviZa.ApiFramework.Services
{
/// <summary>
/// Compares versions of client and server services. Version comparison is performed for up to four levels.
/// </summary>
public class ServiceVersionComparer : IComparer<Identifier>
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public ServiceVersionComparer()
    { }

    #region IComparer<Identifier> Member

    /// <summary>
    /// Compares two versions and indicates the following:
    /// Less than zero if ObjectA is before (lower) than ObjectB.
    /// Zero if objectA is the same as objectB.
    /// Greater than zero if objectA is greater than (after) objectB.
    /// If all compared levels are equal, then the version with fewer
    /// levels is the lower one (eg in case of 1.0.0 and
    /// 1.0.0.1 the version 1.0.0.1 is greater then 1.0.0).
    /// </summary>
    /// <param name="objectA">The first object to compare.</param>
    /// <param name="objectB">The second object to compare.</param>
    /// <returns>A signed number (less than zero, equal to zero or greater than zero) indicating the relative value of
    /// the versions being compared.</returns>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Is not too complex")]
    public int Compare(Identifier objectA, Identifier objectB)
    {
        if (objectA == null)
        {
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("objectA");
        }

        if (objectB == null)
        {
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("objectB");
        }

        // Only the first four dot-separated fields count; any fields beyond the fourth are
        // ignored.
        string[] stringsA = objectA.ToString().Split(new char[] { '.' });
        string[] stringsB = objectB.ToString().Split(new char[] { '.' });

        int ret = 0;

        int lenA = stringsA.GetLength(0);
        if (lenA > 4)
        {
            lenA = 4;
        }
        int lenB = stringsB.GetLength(0);
        if (lenB > 4)
        {
            lenB = 4;
        }

        // Compare the two versions of the service on each level:
        // The lowest level 'length' is determined in order to avoid IndexOutOfRangeExceptions
        // while accessing the arrays 'stringsA' and 'stringsB'
        int lenMin = lenA > lenB ? lenB : lenA;

        for (int i = 0; ret == 0 && i < lenMin; i++)
        {
            int toHashA;
            // A non-numeric field, or an empty one as in "1..2", is rejected with
            // IllegalArgumentException.
            if (!Int32.TryParse(stringsA[i], out toHashA))
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidVersionField, objectA);
            }
            int toHashB;
            if (!Int32.TryParse(stringsB[i], out toHashB))
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidVersionField, objectB);
            }
            // The difference gives the sign, for example 3 - 10 = -7 for 1.3 against 1.10; fields
            // far apart near the int limits can overflow and flip the sign.
            ret = toHashA - toHashB;
        }

        // If all service version components compared identical, then the service with
        // fewer levels is considered as lower version. (e.g. 1.0.0 compares lower than 1.0.0.1)
        if (ret == 0)
        {
            ret = lenA - lenB;
        }

        return ret;
    }
    #endregion
}
}
