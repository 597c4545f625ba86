namespace SelviZa.TruViewPublish {
    using System.Reflection;

    /// <summary>
    /// The numbers are fixed in the contract, with 0 for XYZ and 1 for northing, easting and
    /// elevation. Keep them stable.
    /// </summary>
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
public enum CoordinateFormat {

    /// <summary>
    /// displayes the coordinates in X, Y, Z format
    /// </summary>
    Xyz = 0,

    /// <summary>
    /// displayes the coordinates in Northing, Easting, Elevation format
    /// </summary>
    NorthingEastingElevation=1

    }
}
